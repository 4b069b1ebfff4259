/*
 * Shows a title and message in a text box, colors two panels by a score and puts the scaled score
 * in a tooltip; InitializeComponent builds the controls before any text or colors are set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class StatusIndicator : UserControl
{
	private IContainer components;
	private Panel rightBorderPanel;
	private ToolTip toolTip;
	private RichTextBox messageBox;
	private Panel progressPanel;
	private Panel topBorderPanel;
	private Panel contentPanel;

	public StatusIndicator() : this(EmbeddedResourceReader.GetDoubleValue(2), "Loading...", "Please wait...")
	{
	}

	public StatusIndicator(double points, string title, string message)
	{
		// Must run first, since the fields used below stay null until it creates them.
		this.InitializeComponent();
		this.messageBox.Text = title + Environment.NewLine + Environment.NewLine + message;
		Color color = Color.DarkRed;
		// Checks run in order: below the first threshold is green, below only the second is
		// orange, otherwise dark red.
		if (points < EmbeddedResourceReader.GetDoubleValue(6))
		{
			color = Color.DarkGreen;
		}
		else if (points < EmbeddedResourceReader.GetDoubleValue(3))
		{
			color = Color.DarkOrange;
		}
		double percent = points * EmbeddedResourceReader.GetDoubleValue(8);
		this.toolTip.SetToolTip(this.rightBorderPanel, percent.ToString() + ResourceStrings.GetString(10189));
		this.rightBorderPanel.BackColor = color;
		this.progressPanel.BackColor = color;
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
		this.components = new Container();
		this.rightBorderPanel = new Panel();
		this.toolTip = new ToolTip(this.components);
		this.messageBox = new RichTextBox();
		this.progressPanel = new Panel();
		this.topBorderPanel = new Panel();
		this.contentPanel = new Panel();
		this.contentPanel.SuspendLayout();
		this.SuspendLayout();
		this.rightBorderPanel.BackColor = Color.Black;
		this.rightBorderPanel.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(7);
		this.rightBorderPanel.Location = new Point(EmbeddedResourceReader.GetIntValue(351), EmbeddedResourceReader.GetIntValue(1));
		this.rightBorderPanel.Name = ResourceStrings.GetString(6154);
		this.rightBorderPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(45), EmbeddedResourceReader.GetIntValue(206));
		this.rightBorderPanel.TabIndex = EmbeddedResourceReader.GetIntValue(44);
		this.toolTip.AutoPopDelay = EmbeddedResourceReader.GetIntValue(340);
		this.toolTip.InitialDelay = EmbeddedResourceReader.GetIntValue(68);
		this.toolTip.ReshowDelay = EmbeddedResourceReader.GetIntValue(66);
		this.messageBox.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(27);
		this.messageBox.BackColor = Color.White;
		this.messageBox.BorderStyle = (BorderStyle)EmbeddedResourceReader.GetIntValue(0);
		this.messageBox.DetectUrls = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.messageBox.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(4));
		this.messageBox.Name = ResourceStrings.GetString(10215);
		this.messageBox.ReadOnly = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.messageBox.Size = new Size(EmbeddedResourceReader.GetIntValue(351), EmbeddedResourceReader.GetIntValue(138));
		this.messageBox.TabIndex = EmbeddedResourceReader.GetIntValue(45);
		this.messageBox.Text = ResourceStrings.GetString(6161);
		this.progressPanel.BackColor = Color.Black;
		this.progressPanel.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(1);
		this.progressPanel.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
		this.progressPanel.Name = ResourceStrings.GetString(10187);
		this.progressPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(351), EmbeddedResourceReader.GetIntValue(4));
		this.progressPanel.TabIndex = EmbeddedResourceReader.GetIntValue(45);
		this.topBorderPanel.BackColor = Color.White;
		this.topBorderPanel.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(1);
		this.topBorderPanel.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
		this.topBorderPanel.Name = ResourceStrings.GetString(6204);
		this.topBorderPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(352), EmbeddedResourceReader.GetIntValue(1));
		this.topBorderPanel.TabIndex = EmbeddedResourceReader.GetIntValue(33);
		this.contentPanel.BackColor = SystemColors.Control;
		this.contentPanel.Controls.Add(this.messageBox);
		this.contentPanel.Controls.Add(this.progressPanel);
		this.contentPanel.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(25);
		this.contentPanel.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(1));
		this.contentPanel.Name = ResourceStrings.GetString(10236);
		this.contentPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(351), EmbeddedResourceReader.GetIntValue(206));
		this.contentPanel.TabIndex = EmbeddedResourceReader.GetIntValue(52);
		this.AutoScaleDimensions = new SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
		this.AutoScaleMode = (AutoScaleMode)EmbeddedResourceReader.GetIntValue(1);
		this.BackColor = Color.White;
		this.Controls.Add(this.contentPanel);
		this.Controls.Add(this.rightBorderPanel);
		this.Controls.Add(this.topBorderPanel);
		this.Name = ResourceStrings.GetString(6188);
		this.Size = new Size(EmbeddedResourceReader.GetIntValue(352), EmbeddedResourceReader.GetIntValue(195));
		this.contentPanel.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
		this.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
	}
}
