using System.Collections.Specialized;
using System.Windows.Forms;
using SSMSToolsPackFeatures.ReplacementTexts;

/// <summary>
/// Edits the replacement texts, one row each: the key, its value and whether the value is SQL run
/// on the connection. Rows without a key are dropped on OK; the provider then reloads them.
/// </summary>
public class ReplacementTextsDialog : PlainDialog
{
    private readonly ReplacementTextsProvider replacementTexts;
    private readonly CheckBox enabledCheckBox = new CheckBox { Text = "Replace the keys in templates, snippets and scripts", Dock = DockStyle.Top, AutoSize = true };
    private readonly DataGridView grid = Grid(TextColumn("Key"), TextColumn("Value"), CheckColumn("SQL"));

    public ReplacementTextsDialog(ReplacementTextsProvider replacementTexts) : base("Replacement Texts")
    {
        this.replacementTexts = replacementTexts;
        GlobalReplacementTextsSettings settings = GlobalReplacementTextsSettings.Instance;
        enabledCheckBox.Checked = settings.Enabled;
        for (int i = 0; i < settings.ReplacementKeys.Count; i++)
            grid.Rows.Add(settings.ReplacementKeys[i], settings.ReplacementValues[i], bool.Parse(settings.ReplacementValueIsSQL[i]));
        AddControls(grid, enabledCheckBox);
    }

    protected override void Save()
    {
        GlobalReplacementTextsSettings settings = GlobalReplacementTextsSettings.Instance;
        settings.Enabled = enabledCheckBox.Checked;
        settings.ReplacementKeys = new StringCollection();
        settings.ReplacementValues = new StringCollection();
        settings.ReplacementValueIsSQL = new StringCollection();
        foreach (DataGridViewRow row in grid.Rows)
        {
            if (string.IsNullOrEmpty((string)row.Cells[0].Value))
                continue;
            settings.ReplacementKeys.Add((string)row.Cells[0].Value);
            settings.ReplacementValues.Add((string)row.Cells[1].Value ?? "");
            settings.ReplacementValueIsSQL.Add(true.Equals(row.Cells[2].Value).ToString());
        }
        settings.Save();
        replacementTexts.RefreshFeatureConfig();
    }
}
