/*
 * Holds five generator options and moves them between form controls and XML: LoadFromControls
 * fills them from the form, ToXml writes them as a settings element, and LoadFromXml reads such an
 * element back, finding children by name so their order doesn't matter.
 */
using System.Windows.Forms;
using System.Xml.Linq;

public class GeneratorSettings
{
    public string Prefix
    {
        get;
        set;
    }


    public string Suffix
    {
        get;
        set;
    }


    public string Template
    {
        get;
        set;
    }


    public bool AllDataIfNullInput
    {
        get;
        set;
    }


    public bool CreateSproc
    {
        get;
        set;
    }


    public XElement ToXml()
    {
        // Booleans are written as lowercase "true" or "false", which bool.Parse accepts, so this
        // output loads back unchanged.
        return new XElement("settings", new XElement("prefix", Prefix), new XElement("suffix", Suffix), new XElement("template", Template), new XElement("createsproc", CreateSproc), new XElement("alldataifnull", AllDataIfNullInput));
    }


    public void LoadFromXml(XElement settings)
    {
        // A missing child makes Element return null, so reading Value throws; any bool text other
        // than true or false makes bool.Parse throw.
        Prefix = settings.Element("prefix").Value;
        Suffix = settings.Element("suffix").Value;
        Template = settings.Element("template").Value;
        AllDataIfNullInput = bool.Parse(settings.Element("alldataifnull").Value);
        CreateSproc = bool.Parse(settings.Element("createsproc").Value);
    }


    public void LoadFromControls(TextBox txtFunctionPrefix, TextBox txtFunctionSuffix, RichTextBox txtQueryCode, CheckBox chkSpOutSelectedData, CheckBox chkSpOutCreateSp)
    {
        Prefix = txtFunctionPrefix.Text;
        Suffix = txtFunctionSuffix.Text;
        Template = txtQueryCode.Text;
        // The selected-data checkbox sets AllDataIfNullInput.
        AllDataIfNullInput = chkSpOutSelectedData.Checked;
        CreateSproc = chkSpOutCreateSp.Checked;
    }


    public GeneratorSettings()
    {
        Prefix = "";
        Suffix = "";
        Template = "";
    }
}
