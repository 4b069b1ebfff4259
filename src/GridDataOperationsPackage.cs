/*
 * Adds a menu of grid commands to the menu bar and the results grid context menu, and creates two
 * tool windows: one that shows or collects a copy of the focused results grid, and one that
 * mirrors whichever results grid has focus. Each command refreshes the grid finder's collections
 * and picks the grid whose Focused flag is set, counting its 1-based position for the label.
 * ConnectGrids hooks focus events so the focus handlers can feed the mirror window, recording
 * mirrored grids by hash code. The commands and handlers rely on the tool windows that
 * RegisterButtons creates, and every command except settings first checks the Enabled setting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE80;
using SSMSToolsPackFeatures.GridDataOperations;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.CommandBars;
using PostSharp.Patterns.Diagnostics;

[ComVisible(false)]
[Log]
public class GridDataOperationsPackage : PackageBase
{
    /// <summary>
    /// Filled by CreateToolWindow2 through its ref argument with the control hosted in the results
    /// window, and later cast to ResultsToolWindowHost.
    /// </summary>
    private object _resultsCtlHandle;
    private Window2 _resultsToolWin;
    /// <summary>
    /// Filled the same way for the mirror window and cast to GridResultsToolWindow by the focus
    /// handlers.
    /// </summary>
    private object _gridResultsCtlHandle;
    private Window2 _gridResultsToolWin;
    /// <summary>
    /// Hash codes of grids currently shown in the mirror. GotFocus adds one and LostFocus removes
    /// it, so a second GotFocus without a LostFocus in between does not set the same grid again.
    /// </summary>
    private List<int> _mirroredGrids = new List<int>();

    static GridDataOperationsPackage()
    {
        // Runs once before the type is first used, so the settings context carries this key before
        // any setting is read.
        GridDataOperationsSettings.Default.Context["EditorPackage"] = "DataCopyPackage";
    }

    public static string FormatNumber(double value)
    {
        // A setting of -1 keeps the invariant culture's default formatting, so 3.14159 stays
        // "3.14159". Any other value gives fixed-point output, so with 2 the result is "3.14".
        short places = GridDataOperationsSettings.Default.NumberOfDecimalPlaces;
        if (places == -1)
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        // The pattern is "F" followed by the places, e.g. a setting of 2 builds "F2".
        string format = "F" + places;
        return value.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// When the host has no results grid menu, nothing is built and both tool window fields stay
    /// null.
    /// </summary>
    internal void RegisterButtons()
    {
        if (Host.Menus.ResultsGridMenu != null)
        {
            // The context menu popup and the main popup share the same title string.
            CommandBar gridMenuBar =
                Host.Menus.Builder.GetPopup(Host.Menus.ResultsGridMenu, ResourceStrings.GetString(35169)).CommandBar;

            CommandBar menuBar = Host.Menus.MenuBar;
            // Position Count + 1 puts the new popup after every existing menu bar entry.
            CommandBar mainCommandBar =
                Host.Menus.Builder.AddPopup(menuBar, ResourceStrings.GetString(35169),
                                               menuBar.Controls.Count + 1, false).CommandBar;

            Type toolwinType = typeof(ResultsToolWindowHost);
            // The ref argument receives the hosted control instance that ShowResultWindow and
            // AddResultWindow later cast and drive.
            _resultsToolWin =
                (Window2)((Windows2)Host.Dte.Windows).CreateToolWindow2(Host.AddInInstance,
                                                                        Assembly.GetExecutingAssembly().Location,
                                                                        toolwinType.FullName,
                                                                        ResourceStrings.GetString(35267),
                                                                        ResultsToolWindowHost.WindowGuid,
                                                                        ref _resultsCtlHandle);

            CommandControl showButton =
                Host.Menus.Builder.AddStyledCommand(vsCommandControlType.vsCommandControlTypeButton,
                                                         ResourceStrings.GetString(35273),
                                                         ResourceStrings.GetString(35296),
                                                         ResourceStrings.GetString(35330),
                                                         0, "", vsCommandStyle.vsCommandStyleText);
            showButton.AddClickHandler(new CommandControl.ClickHandler(ShowResultWindow));
            // Each button is appended at Count + 1, so the popup lists show, add and toggle in
            // that order.
            showButton.InsertIntoCommandBar(mainCommandBar, mainCommandBar.Controls.Count + 1, false);

            CommandControl addButton =
                Host.Menus.Builder.AddStyledCommand(vsCommandControlType.vsCommandControlTypeButton,
                                                         ResourceStrings.GetString(35421),
                                                         ResourceStrings.GetString(35441),
                                                         ResourceStrings.GetString(35484),
                                                         0, "", vsCommandStyle.vsCommandStyleText);
            addButton.AddClickHandler(new CommandControl.ClickHandler(AddResultWindow));
            addButton.InsertIntoCommandBar(mainCommandBar, mainCommandBar.Controls.Count + 1, false);

            CommandControl toggleButton =
                Host.Menus.Builder.AddStyledCommand(vsCommandControlType.vsCommandControlTypeButton,
                                                         ResourceStrings.GetString(35536),
                                                         ResourceStrings.GetString(35581),
                                                         ResourceStrings.GetString(35584),
                                                         0, "", vsCommandStyle.vsCommandStyleText);
            toggleButton.AddClickHandler(new CommandControl.ClickHandler(ToggleGridResultsWindow));
            toggleButton.InsertIntoCommandBar(mainCommandBar, mainCommandBar.Controls.Count + 1, false);
            // Toggle is the only command placed in both the main popup and the grid context menu;
            // settings and statistics go only into the context menu.
            toggleButton.AddToCommandBar(gridMenuBar);

            CommandControl settingsButton =
                Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
                                                   ResourceStrings.GetString(35224),
                                                   ResourceStrings.GetString(35260),
                                                   ResourceStrings.GetString(35232),
                                                   23, "");
            settingsButton.AddToCommandBar(gridMenuBar);
            settingsButton.AddClickHandler(new CommandControl.ClickHandler(ShowConfig));

            CommandControl statisticsButton =
                Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
                                                   "SelectionStatistics",
                                                   "Statistics of Selected Cells",
                                                   "Count, distinct values, minimum, maximum and more of the selected cells",
                                                   0, "");
            statisticsButton.AddToCommandBar(gridMenuBar);
            statisticsButton.AddClickHandler(new CommandControl.ClickHandler(ShowStatistics));

            toolwinType = typeof(GridResultsToolWindow);
            _gridResultsToolWin =
                (Window2)((Windows2)Host.Dte.Windows).CreateToolWindow2(Host.AddInInstance,
                                                                        Assembly.GetExecutingAssembly().Location,
                                                                        toolwinType.FullName,
                                                                        ResourceStrings.GetString(35703),
                                                                        GridResultsToolWindow.WindowGuid,
                                                                        ref _gridResultsCtlHandle);
        }
    }

    public override ApplicationSettingsBase Settings
    {
        get { return GridDataOperationsSettings.Default; }
    }

    private bool ShowConfig()
    {
        using (var dialog = new GridDataOperationsSettingsDialog())
            dialog.ShowDialog();
        return true;
    }

    /// <summary>
    /// After a query ran, follows the focus of its results grids, so that the mirror window shows
    /// the one that has it.
    /// </summary>
    internal void ConnectGrids(string guid, int id, ref object customIn, ref object customOut)
    {
        Host.GridFinder.PopulateCollections();
        // Each grid's handlers are removed before they are added, so repeated calls after each
        // query leave one subscription per grid instead of stacking them.
        foreach (GridControl grid in Host.GridFinder.Collections.Focus.ControlOrAncestorFocused)
        {
            grid.GotFocus -= GridCtl_GotFocus;
            grid.GotFocus += GridCtl_GotFocus;
            grid.LostFocus -= GridCtl_LostFocus;
            grid.LostFocus += GridCtl_LostFocus;
        }
    }

    /// <summary>
    /// Shows the statistics of the focused grid's selected cells in a window of their own; without
    /// a focused grid nothing is shown.
    /// </summary>
    private bool ShowStatistics()
    {
        if (!CanGridContentCommand())
            return false;

        Host.GridFinder.PopulateCollections();
        // When no grid in the collection is focused, no window opens and the method still returns
        // true.
        GridControl grid = Host.GridFinder.Collections.Focus.ControlOrAncestorFocused.FirstOrDefault(gridCtl => gridCtl.Focused);
        if (grid != null)
            new StatisticsWindow(grid).Show(ActiveDocumentLocator.MainWindow);
        return true;
    }

    private void GridCtl_GotFocus(object sender, EventArgs e)
    {
        // Focus changes are ignored while the mirror window is hidden, so grids focused then are
        // not recorded.
        if (!_gridResultsToolWin.Visible)
            return;

        var gridCtl = sender as GridControl;
        int gridCtlHashCode = gridCtl.GetHashCode();
        if (_mirroredGrids.Contains(gridCtlHashCode))
            return;

        // The position counts only GridControl siblings under the same parent, starting at 1. For
        // example, the third grid in a results pane gets 3.
        int viewIndex = gridCtl.Parent.Controls.OfType<GridControl>().ToList().IndexOf(gridCtl) + 1;

        Control parent = gridCtl.Parent;
        // Climbs to the top-level control so the window tracker can map it to its document and the
        // window colour can be read from it.
        while (parent.Parent != null)
            parent = parent.Parent;

        EnvDTE.Document document;
        if ((document = Host.WindowTracker.FindDocument(parent)) == null)
            return;

        Color color = WindowColoringHelper.FindControlColor(parent);

        // The caption combines the view index with the document window's caption, using the format
        // string from resources.
        string caption = string.Format(ResourceStrings.GetString(35715), viewIndex, document.ActiveWindow.Caption);
        (_gridResultsCtlHandle as GridResultsToolWindow).SetActiveGrid(gridCtl, caption, color);

        _mirroredGrids.Add(gridCtlHashCode);
        _gridResultsToolWin.Caption = ResourceStrings.GetString(35686);
    }

    private void GridCtl_LostFocus(object sender, EventArgs e)
    {
        var gridCtl = sender as GridControl;

        // Dropping the hash lets the next focus gain on this grid mirror it again.
        _mirroredGrids.Remove(gridCtl.GetHashCode());
        (_gridResultsCtlHandle as GridResultsToolWindow).RemoveGrid(gridCtl);
    }

    private bool ToggleGridResultsWindow()
    {
        if (!CanGridContentCommand())
        {
            // While the feature is disabled, the toggle also hides the mirror window instead of
            // only refusing.
            _gridResultsToolWin.Visible = false;
            return false;
        }

        _gridResultsToolWin.Visible = (!_gridResultsToolWin.Visible);

        return true;
    }

    private bool CanGridContentCommand()
    {
        if (!GridDataOperationsSettings.Default.Enabled)
        {
            // Every command that checks this shows the warning and returns false while the Enabled
            // setting is off.
            MessageBox.Show(ResourceStrings.GetString(35762), ResourceStrings.GetString(35806), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
        return true;
    }

    private bool ShowResultWindow()
    {
        if (!CanGridContentCommand())
            return false;

        Host.GridFinder.PopulateCollections();
        IList<GridControl> gridControls = Host.GridFinder.Collections.Focus.ControlOrAncestorFocused;
        // Here the index is the grid's position in the finder's focus collection, not among its
        // parent's children as in GridCtl_GotFocus. If the second listed grid is focused, it gets
        // 2.
        int viewIndex = 1;

        foreach (GridControl gridCtl in gridControls)
            if (gridCtl.Focused)
            {
                // The colour comes from the query editor control, not from the grid's own
                // top-level window as in the mirror handler.
                Color color = WindowColoringHelper.FindControlColor(Host.QueryEditor.EditorControl);

                string caption = Host.Dte.ActiveWindow.Caption;
                _resultsToolWin.Caption = ResourceStrings.GetString(35785) + caption;
                _resultsToolWin.Visible = true;

                var resultsCtl = _resultsCtlHandle as ResultsToolWindowHost;
                // Clearing first makes this command replace what the results window shows, while
                // AddResultWindow appends without clearing.
                resultsCtl.Clear();
                resultsCtl.ShowGrid(viewIndex, _resultsToolWin.Caption, gridCtl, color);

                break;
            }
            else
                viewIndex += 1;

        // When no listed grid is focused, the loop ends without touching the window and the method
        // still returns true.
        return true;
    }

    private bool AddResultWindow()
    {
        if (!CanGridContentCommand())
            return false;

        Host.GridFinder.PopulateCollections();
        IList<GridControl> gridControls = Host.GridFinder.Collections.Focus.ControlOrAncestorFocused;
        int viewIndex = 1;

        foreach (GridControl gridCtl in gridControls)
            if (gridCtl.Focused)
            {
                Color color = WindowColoringHelper.FindControlColor(Host.QueryEditor.EditorControl);

                string caption = Host.Dte.ActiveWindow.Caption;
                // Same search as ShowResultWindow, but with a different caption prefix, and the
                // grid is added beside those already shown.
                _resultsToolWin.Caption = ResourceStrings.GetString(35822) + caption;
                _resultsToolWin.Visible = true;

                var resultsCtl = _resultsCtlHandle as ResultsToolWindowHost;
                resultsCtl.AddGrid(viewIndex, _resultsToolWin.Caption, gridCtl, color);

                break;
            }
            else
                viewIndex += 1;

        return true;
    }
}
