using System.Windows.Forms;
using SSMSToolsPackFeatures.Regions;

/// <summary>The regions settings: every setting in a grid; OK saves them, Cancel takes back the changes.</summary>
internal sealed class DebugReleaseAndPragmaRegionSettings : PlainDialog
{
    public DebugReleaseAndPragmaRegionSettings()
        : base("Regions Settings")
    {
        AddControls(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = DebugReleaseAndRegionSettings.GetInstance(), ToolbarVisible = false });
        FormClosed += (s, e) =>
        {
            if (DialogResult != DialogResult.OK)
                DebugReleaseAndRegionSettings.GetInstance().Reload();
        };
    }

    protected override void Save()
    {
        DebugReleaseAndRegionSettings.GetInstance().Save();
    }
}
