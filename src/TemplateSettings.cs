/*
 * Carries five template options, three strings and two flags, between a WinForms form and an
 * XElement tree. ToXml wraps them as children of one element, while LoadFromXml and
 * LoadFromControls overwrite all five properties. Element names come from ResourceStrings by
 * numeric id on each call.
 */
using System.Xml.Linq;
using System.Windows.Forms;

public class TemplateSettings
{
    /// <summary>
    /// Text settings start as empty strings until assigned.
    /// </summary>
    private string prefix = "";
    public string Prefix 
    { 
        get => prefix;
        set => prefix = value;
    }

    private string suffix = "";
    public string Suffix 
    { 
        get => suffix;
        set => suffix = value;
    }

    private string template = "";
    public string Template 
    { 
        get => template;
        set => template = value;
    }

    private bool returnRow;
    public bool ReturnRow 
    { 
        get => returnRow;
        set => returnRow = value;
    }

    private bool createSproc;
    public bool CreateSproc 
    { 
        get => createSproc;
        set => createSproc = value;
    }

    public XElement ToXml()
    {
        // The flags are written in XML form, "true" or "false".
        return new XElement(ResourceStrings.GetString(68648), new XElement(ResourceStrings.GetString(68691), Prefix), new XElement(ResourceStrings.GetString(68698), Suffix), new XElement(ResourceStrings.GetString(68677), Template), new XElement(ResourceStrings.GetString(68682), ReturnRow), new XElement(ResourceStrings.GetString(68720), CreateSproc));
    }

    public void LoadFromXml(XElement element)
    {
        // A missing child makes Element return null, so reading Value throws.
        Prefix = element.Element(ResourceStrings.GetString(68708)).Value;
        // bool.Parse ignores case and outer whitespace; other text throws FormatException.
        ReturnRow = bool.Parse(element.Element(ResourceStrings.GetString(68719)).Value);
        CreateSproc = bool.Parse(element.Element(ResourceStrings.GetString(68757)).Value);
        Suffix = element.Element(ResourceStrings.GetString(68761)).Value;
        Template = element.Element(ResourceStrings.GetString(68736)).Value;
    }

    public void LoadFromControls(TextBox prefixBox, TextBox suffixBox, RichTextBox templateBox, CheckBox returnRowBox, CheckBox createSprocBox)
    {
        Prefix = prefixBox.Text;
        Suffix = suffixBox.Text;
        CreateSproc = createSprocBox.Checked;
        ReturnRow = returnRowBox.Checked;
        // Takes the RichTextBox plain text, without its formatting.
        Template = templateBox.Text;
    }
}
