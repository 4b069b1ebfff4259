using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using SSMSToolsPackFeatures.NewQueryTemplate;
using SSMSToolsPackFeatures.SqlSnippet;
using Studio;
using Xunit;

public class SnippetTests
{
    /// <summary>
    /// The snippet settings read and write each value under a hidden key (read and write keys
    /// differ); the tests give those keys, placeholders here, values of their own.
    /// </summary>
    private static void HiddenKey(int id, object value)
    {
        var settings = SqlSnippetSettings.GetInstance();
        string name = ResourceStrings.GetString(id);
        if (settings.Properties[name] == null)
        {
            var property = new SettingsProperty(name) { PropertyType = value.GetType(), Provider = settings.Properties["SqlSnippets"].Provider,
                SerializeAs = value is StringCollection ? SettingsSerializeAs.Xml : SettingsSerializeAs.String };
            property.Attributes.Add(typeof(UserScopedSettingAttribute), new UserScopedSettingAttribute());
            settings.Properties.Add(property);
            settings.PropertyValues.Add(new SettingsPropertyValue(property));
        }
        settings[name] = value;
    }

    private static string Written => (string)SqlSnippetSettings.GetInstance()[ResourceStrings.GetString(20606)];

    private static StudioHost Start(params SettingEntry[] snippets)
    {
        NewQueryTemplateSettings.GetInstance().Enabled = false;
        NewQueryTemplateTests.SetReplacements(true, "{who}", "Ann", "False");
        HiddenKey(24454, true);
        HiddenKey(24502, 0);
        HiddenKey(20554, "<SnippetCollection Date=\"1\">" + string.Concat(snippets.Select(s => s.ToXml())) + "</SnippetCollection>");
        HiddenKey(20606, "");
        var studio = StudioHost.Start();
        studio.NewQuery();
        return studio;
    }

    private static void Type(StudioHost studio, string text)
    {
        studio.SetQueryText(text);
        studio.ActiveQueryWindow.Editor.Select(studio.ActiveQueryWindow.Editor.TextLength, 0);
    }

    private static void Click(StudioHost studio, string caption) =>
        studio.ContextMenu("SQL Files Editor Context").Items.OfType<ToolStripMenuItem>().Single(i => i.Text == caption).PerformClick();

    [Fact]
    public void ShortcutAndTabBecomeTheSnippetIndentedWithItsReplacementsAndItsDateIsUpdated()
    {
        var studio = Start(new SettingEntry("ssf", "SELECT *\\FROM t -- {who}", true), new SettingEntry("Upd", "UPDATE", false));
        var window = studio.ActiveQueryWindow;

        Type(studio, "BEGIN\r\n    SSF");
        Assert.True(window.TextView.PressKey(Keys.Tab));
        Assert.Equal("BEGIN\r\n    SELECT *\r\n    FROM t -- Ann", window.Editor.Text);
        Assert.NotEqual("", XDocument.Parse(Written).Root.Element("snippet").Element("datemodified").Value);

        Type(studio, "upd");
        Assert.False(window.TextView.PressKey(Keys.Tab));
        Assert.False(window.TextView.PressKey(Keys.Enter));
        Assert.Equal("upd", window.Editor.Text);
    }

    [Fact]
    public void AddSnippetCommandOpensTheEditorWithTheDocumentAndOkAddsItToTheStore()
    {
        var studio = Start(new SettingEntry("ssf", "SELECT *", true));
        Type(studio, "SELECT name\r\nFROM sys.tables");
        string title = null;
        Dialogs.When<SnippetDialog>(d =>
        {
            title = d.Text;
            Dialogs.Find<DataGridView>(d).CurrentRow.Cells[0].Value = "tabs";
            Dialogs.Click(d, "OK");
        });

        Click(studio, "クエリーテキストの変換");

        Assert.Equal("追加スニペット", title);
        var saved = XDocument.Parse(Written).Root.Elements("snippet").ToList();
        Assert.Equal(new[] { "ssf", "tabs" }, saved.Select(s => s.Element("shortcut").Value));
        Assert.Equal("SELECT name\r\nFROM sys.tables", saved[1].Element("text").Value.Replace("\r", "").Replace("\n", "\r\n"));
    }

    [Fact]
    public void OpenForSelectionShowsTheMatchingSnippetOrSaysThereIsNone()
    {
        var studio = Start(new SettingEntry("ssf", "SELECT *", true), new SettingEntry("cnt", "SELECT COUNT(*)", true));
        string caption = null, current = null;
        Dialogs.When<Form>(f => { caption = f.Text; f.Close(); });
        Type(studio, "no such snippet");
        studio.ActiveQueryWindow.Editor.SelectAll();
        Click(studio, "テキストにクエリーを挿入（下の行に挿入）");
        Assert.Equal("情報", caption);

        Dialogs.When<SnippetDialog>(d => { current = (string)Dialogs.Find<DataGridView>(d).CurrentRow.Cells[0].Value; d.Close(); });
        Type(studio, "SELECT COUNT(*)");
        studio.ActiveQueryWindow.Editor.SelectAll();
        Click(studio, "テキストにクエリーを挿入（下の行に挿入）");
        Assert.Equal("cnt", current);
    }

    [Fact]
    public void OldListsMigrateIntoTheStoreInTheFormTheLoaderReads()
    {
        HiddenKey(20554, "");
        HiddenKey(20606, "");
        var shortcuts = new StringCollection { "A", "B" };
        HiddenKey(24490, shortcuts);
        HiddenKey(20520, new StringCollection { "x\\y" });
        HiddenKey(24564, new StringCollection { "False" });

        new SnippetManager().SaveSnippetsToSettings();

        var saved = XDocument.Parse(Written).Root.Elements("snippet").ToList();
        Assert.Equal(new[] { "A", "B" }, saved.Select(s => s.Element("shortcut").Value));
        Assert.Equal(new[] { "x\\y", "" }, saved.Select(s => s.Element("text").Value));
        Assert.Equal(new[] { "False", "True" }, saved.Select(s => s.Element("ignorecase").Value));
        Assert.Empty(shortcuts);
    }

    [Fact]
    public void ImportedSettingsPutTheSnippetsOfTheFileInTheStoreInPlaceOfTheOldOnes()
    {
        HiddenKey(20554, "<SnippetCollection Date=\"1\">" + new SettingEntry("old", "SELECT 0", true).ToXml() + "</SnippetCollection>");
        HiddenKey(20606, "");
        HiddenKey(24490, new StringCollection());
        HiddenKey(20520, new StringCollection());
        HiddenKey(24564, new StringCollection());
        // A settings file whose snippets are in the old lists, its store empty.
        var doc = new XmlDocument();
        var section = doc.AppendChild(doc.CreateElement("Settings")).AppendChild(doc.CreateElement("SnippetManager"));
        void Setting(int id, string value) => section.AppendChild(doc.CreateElement(ResourceStrings.GetString(id))).InnerText = value;
        Setting(20554, "");
        Setting(24490, "<ArrayOfString><string>imp</string></ArrayOfString>");
        Setting(20520, "<ArrayOfString><string>SELECT 1</string></ArrayOfString>");
        Setting(24564, "<ArrayOfString><string>False</string></ArrayOfString>");

        new SnippetManager().ImportFromXml(doc);

        var saved = XDocument.Parse(Written).Root.Elements("snippet").ToList();
        Assert.Equal(new[] { "imp" }, saved.Select(s => s.Element("shortcut").Value));
        Assert.Equal(new[] { "SELECT 1" }, saved.Select(s => s.Element("text").Value));
    }
}
