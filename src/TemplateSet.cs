using System;
using System.Xml.Linq;

public class TemplateSet
{
    public string TemplateName { get; set; }

    public DateTime CreatedOn { get; private set; }

    public GeneratorSettings Select { get; set; }

    public TemplateSettings Insert { get; set; }

    public UpdateTemplateSettings Update { get; set; }

    public SprocTemplateOptions Delete { get; set; }

    /// <summary>
    /// This flag is neither written by ToXml nor read by FromXml, so it does not survive a round
    /// trip.
    /// </summary>
    public bool ToBeDeleted { get; set; }

    /// <summary>
    /// Each new set gets a fresh GUID string as its name and the current local time as its creation
    /// stamp; FromXml overwrites both.
    /// </summary>
    public TemplateSet()
    {
        this.TemplateName = Guid.NewGuid().ToString();
        this.CreatedOn = DateTime.Now;

        // ToXml calls ToXml on all four children, so setting any of these properties to null makes
        // ToXml throw.
        this.Select = new GeneratorSettings();
        this.Insert = new TemplateSettings();
        this.Update = new UpdateTemplateSettings();
        this.Delete = new SprocTemplateOptions();
    }

    #region Toolset

    public XElement ToXml()
    {
        // Name and CreatedOn become attributes, followed by the child elements in Select, Insert,
        // Update, Delete order.
        return new XElement(
                        "SqlFormattingTemplateItem",
                        new XAttribute("Name", TemplateName),
                        new XAttribute("CreatedOn", CreatedOn),
                        this.Select.ToXml(),
                        this.Insert.ToXml(),
                        this.Update.ToXml(),
                        this.Delete.ToXml());
    }

    public void FromXml(XElement element)
    {
        // A missing Name attribute yields null through the null-conditional access and is replaced
        // by a new GUID.
        string name = element.Attribute("Name")?.Value;
        if (name == null)
        {
            name = Guid.NewGuid().ToString();
        }
        this.TemplateName = name;
        // TryParse returns false on a null or unparseable value, so CreatedOn falls back to the
        // current time.
        bool isParsed = DateTime.TryParse(element.Attribute("CreatedOn")?.Value, out DateTime createdOn);
        this.CreatedOn = isParsed ? createdOn : DateTime.Now;

        // Child settings objects are reused, not replaced, so FromXml expects the constructor to
        // have created them. Each child is found under the element name its ToXml writes.
        this.Select.LoadFromXml(element.Element("settings"));
        this.Update.LoadFromXml(element.Element("SqlHelper"));
        this.Insert.LoadFromXml(element.Element(ResourceStrings.GetString(68648)));
        this.Delete.LoadFromXml(element.Element("XmlOptions"));
    }

    #endregion
}
