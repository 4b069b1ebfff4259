using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.CommandBars;

using PostSharp;
using SSMSToolsPackFeatures.Search;
using System.Security.Cryptography.X509Certificates;

[ComVisible(false)]
public partial class SearchTabPage : PackageBase
{
    private CommandBarButton searchButton;
    internal TableExportWorker objectsRepository;
    private IList<DataRow> foundObjects = new List<DataRow>();
    private int foundIndex;
    private IList<KeyValuePair<IntPtr, BlockOfCells>> gridBlocks;
    private int gridBlockIndex;

    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get
        {
            return SearchTabPageSettings.GetDefault();
        }
    }

    static SearchTabPage()
    {
        // Runs once per type, before any settings are read, so every settings access uses this
        // context value.
        SearchTabPageSettings.GetDefault().Context["vsversion"] = "vs11";
    }

    internal void AddSearchToolbarButton()
    {
        CommandControl control = base.Host.Menus.Builder.AddStyledCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "Search", "Search tabpage", "Search tabpage", 0, string.Concat(base.Host.Shortcuts.Prefix, SSMSToolsPackFeatures.Search.SearchTabPageSettings.GetDefault().RunSearchShortCut), EnvDTE80.vsCommandStyle.vsCommandStylePictAndText);
        control.AddClickHandler(new CommandControl.ClickHandler(this.ShowSearchDialog));
        this.searchButton = (CommandBarButton)control.AddToCommandBar(base.Host.Menus.Builder.MainMenu);
    }

    private bool ShowSearchDialog()
    {
        // Without an active document there is no query window to search, so no dialog is shown and
        // false is returned.
        if (base.Host.Dte.ActiveDocument == null)
            return false;

        var dialog = new SearchDialog();
        dialog.Options = new SearchOptionsForm(this.objectsRepository, base.Host.Connection.CurrentConnectionInfo);
        dialog.AddSearchRequested(new EventHandler(this.OnSearchRequested));
        dialog.AddPreviousRequested(new EventHandler(this.OnPreviousRequested));
        dialog.AddNextRequested(new EventHandler(this.OnNextRequested));
        dialog.FormClosed += new FormClosedEventHandler(this.OnSearchDialogClosed);
        // The dialog is modeless, so this method returns before any search, next or previous is
        // raised.
        dialog.Show(ActiveDocumentLocator.MainWindow);

        return true;
    }

    private void OnSearchDialogClosed(object sender, FormClosedEventArgs e)
    {
        // Errors while refreshing the grid are swallowed so closing the dialog never throws back
        // into the host.
        try
        {
            if (base.Host.GridFinder.Collections != null && base.Host.GridFinder.Collections.Focus != null)
                base.Host.GridFinder.Collections.Focus.Repaint();
        }
        catch 
        {

        }
    }

    /// <summary>
    /// Searches the objects loaded in the options dialog: in the window's database when the filter
    /// box is ticked, else in the databases ticked there; the label shows the first hit and the count.
    /// </summary>
    private void OnSearchRequested(object sender, EventArgs e)
    {
        SearchDialog dialog = (SearchDialog)sender;
        if (dialog.Options.GetDataSet() == null)
            dialog.Options.ShowDialog(dialog);

        DataSet objects = dialog.Options.GetDataSet();
        IList<string> databases = dialog.IsFilterChecked() ? new[] { UIConnectionInfoUtil.GetDatabaseName(base.Host.Connection.CurrentConnectionInfo) } : dialog.Options.GetCheckedDatabaseNames();
        this.foundObjects = objects == null ? new List<DataRow>()
            : FindObjects(objects.Tables[ResourceStrings.GetString(64766)], databases, dialog.GetSearchText(), dialog.GetSearchType(), dialog.Options.GetMatchMode(), dialog.Options.GetWholeWord(), dialog.Options.GetUseRegex());
        this.foundIndex = 0;
        dialog.SetFoundCount(this.foundObjects.Count);
        this.ShowFoundObject(dialog);
    }

    private void OnNextRequested(object sender, EventArgs e)
    {
        this.MoveToFoundObject((SearchDialog)sender, 1);
    }

    private void OnPreviousRequested(object sender, EventArgs e)
    {
        this.MoveToFoundObject((SearchDialog)sender, -1);
    }

    /// <summary>Steps to the next or previous hit, going round at either end.</summary>
    private void MoveToFoundObject(SearchDialog dialog, int step)
    {
        if (this.foundObjects.Count == 0)
            return;

        this.foundIndex = (this.foundIndex + step + this.foundObjects.Count) % this.foundObjects.Count;
        this.ShowFoundObject(dialog);
    }

    /// <summary>The position of the hit in the dialog's label, and its database and name in the status bar.</summary>
    private void ShowFoundObject(SearchDialog dialog)
    {
        dialog.SetFoundPosition(this.foundObjects.Count == 0 ? 0 : this.foundIndex + 1);
        base.Host.Workbench.StatusStrip.Items[0].Text = this.foundObjects.Count == 0 ? "" : string.Concat(this.foundObjects[this.foundIndex][1], ".", this.foundObjects[this.foundIndex][2]);
    }

    /// <summary>
    /// The ticked objects of the databases whose name (Objects), module text (Text) or either
    /// (Both and the two regular-expression types) matches the text, ignoring case. Unless it is a
    /// regular expression, the text is matched as it is, by the match mode and as a whole word when
    /// asked; a name is matched without its schema.
    /// </summary>
    internal static IList<DataRow> FindObjects(DataTable objects, IList<string> databases, string text, SearchMode searchType, SearchMode matchMode, bool wholeWord, bool useRegex)
    {
        string pattern = text;
        if (!useRegex && searchType != SearchMode.Default && searchType != SearchMode.Unset)
        {
            pattern = Regex.Escape(text);
            if (wholeWord)
                pattern = @"\b" + pattern + @"\b";
            if (matchMode == SearchMode.StartsWith || matchMode == SearchMode.Exact)
                pattern = "^" + pattern;
            if (matchMode == SearchMode.EndsWith || matchMode == SearchMode.Exact)
                pattern += "$";
        }

        Regex regex = new Regex(pattern, searchType == SearchMode.Unset ? RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace : RegexOptions.IgnoreCase);
        return objects.Rows.Cast<DataRow>().Where(row => Convert.ToBoolean(row[0]) && databases.Contains(row[1].ToString())
            && (searchType != SearchMode.Text && regex.IsMatch(row[2].ToString().Substring(row[2].ToString().IndexOf('.') + 1))
                || searchType != SearchMode.Objects && regex.IsMatch(row[5].ToString()))).ToList();
    }

    private sealed class RowFilter
    {
        public int CallCount;

        internal bool Accepts(GridControl grid)
        {
            // The product counts cells excluding one column, e.g. 1000 rows and 5 columns gives
            // 4000; only a count strictly above the configured limit is accepted.
            bool result = grid.GridStorage.NumRows() * (grid.ColumnsNumber - 1) > EmbeddedResourceReader.GetIntValue(388);
            // The call is counted whether or not the grid is accepted.
            CallCount++;
            return result;
        }
    }
}
