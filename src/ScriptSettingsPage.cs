using System;

using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.RunCustomScript;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class ScriptSettingsPage : PackageBase
{
    private ReplacementTextsProvider replacementTexts;
    internal static List<TokenDefinition> Tokens;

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
                // A token built without a provider always expands to an empty string, so its name
                // is removed from the script.
                return "";
            }
            else
            {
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
        // When the feature is off, the user gets a message and no script is built or executed.
        if (!RunCustomScriptSettings.Default.Enabled)
        {
            MessageBox.Show(ActiveDocumentLocator.MainWindow,
                SSMSToolsPackShared.SSMSToolsFeature.NOTHING_SELECTED_MSGBOX_MESSAGE,
                "Sorry...",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return;
        }

        ScriptEntry runCustomScript = new ScriptEntry(scriptId);

        SubstituteCustomReplacements(runCustomScript);
        Execute(runCustomScript);
    }

    private void SubstituteCustomReplacements(ScriptEntry scriptInfo)
    {
        // Tokens is static and shared by all instances; it must be filled before a script runs,
        // since a null list throws here.
        foreach (TokenDefinition customReplacement in Tokens)
        {
            string replaceForWhat = customReplacement.Evaluate();
            // Only the token whose name matches this resource string gets an extra rewrite of its
            // value before substitution; every other token's value is inserted as evaluated.
            if (customReplacement.Name() == ResourceStrings.GetString(57409))
            {
                replaceForWhat = replaceForWhat.Replace(ResourceStrings.GetString(57464), ResourceStrings.GetString(57446));
            }
            // Tokens are applied in list order, each replacing every occurrence in the current
            // script text, so a value that itself contains a later token's name is replaced again
            // by that later pass.
            scriptInfo.SetScriptSql(scriptInfo.GetScriptSql().Replace(customReplacement.Name(), replaceForWhat));
        }
    }

    private void AddMenuCommand()
    {
        // Without a parent menu no command is added and the settings dialog can't be opened from
        // the menu.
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
        }
    }

    private bool EditSettings()
    {
        using (SettingsDialog settingsForm = new SettingsDialog(replacementTexts))
        {
            settingsForm.ShowDialog();
            // Settings are reloaded after the dialog closes, whichever button closed it.
            this.RefreshFeatureConfig();
        }
        return true;
    }
}
