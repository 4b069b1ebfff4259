/*
 * Shows a borderless popup that counts down and then closes itself. The constructor stores the
 * timeout in milliseconds and displays it as a count of 222-ms ticks. The Shown handler starts a
 * timer, and each tick lowers the remaining time, refreshes the label and closes the form once it
 * reaches zero. SetMessageText sets the message and resizes the form to fit it.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing;

public class CountdownForm : Form
{
    private int remainingTime;
    private bool option;
    private IContainer components;
    private Panel pnlContainer;
    private Label lblCountdown;
    private Label lblText;
    private Button btnClose;
    private Panel pnlHeader;

    public CountdownForm(int timeout)
        : this(timeout, false)
    {
    }

    public CountdownForm(int timeout, bool option)
    {
        remainingTime = 2000;
        this.option = option;
        InitializeComponent();
        remainingTime = timeout;
        // For example, a timeout of 2000 shows 9 (2000 / 222 with integer division). After one
        // tick the value is 1778, which shows 8. The tenth tick reaches -220 and closes the form.
        lblCountdown.Text = $"{remainingTime / 222}";
    }

    /// <summary>
    /// Showing the popup does not take focus from the window that is currently active.
    /// </summary>
    protected override bool ShowWithoutActivation
    {
        get
        {
            return true;
        }
    }

    private void Control_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            NativeMethods.ReleaseCapture();
            NativeMethods.SendMessage(Handle, 161, 2, 0);
        }
    }

    public void SetMessageText(string text)
    {
        // lblText auto-sizes with its width capped at 541, so long text wraps and the label grows
        // downward before the form is resized.
        lblText.Text = text;
        // The height fits the label's bottom edge plus a 22-pixel margin, and is capped at 569; the
        // width fits its right edge the same way, and is at least 390.
        Height = Math.Min((lblText.Top + lblText.Height) + 22, 569);
        Width = Math.Max(lblText.Right + 22, 390);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void CountdownForm_Shown(object sender, EventArgs e)
    {
        Timer timer = new Timer();
        timer.Interval = 222;
        timer.Tick += new EventHandler(Timer_Tick);
        // Disposes the timer when the form closes, so a form closed early by the button does not
        // leave it ticking.
        FormClosed += (s, a) => timer.Dispose();
        timer.Enabled = true;
        timer.Start();
    }

    private void Timer_Tick(object sender, EventArgs e)
    {
        remainingTime -= 222;
        lblCountdown.Text = $"{remainingTime / 222}";
        if (remainingTime <= 0)
        {
            Timer timer = sender as Timer;
            if (timer != null)
            {
                timer.Stop();
            }

            Close();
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
        pnlContainer = new Panel();
        btnClose = new Button();
        lblCountdown = new Label();
        pnlHeader = new Panel();
        lblText = new Label();
        pnlContainer.SuspendLayout();
        SuspendLayout();
        pnlContainer.BackColor = Color.White;
        pnlContainer.BorderStyle = BorderStyle.FixedSingle;
        pnlContainer.Controls.Add(btnClose);
        pnlContainer.Controls.Add(lblCountdown);
        pnlContainer.Controls.Add(pnlHeader);
        pnlContainer.Controls.Add(lblText);
        pnlContainer.Dock = DockStyle.Fill;
        pnlContainer.Location = new Point(0, 0);
        pnlContainer.Name = "pnlContainer";
        pnlContainer.Size = new Size(390, 314);
        pnlContainer.TabIndex = 0;
        pnlContainer.MouseDown += new MouseEventHandler(Control_MouseDown);
        btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnClose.BackColor = Color.WhiteSmoke;
        btnClose.BackgroundImage = global::SSMSToolsPackFeatures.Properties.Resources.GetCloseHoverImage();
        btnClose.BackgroundImageLayout = ImageLayout.Zoom;
        btnClose.FlatAppearance.BorderSize = 0;
        btnClose.FlatStyle = FlatStyle.Flat;
        btnClose.Location = new Point(336, 4);
        btnClose.Name = "btnHome";
        btnClose.Size = new Size(50, 50);
        btnClose.TabIndex = 0;
        btnClose.UseVisualStyleBackColor = false;
        btnClose.Click += new EventHandler(btnClose_Click);
        lblCountdown.BackColor = Color.WhiteSmoke;
        lblCountdown.Dock = DockStyle.Left;
        lblCountdown.ForeColor = Color.Black;
        lblCountdown.Location = new Point(0, 0);
        lblCountdown.Name = "lblCapsLock";
        lblCountdown.Size = new Size(112, 122);
        lblCountdown.TabIndex = 4;
        lblCountdown.Text = "CAPS\r\nLOCK";
        lblCountdown.TextAlign = ContentAlignment.MiddleCenter;
        lblCountdown.MouseDown += new MouseEventHandler(Control_MouseDown);
        pnlHeader.BackColor = Color.FromArgb(0, 127, 128);
        pnlHeader.Dock = DockStyle.Top;
        pnlHeader.Location = new Point(0, 374);
        pnlHeader.Name = "panel1";
        pnlHeader.Size = new Size(112, 25);
        pnlHeader.TabIndex = 8;
        pnlHeader.MouseDown += new MouseEventHandler(Control_MouseDown);
        lblText.AutoSize = true;
        lblText.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        lblText.BackColor = Color.White;
        lblText.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
        lblText.ForeColor = Color.DarkRed;
        lblText.Location = new Point(124, 186);
        lblText.MaximumSize = new Size(541, 0);
        lblText.Name = "lblText";
        lblText.Size = new Size(66, 31);
        lblText.TabIndex = 1;
        lblText.Text = "lblText";
        lblText.TextAlign = ContentAlignment.MiddleLeft;
        lblText.MouseDown += new MouseEventHandler(Control_MouseDown);
        AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(390, 314);
        Controls.Add(pnlContainer);
        FormBorderStyle = FormBorderStyle.None;
        Name = "MessageBoxExForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "MessageBoxExForm";
        Shown += new EventHandler(CountdownForm_Shown);
        pnlContainer.ResumeLayout(false);
        pnlContainer.PerformLayout();
        ResumeLayout(false);
    }
}
