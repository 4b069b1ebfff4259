using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SSMSToolsPackFeatures.WindowColoring;
using Studio;
using Xunit;

// Under Mono the colour of a rule never reaches a tab: the rules are held in DisplayStyle, whose
// WPF colour field Mono cannot load. These tests take the paths that do not go through it.
public class WindowColoringTests
{
    private static WindowColoringSettings Settings => WindowColoringSettings.Default();

    /// <summary>Runs the action on the first open form that matches, once it shows (for modal dialogs).</summary>
    internal static void OnDialog(Func<Form, bool> match, Action<Form> action)
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
            if (form == null || !form.Visible) return;
            timer.Stop();
            action(form);
        };
        timer.Start();
    }

    /// <summary>Two rules, PROD01 and TEST.* (a regular expression), then the studio on TEST01.</summary>
    private static StudioHost Start()
    {
        Settings.Reset();
        foreach (var list in new[] { "ServerName", "StripIsRegex", "ColoringEnabled", "StripDock", "StripColor", "CustomText", "CustomTextColor" })
            Settings[list] = new StringCollection();
        Settings.ServerName.AddRange(new[] { "PROD01", "TEST.*" });
        Settings.StripIsRegex.AddRange(new[] { "False", "True" });
        Settings.StripDock.AddRange(new[] { "1", "1" });
        Settings.StripColor.AddRange(new[] { Color.Red.ToArgb().ToString(), Color.Green.ToArgb().ToString() });
        return StudioHost.Start(server: "TEST01", database: "Sales");
    }

    /// <summary>The tab header the add-in put in the active query window.</summary>
    private static TabHeaderControl Header(StudioHost studio) => studio.ActiveQueryWindow.Page.Controls.OfType<TabHeaderControl>().Single();

    /// <summary>Types the colour into the open colour dialog and presses OK.</summary>
    private static void PickColor(Form dialog, Color color)
    {
        var boxes = dialog.Controls.OfType<TextBox>().ToArray();
        var keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (var (box, value) in new[] { (boxes[3], color.R), (boxes[4], color.G), (boxes[5], color.B) })
        {
            keyPress.Invoke(box, new object[] { new KeyPressEventArgs('0') });
            box.Text = value.ToString();
        }
        dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
    }

    /// <summary>Right-clicks the control (its context menu shows, with it as the source) and clicks the item.</summary>
    private static void Click(Control source, string item)
    {
        const int WM_CONTEXTMENU = 0x7B;
        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(source, new object[] { Message.Create(source.Handle, WM_CONTEXTMENU, source.Handle, IntPtr.Zero) });
        source.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == item).PerformClick();
    }

    [Fact]
    public void TheTabOfARunningQueryIsActiveUntilTheRunEnds()
    {
        var studio = Start();
        var tab = Header(studio);
        bool? during = null;
        AddinHost.Current.CommandEvents("Query.Execute").BeforeExecute += (string g, int id, ref object a, ref object b, ref bool c) => during = tab.IsActive();

        studio.Execute();

        Assert.True(during);
        Assert.False(tab.IsActive());
    }

    [Fact]
    public void SettingsDialogSavesTheRules()
    {
        var studio = Start();
        OnDialog(f => f.Text == "Window Colouring", f =>
        {
            var rules = f.Controls.OfType<DataGridView>().Single();
            rules.Rows.RemoveAt(0);
            rules.Rows.Add("DEV01|Sales", false, true, Color.Blue.ToArgb().ToString(), "Dev sales");
            f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        });

        var error = Record.Exception(() => StartTests.MenuItem(studio, "EXTENSIONS", "Settings...").PerformClick());

        Assert.Equal(new[] { "TEST.*", "DEV01|Sales" }, Settings.ServerName.Cast<string>());
        Assert.Equal(new[] { "True", "False" }, Settings.StripIsRegex.Cast<string>());
        Assert.Equal(new[] { "1", "1" }, Settings.StripDock.Cast<string>());
        Assert.Equal(new[] { Color.Green.ToArgb().ToString(), Color.Blue.ToArgb().ToString() }, Settings.StripColor.Cast<string>());
        Assert.Equal(new[] { "", "Dev sales" }, Settings.CustomText.Cast<string>());
        // The rules are then read again, into DisplayStyle.
        Assert.IsType<TypeLoadException>(error);
    }

    [Fact]
    public void BandMenuStoresTheStripSideAndColourForTheServerAndAppliesAnAccent()
    {
        var studio = Start();
        var tab = Header(studio);
        var menu = (WindowColorMenu)tab.ContextMenuStrip;
        // As the tab's rule selects it when the tab is shown.
        menu.SelectServer("TEST.*");
        tab.SetAccentColor(Color.Yellow);

        Click(tab, "Left");
        OnDialog(f => f.Text == "Color", f => PickColor(f, Color.FromArgb(200, 30, 40)));
        Click(tab, "Strip Colour...");

        Assert.Equal(new[] { "1", "3" }, Settings.StripDock.Cast<string>());
        Assert.Equal(Color.FromArgb(200, 30, 40).ToArgb().ToString(), Settings.StripColor[1]);
        Assert.Equal(Color.Empty, tab.GetAccentColor());

        OnDialog(f => f.Text == "Color", f => PickColor(f, Color.FromArgb(10, 20, 30)));
        Click(tab, "Accent Colour...");

        Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), tab.GetBackColor().ToArgb());
        Assert.Equal(Color.FromArgb(200, 30, 40).ToArgb().ToString(), Settings.StripColor[1]);

        Click(tab, "Reset Accent Colour");

        Assert.Equal(Color.Empty, tab.GetAccentColor());
    }

    [Fact]
    public void ActivatingRegisteredServersPutsTheStripBesideTheObjectExplorerTree()
    {
        var studio = Start();

        studio.ShowToolWindow("Registered Servers");

        var strip = studio.ObjectExplorerTree.Controls.OfType<Panel>().Single();
        Assert.Equal(DockStyle.Right, strip.Dock);
    }

    [Fact]
    public void TheBandShowsItsColourOnItsSideWithTheCaptionOnlyAtTheTop()
    {
        var tab = new TabHeaderControl(false) { Size = new Size(200, 30), Dock = DockStyle.Top };
        tab.SetBaseColor(Color.Red);
        tab.SetCaption("Production", Color.White);
        var label = tab.Controls.OfType<Label>().Single();

        var top = new Bitmap(200, 30);
        tab.DrawToBitmap(top, new Rectangle(0, 0, 200, 30));
        Assert.Equal(Color.Red.ToArgb(), top.GetPixel(5, 10).ToArgb());
        Assert.True(label.Visible);
        Assert.Equal("Production", label.Text);

        tab.Dock = DockStyle.Bottom;
        tab.DrawToBitmap(new Bitmap(200, 30), new Rectangle(0, 0, 200, 30));
        Assert.False(label.Visible);
    }
}
