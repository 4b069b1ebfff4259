using PostSharp.Aspects;
using System;
using System.Security;

/// <summary>
/// One snippet of the store: its shortcut, its text, whether the shortcut ignores case, its date
/// and the time it was last modified.
/// </summary>
internal sealed class SettingEntry
{
    private string mShortcut;
    private string mText;
    private bool mIgnoreCase;
    private string mDate;
    private DateTime? mDateModified;

    [SettingsException]
    public SettingEntry(string aShortcut, string aText, bool aIgnoreCase) : this(aShortcut,aText,aIgnoreCase,"",null)
    {

    }

    [SettingsException]
    public SettingEntry(string aShortcut, string aText, bool aIgnoreCase, string aDate, DateTime? aDateModified)
    {
        SetShortcut(aShortcut);
        SetText(aText);
        SetIgnoresCase(aIgnoreCase);
        SetDate(aDate);
        SetDateModified(aDateModified);
    }

    [SettingsException]
    public string GetShortcut()
    {
        return mShortcut;
    }

    [SettingsException]
    private void SetShortcut(string value)
    {
        mShortcut = value;
    }

    [SettingsException]
    public string GetText()
    {
        return mText;
    }

    [SettingsException]
    private void SetText(string value)
    {
        mText = value;
    }

    [SettingsException]
    public bool IgnoresCase()
    {
        return mIgnoreCase;
    }

    [SettingsException]
    private void SetIgnoresCase(bool value)
    {
        mIgnoreCase = value;
    }

    [SettingsException]
    public string GetDate()
    {
        return mDate;
    }

    [SettingsException]
    private void SetDate(string value)
    {
        mDate = value;
    }

    [SettingsException]
    public DateTime? GetDateModified()
    {
        return mDateModified;
    }

    [SettingsException]
    public void SetDateModified(DateTime? value)
    {
        mDateModified = value;
    }

    [SettingsException]
    public string ToXml()
    {
        // One snippet element of the store. SecurityElement.Escape turns &, <, >, " and ' into
        // entities so user text cannot break the fragment. The flag is written as True or False,
        // and the modified time as DateTime.Ticks, for example 635000000000000000, or as an empty
        // element when unset.
        return String.Format("<snippet><shortcut>{0}</shortcut><text>{1}</text><ignorecase>{2}</ignorecase><date>{3}</date><datemodified>{4}</datemodified></snippet>",
            SecurityElement.Escape(GetShortcut()),
            SecurityElement.Escape(GetText()),
            IgnoresCase(),
            SecurityElement.Escape(GetDate()),
            (GetDateModified()==null?"":GetDateModified().Value.Ticks.ToString()));
    }
}
