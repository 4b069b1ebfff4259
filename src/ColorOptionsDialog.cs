using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using SSMSToolsPackFeatures.WindowColoring;

/// <summary>
/// The colouring options: colouring on or off, the animation on the tab of a running query, and
/// the rules, one row each, in the columns named after the settings lists. A click on a colour
/// cell picks its colour. OK saves every list; an empty cell, as in a new row, takes its column's
/// default.
/// </summary>
internal sealed class ColorOptionsDialog : Form
{
    private readonly CheckBox enabled = new CheckBox { Text = "Colour the windows by server", AutoSize = true, Location = new Point(12, 12) };
    private readonly CheckBox animation = new CheckBox { Text = "Show the execution animation on the tab", AutoSize = true, Location = new Point(12, 36) };
    private readonly DataGridView rules = new DataGridView { Location = new Point(12, 64), Size = new Size(600, 220), RowHeadersVisible = false, AllowUserToResizeRows = false };

    public ColorOptionsDialog()
    {
        Text = "Window Colouring";
        ClientSize = new Size(624, 332);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;
        rules.Columns.Add(new DataGridViewTextBoxColumn { Name = "ServerName", HeaderText = "Server", Width = 170, Tag = "" });
        rules.Columns.Add(new DataGridViewCheckBoxColumn { Name = "StripIsRegex", HeaderText = "Regex", Width = 50, Tag = bool.FalseString });
        rules.Columns.Add(new DataGridViewCheckBoxColumn { Name = "ColoringEnabled", HeaderText = "On", Width = 40, Tag = bool.TrueString });
        rules.Columns.Add(new DataGridViewTextBoxColumn { Name = "StripColor", HeaderText = "Colour", Width = 60, ReadOnly = true, Tag = Color.Gray.ToArgb().ToString() });
        rules.Columns.Add(new DataGridViewTextBoxColumn { Name = "CustomText", HeaderText = "Caption", Width = 150, Tag = "" });
        rules.Columns.Add(new DataGridViewTextBoxColumn { Name = "CustomTextColor", HeaderText = "Caption colour", Width = 100, ReadOnly = true, Tag = Color.Black.ToArgb().ToString() });
        rules.Columns.Add(new DataGridViewTextBoxColumn { Name = "StripDock", Visible = false, Tag = ((int)DockStyle.Top).ToString() });
        // The row the user has just started sits above the new row.
        rules.UserAddedRow += (sender, e) =>
        {
            if (e.Row.Index > 0)
                foreach (DataGridViewCell cell in rules.Rows[e.Row.Index - 1].Cells)
                    if (cell.Value == null)
                        SetValue(cell, (string)cell.OwningColumn.Tag);
        };
        rules.CellFormatting += OnRulesCellFormatting;
        rules.CellClick += OnRulesCellClick;
        Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(456, 297) };
        Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(537, 297) };
        ok.Click += OnOkClick;
        Controls.AddRange(new Control[] { enabled, animation, rules, ok, cancel });
        AcceptButton = ok;
        CancelButton = cancel;

        WindowColoringSettings settings = WindowColoringSettings.Default();
        enabled.Checked = settings.Enabled;
        animation.Checked = settings.ShowExecAnimationOnTab;
        for (int i = 0; i < settings.ServerName.Count; i++)
        {
            DataGridViewRow row = rules.Rows[rules.Rows.Add()];
            foreach (DataGridViewCell cell in row.Cells)
            {
                StringCollection values = (StringCollection)settings[cell.OwningColumn.Name];
                if (i < values.Count)
                    SetValue(cell, values[i]);
            }
        }
    }

    private static void SetValue(DataGridViewCell cell, string value)
    {
        cell.Value = cell is DataGridViewCheckBoxCell ? (object)Convert.ToBoolean(value) : value;
    }

    private static bool IsColorColumn(DataGridViewColumn column)
    {
        return column.Name == "StripColor" || column.Name == "CustomTextColor";
    }

    private void OnRulesCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        if (e.RowIndex >= 0 && IsColorColumn(rules.Columns[e.ColumnIndex]) && e.Value != null)
        {
            e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = Color.FromArgb(Convert.ToInt32(e.Value));
            e.Value = "";
            e.FormattingApplied = true;
        }
    }

    private void OnRulesCellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0 || rules.Rows[e.RowIndex].IsNewRow || !IsColorColumn(rules.Columns[e.ColumnIndex]))
            return;
        DataGridViewCell cell = rules.Rows[e.RowIndex].Cells[e.ColumnIndex];
        using (ColorDialog dialog = new ColorDialog { FullOpen = true, AnyColor = true, Color = Color.FromArgb(Convert.ToInt32(cell.Value ?? cell.OwningColumn.Tag)) })
        {
            if (dialog.ShowDialog(this) == DialogResult.OK)
                cell.Value = dialog.Color.ToArgb().ToString();
        }
    }

    /// <summary>Rows without a server are left out.</summary>
    private void OnOkClick(object sender, EventArgs e)
    {
        rules.EndEdit();
        WindowColoringSettings settings = WindowColoringSettings.Default();
        settings.Enabled = enabled.Checked;
        settings.ShowExecAnimationOnTab = animation.Checked;
        foreach (DataGridViewColumn column in rules.Columns)
        {
            StringCollection values = new StringCollection();
            foreach (DataGridViewRow row in rules.Rows)
            {
                if (!row.IsNewRow && !string.IsNullOrEmpty(row.Cells["ServerName"].Value as string))
                    values.Add(Convert.ToString(row.Cells[column.Index].Value ?? column.Tag));
            }
            settings[column.Name] = values;
        }
        settings.Save();
    }
}
