using System.Drawing;
using System.Windows.Forms;
using PostSharp.Aspects;
using System;
using System.ComponentModel;

public class RangeChartControl : UserControl
{
  private IContainer components;
  private Panel chartPanel;
  private Panel connectionsBar;
  private Label instanceLabel;
  private Label databaseLabel;
  private Label maxConnectionsLabel;
  private Label maxQueriesLabel;
  private Label queriesMaxedLabel;
  private Label connectionsMaxedLabel;
  private Label avgQueriesLabel;
  private Label avgConnectionsLabel;
  private Panel queriesBar;
  private Panel avgConnectionsMarker;
  private Panel avgQueriesMarker;
  private Panel avgConnectionsMaxedMarker;
  private Label avgConnectionsMaxedLabel;
  private Panel avgQueriesMaxedMarker;
  private Label avgQueriesMaxedLabel;
  private Label legendLabel;

  public RangeChartControl()
  {
    this.InitializeComponent();
    this.Dock = DockStyle.Fill;
    this.AutoScaleMode = AutoScaleMode.None;
  }

  public void UpdateValues(TextStatistics report)
  {
    this.connectionsBar.BackColor = Color.FromArgb(128, 40, 0, 0);
    this.legendLabel.ForeColor = this.connectionsBar.BackColor;
    this.queriesBar.BackColor = this.connectionsBar.BackColor;
    this.instanceLabel.Text = "SqlInstance:  " + report.Minimum + "     \x0020 ";
    this.databaseLabel.Text = "Database:  " + report.Maximum + "     \x0020 ";
    this.maxConnectionsLabel.Text = string.Format("Max Connections {0} (on {1})", report.ShortestLine.Value, report.ShortestLine.Key);
    this.connectionsMaxedLabel.Text = string.Format("Maxed {0} times (on {1})", report.LongestLine.Value, report.LongestLine.Key);
    this.avgConnectionsLabel.Text = "Avg Connections:  " + report.AverageLength.ToString("#,##0");
    this.avgConnectionsMaxedLabel.Text = "Avg Maxed:  " + report.MedianLength.ToString("#,##0");
    this.connectionsMaxedLabel.Left = this.chartPanel.Width - this.connectionsMaxedLabel.Width - 7;
    double averageLengthShare = (report.AverageLength - (double) report.ShortestLine.Value) / (double) (report.LongestLine.Value - report.ShortestLine.Value);
    if (double.IsNaN(averageLengthShare) || double.IsInfinity(averageLengthShare))
      averageLengthShare = 0.0;
    this.avgConnectionsMarker.Left = this.connectionsBar.Left + Convert.ToInt32(averageLengthShare * (double) this.connectionsBar.Width);
    if (averageLengthShare > 0.5)
      this.avgConnectionsMarker.Left -= this.connectionsBar.Left;
    if (this.avgConnectionsMarker.Left > this.chartPanel.Width - this.avgConnectionsLabel.Width)
      this.avgConnectionsLabel.Left = this.avgConnectionsMarker.Left - this.avgConnectionsLabel.Width;
    else
      this.avgConnectionsLabel.Left = this.avgConnectionsMarker.Right;
    double medianLengthShare = (report.MedianLength - (double) report.ShortestLine.Value) / (double) (report.LongestLine.Value - report.ShortestLine.Value);
    if (double.IsNaN(medianLengthShare) || double.IsInfinity(medianLengthShare))
      medianLengthShare = 0.0;
    this.avgConnectionsMaxedMarker.Left = this.connectionsBar.Left + Convert.ToInt32(medianLengthShare * (double) this.connectionsBar.Width);
    if (medianLengthShare > 0.5)
      this.avgConnectionsMaxedMarker.Left -= this.connectionsBar.Left;
    if (this.avgConnectionsMaxedMarker.Left > this.chartPanel.Width - this.avgConnectionsMaxedLabel.Width)
      this.avgConnectionsMaxedLabel.Left = this.avgConnectionsMaxedMarker.Left - this.avgConnectionsMaxedLabel.Width;
    else
      this.avgConnectionsMaxedLabel.Left = this.avgConnectionsMaxedMarker.Right;
    this.maxQueriesLabel.Text = string.Format("Max Queries {0} (on {1})", report.FewestWords.Value, report.FewestWords.Key);
    this.queriesMaxedLabel.Text = string.Format("Maxed {0} times (on {1})", report.MostWords.Value, report.MostWords.Key);
    this.avgQueriesLabel.Text = "Avg Queries:  " + report.AverageWords.ToString("#,##0");
    this.avgQueriesMaxedLabel.Text = "Avg Maxed:  " + report.MedianWords.ToString("#,##0");
    this.queriesMaxedLabel.Left = this.chartPanel.Width - this.queriesMaxedLabel.Width - 7;
    double averageWordsShare = (report.AverageWords - (double) report.FewestWords.Value) / (double) (report.MostWords.Value - report.FewestWords.Value);
    if (double.IsNaN(averageWordsShare) || double.IsInfinity(averageWordsShare))
      averageWordsShare = 0.0;
    this.avgQueriesMarker.Left = this.queriesBar.Left + Convert.ToInt32(averageWordsShare * (double) this.queriesBar.Width);
    if (averageWordsShare > 0.5)
      this.avgQueriesMarker.Left -= this.queriesBar.Left;
    if (this.avgQueriesMarker.Left > this.chartPanel.Width - this.avgQueriesLabel.Width)
      this.avgQueriesLabel.Left = this.avgQueriesMarker.Left - this.avgQueriesLabel.Width;
    else
      this.avgQueriesLabel.Left = this.avgQueriesMarker.Right;
    double medianWordsShare = (report.MedianWords - (double) report.FewestWords.Value) / (double) (report.MostWords.Value - report.FewestWords.Value);
    if (double.IsNaN(medianWordsShare) || double.IsInfinity(medianWordsShare))
      medianWordsShare = 0.0;
    this.avgQueriesMaxedMarker.Left = this.queriesBar.Left + Convert.ToInt32(medianWordsShare * (double) this.queriesBar.Width);
    if (medianWordsShare > 0.5)
      this.avgQueriesMaxedMarker.Left -= this.queriesBar.Left;
    if (this.avgQueriesMaxedMarker.Left > this.chartPanel.Width - this.avgQueriesMaxedLabel.Width)
      this.avgQueriesMaxedLabel.Left = this.avgQueriesMaxedMarker.Left - this.avgQueriesMaxedLabel.Width;
    else
      this.avgQueriesMaxedLabel.Left = this.avgQueriesMaxedMarker.Right;
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.chartPanel = new Panel();
    this.legendLabel = new Label();
    this.avgQueriesMaxedMarker = new Panel();
    this.avgQueriesMaxedLabel = new Label();
    this.avgConnectionsMaxedMarker = new Panel();
    this.avgConnectionsMaxedLabel = new Label();
    this.avgQueriesMarker = new Panel();
    this.avgConnectionsMarker = new Panel();
    this.queriesBar = new Panel();
    this.avgQueriesLabel = new Label();
    this.avgConnectionsLabel = new Label();
    this.connectionsMaxedLabel = new Label();
    this.maxConnectionsLabel = new Label();
    this.maxQueriesLabel = new Label();
    this.queriesMaxedLabel = new Label();
    this.connectionsBar = new Panel();
    this.instanceLabel = new Label();
    this.databaseLabel = new Label();
    this.chartPanel.SuspendLayout();
    this.SuspendLayout();
    // 
    // chartPanel
    // 
    this.chartPanel.BackColor = SystemColors.Control;
    this.chartPanel.BorderStyle = BorderStyle.FixedSingle;
    this.chartPanel.Controls.Add(this.legendLabel);
    this.chartPanel.Controls.Add(this.avgQueriesMaxedMarker);
    this.chartPanel.Controls.Add(this.avgQueriesMaxedLabel);
    this.chartPanel.Controls.Add(this.avgConnectionsMaxedMarker);
    this.chartPanel.Controls.Add(this.avgConnectionsMaxedLabel);
    this.chartPanel.Controls.Add(this.avgQueriesMarker);
    this.chartPanel.Controls.Add(this.avgConnectionsMarker);
    this.chartPanel.Controls.Add(this.queriesBar);
    this.chartPanel.Controls.Add(this.avgQueriesLabel);
    this.chartPanel.Controls.Add(this.avgConnectionsLabel);
    this.chartPanel.Controls.Add(this.connectionsMaxedLabel);
    this.chartPanel.Controls.Add(this.maxConnectionsLabel);
    this.chartPanel.Controls.Add(this.maxQueriesLabel);
    this.chartPanel.Controls.Add(this.queriesMaxedLabel);
    this.chartPanel.Controls.Add(this.connectionsBar);
    this.chartPanel.Controls.Add(this.instanceLabel);
    this.chartPanel.Controls.Add(this.databaseLabel);
    this.chartPanel.Dock = DockStyle.Fill;
    this.chartPanel.Location = new Point(0, 0);
    this.chartPanel.Name = "chartPanel";
    this.chartPanel.Size = new Size(520, 190);
    this.chartPanel.TabIndex = 0;
    // 
    // legendLabel
    // 
    this.legendLabel.Anchor = AnchorStyles.Top;
    this.legendLabel.AutoSize = true;
    this.legendLabel.ForeColor = Color.Red;
    this.legendLabel.Location = new Point(230, 122);
    this.legendLabel.Name = "legendLabel";
    this.legendLabel.Size = new Size(43, 13);
    this.legendLabel.TabIndex = 18;
    this.legendLabel.Text = "Legend";
    // 
    // avgQueriesMaxedMarker
    // 
    this.avgQueriesMaxedMarker.BackColor = Color.FromArgb(0, 128, 128);
    this.avgQueriesMaxedMarker.ForeColor = SystemColors.ControlText;
    this.avgQueriesMaxedMarker.Location = new Point(10, 136);
    this.avgQueriesMaxedMarker.Name = "avgQueriesMaxedMarker";
    this.avgQueriesMaxedMarker.Size = new Size(3, 18);
    this.avgQueriesMaxedMarker.TabIndex = 17;
    // 
    // avgQueriesMaxedLabel
    // 
    this.avgQueriesMaxedLabel.AutoSize = true;
    this.avgQueriesMaxedLabel.ForeColor = Color.FromArgb(0, 128, 128);
    this.avgQueriesMaxedLabel.Location = new Point(8, 170);
    this.avgQueriesMaxedLabel.Name = "avgQueriesMaxedLabel";
    this.avgQueriesMaxedLabel.Size = new Size(60, 13);
    this.avgQueriesMaxedLabel.TabIndex = 16;
    this.avgQueriesMaxedLabel.Text = "Avg Maxed:";
    // 
    // avgConnectionsMaxedMarker
    // 
    this.avgConnectionsMaxedMarker.BackColor = Color.FromArgb(0, 128, 128);
    this.avgConnectionsMaxedMarker.ForeColor = SystemColors.ControlText;
    this.avgConnectionsMaxedMarker.Location = new Point(10, 66);
    this.avgConnectionsMaxedMarker.Name = "avgConnectionsMaxedMarker";
    this.avgConnectionsMaxedMarker.Size = new Size(3, 18);
    this.avgConnectionsMaxedMarker.TabIndex = 15;
    // 
    // avgConnectionsMaxedLabel
    // 
    this.avgConnectionsMaxedLabel.AutoSize = true;
    this.avgConnectionsMaxedLabel.ForeColor = Color.FromArgb(0, 128, 128);
    this.avgConnectionsMaxedLabel.Location = new Point(8, 98);
    this.avgConnectionsMaxedLabel.Name = "avgConnectionsMaxedLabel";
    this.avgConnectionsMaxedLabel.Size = new Size(60, 13);
    this.avgConnectionsMaxedLabel.TabIndex = 14;
    this.avgConnectionsMaxedLabel.Text = "Avg Maxed:";
    // 
    // avgQueriesMarker
    // 
    this.avgQueriesMarker.BackColor = Color.Green;
    this.avgQueriesMarker.Location = new Point(10, 136);
    this.avgQueriesMarker.Name = "avgQueriesMarker";
    this.avgQueriesMarker.Size = new Size(3, 18);
    this.avgQueriesMarker.TabIndex = 13;
    // 
    // avgConnectionsMarker
    // 
    this.avgConnectionsMarker.BackColor = Color.Green;
    this.avgConnectionsMarker.Location = new Point(10, 66);
    this.avgConnectionsMarker.Name = "avgConnectionsMarker";
    this.avgConnectionsMarker.Size = new Size(3, 18);
    this.avgConnectionsMarker.TabIndex = 12;
    // 
    // queriesBar
    // 
    this.queriesBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.queriesBar.BackColor = SystemColors.Control;
    this.queriesBar.BorderStyle = BorderStyle.FixedSingle;
    this.queriesBar.Location = new Point(10, 140);
    this.queriesBar.Name = "queriesBar";
    this.queriesBar.Size = new Size(498, 10);
    this.queriesBar.TabIndex = 11;
    // 
    // avgQueriesLabel
    // 
    this.avgQueriesLabel.AutoSize = true;
    this.avgQueriesLabel.ForeColor = Color.Green;
    this.avgQueriesLabel.Location = new Point(8, 154);
    this.avgQueriesLabel.Name = "avgQueriesLabel";
    this.avgQueriesLabel.Size = new Size(70, 13);
    this.avgQueriesLabel.TabIndex = 10;
    this.avgQueriesLabel.Text = "Avg Queries:";
    // 
    // avgConnectionsLabel
    // 
    this.avgConnectionsLabel.AutoSize = true;
    this.avgConnectionsLabel.ForeColor = Color.Green;
    this.avgConnectionsLabel.Location = new Point(8, 84);
    this.avgConnectionsLabel.Name = "avgConnectionsLabel";
    this.avgConnectionsLabel.Size = new Size(90, 13);
    this.avgConnectionsLabel.TabIndex = 9;
    this.avgConnectionsLabel.Text = "Avg Connections:";
    // 
    // connectionsMaxedLabel
    // 
    this.connectionsMaxedLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.connectionsMaxedLabel.ForeColor = Color.Black;
    this.connectionsMaxedLabel.Location = new Point(378, 50);
    this.connectionsMaxedLabel.Name = "connectionsMaxedLabel";
    this.connectionsMaxedLabel.Size = new Size(130, 13);
    this.connectionsMaxedLabel.TabIndex = 8;
    this.connectionsMaxedLabel.Text = "Maxed";
    this.connectionsMaxedLabel.TextAlign = ContentAlignment.TopRight;
    // 
    // maxConnectionsLabel
    // 
    this.maxConnectionsLabel.AutoSize = true;
    this.maxConnectionsLabel.ForeColor = Color.Black;
    this.maxConnectionsLabel.Location = new Point(8, 50);
    this.maxConnectionsLabel.Name = "maxConnectionsLabel";
    this.maxConnectionsLabel.Size = new Size(90, 13);
    this.maxConnectionsLabel.TabIndex = 7;
    this.maxConnectionsLabel.Text = "Max Connections";
    // 
    // maxQueriesLabel
    // 
    this.maxQueriesLabel.AutoSize = true;
    this.maxQueriesLabel.ForeColor = Color.Black;
    this.maxQueriesLabel.Location = new Point(8, 122);
    this.maxQueriesLabel.Name = "maxQueriesLabel";
    this.maxQueriesLabel.Size = new Size(70, 13);
    this.maxQueriesLabel.TabIndex = 6;
    this.maxQueriesLabel.Text = "Max Queries";
    // 
    // queriesMaxedLabel
    // 
    this.queriesMaxedLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.queriesMaxedLabel.ForeColor = Color.Black;
    this.queriesMaxedLabel.Location = new Point(378, 122);
    this.queriesMaxedLabel.Name = "queriesMaxedLabel";
    this.queriesMaxedLabel.Size = new Size(130, 13);
    this.queriesMaxedLabel.TabIndex = 5;
    this.queriesMaxedLabel.Text = "Maxed";
    this.queriesMaxedLabel.TextAlign = ContentAlignment.TopRight;
    // 
    // connectionsBar
    // 
    this.connectionsBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.connectionsBar.BackColor = SystemColors.Control;
    this.connectionsBar.BorderStyle = BorderStyle.FixedSingle;
    this.connectionsBar.Location = new Point(10, 70);
    this.connectionsBar.Name = "connectionsBar";
    this.connectionsBar.Size = new Size(498, 10);
    this.connectionsBar.TabIndex = 4;
    // 
    // instanceLabel
    // 
    this.instanceLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.instanceLabel.AutoEllipsis = true;
    this.instanceLabel.ForeColor = Color.Black;
    this.instanceLabel.Location = new Point(8, 8);
    this.instanceLabel.Name = "instanceLabel";
    this.instanceLabel.Size = new Size(500, 13);
    this.instanceLabel.TabIndex = 2;
    this.instanceLabel.Text = "SqlInstance:";
    // 
    // databaseLabel
    // 
    this.databaseLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.databaseLabel.AutoEllipsis = true;
    this.databaseLabel.ForeColor = Color.Black;
    this.databaseLabel.Location = new Point(8, 26);
    this.databaseLabel.Name = "databaseLabel";
    this.databaseLabel.Size = new Size(500, 13);
    this.databaseLabel.TabIndex = 3;
    this.databaseLabel.Text = "Database:";
    // 
    // RangeChartControl
    // 
    this.AutoScaleDimensions = new SizeF(6F, 13F);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.Controls.Add(this.chartPanel);
    this.Name = "RangeChartControl";
    this.Size = new Size(520, 190);
    this.chartPanel.ResumeLayout(false);
    this.chartPanel.PerformLayout();
    this.ResumeLayout(false);
  }
}
