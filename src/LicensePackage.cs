/*
 * Ties the add-in's licence to a key file, a menu command and timed notices. LoadKeyFile must run
 * first. It records the running assembly version and builds the key file path in the directory of
 * CfgPath. It then passes any key text through ManifestReader, and GetMetadata later returns the
 * result. DeleteKeyFile uses that same path. CheckTrialExpiry reads installedVersion and a
 * last-shown time kept in the shared LicensingSettings instance, and the menu command opens the
 * activation form.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.Licensing;

/// <summary>
/// License handling of the package
/// </summary>
[ComVisible(false)]
public class LicensePackage : PackageBase
{
    private string keyFilePath;
    private IDictionary<string, string> metadata;
    internal string productId;
    internal string edition;
    internal bool isTrial;
    internal DateTime startTime;
    internal Version installedVersion;
    /// <inheritdoc />
    public override ApplicationSettingsBase Settings
    {
        get => LicensingSettings.Instance();
    }

    /// <summary>
    /// Runs once, before the type is first used, so the settings singleton holds this context entry
    /// before any instance reads Settings.
    /// </summary>
    static LicensePackage()
    {
        LicensingSettings.Instance().Context[ResourceStrings.GetString(54338)] = ResourceStrings.GetString(54344);
    }
    internal void OpenPurchasePage()
    {
        Process.Start(ResourceStrings.GetString(54435));
    }

    internal void DeleteKeyFile()
    {
        // A null path also passes this test; File.Delete then throws, and the catch turns that
        // into the same message as any other failed delete.
        if (keyFilePath != "")
        {
            try
            {
                File.Delete(keyFilePath);
            }
            catch
            {
                throw new Exception(ResourceStrings.GetString(54474) + Environment.NewLine + ResourceStrings.GetString(54511));
            }
            try
            {
                // An exception from the lookup and a result below 1 both end in the same message,
                // which is built around productId.
                int num = new LookupProxy(Silent.yf).ResolveIndex(productId);
                int num2 = 1;
                if (num < num2)
                {
                    throw new Exception(ResourceStrings.GetString(54574) + Environment.NewLine + ResourceStrings.GetString(54601) + Environment.NewLine + ResourceStrings.GetString(54675) + productId + ResourceStrings.GetString(54741) + Silent.yf + Environment.NewLine + ResourceStrings.GetString(54750));
                }
            }
            catch
            {
                throw new Exception(ResourceStrings.GetString(54574) + Environment.NewLine + ResourceStrings.GetString(54601) + Environment.NewLine + ResourceStrings.GetString(54675) + productId + ResourceStrings.GetString(54741) + Silent.yf + Environment.NewLine + ResourceStrings.GetString(54750));
            }
        }
    }

    /// <summary>
    /// Start-up: the installed version, and the licence data of the key file beside the settings
    /// when there is one.
    /// </summary>
    internal void LoadKeyFile()
    {
        // CheckTrialExpiry reads this value, so this method must run first, or that method's Major
        // lookup throws a NullReferenceException.
        installedVersion = Assembly.GetExecutingAssembly().GetName().Version;
        keyFilePath = Path.Combine(Path.GetDirectoryName(CfgPath), "License.key");
        // With no key file, metadata stays null and GetMetadata returns null.
        if (File.Exists(keyFilePath))
            LoadLicense(File.ReadAllText(keyFilePath));
    }

    /// <summary>
    /// The licence machinery checks the key and reads the licence data from it; it throws when it
    /// refuses the key.
    /// </summary>
    internal void LoadLicense(string key)
    {
        // keyFilePath goes in as the third argument; if LoadSettings throws, the assignment is
        // skipped and metadata keeps its previous value.
        metadata = new ManifestReader().LoadSettings(key, installedVersion, keyFilePath);
    }

    internal IDictionary<string, string> GetMetadata()
    {
        return metadata;
    }

    public string GetTitle()
    {
        return (string)Dispatcher.q(8343512, MethodBase.GetMethodFromHandle(MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), this, null);
    }

    /// <summary>
    /// Adds the license command to the menu
    /// </summary>
    public void AddMenuCommand()
    {
        // Without a menu bar, no command is added.
        CommandBar commandBar = base.Host.Menus.MenuBar;
        if (commandBar == null)
        {
            return;
        }

        CommandBar item = base.Host.Menus.Builder.GetPopup(base.Host.Menus.MenuBar, ResourceStrings.GetString(54753)).CommandBar;
        CommandControl commandControl = base.Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, ResourceStrings.GetString(54807), ResourceStrings.GetString(54788), ResourceStrings.GetString(54792), EmbeddedResourceReader.GetIntValue(39), "");
        commandControl.AddToCommandBar(item);
        // Each click runs ShowActivationDialog.
        commandControl.AddClickHandler(new CommandControl.ClickHandler(ShowActivationDialog));
    }

    /// <summary>
    /// Shows the notice about a newer version when it is due
    /// </summary>
    public void CheckTrialExpiry()
    {
        int major = Assembly.GetExecutingAssembly().GetName().Version.Major;
        // Returns unless the running assembly's major version is above the one LoadKeyFile
        // recorded.
        if (major <= installedVersion.Major)
        {
            return;
        }

        DateTime utcNow = DateTime.UtcNow;
        bool flag = false;
        // days counts whole days from now until startTime, truncated toward zero. days2 counts
        // whole days from the last notice until startTime. With the default of 0 ticks, that
        // notice is DateTime.MinValue, so days2 is very large.
        TimeSpan timeSpan = startTime - utcNow;
        int days = timeSpan.Days;
        TimeSpan timeSpan2 = startTime - new DateTime(LicensingSettings.Instance().LicenseExpiredLastShown);
        int days2 = timeSpan2.Days;
        // Each tier fires when startTime is within its limit but the last notice came more than
        // that limit before startTime. Example with limit 2: startTime 1.5 days away gives days 1,
        // and a notice ten days earlier gives days2 about 11, so the notice shows. Storing now
        // then makes days2 about 1, so this tier stays quiet.
        if (days <= 2 && days2 > 2)
        {
            flag = true;
        }
        else if (days <= EmbeddedResourceReader.GetIntValue(50) && EmbeddedResourceReader.GetIntValue(50) < days2)
        {
            flag = true;
        }
        else if (days <= EmbeddedResourceReader.GetIntValue(344) && EmbeddedResourceReader.GetIntValue(344) < days2)
        {
            flag = true;
        }

        if (flag)
        {
            using (ConfirmDialog dialog = new ConfirmDialog(days, startTime.Day, startTime.Month, this))
            {
                // The time is saved before the dialog opens, so the notice counts as shown however
                // the dialog ends.
                LicensingSettings.Instance().LicenseExpiredLastShown = utcNow.Ticks;
                LicensingSettings.Instance().Save();
                dialog.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Shows the license dialog
    /// </summary>
    private bool ShowActivationDialog()
    {
        // The form is modal, so the method returns only after it closes.
        using (ActivationForm form = new ActivationForm(this))
        {
            form.ShowDialog();
        }
        return true;
    }
}
