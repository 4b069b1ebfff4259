using System.Xml.Linq;
using SSMSToolsPackFeatures.OeCustomFolders;

abstract class CustomFolder
{
    public CustomFolder()
    {
        // Every instance gets a fresh id, including one rebuilt from XML, so ids do not survive a
        // reload.
        Id = System.Guid.NewGuid().ToString();
    }

    public virtual string Id { get; private set; }
    public virtual string Caption { get; private set; }

    public bool ToBeDeleted { get; set; }

    /// <summary>
    /// Returns null when the type attribute matches neither known kind. A missing attribute makes
    /// .Value throw NullReferenceException, and an unknown condition name makes Enum.Parse throw.
    /// </summary>
    public static CustomFolder FromElement(XElement xEl)
    {
        CustomFolder conditionType = null;
        var type = xEl.Attribute(ResourceStrings.GetString(49995)).Value;

        if (type == ResourceStrings.GetString(49993))
        {
            var cType = System.Enum.Parse(typeof(ConditionTypeEnum), xEl.Attribute(ResourceStrings.GetString(50036)).Value);
            var value = xEl.Attribute(ResourceStrings.GetString(50035)).Value;
            conditionType = new FolderCondition((ConditionTypeEnum)cType, value);
        }
        else if (type == ResourceStrings.GetString(50046))
        {
            var name = xEl.Attribute(ResourceStrings.GetString(50045)).Value;
            var filter = xEl.Attribute(ResourceStrings.GetString(50040)).Value;
            conditionType = new NameValueSetting(name, filter);
        }

        return conditionType;
    }

    public virtual string Tag()
    {
        return "";
    }

    public virtual bool Matches(Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INavigableItem ni, bool included)
    {
        return false;
    }

    public string Describe()
    {
        // Caption is never set in this class, so this returns null unless a subclass overrides
        // Caption.
        return Caption;
    }
}
