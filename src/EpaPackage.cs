/*
 * Adds a setup command to the toolbar and menu bar. When a window is active, it also adds a
 * "Missing Indexes" command and the setup command to the menu that holds "New Query". Both
 * commands lead to CheckSqlEpaSetup, directly or through a dialog, which shows a message when the
 * settings are disabled and otherwise runs whatever Context returns. Each created window holding a
 * ShowPlanControl has its nodes passed, with one shared rule runner, to a ShowPlanNodeMapper.
 */
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using SSMSToolsPackFeatures.SqlEPA;

[ComVisible(false)]
public partial class EpaPackage : PackageBase
{
    /// <summary>
    /// Created on the first plan window and reused for every later one, so all plans share a single
    /// instance.
    /// </summary>
    private RuleRunner mRuleRunner;

    [ExceptionHandlingAspect]
    static EpaPackage()
    {
        // Runs once, before first use of the class, storing the setup check's name on the default
        // settings context.
        EPACustomSettings.GetDefault().Context["FunctionNeedsToBeCalledFrom"] = "CheckSqlEpaSetup";
    }

    public override ApplicationSettingsBase Settings
    {
        [ExceptionHandlingAspect]
        get { return EPACustomSettings.GetDefault(); }
    }

    [ExceptionHandlingAspect]
    internal void AddCommand()
    {
        CommandControl command;

        command = Host.Menus.Builder.AddStyledCommand(vsCommandControlType.vsCommandControlTypeButton, "SsmsToolsPack.SqlEPASetupButton", "&Setup SQl Index Analyzer", "Setup SQL Index Analyzer", 0, "", vsCommandStyle.vsCommandStyleText);

        command.AddToCommandBar(Host.Menus.Toolbar);
        // The menu-bar copy goes in at position 2 and is then disabled.
        command.InsertIntoCommandBar(Host.Menus.MenuBar, 2, true).Enabled = false;

        command.AddClickHandler(new CommandControl.ClickHandler(CheckSqlEpaSetup));

        //create a menu:
        if (Host.Dte.ActiveWindow != null)
        {
            // The setup button is added here too, so it sits in the same menu as the launch
            // command.
            var commandBar = Host.Menus.Builder.FindMenuWithButton(Host.Dte.ActiveWindow, "New Query").CommandBar;
            var launchCommand = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "SsmsToolsPack.SqlEPALaunchButton", "Missing Indexes", "Missing Indexes", 0, "");
            launchCommand.AddToCommandBar(commandBar);
            launchCommand.AddClickHandler(new CommandControl.ClickHandler(ShowSetupForm));

            command.AddToCommandBar(commandBar);
        }
    }

    /// <summary>
    /// A plan window opened: its plan is analysed, by one rule runner for all plans.
    /// </summary>
    [ExceptionHandlingAspect]
    internal void OnWindowCreated(Window window)
    {
        ShowPlanControl plan = window.Object as ShowPlanControl;
        // Windows whose object is not a plan control are ignored.
        if (plan == null)
            return;

        if (mRuleRunner == null)
            mRuleRunner = new ItemRouter();
        new ShowPlanNodeMapper().Show(mRuleRunner, plan, plan.Nodes);
    }

    [ExceptionHandlingAspect]
    private bool ShowSetupForm()
    {
        // The dialog gets the setup check as a click handler so it can start the check itself; it
        // is disposed once the modal dialog closes.
        using (var dialog = new MissingIndexesDialog(new CommandControl.ClickHandler(CheckSqlEpaSetup)))
        {
            dialog.ShowDialog();
        }
        return true;
    }

    /// <summary>
    /// checks SSMS/SSDT is setup correctly
    /// </summary>
    [ExceptionHandlingAspect]
    private bool CheckSqlEpaSetup()
    {
        if (!EPACustomSettings.GetDefault().Enabled)
        {
            MessageBox.Show(ActiveDocumentLocator.MainWindow, SqlEPAMessages.ENABLE_ERROR_MESSAGE, "Minimal Installed Index Engine Not Enabled", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        var setup = Context();
        // A null result still counts as success, with nothing to run.
        if (setup == null)
            return true;

        //run background setup 
        setup.Run();
        return true;
    }
}
