#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

public class StatusPanel : UserControl {
  private IContainer components;
  private Panel titleBar;
  private Panel title;
  private Label percent;
  private Label etc;
  private Label completion;

  public StatusPanel() {
    this.InitializeComponent();
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    this.Dock = System.Windows.Forms.DockStyle.Fill;
  }

  /// <summary>
  ///   Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if (disposing && (this.components != null)) {
      this.components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Component Designer generated code

  /// <summary>
  ///   Required method for Designer support - do not modify
  ///   the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent() {
    this.titleBar = new System.Windows.Forms.Panel();
    this.percent = new System.Windows.Forms.Label();
    this.etc = new System.Windows.Forms.Label();
    this.title = new System.Windows.Forms.Panel();
    this.completion = new System.Windows.Forms.Label();
    this.titleBar.SuspendLayout();
    this.SuspendLayout();
    // 
    // titleBar
    // 
    this.titleBar.BackColor = System.Drawing.SystemColors.Control;
    this.titleBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    this.titleBar.Controls.Add(this.completion);
    this.titleBar.Controls.Add(this.title);
    this.titleBar.Controls.Add(this.percent);
    this.titleBar.Controls.Add(this.etc);
    this.titleBar.Dock = System.Windows.Forms.DockStyle.Fill;
    this.titleBar.Location = new System.Drawing.Point(0, 0);
    this.titleBar.Name = "titleBar";
    this.titleBar.Size = new System.Drawing.Size(418, 148);
    this.titleBar.TabIndex = 500;
    // 
    // percent
    // 
    this.percent.AutoSize = true;
    this.percent.ForeColor = System.Drawing.Color.Black;
    this.percent.Location = new System.Drawing.Point(45, 107);
    this.percent.Name = "percent";
    this.percent.Size = new System.Drawing.Size(107, 31);
    this.percent.TabIndex = 7;
    this.percent.Text = "Percent";
    // 
    // etc
    // 
    this.etc.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
    this.etc.ForeColor = System.Drawing.Color.Black;
    this.etc.Location = new System.Drawing.Point(288, 107);
    this.etc.Name = "etc";
    this.etc.Size = new System.Drawing.Size(492, 31);
    this.etc.TabIndex = 4;
    this.etc.Text = "0 Hours, 35 Minutes, and 3 Seconds";
    this.etc.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
    // 
    // title
    // 
    this.title.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
    this.title.BackColor = System.Drawing.SystemColors.Control;
    this.title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    this.title.Location = new System.Drawing.Point(45, 75);
    this.title.Name = "title";
    this.title.Size = new System.Drawing.Size(523, 7);
    this.title.TabIndex = 1;
    // 
    // completion
    // 
    this.completion.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
    this.completion.AutoSize = true;
    this.completion.ForeColor = System.Drawing.Color.Black;
    this.completion.Location = new System.Drawing.Point(8, 7);
    this.completion.Name = "completion";
    this.completion.Size = new System.Drawing.Size(329, 31);
    this.completion.TabIndex = 168;
    this.completion.Text = "30% Complete.";
    this.completion.TextAlign = System.Drawing.ContentAlignment.TopLeft;
    // 
    // StatusPanel
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.titleBar);
    this.ForeColor = System.Drawing.Color.Black;
    this.Name = "MaintenanceReportView";
    this.Size = new System.Drawing.Size(418, 148);
    this.titleBar.ResumeLayout(false);
    this.titleBar.PerformLayout();
    this.ResumeLayout(false);
  }

  #endregion

  public void Populate<T>(FormattedSummary<T> report) {
    this.completion.Text = "Completion - " + report.ValueCount;
    this.completion.Left = (this.Width - this.completion.Width) / 2;
    this.etc.Left = this.titleBar.Width - this.etc.Width - 7;
    this.title.BackColor = Color.FromArgb(200, 220, 220);
    this.etc.Text = ("ETC - " + report.FormatKey(report.Maximum));
    this.percent.Text = ("Progress - " + report.FormatKey(report.Minimum));
  }
}
