/*
 * Shows a caller-supplied message in a dialog whose layout values are all read through
 * EmbeddedResourceReader and ResourceStrings; the constructor must build the controls before
 * assigning the text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class MessageForm : Form
{
    private IContainer components;

    private Label messageLbl;

    private Panel bottomPanel;

    private Button okBtn;

    private Panel borderPanel;

    private Label titlebar;

    private Panel contentPanel;

    public MessageForm(string message)
    {
        this.InitializeComponent();
        // Runs after InitializeComponent, which creates messageLbl; before it the field would be
        // null.
        this.messageLbl.Text = message;
    }

    private void titlebar_MouseDown(object sender, MouseEventArgs e)
    {
        // Only a mouse button matching the looked-up value triggers the call; others are ignored.
        if ((int)e.Button == EmbeddedResourceReader.GetIntValue(214))
        {
            NativeMethods.ReleaseCapture();
            NativeMethods.SendMessage(this.Handle, EmbeddedResourceReader.GetIntValue(144), EmbeddedResourceReader.GetIntValue(4), EmbeddedResourceReader.GetIntValue(0));
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.messageLbl = new System.Windows.Forms.Label();
        this.bottomPanel = new System.Windows.Forms.Panel();
        this.okBtn = new System.Windows.Forms.Button();
        this.borderPanel = new System.Windows.Forms.Panel();
        this.contentPanel = new System.Windows.Forms.Panel();
        this.titlebar = new System.Windows.Forms.Label();
        this.bottomPanel.SuspendLayout();
        this.borderPanel.SuspendLayout();
        this.contentPanel.SuspendLayout();
        this.SuspendLayout();

        this.messageLbl.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedResourceReader.GetIntValue(27);
        this.messageLbl.BackColor = System.Drawing.Color.White;
        this.messageLbl.Font = new System.Drawing.Font(ResourceStrings.GetString(21359), EmbeddedResourceReader.GetFloatValue(11), (System.Drawing.FontStyle)EmbeddedResourceReader.GetIntValue(0), (System.Drawing.GraphicsUnit)EmbeddedResourceReader.GetIntValue(8), (byte)EmbeddedResourceReader.GetIntValue(60));
        this.messageLbl.ForeColor = System.Drawing.Color.DarkRed;
        this.messageLbl.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(33), EmbeddedResourceReader.GetIntValue(0));
        this.messageLbl.Margin = new System.Windows.Forms.Padding(EmbeddedResourceReader.GetIntValue(0));
        this.messageLbl.Name = ResourceStrings.GetString(21274);
        this.messageLbl.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(215), EmbeddedResourceReader.GetIntValue(216));
        this.messageLbl.TabIndex = EmbeddedResourceReader.GetIntValue(0);
        this.messageLbl.TextAlign = (System.Drawing.ContentAlignment)EmbeddedResourceReader.GetIntValue(43);

        this.bottomPanel.Controls.Add(this.okBtn);
        this.bottomPanel.Dock = (System.Windows.Forms.DockStyle)EmbeddedResourceReader.GetIntValue(4);
        this.bottomPanel.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(217));
        this.bottomPanel.Name = ResourceStrings.GetString(21384);
        this.bottomPanel.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(64), EmbeddedResourceReader.GetIntValue(218));
        this.bottomPanel.TabIndex = EmbeddedResourceReader.GetIntValue(1);

        this.okBtn.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
        this.okBtn.DialogResult = (System.Windows.Forms.DialogResult)EmbeddedResourceReader.GetIntValue(1);
        this.okBtn.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(219), EmbeddedResourceReader.GetIntValue(33));
        this.okBtn.Name = ResourceStrings.GetString(21317);
        this.okBtn.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(220), EmbeddedResourceReader.GetIntValue(82));
        this.okBtn.TabIndex = EmbeddedResourceReader.GetIntValue(0);
        this.okBtn.Text = ResourceStrings.GetString(21327);
        this.okBtn.UseVisualStyleBackColor = EmbeddedResourceReader.GetIntValue(1) != 0;

        this.borderPanel.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedResourceReader.GetIntValue(1);
        this.borderPanel.Controls.Add(this.contentPanel);
        this.borderPanel.Controls.Add(this.titlebar);
        this.borderPanel.Controls.Add(this.bottomPanel);
        this.borderPanel.Dock = (System.Windows.Forms.DockStyle)EmbeddedResourceReader.GetIntValue(25);
        this.borderPanel.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
        this.borderPanel.Name = ResourceStrings.GetString(21348);
        this.borderPanel.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(221), EmbeddedResourceReader.GetIntValue(163));
        this.borderPanel.TabIndex = EmbeddedResourceReader.GetIntValue(4);

        this.contentPanel.BackColor = System.Drawing.Color.White;
        this.contentPanel.Controls.Add(this.messageLbl);
        this.contentPanel.Dock = (System.Windows.Forms.DockStyle)EmbeddedResourceReader.GetIntValue(25);
        this.contentPanel.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(57));
        this.contentPanel.Name = ResourceStrings.GetString(21400);
        this.contentPanel.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(64), EmbeddedResourceReader.GetIntValue(38));
        this.contentPanel.TabIndex = EmbeddedResourceReader.GetIntValue(27);

        this.titlebar.BackColor = System.Drawing.Color.FromArgb(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(127), EmbeddedResourceReader.GetIntValue(128));
        this.titlebar.Dock = (System.Windows.Forms.DockStyle)EmbeddedResourceReader.GetIntValue(1);
        this.titlebar.Font = new System.Drawing.Font(ResourceStrings.GetString(21359), EmbeddedResourceReader.GetFloatValue(12), (System.Drawing.FontStyle)EmbeddedResourceReader.GetIntValue(0), (System.Drawing.GraphicsUnit)EmbeddedResourceReader.GetIntValue(8), (byte)EmbeddedResourceReader.GetIntValue(60));
        this.titlebar.ForeColor = System.Drawing.Color.White;
        this.titlebar.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
        this.titlebar.Margin = new System.Windows.Forms.Padding(EmbeddedResourceReader.GetIntValue(0));
        this.titlebar.Name = ResourceStrings.GetString(21379);
        this.titlebar.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(64), EmbeddedResourceReader.GetIntValue(57));
        this.titlebar.TabIndex = EmbeddedResourceReader.GetIntValue(50);
        this.titlebar.Text = ResourceStrings.GetString(21286);
        this.titlebar.TextAlign = (System.Drawing.ContentAlignment)EmbeddedResourceReader.GetIntValue(43);
        this.titlebar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.titlebar_MouseDown);

        this.AcceptButton = this.okBtn;
        this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
        this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)EmbeddedResourceReader.GetIntValue(1);
        this.CancelButton = this.okBtn;
        this.ClientSize = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(221), EmbeddedResourceReader.GetIntValue(163));
        this.Controls.Add(this.borderPanel);
        this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)EmbeddedResourceReader.GetIntValue(0);
        this.Name = ResourceStrings.GetString(21250);
        this.ShowInTaskbar = EmbeddedResourceReader.GetIntValue(0) != 0;
        this.StartPosition = (System.Windows.Forms.FormStartPosition)EmbeddedResourceReader.GetIntValue(1);
        this.Text = ResourceStrings.GetString(21298);
        this.bottomPanel.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
        this.borderPanel.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
        this.contentPanel.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
        this.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
    }
}
