using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PostSharp.Patterns.Diagnostics;

[Log]
internal sealed partial class DraggablePanel : UserControl {
    public DraggablePanel() {
        try
        {
            this.InitializeComponent();
            this.ResizeRedraw = true;
        }
        catch(Exception ex)
        {
            throw;
        }  
    }

    public void SetTitle(string info)
    {
        try
        {
            lblInfo.Text = info.Replace('#', '+').Replace('%', '+');
            ttHelper.SetToolTip(lblInfo, lblInfo.Text);
        }
        catch(Exception ex)
        {
            throw;
        }
    }
    public void LoadItems(IList<SummaryRow> list)
    {
        try
        {
            pnlList.Controls.Clear();
            int height = pnlHeader.Height + 4;
            StatusIndicator item = null;
            foreach (var row in list.OrderBy(r => r.GetAmount()).ToList())
            {
                item = new StatusIndicator(row.GetAmount(), row.GetTitle(), row.GetText());
                item.Dock = DockStyle.Top;
                pnlList.Controls.Add(item);
                height += item.Height;
            }
            this.Height = Math.Min(height, 350 - 71);
        }
        catch(Exception ex)
        {
            throw;
        }
    }
    /// <summary>
    /// method for hiding control and releasing resources
    /// </summary>
    public void Close()
    {
        try
        {
            this.Hide();
            this.Dispose();
        }
        catch(Exception ex)
        {
            throw;
        }
    }
}
