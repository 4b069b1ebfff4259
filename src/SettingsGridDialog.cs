using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A feature's settings in a property grid. OK saves them, Cancel reads back the saved values.
/// </summary>
internal class SettingsGridDialog : Form
{
    public SettingsGridDialog(ApplicationSettingsBase settings, string caption)
    {
        Text = caption;
        ClientSize = new Size(460, 520);
        StartPosition = FormStartPosition.CenterParent;
        PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = settings, ToolbarVisible = false };
        Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(292, 8) };
        Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(373, 8) };
        Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        buttons.Controls.AddRange(new Control[] { ok, cancel });
        Controls.AddRange(new Control[] { grid, buttons });
        AcceptButton = ok;
        CancelButton = cancel;
        FormClosed += (sender, e) =>
        {
            if (DialogResult == DialogResult.OK)
                settings.Save();
            else
                settings.Reload();
        };
    }
}

/// <summary>The INSERT statements options.</summary>
internal sealed class InsertStatementsOptionsDialog : SettingsGridDialog
{
    public InsertStatementsOptionsDialog()
        : base(SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default, "Insert Statements Options")
    {
    }
}

/// <summary>The grid data operations settings: whether the feature is on and the decimals of the statistics.</summary>
internal sealed class GridDataOperationsSettingsDialog : SettingsGridDialog
{
    public GridDataOperationsSettingsDialog()
        : base(SSMSToolsPackFeatures.GridDataOperations.GridDataOperationsSettings.Default, "Grid Data Operations Settings")
    {
    }
}
