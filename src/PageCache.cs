/*
 * Adds Settings, About and update-check commands to the host's Script menu, and exports or imports
 * every registered feature's settings as one XML file. The update check downloads a version string
 * from the address in GeneralSettings and compares it with this assembly's version. The menu
 * command and the background worker both end in CheckForUpdates(bool), differing only in the
 * silentMode flag they pass. The static properties read the shared GeneralSettings singleton, and
 * LogDirectory creates and saves a default folder the first time it is empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualStudio.CommandBars;
using System.IO;
using System.Net;
using EnvDTE80;
using SSMSToolsPackFeatures.General;

[ComVisible(false)]
public partial class PageCache : PackageBase
{
    #region Constructors
    static PageCache()
    {
        // A static constructor runs once, before the type is first used, so every instance sees
        // this entry in the shared settings context.
        GeneralSettings.GetInstance().Context[ResourceStrings.GetString(94605)] = ResourceStrings.GetString(94643);
    }
    #endregion

    #region Privates
    private string FixupLicenseKey(string LicenseKeyIn)
    {
        // IndexOf gives -1 when the marker is absent. Any index below the embedded threshold
        // returns the input unchanged; otherwise a fixed number of characters is cut out starting
        // at the marker. Remove throws ArgumentOutOfRangeException if fewer characters than that
        // follow the marker.
        int i = LicenseKeyIn.IndexOf(ResourceStrings.GetString(94848));

        if (i < EmbeddedResourceReader.GetIntValue(0))
            return LicenseKeyIn;

        return LicenseKeyIn.Remove(i, EmbeddedResourceReader.GetIntValue(354));
    }
    #endregion

    #region Overrides

    /// <summary>
    /// ImportSettings saves and refreshes each feature whose Settings is non-null, so returning the
    /// singleton here brings this package's general options into that step.
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return GeneralSettings.GetInstance(); }
    }

    internal void AddCommandBarControls()
    {
        // When the host has no Script menu, none of the three commands is created.
        if (base.Host.Menus.Script != null)
        {
            CommandControl settingsCommand = base.Host.Menus.Builder.AddCommand((vsCommandControlType)EmbeddedResourceReader.GetIntValue(4), ResourceStrings.GetString(94886), ResourceStrings.GetString(94889), ResourceStrings.GetString(94941), EmbeddedResourceReader.GetIntValue(39), "");
            // Only the settings command is placed at an explicit position, computed from the
            // current control count. The other two are appended after it.
            settingsCommand.InsertIntoCommandBar(base.Host.Menus.Script, base.Host.Menus.Script.Controls.Count + EmbeddedResourceReader.GetIntValue(1), EmbeddedResourceReader.GetIntValue(1) != 0);
            settingsCommand.AddClickHandler(new CommandControl.ClickHandler(this.OnShowSettingsDialog));

            CommandControl aboutCommand = base.Host.Menus.Builder.AddCommand((vsCommandControlType)EmbeddedResourceReader.GetIntValue(4), ResourceStrings.GetString(94970), ResourceStrings.GetString(94959), ResourceStrings.GetString(94959), EmbeddedResourceReader.GetIntValue(0), "");
            aboutCommand.AddToCommandBar(base.Host.Menus.Script);
            aboutCommand.AddClickHandler(new CommandControl.ClickHandler(this.OnAboutDialogCmd));

            // This command's click handler is the parameterless CheckForUpdates overload.
            CommandControl updateCheckCommand = base.Host.Menus.Builder.AddCommandBarButtonControl((vsCommandControlType)EmbeddedResourceReader.GetIntValue(4), ResourceStrings.GetString(94993), ResourceStrings.GetString(94977));
            updateCheckCommand.AddToCommandBar(base.Host.Menus.Script);
            updateCheckCommand.AddClickHandler(new CommandControl.ClickHandler(this.CheckForUpdates));
        }
    }

    internal void OnUpdateCheckDoWork(object sender, DoWorkEventArgs e)
    {
        // Runs on a BackgroundWorker thread and passes its own embedded flag as silentMode.
        // Nothing is written to e.Result.
        CheckForUpdates(EmbeddedResourceReader.GetIntValue(1) != 0);
    }

    private bool CheckForUpdates()
    {
        return CheckForUpdates(EmbeddedResourceReader.GetIntValue(0) != 0);
    }

    private bool CheckForUpdates(bool silentMode)
    {
        bool result;

        // If the download fails or returns empty text, a version string from the resources is used
        // instead, so the comparison below still runs.
        string LatestVersion = GetLatestVersion(silentMode);
        if (string.IsNullOrEmpty(LatestVersion))
        {
            LatestVersion = ResourceStrings.GetString(95034);
        }

        Version dLatestVersion = new Version(LatestVersion);
        Version dCurrentVersion = typeof(PageCache).Assembly.GetName().Version;

        if (dLatestVersion > dCurrentVersion)
        {
            string conMsg = ResourceStrings.GetString(95010);
            if (dLatestVersion.Major > dCurrentVersion.Major)
                conMsg = ResourceStrings.GetString(95103) + Environment.NewLine + ResourceStrings.GetString(95112);

            // The button and icon set and the answer that counts as acceptance all come from the
            // embedded table. Only that answer opens the resource target through the shell and
            // returns early.
            if ((int)MessageBox.Show(conMsg + Environment.NewLine + ResourceStrings.GetString(95174),
                ResourceStrings.GetString(95219), (MessageBoxButtons)EmbeddedResourceReader.GetIntValue(7), (MessageBoxIcon)EmbeddedResourceReader.GetIntValue(46)) == EmbeddedResourceReader.GetIntValue(44))
            {
                Process.Start(ResourceStrings.GetString(95249));
                result = EmbeddedResourceReader.GetIntValue(1) != 0;

                return result;
            }
            else
            {
                result = EmbeddedResourceReader.GetIntValue(0) != 0;
            }
        }
        else
        {
            // Outside silent mode, a failed download has already shown its warning in
            // GetLatestVersion. This message can then follow it, if the fallback version is not
            // newer.
            if (!silentMode)
                MessageBox.Show(ResourceStrings.GetString(95291), ResourceStrings.GetString(95219), (MessageBoxButtons)EmbeddedResourceReader.GetIntValue(0), (MessageBoxIcon)EmbeddedResourceReader.GetIntValue(46));

            result = EmbeddedResourceReader.GetIntValue(0) != 0;
        }

        return result;
    }

    /// <summary>
    /// Asks the address in the settings for the latest released version, answered as plain text.
    /// A failed request gives null; outside silent mode it is also reported.
    /// </summary>
    private string GetLatestVersion(bool silentMode)
    {
        // Every exception, including one from a missing or malformed address, ends in the catch.
        // The caller therefore only ever sees a string or null.
        try
        {
            using (WebClient client = new WebClient())
            {
                // Trim strips surrounding whitespace and line breaks so that the Version
                // constructor can parse the body.
                return client.DownloadString(GeneralSettings.GetInstance().LatestVersionUrl).Trim();
            }
        }
        catch (Exception ex)
        {
            if (!silentMode)
                MessageBox.Show(ex.Message, ResourceStrings.GetString(95219), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return null;
        }
    }

    private bool OnShowSettingsDialog()
    {
        // The form receives this package. The command reports the same embedded flag however the
        // dialog was closed.
        using (SettingsForm dlg = new SettingsForm(this))
        {
            dlg.ShowDialog();
        }

        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    private bool OnAboutDialogCmd()
    {
        using (AboutForm dlg = new AboutForm())
        {
            dlg.ShowDialog();
        }

        return EmbeddedResourceReader.GetIntValue(1) != 0;
    }

    private void WriteSettingsFile(string fileName)
    {
        // The file is written as UTF-16, replacing any existing file. There is one root element,
        // and each registered feature writes its own content inside it, in registration order.
        using (XmlTextWriter writer = new XmlTextWriter (fileName, System.Text.Encoding.Unicode))
        {
            writer.WriteStartElement(ResourceStrings.GetString(95272));

            foreach (PackageBase feature in base.Host.RegisteredFeatures)
            {
                feature.ExportToXml(writer);
            }

            writer.WriteEndElement();
        }
    }

    public bool ExportSettings()
    {
        bool result = EmbeddedResourceReader.GetIntValue(0) != 0;

        string fileUri = "";

        using (SaveFileDialog dlg = new SaveFileDialog())
        {
            dlg.Title = ResourceStrings.GetString(95349);
            dlg.Filter = ResourceStrings.GetString(95333);
            dlg.OverwritePrompt = EmbeddedResourceReader.GetIntValue(1) != 0;
            dlg.RestoreDirectory = EmbeddedResourceReader.GetIntValue(0) != 0;

            // Any dialog result other than the expected one returns the initial result without
            // writing anything. Write errors after the dialog closes are not caught.
            if ((int)dlg.ShowDialog() != EmbeddedResourceReader.GetIntValue(1))
                return result;

            fileUri = dlg.FileName;
        }

        WriteSettingsFile(fileUri);

        result = EmbeddedResourceReader.GetIntValue(1) != 0;

        return result;
    }

    public bool ImportSettings()
    {
        bool result = EmbeddedResourceReader.GetIntValue(0) != 0;

        string fileUri = "";

        using (OpenFileDialog dlg = new OpenFileDialog())
        {
            dlg.Title = ResourceStrings.GetString(95365);
            dlg.RestoreDirectory = EmbeddedResourceReader.GetIntValue(0) != 0;
            dlg.Filter = ResourceStrings.GetString(95413);
            dlg.Multiselect = EmbeddedResourceReader.GetIntValue(0) != 0;

            if ((int)dlg.ShowDialog() != EmbeddedResourceReader.GetIntValue(1))
                return result;

            fileUri = dlg.FileName;
        }

        XmlDocument doc = new XmlDocument();
        // Without a resolver, Load does not fetch external DTDs or entities. A parse error is
        // thrown before any feature changes.
        doc.XmlResolver = null;
        doc.Load(fileUri);

        // Every feature imports before any feature saves. An exception in one import stops the
        // method, and nothing imported so far is saved.
        foreach (PackageBase feature in base.Host.RegisteredFeatures)
        {
            feature.ImportFromXml(doc);
        }

        foreach (PackageBase feature in base.Host.RegisteredFeatures)
        {
            if (feature.Settings != null)
            {
                feature.Settings.Save();
                feature.RefreshFeatureConfig();
            }
        }

        result = EmbeddedResourceReader.GetIntValue(1) != 0;

        return result;
    }

    /// <summary>
    /// Returns the trimmed remote version, or null on failure, with no fallback value.
    /// </summary>
    public string GetVersion()
    {
        return GetLatestVersion(EmbeddedResourceReader.GetIntValue(0) != 0);
    }

    public static bool IsMenuOnTop
    {
        get { return GeneralSettings.GetInstance().IsMenuOnTop; }
    }

    public static bool IsToolbarVisible
    {
        get { return GeneralSettings.GetInstance().ToolbarVisible; }
    }

    public static bool IsLoggingEnabled
    {
        get { return GeneralSettings.GetInstance().LoggingEnabled; }
    }

    public static string UserEmail
    {
        get { return GeneralSettings.GetInstance().UserEmail; }
    }

    public static string LogDirectory
    {
        get
        {
            // An empty setting is replaced by the default folder and saved once. A non-empty path
            // that does not exist is recreated on each access.
            if (GeneralSettings.GetInstance().LogDirectory == "")
            {
                GeneralSettings.GetInstance().LogDirectory = GetDefaultLogDirectory();
                GeneralSettings.GetInstance().Save();
            }
            else if (!Directory.Exists(GeneralSettings.GetInstance().LogDirectory))
            {
                Directory.CreateDirectory(GeneralSettings.GetInstance().LogDirectory);
            }

            return GeneralSettings.GetInstance().LogDirectory;
        }
    }

    private static string GetDefaultLogDirectory()
    {
        // The special folder is chosen by an embedded value. An empty path raises
        // DirectoryNotFoundException rather than placing logs in a relative folder.
        string directory = Environment.GetFolderPath((Environment.SpecialFolder)EmbeddedResourceReader.GetIntValue(231));

        if (string.IsNullOrEmpty(directory))
            throw new DirectoryNotFoundException(ResourceStrings.GetString(95449) + Environment.NewLine + ResourceStrings.GetString(95460));

        directory = Path.Combine(directory, ResourceStrings.GetString(95491));

        if (!Directory.Exists(directory))
            Directory.CreateDirectory(directory);

        return directory;
    }

    #endregion

    int getInitCode(string FileWithMetadata)
    {
        // The whole file is read as text, the marker span is removed, and the string hash is
        // returned. String.GetHashCode can differ between 32- and 64-bit processes and between
        // runtimes, so the result is not a stable identifier across them.
        string fileContents = File.ReadAllText(FileWithMetadata);
        string strNorm = FixupLicenseKey(fileContents);
        return strNorm.GetHashCode();
    }
}
