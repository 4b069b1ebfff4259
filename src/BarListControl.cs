using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class BarListControl : UserControl
{
      /// <summary>
      /// The item list is copied once; totalCount is the denominator of the count label and never
      /// changes after construction.
      /// </summary>
      internal BarListControl(IEnumerable<ThumbnailControl> items)
      {
            InitializeComponent();

            this.items = items.ToList();
            this.totalCount = this.items.Count;
            // Captured before docking so later widening always adds to the designer width rather
            // than to an already widened one.
            this.baseWidth = this.Width;

            this.Dock = DockStyle.Left;
            this.statusIcon = new StatusIconControl();
            this.statusIcon.Location = new Point(EmbeddedResourceReader.GetIntValue(8), EmbeddedResourceReader.GetIntValue(8));
            this.currentData = new Dictionary<long, IList<SummaryRow>>();
            this.sliderPercentage = SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.GetDefault().SliderStartingPercentage / EmbeddedResourceReader.GetDoubleValue(8);
            this.slider.AddValueChanged(new EventHandler<ReadingEventArgs>(this.OnSliderChanged));
      }

      /// <summary>
      /// The slider's mode selects which action runs; any other mode only refreshes the label.
      /// </summary>
      private void OnSliderChanged(object sender, ReadingEventArgs e)
      {
            if (e.GetMode() == EmbeddedResourceReader.GetIntValue(4))
            {
                  this.ApplySecondaryValue(e.GetReading());
            }
            else if (e.GetMode() == EmbeddedResourceReader.GetIntValue(1))
            {
                  this.SetSliderValue(e.GetReading());
            }
            else if (e.GetMode() == EmbeddedResourceReader.GetIntValue(8))
            {
                  this.ReapplyCurrentData(e.GetReading());
            }

            this.UpdateCountLabel();
      }

      private void UpdateCountLabel()
      {
            // Counts the item controls now in the panel, which excludes the status icon.
            int num = this.itemsPanel.Controls.OfType<ThumbnailControl>().Count();
            this.countLabel.Text = num.ToString() + ResourceStrings.GetString(9106) + this.totalCount;
            this.toolTip.SetToolTip(this.countLabel, ResourceStrings.GetString(9104) + num.ToString() + ResourceStrings.GetString(9113) + this.totalCount + ResourceStrings.GetString(9090));
      }

      /// <summary>
      /// Status colors are reset before ShowItems lays the items out again with the new data.
      /// </summary>
      internal void LoadData(IDictionary<long, IList<SummaryRow>> data)
      {
            this.RefreshItems();

            this.ShowItems(this.sliderPercentage, data);

            this.UpdateCountLabel();
      }

      internal void RefreshItems()
      {
            this.items.ForEach(item => item.ResetStatusColor());
      }

      internal void ProcessItem(ThumbnailControl item)
      {
            item.ApplyStatusColor();
      }

      private void SetSliderValue(double value)
      {
            this.sliderPercentage = value;
            this.ShowItems(value, this.currentData);
      }

      private void ApplySecondaryValue(double value)
      {
            this.ShowItems(value, this.currentData);
      }

      private string Truncate(string text)
      {
            return text.Length <= EmbeddedResourceReader.GetIntValue(61) ? text : text.Substring(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(231)) + ResourceStrings.GetString(9225);
      }

      private void ReapplyCurrentData(double value)
      {
            // Reuses the data from the last ShowItems call so a new threshold is applied without
            // reloading.
            this.ShowItems(value, this.currentData);
      }

      private void ShowItems(double sliderValue, IDictionary<long, IList<SummaryRow>> data)
      {
            if (data == null)
                  throw new ArgumentNullException(ResourceStrings.GetString(9266), ResourceStrings.GetString(9250));

            // Only items whose node id is a key in data take part, ordered by their largest
            // row amount so the biggest ones are laid out first.
            IOrderedEnumerable<NodePropertyPair<ThumbnailControl, IList<SummaryRow>>> ranked = this.items
                  .Where(item => data.ContainsKey(item.GetNodeId()))
                  .Select(item => new NodePropertyPair<ThumbnailControl, IList<SummaryRow>>(item, data[item.GetNodeId()]))
                  .OrderByDescending(item => item.Second().Max(row => row.GetAmount()));
            // Counted before the early return below, so an empty match shows the status icon
            // instead of an empty list.
            int count = ranked.Count();
            // Every item is hidden first, so one left over from an earlier call stays hidden
            // unless it passes the threshold below.
            this.items.ForEach(item => item.Visible = false);

            this.statusIcon.Visible = false;
            this.currentData = data;
            // Clearing the panel removes controls without disposing them; the same item and status
            // icon instances are added again on each call.
            this.itemsPanel.Controls.Clear();
            this.slider.SetMode(EmbeddedResourceReader.GetIntValue(8));
            this.slider.SetValue(sliderValue);

            if (data.Count == 0 || count == 0)
            {
                  this.statusIcon.SetIconVisible(false);
                  this.statusIcon.Visible = true;
                  this.statusIcon.SetTooltipText(ResourceStrings.GetString(9292));
                  this.itemsPanel.Controls.Add(this.statusIcon);
                  return;
            }

            Point p = new Point(EmbeddedResourceReader.GetIntValue(8), EmbeddedResourceReader.GetIntValue(8));
            // Once data is non-empty and at least one item matched, data must hold the -1 key; its
            // rows are the unassigned ones summarized by the status icon rather than by any item.
            IList<SummaryRow> unassigned = data[-1L];
            if (unassigned.Count > EmbeddedResourceReader.GetIntValue(0))
            {
                  this.statusIcon.SetIconVisible(true);
                  this.statusIcon.SetTooltipText(ResourceStrings.GetString(9325) + Environment.NewLine + Environment.NewLine + this.BuildTooltipText(unassigned));
                  this.statusIcon.UpdateValue(unassigned.Max(row => row.GetAmount()));
                  this.statusIcon.Visible = true;
                  this.itemsPanel.Controls.Add(this.statusIcon);
                  // If no item is shown afterwards, contentBottom stays at the icon's bottom and
                  // only the icon occupies the list.
                  this.contentBottom = this.statusIcon.Bottom;
                  p = new Point(EmbeddedResourceReader.GetIntValue(8), this.statusIcon.Bottom + EmbeddedResourceReader.GetIntValue(45));
            }

            foreach (NodePropertyPair<ThumbnailControl, IList<SummaryRow>> entry in ranked)
            {
                  entry.First().UpdateRatioAndIndex(entry.Second().Max(row => row.GetAmount()), EmbeddedResourceReader.GetIntValue(8));
                  // Written as not-less-than so an item whose ratio equals the slider value is
                  // still shown.
                  if (!(entry.First().GetRatio() < sliderValue))
                  {
                        entry.First().SetTooltip(LabelFormatter.FormatLabel(entry.First().GetRatio()) + ResourceStrings.GetString(9353));
                        entry.First().Items = entry.Second();
                        entry.First().Visible = true;
                        itemsPanel.Controls.Add(entry.First());
                        entry.First().Location = p;
                        // Each shown item is placed under the previous one; hidden items take no
                        // vertical space.
                        p.Y = entry.First().Bottom + EmbeddedResourceReader.GetIntValue(8);
                        // Tracks the lowest shown control so UpdateWidth can tell whether the list
                        // overflows.
                        contentBottom = entry.First().Bottom;
                  }
            }
            UpdateWidth();
            Refresh();
      }

      private string BuildTooltipText(IList<SummaryRow> rows)
      {
            string phrase = ResourceStrings.GetString(9502) + Environment.NewLine + ResourceStrings.GetString(9486) + Environment.NewLine + ResourceStrings.GetString(9527) + Environment.NewLine + ResourceStrings.GetString(9523) + Environment.NewLine + ResourceStrings.GetString(9529) + Environment.NewLine;
            var list = new List<string>(rows.Count);
            // Rows are listed largest amount first, each formatted with the amount, text and
            // title.
            foreach (var row in rows.OrderByDescending(item => item.GetAmount()))
                  list.Add(string.Format(phrase, (row.GetAmount() * EmbeddedResourceReader.GetDoubleValue(8)).ToString() + ResourceStrings.GetString(9509), row.GetText(), row.GetTitle()));
            return string.Join(Environment.NewLine, list.ToArray());
      }

      private void OnSizeChanged(object sender, EventArgs e)
      {
            this.UpdateWidth();
      }

      private void UpdateWidth()
      {
            bool anyVisible = this.itemsPanel.Controls.OfType<ThumbnailControl>().Any(item => item.Visible);
            // Widens by the system scrollbar width only when a visible item exists and content
            // runs past the control's height, so the bars are not covered by the panel's
            // auto-scrollbar.
            if (this.contentBottom + EmbeddedResourceReader.GetIntValue(50) > this.Height && anyVisible)
                  this.Width = this.baseWidth + SystemInformation.VerticalScrollBarWidth;
            else
                  this.Width = this.baseWidth;
      }

      protected override void Dispose(bool disposing)
      {
            // The components container owns the tooltip; the status icon is not added to it.
            if (disposing && this.components != null)
                  this.components.Dispose();
            base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
            this.components = new Container();
            this.toolTip = new ToolTip(this.components);
            this.countLabel = new Label();
            this.slider = new ImageSlider();
            this.itemsPanel = new Panel();
            this.SuspendLayout();
            this.countLabel.BackColor = Color.Gainsboro;
            this.countLabel.FlatStyle = FlatStyle.Flat;
            this.countLabel.Font = new Font(ResourceStrings.GetString(9507), EmbeddedResourceReader.GetFloatValue(7), FontStyle.Bold, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
            this.countLabel.ForeColor = SystemColors.ControlText;
            this.countLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(4), EmbeddedResourceReader.GetIntValue(31));
            this.countLabel.Name = ResourceStrings.GetString(9583);
            this.countLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(100), EmbeddedResourceReader.GetIntValue(47));
            this.countLabel.TabIndex = EmbeddedResourceReader.GetIntValue(1);
            this.countLabel.Text = ResourceStrings.GetString(9575);
            this.countLabel.TextAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(43);
            this.itemsPanel.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(27);
            this.itemsPanel.AutoScroll = true;
            this.itemsPanel.BackColor = Color.Gainsboro;
            this.itemsPanel.Location = new Point(EmbeddedResourceReader.GetIntValue(4), EmbeddedResourceReader.GetIntValue(87));
            this.itemsPanel.Name = ResourceStrings.GetString(9599);
            this.itemsPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(100), EmbeddedResourceReader.GetIntValue(179));
            this.itemsPanel.TabIndex = EmbeddedResourceReader.GetIntValue(0);
            this.toolTip.AutoPopDelay = EmbeddedResourceReader.GetIntValue(340);
            this.toolTip.InitialDelay = EmbeddedResourceReader.GetIntValue(66);
            this.toolTip.ReshowDelay = EmbeddedResourceReader.GetIntValue(66);
            this.slider.BackColor = Color.White;
            this.slider.Location = new Point(EmbeddedResourceReader.GetIntValue(4), EmbeddedResourceReader.GetIntValue(4));
            this.slider.Name = ResourceStrings.GetString(9536);
            this.slider.Size = new Size(EmbeddedResourceReader.GetIntValue(100), EmbeddedResourceReader.GetIntValue(33));
            this.slider.TabIndex = EmbeddedResourceReader.GetIntValue(0);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.slider);
            this.Controls.Add(this.itemsPanel);
            this.Controls.Add(this.countLabel);
            this.DoubleBuffered = true;
            this.Name = ResourceStrings.GetString(9559);
            this.Size = new Size(EmbeddedResourceReader.GetIntValue(249), EmbeddedResourceReader.GetIntValue(344));
            this.SizeChanged += new EventHandler(this.OnSizeChanged);
            this.ResumeLayout(false);
      }

      private readonly List<ThumbnailControl> items;
      private IDictionary<long, IList<SummaryRow>> currentData;
      private int baseWidth;
      private int contentBottom;
      private int totalCount;
      private double sliderPercentage;
      private IContainer components;
      private Panel itemsPanel;
      private ToolTip toolTip;
      private ImageSlider slider;
      private Label countLabel;
      private StatusIconControl statusIcon;
}
