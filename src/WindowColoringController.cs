/*
 * Colors query editor tabs from a sorted list of per-server display styles and animates a tab's
 * border while its query runs. Settings are read as parallel lists indexed by position. Missing
 * items are padded with defaults, and the lists are folded into the entries map keyed by
 * upper-cased server name. Query start and completion toggle the active flag on the tab header
 * control and queue a recolor. ColorTab walks the WPF visual tree from the window frame's view to
 * find the matching shell tab item, caches it on the header, and paints its inner Border. Reloads
 * follow the background settings load and a confirmed settings dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Animation;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.Platform.WindowManagement.DTE;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.PlatformUI.Shell.Controls;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.WindowColoring;
using Control = System.Windows.Forms.Control;
using View = Microsoft.VisualStudio.PlatformUI.Shell.View;

[ComVisible(false)]
public partial class WindowColoringController : PackageBase
{
    /// <summary>
    /// Keyed by upper-cased server name. Repeated names get a numbered prefix so keys stay unique.
    /// LoadEntries clears it first, so it must be assigned before any load runs.
    /// </summary>
    private SortedList<string, DisplayStyle> entries;

    /// <summary>
    /// While this is false, ColorTab returns at once and no tab is painted.
    /// </summary>
    private bool tabColoringEnabled;

    private TreeViewHost treeViewHost;

    internal ObjectTreeHost objectTreeHost;

    public override ApplicationSettingsBase Settings => WindowColoringSettings.Default();

    /// <summary>
    /// Stores a fresh GUID string in the settings context under "Gaffer". Any exception is
    /// swallowed, so a settings failure cannot make the type initializer throw.
    /// </summary>
    static WindowColoringController()
    {
        try
        {
            WindowColoringSettings.Default().Context["Gaffer"] = Guid.NewGuid().ToString();
        }
        catch (Exception)
        {
        }
    }

    internal void OnQueryExecutionStarted()
    {
        try
        {
            if (WindowColoringSettings.Default().ShowExecAnimationOnTab)
            {
                // Start uses the query editor's current control. Completion instead resolves the
                // tab through the text view that finished.
                Control control = base.Host.QueryEditor.EditorControl;
                if (control != null)
                {
                    TabHeaderControl tab = FindTabHeader(control);
                    if (tab != null)
                    {
                        // ColorTab reads this flag to choose the animated gradient over the solid
                        // border.
                        tab.SetActive(true);
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    internal void OnQueryExecutionCompleted(IVsTextView textView)
    {
        try
        {
            if (!WindowColoringSettings.Default().ShowExecAnimationOnTab)
            {
                return;
            }
            // Going through the finished text view targets that document's own tab and editor
            // control.
            Document document = base.Host.ActiveDocumentSource.GetDocument(textView);
            if (!(document == null))
            {
                Control control = base.Host.ActiveDocumentSource.GetEditorControl(document);
                if (!(control == null))
                {
                    TabHeaderControl tab = FindTabHeader(control);
                    if (!(tab == null))
                    {
                        // The active flag is cleared before recoloring is queued, so the repaint
                        // uses the solid brush.
                        tab.SetActive(false);
                        QueueTabColoring(tab, document);
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    internal SortedList<string, DisplayStyle> GetEntries()
    {
        // Returns the live list itself, so callers see later reloads.
        return entries;
    }

    internal void OnCommandExecuted(string commandGuid, int commandId, ref object customIn, ref object customOut)
    {
        // The command arguments are ignored; every executed command triggers a full recolor.
        ApplyColoring(null);
    }

    internal void OnLoadSettingsDoWork(object sender, DoWorkEventArgs e)
    {
        // Exceptions are swallowed. A bad stored value stops the load partway, leaving whatever
        // entries were already added.
        try
        {
            PrepareSettings();
            ReloadEntries();
        }
        catch (Exception)
        {
        }
    }

    private void ReloadEntries()
    {
        LoadEntries(false);
    }

    private void LoadEntries(bool refresh)
    {
        entries.Clear();
        // One counter is shared by all duplicates. For names "A", "a", "A" the keys become "A",
        // "[1]A", "[2]A".
        int duplicateNumber = 1;
        // The seed is the current millisecond (0–999). Random is used only for default strip
        // colors.
        Random random = new Random(DateTime.Now.Millisecond);
        for (int i = 0; i < WindowColoringSettings.Default().ServerName.Count; i++)
        {
            string item = WindowColoringSettings.Default().ServerName[i];
            if (entries.ContainsKey(item.ToUpper()))
            {
                item = string.Format("[{0}]{1}", duplicateNumber, item);
                duplicateNumber++;
            }
            // Each parallel list is padded so index i exists. Defaults are: not a regex, coloring
            // enabled, docked top, a random color, empty custom text and black text color. The
            // padding is added to the settings object itself.
            if (WindowColoringSettings.Default().StripIsRegex.Count <= i)
            {
                WindowColoringSettings.Default().StripIsRegex.Add(bool.FalseString);
            }
            if (WindowColoringSettings.Default().ColoringEnabled.Count <= i)
            {
                WindowColoringSettings.Default().ColoringEnabled.Add(bool.TrueString);
            }
            if (WindowColoringSettings.Default().StripDock.Count <= i)
            {
                WindowColoringSettings.Default().StripDock.Add(((int)DockStyle.Top).ToString());
            }
            if (WindowColoringSettings.Default().StripColor.Count <= i)
            {
                // Each channel is drawn from 0 to 35, since the upper bound is exclusive, so
                // default strip colors are always very dark.
                System.Drawing.Color color = System.Drawing.Color.FromArgb(random.Next(0, 0x24), random.Next(0, 0x24), random.Next(0, 0x24));
                WindowColoringSettings.Default().StripColor.Add(color.ToArgb().ToString());
            }
            if (WindowColoringSettings.Default().CustomText.Count <= i)
            {
                WindowColoringSettings.Default().CustomText.Add("");
            }
            if (WindowColoringSettings.Default().CustomTextColor.Count <= i)
            {
                WindowColoringSettings.Default().CustomTextColor.Add(System.Drawing.Color.Black.ToArgb().ToString());
            }
            // The style keeps the configured ServerName[i], not the prefixed key, so duplicates
            // still match their real server name.
            DisplayStyle value = new DisplayStyle(WindowColoringSettings.Default().ServerName[i], Convert.ToBoolean(WindowColoringSettings.Default().StripIsRegex[i]), Convert.ToBoolean(WindowColoringSettings.Default().ColoringEnabled[i]), Convert.ToInt32(WindowColoringSettings.Default().StripDock[i]), System.Drawing.Color.FromArgb(Convert.ToInt32(WindowColoringSettings.Default().StripColor[i])), WindowColoringSettings.Default().CustomText[i], System.Drawing.Color.FromArgb(Convert.ToInt32(WindowColoringSettings.Default().CustomTextColor[i])));
            entries.Add(item.ToUpper(), value);
        }
        // After the rebuild, open windows are recolored and both trees are refreshed to reflect
        // the new styles.
        ApplyColoring(null);
        if (treeViewHost != null)
        {
            treeViewHost.Refresh();
        }
        if (objectTreeHost != null)
        {
            objectTreeHost.Refresh();
        }
    }

    private TabHeaderControl FindTabHeader(Control parent)
    {
        // Only direct children are checked, from last to first, so the last-added TabHeaderControl
        // wins.
        for (int i = parent.Controls.Count - 1; i >= 0; i--)
        {
            Control control = parent.Controls[i];
            if (control is TabHeaderControl)
            {
                return control as TabHeaderControl;
            }
        }
        return null;
    }

    private void ColorTab(TabHeaderControl tab, Document document)
    {
        if (!tabColoringEnabled || document == null || tab == null)
        {
            return;
        }
        // Documents without a connection keep their default tab look.
        if (base.Host.ActiveDocumentSource.GetConnection(document) == null)
        {
            return;
        }
        if (!(document.ActiveWindow is WindowBase))
        {
            return;
        }
        // The frame's view is the DataContext used below to pick the right tab item.
        WindowFrame windowFrame = base.Host.QueryEditor.FindCurrentWindowFrame(document.ActiveWindow) as WindowFrame;
        View view = windowFrame.FrameView;
        if (view == null)
        {
            return;
        }
        // A cached tab item is reused unless it is missing or has been detached from the visual
        // tree (no parent). In that case it is found again.
        if (tab.GetTabItem() == null || VisualTreeHelper.GetParent(tab.GetTabItem()) == null)
        {
            tab.SetTabItem(null);
            // From the view content's visual parent, ColorTab climbs to the nearest Grid. It takes
            // the first DockTarget hosting a ReorderTabPanel and picks the tab item whose
            // DataContext is this view.
            DependencyObject parent = VisualTreeHelper.GetParent(view.Content as DependencyObject);
            if (parent == null)
            {
                return;
            }
            Grid grid = FindParentGrid(parent);
            if (grid == null)
            {
                return;
            }
            IEnumerable<GroupControlTabItem> source = grid.Children.OfType<DockTarget>()
                .Where(target => target.Child is ReorderTabPanel)
                .Select(target => (target.Child as ReorderTabPanel).Children.OfType<GroupControlTabItem>())
                .FirstOrDefault();
            if (source == null)
            {
                return;
            }
            List<GroupControlTabItem> tabItems = source.ToList();
            if (tabItems != null)
            {
                GroupControlTabItem groupControlTabItem = tabItems.Where(item => item.DataContext == view).FirstOrDefault();
                if (groupControlTabItem == null)
                {
                    return;
                }
                tab.SetTabItem(groupControlTabItem);
            }
        }
        // The tab item's template is expected to nest a Border as the first child of its first
        // child. If either level is empty, nothing is painted.
        if (tab.GetTabItem() == null || VisualTreeHelper.GetChildrenCount(tab.GetTabItem()) == 0)
        {
            return;
        }
        DependencyObject child = VisualTreeHelper.GetChild(tab.GetTabItem(), 0);
        if (VisualTreeHelper.GetChildrenCount(child) == 0)
        {
            return;
        }
        Border border = VisualTreeHelper.GetChild(child, 0) as Border;
        if (tab.Visible)
        {
            Color color;
            // The stop at offset 0 animates between dark gray (36,37,38) and the tab color over 3
            // seconds, reversing forever. The second stop sits at offset 2.0, beyond the brush's
            // 0–1 range, so the far edge shows only the midpoint between the two colors.
            if (WindowColoringSettings.Default().ShowExecAnimationOnTab && tab.IsActive())
            {
                color = Color.FromRgb(36, 37, 38);
                ColorAnimation colorAnimation = new ColorAnimation();
                colorAnimation.Duration = (Duration)TimeSpan.FromSeconds(3.0);
                colorAnimation.RepeatBehavior = RepeatBehavior.Forever;
                colorAnimation.From = color;
                colorAnimation.To = Color.FromArgb(tab.GetBackColor().A, tab.GetBackColor().R, tab.GetBackColor().G, tab.GetBackColor().B);
                colorAnimation.AutoReverse = true;
                LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
                GradientStop animatedStop = new GradientStop(color, 0.0);
                GradientStop tabColorStop = new GradientStop(Color.FromArgb(tab.GetBackColor().A, tab.GetBackColor().R, tab.GetBackColor().G, tab.GetBackColor().B), 2.0);
                linearGradientBrush.GradientStops.Add(animatedStop);
                linearGradientBrush.GradientStops.Add(tabColorStop);
                border.BorderBrush = linearGradientBrush;
                // The top edge is 4 units thick and the other edges 2, in both the animated and
                // solid branches.
                border.BorderThickness = new System.Windows.Thickness(2.0, 4.0, 2.0, 2.0);
                animatedStop.BeginAnimation(GradientStop.ColorProperty, colorAnimation);
            }
            else
            {
                SolidColorBrush brush = new SolidColorBrush(Color.FromArgb(tab.GetBackColor().A, tab.GetBackColor().R, tab.GetBackColor().G, tab.GetBackColor().B));
                border.BorderThickness = new System.Windows.Thickness(2.0, 4.0, 2.0, 2.0);
                border.BorderBrush = brush;
            }
        }
        else
        {
            // Clearing the local values lets the template's own border brush and thickness apply
            // again.
            border.ClearValue(System.Windows.Controls.Control.BorderBrushProperty);
            border.ClearValue(System.Windows.Controls.Control.BorderThicknessProperty);
        }
    }

    /// <summary>
    /// Returns the element itself if it is a Grid; otherwise climbs visual parents, returning null
    /// once the root is passed.
    /// </summary>
    private Grid FindParentGrid(DependencyObject element)
    {
        Grid grid;
        while (true)
        {
            grid = element as Grid;
            if (grid != null)
            {
                break;
            }
            element = VisualTreeHelper.GetParent(element);
            if (element == null)
            {
                grid = null;
                break;
            }
        }
        return grid;
    }

    internal void AddSettingsCommand()
    {
        try
        {
            // Without a menu bar no command is added. Any failure while building the menu is
            // swallowed.
            if (base.Host.Menus.MenuBar != null)
            {
                CommandBar commandBar = base.Host.Menus.Builder.GetPopup(base.Host.Menus.MenuBar, "EXTENSIONS").CommandBar;
                // Adds a "Settings..." button whose click opens the color options dialog.
                CommandControl commandControl = base.Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "Gaffer", "Settings...", "Tool_Window_Coloring_Settings", 39, "");
                commandControl.AddToCommandBar(commandBar);
                commandControl.AddClickHandler(new CommandControl.ClickHandler(ShowSettingsDialog));
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Returns true only when the dialog closes with OK. Only then are entries reloaded, so edits
    /// apply immediately.
    /// </summary>
    private bool ShowSettingsDialog()
    {
        bool result;
        using (ColorOptionsDialog dialog = new ColorOptionsDialog())
        {
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                result = true;
                ReloadEntries();
            }
            else
            {
                result = false;
            }
        }
        return result;
    }
}
