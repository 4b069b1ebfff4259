/*
 * Holds a fixed set of display settings that the constructor builds once and the accessor methods
 * read back. The constructor splits the source string on a separator from ResourceStrings into an
 * uppercased server name and database name. It keeps the back color twice: as a System.Drawing
 * color and as a WPF media color with the same ARGB channels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

internal sealed class DisplayStyle
{
    private readonly string _serverName;
    private readonly string _databaseName;
    private readonly bool _isEnabled;
    private readonly DockStyle _dock;
    private readonly Color _backColor;
    private readonly System.Windows.Media.Color _mediaColor;
    private readonly bool _isRegex;
    private readonly string _source;
    private readonly string _text;
    private readonly Color _foreColor;

    public string ServerName()
    {
        return _serverName;
    }

    public string DatabaseName()
    {
        return _databaseName;
    }

    public bool IsEnabled()
    {
        return _isEnabled;
    }

    public DockStyle Dock()
    {
        return _dock;
    }

    public Color BackColor()
    {
        return _backColor;
    }

    public System.Windows.Media.Color MediaColor()
    {
        return _mediaColor;
    }

    public bool IsRegex()
    {
        return _isRegex;
    }

    public string Source()
    {
        return _source;
    }

    public string Text()
    {
        return _text;
    }

    public Color ForeColor()
    {
        return _foreColor;
    }

    public DisplayStyle(string source, bool isRegex, bool isEnabled, int dock, Color backColor, string text, Color foreColor)
    {
        _source = source;
        // StringSplitOptions.None keeps empty parts, so a source with no separator gives a single
        // part, and parts[0] is the whole string.
        string[] parts = source.Split(new string[] { ResourceStrings.GetString(31776) }, StringSplitOptions.None);
        _serverName = parts[0].ToUpper();
        // Without a separator the database name is empty, not null.
        _databaseName = (parts.Length > 1 ? parts[1] : "").ToUpper();
        _text = text;
        _isEnabled = isEnabled;
        // Copying each channel gives WPF consumers the same color, alpha included.
        _mediaColor = System.Windows.Media.Color.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B);
        _backColor = backColor;
        _isRegex = isRegex;
        // The int is cast straight to DockStyle, so callers pass the enum's numeric value.
        _dock = (DockStyle)dock;
        _foreColor = foreColor;
    }
}
