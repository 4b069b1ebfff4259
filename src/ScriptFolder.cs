using PostSharp.Aspects;
using System.ComponentModel;
using System;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class ScriptFolder
{
    private BindingList<CustomFolder> _ExecutableQueriesList;
    private string _HotKeyType;
    private int _NumberHotKeyType;

    private string _ListName;
    private int _Priority;
    private int _NameGroupQueries;
    private bool _QueriesArePrefix;

    public ScriptFolder(string label)
    {
        SetLabel(label);
        _ExecutableQueriesList = new BindingList<CustomFolder>();
    }

    /// <summary>
    /// Reads a folder as BuildReport writes it within its own element: the lines up to MAPPING,
    /// then one element per entry. The title is also the folder's label.
    /// </summary>
    public static ScriptFolder Parse(XElement element)
    {
        // Reading the XML has turned each "\r\n" into "\n".
        string[] lines = element.Nodes().OfType<XText>().First().Value.Split('\n');
        ScriptFolder folder = new ScriptFolder(lines[0]);
        folder.SetTitle(lines[0]);
        folder.SetIconNumber(int.Parse(lines[1]));
        folder.SetExpandFlag(int.Parse(lines[2]));
        folder.SetPosition(int.Parse(lines[3]));
        folder.SetEnabled(lines[4] == "TRUE");
        foreach (XElement entry in element.Elements())
        {
            folder.AddItem(CustomFolder.FromElement(entry));
        }
        return folder;
    }

    public string GetTitle()
    {
        return _HotKeyType;
    }

    public void SetTitle(string v)
    {
        _HotKeyType = v;
    }

    public int GetIconNumber()
    {
        return _NumberHotKeyType;
    }

    public void SetIconNumber(int v)
    {
        _NumberHotKeyType = v;
    }

    public string GetLabel()
    {
        return _ListName;
    }

    private void SetLabel(string listName)
    {
        _ListName = listName;
    }

    public int GetExpandFlag()
    {
        return _Priority;
    }

    public void SetExpandFlag(int priority)
    {
        _Priority = priority;
    }


    public int GetPosition()
    {
        return _NameGroupQueries;
    }

    public void SetPosition(int nameGroupQueries)
    {
        _NameGroupQueries = nameGroupQueries;
    }

    public bool IsEnabled()
    {
        return _QueriesArePrefix;
    }

    public void SetEnabled(bool queriesArePrefix)
    {
        _QueriesArePrefix = queriesArePrefix;
    }


    public BindingList<CustomFolder> GetItems()
    {
        return _ExecutableQueriesList;
    }


    /// <summary>
    /// Null entries are ignored here, but RemoveItem and ClearItems assume the list field has been
    /// assigned.
    /// </summary>
    public void AddItem(CustomFolder executableQueriesList)
    {
        if (executableQueriesList != null)
        {
            _ExecutableQueriesList.Add(executableQueriesList);
        }
    }

    public void RemoveItem(CustomFolder executableQueriesList)
    {
        _ExecutableQueriesList.Remove(executableQueriesList);
    }

    public void ClearItems()
    {
        _ExecutableQueriesList.Clear();
    }



    /// <summary>
    /// Writes title, icon number, expand flag, position and the enabled flag one per line, then
    /// each entry's Tag() text between MAPPING and ENDMAPPING. Only the title is XML-escaped, and
    /// the label is never written.
    /// </summary>
    public string BuildReport()
    {
        var strToRet =
            SecurityElement.Escape(GetTitle()) + "\r\n" +
            GetIconNumber() + "\r\n" +
            GetExpandFlag() + "\r\n" +
            GetPosition() + "\r\n" +
            (IsEnabled() ? "TRUE" : "FALSE") + "\r\n" +
            "MAPPING\r\n";

        foreach (var langToolStripMenuItem in _ExecutableQueriesList)
        {
            // Entry text is appended as is, so each Tag() result must carry its own line break or
            // the next entry runs onto the same line.
            strToRet += langToolStripMenuItem.Tag();
        }

        strToRet = strToRet + "ENDMAPPING" + "\r\n";

        return strToRet;
    }



    /// <summary>
    /// Entries marked ToBeDeleted are skipped, so a removed-but-not-yet-saved entry never matches.
    /// The folder's enabled flag is passed to every entry's Matches.
    /// </summary>
    public bool HasMatchingItem(INavigableItem item)
    {
        // Returns on the first match; an empty list yields false.
        foreach (var itm in _ExecutableQueriesList)
        {
            if (!itm.ToBeDeleted)
            {
                if (itm.Matches(item, IsEnabled()))
                {
                    return true;
                }
            }
        }

        return false;
    }


    /// <summary>
    /// Every caption, including the last, ends with Environment.NewLine; an empty list gives an
    /// empty string.
    /// </summary>
    public string GetItemNames()
    {
        var strToRet = "";
        
        foreach (CustomFolder execItem in _ExecutableQueriesList)
        {
            strToRet = strToRet + execItem.Caption + Environment.NewLine;
        }

        return strToRet;
    }
}
