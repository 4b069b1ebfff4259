using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The plainest settings dialog: its controls above a row with OK and Cancel. OK saves through
/// Save before the dialog closes.
/// </summary>
public class PlainDialog : Form
{
    public PlainDialog(string title)
    {
        Text = title;
        ClientSize = new Size(640, 420);
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        ShowInTaskbar = false;
    }

    /// <summary>Shows the controls, the one that fills the dialog first, then the buttons.</summary>
    protected void AddControls(params Control[] controls)
    {
        Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
        Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        ok.Click += (sender, e) => Save();
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
        buttons.Controls.AddRange(new Control[] { cancel, ok });
        Controls.AddRange(controls);
        Controls.Add(buttons);
        CancelButton = cancel;
    }

    protected virtual void Save()
    {
    }

    /// <summary>A grid with these columns, to which the user adds rows.</summary>
    protected static DataGridView Grid(params DataGridViewColumn[] columns)
    {
        DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        grid.Columns.AddRange(columns);
        return grid;
    }

    protected static DataGridViewColumn TextColumn(string header)
    {
        return new DataGridViewTextBoxColumn { HeaderText = header };
    }

    protected static DataGridViewColumn CheckColumn(string header)
    {
        return new DataGridViewCheckBoxColumn { HeaderText = header, FillWeight = 30 };
    }
}
