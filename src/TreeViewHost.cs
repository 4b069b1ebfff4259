using System;
using System.Reflection;
using System.Windows.Forms;

internal sealed partial class TreeViewHost
{
  private static EventInfo s_Event;
  private TreePanel m_Panel;
  private HandleWatcherWindow m_HandleWatcher;

  public void Refresh()
  {
    m_Panel.Refresh();
  }

  private void TreeViewAfterCheck(object sender, TreeViewEventArgs e)
  {
    m_Panel.Refresh();
  }

  private void OnRefreshSuperCollapsedNode(object sender, TreeViewEventArgs e)
  {
    m_Panel.Refresh();
  }

  /// <summary>
  /// Text changes may arrive on another thread, so Invoke runs the refresh on the panel's UI thread
  /// and waits for it to finish.
  /// </summary>
  private void OnChangesDocumentTextChanged(object sender, EventArgs e)
  {
    if (m_Panel.InvokeRequired)
    {
      m_Panel.Invoke(new MethodInvoker(OnChangesDocumentTextChangedInvokeFix));
    }
    else
    {
      m_Panel.Refresh();
    }
  }

  private void OnChangesDocumentTextChangedInvokeFix()
  {
    m_Panel.Refresh();
  }

  private class HandleWatcherWindow : NativeWindow
  {
    private TreePanel m_Panel;

    public HandleWatcherWindow(IntPtr handle, TreePanel panel)
    {
      m_Panel = panel;
      // AssignHandle routes the existing window's messages through this object's WndProc, so the
      // panel can react to that window's messages.
      AssignHandle(handle);
    }

    protected override void WndProc(ref Message m)
    {
      try
      {
        // Base processing runs first; the finally block still runs the refresh check if it throws.
        base.WndProc(ref m);
      }
      finally
      {
        // The two message ids come from GetIntValue each time a message arrives.
        if (m.Msg == EmbeddedResourceReader.GetIntValue(23) || m.Msg == EmbeddedResourceReader.GetIntValue(24))
        {
          m_Panel.Refresh();
        }
      }
    }
  }

  private partial class TreePanel : Panel
  {
    private WindowColoringController m_Controller;

    public TreePanel(WindowColoringController controller)
    {
      m_Controller = controller;

      // Double buffering keeps the frequent repaints from flickering.
      this.DoubleBuffered = true;
      BorderStyle = BorderStyle.None;
      // The panel is a 4-pixel-wide strip docked to its parent's right edge.
      Width = 4;
      Dock = DockStyle.Right;
      Paint += OnPanelPaint;
    }

    /// <summary>
    /// Follows LastNode down while each node is expanded, so an expanded root whose last child B is
    /// collapsed returns B.
    /// </summary>
    private TreeNode GetLastVisibleNode(TreeNode node)
    {
      if (!node.IsExpanded)
      {
        return node;
      }
      return GetLastVisibleNode(node.LastNode);
    }
  }
}
