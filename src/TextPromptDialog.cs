/*
 * Prompts for one text value and accepts it only when it is not already in a list the caller
 * supplies. The constructor fills and selects the text box and stores that list. The Replace
 * button and key presses in the text box both lead to Accept, and callers read the value through
 * InputText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

public class TextPromptDialog : Form
{
	private IList<string> existingValues;
	private IContainer components;
	private Panel pnlFormPanel;
	private Panel panelBottom;
	private Button btnReplace;
	private Button btnCancel;
	private TextBox txtNewValue;
	private Label lblNewValue;
	private Label lblError;

	public TextPromptDialog(string value, IList<string> existingValues)
	{
		this.InitializeComponent();
		this.txtNewValue.Text = value;
		this.txtNewValue.SelectAll();
		// Stored after InitializeComponent, and Accept calls Contains on it with no null check.
		this.existingValues = existingValues;
	}

	public string InputText
	{
		get
		{
			return this.txtNewValue.Text;
		}
	}

	private void Form_MouseDown(object sender, MouseEventArgs e)
	{
		if ((int)e.Button == EmbeddedResourceReader.GetIntValue(214))
		{
			NativeMethods.ReleaseCapture();
			// The panel, bottom panel and label also use this handler, so a press on any of them
			// sends this message.
			NativeMethods.SendMessage(this.Handle, EmbeddedResourceReader.GetIntValue(144), EmbeddedResourceReader.GetIntValue(4), EmbeddedResourceReader.GetIntValue(0));
		}
	}

	private void btnReplace_Click(object sender, EventArgs e)
	{
		this.Accept();
	}

	private void Accept()
	{
		if (!this.existingValues.Contains(this.txtNewValue.Text))
		{
			this.DialogResult = (DialogResult)EmbeddedResourceReader.GetIntValue(1);
			this.Close();
			return;
		}
		this.lblError.Text = ResourceStrings.GetString(78059);
		// On a duplicate the dialog stays open with the error shown: the result that the button
		// presets is taken back.
		this.DialogResult = DialogResult.None;
		this.lblError.Visible = EmbeddedResourceReader.GetIntValue(1) != 0;
	}

	private void txtNewValue_KeyPress(object sender, KeyPressEventArgs e)
	{
		// This matching key is swallowed, while the next branch submits through Accept just as the
		// button does.
		if (e.KeyChar == EmbeddedResourceReader.GetIntValue(100))
		{
			e.Handled = EmbeddedResourceReader.GetIntValue(1) != 0;
		}
		else if (e.KeyChar == EmbeddedResourceReader.GetIntValue(31) || e.KeyChar == EmbeddedResourceReader.GetIntValue(31))
		{
			this.Accept();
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

	private void InitializeComponent()
	{
		this.pnlFormPanel = new Panel();
		this.lblError = new Label();
		this.panelBottom = new Panel();
		this.btnReplace = new Button();
		this.btnCancel = new Button();
		this.txtNewValue = new TextBox();
		this.lblNewValue = new Label();
		this.pnlFormPanel.SuspendLayout();
		this.SuspendLayout();
		this.pnlFormPanel.BorderStyle = (BorderStyle)EmbeddedResourceReader.GetIntValue(1);
		this.pnlFormPanel.Controls.Add(this.lblError);
		this.pnlFormPanel.Controls.Add(this.panelBottom);
		this.pnlFormPanel.Controls.Add(this.btnReplace);
		this.pnlFormPanel.Controls.Add(this.btnCancel);
		this.pnlFormPanel.Controls.Add(this.txtNewValue);
		this.pnlFormPanel.Controls.Add(this.lblNewValue);
		this.pnlFormPanel.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(25);
		this.pnlFormPanel.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
		this.pnlFormPanel.Name = ResourceStrings.GetString(78133);
		this.pnlFormPanel.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(32), EmbeddedResourceReader.GetIntValue(178));
		this.pnlFormPanel.TabIndex = EmbeddedResourceReader.GetIntValue(47);
		this.pnlFormPanel.MouseDown += new MouseEventHandler(this.Form_MouseDown);
		this.lblError.BackColor = System.Drawing.Color.White;
		this.lblError.BorderStyle = (BorderStyle)EmbeddedResourceReader.GetIntValue(1);
		this.lblError.FlatStyle = (FlatStyle)EmbeddedResourceReader.GetIntValue(0);
		this.lblError.ForeColor = System.Drawing.Color.DarkRed;
		this.lblError.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(33), EmbeddedResourceReader.GetIntValue(68));
		this.lblError.Name = ResourceStrings.GetString(78140);
		this.lblError.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(337), EmbeddedResourceReader.GetIntValue(92));
		this.lblError.TabIndex = EmbeddedResourceReader.GetIntValue(76);
		this.lblError.Text = ResourceStrings.GetString(78117);
		this.lblError.TextAlign = (System.Drawing.ContentAlignment)EmbeddedResourceReader.GetIntValue(43);
		this.lblError.Visible = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.panelBottom.BackColor = System.Drawing.Color.FromArgb(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(127), EmbeddedResourceReader.GetIntValue(128));
		this.panelBottom.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(4);
		this.panelBottom.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(210));
		this.panelBottom.Margin = new System.Windows.Forms.Padding(EmbeddedResourceReader.GetIntValue(4));
		this.panelBottom.Name = ResourceStrings.GetString(78127);
		this.panelBottom.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(371), EmbeddedResourceReader.GetIntValue(25));
		this.panelBottom.TabIndex = EmbeddedResourceReader.GetIntValue(30);
		this.panelBottom.MouseDown += new MouseEventHandler(this.Form_MouseDown);
		this.btnReplace.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
		this.btnReplace.DialogResult = (DialogResult)EmbeddedResourceReader.GetIntValue(1);
		this.btnReplace.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(73), EmbeddedResourceReader.GetIntValue(396));
		this.btnReplace.Name = ResourceStrings.GetString(78166);
		this.btnReplace.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(68), EmbeddedResourceReader.GetIntValue(56));
		this.btnReplace.TabIndex = EmbeddedResourceReader.GetIntValue(1);
		this.btnReplace.Text = ResourceStrings.GetString(78160);
		this.btnReplace.UseVisualStyleBackColor = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.btnReplace.Click += new EventHandler(this.btnReplace_Click);
		this.btnCancel.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
		this.btnCancel.DialogResult = (DialogResult)EmbeddedResourceReader.GetIntValue(4);
		this.btnCancel.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(474), EmbeddedResourceReader.GetIntValue(396));
		this.btnCancel.Name = ResourceStrings.GetString(78175);
		this.btnCancel.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(68), EmbeddedResourceReader.GetIntValue(56));
		this.btnCancel.TabIndex = EmbeddedResourceReader.GetIntValue(4);
		this.btnCancel.Text = ResourceStrings.GetString(78149);
		this.btnCancel.UseVisualStyleBackColor = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.txtNewValue.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(31);
		this.txtNewValue.Font = new System.Drawing.Font(ResourceStrings.GetString(78156), EmbeddedResourceReader.GetFloatValue(6), (System.Drawing.FontStyle)EmbeddedResourceReader.GetIntValue(0), (System.Drawing.GraphicsUnit)EmbeddedResourceReader.GetIntValue(8), (byte)EmbeddedResourceReader.GetIntValue(60));
		this.txtNewValue.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(33), EmbeddedResourceReader.GetIntValue(63));
		this.txtNewValue.Name = ResourceStrings.GetString(78201);
		this.txtNewValue.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(481), EmbeddedResourceReader.GetIntValue(22));
		this.txtNewValue.TabIndex = EmbeddedResourceReader.GetIntValue(0);
		this.txtNewValue.Text = ResourceStrings.GetString(78188);
		this.txtNewValue.KeyPress += new KeyPressEventHandler(this.txtNewValue_KeyPress);
		this.lblNewValue.AutoSize = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.lblNewValue.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(25), EmbeddedResourceReader.GetIntValue(33));
		this.lblNewValue.Name = ResourceStrings.GetString(78232);
		this.lblNewValue.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(177), EmbeddedResourceReader.GetIntValue(31));
		this.lblNewValue.TabIndex = EmbeddedResourceReader.GetIntValue(47);
		this.lblNewValue.Text = ResourceStrings.GetString(78211);
		this.lblNewValue.MouseDown += new MouseEventHandler(this.Form_MouseDown);
		this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
		this.AutoScaleMode = (AutoScaleMode)EmbeddedResourceReader.GetIntValue(1);
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(32), EmbeddedResourceReader.GetIntValue(178));
		this.Controls.Add(this.pnlFormPanel);
		this.FormBorderStyle = (FormBorderStyle)EmbeddedResourceReader.GetIntValue(0);
		this.MaximizeBox = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.MaximumSize = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(236), EmbeddedResourceReader.GetIntValue(178));
		this.MinimizeBox = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.MinimumSize = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(390), EmbeddedResourceReader.GetIntValue(178));
		this.Name = ResourceStrings.GetString(78260);
		this.ShowIcon = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.ShowInTaskbar = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.StartPosition = (FormStartPosition)EmbeddedResourceReader.GetIntValue(0);
		this.Text = ResourceStrings.GetString(78246);
		this.pnlFormPanel.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
		this.pnlFormPanel.PerformLayout();
		this.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
	}
}
