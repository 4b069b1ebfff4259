using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class TreeViewHost
{
  private partial class TreePanel
  {
    /// <summary>
    /// A bar beside each node whose text an enabled rule matches (a regular expression or the exact
    /// name), down to the last visible node below it; the nodes under an uncoloured expanded node
    /// are looked at in turn.
    /// </summary>
    private void OnPanelPaint(object sender, PaintEventArgs e)
    {
      TreeView tree = Parent as TreeView;
      if (tree != null)
      {
        PaintNodes(tree.Nodes, e.Graphics);
      }
    }

    private void PaintNodes(TreeNodeCollection nodes, Graphics graphics)
    {
      foreach (TreeNode node in nodes)
      {
        string name = node.Text.ToUpper();
        DisplayStyle style = m_Controller.GetEntries().Values.FirstOrDefault(entry => entry.IsEnabled() && (entry.IsRegex() ? Regex.IsMatch(name, entry.ServerName()) : entry.ServerName() == name));
        if (style != null)
        {
          using (Brush brush = new SolidBrush(style.BackColor()))
          {
            graphics.FillRectangle(brush, 0, node.Bounds.Top, Width, GetLastVisibleNode(node).Bounds.Bottom - node.Bounds.Top);
          }
        }
        else if (node.IsExpanded)
        {
          PaintNodes(node.Nodes, graphics);
        }
      }
    }
  }
}
