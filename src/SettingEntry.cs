using PostSharp.Aspects;
using System;
using System.Security;

/// <summary>
/// Field names differ from accessor names: GetKey returns the search text, GetPath the tag,
/// IsEnabled the no-dialog flag, GetLabel the user name and GetExpiry the last-used time.
/// </summary>
internal sealed class SettingEntry
{
    private string mSearchString;
    private string mTag;
    private bool mNoDialogPopup;
    private string mUserName;
    private DateTime? mLastUsed;

    [SettingsException]
    public SettingEntry(string aSearchString, string aTag, bool aNoDialogPopup) : this(aSearchString,aTag,aNoDialogPopup,"",null)
    {

    }

    [SettingsException]
    public SettingEntry(string aSearchString, string aTag, bool aNoDialogPopup, string aUserName, DateTime? aLastUsed)
    {
        SetKey(aSearchString);
        SetPath(aTag);
        SetEnabled(aNoDialogPopup);
        SetLabel(aUserName);
        SetExpiry(aLastUsed);
    }

    [SettingsException]
    public string GetKey()
    {
        return mSearchString;
    }

    [SettingsException]
    private void SetKey(string value)
    {
        mSearchString = value;
    }

    [SettingsException]
    public string GetPath()
    {
        return mTag;
    }

    [SettingsException]
    private void SetPath(string value)
    {
        mTag = value;
    }

    [SettingsException]
    public bool IsEnabled()
    {
        return mNoDialogPopup;
    }

    [SettingsException]
    private void SetEnabled(bool value)
    {
        mNoDialogPopup = value;
    }

    [SettingsException]
    public string GetLabel()
    {
        return mUserName;
    }

    [SettingsException]
    private void SetLabel(string value)
    {
        mUserName = value;
    }

    [SettingsException]
    public DateTime? GetExpiry()
    {
        return mLastUsed;
    }

    [SettingsException]
    public void SetExpiry(DateTime? value)
    {
        mLastUsed = value;
    }

    [SettingsException]
    public string ToXml()
    {
        // One snippet element of the store. SecurityElement.Escape turns &, <, >, " and ' into
        // entities so user text cannot break the fragment. The flag is written as True or False,
        // and LastUsed as DateTime.Ticks, for example 635000000000000000, or as an empty element
        // when unset.
        return String.Format("<snippet><shortcut>{0}</shortcut><text>{1}</text><ignorecase>{2}</ignorecase><date>{3}</date><datemodified>{4}</datemodified></snippet>",
            SecurityElement.Escape(GetKey()),
            SecurityElement.Escape(GetPath()),
            IsEnabled(),
            SecurityElement.Escape(GetLabel()),
            (GetExpiry()==null?"":GetExpiry().Value.Ticks.ToString()));
    }
}
