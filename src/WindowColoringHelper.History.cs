using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Stands in for WindowColoringHelper.cs while window colouring is left out of the build: with no
/// tab header control there, its FindControlColor answers White for a window and Empty for none.
/// Delete this file when WindowColoringHelper.cs joins the build.
/// </summary>
internal sealed class WindowColoringHelper
{
	public static Color FindControlColor(Control parent)
	{
		return parent == null ? Color.Empty : Color.White;
	}
}
