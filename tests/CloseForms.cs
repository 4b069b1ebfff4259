using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using SSMSToolsPackFeatures.General;
using Studio;
using Xunit.Sdk;

[assembly: CloseForms]

/// <summary>Every test ends with the windows it opened closed, the studio's main window last, which shuts the
/// studio's add-in down (its timers stop, its queued history is written), so that none is left for the next test to find.
/// Its studios start without the start-up update check, which waits for the studio's first idle moment, that a test's
/// studio seldom reaches, and would then run in a later test; the tests of that check turn it on.</summary>
internal sealed class CloseFormsAttribute : BeforeAfterTestAttribute
{
    public override void Before(MethodInfo methodUnderTest) => GeneralSettings.GetInstance().CheckForUpdatesAtStartup = false;

    public override void After(MethodInfo methodUnderTest)
    {
        foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            form.Close();
        CloseStudio();
    }

    /// <summary>Closes the main window of the studio started last, as a test that starts another studio does first.</summary>
    internal static void CloseStudio() => (StudioServices.Current as StudioHost)?.MainForm.Close();
}
