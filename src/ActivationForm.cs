using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The activation dialog: a licence key for the licence machinery to check, and the deletion of
/// the key file. A refusal or failure is shown and the dialog stays open.
/// </summary>
internal sealed class ActivationForm : Form
{
    private readonly LicensePackage package;
    private TextBox keyBox;

    public ActivationForm(LicensePackage package)
    {
        this.package = package;
        InitializeComponent();
    }

    private void OnActivate(object sender, EventArgs e)
    {
        if (Run(() => package.LoadLicense(keyBox.Text)))
            DialogResult = DialogResult.OK;
    }

    private void OnDeleteKey(object sender, EventArgs e)
    {
        Run(package.DeleteKeyFile);
    }

    private bool Run(Action action)
    {
        try
        {
            action();
            return true;
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }

    private void InitializeComponent()
    {
        Label label = new Label { Text = "Licence key:", Dock = DockStyle.Top, AutoSize = true };
        keyBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
        Button activate = new Button { Text = "Activate", AutoSize = true };
        Button deleteKey = new Button { Text = "Delete key", AutoSize = true };
        Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
        activate.Click += OnActivate;
        deleteKey.Click += OnDeleteKey;

        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        buttons.Controls.AddRange(new Control[] { close, activate, deleteKey });
        Controls.Add(keyBox);
        Controls.Add(label);
        Controls.Add(buttons);

        CancelButton = close;
        ClientSize = new Size(420, 200);
        MinimizeBox = false;
        MaximizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Activation";
    }
}
