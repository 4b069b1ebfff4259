using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The status icon of the hit list: it stands for the plan-wide rows, coloured by their largest
/// amount in the bands of the severity rows, with the rows in its tooltip. With the icon hidden
/// it carries only the tooltip.
/// </summary>
internal sealed class StatusIconControl : UserControl
{
	private readonly Panel icon;
	private readonly ToolTip toolTip;

	internal StatusIconControl()
	{
		this.icon = new Panel();
		this.icon.Size = new Size(22, 22);
		this.toolTip = new ToolTip();
		this.BackColor = Color.White;
		this.Size = new Size(22, 22);
		this.Controls.Add(this.icon);
	}

	internal void SetIconVisible(bool visible)
	{
		this.icon.Visible = visible;
	}

	internal void SetTooltipText(string text)
	{
		this.toolTip.SetToolTip(this, text);
		this.toolTip.SetToolTip(this.icon, text);
	}

	internal void UpdateValue(double amount)
	{
		if (amount < EmbeddedResourceReader.GetDoubleValue(6))
			this.icon.BackColor = Color.DarkGreen;
		else if (amount < EmbeddedResourceReader.GetDoubleValue(3))
			this.icon.BackColor = Color.DarkOrange;
		else
			this.icon.BackColor = Color.DarkRed;
	}
}
