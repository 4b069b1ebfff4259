using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The general settings dialog: the general settings in a grid, saved on OK and read back on Cancel,
/// and the export and import of the settings of every feature.
/// </summary>
internal sealed class SettingsForm : Form
{
    private readonly PageCache package;
    private PropertyGrid grid;
    private Label logFolder;

    public SettingsForm(PageCache package)
    {
        this.package = package;
        InitializeComponent();
        // Logging writes into the log folder: with logging on, it is made and stored when asked for.
        if (PageCache.IsLoggingEnabled)
            Run(() => logFolder.Text = PageCache.LogDirectory);
        grid.SelectedObject = package.Settings;
    }

    private void OnExport(object sender, EventArgs e)
    {
        Run(() => package.ExportSettings());
    }

    private void OnImport(object sender, EventArgs e)
    {
        Run(() => package.ImportSettings());
        grid.Refresh();
    }

    private void OnOk(object sender, EventArgs e)
    {
        package.Settings.Save();
    }

    private void OnCancel(object sender, EventArgs e)
    {
        package.Settings.Reload();
    }

    private void Run(Action action)
    {
        try
        {
            action();
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void InitializeComponent()
    {
        grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        logFolder = new Label { Dock = DockStyle.Bottom, AutoEllipsis = true };
        Button export = new Button { Text = "Export all settings...", AutoSize = true };
        Button import = new Button { Text = "Import all settings...", AutoSize = true };
        Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
        Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        export.Click += OnExport;
        import.Click += OnImport;
        ok.Click += OnOk;
        cancel.Click += OnCancel;

        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        buttons.Controls.AddRange(new Control[] { cancel, ok, import, export });
        Controls.Add(grid);
        Controls.Add(logFolder);
        Controls.Add(buttons);

        AcceptButton = ok;
        CancelButton = cancel;
        ClientSize = new Size(480, 400);
        MinimizeBox = false;
        MaximizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Settings";
    }
}
