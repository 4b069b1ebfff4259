#pragma warning disable 1591
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Search;

internal sealed partial class SearchDialog : Form
{
	/// <summary>
	/// Autocomplete source for the search box. The constructor fills it from the saved settings,
	/// the Down key deletes entries from it, SubmitSearch adds to it, and FormClosing writes it
	/// back.
	/// </summary>
	private AutoCompleteStringCollection searchHistory;

	/// <summary>
	/// Raised by SubmitSearch. Handlers are attached only through AddSearchRequested and
	/// RemoveSearchRequested.
	/// </summary>
	private EventHandler searchRequested;

	private EventHandler nextRequested;

	private EventHandler previousRequested;

	/// <summary>
	/// Held until SetFoundPosition builds the label text, because SetFoundCount itself never
	/// touches the label.
	/// </summary>
	private long foundCount = 0L;

	private long foundPosition = 0L;

	/// <summary>The options dialog: the loaded objects the search looks in, and its filters.</summary>
	internal SearchOptionsForm Options;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private IContainer components = null;

	private TextBox searchTextBox;
	private Label searchTypeLabel;
	private ComboBox searchTypeComboBox;
	private Label extraLabel;
	private Button searchButton;
	private Panel bottomPanel;
	private Button nextButton;
	private Button previousButton;
	private Label foundLabel;
	private Panel navigationPanel;
	private Panel optionsPanel;
	private CheckBox filterCheckBox;
	private Label charTypeLabel;
	private LinkLabel shortcutLinkLabel;
	private Label useTypeLabel;
	private ComboBox useTypeComboBox;

	/// <summary>
	/// InitializeComponent must run first because the lines below use the text box and link label
	/// it creates. The shortcut text replaces the designer default only when the setting is not
	/// blank after trimming.
	/// </summary>
	public SearchDialog()
	{
		InitializeComponent();
		this.searchHistory = new AutoCompleteStringCollection();
		foreach (string current in SearchTabPageSettings.GetDefault().SearchItems)
		{
			this.searchHistory.Add(current);
		}
		this.searchTextBox.AutoCompleteCustomSource = this.searchHistory;
		if (SearchTabPageSettings.GetDefault().RunSearchShortCut.Trim() != string.Empty)
		{
			this.shortcutLinkLabel.Text = SearchTabPageSettings.GetDefault().RunSearchShortCut;
		}
	}

	/// <summary>
	/// Lock-free subscribe. Because delegates are immutable, Combine builds a new list from a
	/// snapshot, and CompareExchange stores it only if the field still holds that snapshot.
	/// Otherwise the loop retries with the value another thread wrote, so no concurrent add is
	/// lost.
	/// </summary>
	public void AddSearchRequested(EventHandler handler)
	{
		EventHandler current = this.searchRequested;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler value = (EventHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.searchRequested, value, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Same compare-and-swap loop, using Delegate.Remove. Removing a handler that is not subscribed
	/// leaves the list unchanged.
	/// </summary>
	public void RemoveSearchRequested(EventHandler handler)
	{
		EventHandler current = this.searchRequested;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler value = (EventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.searchRequested, value, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Same compare-and-swap pattern as AddSearchRequested, applied to nextRequested.
	/// </summary>
	public void AddNextRequested(EventHandler handler)
	{
		EventHandler current = this.nextRequested;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler value = (EventHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.nextRequested, value, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Mirror of RemoveSearchRequested for nextRequested.
	/// </summary>
	public void RemoveNextRequested(EventHandler handler)
	{
		EventHandler current = this.nextRequested;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler value = (EventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.nextRequested, value, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Same compare-and-swap pattern, applied to previousRequested.
	/// </summary>
	public void AddPreviousRequested(EventHandler handler)
	{
		EventHandler current = this.previousRequested;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler value = (EventHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.previousRequested, value, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Mirror of RemoveSearchRequested for previousRequested.
	/// </summary>
	public void RemovePreviousRequested(EventHandler handler)
	{
		EventHandler current = this.previousRequested;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler value = (EventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<EventHandler>(ref this.previousRequested, value, previous);
		}
		while (current != previous);
	}

	public string GetSearchText()
	{
		return this.searchTextBox.Text;
	}

	/// <summary>
	/// Maps by exact displayed text, so these strings must match the items added in
	/// InitializeComponent. For example, "RegEx (2008+)" matches no branch and returns Default,
	/// while "Extended Char Regex (2008+)" returns Unset.
	/// </summary>
	public SearchMode GetSearchType()
	{
		SearchMode result;
		if (this.searchTypeComboBox.Text == "Objects (2005+)")
		{
			result = SearchMode.Objects;
		}
		else
		{
			if (this.searchTypeComboBox.Text == "Text (2005+)")
			{
				result = SearchMode.Text;
			}
			else
			{
				if (this.searchTypeComboBox.Text == "Both (2005+)")
				{
					result = SearchMode.Both;
				}
				else
				{
					if (this.searchTypeComboBox.Text == "Extended Char Regex (2008+)")
					{
						result = SearchMode.Unset;
					}
					else
					{
						result = SearchMode.Default;
					}
				}
			}
		}
		return result;
	}

	public bool IsFilterChecked()
	{
		return this.filterCheckBox.Checked;
	}

	public void SetSearchEnabled(bool enabled)
	{
		this.searchButton.Enabled = enabled;
	}

	public void SetFoundCount(long value)
	{
		this.foundCount = value;
	}

	/// <summary>
	/// The label is rebuilt only here, so call SetFoundCount first. With count 12 and position 3, the
	/// label reads "3", then the resource separator, then "12".
	/// </summary>
	public void SetFoundPosition(long value)
	{
		this.foundPosition = value;
		this.foundLabel.Text = this.foundPosition.ToString() + ResourceStrings.GetString(62322) + this.foundCount.ToString();
	}

	/// <summary>
	/// The text is stored in history only if it is new, so a repeated search adds no duplicate. The
	/// combo index is saved so the Load handler can restore it. The panels swap and focus moves to
	/// the next button only when a handler exists; with none, the options stay showing.
	/// </summary>
	private void SubmitSearch()
	{
		if (!this.searchHistory.Contains(this.searchTextBox.Text))
		{
			this.searchHistory.Add(this.searchTextBox.Text);
		}
		this.DialogResult = DialogResult.OK;
		SearchTabPageSettings.GetDefault().LastSearchTypeIndex = this.searchTypeComboBox.SelectedIndex;
		if (this.searchRequested != null)
		{
			this.searchRequested(this, new EventArgs());
			this.navigationPanel.Visible = true;
			this.optionsPanel.Visible = false;
			this.nextButton.Focus();
		}
	}

	/// <summary>
	/// The saved index is assigned straight to SelectedIndex, so it must lie between -1 and 4 for
	/// the five search-type items.
	/// </summary>
	private void SearchDialog_Load(object sender, EventArgs e)
	{
		this.searchTextBox.Focus();
		this.searchTypeComboBox.SelectedIndex = SearchTabPageSettings.GetDefault().LastSearchTypeIndex;
		this.useTypeComboBox.SelectedIndex = 0;
	}

	private void SearchButton_Click(object sender, EventArgs e)
	{
		this.SubmitSearch();
	}

	public void FocusSearchBox()
	{
		this.Focus();
		this.searchTextBox.Focus();
	}

	/// <summary>
	/// Any keystroke hides the results navigation and shows the options again. Down deletes the
	/// current text from history when it is an entry and clears the box. Return submits the search.
	/// </summary>
	private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
	{
		this.navigationPanel.Visible = false;
		this.optionsPanel.Visible = true;
		TextBox textBox = sender as TextBox;
		if (e.KeyCode == Keys.Down)
		{
			if (this.searchHistory.Contains(textBox.Text))
			{
				this.searchHistory.Remove(textBox.Text);
				textBox.Text = string.Empty;
			}
		}
		else
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				this.SubmitSearch();
			}
		}
	}

	/// <summary>
	/// The saved list is rebuilt from the history, so entries deleted with Down stay deleted after
	/// Save.
	/// </summary>
	private void SearchDialog_FormClosing(object sender, FormClosingEventArgs e)
	{
		SearchTabPageSettings.GetDefault().SearchItems.Clear();
		foreach (object current in this.searchHistory)
		{
			SearchTabPageSettings.GetDefault().SearchItems.Add(current.ToString());
		}
		SearchTabPageSettings.GetDefault().Save();
	}

	private void PreviousButton_Click(object sender, EventArgs e)
	{
		if (this.previousRequested != null)
		{
			this.previousRequested(this, new EventArgs());
		}
	}

	private void NextButton_Click(object sender, EventArgs e)
	{
		if (this.nextRequested != null)
		{
			this.nextRequested(this, new EventArgs());
		}
	}

	/// <summary>
	/// Marks PageUp and PageDown as input keys while navigation is visible, so the button's KeyDown
	/// receives them.
	/// </summary>
	private void PreviousButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
	{
		if (this.navigationPanel.Visible && (e.KeyCode == Keys.Prior || e.KeyCode == Keys.Next))
		{
			e.IsInputKey = true;
		}
	}

	/// <summary>
	/// Same as the previous-button handler, but for the Right and Left arrow keys.
	/// </summary>
	private void NextButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
	{
		if (this.navigationPanel.Visible && (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left))
		{
			e.IsInputKey = true;
		}
	}

	/// <summary>
	/// Right and Left both step forward.
	/// </summary>
	private void NextButton_KeyDown(object sender, KeyEventArgs e)
	{
		if (this.nextRequested != null && (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left))
		{
			this.nextRequested(this, new EventArgs());
		}
	}

	/// <summary>
	/// PageUp and PageDown both step back.
	/// </summary>
	private void PreviousButton_KeyDown(object sender, KeyEventArgs e)
	{
		if (this.previousRequested != null && (e.KeyCode == Keys.Prior || e.KeyCode == Keys.Next))
		{
			this.previousRequested(this, new EventArgs());
		}
	}

	/// <summary>
	/// Options must be assigned before the link is clicked. It opens modally, owned by this dialog.
	/// </summary>
	private void ShortcutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.Options.ShowDialog(this);
	}

	/// <summary>
	/// KeyPreview is set in InitializeComponent, so Escape reaches the form even when a child
	/// control has focus.
	/// </summary>
	private void SearchDialog_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			this.Close();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The navigation and options panels share the same location and size. SubmitSearch and
	/// SearchTextBox_KeyDown keep exactly one of them visible, and navigation starts hidden.
	/// </summary>
	private void InitializeComponent()
	{
		this.searchTextBox = new TextBox();
		this.searchTypeLabel = new Label();
		this.searchTypeComboBox = new ComboBox();
		this.extraLabel = new Label();
		this.searchButton = new Button();
		this.bottomPanel = new Panel();
		this.nextButton = new Button();
		this.previousButton = new Button();
		this.foundLabel = new Label();
		this.navigationPanel = new Panel();
		this.optionsPanel = new Panel();
		this.filterCheckBox = new CheckBox();
		this.charTypeLabel = new Label();
		this.shortcutLinkLabel = new LinkLabel();
		this.useTypeLabel = new Label();
		this.useTypeComboBox = new ComboBox();
		this.navigationPanel.SuspendLayout();
		this.optionsPanel.SuspendLayout();
		base.SuspendLayout();
		this.searchTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.searchTextBox.Location = new Point(47, 231);
		this.searchTextBox.Margin = new Padding(2);
		this.searchTextBox.Name = "TextBox_SearchText";
		this.searchTextBox.Size = new Size(380, 22);
		this.searchTextBox.TabIndex = 0;
		this.searchTextBox.KeyDown += new KeyEventHandler(this.SearchTextBox_KeyDown);
		this.searchTypeLabel.AutoSize = true;
		this.searchTypeLabel.Location = new Point(35, 35);
		this.searchTypeLabel.Margin = new Padding(2, 0, 2, 0);
		this.searchTypeLabel.Name = "label1";
		this.searchTypeLabel.Size = new Size(181, 13);
		this.searchTypeLabel.TabIndex = 1;
		this.searchTypeLabel.Text = "Search Type: ";
		this.searchTypeComboBox.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
		this.searchTypeComboBox.BackColor = Color.White;
		this.searchTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.searchTypeComboBox.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.searchTypeComboBox.FormattingEnabled = true;
		this.searchTypeComboBox.Items.AddRange(new object[]
		{
			"Objects (2005+)",
			"Text (2005+)",
			"Both (2005+)",
			"RegEx (2008+)",
			"Extended Char Regex (2008+)"
		});
		this.searchTypeComboBox.Location = new Point(381, 113);
		this.searchTypeComboBox.Margin = new Padding(2);
		this.searchTypeComboBox.Name = "ComboBox_SearchType";
		this.searchTypeComboBox.Size = new Size(93, 56);
		this.searchTypeComboBox.TabIndex = 4;
		this.extraLabel.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
		this.extraLabel.AutoSize = true;
		this.extraLabel.Location = new Point(185, 35);
		this.extraLabel.Margin = new Padding(2, 0, 2, 0);
		this.extraLabel.Name = "templateLabel";
		this.extraLabel.Size = new Size(58, 13);
		this.extraLabel.TabIndex = 5;
		this.extraLabel.Text = "Extra:";
		this.searchButton.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.searchButton.Location = new Point(262, 63);
		this.searchButton.Margin = new Padding(2);
		this.searchButton.Name = "Button_Search";
		this.searchButton.Size = new Size(382, 69);
		this.searchButton.TabIndex = 33;
		this.searchButton.Text = "Find But(&N) - Enter";
		this.searchButton.UseVisualStyleBackColor = true;
		this.searchButton.Click += new EventHandler(this.SearchButton_Click);
		this.bottomPanel.BackColor = Color.FromArgb(0, 127, 128);
		this.bottomPanel.Dock = DockStyle.Bottom;
		this.bottomPanel.Location = new Point(0, 206);
		this.bottomPanel.Margin = new Padding(2);
		this.bottomPanel.Name = "panel1";
		this.bottomPanel.Size = new Size(383, 5);
		this.bottomPanel.TabIndex = 33;
		this.nextButton.Location = new Point(344, -1);
		this.nextButton.Margin = new Padding(2);
		this.nextButton.Name = "Button_Navigation";
		this.nextButton.Size = new Size(292, 56);
		this.nextButton.TabIndex = 12;
		this.nextButton.Text = "Next Found Object(&F12)";
		this.nextButton.UseVisualStyleBackColor = true;
		this.nextButton.Click += new EventHandler(this.NextButton_Click);
		this.nextButton.KeyDown += new KeyEventHandler(this.NextButton_KeyDown);
		this.nextButton.PreviewKeyDown += new PreviewKeyDownEventHandler(this.NextButton_PreviewKeyDown);
		this.previousButton.Location = new Point(-1, -1);
		this.previousButton.Margin = new Padding(2);
		this.previousButton.Name = "Button_Navigation";
		this.previousButton.Size = new Size(292, 56);
		this.previousButton.TabIndex = 35;
		this.previousButton.Text = "Previous Found Object(&B)";
		this.previousButton.UseVisualStyleBackColor = true;
		this.previousButton.Click += new EventHandler(this.PreviousButton_Click);
		this.previousButton.KeyDown += new KeyEventHandler(this.PreviousButton_KeyDown);
		this.previousButton.PreviewKeyDown += new PreviewKeyDownEventHandler(this.PreviousButton_PreviewKeyDown);
		this.foundLabel.AutoSize = true;
		this.foundLabel.Location = new Point(339, 3);
		this.foundLabel.Margin = new Padding(2, 0, 2, 0);
		this.foundLabel.Name = "label1";
		this.foundLabel.Size = new Size(63, 13);
		this.foundLabel.TabIndex = 47;
		this.foundLabel.Text = "Found";
		this.navigationPanel.Controls.Add(this.previousButton);
		this.navigationPanel.Controls.Add(this.nextButton);
		this.navigationPanel.Controls.Add(this.foundLabel);
		this.navigationPanel.Location = new Point(47, 68);
		this.navigationPanel.Margin = new Padding(2);
		this.navigationPanel.Name = "Panel_Navigation";
		this.navigationPanel.Size = new Size(384, 92);
		this.navigationPanel.TabIndex = 13;
		this.navigationPanel.Visible = false;
		this.optionsPanel.Controls.Add(this.filterCheckBox);
		this.optionsPanel.Location = new Point(47, 68);
		this.optionsPanel.Margin = new Padding(2);
		this.optionsPanel.Name = "Panel_Options";
		this.optionsPanel.Size = new Size(384, 92);
		this.optionsPanel.TabIndex = 50;
		this.filterCheckBox.AutoSize = true;
		this.filterCheckBox.Location = new Point(0, 1);
		this.filterCheckBox.Margin = new Padding(2);
		this.filterCheckBox.Name = "checkBox1";
		this.filterCheckBox.Size = new Size(385, 76);
		this.filterCheckBox.TabIndex = 45;
		this.filterCheckBox.Text = "Search in the default database or server selected \r\n(even if ignore schema in Ser" +
			"ver Explorer is set)";
		this.filterCheckBox.UseVisualStyleBackColor = true;
		this.charTypeLabel.AutoSize = true;
		this.charTypeLabel.Location = new Point(35, 338);
		this.charTypeLabel.Name = "label2";
		this.charTypeLabel.Size = new Size(249, 13);
		this.charTypeLabel.TabIndex = 208;
		this.charTypeLabel.Text = "Type of char for search field:";
		this.shortcutLinkLabel.ActiveLinkColor = SystemColors.ControlText;
		this.shortcutLinkLabel.AutoSize = true;
		this.shortcutLinkLabel.DisabledLinkColor = SystemColors.ControlText;
		this.shortcutLinkLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.shortcutLinkLabel.ForeColor = SystemColors.ControlText;
		this.shortcutLinkLabel.LinkArea = new LinkArea(0, 66);
		this.shortcutLinkLabel.LinkColor = SystemColors.ControlText;
		this.shortcutLinkLabel.Location = new Point(172, 65);
		this.shortcutLinkLabel.Name = "ssmstoolspack_advanced_search_linkLabel";
		this.shortcutLinkLabel.Size = new Size(63, 76);
		this.shortcutLinkLabel.TabIndex = 180;
		this.shortcutLinkLabel.TabStop = true;
		this.shortcutLinkLabel.Text = "Ctrl-Alt-K\r\n _\r\n Ctrl-Alt-Shift-K";
		this.shortcutLinkLabel.UseCompatibleTextRendering = true;
		this.shortcutLinkLabel.VisitedLinkColor = SystemColors.ControlText;
		this.shortcutLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.ShortcutLinkLabel_LinkClicked);
		this.useTypeLabel.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
		this.useTypeLabel.AutoSize = true;
		this.useTypeLabel.Location = new Point(185, 54);
		this.useTypeLabel.Margin = new Padding(2, 0, 2, 0);
		this.useTypeLabel.Name = "templateLabel";
		this.useTypeLabel.Size = new Size(208, 13);
		this.useTypeLabel.TabIndex = 77;
		this.useTypeLabel.Text = "Exclude Uses: Post & Include";
		this.useTypeComboBox.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
		this.useTypeComboBox.BackColor = Color.White;
		this.useTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.useTypeComboBox.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.useTypeComboBox.FormattingEnabled = true;
		this.useTypeComboBox.Items.AddRange(new object[]
		{
			"Yes",
			"No"
		});
		this.useTypeComboBox.Location = new Point(381, 386);
		this.useTypeComboBox.Margin = new Padding(2);
		this.useTypeComboBox.Name = "ComboBox_UseType";
		this.useTypeComboBox.Size = new Size(93, 56);
		this.useTypeComboBox.TabIndex = 178;
		base.AutoScaleDimensions = new SizeF(7f, 18f);
		base.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(660, 420);
		base.Controls.Add(this.useTypeComboBox);
		base.Controls.Add(this.useTypeLabel);
		base.Controls.Add(this.charTypeLabel);
		base.Controls.Add(this.shortcutLinkLabel);
		base.Controls.Add(this.optionsPanel);
		base.Controls.Add(this.bottomPanel);
		base.Controls.Add(this.searchButton);
		base.Controls.Add(this.extraLabel);
		base.Controls.Add(this.searchTypeComboBox);
		base.Controls.Add(this.searchTypeLabel);
		base.Controls.Add(this.searchTextBox);
		base.Controls.Add(this.navigationPanel);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.KeyPreview = true;
		this.Margin = new Padding(2);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SearchDialog";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Advanced Search(Alt + K)";
		this.Load += new EventHandler(this.SearchDialog_Load);
		this.KeyDown += new KeyEventHandler(this.SearchDialog_KeyDown);
		this.FormClosing += new FormClosingEventHandler(this.SearchDialog_FormClosing);
		this.navigationPanel.ResumeLayout(false);
		this.navigationPanel.PerformLayout();
		this.optionsPanel.ResumeLayout(false);
		this.optionsPanel.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
