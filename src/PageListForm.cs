/*
 * Offers a list of three looked-up strings and returns the chosen one; the constructor fills and
 * preselects the list after InitializeComponent, and callers read SelectedPage once the dialog
 * closes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class PageListForm : Form
{
    private IContainer components;

    private Panel panel1;

    private ListBox fltBox;

    private Button okBtn;

    private Button cancelBtn;

    private Panel panel2;

    public PageListForm()
    {
        InitializeComponent();
        this.fltBox.Items.Add(ResourceStrings.GetString(20825));
        this.fltBox.Items.Add(ResourceStrings.GetString(21019));
        this.fltBox.Items.Add(ResourceStrings.GetString(20897));
        // The looked-up index must fall within the three items added, or setting SelectedIndex
        // throws.
        this.fltBox.SelectedIndex = EmbeddedResourceReader.GetIntValue(0);
    }

    public string SelectedPage()
    {
        // Returns an empty string, not null, when nothing is selected.
        return (this.fltBox.SelectedItem != null) ? this.fltBox.SelectedItem.ToString() : "";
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
        this.panel1 = new System.Windows.Forms.Panel();
        this.fltBox = new System.Windows.Forms.ListBox();
        this.okBtn = new System.Windows.Forms.Button();
        this.cancelBtn = new System.Windows.Forms.Button();
        this.panel2 = new System.Windows.Forms.Panel();
        this.panel1.SuspendLayout();
        this.SuspendLayout();

        this.panel1.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedResourceReader.GetIntValue(27);
        this.panel1.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedResourceReader.GetIntValue(1);
        this.panel1.Controls.Add(this.fltBox);
        this.panel1.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
        this.panel1.Name = ResourceStrings.GetString(21229);
        this.panel1.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(207), EmbeddedResourceReader.GetIntValue(208));
        this.panel1.TabIndex = EmbeddedResourceReader.GetIntValue(80);

        this.fltBox.BorderStyle = (System.Windows.Forms.BorderStyle)EmbeddedResourceReader.GetIntValue(0);
        this.fltBox.Dock = (System.Windows.Forms.DockStyle)EmbeddedResourceReader.GetIntValue(25);
        this.fltBox.FormattingEnabled = EmbeddedResourceReader.GetIntValue(1) != 0;
        this.fltBox.IntegralHeight = EmbeddedResourceReader.GetIntValue(0) != 0;
        this.fltBox.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
        this.fltBox.Name = ResourceStrings.GetString(21232);
        this.fltBox.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(209), EmbeddedResourceReader.GetIntValue(210));
        this.fltBox.TabIndex = EmbeddedResourceReader.GetIntValue(0);

        this.okBtn.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
        this.okBtn.BackColor = System.Drawing.SystemColors.Control;
        this.okBtn.DialogResult = (System.Windows.Forms.DialogResult)EmbeddedResourceReader.GetIntValue(1);
        this.okBtn.Font = new System.Drawing.Font(ResourceStrings.GetString(21191), EmbeddedResourceReader.GetFloatValue(6), (System.Drawing.FontStyle)EmbeddedResourceReader.GetIntValue(0), (System.Drawing.GraphicsUnit)EmbeddedResourceReader.GetIntValue(8), (byte)EmbeddedResourceReader.GetIntValue(60));
        this.okBtn.ImageAlign = (System.Drawing.ContentAlignment)EmbeddedResourceReader.GetIntValue(30);
        this.okBtn.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(211), EmbeddedResourceReader.GetIntValue(79));
        this.okBtn.Name = ResourceStrings.GetString(21165);
        this.okBtn.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(58), EmbeddedResourceReader.GetIntValue(63));
        this.okBtn.TabIndex = EmbeddedResourceReader.GetIntValue(31);
        this.okBtn.Text = ResourceStrings.GetString(21140);
        this.okBtn.UseVisualStyleBackColor = EmbeddedResourceReader.GetIntValue(0) != 0;

        this.cancelBtn.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
        this.cancelBtn.BackColor = System.Drawing.SystemColors.Control;
        this.cancelBtn.DialogResult = (System.Windows.Forms.DialogResult)EmbeddedResourceReader.GetIntValue(4);
        this.cancelBtn.Font = new System.Drawing.Font(ResourceStrings.GetString(21191), EmbeddedResourceReader.GetFloatValue(6), (System.Drawing.FontStyle)EmbeddedResourceReader.GetIntValue(0), (System.Drawing.GraphicsUnit)EmbeddedResourceReader.GetIntValue(8), (byte)EmbeddedResourceReader.GetIntValue(60));
        this.cancelBtn.ImageAlign = (System.Drawing.ContentAlignment)EmbeddedResourceReader.GetIntValue(30);
        this.cancelBtn.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(212), EmbeddedResourceReader.GetIntValue(79));
        this.cancelBtn.Name = ResourceStrings.GetString(21268);
        this.cancelBtn.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(58), EmbeddedResourceReader.GetIntValue(63));
        this.cancelBtn.TabIndex = EmbeddedResourceReader.GetIntValue(47);
        this.cancelBtn.Text = ResourceStrings.GetString(21205);
        this.cancelBtn.UseVisualStyleBackColor = EmbeddedResourceReader.GetIntValue(0) != 0;

        this.panel2.BackColor = System.Drawing.Color.FromArgb(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(127), EmbeddedResourceReader.GetIntValue(128));
        this.panel2.Dock = (System.Windows.Forms.DockStyle)EmbeddedResourceReader.GetIntValue(4);
        this.panel2.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(55));
        this.panel2.Margin = new System.Windows.Forms.Padding(EmbeddedResourceReader.GetIntValue(4));
        this.panel2.Name = ResourceStrings.GetString(21212);
        this.panel2.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(207), EmbeddedResourceReader.GetIntValue(25));
        this.panel2.TabIndex = EmbeddedResourceReader.GetIntValue(132);

        this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
        this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)EmbeddedResourceReader.GetIntValue(1);
        this.CancelButton = this.cancelBtn;
        this.ClientSize = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(207), EmbeddedResourceReader.GetIntValue(213));
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.okBtn);
        this.Controls.Add(this.cancelBtn);
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)EmbeddedResourceReader.GetIntValue(44);
        this.MaximizeBox = EmbeddedResourceReader.GetIntValue(0) != 0;
        this.MinimizeBox = EmbeddedResourceReader.GetIntValue(0) != 0;
        this.Name = ResourceStrings.GetString(21172);
        this.StartPosition = (System.Windows.Forms.FormStartPosition)EmbeddedResourceReader.GetIntValue(1);
        this.Text = ResourceStrings.GetString(21137);
        this.panel1.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
        this.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
    }
}
