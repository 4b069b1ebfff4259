using System.Configuration;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using SSMSToolsPackFeatures.Licensing;
using SSMSToolsPackFeatures.Search;
using Xunit;

public class FrameworkTests
{
    private class LicensingPackage : PackageBase
    {
        public override ApplicationSettingsBase Settings => LicensingSettings.Instance();
    }

    [Fact]
    public void PlaceholdersAnswerFromTheIdAlone()
    {
        Assert.Equal("s24614", ResourceStrings.GetString(24614));
        Assert.Equal(354, EmbeddedResourceReader.GetIntValue(354));
        Assert.Equal(27L, EmbeddedResourceReader.GetLongValue(27));
        Assert.Equal(5.0, EmbeddedResourceReader.GetDoubleValue(5));
        Assert.Equal(3f, EmbeddedResourceReader.GetFloatValue(3));
    }

    [Fact]
    public void SavedSettingsReadBackTheirTextDefaultsAndTheListsChangedInPlace()
    {
        var settings = SearchTabPageSettings.GetDefault();
        settings.SearchItems.Clear();
        settings.SearchItems.Add("Alpha");
        settings.SearchItems.Add("Beta");
        try
        {
            settings.Save();
            settings.Reload();

            Assert.Equal("Ctrl+Alt+K", settings.RunSearchShortCut);
            Assert.Equal(new[] { "Alpha", "Beta" }, settings.SearchItems.Cast<string>());
        }
        finally
        {
            settings.SearchItems.Clear();
            settings.Save();
        }
    }

    [Fact]
    public void SettingsWrittenToXmlReadBackTheSame()
    {
        var package = new LicensingPackage();
        package.Settings["ShowAtStartup"] = false;
        package.Settings["LicenseExpiredLastShown"] = 637000000000L;

        var text = new StringWriter();
        using (var writer = new XmlTextWriter(text))
        {
            writer.WriteStartElement("Settings");
            package.ExportToXml(writer);
            writer.WriteEndElement();
        }

        package.Settings["ShowAtStartup"] = true;
        package.Settings["LicenseExpiredLastShown"] = 0L;
        var doc = new XmlDocument();
        doc.LoadXml(text.ToString());
        package.ImportFromXml(doc);

        Assert.Equal(false, package.Settings["ShowAtStartup"]);
        Assert.Equal(637000000000L, package.Settings["LicenseExpiredLastShown"]);
    }
}
