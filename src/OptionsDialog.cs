using System.Drawing;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>The query history options: every setting in a property grid. OK saves them; Cancel drops the changes.</summary>
internal sealed class OptionsDialog : Form
{
    public OptionsDialog()
    {
        PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = ActionLoggerSettings.GetInstance(), ToolbarVisible = false };
        Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
        Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
        buttons.Controls.AddRange(new Control[] { cancel, ok });
        Controls.Add(grid);
        Controls.Add(buttons);
        AcceptButton = ok;
        CancelButton = cancel;
        ClientSize = new Size(460, 480);
        MinimizeBox = MaximizeBox = ShowIcon = ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Query History Options";
        FormClosed += (sender, e) =>
        {
            if (DialogResult == DialogResult.OK)
                ActionLoggerSettings.GetInstance().Save();
            else
                ActionLoggerSettings.GetInstance().Reload();
        };
    }
}
