using System.IO;
using EnvDTE;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// Saves the whole text of a query window each time a query in it is recorded, as
/// "ticks_session.sql" in the tab content folder, for the Tabs results and the tab-sessions browser.
/// </summary>
internal sealed class TabContentWriter
{
    public void Save(HistoryEntry entry, TextDocument document)
    {
        if (!ActionLoggerSettings.GetInstance().FileSaveEnabled)
            return;

        string folder = Directory.CreateDirectory(ActionLoggerSettings.GetInstance().TabContentSaveMainPath).FullName;
        string text = document.StartPoint.CreateEditPoint().GetText(document.EndPoint);
        File.WriteAllText(Path.Combine(folder, entry.Stamp.Ticks + "_" + entry.SessionSpid + ".sql"), text);
    }
}
