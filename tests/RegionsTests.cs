using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Regions;
using Studio;
using Xunit;

public class RegionsTests
{
    private static StudioWindow QueryWindow(string text)
    {
        var studio = StudioHost.Start();
        var window = studio.NewQuery();
        studio.SetQueryText(text);
        return window;
    }

    private static void Press(string chord)
    {
        var studio = (StudioHost)Microsoft.SqlServer.Management.UI.VSIntegration.StudioServices.Current;
        foreach (var key in chord.Split(new[] { ", " }, System.StringSplitOptions.None))
            studio.PressKey(Studio.StudioCommand.ParseKey(key));
    }

    [Fact]
    public void AddRegionWrapsTheSelectedLinesInMarkersAndFoldsThem()
    {
        var window = QueryWindow("SELECT 1\r\nSELECT 2\r\nSELECT 3\r\nSELECT 4");
        // Lines 2 and 3 selected in the text box, as the mouse selects them.
        window.Editor.Select(10, 18);

        Press(DebugReleaseAndRegionSettings.GetInstance().CreateRegionShortCut);

        Assert.Equal("SELECT 1\r\n--#region\r\n\r\nSELECT 2\r\nSELECT 3\r\n--#endregion\r\nSELECT 4", window.Editor.Text);
        Assert.Single(window.TextDocument.Outlines);

        // Whole lines, up to the start of the next line: the end marker goes after the last of them.
        window.Editor.Text = "SELECT 1\r\nSELECT 2\r\nSELECT 3\r\nSELECT 4";
        window.Editor.Select(10, 20);
        Press(DebugReleaseAndRegionSettings.GetInstance().CreateRegionShortCut);
        Assert.Equal("SELECT 1\r\n--#region\r\n\r\nSELECT 2\r\nSELECT 3\r\n--#endregion\r\nSELECT 4", window.Editor.Text);
    }

    [Fact]
    public void AddRegionWithoutASelectionChangesNothing()
    {
        var window = QueryWindow("SELECT 1");

        Press(DebugReleaseAndRegionSettings.GetInstance().CreateRegionShortCut);

        Assert.Equal("SELECT 1", window.Editor.Text);
    }

    [Fact]
    public void FoldOutlinesEachPairNestedOnesIncludedAndLeavesAnUnmatchedMarker()
    {
        var window = QueryWindow("--#region outer\r\nSELECT 1\r\n--#region inner\r\nSELECT 2\r\n--#endregion\r\n--#endregion\r\n--#region alone");

        Press(DebugReleaseAndRegionSettings.GetInstance().ParseRegionsShortCut);

        Assert.Equal(new[] { "--#region inner\r\nSELECT 2\r\n--#endregion", "--#region outer\r\nSELECT 1\r\n--#region inner\r\nSELECT 2\r\n--#endregion\r\n--#endregion" },
            window.TextDocument.Outlines);
    }

    [Fact]
    public void SettingsDialogSavesOnOk()
    {
        var studio = StudioHost.Start();
        var settings = DebugReleaseAndRegionSettings.GetInstance();
        Dialogs.Answer(form =>
        {
            ((DebugReleaseAndRegionSettings)Dialogs.All(form).OfType<PropertyGrid>().Single().SelectedObject).ParseRegionsShortCut = "Ctrl+K, Ctrl+L";
            Dialogs.Click(form, "OK");
        });

        studio.RunCommand("Connect.RegionsSettings");
        settings.Reload();

        Assert.Equal("Ctrl+K, Ctrl+L", settings.ParseRegionsShortCut);
        settings.Reset();
    }
}
