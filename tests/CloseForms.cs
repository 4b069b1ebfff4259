using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit.Sdk;

[assembly: CloseForms]

/// <summary>Every test ends with the windows it opened closed, so that none is left for the next test to find.</summary>
internal sealed class CloseFormsAttribute : BeforeAfterTestAttribute
{
    public override void After(MethodInfo methodUnderTest)
    {
        foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            form.Close();
    }
}
