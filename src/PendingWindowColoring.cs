using System.Drawing;
using System.Windows.Forms;

// The window-colouring feature's helper, whose file does not build yet: the grid tool windows ask
// it for the colour of a query window. This stands in for it until WindowColoringHelper.cs joins
// the build (there a visible tab header gives the colour); delete this file then.
internal sealed class WindowColoringHelper
{
    public static Color FindControlColor(Control parent)
    {
        return parent == null ? Color.Empty : Color.White;
    }
}
