using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

public partial class WindowColoringController
{
    // The rules load on a background thread; the tabs are coloured on the host's UI thread, the
    // thread that creates the controller.
    private readonly System.Threading.Thread uiThread = System.Threading.Thread.CurrentThread;
    private readonly SynchronizationContext uiContext = new WindowsFormsSynchronizationContext();

    private void PrepareSettings()
    {
        entries = new SortedList<string, DisplayStyle>();
        tabColoringEnabled = true;
    }

    /// <summary>
    /// Gives each document window (or only the document given) a tab header in the colour, on the
    /// side and with the caption of the rule that matches its connection, then queues the colouring
    /// of its tab. From another thread the pass is posted to the UI thread.
    /// </summary>
    private void ApplyColoring(object document)
    {
        if (System.Threading.Thread.CurrentThread != uiThread)
        {
            uiContext.Post(ApplyColoring, document);
            return;
        }
        try
        {
            foreach (Window window in base.Host.Dte.Windows)
            {
                Control control = base.Host.ActiveDocumentSource.GetEditorControl(window.Document);
                if (control == null || (document != null && window.Document != document))
                {
                    continue;
                }
                TabHeaderControl tab = FindTabHeader(control);
                if (tab == null)
                {
                    tab = new TabHeaderControl(false);
                    tab.ContextMenuStrip = new WindowColorMenu(OnSettingChanged);
                    control.Controls.Add(tab);
                }
                ShowStyle(tab, base.Host.ActiveDocumentSource.GetConnection(window.Document));
                QueueTabColoring(tab, window.Document);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// The header shows only for a connection that a rule colours: in that colour, on the rule's
    /// side, with its caption; its menu works on that rule.
    /// </summary>
    private void ShowStyle(TabHeaderControl tab, UIConnectionInfo connection)
    {
        Color color = WindowColoringHelper.GetWindowColor(connection);
        DisplayStyle style = color.IsEmpty ? null : FindEntry(connection);
        tab.Visible = style != null;
        if (style == null)
        {
            return;
        }
        tab.SetBaseColor(color);
        tab.Dock = style.Dock();
        tab.SetCaption(style.Text(), style.ForeColor());
        ((WindowColorMenu)tab.ContextMenuStrip).SelectServer(style.Source());
    }

    /// <summary>
    /// The enabled rule for the connection, matched as GetWindowColor matches: a rule naming the
    /// database before one for the whole server.
    /// </summary>
    private DisplayStyle FindEntry(UIConnectionInfo connection)
    {
        string server = connection.ServerName.ToUpper();
        string database = UIConnectionInfoUtil.GetDatabaseName(connection).ToUpper();
        return entries.Values.Where(style => style.IsEnabled() && (style.IsRegex()
                ? Regex.IsMatch(server, style.ServerName()) && (style.DatabaseName() == "" || Regex.IsMatch(database, style.DatabaseName()))
                : style.ServerName() == server && (style.DatabaseName() == "" || style.DatabaseName() == database)))
            .OrderBy(style => style.DatabaseName() == "").FirstOrDefault();
    }

    /// <summary>The tab's border is coloured once the host is done with the current message.</summary>
    private void QueueTabColoring(TabHeaderControl tab, Document document)
    {
        uiContext.Post(state =>
        {
            try
            {
                ColorTab(tab, document);
            }
            catch (Exception)
            {
            }
        }, null);
    }

    /// <summary>From a band menu: saved settings reload the rules, an accent colours the tabs again.</summary>
    private void OnSettingChanged(bool accent)
    {
        try
        {
            if (accent)
            {
                ApplyColoring(null);
            }
            else
            {
                ReloadEntries();
            }
        }
        catch (Exception)
        {
        }
    }
}
