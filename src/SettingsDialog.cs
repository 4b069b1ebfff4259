using System.Collections.Specialized;
using System.Windows.Forms;
using SSMSToolsPackFeatures.RunCustomScript;

/// <summary>
/// Edits the custom scripts, one row each: the name shown in the menu, the SQL with its tokens,
/// whether it runs once opened and whether it needs a selection. Rows without a name are dropped.
/// </summary>
public class SettingsDialog : PlainDialog
{
    private readonly CheckBox enabledCheckBox = new CheckBox { Text = "Run custom scripts", Dock = DockStyle.Top, AutoSize = true };
    private readonly DataGridView grid = Grid(TextColumn("Name"), TextColumn("SQL ($(Selection), $(Database), $(Server) and the replacement texts)"), CheckColumn("Run"), CheckColumn("Needs a selection"));

    public SettingsDialog(ReplacementTextsProvider replacementTexts) : base("Custom Scripts")
    {
        RunCustomScriptSettings settings = RunCustomScriptSettings.Default;
        enabledCheckBox.Checked = settings.Enabled;
        foreach (string name in settings.ScriptNames)
        {
            ScriptEntry script = new ScriptEntry(name);
            grid.Rows.Add(name, script.GetScriptSql(), script.RunsScript(), script.IsExternal());
        }
        grid.Columns[1].FillWeight = 300;
        AddControls(grid, enabledCheckBox);
    }

    protected override void Save()
    {
        RunCustomScriptSettings settings = RunCustomScriptSettings.Default;
        settings.Enabled = enabledCheckBox.Checked;
        settings.ScriptNames = new StringCollection();
        settings.ScriptSQL = new StringCollection();
        settings.RunScript = new StringCollection();
        settings.External = new StringCollection();
        settings.ScriptNodes = new StringCollection();
        settings.ScriptPosition = new StringCollection();
        foreach (DataGridViewRow row in grid.Rows)
        {
            if (string.IsNullOrEmpty((string)row.Cells[0].Value))
                continue;
            settings.ScriptNames.Add((string)row.Cells[0].Value);
            settings.ScriptSQL.Add((string)row.Cells[1].Value ?? "");
            settings.RunScript.Add(true.Equals(row.Cells[2].Value).ToString());
            settings.External.Add(true.Equals(row.Cells[3].Value).ToString());
            settings.ScriptNodes.Add("0");
            settings.ScriptPosition.Add(settings.ScriptNames.Count.ToString());
        }
        settings.Save();
    }
}
