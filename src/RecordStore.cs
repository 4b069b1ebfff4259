using System.ComponentModel;
using System.Xml.Linq;

/// <summary> Handles a collection of TemplateSet classes. <br />
/// </summary>
public class RecordStore
{
    private BindingList<TemplateSet> _items;
    /// <summary>
    /// Gets or sets Items. <br />
    /// </summary>
    public BindingList<TemplateSet> Items
    {
        get { return _items; }
        set { _items = value; }
    }

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    public RecordStore()
    {
        _items = new BindingList<TemplateSet>();
    }

    /// <summary>Parse an XDocument to populate the given editor item.<br />
    /// </summary>
    /// <param name="doc"></param>
    public void LoadXml(XDocument doc)
    {
        TemplateSet tmpTemplateSet;

        // Only direct children of the root named "SqlFormattingTemplateItem", as TemplateSet writes
        // them, become entries; other elements are ignored. Entries are appended, so loading twice
        // without clearing duplicates them.
        foreach (XElement tmpChildNode in doc.Root.Elements("SqlFormattingTemplateItem"))
        {
            tmpTemplateSet = new TemplateSet();

            tmpTemplateSet.FromXml(tmpChildNode);

            Items.Add(tmpTemplateSet);
        }
    }

    /// <summary> Generate and Return an XMLDocument based on the given Items data.<br />
    /// </summary>
    /// <returns>the XML Document (for the current class)</returns>
    public XDocument ToXml()
    {
        // The root is named "root", not matched to LoadXml, which reads whatever root it finds.
        XElement rootNode = new XElement("root");
        XElement currentNode;
        XDocument tmpDocument = new XDocument(rootNode);

        foreach (TemplateSet tmpTemplateSet in Items)
        {
            // Entries flagged ToBeDeleted stay in Items but are left out of the output, so a save
            // then reload drops them.
            if (!tmpTemplateSet.ToBeDeleted)
            {
                currentNode = tmpTemplateSet.ToXml();
                rootNode.Add(currentNode);
            }
        }

        return tmpDocument;
    }
}
