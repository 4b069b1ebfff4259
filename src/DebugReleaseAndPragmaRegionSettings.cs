using System.Windows.Forms;
using SSMSToolsPackFeatures.Regions;

/// <summary>The regions settings: every setting in a grid; OK saves them, Cancel takes back the changes.</summary>
internal sealed class DebugReleaseAndPragmaRegionSettings : Form
{
    public DebugReleaseAndPragmaRegionSettings()
    {
        var settings = DebugReleaseAndRegionSettings.GetInstance();
        var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = settings, ToolbarVisible = false };
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
        var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
        buttons.Controls.AddRange(new Control[] { ok, cancel });
        Controls.AddRange(new Control[] { grid, buttons });
        Text = "Regions Settings";
        AcceptButton = ok;
        CancelButton = cancel;
        FormClosed += (s, e) =>
        {
            if (DialogResult == DialogResult.OK)
                settings.Save();
            else
                settings.Reload();
        };
    }
}
