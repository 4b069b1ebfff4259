using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class ThumbnailControl : UserControl
{
	private event EventHandler<NodeClickedEventArgs> clicked;
	private string tooltipText;
	internal IList<SummaryRow> Items;
	private long nodeId;
	private int index;
	private double ratio;
	private bool highlighted;

	private IContainer components;
	private PictureBox pictureBox;
	private Panel leftContainer;
	private Panel rightContainer;
	private Panel rightPanel;
	private ToolTip toolTip;
	private Panel leftPanel;

	internal ThumbnailControl(Image image, long nodeId, int index, string name) : this()
	{
		Name = name;
		SetNodeId(nodeId);
		SetIndex(index);
		pictureBox.Image = image;
		SetHighlighted(EmbeddedResourceReader.GetIntValue(0) != 0);
		Items = new List<SummaryRow>();
	}

	internal ThumbnailControl()
	{
		InitializeComponent();
	}

	internal void AddClicked(EventHandler<NodeClickedEventArgs> handler)
	{
		clicked += handler;
	}

	internal void RemoveClicked(EventHandler<NodeClickedEventArgs> handler)
	{
		clicked -= handler;
	}

	internal string GetTooltip()
	{
		return tooltipText;
	}

	internal void SetTooltip(string text)
	{
		tooltipText = string.Concat(GetNodeId().ToString(), ResourceStrings.GetString(9048), Name);
		if (text != "")
		{
			tooltipText = string.Concat(tooltipText, Environment.NewLine, Environment.NewLine, text);
		}
		toolTip.SetToolTip(pictureBox, tooltipText);
		toolTip.SetToolTip(rightPanel, tooltipText);
		toolTip.SetToolTip(leftContainer, tooltipText);
		toolTip.SetToolTip(rightContainer, tooltipText);
		toolTip.SetToolTip(leftPanel, tooltipText);
	}

	internal long GetNodeId()
	{
		return nodeId;
	}

	private void SetNodeId(long value)
	{
		nodeId = value;
	}

	internal int GetIndex()
	{
		return index;
	}

	private void SetIndex(int value)
	{
		index = value;
	}

	internal double GetRatio()
	{
		return ratio;
	}

	private void SetRatio(double value)
	{
		ratio = value;
	}

	internal bool IsHighlighted()
	{
		return highlighted;
	}

	private void SetHighlighted(bool value)
	{
		highlighted = value;
	}

	internal void UpdateRatioAndIndex(double newRatio, int index)
	{
		SetRatio(newRatio);
		SetIndex(index);
	}

	internal void ResetStatusColor()
	{
		leftPanel.BackColor = Color.White;
		SetHighlighted(EmbeddedResourceReader.GetIntValue(0) != 0);
	}

	internal void ApplyStatusColor()
	{
		leftPanel.BackColor = GetStatusColor();
		SetHighlighted(EmbeddedResourceReader.GetIntValue(1) != 0);
	}

	private Color GetStatusColor()
	{
		if (GetRatio() <= EmbeddedResourceReader.GetDoubleValue(6))
		{
			return Color.DarkGreen;
		}
		if (GetRatio() > EmbeddedResourceReader.GetDoubleValue(6) && GetRatio() <= EmbeddedResourceReader.GetDoubleValue(3))
		{
			return Color.DarkOrange;
		}
		return Color.DarkRed;
	}

	private bool IsSingleClick(MouseEventArgs e)
	{
		return (int)e.Button == EmbeddedResourceReader.GetIntValue(214) && e.Clicks == EmbeddedResourceReader.GetIntValue(1);
	}

	private void RaiseClicked()
	{
		if (clicked != null)
		{
			clicked(this, new NodeClickedEventArgs(GetNodeId(), GetIndex()));
		}
	}

	private void OnPictureBoxMouseClick(object sender, MouseEventArgs e)
	{
		if (IsSingleClick(e))
		{
			RaiseClicked();
		}
	}

	private void OnRightPanelMouseClick(object sender, MouseEventArgs e)
	{
		if (IsSingleClick(e))
		{
			if (clicked != null)
			{
				clicked(this, new NodeClickedEventArgs(GetNodeId(), GetIndex(), EmbeddedResourceReader.GetIntValue(1) != 0));
			}
		}
	}

	private void OnLeftContainerMouseClick(object sender, MouseEventArgs e)
	{
		if (IsSingleClick(e))
		{
			RaiseClicked();
		}
	}

	private void OnRightContainerMouseClick(object sender, MouseEventArgs e)
	{
		if (IsSingleClick(e))
		{
			RaiseClicked();
		}
	}

	private void OnLeftPanelMouseClick(object sender, MouseEventArgs e)
	{
		if (IsSingleClick(e))
		{
			RaiseClicked();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		pictureBox = new PictureBox();
		leftContainer = new Panel();
		leftPanel = new Panel();
		rightContainer = new Panel();
		rightPanel = new Panel();
		toolTip = new ToolTip(components);
		((ISupportInitialize)pictureBox).BeginInit();
		leftContainer.SuspendLayout();
		rightContainer.SuspendLayout();
		SuspendLayout();
		pictureBox.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(27);
		pictureBox.BackColor = Color.White;
		pictureBox.Location = new Point(EmbeddedResourceReader.GetIntValue(8), EmbeddedResourceReader.GetIntValue(8));
		pictureBox.Name = ResourceStrings.GetString(9034);
		pictureBox.Size = new Size(EmbeddedResourceReader.GetIntValue(22), EmbeddedResourceReader.GetIntValue(22));
		pictureBox.SizeMode = (PictureBoxSizeMode)EmbeddedResourceReader.GetIntValue(1);
		pictureBox.TabIndex = EmbeddedResourceReader.GetIntValue(0);
		pictureBox.TabStop = EmbeddedResourceReader.GetIntValue(0) != 0;
		pictureBox.MouseClick += new MouseEventHandler(OnPictureBoxMouseClick);
		leftContainer.BackColor = Color.White;
		leftContainer.Controls.Add(leftPanel);
		leftContainer.Controls.Add(pictureBox);
		leftContainer.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(25);
		leftContainer.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
		leftContainer.Name = ResourceStrings.GetString(9067);
		leftContainer.Size = new Size(EmbeddedResourceReader.GetIntValue(63), EmbeddedResourceReader.GetIntValue(231));
		leftContainer.TabIndex = EmbeddedResourceReader.GetIntValue(4);
		leftContainer.MouseClick += new MouseEventHandler(OnLeftContainerMouseClick);
		leftPanel.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(8);
		leftPanel.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
		leftPanel.Name = ResourceStrings.GetString(9087);
		leftPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(4), EmbeddedResourceReader.GetIntValue(231));
		leftPanel.TabIndex = EmbeddedResourceReader.GetIntValue(1);
		leftPanel.MouseClick += new MouseEventHandler(OnLeftPanelMouseClick);
		rightContainer.BackColor = Color.White;
		rightContainer.Controls.Add(rightPanel);
		rightContainer.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(7);
		rightContainer.Location = new Point(EmbeddedResourceReader.GetIntValue(63), EmbeddedResourceReader.GetIntValue(0));
		rightContainer.Name = ResourceStrings.GetString(9076);
		rightContainer.Size = new Size(EmbeddedResourceReader.GetIntValue(47), EmbeddedResourceReader.GetIntValue(231));
		rightContainer.TabIndex = EmbeddedResourceReader.GetIntValue(1);
		rightContainer.MouseClick += new MouseEventHandler(OnRightContainerMouseClick);
		rightPanel.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(27);
		rightPanel.BackColor = Color.White;
		rightPanel.BorderStyle = (BorderStyle)EmbeddedResourceReader.GetIntValue(1);
		rightPanel.Location = new Point(EmbeddedResourceReader.GetIntValue(1), EmbeddedResourceReader.GetIntValue(8));
		rightPanel.Name = ResourceStrings.GetString(9031);
		rightPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(33), EmbeddedResourceReader.GetIntValue(22));
		rightPanel.TabIndex = EmbeddedResourceReader.GetIntValue(4);
		rightPanel.MouseClick += new MouseEventHandler(OnRightPanelMouseClick);
		toolTip.AutomaticDelay = EmbeddedResourceReader.GetIntValue(66);
		toolTip.AutoPopDelay = EmbeddedResourceReader.GetIntValue(230);
		toolTip.InitialDelay = EmbeddedResourceReader.GetIntValue(66);
		toolTip.ReshowDelay = EmbeddedResourceReader.GetIntValue(68);
		AutoScaleMode = (AutoScaleMode)EmbeddedResourceReader.GetIntValue(0);
		BackColor = Color.White;
		CausesValidation = EmbeddedResourceReader.GetIntValue(0) != 0;
		Controls.Add(leftContainer);
		Controls.Add(rightContainer);
		DoubleBuffered = EmbeddedResourceReader.GetIntValue(1) != 0;
		Name = ResourceStrings.GetString(9062);
		Size = new Size(EmbeddedResourceReader.GetIntValue(107), EmbeddedResourceReader.GetIntValue(231));
		((ISupportInitialize)pictureBox).EndInit();
		leftContainer.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
		rightContainer.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
		ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
	}
}
