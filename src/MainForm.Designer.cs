using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
	private void InitializeComponent()
	{
		_mPanel = new Panel();
		_mCtlQuickSearch = new PageBrowser();
		SuspendLayout();
		_mPanel.BackColor = Color.FromArgb(0, 127, 128);
		_mPanel.Dock = DockStyle.Bottom;
		_mPanel.Location = new Point(0, 319);
		_mPanel.Margin = new Padding(4);
		_mPanel.Name = ResourceStrings.GetString(10836);
		_mPanel.Size = new Size(320, 25);
		_mPanel.TabIndex = 38;
		Controls.Add(_mPanel);
		KeyPreview = true;
		_mCtlQuickSearch.Location = new Point(0, 0);
		_mCtlQuickSearch.Name = ResourceStrings.GetString(10813);
		_mCtlQuickSearch.Size = new Size(320, 319);
		_mCtlQuickSearch.TabIndex = 132;
		_mCtlQuickSearch.Dock = DockStyle.Fill;
		AutoScaleDimensions = new SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(320, 344);
	    base.Controls.Add(_mCtlQuickSearch);
		Name = ResourceStrings.GetString(10729);
		ShowIcon = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = ResourceStrings.GetString(10753);
		KeyDown+=HandleKeyDown;
		ResumeLayout(false);
	}

	private void HandleKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			Close();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private IContainer components;
	private Panel _mPanel;
	private PageBrowser _mCtlQuickSearch;
}
