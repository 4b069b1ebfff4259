using System.Xml.Linq;
using SSMSToolsPackFeatures.OeCustomFolders;

abstract class CustomFolder
{
    public CustomFolder()
    {
        // Each instance gets a fresh GUID string, so two folders built from the same element still
        // have distinct ids; the private setter leaves the constructor as the only place it is set
        // here.
        Id = System.Guid.NewGuid().ToString();
    }

    public virtual string Id { get; private set; }
    public virtual string Caption { get; private set; }

    public bool ToBeDeleted { get; set; }

    public static CustomFolder FromElement(XElement element)
    {
        CustomFolder condition = null;
        // The type attribute picks which subclass is built, and a value matching neither branch
        // returns null for the caller to handle.
        var type = element.Attribute(ResourceStrings.GetString(49995)).Value;

        if (type == ResourceStrings.GetString(49993))
        {
            // Enum.Parse throws if the attribute text is not a ConditionTypeEnum member name.
            var conditionType = System.Enum.Parse(typeof(ConditionTypeEnum), element.Attribute(ResourceStrings.GetString(50036)).Value);
            var value = element.Attribute(ResourceStrings.GetString(50035)).Value;
            condition = new FolderCondition((ConditionTypeEnum)conditionType, value);
        }
        else if (type == ResourceStrings.GetString(50046))
        {
            var name = element.Attribute(ResourceStrings.GetString(50045)).Value;
            var filter = element.Attribute(ResourceStrings.GetString(50040)).Value;
            condition = new NameValueSetting(name, filter);
        }

        return condition;
    }

    public virtual string Tag()
    {
        return "";
    }

    public virtual bool Matches(Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INavigableItem item, bool included)
    {
        // The base version matches no item, so a subclass must override it for any match.
        return false;
    }

    public string Describe()
    {
        return Caption;
    }
}
