using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;
using Studio;
using Xunit;

public class RunScriptOnMultipleTargetsTests
{
    private static string S(int id) => ResourceStrings.GetString(id);

    [Fact]
    public void ToolbarButtonIsOnTheMainToolbarAndRunsNothingWithoutAQueryWindow()
    {
        var studio = StudioHost.Start();
        var button = studio.Toolbar.Items.OfType<ToolStripButton>().Single(b => b.ToolTipText == "Run Script On Multiple Targets");

        button.PerformClick();

        Assert.Equal("Connect.RunScriptforId", ((EnvDTE.Command)button.Tag).Name);
        Assert.Empty(studio.QueryWindows);
    }

    [Fact]
    public void TargetScriptHasTheUseHeaderWhenAlwaysWantedOrSetAndTheProgressBlockWhenAsked()
    {
        var settings = RunScriptOnMultipleTargetsSettings.Instance();
        var target = new ScriptTarget("srv", "Sales");
        string n = System.Environment.NewLine, db = S(59887) + "Sales" + S(59885), header = S(59883) + db + n + S(59924) + n;
        string progress = S(59923) + n + S(59984) + db + S(60025) + n, trailer = n + S(59924) + n + S(60051) + n + n;
        settings.AddUseDbName = false;

        Assert.Equal(header + progress + "SELECT 1" + trailer, target.BuildScript("SELECT 1", true, false));
        Assert.Equal("SELECT 1" + trailer, target.BuildScript("SELECT 1", false, true));
        settings.AddUseDbName = true;
        Assert.Equal(header + "SELECT 1" + trailer, target.BuildScript("SELECT 1", false, true));
        settings.Reset();
    }
}
