using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Microsoft.SqlServer.Management.UI.VSIntegration;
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

    private void AddSearchToolbarButton()
    {
        CommandControl control = base.Host.Menus.Builder.AddStyledCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "Search", "Search tabpage", "Search tabpage", true, string.Concat(base.Host.Shortcuts.Prefix, SSMSToolsPackFeatures.Search.SearchTabPageSettings.GetDefault().RunSearchShortCut), EnvDTE80.vsCommandStyle.vsCommandStylePictAndText);
        control.AddClickHandler(new CommandControl.ClickHandler(this.OnSearchButtonClick));
        this.searchButton = (CommandBarButton)control.AddToCommandBar(base.Host.Menus.Builder.MainMenu);
    }

    private bool ShowSearchDialog()
    {
        // Without an active document there is no query window to search, so no dialog is shown and
        // false is returned.
        if (base.Host.Dte.ActiveDocument == null)
            return false;

        var frm = new SearchDialog();
        frm.AddSearchRequested(new EventHandler(this.OnSearchRequested));
        frm.AddCancelRequested(new EventHandler(this.OnCancelRequested));
        frm.AddConfirmRequested(new EventHandler(this.OnConfirmRequested));
        // The dialog is modeless, so this method returns before any search, confirm or cancel is
        // raised.
        frm.Show(ActiveDocumentLocator.MainWindow);

        return true;
    }

    private void OnSearchDialogClosed(object sender, FormClosedEventArgs e)
    {
        // Errors while refreshing the grid are swallowed so closing the dialog never throws back
        // into the host.
        try
        {
            if (base.Host.GridFinder.Collections != null && base.Host.GridFinder.Collections.Focus != null)
                base.Host.GridFinder.Collections.Focus.b();
        }
        catch 
        {

        }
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
