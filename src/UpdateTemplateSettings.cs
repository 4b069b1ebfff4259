/*
 * Holds five template options (prefix, suffix, template text and two flags) and copies them
 * between an XML element, form controls and its own properties. ToXml writes each value as a named
 * child of a "SqlHelper" element, and LoadFromXml reads the children back by those same names, so
 * the two must keep matching names.
 */
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;

public class UpdateTemplateSettings
{
    private string prefix = "";
    private string suffix = "";
    private string template = "";
    private bool returnRow;      
    private bool createSproc;

    public string Prefix
    {
        get { return prefix; }
        set { prefix = value; }
    }

    public string Suffix
    {
        get { return suffix; }
        set { suffix = value; }
    }

    public string Template
    {
        get { return template; }
        set { template = value; }
    }

    public bool ReturnRow
    {
        get { return returnRow; }
        set { returnRow = value; }
    }


    public bool CreateSproc
    {
        get { return createSproc; }
        set { createSproc = value; }
    }

    /// <summary>
    /// Returns the settings as an XElement to be serialized
    /// </summary>
    /// <returns></returns>
    public XElement ToXml()
    {
        // Boolean values are written as "true" or "false", which bool.Parse in LoadFromXml reads
        // back.
        return new XElement("SqlHelper",
            new XElement("Prefix",this.Prefix),
            new XElement("Suffix", this.Suffix),
            new XElement("CreateSproc", this.CreateSproc),
            new XElement("Template", this.Template),
            new XElement("ReturnRow", this.ReturnRow)
        );
    }

    /// <summary>
    /// Loads an XElement into the settings
    /// </summary>
    /// <param name="loadFrom"></param>
    public void LoadFromXml(XElement loadFrom)
    {
        // A missing child makes Element return null, so reading Value throws. Non-boolean text
        // makes bool.Parse throw. Properties set before the failing line keep their new values.
        this.Prefix = loadFrom.Element("Prefix").Value;
        this.ReturnRow = bool.Parse(loadFrom.Element("ReturnRow").Value);
        this.Suffix = loadFrom.Element("Suffix").Value;
        this.CreateSproc = bool.Parse(loadFrom.Element("CreateSproc").Value);
        this.Template = loadFrom.Element("Template").Value;
    }

    /// <summary>
    /// Reads the settings from form controls.
    /// </summary>
    /// <param name="prefixBox"></param>
    /// <param name="suffixBox"></param>
    /// <param name="templateBox"></param>
    /// <param name="returnRowBox"></param>
    /// <param name="createSprocBox"></param>
    public void LoadFromControls(TextBox prefixBox, TextBox suffixBox, RichTextBox templateBox, CheckBox returnRowBox, CheckBox createSprocBox)
    {

        this.Prefix = prefixBox.Text;

        // Only the plain text of the rich text box is stored; its formatting is dropped.
        this.Template = templateBox.Text;

        this.CreateSproc = createSprocBox.Checked;

        this.Suffix = suffixBox.Text;

        this.ReturnRow = returnRowBox.Checked;

    }
}
