using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.EdPlus;

/// <summary>
/// The Editor+ settings dialog: one row per setting with its value (a list as its items joined by
/// ';'). OK saves the settings; a value that does not fit its setting keeps the dialog open.
/// </summary>
internal sealed class DetailsDialog : Form
{
    private readonly DataGridView grid = new DataGridView();

    public DetailsDialog()
    {
        Text = "Editor+ Settings";
        ClientSize = new Size(560, 480);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;

        grid.Dock = DockStyle.Fill;
        grid.AllowUserToAddRows = false;
        grid.AllowUserToDeleteRows = false;
        grid.RowHeadersVisible = false;
        grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        grid.Columns.Add("Setting", "Setting");
        grid.Columns.Add("Value", "Value");
        grid.Columns[0].ReadOnly = true;
        EdPlusSettings settings = EdPlusSettings.Default();
        foreach (SettingsProperty property in settings.Properties.Cast<SettingsProperty>().OrderBy(p => p.Name))
        {
            object value = settings[property.Name];
            grid.Rows.Add(property.Name, value is StringCollection ? string.Join(";", ((StringCollection)value).Cast<string>()) : TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(value));
        }

        Button ok = new Button { Text = "OK" };
        Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        ok.Click += OnOkClick;
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        buttons.Controls.AddRange(new Control[] { cancel, ok });
        Controls.Add(grid);
        Controls.Add(buttons);
        AcceptButton = ok;
        CancelButton = cancel;
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        EdPlusSettings settings = EdPlusSettings.Default();
        grid.EndEdit();
        var values = new Dictionary<string, object>();
        foreach (DataGridViewRow row in grid.Rows)
        {
            SettingsProperty property = settings.Properties[(string)row.Cells[0].Value];
            string text = Convert.ToString(row.Cells[1].Value);
            try
            {
                values[property.Name] = property.PropertyType == typeof(StringCollection) ? ToList(text)
                    : TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(text);
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex.InnerException is FormatException)
            {
                MessageBox.Show(this, "\"" + text + "\" is not a value for " + property.Name + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                grid.CurrentCell = row.Cells[1];
                return;
            }
        }
        foreach (var value in values)
            settings[value.Key] = value.Value;
        settings.Save();
        DialogResult = DialogResult.OK;
    }

    private static StringCollection ToList(string text)
    {
        StringCollection items = new StringCollection();
        items.AddRange(text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
        return items;
    }
}
