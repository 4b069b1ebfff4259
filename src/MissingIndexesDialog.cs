using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The Missing Indexes dialog: it tells what the setup does and starts it through the handler it
/// is given.
/// </summary>
internal sealed class MissingIndexesDialog : Form
{
    private readonly CommandControl.ClickHandler setup;

    internal MissingIndexesDialog(CommandControl.ClickHandler setup)
    {
        this.setup = setup;
        Text = "Missing Indexes";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;
        ClientSize = new Size(360, 110);
        Label info = new Label();
        info.Text = "The SQL Index Analyzer reads the missing-index suggestions of the server for the database of the active query window. Set it up to check that it can.";
        info.Location = new Point(10, 10);
        info.Size = new Size(340, 50);
        Button setupButton = new Button();
        setupButton.Text = "&Setup";
        setupButton.Location = new Point(194, 74);
        setupButton.Click += (sender, e) => this.setup();
        Button closeButton = new Button();
        closeButton.Text = "Close";
        closeButton.DialogResult = DialogResult.Cancel;
        closeButton.Location = new Point(275, 74);
        Controls.AddRange(new Control[] { info, setupButton, closeButton });
        CancelButton = closeButton;
    }
}
