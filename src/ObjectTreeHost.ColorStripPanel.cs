/*
 * Paints a narrow colored strip down the right edge of a tree view, beside each node whose text
 * matches an enabled coloring entry from the controller. The panel sits inside the tree's own
 * Controls collection, so its Parent is the tree. On each paint it walks the nodes from the top,
 * and a matched node's strip stretches over its whole visible expanded subtree.
 */
using PostSharp.Aspects;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

internal sealed partial class ObjectTreeHost
{
    private class ColorStripPanel : System.Windows.Forms.Panel
    {
        private WindowColoringController _controller;

        public ColorStripPanel(WindowColoringController controller)
        {
            _controller = controller;

            // At ten pixels wide and docked right, the panel overlays the tree's right edge, and
            // strip rectangles start at x 0 of the panel.
            Width = 10;
            Dock = DockStyle.Right;

            BorderStyle = System.Windows.Forms.BorderStyle.None;

            // Double buffering limits flicker, since the panel is repainted on every scroll and
            // node change.
            DoubleBuffered = true;
            Paint += Panel_Paint;
        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            // This assumes the host added the panel to a TreeView's Controls; node bounds are then
            // in the same vertical coordinates as the panel.
            PaintNode((Parent as System.Windows.Forms.TreeView).Nodes, e);
        }

        /// <summary>
        /// Follows LastNode down through expanded nodes to reach the bottom-most visible
        /// descendant.
        /// </summary>
        private TreeNode GetLastVisibleNode(TreeNode node)
        {
            if (node.IsExpanded)
                return GetLastVisibleNode(node.LastNode);
            else
                return node;
        }

        private void PaintNode(TreeNodeCollection nodes, PaintEventArgs e)
        {
            try
            {
                foreach (System.Windows.Forms.TreeNode childNode in nodes)
                {
                    var name = childNode.Text.ToUpper();
                    // Regex entries match the upper-cased text as a regular expression, others
                    // by exact equality; of the enabled matches with an empty database name, the
                    // last one wins.
                    var style = _controller.GetEntries().Values.Where(entry => (entry.IsRegex() ? 
                    System.Text.RegularExpressions.Regex.IsMatch(name, entry.ServerName()) : entry.ServerName() == name) && entry.IsEnabled()).ToList().LastOrDefault(entry => entry.DatabaseName() == "");

                    if (style != null)
                    {
                        var color = style.BackColor();
                        var strip = new Rectangle(0, childNode.Bounds.Y, this.Width, childNode.Bounds.Height);

                        if (childNode.IsExpanded)
                        {
                            var lastNode = GetLastVisibleNode(childNode);
                            // Take a node at Y 40 with height 20, so the strip bottom is 60; if
                            // its last visible descendant ends at 120, the height grows by 60 to
                            // 80, covering 40 to 120.
                            strip.Height += lastNode.Bounds.Bottom - strip.Bottom;
                        }
                        
                        using (var brush = new SolidBrush(color))
                        {
                            e.Graphics.FillRectangle(brush, strip);
                        }
                    }
                    else
                    {
                        // Only unmatched nodes are descended into, so a colored ancestor's strip
                        // is never overdrawn by its children.
                        PaintNode(childNode.Nodes, e);
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
