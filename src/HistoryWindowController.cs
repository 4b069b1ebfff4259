/*
 * Keeps a tool window that shows history entries, and passes entries and editor text views to the
 * HistoryWindowHost control inside it. The constructor creates the window through the DTE and
 * reads the visibility saved at the last close. It also subscribes to view creation. The first
 * view created after startup can then show the window once. SaveStartupVisibility writes the
 * current visibility back to the settings for the next start.
 */
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed class HistoryWindowController
{
  private object host;
  private bool showOnFirstView;
  private EnvDTE80.Window2 toolWindow;

  /// <summary>
  /// Creates the hidden tool window; it shows on the first editor view when it was visible as the
  /// host last closed.
  /// </summary>
  public HistoryWindowController(AddinHost addinHost)
  {
    // CreateToolWindow2 returns the hosted control through the ref argument into host, which
    // GetHost later casts.
    this.toolWindow = (EnvDTE80.Window2) ((EnvDTE80.Windows2) addinHost.Dte.Windows).CreateToolWindow2(addinHost.AddInInstance,
      typeof (HistoryWindowHost).Assembly.Location, typeof (HistoryWindowHost).FullName, "Current Window History",
      HistoryWindowHost.WindowGuid, ref this.host);
    this.showOnFirstView = ActionLoggerSettings.GetInstance().CurrentWindowHistoryStartUpVisibility;
    addinHost.TextViewEvents.ViewCreated += this.OnTextViewCreated;
  }

  private HistoryWindowHost GetHost()
  {
    // Yields null if the hosted object is not a HistoryWindowHost.
    return this.host as HistoryWindowHost;
  }

  public bool GetWindowVisible()
  {
    // Any exception while reading visibility counts as hidden, so SaveStartupVisibility stores
    // false in that case.
    try
    {
      return this.toolWindow.Visible;
    }
    catch
    {
      return false;
    }
  }

  public void SetWindowVisible(bool visible)
  {
    this.toolWindow.Visible = visible;
  }

  public void AddEntry(HistoryEntry entry)
  {
    this.GetHost().AddEntry(entry);
  }

  public void SaveStartupVisibility()
  {
    ActionLoggerSettings.GetInstance().CurrentWindowHistoryStartUpVisibility = this.GetWindowVisible();
  }

  private bool OnTextViewCreated(IVsTextView view)
  {
    this.GetHost().AttachTextView(view);
    if (this.showOnFirstView)
    {
      this.SetWindowVisible(true);
      // Clearing the flag keeps later views from showing the window again after the user hides it.
      this.showOnFirstView = false;
    }
    return true;
  }

  private bool OnTextViewClosed(IVsTextView view)
  {
    if (this.GetHost() == null)
      return false;
    this.GetHost().DetachTextView(view);
    return true;
  }
}
