using System.Configuration;

/// <summary>
/// The base of the add-in's settings classes. Mono's settings provider saves a text value still at
/// its default as empty, and a list changed in place as empty; set again, each value is saved as
/// itself.
/// </summary>
internal abstract class AddinSettingsBase : ApplicationSettingsBase
{
    public override void Save()
    {
        foreach (SettingsPropertyValue value in PropertyValues)
            value.PropertyValue = value.PropertyValue;
        base.Save();
    }
}
