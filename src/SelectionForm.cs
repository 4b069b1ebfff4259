using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#pragma warning disable 1591
internal sealed partial class SelectionForm : Form
{
	#region Methods

	/// <summary>
	/// With objects, the form offers them to choose from; without, it asks for the text, which
	/// starts as the text given.
	/// </summary>
	public SelectionForm(List<DatabaseTable> objects, string text)
	{
		InitializeComponent();
		KeyPreview = true;
		KeyDown += SelectionForm_KeyDown;
		this.objects = objects;
		isObjectMode = objects != null;
		inputTextBox.Text = text;
		InitializeMode();
	}

	private void FillObjectList()
	{
		objectsListBox.Items.AddRange(objects.ToArray());
	}

	private void InitializeMode()
	{
		selectedItems = new List<DatabaseTable>();
		objectsPanel.Visible = isObjectMode;
		pathPanel.Visible = !isObjectMode;
		folderRadioButton.Checked = isObjectMode;
		if (isObjectMode)
		{
			FillObjectList();
			selectAllCheckBox.Checked = true;
		}
		else
		{
			UpdatePreview();
			folderPanel.Enabled = false;
		}
		FocusInput(isObjectMode);
	}

	private void countTextBox_Leave(object sender, EventArgs e)
	{
		TextBox textBox = sender as TextBox;
		ulong value;
		if (!ulong.TryParse(textBox.Text, out value))
		{
			textBox.Text = ResourceStrings.GetString(46992);
		}
	}

	private void SelectionForm_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
		{
			Accept();
		}
	}

	private void Accept()
	{
		if (folderRadioButton.Checked || folderRadioButton2.Checked)
		{
			if (!Directory.Exists(GetFolderPath()))
			{
				MessageBox.Show(this, ResourceStrings.GetString(47006), ResourceStrings.GetString(47039), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		}
		if (isObjectMode && objectsListBox.CheckedItems.Count == 0)
		{
			MessageBox.Show(ResourceStrings.GetString(47033));
			return;
		}
		foreach (object item in objectsListBox.CheckedItems)
		{
			selectedItems.Add(item as DatabaseTable);
		}
		DialogResult = DialogResult.OK;
		Close();
	}

	public bool IsOptionChecked()
	{
		return optionCheckBox.Checked;
	}

	public string GetInputText()
	{
		if (isObjectMode)
		{
			return "";
		}
		return inputTextBox.Text;
	}

	public ulong GetRowCount()
	{
		return Convert.ToUInt64(countTextBox.Text);
	}

	public string GetFolderPath()
	{
		return folderTextBox.Text;
	}

	public int GetSelectedMode()
	{
		if (defaultRadioButton.Checked)
		{
			return 3;
		}
		if (alternateRadioButton.Checked)
		{
			return 4;
		}
		if (folderRadioButton.Checked)
		{
			return 1;
		}
		if (folderRadioButton2.Checked)
		{
			return EmbeddedResourceReader.GetIntValue(4);
		}
		return 0;
	}

	public List<DatabaseTable> GetSelectedItems()
	{
		return selectedItems;
	}

	private void browseButton_Click(object sender, EventArgs e)
	{
		using (FolderBrowserDialog dialog = new FolderBrowserDialog())
		{
			dialog.ShowNewFolderButton = true;
			dialog.Description = ResourceStrings.GetString(47068);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				folderTextBox.Text = dialog.SelectedPath;
				okButton.Enabled = true;
			}
		}
	}

	private void folderRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		bool isChecked = (sender as RadioButton).Checked;
		folderPanel.Enabled = isChecked;
		FocusInput(isChecked);
	}

	private void folderRadioButton2_CheckedChanged(object sender, EventArgs e)
	{
		bool isChecked = (sender as RadioButton).Checked;
		folderPanel.Enabled = isChecked;
		FocusInput(isChecked);
	}

	private void FocusInput(bool focusBrowseButton)
	{
		if (focusBrowseButton)
		{
			browseButton.Focus();
		}
		else
		{
			inputTextBox.Focus();
		}
	}

	private void selectAllCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		bool isChecked = (sender as CheckBox).Checked;
		for (int i = 0; i < objectsListBox.Items.Count; i++)
		{
			objectsListBox.SetItemChecked(i, isChecked);
		}
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		Accept();
	}

	private void inputTextBox_TextChanged(object sender, EventArgs e)
	{
		UpdatePreview();
	}

	private void UpdatePreview()
	{
		previewTextBox.Text = string.Concat(ResourceStrings.GetString(47100), countTextBox.Text, ResourceStrings.GetString(43038), inputTextBox.Text);
	}

	private void countTextBox_TextChanged(object sender, EventArgs e)
	{
		UpdatePreview();
	}

	private void optionsButton_Click(object sender, EventArgs e)
	{
		using (InsertStatementsOptionsDialog dialog = new InsertStatementsOptionsDialog())
		{
			dialog.ShowDialog();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.pathPanel = new Panel();
		this.inputTextBox = new TextBox();
		this.previewTextBox = new TextBox();
		this.inputLabel = new Label();
		this.optionCheckBox = new CheckBox();
		this.folderPanel = new Panel();
		this.browseButton = new Button();
		this.folderTextBox = new TextBox();
		this.objectsPanel = new Panel();
		this.selectAllCheckBox = new CheckBox();
		this.selectAllLabel = new Label();
		this.objectsLabel = new Label();
		this.objectsListBox = new CheckedListBox();
		this.okButton = new Button();
		this.folderRadioButton = new RadioButton();
		this.defaultRadioButton = new RadioButton();
		this.countLabel = new Label();
		this.countTextBox = new TextBox();
		this.bottomPanel = new Panel();
		this.optionsButton = new Button();
		this.alternateRadioButton = new RadioButton();
		this.folderRadioButton2 = new RadioButton();
		this.pathPanel.SuspendLayout();
		this.folderPanel.SuspendLayout();
		this.objectsPanel.SuspendLayout();
		this.SuspendLayout();
		/* 
		 * pathPanel
		 */
		this.pathPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.pathPanel.Controls.Add(this.inputTextBox);
		this.pathPanel.Controls.Add(this.previewTextBox);
		this.pathPanel.Controls.Add(this.inputLabel);
		this.pathPanel.Controls.Add(this.optionCheckBox);
		this.pathPanel.Location = new Point(12, EmbeddedResourceReader.GetIntValue(133));
		this.pathPanel.Margin = new Padding(EmbeddedResourceReader.GetIntValue(4));
		this.pathPanel.Name = ResourceStrings.GetString(43047);
		this.pathPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(416), EmbeddedResourceReader.GetIntValue(478));
		this.pathPanel.TabIndex = EmbeddedResourceReader.GetIntValue(87);
		/* 
		 * inputTextBox
		 */
		this.inputTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.inputTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.inputTextBox.Font = new Font(ResourceStrings.GetString(43094), EmbeddedResourceReader.GetFloatValue(9), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.inputTextBox.Location = new Point(0, EmbeddedResourceReader.GetIntValue(76));
		this.inputTextBox.Margin = new Padding(3, EmbeddedResourceReader.GetIntValue(4), 3, EmbeddedResourceReader.GetIntValue(4));
		this.inputTextBox.Multiline = true;
		this.inputTextBox.Name = ResourceStrings.GetString(43098);
		this.inputTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(416), EmbeddedResourceReader.GetIntValue(135));
		this.inputTextBox.TabIndex = 1;
		this.inputTextBox.TextChanged += this.inputTextBox_TextChanged;
		/* 
		 * previewTextBox
		 */
		this.previewTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.previewTextBox.BackColor = Color.Gainsboro;
		this.previewTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.previewTextBox.Font = new Font(ResourceStrings.GetString(43094), EmbeddedResourceReader.GetFloatValue(9), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.previewTextBox.Location = new Point(0, EmbeddedResourceReader.GetIntValue(476));
		this.previewTextBox.Margin = new Padding(3, EmbeddedResourceReader.GetIntValue(4), 3, EmbeddedResourceReader.GetIntValue(4));
		this.previewTextBox.Multiline = true;
		this.previewTextBox.Name = ResourceStrings.GetString(43075);
		this.previewTextBox.ReadOnly = true;
		this.previewTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(416), EmbeddedResourceReader.GetIntValue(98));
		this.previewTextBox.TabIndex = EmbeddedResourceReader.GetIntValue(4);
		/* 
		 * inputLabel
		 */
		this.inputLabel.AutoSize = true;
		this.inputLabel.BackColor = SystemColors.Control;
		this.inputLabel.ForeColor = SystemColors.ControlText;
		this.inputLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(414), 0);
		this.inputLabel.Name = ResourceStrings.GetString(43082);
		this.inputLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(213), EmbeddedResourceReader.GetIntValue(31));
		this.inputLabel.TabIndex = 1;
		this.inputLabel.Text = ResourceStrings.GetString(43122);
		/* 
		 * optionCheckBox
		 */
		this.optionCheckBox.AutoSize = true;
		this.optionCheckBox.Location = new Point(EmbeddedResourceReader.GetIntValue(479), 1);
		this.optionCheckBox.Name = ResourceStrings.GetString(43112);
		this.optionCheckBox.Size = new Size(EmbeddedResourceReader.GetIntValue(303), EmbeddedResourceReader.GetIntValue(76));
		this.optionCheckBox.TabIndex = 3;
		this.optionCheckBox.Text = ResourceStrings.GetString(43136);
		this.optionCheckBox.UseVisualStyleBackColor = true;
		/* 
		 * folderPanel
		 */
		this.folderPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.folderPanel.Controls.Add(this.browseButton);
		this.folderPanel.Controls.Add(this.folderTextBox);
		this.folderPanel.Location = new Point(EmbeddedResourceReader.GetIntValue(199), EmbeddedResourceReader.GetIntValue(480));
		this.folderPanel.Margin = new Padding(EmbeddedResourceReader.GetIntValue(4));
		this.folderPanel.Name = ResourceStrings.GetString(43194);
		this.folderPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(481), EmbeddedResourceReader.GetIntValue(63));
		this.folderPanel.TabIndex = EmbeddedResourceReader.GetIntValue(63);
		/* 
		 * browseButton
		 */
		this.browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.browseButton.BackgroundImageLayout = ImageLayout.None;
		this.browseButton.FlatAppearance.BorderSize = 0;
		this.browseButton.FlatAppearance.MouseDownBackColor = Color.White;
		this.browseButton.FlatAppearance.MouseOverBackColor = Color.White;
		this.browseButton.Font = new Font(ResourceStrings.GetString(43180), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.browseButton.Location = new Point(EmbeddedResourceReader.GetIntValue(482), 1);
		this.browseButton.Margin = new Padding(EmbeddedResourceReader.GetIntValue(4));
		this.browseButton.Name = ResourceStrings.GetString(43225);
		this.browseButton.Size = new Size(EmbeddedResourceReader.GetIntValue(146), EmbeddedResourceReader.GetIntValue(42));
		this.browseButton.TabIndex = EmbeddedResourceReader.GetIntValue(33);
		this.browseButton.Text = ResourceStrings.GetString(43215);
		this.browseButton.UseVisualStyleBackColor = true;
		this.browseButton.Click += this.browseButton_Click;
		/* 
		 * folderTextBox
		 */
		this.folderTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.folderTextBox.BackColor = SystemColors.Window;
		this.folderTextBox.Location = new Point(EmbeddedResourceReader.GetIntValue(4), EmbeddedResourceReader.GetIntValue(4));
		this.folderTextBox.Margin = new Padding(3, EmbeddedResourceReader.GetIntValue(4), 3, EmbeddedResourceReader.GetIntValue(4));
		this.folderTextBox.Name = ResourceStrings.GetString(43211);
		this.folderTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(350), EmbeddedResourceReader.GetIntValue(22));
		this.folderTextBox.TabIndex = 7;
		/* 
		 * objectsPanel
		 */
		this.objectsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.objectsPanel.Controls.Add(this.selectAllCheckBox);
		this.objectsPanel.Controls.Add(this.selectAllLabel);
		this.objectsPanel.Controls.Add(this.objectsLabel);
		this.objectsPanel.Controls.Add(this.objectsListBox);
		this.objectsPanel.Location = new Point(12, EmbeddedResourceReader.GetIntValue(133));
		this.objectsPanel.Margin = new Padding(EmbeddedResourceReader.GetIntValue(4));
		this.objectsPanel.Name = ResourceStrings.GetString(43239);
		this.objectsPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(416), EmbeddedResourceReader.GetIntValue(478));
		this.objectsPanel.TabIndex = EmbeddedResourceReader.GetIntValue(42);
		/* 
		 * selectAllCheckBox
		 */
		this.selectAllCheckBox.AutoSize = true;
		this.selectAllCheckBox.BackColor = Color.White;
		this.selectAllCheckBox.FlatAppearance.BorderColor = Color.Black;
		this.selectAllCheckBox.Location = new Point(EmbeddedResourceReader.GetIntValue(4), EmbeddedResourceReader.GetIntValue(92));
		this.selectAllCheckBox.Margin = new Padding(3, EmbeddedResourceReader.GetIntValue(4), 3, EmbeddedResourceReader.GetIntValue(4));
		this.selectAllCheckBox.Name = ResourceStrings.GetString(43243);
		this.selectAllCheckBox.Size = new Size(15, 14);
		this.selectAllCheckBox.TabIndex = EmbeddedResourceReader.GetIntValue(4);
		this.selectAllCheckBox.UseVisualStyleBackColor = false;
		this.selectAllCheckBox.CheckedChanged += this.selectAllCheckBox_CheckedChanged;
		/* 
		 * selectAllLabel
		 */
		this.selectAllLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.selectAllLabel.BackColor = Color.White;
		this.selectAllLabel.BorderStyle = BorderStyle.FixedSingle;
		this.selectAllLabel.Location = new Point(0, EmbeddedResourceReader.GetIntValue(76));
		this.selectAllLabel.Margin = new Padding(EmbeddedResourceReader.GetIntValue(4), 0, EmbeddedResourceReader.GetIntValue(4), 0);
		this.selectAllLabel.Name = ResourceStrings.GetString(43292);
		this.selectAllLabel.Padding = new Padding(15, 0, 0, 0);
		this.selectAllLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(416), EmbeddedResourceReader.GetIntValue(76));
		this.selectAllLabel.TabIndex = 1;
		this.selectAllLabel.Text = ResourceStrings.GetString(43271);
		this.selectAllLabel.TextAlign = ContentAlignment.MiddleLeft;
		/* 
		 * objectsLabel
		 */
		this.objectsLabel.AutoSize = true;
		this.objectsLabel.BackColor = SystemColors.Control;
		this.objectsLabel.ForeColor = SystemColors.ControlText;
		this.objectsLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(414), 0);
		this.objectsLabel.Name = ResourceStrings.GetString(43274);
		this.objectsLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(144), EmbeddedResourceReader.GetIntValue(31));
		this.objectsLabel.TabIndex = 12;
		this.objectsLabel.Text = ResourceStrings.GetString(43317);
		/* 
		 * objectsListBox
		 */
		this.objectsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.objectsListBox.BorderStyle = BorderStyle.FixedSingle;
		this.objectsListBox.CheckOnClick = true;
		this.objectsListBox.FormattingEnabled = true;
		this.objectsListBox.IntegralHeight = false;
		this.objectsListBox.Location = new Point(0, EmbeddedResourceReader.GetIntValue(48));
		this.objectsListBox.Margin = new Padding(3, EmbeddedResourceReader.GetIntValue(4), 3, EmbeddedResourceReader.GetIntValue(4));
		this.objectsListBox.Name = ResourceStrings.GetString(43347);
		this.objectsListBox.Size = new Size(EmbeddedResourceReader.GetIntValue(416), EmbeddedResourceReader.GetIntValue(483));
		this.objectsListBox.TabIndex = EmbeddedResourceReader.GetIntValue(4);
		this.objectsListBox.ThreeDCheckBoxes = true;
		/* 
		 * okButton
		 */
		this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.okButton.BackColor = SystemColors.Control;
		this.okButton.Font = new Font(ResourceStrings.GetString(43180), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.okButton.ForeColor = SystemColors.ControlText;
		this.okButton.ImageAlign = ContentAlignment.MiddleLeft;
		this.okButton.Location = new Point(EmbeddedResourceReader.GetIntValue(483), EmbeddedResourceReader.GetIntValue(141));
		this.okButton.Margin = new Padding(EmbeddedResourceReader.GetIntValue(4));
		this.okButton.Name = ResourceStrings.GetString(43353);
		this.okButton.Size = new Size(EmbeddedResourceReader.GetIntValue(484), EmbeddedResourceReader.GetIntValue(63));
		this.okButton.TabIndex = 9;
		this.okButton.Text = ResourceStrings.GetString(43331);
		this.okButton.UseVisualStyleBackColor = false;
		this.okButton.Click += this.okButton_Click;
		/* 
		 * folderRadioButton
		 */
		this.folderRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.folderRadioButton.AutoSize = true;
		this.folderRadioButton.Location = new Point(12, EmbeddedResourceReader.GetIntValue(485));
		this.folderRadioButton.Margin = new Padding(3, EmbeddedResourceReader.GetIntValue(4), 3, EmbeddedResourceReader.GetIntValue(4));
		this.folderRadioButton.Name = ResourceStrings.GetString(43376);
		this.folderRadioButton.Size = new Size(EmbeddedResourceReader.GetIntValue(427), EmbeddedResourceReader.GetIntValue(76));
		this.folderRadioButton.TabIndex = 5;
		this.folderRadioButton.Text = ResourceStrings.GetString(43363);
		this.folderRadioButton.UseVisualStyleBackColor = true;
		this.folderRadioButton.CheckedChanged += this.folderRadioButton_CheckedChanged;
		/* 
		 * defaultRadioButton
		 */
		this.defaultRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.defaultRadioButton.AutoSize = true;
		this.defaultRadioButton.Checked = true;
		this.defaultRadioButton.Location = new Point(12, EmbeddedResourceReader.GetIntValue(486));
		this.defaultRadioButton.Margin = new Padding(3, EmbeddedResourceReader.GetIntValue(4), 3, EmbeddedResourceReader.GetIntValue(4));
		this.defaultRadioButton.Name = ResourceStrings.GetString(43398);
		this.defaultRadioButton.Size = new Size(EmbeddedResourceReader.GetIntValue(487), EmbeddedResourceReader.GetIntValue(76));
		this.defaultRadioButton.TabIndex = 4;
		this.defaultRadioButton.TabStop = true;
		this.defaultRadioButton.Text = ResourceStrings.GetString(43447);
		this.defaultRadioButton.UseVisualStyleBackColor = true;
		/* 
		 * countLabel
		 */
		this.countLabel.AutoSize = true;
		this.countLabel.BackColor = SystemColors.Control;
		this.countLabel.ForeColor = SystemColors.ControlText;
		this.countLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(106), 15);
		this.countLabel.Name = ResourceStrings.GetString(43512);
		this.countLabel.Size = new Size(159, EmbeddedResourceReader.GetIntValue(31));
		this.countLabel.TabIndex = EmbeddedResourceReader.GetIntValue(122);
		this.countLabel.Text = ResourceStrings.GetString(43491);
		/* 
		 * countTextBox
		 */
		this.countTextBox.Location = new Point(12, 12);
		this.countTextBox.Margin = new Padding(3, EmbeddedResourceReader.GetIntValue(4), 3, EmbeddedResourceReader.GetIntValue(4));
		this.countTextBox.Name = ResourceStrings.GetString(43534);
		this.countTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(98), EmbeddedResourceReader.GetIntValue(22));
		this.countTextBox.TabIndex = 0;
		this.countTextBox.Text = ResourceStrings.GetString(43570);
		this.countTextBox.TextChanged += this.countTextBox_TextChanged;
		this.countTextBox.Leave += this.countTextBox_Leave;
		/* 
		 * bottomPanel
		 */
		this.bottomPanel.BackColor = Color.FromArgb(0, EmbeddedResourceReader.GetIntValue(127), EmbeddedResourceReader.GetIntValue(128));
		this.bottomPanel.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(4);
		this.bottomPanel.Location = new Point(0, EmbeddedResourceReader.GetIntValue(129));
		this.bottomPanel.Margin = new Padding(EmbeddedResourceReader.GetIntValue(4));
		this.bottomPanel.Name = ResourceStrings.GetString(43568);
		this.bottomPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(488), 5);
		this.bottomPanel.TabIndex = 155;
		/* 
		 * optionsButton
		 */
		this.optionsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.optionsButton.BackColor = SystemColors.Control;
		this.optionsButton.Font = new Font(ResourceStrings.GetString(43180), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.optionsButton.ForeColor = SystemColors.ControlText;
		this.optionsButton.ImageAlign = ContentAlignment.MiddleLeft;
		this.optionsButton.Location = new Point(EmbeddedResourceReader.GetIntValue(489), 12);
		this.optionsButton.Margin = new Padding(EmbeddedResourceReader.GetIntValue(4));
		this.optionsButton.Name = ResourceStrings.GetString(43579);
		this.optionsButton.Size = new Size(EmbeddedResourceReader.GetIntValue(344), EmbeddedResourceReader.GetIntValue(63));
		this.optionsButton.TabIndex = 10;
		this.optionsButton.Text = ResourceStrings.GetString(43566);
		this.optionsButton.UseVisualStyleBackColor = false;
		this.optionsButton.Click += this.optionsButton_Click;
		/* 
		 * alternateRadioButton
		 */
		this.alternateRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.alternateRadioButton.AutoSize = true;
		this.alternateRadioButton.Location = new Point(12, EmbeddedResourceReader.GetIntValue(158));
		this.alternateRadioButton.Margin = new Padding(3, EmbeddedResourceReader.GetIntValue(4), 3, EmbeddedResourceReader.GetIntValue(4));
		this.alternateRadioButton.Name = ResourceStrings.GetString(43606);
		this.alternateRadioButton.Size = new Size(EmbeddedResourceReader.GetIntValue(490), EmbeddedResourceReader.GetIntValue(76));
		this.alternateRadioButton.TabIndex = 3;
		this.alternateRadioButton.Text = ResourceStrings.GetString(43586);
		this.alternateRadioButton.UseVisualStyleBackColor = true;
		/* 
		 * folderRadioButton2
		 */
		this.folderRadioButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.folderRadioButton2.AutoSize = true;
		this.folderRadioButton2.Location = new Point(EmbeddedResourceReader.GetIntValue(97), EmbeddedResourceReader.GetIntValue(485));
		this.folderRadioButton2.Margin = new Padding(3, EmbeddedResourceReader.GetIntValue(4), 3, EmbeddedResourceReader.GetIntValue(4));
		this.folderRadioButton2.Name = ResourceStrings.GetString(43702);
		this.folderRadioButton2.Size = new Size(EmbeddedResourceReader.GetIntValue(336), EmbeddedResourceReader.GetIntValue(76));
		this.folderRadioButton2.TabIndex = 6;
		this.folderRadioButton2.Text = ResourceStrings.GetString(43705);
		this.folderRadioButton2.UseVisualStyleBackColor = true;
		this.folderRadioButton2.CheckedChanged += this.folderRadioButton2_CheckedChanged;
		/* 
		 * SelectionForm
		 */
		this.AutoScaleDimensions = new SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(EmbeddedResourceReader.GetIntValue(488), EmbeddedResourceReader.GetIntValue(103));
		this.Controls.Add(this.folderRadioButton2);
		this.Controls.Add(this.alternateRadioButton);
		this.Controls.Add(this.optionsButton);
		this.Controls.Add(this.bottomPanel);
		this.Controls.Add(this.folderPanel);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.folderRadioButton);
		this.Controls.Add(this.defaultRadioButton);
		this.Controls.Add(this.countLabel);
		this.Controls.Add(this.countTextBox);
		this.Controls.Add(this.pathPanel);
		this.Controls.Add(this.objectsPanel);
		this.Margin = new Padding(EmbeddedResourceReader.GetIntValue(4));
		this.MinimumSize = new Size(EmbeddedResourceReader.GetIntValue(491), EmbeddedResourceReader.GetIntValue(491));
		this.Name = ResourceStrings.GetString(43742);
		this.ShowIcon = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = ResourceStrings.GetString(43723);
		this.pathPanel.ResumeLayout(false);
		this.pathPanel.PerformLayout();
		this.folderPanel.ResumeLayout(false);
		this.folderPanel.PerformLayout();
		this.objectsPanel.ResumeLayout(false);
		this.objectsPanel.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion

	#region Fields

	private bool isObjectMode;
	private List<DatabaseTable> objects;
	private List<DatabaseTable> selectedItems;
	private IContainer components;
	private Panel pathPanel;
	private TextBox inputTextBox;
	private TextBox previewTextBox;
	private Label inputLabel;
	private Panel folderPanel;
	private Button browseButton;
	private TextBox folderTextBox;
	private Panel objectsPanel;
	private Button okButton;
	private RadioButton folderRadioButton;
	private RadioButton defaultRadioButton;
	private Label countLabel;
	private TextBox countTextBox;
	private Panel bottomPanel;
	private CheckBox selectAllCheckBox;
	private Label selectAllLabel;
	private Label objectsLabel;
	private CheckedListBox objectsListBox;
	private Button optionsButton;
	private RadioButton alternateRadioButton;
	private RadioButton folderRadioButton2;
	private CheckBox optionCheckBox;

	#endregion
}
#pragma warning restore 1591
