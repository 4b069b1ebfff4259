using PostSharp.Aspects;
using System.ComponentModel;
using System;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class ScriptFolder
{
    private BindingList<CustomFolder> _items;
    private string _title;
    private int _iconNumber;

    private string _label;
    private int _expandFlag;
    private int _position;
    private bool _enabled;

    public ScriptFolder(string label)
    {
        SetLabel(label);
        _items = new BindingList<CustomFolder>();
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
        return _title;
    }

    public void SetTitle(string title)
    {
        _title = title;
    }

    public int GetIconNumber()
    {
        return _iconNumber;
    }

    public void SetIconNumber(int iconNumber)
    {
        _iconNumber = iconNumber;
    }

    public string GetLabel()
    {
        return _label;
    }

    private void SetLabel(string label)
    {
        _label = label;
    }

    public int GetExpandFlag()
    {
        return _expandFlag;
    }

    public void SetExpandFlag(int expandFlag)
    {
        _expandFlag = expandFlag;
    }


    public int GetPosition()
    {
        return _position;
    }

    public void SetPosition(int position)
    {
        _position = position;
    }

    public bool IsEnabled()
    {
        return _enabled;
    }

    public void SetEnabled(bool enabled)
    {
        _enabled = enabled;
    }


    public BindingList<CustomFolder> GetItems()
    {
        return _items;
    }


    /// <summary>
    /// Null entries are ignored here, but RemoveItem and ClearItems assume the list field has been
    /// assigned.
    /// </summary>
    public void AddItem(CustomFolder item)
    {
        if (item != null)
        {
            _items.Add(item);
        }
    }

    public void RemoveItem(CustomFolder item)
    {
        _items.Remove(item);
    }

    public void ClearItems()
    {
        _items.Clear();
    }



    /// <summary>
    /// Writes title, icon number, expand flag, position and the enabled flag one per line, then
    /// each entry's Tag() text between MAPPING and ENDMAPPING. Only the title is XML-escaped, and
    /// the label is never written.
    /// </summary>
    public string BuildReport()
    {
        var text =
            SecurityElement.Escape(GetTitle()) + "\r\n" +
            GetIconNumber() + "\r\n" +
            GetExpandFlag() + "\r\n" +
            GetPosition() + "\r\n" +
            (IsEnabled() ? "TRUE" : "FALSE") + "\r\n" +
            "MAPPING\r\n";

        foreach (var entry in _items)
        {
            // Entry text is appended as is, so each Tag() result must carry its own line break or
            // the next entry runs onto the same line.
            text += entry.Tag();
        }

        text = text + "ENDMAPPING" + "\r\n";

        return text;
    }



    /// <summary>
    /// Entries marked ToBeDeleted are skipped, so a removed-but-not-yet-saved entry never matches.
    /// The folder's enabled flag is passed to every entry's Matches.
    /// </summary>
    public bool HasMatchingItem(INavigableItem item)
    {
        // Returns on the first match; an empty list yields false.
        foreach (var entry in _items)
        {
            if (!entry.ToBeDeleted)
            {
                if (entry.Matches(item, IsEnabled()))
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
        var text = "";
        
        foreach (CustomFolder entry in _items)
        {
            text = text + entry.Caption + Environment.NewLine;
        }

        return text;
    }
}
