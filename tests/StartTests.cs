using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE80;
using Studio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    /// <summary>The menu item of that caption under the menu bar's popup of that caption.</summary>
    internal static ToolStripMenuItem MenuItem(StudioHost studio, string menu, string caption)
    {
        var popup = studio.MenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == menu);
        return popup.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == caption);
    }

    /// <summary>The add-in's types that load here (those with WPF fields do not, under Mono).</summary>
    internal static Type[] AddinTypes()
    {
        try
        {
            return typeof(PackageBase).Assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            return e.Types.Where(t => t != null).ToArray();
        }
    }

    [Fact]
    public void CommandAddedThroughTheBuilderRunsItsHandlerFromItsMenuItemAndKeys()
    {
        var studio = StudioHost.Start();
        int runs = 0;
        CommandControl command = AddinHost.Current.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
            "Probe", "Probe", "Probe", 0, AddinHost.Current.Shortcuts.Prefix + "Ctrl+K, Ctrl+P");
        command.AddClickHandler(() => ++runs > 0);
        command.AddToCommandBar(AddinHost.Current.Menus.ToolsMenu);

        MenuItem(studio, "Tools", "Probe").PerformClick();
        studio.PressKey(Keys.Control | Keys.K);
        studio.PressKey(Keys.Control | Keys.P);

        Assert.Equal(2, runs);
    }

    [Fact]
    public void StartRegistersEveryPackageInTheBuildAndItsCommandsShowInTheMenus()
    {
        var studio = StudioHost.Start();

        var packages = AddinTypes().Where(t => t.IsSubclassOf(typeof(PackageBase)) && !t.IsAbstract);
        Assert.Equal(packages.OrderBy(t => t.Name), AddinHost.Current.RegisteredFeatures.Select(p => p.GetType()).OrderBy(t => t.Name));
        Assert.NotNull(MenuItem(studio, ResourceStrings.GetString(52655), ResourceStrings.GetString(52607)));
    }
}
