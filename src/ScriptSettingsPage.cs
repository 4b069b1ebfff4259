/*
 * Puts custom-script commands on a host menu and opens a chosen script in a new query window.
 * AddMenuCommand creates the popup and its settings command and keeps the popup bar;
 * RefreshFeatureConfig then puts one button per saved script name on that bar, so AddMenuCommand
 * has to run first. A click goes through RunCustomSqlExecution, which checks the feature switch
 * and the selection, fills in each entry of the static Tokens list, and hands the text to Execute.
 * Tokens is filled by FillTokens, which must run before any script does, or the foreach over it
 * throws on null.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.RunCustomScript;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class ScriptSettingsPage : PackageBase
{
    internal ReplacementTextsProvider replacementTexts;
    /// <summary>
    /// Static, so every instance shares one list; it stays null until FillTokens assigns it.
    /// </summary>
    internal static List<TokenDefinition> Tokens;
    private CommandBar scriptsBar;
    /// <summary>
    /// Holds one control per script slot in creation order, so control i shows script name i;
    /// controls are hidden, never removed.
    /// </summary>
    private readonly List<CommandBarControl> scriptControls = new List<CommandBarControl>();

    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return RunCustomScriptSettings.Default; }
    }

    internal class TokenDefinition
    {
        private string replaceWhat;
        private string replaceForWhat;
        private ValueProvider replaceWhatFunction;

        public TokenDefinition(string replaceWhat, string replaceForWhat, ValueProvider replaceWhatFunction)
        {
            this.replaceWhat = replaceWhat;
            this.replaceForWhat = replaceForWhat;
            if (replaceWhatFunction != null)
            {
                this.replaceWhatFunction = replaceWhatFunction;
            }
        }

        public string Evaluate()
        {
            if (this.replaceWhatFunction == null)
            {
                // A token built without a provider expands to its fixed replacement text.
                return this.replaceForWhat;
            }
            else
            {
                // The provider is called on every Evaluate, so the value reflects the selection or
                // connection at the time the script runs.
                return this.replaceWhatFunction();
            }
        }

        public string Name()
        {
            return replaceWhat;
        }

        public string Template()
        {
            return replaceForWhat;
        }

        public delegate string ValueProvider();
    }

    private void RunCustomSqlExecution(string scriptId)
    {
        ScriptEntry runCustomScript = new ScriptEntry(scriptId);

        // When the feature is off, or the script works on a selection and nothing is selected, the
        // user gets a message and no script is built or executed.
        if (!RunCustomScriptSettings.Default.Enabled || (runCustomScript.IsExternal() && SelectedText() == ""))
        {
            MessageBox.Show(ActiveDocumentLocator.MainWindow,
                SSMSToolsPackShared.SSMSToolsFeature.NOTHING_SELECTED_MSGBOX_MESSAGE,
                "Sorry...",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return;
        }

        // Must come before Execute, which reads the script text that this step rewrites.
        SubstituteCustomReplacements(runCustomScript);
        Execute(runCustomScript);
    }

    private void SubstituteCustomReplacements(ScriptEntry scriptInfo)
    {
        foreach (TokenDefinition customReplacement in Tokens)
        {
            string replaceForWhat = customReplacement.Evaluate();
            // For the one token picked by this resource string, one resource text inside its value
            // is swapped for another before it is inserted.
            if (customReplacement.Name() == ResourceStrings.GetString(57409))
            {
                replaceForWhat = replaceForWhat.Replace(ResourceStrings.GetString(57464), ResourceStrings.GetString(57446));
            }
            // Replace swaps every occurrence, and tokens apply in list order, so a selection
            // containing "$(Database)" is itself expanded by the later database token.
            scriptInfo.SetScriptSql(scriptInfo.GetScriptSql().Replace(customReplacement.Name(), replaceForWhat));
        }
    }

    // The tokens a script can hold: the text selected in the query window, and the database and
    // server of its connection. They are read when a script runs.
    internal void FillTokens()
    {
        Tokens = new List<TokenDefinition>
        {
            new TokenDefinition("$(Selection)", "The text selected in the query window", SelectedText),
            new TokenDefinition("$(Database)", "The database of the query window", () => UIConnectionInfoUtil.GetDatabaseName(base.Host.Connection.CurrentConnectionInfo)),
            new TokenDefinition("$(Server)", "The server of the query window", () => base.Host.Connection.CurrentConnectionInfo?.ServerName)
        };
    }

    private string SelectedText()
    {
        TextDocument document = ActiveDocumentLocator.GetTextDocument(base.Host.Dte.ActiveWindow);
        // With no text document in the active window the result is an empty string, which
        // RunCustomSqlExecution treats as nothing selected.
        return document == null ? "" : document.Selection.Text;
    }

    // Opens a query window on the active window's connection with the script, its replacement texts
    // filled in, and runs it when the script says so.
    private void Execute(ScriptEntry script)
    {
        UIConnectionInfo connection = base.Host.Connection.CurrentConnectionInfo;
        // The editor text gets the configured replacement texts, worked out against the same
        // connection the window opens on.
        base.Host.QueryEditor.Open(connection, "", replacementTexts.ReplaceText(script.GetScriptSql(), connection));
        if (script.RunsScript())
            base.Host.Dte.ExecuteCommand("Query.Execute", "");
    }

    // One command per saved script under the package's popup, each running the script saved at its
    // place; commands beyond the saved scripts are hidden.
    public override void RefreshFeatureConfig()
    {
        var names = RunCustomScriptSettings.Default.ScriptNames;
        // Starts at the current control count so only new slots get commands: with 3 controls and
        // 5 names, commands RunCustomScript4 and RunCustomScript5 are created.
        for (int i = scriptControls.Count; i < names.Count; i++)
        {
            // A per-iteration copy is needed because a for-loop variable is shared by every
            // closure; the handler looks up the name by index at click time, so a renamed slot
            // runs the current name.
            int index = i;
            CommandControl command = base.Host.Menus.Builder.AddCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "RunCustomScript" + (i + 1), names[i], names[i], 0, "");
            command.AddClickHandler(() => { RunCustomSqlExecution(RunCustomScriptSettings.Default.ScriptNames[index]); return true; });
            // scriptsBar is only set by AddMenuCommand, and only when a menu bar exists.
            scriptControls.Add(command.AddToCommandBar(scriptsBar));
        }
        for (int i = 0; i < scriptControls.Count; i++)
        {
            // If the names drop from 5 to 2, controls 3 to 5 are hidden with empty captions, and a
            // later growth back to 5 reuses them.
            scriptControls[i].Visible = i < names.Count;
            scriptControls[i].Caption = i < names.Count ? names[i] : "";
        }
    }

    internal void AddMenuCommand()
    {
        if (base.Host.Menus.MenuBar != null)
        {
            CommandBar commandBar = base.Host.Menus.Builder.GetPopup(base.Host.Menus.MenuBar, ResourceStrings.GetString(57445)).CommandBar;
            CommandControl command = base.Host.Menus.Builder.AddCommand(
                EnvDTE80.vsCommandControlType.vsCommandControlTypeButton,
                ResourceStrings.GetString(57488),
                ResourceStrings.GetString(57483),
                ResourceStrings.GetString(57535),
                EmbeddedResourceReader.GetIntValue(39),
                "");
            command.AddToCommandBar(commandBar);
            command.AddClickHandler(new CommandControl.ClickHandler(this.EditSettings));
            // Kept so RefreshFeatureConfig can add script commands to this same popup.
            scriptsBar = commandBar;
        }
    }

    private bool EditSettings()
    {
        using (SettingsDialog settingsForm = new SettingsDialog(replacementTexts))
        {
            settingsForm.ShowDialog();
            // Runs after the dialog closes, so scripts added, removed or renamed there show up in
            // the menu.
            this.RefreshFeatureConfig();
        }
        return true;
    }
}
