using System;
using System.Configuration;
using System.IO;
using System.Xml;

/// <summary>
/// The base of every feature package. The start creates each package, hands it the host and
/// registers its commands; the general settings page exports and imports the settings of every
/// registered package through ExportToXml and ImportFromXml.
/// </summary>
public abstract class PackageBase
{
    public AddinHost Host { get; internal set; }

    /// <summary>The feature's settings singleton; null for a package without settings.</summary>
    public virtual ApplicationSettingsBase Settings
    {
        get { return null; }
    }

    /// <summary>Re-reads the settings into the feature's state after they changed.</summary>
    public virtual void RefreshFeatureConfig()
    {
    }

    /// <summary>Saves what the feature holds when the host closes.</summary>
    public virtual void SaveOnClose()
    {
    }

    protected static string CfgPath
    {
        get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Addin", "user.config"); }
    }

    /// <summary>Writes one element named after the package, holding one child per setting.</summary>
    public virtual void ExportToXml(XmlTextWriter writer)
    {
        if (Settings == null)
            return;

        writer.WriteStartElement(GetType().Name);
        foreach (SettingsProperty property in Settings.Properties)
        {
            object value = Settings[property.Name];
            writer.WriteElementString(property.Name, Settings.PropertyValues[property.Name].SerializedValue as string);
        }
        writer.WriteEndElement();
    }

    /// <summary>Reads the values that ExportToXml wrote for this package back into its settings.</summary>
    public virtual void ImportFromXml(XmlDocument doc)
    {
        XmlElement section = doc.DocumentElement?[GetType().Name];
        if (Settings == null || section == null)
            return;

        foreach (SettingsProperty property in Settings.Properties)
        {
            XmlElement element = section[property.Name];
            if (element == null)
                continue;

            SettingsPropertyValue value = new SettingsPropertyValue(property);
            value.SerializedValue = element.InnerText;
            Settings[property.Name] = value.PropertyValue;
        }
    }
}
