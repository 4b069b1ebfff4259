using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;


using PostSharp.Aspects;

public class SprocTemplateOptions
{
    /// <summary>
    /// Strings start empty rather than null so ToXml writes empty elements; CreateSproc defaults to
    /// false.
    /// </summary>
    public SprocTemplateOptions()
    {
        _prefix = "";
        _suffix = "";
        _template = "";
    }

    // prefix element
    private string _prefix;
    public string Prefix
    {
        set { _prefix = value; }
        get { return _prefix; }
    }

    // suffix element
    private string _suffix;
    public string Suffix
    {
        set { _suffix = value; }
        get { return _suffix; }
    }

    // template element
    private string _template;
    public string Template
    {
        set { _template = value; }
        get { return _template; }
    }

    // createSproc element
    private bool _createSproc;
    public bool CreateSproc
    {
        set { _createSproc = value; }
        get { return _createSproc; }
    }
    

    // Translates this structure into the form
    // that can be used for a saved file.
    public XElement ToXml()
    {
        // Element names must match those read in LoadFromXml; a renamed element makes older saved
        // files fail to load.
        return
            new XElement("XmlOptions",
                new XElement("prefix", Prefix),
                new XElement("suffix", Suffix),
                new XElement("template", Template),
                new XElement("createSproc", CreateSproc)
            );
    }

    // Takes values from the saved XML and loads them
    // into this structure so they can be applied to the Form to edit 
    // options.
    public void LoadFromXml(XElement xmlOptions)
    {
        Prefix = xmlOptions.Element("prefix").Value;
        // bool.Parse accepts only "True" or "False" (any case, surrounding whitespace allowed),
        // matching what ToXml writes for createSproc; other text throws FormatException. A missing
        // element throws NullReferenceException here and on the other reads.
        CreateSproc = bool.Parse(xmlOptions.Element("createSproc").Value);
        Suffix = xmlOptions.Element("suffix").Value;
        Template = xmlOptions.Element("template").Value;
    }

    #region Function for the Form
    public void LoadFromControls(
        TextBox prefixControl,
        TextBox suffixControl,
        RichTextBox templateControl,
        CheckBox sprocCheck)
    {
        Prefix = prefixControl.Text;
        // Takes the RichTextBox plain text, so any formatting in the template is dropped.
        Template = templateControl.Text;
        CreateSproc = sprocCheck.Checked;
        Suffix = suffixControl.Text;
    }
    #endregion
}
