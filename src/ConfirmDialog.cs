/*
 * Shows a borderless, topmost dialog warning that a license is expiring, filling the label
 * templates with the expiry day, month and days left. The teal button asks the package to open its
 * purchase page and reports OK, or Abort plus a message box on failure; the OK button only closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

internal sealed class ConfirmDialog : Form
{
    /// <summary>
    /// Stays null with the parameterless constructor, so DownloadAction then throws inside its try
    /// and takes the Abort path.
    /// </summary>
    private LicensePackage package;
    private System.ComponentModel.IContainer components;
    private Label TextPart1;
    private Label TextPart2;
    private Button DownloadButton;
    private Button CloseButton;
    private Panel panel2;
    private Label ctrlPapplet;
    private Label ExpInfo;

    public ConfirmDialog()
    {
        InitializeComponent();
    }

    public ConfirmDialog(int numDays, int expDay, int expMonth, LicensePackage SsmsToolsPack)
    {
        package = SsmsToolsPack;
        // Must run first, since the label templates exist only after it; expDay 5, expMonth 3
        // gives "expires on 5.3.".
        InitializeComponent();
        TextPart1.Text = string.Format(TextPart1.Text, expDay, expMonth);
        ExpInfo.Text = string.Format(ExpInfo.Text, numDays);
    }

    private void DownloadAction(object sender, EventArgs e)
    {
        try
        {
            // Set before the call so a failure can overwrite it with Abort.
            DialogResult = DialogResult.OK;
            package.OpenPurchasePage();
        }
        catch
        {
            DialogResult = DialogResult.Abort;

            MessageBox.Show(
                "We are sorry, but there was a problem opening the Quick Access Page." + Environment.NewLine +
                "Please open the site manually. Link is www.product-site.example"
                , "Problem with the quick access page",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        Close();
    }

    private void CloseFormEmpty(object sender, EventArgs e)
    {
        Close();
    }

    private void LicenseFormParts_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
            return;

        NativeMethods.ReleaseCapture();
        // Sends the non-client left-button-down message at the caption, so dragging any wired part
        // moves the borderless form.
        NativeMethods.SendMessage(Handle, 0xA1, 0x2 | 0x0, 0);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmDialog));
        TextPart1 = new Label();
        TextPart2 = new Label();
        DownloadButton = new Button();
        CloseButton = new Button();
        panel2 = new Panel();
        ExpInfo = new Label();
        ctrlPapplet = new Label();
        panel2.SuspendLayout();
        SuspendLayout();
        //
        // TextPart1
        //
        TextPart1.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left
                                          | AnchorStyles.Right);
        TextPart1.BackColor = Color.White;
        TextPart1.BorderStyle = BorderStyle.FixedSingle;
        TextPart1.Font = new Font("Consolas", 13F, FontStyle.Regular, GraphicsUnit.Point,
                                  ((Byte)(0)));
        TextPart1.ForeColor = Color.DarkRed;
        TextPart1.Location = new Point(305, 97);
        TextPart1.Name = "TextPart1";
        TextPart1.Size = new Size(262, 235);
        TextPart1.TabIndex = 0;
        TextPart1.Text = "Your license expires on {0}.{1}.";
        TextPart1.TextAlign = ContentAlignment.TopCenter;
        TextPart1.MouseDown += LicenseFormParts_MouseDown;
        //
        // TextPart2
        //
        TextPart2.Font = new Font("Consolas", 15F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        TextPart2.ForeColor = SystemColors.ControlText;
        TextPart2.Location = new Point(52, 372);
        TextPart2.Margin = new Padding(0);
        TextPart2.Name = "TextPart2";
        TextPart2.Size = new Size(442, 68);
        TextPart2.TabIndex = 4;
        TextPart2.Text = resources.GetString("TextPart2.Text");
        TextPart2.MouseDown += LicenseFormParts_MouseDown;
        //
        // DownloadButton
        //
        DownloadButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        DownloadButton.DialogResult = DialogResult.Cancel;
        DownloadButton.Location = new Point(443, 413);
        DownloadButton.Name = "DownloadButton";
        DownloadButton.Size = new Size(58, 63);
        DownloadButton.TabIndex = 0;
        DownloadButton.Text = "OK";
        DownloadButton.UseVisualStyleBackColor = true;
        DownloadButton.Click += CloseFormEmpty;
        //
        // CloseButton
        //
        CloseButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left
                                            | AnchorStyles.Right);
        CloseButton.BackColor = Color.FromArgb(0, 127, 128);
        CloseButton.FlatAppearance.BorderColor = Color.Black;
        CloseButton.FlatStyle = FlatStyle.Flat;
        CloseButton.Font = new Font("Consolas", 12F, (FontStyle)(FontStyle.Bold), GraphicsUnit.Point, ((Byte)(0)));
        CloseButton.ForeColor = Color.White;
        CloseButton.Location = new Point(47, 335);
        CloseButton.Margin = new Padding(4, 4, 4, 4);
        CloseButton.Name = "CloseButton";
        CloseButton.Size = new Size(339, 66);
        CloseButton.TabIndex = 1;
        CloseButton.Text = "Quick access";
        CloseButton.UseVisualStyleBackColor = false;
        CloseButton.Click += DownloadAction;
        //
        // panel2
        //
        panel2.BorderStyle = BorderStyle.FixedSingle;
        panel2.Controls.Add(ExpInfo);
        panel2.Controls.Add(ctrlPapplet);
        panel2.Controls.Add(DownloadButton);
        panel2.Controls.Add(TextPart2);
        panel2.Controls.Add(CloseButton);
        panel2.Controls.Add(TextPart1);
        panel2.Dock = DockStyle.Left;
        panel2.Location = new Point(0, 0);
        panel2.Name = "panel2";
        panel2.Size = new Size(580, 490);
        panel2.TabIndex = 80;
        panel2.MouseDown += LicenseFormParts_MouseDown;
        //
        // ExpInfo
        //
        ExpInfo.AutoSize = true;
        ExpInfo.Location = new Point(52, 445);
        ExpInfo.Name = "ExpInfo";
        ExpInfo.Size = new Size(327, 31);
        ExpInfo.TabIndex = 50;
        ExpInfo.Text = "The app will stop working in {0} days."
            ;
        ExpInfo.MouseDown += LicenseFormParts_MouseDown;
        //
        // ctrlPapplet
        //
        ctrlPapplet.BackColor = Color.FromArgb(0, 127, 128);
        ctrlPapplet.Dock = DockStyle.Top;
        ctrlPapplet.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        ctrlPapplet.ForeColor = Color.White;
        ctrlPapplet.Location = new Point(0, 0);
        ctrlPapplet.Margin = new Padding(0);
        ctrlPapplet.Name = "ctrlPapplet";
        ctrlPapplet.Size = new Size(446, 57);
        ctrlPapplet.TabIndex = 31;
        ctrlPapplet.Text = "       SSMS Tools Pack PRO license issues!       ";
        ctrlPapplet.TextAlign = ContentAlignment.MiddleLeft;
        ctrlPapplet.MouseDown += LicenseFormParts_MouseDown;
        //
        // LicenseExpirationForm
        //
        AutoScaleDimensions = new SizeF(7F, 14F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Control;
        CancelButton = DownloadButton;
        ClientSize = new Size(580, 490);
        Controls.Add(panel2);
        FormBorderStyle = FormBorderStyle.None;
        Name = "LicenseExpirationForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "LicenseExpirationForm";
        TopMost = true;
        panel2.ResumeLayout(false);
        panel2.PerformLayout();
        ResumeLayout(false);
    }
}
