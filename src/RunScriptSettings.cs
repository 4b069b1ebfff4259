/*
 * Exposes the settings singleton for running a script on multiple targets as the package's
 * settings, and adds a text-only toolbar button whose click calls Run.
 */
using System.Configuration;
using System.Runtime.InteropServices;
using EnvDTE80;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

[ComVisible(false)]
public partial class RunScriptSettings : PackageBase {
    static RunScriptSettings()
    {
        // Runs once before the type is first used, so this context entry is set before Settings
        // returns the singleton.
        RunScriptOnMultipleTargetsSettings.Instance().Context["AppName"] = "RunScriptOnMultipleTargetsSettings";
    }
    public override ApplicationSettingsBase Settings {
        get {
            return RunScriptOnMultipleTargetsSettings.Instance();
        }
    }

    internal void CreateToolbarButton() {
        if (ActiveDocumentLocator.MainWindow == null) {
            return;
        }

        CommandControl button = Host.Menus.Builder.AddStyledCommand(vsCommandControlType.vsCommandControlTypeButton, "RunScriptforId", "RscriptonMultipleTargets", "Run Script On Multiple Targets", 0, "", vsCommandStyle.vsCommandStyleText);
        button.AddClickHandler(new CommandControl.ClickHandler(Run));
        // Count + 1 puts the button after every control already on the toolbar.
        button.InsertIntoCommandBar(Host.Menus.Toolbar, Host.Menus.Toolbar.Controls.Count + 1, true);
    }
}
