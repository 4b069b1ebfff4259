/*
 * Holds one custom script's settings: its name, SQL text, run flag, external flag, node number and
 * position. The constructor looks up the caption in the parallel string lists of
 * RunCustomScriptSettings.Default and copies the entries at that index. If the caption is not
 * found, or any required list is too short, the defaults stay: title is the caption, the query is
 * empty, execute is true, external is false, and node and position are 0. The getters and setters
 * change only these in-memory fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SSMSToolsPackFeatures.RunCustomScript;

[ComVisible(false)]
internal sealed class ScriptEntry
{
    private string title;

    private string query;

    private bool external;

    private bool execute;

    private long node;

    private int position;

    public ScriptEntry(string caption)
    {
        title = string.Empty;
        query = string.Empty;
        execute = true;
        title = caption;
        // IndexOf gives -1 for an unknown caption, which LoadSettings treats as out of range.
        LoadSettings(RunCustomScriptSettings.Default.ScriptNames.IndexOf(caption));
    }

    private void LoadSettings(int index)
    {
        // The five lists are read at the same index. ScriptPosition is not checked here because it
        // is extended below when it is short.
        if (index < 0 || RunCustomScriptSettings.Default.ScriptNames.Count <= index
            || RunCustomScriptSettings.Default.RunScript.Count <= index
            || RunCustomScriptSettings.Default.External.Count <= index
            || RunCustomScriptSettings.Default.ScriptNodes.Count <= index
            || RunCustomScriptSettings.Default.ScriptSQL.Count <= index)
        {
            return;
        }
        title = RunCustomScriptSettings.Default.ScriptNames[index];
        // A flag that does not parse falls back to a fixed default: execute true, external false,
        // node 0.
        if (!bool.TryParse(RunCustomScriptSettings.Default.RunScript[index], out bool tempExecute))
        {
            execute = true;
        }
        else
        {
            execute = tempExecute;
        }
        if (!bool.TryParse(RunCustomScriptSettings.Default.External[index], out bool tempExternal))
        {
            external = false;
        }
        else
        {
            external = tempExternal;
        }
        if (!long.TryParse(RunCustomScriptSettings.Default.ScriptNodes[index], out long tempnode))
        {
            node = 0;
        }
        else
        {
            node = tempnode;
        }

        query = RunCustomScriptSettings.Default.ScriptSQL[index];

        // A short position list gets one new entry, one above the current maximum. Entries that do
        // not parse count as 0, so existing "1" and "3" give an appended "4".
        if (index >= RunCustomScriptSettings.Default.ScriptPosition.Count)
        {
            List<int> currentPositions = RunCustomScriptSettings.Default.ScriptPosition
                .OfType<string>()
                .Select(p =>
                {
                    int value;
                    int.TryParse(p, out value);
                    return value;
                })
                .ToList();
            int maxPosition = 0;
            if (currentPositions.Count > 0)
            {
                maxPosition = currentPositions.Max();
            }
            RunCustomScriptSettings.Default.ScriptPosition.Add((maxPosition + 1).ToString());
        }

        // A position that does not parse becomes 1.
        if (!int.TryParse(RunCustomScriptSettings.Default.ScriptPosition[index], out int currentpos))
        {
            position = 1;
        }
        else
        {
            position = currentpos;
        }
    }

    public string GetScriptName()
    {
        return title;
    }

    public void SetScriptName(string value)
    {
        title = value;
    }

    public bool IsExternal()
    {
        return external;
    }

    public void SetExternal(bool value)
    {
        external = value;
    }

    public bool RunsScript()
    {
        return execute;
    }

    public void SetRunsScript(bool value)
    {
        execute = value;
    }

    /// <summary>
    /// The SQL is kept with a resource-defined marker in place of line breaks, and this getter
    /// turns each marker into Environment.NewLine. SetScriptSql stores its value unchanged.
    /// </summary>
    public string GetScriptSql()
    {
        return ExpandLineBreaks(query);
    }

    public void SetScriptSql(string value)
    {
        query = value;
    }

    public int GetPosition()
    {
        return position;
    }

    public void SetPosition(int value)
    {
        position = value;
    }

    private string ExpandLineBreaks(string text)
    {
        text = text.Replace(ResourceStrings.GetString(60659), Environment.NewLine);
        return text;
    }

    /// <summary>
    /// Returns the title, so any list that displays this object shows the script name.
    /// </summary>
    public override string ToString()
    {
        return title;
    }
}
