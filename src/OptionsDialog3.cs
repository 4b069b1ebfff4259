using System.Drawing;
using System.Windows.Forms;
using SSMSToolsPackFeatures.InsertStatements;

/// <summary>
/// The INSERT statements options: every setting in a property grid. OK saves them, Cancel reads
/// back the saved values.
/// </summary>
internal sealed class OptionsDialog3 : Form
{
    public OptionsDialog3()
    {
        Text = "Insert Statements Options";
        ClientSize = new Size(460, 520);
        StartPosition = FormStartPosition.CenterParent;
        PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = InsertStatementsSettings.Default, ToolbarVisible = false };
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
                InsertStatementsSettings.Default.Save();
            else
                InsertStatementsSettings.Default.Reload();
        };
    }
}
