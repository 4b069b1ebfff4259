using PostSharp.Aspects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;

internal sealed partial class ObjectTreeHost
{
    private FilteredTreePanel panel;
    private TreeHandleWindow horizontalScrollWindow;
    private WindowColoringController _controller;

    public ObjectTreeHost(WindowColoringController controller)
    {
        _controller = controller;
    }

    /// <summary>
    /// Reacts only to tool windows whose kind GUID equals the registered servers window type's
    /// GUID; both sides are upper-cased so letter case cannot defeat the match.
    /// </summary>
    internal void OnWindowActivated(EnvDTE.Window gotFocus, EnvDTE.Window lostFocus)
    {
        if (gotFocus.Type == EnvDTE.vsWindowType.vsWindowTypeToolWindow)
        {
            var matchString = gotFocus.ObjectKind.ToUpper();
            var matchStringGuid = typeof(Microsoft.SqlServer.Management.RegisteredServers.RegisteredServersToolWindow).GUID.ToString("B").ToUpper();
            if (matchString == matchStringGuid)
            {
                AttachToTreeView();
            }
        }
    }

    /// <summary>
    /// Tears down any earlier attachment before attaching again, so repeated activations leave one
    /// panel and one set of handlers on the tree.
    /// </summary>
    void AttachToTreeView()
    {
        if (horizontalScrollWindow != null)
        {
            // The old tree is found through the subclassed handle, which may no longer map to a
            // live TreeView.
            var tv = System.Windows.Forms.Control.FromHandle(horizontalScrollWindow.Handle) as System.Windows.Forms.TreeView;
            if (tv != null)
            {
                foreach (var control in tv.Controls.OfType<FilteredTreePanel>())
                {
                    tv.Controls.Remove(control);
                }

                // Removing handlers before adding them again prevents each activation from
                // stacking another Refresh per event.
                tv.AfterExpand -= tv_AfterExpand;
                tv.AfterCollapse -= tv_AfterCollapse;
                tv.AfterSelect -= tv_AfterSelect;
            }
            // Stops subclassing the old handle so its scroll messages no longer reach a discarded
            // panel.
            horizontalScrollWindow.ReleaseHandle();
            horizontalScrollWindow = null;
            panel = null;
        }

        var tv2 = _controller.Host.ObjectExplorer.TreeView;
        if (tv2 != null)
        {
            panel = new FilteredTreePanel(_controller);
            // Subclasses the tree's native handle because scroll bar movement raises no TreeView
            // event the panel could subscribe to.
            horizontalScrollWindow = new TreeHandleWindow(tv2.Handle, panel);
            tv2.Controls.Add(panel);
            tv2.AfterSelect += tv_AfterSelect;
            tv2.AfterCollapse += tv_AfterCollapse;
            tv2.AfterExpand += tv_AfterExpand;
        }
    }

    void OnAttachRequested(object sender, EventArgs e)
    {
        this.AttachToTreeView();
    }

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
