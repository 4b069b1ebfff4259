using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class SettingsGroup
{
    /// <summary>
    /// Shared instance with an empty title and description, created disabled.
    /// </summary>
    public static readonly SettingsGroup Instance = new SettingsGroup("", "", false);

    BindingList<ScriptFolder> _items;

    string _title;
    bool _enabled;
    string _description;

    public SettingsGroup(string title, string description, bool enabled)
    {
        SetTitle(title);
        _items = new BindingList<ScriptFolder>();
        SetDescription(description);
        SetEnabled(enabled);
    }

    public string GetTitle() => _title;

    void SetTitle(string value) => _title = value;

    public bool IsEnabled() => _enabled;

    public void SetEnabled(bool value) => _enabled = value;

    public string GetDescription() => _description;

    void SetDescription(string value) => _description = value;

    public void SetTitleAndDescription(string title, string description)
    {
        SetTitle(title);
        SetDescription(description);
    }

    public void AddItem(ScriptFolder item)
    {
        // Null items and items already in the list are ignored, so the list never gains
        // duplicates; Contains decides equality by the folder's own Equals.
        if (!(item is null) && !_items.Contains(item))
            _items.Add(item);
    }

    public void SortItems()
    {
        // Builds a new BindingList instead of reordering in place, so a list fetched earlier
        // through GetItems keeps the old order and misses later additions. OrderBy is stable, so
        // folders with equal positions keep their insertion order.
        _items = new BindingList<ScriptFolder>(_items.OrderBy(e => e.GetPosition()).ToList());
    }

    public ScriptFolder FindItem(INavigableItem item)
    {
        // Returns the first folder whose HasMatchingItem accepts the node, or null when none does.
        return _items.Where(value => value.HasMatchingItem(item)).FirstOrDefault();
    }

    public ScriptFolder FindItemByKey(string key)
    {
        return _items.Where(value => value.GetLabel() == key).FirstOrDefault();
    }

    public BindingList<ScriptFolder> GetItems() => _items;

    public void RemoveItem(ScriptFolder item)
    {
        if (!(item is null))
            _items.Remove(item);
    }

    public string ToXmlString()
    {
        // Title and description are escaped before being placed into the format string; the
        // enabled flag is written as True or False, which bool.Parse reads back.
        var xml = string.Format(ResourceStrings.GetString(49909),
            System.Security.SecurityElement.Escape(GetTitle()),
            System.Security.SecurityElement.Escape(GetDescription()),
            IsEnabled());

        foreach (var item in _items)
        {
            // Each folder's report is wrapped in an element named by the same resource string that
            // FromXml matches on.
            xml += "<" + ResourceStrings.GetString(49944) + ">" + item.BuildReport() + "</" + ResourceStrings.GetString(49944) + ">";
        }

        return xml + ResourceStrings.GetString(49943);
    }

    public static SettingsGroup FromXml(string xml)
    {
        var document = XDocument.Parse(xml);

        // A missing attribute makes .Value throw, while a blank title returns null instead of a
        // group.
        var title = document.Root.Attribute(ResourceStrings.GetString(49936)).Value;

        if (string.IsNullOrWhiteSpace(title))
            return null;

        var description = document.Root.Attribute(ResourceStrings.GetString(49951)).Value;

        if (string.IsNullOrWhiteSpace(description))
            return null;

        // Any text other than true or false, in any letter case, makes bool.Parse throw.
        var enabled = bool.Parse(document.Root
            .Attribute(ResourceStrings.GetString(49949)).Value);

        var group = new SettingsGroup(title, description, enabled);

        foreach (var element in document.Root.Elements())
        {
            // Only direct children with the item name are read; AddItem then drops null results
            // and duplicates.
            if (element.Name == ResourceStrings.GetString(49944))
            {
                var item = ScriptFolder.Parse(element);
                group.AddItem(item);
            }
        }

        return group;
    }
}
