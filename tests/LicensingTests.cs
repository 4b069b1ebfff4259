using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Studio;
using Xunit;
using static GeneralPackageTests;

public class LicensingTests
{
    private static readonly string KeyFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Addin", "License.key");

    private static LicensePackage Licensing => AddinHost.Current.RegisteredFeatures.OfType<LicensePackage>().Single();

    /// <summary>Starts the studio with a key file that is no licence, and gives what the start traced.</summary>
    private static (StudioHost, string) StartWithKeyFile()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(KeyFile));
        File.WriteAllText(KeyFile, "<licence>not a key</licence>");
        var trace = new StringWriter();
        var listener = new TextWriterTraceListener(trace);
        Trace.Listeners.Add(listener);
        try { return (StudioHost.Start(), trace.ToString()); }
        finally { Trace.Listeners.Remove(listener); }
    }

    /// <summary>Shows the expiry notice as the start-up check does, 5 days before 20 December; the answer closes it.</summary>
    private static DialogResult ShowNotice(Action<Form> answer, params Action<Form>[] more)
    {
        StudioHost.Start();
        using (var notice = new ConfirmDialog(5, 20, 12, Licensing))
        {
            DialogResult result = DialogResult.None;
            Answering(() => result = notice.ShowDialog(), new[] { answer }.Concat(more).ToArray());
            return result;
        }
    }

    [Fact]
    public void ActivationSendsTheEnteredKeyToTheLicenceServerWhichRefusesIt()
    {
        var studio = StudioHost.Start();
        string message = null;
        bool stayedOpen = false;
        Answering(() => StartTests.MenuItem(studio, "s54753", "s54788").PerformClick(), form =>
        {
            Find<TextBox>(form).Text = "AAAA-BBBB-CCCC\r\nDDDD-EEEE";
            ButtonOf(form, "Activate").PerformClick();
            stayedOpen = form.Visible;
            form.Close();
        }, box => { message = TextOf(box); box.Close(); });
        Assert.Equal("The licence server localhost refused the request.", message);
        Assert.True(stayedOpen);
        Assert.Null(Licensing.GetMetadata());
    }

    [Fact]
    public void StartUpHasTheLicenceMachineryCheckTheKeyFileAndRunsUnlicensedWhenItIsRefused()
    {
        try
        {
            var (studio, trace) = StartWithKeyFile();
            Assert.Contains("refused the request", trace);
            Assert.Null(Licensing.GetMetadata());
            Assert.NotNull(StartTests.MenuItem(studio, "s54753", "s54788"));
        }
        finally
        {
            File.Delete(KeyFile);
        }
    }

    [Fact]
    public void DeletingTheKeyDeletesTheKeyFileAndReportsTheRefusedLookupOfTheProduct()
    {
        var (studio, _) = StartWithKeyFile();
        string message = null;
        Answering(() => StartTests.MenuItem(studio, "s54753", "s54788").PerformClick(), form =>
        {
            ButtonOf(form, "Delete key").PerformClick();
            form.Close();
        }, box => { message = TextOf(box); box.Close(); });
        Assert.False(File.Exists(KeyFile));
        Assert.Equal(string.Join(Environment.NewLine, "s54574", "s54601", "s54675s54741localhost", "s54750"), message);
    }

    [Fact]
    public void NoticeShowsTheDaysLeftAndTheExpiryDateAndOkClosesIt()
    {
        string days = null, date = null;
        var result = ShowNotice(notice =>
        {
            days = notice.Controls.Find("ExpInfo", true).Single().Text;
            date = notice.Controls.Find("TextPart1", true).Single().Text;
            ((Button)notice.Controls.Find("DownloadButton", true).Single()).PerformClick();
        });
        Assert.Equal("The app will stop working in 5 days.", days);
        Assert.Equal("Your license expires on 20.12.", date);
        Assert.Equal(DialogResult.Cancel, result);
    }

    [Fact]
    public void QuickAccessThatCannotOpenThePurchasePageGivesTheAddressToOpenByHand()
    {
        string message = null;
        var result = ShowNotice(notice => ((Button)notice.Controls.Find("CloseButton", true).Single()).PerformClick(),
            box => { message = TextOf(box); box.Close(); });
        Assert.Contains("Link is www.product-site.example", message);
        Assert.Equal(DialogResult.Abort, result);
    }
}
