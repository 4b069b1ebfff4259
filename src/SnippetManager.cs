/*
 * Keeps SQL snippets as an XML string in the SqlSnippetSettings singleton, loads them into a
 * dictionary, and replaces a shortcut typed before the caret with its snippet text when the
 * completion command arrives. Menu commands open SnippetDialog to add or edit snippets, and each
 * accepted dialog is followed by LoadSnippets so the dictionary matches the saved XML. The XML
 * store and three parallel settings lists (shortcuts, texts, ignore-case flags) share that
 * singleton: SaveSnippetsToSettings builds the XML from the lists, and ExportToXml fills the lists
 * from the XML only for the length of the base export. Expanding a snippet writes its new modified
 * time back into the XML. Each method of SnippetManager catches every exception and falls back to
 * false, null or no effect.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlSnippet;

[System.Runtime.InteropServices.ComVisible(false)]
public class SnippetManager : PackageBase
{
    /// <summary>
    /// Keys are upper-cased shortcuts; a repeated key gets "_" plus the element's position, so two
    /// "sel" snippets at positions 0 and 3 are stored as "SEL" and "SEL_3". It stays null until
    /// LoadSnippets runs, and ExpandShortcut reads it.
    /// </summary>
    private Dictionary<string, SettingEntry> snippets;
    /// <summary>
    /// Given to every SnippetDialog, and used by ExpandShortcut to rewrite the expanded text with
    /// the current connection info.
    /// </summary>
    internal ReplacementTextsProvider replacementTexts;

    /// <summary>
    /// Runs once per type and sets one Context entry of the settings singleton from two resource
    /// strings; any failure there is ignored.
    /// </summary>
    static SnippetManager()
    {
        try
        {
            SqlSnippetSettings.GetInstance().Context[ResourceStrings.GetString(25441)] = ResourceStrings.GetString(25495);
        }
        catch (Exception)
        {
        }
    }

    #region Methods
    internal void LoadSnippets()
    {
        try
        {
            // The old dictionary is replaced before parsing, so a failure partway through leaves
            // only the snippets read so far.
            snippets = new Dictionary<string, SettingEntry>();
            var xDocument = XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets);
            var position = 0;
            // Position counts every snippet element, not only duplicates, which keeps suffixed
            // keys unique within one load.
            foreach (var snippet in xDocument.Root.Elements("snippet"))
            {
                var shortcut = snippet.Element("shortcut").Value;
                var text = snippet.Element("text").Value;
                if (text == "")
                {
                    text = "0";
                }
                // bool.Parse accepts only "true" or "false" (case-insensitive), and a missing
                // shortcut, text, ignorecase or date element throws too; either way the catch ends
                // the load early.
                var ignorecase = bool.Parse(snippet.Element("ignorecase").Value);
                var date = snippet.Element("date").Value;
                XElement dateModifiedElement = snippet.Element("datemodified");
                DateTime? dateModified = null;
                // The datemodified element is optional; when it is absent or not a whole number,
                // dateModified stays null.
                if (dateModifiedElement != null)
                {
                    long ticks = 0L;
                    if (long.TryParse(dateModifiedElement.Value, out ticks))
                    {
                        dateModified = new DateTime(ticks);
                    }
                }

                // Upper-casing makes shortcuts that differ only by case collide, so the later one
                // takes the suffixed key.
                string key = shortcut.ToUpper();
                if (snippets.ContainsKey(key))
                {
                    snippets.Add(key + "_" + position.ToString(), new SettingEntry(shortcut, text, ignorecase, date, dateModified));
                }
                else
                {
                    snippets.Add(key, new SettingEntry(shortcut, text, ignorecase, date, dateModified));
                }
                position++;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Re-reads the stored XML, stamps the first matching snippet element with the entry's modified
    /// time and saves the settings. Nothing is written when the entry or its modified time is null,
    /// or when no element matches.
    /// </summary>
    private void UpdateModifiedDate(SettingEntry snippet)
    {
        try
        {
            var filter = new ShortcutFilter();
            filter.snippet = snippet;
            if (filter.snippet != null && filter.snippet.GetDateModified() != null)
            {
                var document = XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets);
                // The match is on the exact shortcut text compared with GetShortcut. Only the first
                // match is updated.
                var element = document.Root.Elements("snippet").Where(filter.MatchesShortcut).FirstOrDefault();
                if (element != null)
                {
                    if (element.Element("datemodified") != null)
                    {
                        // The modified time is written as ticks, the same format LoadSnippets parses
                        // back into dateModified.
                        element.Element("datemodified").Value = filter.snippet.GetDateModified().Value.Ticks.ToString();
                    }
                    else
                    {
                        element.Add(new XElement("datemodified")
                        {
                            Value = filter.snippet.GetDateModified().Value.Ticks.ToString()
                        });
                    }
                    // The whole store is rewritten from the parsed document, so its formatting
                    // follows XDocument.ToString.
                    SqlSnippetSettings.GetInstance().SqlSnippets = document.ToString();
                    SqlSnippetSettings.GetInstance().Save();
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Builds three commands only when a menu bar exists: the first (AddSnippetFromQuery) and third
    /// (EditSnippetForSelection) go at the end of the base menu, the second (EditSnippets) into the
    /// "Query" popup.
    /// </summary>
    internal void AddCommands()
    {
        try
        {
            if (base.Host.Menus.MenuBar != null)
            {
                CommandBar commandBar = base.Host.Menus.Builder.GetPopup(base.Host.Menus.MenuBar, "Query").CommandBar;
                CommandControl addFromQueryCommand = base.Host.Menus.Builder.AddStyledCommand(vsCommandControlType.vsCommandControlTypeButton, "Snippets.BhoQuerySnippet", "クエリーテキストの変換", "クエリーテキストの変換", 0, "", vsCommandStyle.vsCommandStyleText);
                addFromQueryCommand.AddClickHandler(AddSnippetFromQuery);
                // Controls.Count + 1 places the button after the last control currently in the
                // menu.
                addFromQueryCommand.InsertIntoCommandBar(base.Host.Menus.BaseMenu, base.Host.Menus.BaseMenu.Controls.Count + 1, true);
                CommandControl editCommand = base.Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "Snippets.BhoQueryInsertSnippet", "テキストにクエリーを挿入（行末に挿入）", "テキストにクエリーを挿入（行末に挿入）", 57, "");
                editCommand.AddToCommandBar(commandBar);
                editCommand.AddClickHandler(EditSnippets);
                CommandControl editSelectionCommand = base.Host.Menus.Builder.AddStyledCommand(vsCommandControlType.vsCommandControlTypeButton, "Snippets.BhoInsertSnippet", "テキストにクエリーを挿入（下の行に挿入）", "テキストにクエリーを挿入（下の行に挿入）", 0, "", vsCommandStyle.vsCommandStyleText);
                editSelectionCommand.AddClickHandler(EditSnippetForSelection);
                editSelectionCommand.InsertIntoCommandBar(base.Host.Menus.BaseMenu, base.Host.Menus.BaseMenu.Controls.Count + 1, false);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Returns the shared settings singleton for the base class, or null if getting it throws.
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get
        {
            try
            {
                return SqlSnippetSettings.GetInstance();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Forwards the view to the host's scroll-change handler and returns its result, or false on
    /// any exception.
    /// </summary>
    internal bool HandleTextView(IVsTextView pView)
    {
        try
        {
            return base.Host.TextViewEvents.OnChangeScrollInfo(pView);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Same pattern as HandleTextView, but forwarding to the host's focus-loss handler.
    /// </summary>
    private bool HandleTextViewAlternate(IVsTextView pView)
    {
        try
        {
            return base.Host.TextViewEvents.OnKillFocus(pView);
        }
        catch (Exception)
        {
            return false;
        }
    }

    // The completion key typed after a shortcut replaces the shortcut with its snippet, each line
    // indented like the shortcut's; completion key 0 is Tab, any other Enter.
    internal bool ExpandShortcut(uint command, IVsTextView view)
    {
        try
        {
            // Any other command, or expansion turned off, returns false at once so the caller
            // handles the command as usual.
            if (!SqlSnippetSettings.GetInstance().Enabled || command != (SqlSnippetSettings.GetInstance().CompletionKey == 0 ? 4u : 3u))
            {
                return false;
            }
            TextSelection selection = ActiveDocumentLocator.GetTextDocument(base.Host.Dte.ActiveWindow).Selection;
            EditPoint start = selection.ActivePoint.CreateEditPoint();
            start.StartOfLine();
            // Text from the start of the current line up to the caret, so text after the caret is
            // never considered.
            string line = start.GetText(selection.ActivePoint);
            // The shortcut is the run of non-whitespace ending at the caret: for "    sel" it is
            // "sel", for "x=sel" it is "x=sel", and after a trailing space it is empty.
            string shortcut = Regex.Match(line, "\\S*$").Value;
            // Each entry uses its own case flag; among entries with the same shortcut, the first
            // in dictionary enumeration order wins.
            SettingEntry snippet = snippets.Values.FirstOrDefault(entry => string.Equals(entry.GetShortcut(), shortcut, entry.IgnoresCase() ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
            if (shortcut == "" || snippet == null)
            {
                return false;
            }
            // The indent is the line's leading whitespace, so "    sel" gives four spaces before
            // every continued line.
            string text = InsertLineBreaks(snippet.GetText(), Regex.Match(line, "^\\s*").Value);
            // Columns are 1-based: for "    sel" the length 7 minus shortcut length 3 plus 1 gives
            // column 5, the "s", so the replacement up to the caret covers exactly the shortcut.
            start.MoveToLineAndOffset(start.Line, line.Length - shortcut.Length + 1);
            start.ReplaceText(selection.ActivePoint, replacementTexts.ReplaceText(text, base.Host.Connection.CurrentConnectionInfo), 0);
            // The local time is set on the in-memory entry first, because UpdateModifiedDate skips
            // entries without a modified time.
            snippet.SetDateModified(DateTime.Now);
            UpdateModifiedDate(snippet);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// A backslash in snippet text marks a line break: "SELECT *\FROM t" with indent "  " becomes
    /// "SELECT *", a newline, then "  FROM t". Doubled backslashes collapse first and so also
    /// become breaks, a backslash directly before a newline counts as one break, and real newlines
    /// become breaks too. Returns null on failure.
    /// </summary>
    private string InsertLineBreaks(string text, string indent)
    {
        try
        {
            // Bare CR or LF characters in the indent become CRLF so they match the inserted line
            // breaks.
            indent = Regex.Replace(indent, "\r(?!\n)|(?<!\r)\n", "\r\n");
            text = text.Replace("\\\\", "\\");
            text = text.Replace("\\" + Environment.NewLine, "\\");
            text = text.Replace(Environment.NewLine, "\\");
            text = text.Replace("\\", Environment.NewLine + indent);
            return text;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Returns true whether the dialog was accepted or cancelled; the snippets are reloaded only on
    /// acceptance.
    /// </summary>
    private bool EditSnippets()
    {
        try
        {
            using (SnippetDialog dialog = new SnippetDialog(base.Host, replacementTexts))
            {
                if (dialog.ShowDialog() != DialogResult.Cancel)
                {
                    // An empty store has never held XML, so it is built from the legacy lists
                    // before LoadSnippets parses it.
                    if (SqlSnippetSettings.GetInstance().SqlSnippets == "")
                    {
                        SaveSnippetsToSettings();
                    }
                    LoadSnippets();
                }
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private bool EditSnippetForSelection()
    {
        try
        {
            TextDocument textDocument = ActiveDocumentLocator.GetTextDocument(base.Host.Dte.ActiveWindow);
            // Without a text window or with a blank selection, nothing is shown and the result is
            // false.
            if (textDocument != null && !string.IsNullOrWhiteSpace(textDocument.Selection.Text))
            {
                // Disposed in the finally block, which also covers the early return when no
                // snippet matches.
                SnippetDialog dialog = new SnippetDialog(base.Host, replacementTexts);
                try
                {
                    // If no snippet matches the selected text, an information box is shown and
                    // the dialog never opens.
                    if (!dialog.SelectSnippet(textDocument.Selection.Text))
                    {
                        MessageBox.Show("選択されているクエリーに対応するスニペットがない", "情報", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (dialog.ShowDialog() != DialogResult.Cancel)
                    {
                        LoadSnippets();
                    }
                    return true;
                }
                finally
                {
                    if (dialog != null)
                    {
                        dialog.Dispose();
                    }
                }
            }
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Opens the dialog with a new snippet made from the selection, or from the whole document when
    /// nothing is selected. Returns true once the dialog has been shown, whether or not it was
    /// accepted.
    /// </summary>
    private bool AddSnippetFromQuery()
    {
        try
        {
            TextDocument textDocument = ActiveDocumentLocator.GetTextDocument(base.Host.Dte.ActiveWindow);
            if (textDocument != null)
            {
                string queryText = string.Empty;
                if (textDocument.Selection.Text == string.Empty)
                {
                    EditPoint startPoint = textDocument.StartPoint.CreateEditPoint();
                    EditPoint endPoint = textDocument.EndPoint.CreateEditPoint();
                    // GetLines treats its end line as exclusive, so the last line + 1 takes every
                    // line of the document.
                    queryText = startPoint.GetLines(startPoint.Line, endPoint.Line + 1);
                }
                else
                {
                    queryText = textDocument.Selection.Text;
                }
                // An empty document gives an empty query, and the method returns false without
                // opening the dialog.
                if (queryText != string.Empty)
                {
                    using (SnippetDialog dialog = new SnippetDialog(base.Host, replacementTexts))
                    {
                        dialog.AddNewSnippet("追加スニペット", queryText);
                        if (dialog.ShowDialog() != DialogResult.Cancel)
                        {
                            LoadSnippets();
                        }
                    }
                    return true;
                }
            }
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Builds the XML store from the three legacy lists when the store is empty or its root has no
    /// Date attribute, and does nothing otherwise. The root's Date is the current UTC time in
    /// ticks.
    /// </summary>
    public void SaveSnippetsToSettings()
    {
        try
        {
            if (SqlSnippetSettings.GetInstance().SqlSnippets == "" || XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Attribute("Date") == null)
            {
                var stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append("<SnippetCollection Date=\"").Append(DateTime.UtcNow.Ticks).Append("\">");
                var count = SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Count;
                for (var i = 0; i < count; i++)
                {
                    var shortcut = SqlSnippetSettings.GetInstance().SqlSnippetShortCut[i];
                    var sqlSnippetText = "";
                    // The shortcut list sets the count; a missing text at that index becomes "".
                    if (SqlSnippetSettings.GetInstance().SqlSnippetText.Count > i)
                    {
                        sqlSnippetText = SqlSnippetSettings.GetInstance().SqlSnippetText[i];
                    }
                    // True is kept only when the flag list is too short; a present but unreadable
                    // flag becomes false, because TryParse sets its output to false on failure.
                    var ignoreCase = true;
                    if (SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Count > i)
                    {
                        bool.TryParse(SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase[i], out ignoreCase);
                    }
                    var snippet = new SettingEntry(shortcut, sqlSnippetText, ignoreCase);
                    stringBuilder.Append(snippet.ToXml());
                }
                stringBuilder.Append("</SnippetCollection>");
                SqlSnippetSettings.GetInstance().SqlSnippets = stringBuilder.ToString();
                SqlSnippetSettings.GetInstance().Save();
                // The lists are cleared after Save, so clearing them reaches persisted settings
                // only with a later Save, such as UpdateModifiedDate's.
                SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Clear();
                SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Clear();
                SqlSnippetSettings.GetInstance().SqlSnippetText.Clear();
            }
        }
        catch (Exception)
        {
        }
    }

    public override void ImportFromXml(System.Xml.XmlDocument doc)
    {
        try
        {
            // Clearing the store after the base import forces SaveSnippetsToSettings to rebuild it
            // from the imported lists.
            base.ImportFromXml(doc);
            SqlSnippetSettings.GetInstance().SqlSnippets = "";
            this.SaveSnippetsToSettings();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Fills the three lists from the XML store, one index per snippet, so the base export writes
    /// them, and then empties them again. A bool.Parse or missing-element failure stops before the
    /// base export and leaves the lists partly filled.
    /// </summary>
    public override void ExportToXml(XmlTextWriter writer)
    {
        try
        {
            SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Clear();
            SqlSnippetSettings.GetInstance().SqlSnippetText.Clear();
            SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Clear();
            foreach (XElement current in XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Elements("snippet"))
            {
                string shortcut = current.Element("shortcut").Value;
                string text = current.Element("text").Value;
                bool ignorecase = bool.Parse(current.Element("ignorecase").Value);
                SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Add(shortcut);
                SqlSnippetSettings.GetInstance().SqlSnippetText.Add(text);
                SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Add(ignorecase.ToString());
            }
            base.ExportToXml(writer);
            SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Clear();
            SqlSnippetSettings.GetInstance().SqlSnippetText.Clear();
            SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Clear();
        }
        catch (Exception)
        {
        }
    }
    #endregion

    /// <summary>
    /// Holds the entry for the predicate that UpdateModifiedDate passes to Where.
    /// </summary>
    private sealed class ShortcutFilter
    {
        public SettingEntry snippet;

        internal bool MatchesShortcut(XElement x)
        {
            // The string == operator compares ordinally and with case, regardless of the entry's
            // ignore-case flag; a snippet element without a shortcut child throws here, which ends
            // UpdateModifiedDate without saving.
            return x.Element("shortcut").Value == snippet.GetShortcut();
        }
    }

}
