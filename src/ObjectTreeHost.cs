/*
 * Attaches the color strip panel to the Object Explorer tree view and keeps it repainted.
 * Activating the Registered Servers tool window triggers a re-attach. That re-attach first removes
 * any previous panel, event handlers and native subclass, then hooks the current tree. Scroll
 * repaints come through TreeHandleWindow, while selection, expansion and collapse come through
 * TreeView events, each of which refreshes the panel.
 */
using PostSharp.Aspects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;

internal sealed partial class ObjectTreeHost
{
    private ColorStripPanel panel;
    private TreeHandleWindow treeWindow;
    private WindowColoringController _controller;

    public ObjectTreeHost(WindowColoringController controller)
    {
        _controller = controller;
    }

    internal void OnWindowActivated(EnvDTE.Window gotFocus, EnvDTE.Window lostFocus)
    {
        if (gotFocus.Type == EnvDTE.vsWindowType.vsWindowTypeToolWindow)
        {
            var windowKind = gotFocus.ObjectKind.ToUpper();
            // The type's GUID in brace format, upper-cased, is compared with the upper-cased
            // ObjectKind, so letter case cannot cause a mismatch.
            var registeredServersKind = typeof(Microsoft.SqlServer.Management.RegisteredServers.RegisteredServersToolWindow).GUID.ToString("B").ToUpper();
            if (windowKind == registeredServersKind)
            {
                AttachToTreeView();
            }
        }
    }

    void AttachToTreeView()
    {
        // Detaching first keeps repeated activations from stacking duplicate panels and event
        // subscriptions on the same tree.
        if (treeWindow != null)
        {
            var oldTree = System.Windows.Forms.Control.FromHandle(treeWindow.Handle) as System.Windows.Forms.TreeView;
            if (oldTree != null)
            {
                foreach (var control in oldTree.Controls.OfType<ColorStripPanel>())
                {
                    oldTree.Controls.Remove(control);
                }

                oldTree.AfterExpand -= tv_AfterExpand;
                oldTree.AfterCollapse -= tv_AfterCollapse;
                oldTree.AfterSelect -= tv_AfterSelect;
            }
            // Releasing the handle stops the old subclass from receiving the tree's messages.
            treeWindow.ReleaseHandle();
            treeWindow = null;
            panel = null;
        }

        // With no tree available the host stays detached, and every refresh path skips its work
        // because panel is null.
        var tree = _controller.Host.ObjectExplorer.TreeView;
        if (tree != null)
        {
            panel = new ColorStripPanel(_controller);
            treeWindow = new TreeHandleWindow(tree.Handle, panel);
            tree.Controls.Add(panel);
            tree.AfterSelect += tv_AfterSelect;
            tree.AfterCollapse += tv_AfterCollapse;
            tree.AfterExpand += tv_AfterExpand;
        }
    }

    void OnAttachRequested(object sender, EventArgs e)
    {
        this.AttachToTreeView();
    }

    /// <summary>
    /// Forces a repaint of the strips on demand and does nothing when no panel is attached.
    /// </summary>
    public void Refresh()
    {
        if (panel != null)
        {
            panel.Refresh();
        }
    }

    void tv_AfterSelect(object sender, TreeViewEventArgs e)
    {
        if (panel != null)
        {
            panel.Refresh();
        }
    }

    void tv_AfterCollapse(object sender, TreeViewEventArgs e)
    {
        if (panel != null)
        {
            panel.Refresh();
        }
    }

    void tv_AfterExpand(object sender, TreeViewEventArgs e)
    {
        if (panel != null)
        {
            panel.Refresh();
        }
    }
}
