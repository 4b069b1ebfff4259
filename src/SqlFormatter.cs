/*
 * Adds a T-SQL formatting command and a settings command to the host menus, and formats the
 * selected text or the whole active document when the format command runs. FormatCode reads the
 * text, passes it through Format, reports any parse errors, and writes the result back as one undo
 * step. It then puts the caret back where it was. InitializeTokenTypes and BuildKeywordIndex fill
 * the lookup state that QualifyToken and the keyword handling read. All settings come from the
 * shared TextFormatSettings instance.
 */
using System;
using EnvDTE;
using EnvDTE80;
using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using System.Windows.Forms;
using System.Linq;
using System.Configuration;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// Format T-SQL feature for T-SQL code texts.
/// </summary>
[ComVisible(false)]
public partial class SqlFormatter : PackageBase
{
    /// <summary>
    /// Maps each TSqlTokenType member name to its integer value, so token types can be looked up by
    /// a name taken from resources.
    /// </summary>
    private Dictionary<string, int> tokenTypeValues;
    private TSqlTokenType tokenType1;
    private TSqlTokenType tokenType2;
    private TSqlTokenType tokenType3;
    private TSqlTokenType tokenType4;
    /// <summary>
    /// The three source/target pairs below drive QualifyToken: a token of a source type is swapped
    /// for a new token of the matching target type.
    /// </summary>
    private TSqlTokenType dboSourceTokenType;
    private TSqlTokenType dboTokenType;
    private TSqlTokenType defaultSourceTokenType;
    private TSqlTokenType defaultTokenType;
    private TSqlTokenType primarySourceTokenType;
    private TSqlTokenType primaryTokenType;
    /// <summary>
    /// Groups the active keywords by their uppercase first character. It is rebuilt as a whole by
    /// BuildKeywordIndex.
    /// </summary>
    private Dictionary<char, List<string>> keywordsByFirstLetter;
    /// <summary>
    /// Runs once, before the type is first used, and stores a resource value in the shared settings
    /// Context under a resource key.
    /// </summary>
    static SqlFormatter()
    {
        SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance().Context[ResourceStrings.GetString(30481)] = ResourceStrings.GetString(30471);
    }
    /// <summary>
    /// The loop has to fill tokenTypeValues before the ten lookups below can run. Any resource name
    /// that is not an enum member name makes its lookup throw KeyNotFoundException.
    /// </summary>
    private void InitializeTokenTypes()
    {
        var tokenTypeEnum = typeof(TSqlTokenType);
        var values = Enum.GetValues(tokenTypeEnum);
        for (var index = 0; index < values.Length; index++)
        {
            var value = (int)values.GetValue(index);
            var name = Enum.GetName(tokenTypeEnum, value);
            tokenTypeValues[name] = value;
        }
        tokenType1 = (TSqlTokenType)tokenTypeValues[ResourceStrings.GetString(30547)];
        tokenType2 = (TSqlTokenType)tokenTypeValues[ResourceStrings.GetString(30565)];
        tokenType3 = (TSqlTokenType)tokenTypeValues[ResourceStrings.GetString(30536)];
        tokenType4 = (TSqlTokenType)tokenTypeValues[ResourceStrings.GetString(30608)];
        dboSourceTokenType = (TSqlTokenType)tokenTypeValues[ResourceStrings.GetString(30584)];
        dboTokenType = (TSqlTokenType)tokenTypeValues[ResourceStrings.GetString(30580)];
        defaultSourceTokenType = (TSqlTokenType)tokenTypeValues[ResourceStrings.GetString(30593)];
        defaultTokenType = (TSqlTokenType)tokenTypeValues[ResourceStrings.GetString(30568)];
        primarySourceTokenType = (TSqlTokenType)tokenTypeValues[ResourceStrings.GetString(30543)];
        primaryTokenType = (TSqlTokenType)tokenTypeValues[ResourceStrings.GetString(30553)];
    }
    /// <summary>
    /// Returns the shared settings singleton, so every reader sees the same values.
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get
        {
            return SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance();
        }
    }
    /// <summary>
    /// Adds the settings command only when a menu bar exists. Without one, nothing is added and no
    /// handler is attached.
    /// </summary>
    internal void AddSettingsCommand()
    {
        if (Host.Menus.MenuBar != null)
        {
            var commandBar = Host.Menus.Builder.GetPopup(Host.Menus.MenuBar, "Tools").CommandBar;
            var control = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "Format T-SQL Settings", "Format Settings", "Format Settings", 39, "");
            control.AddToCommandBar(commandBar);
            control.AddClickHandler(new CommandControl.ClickHandler(this.ShowSettings));
        }
    }
    /// <summary>
    /// The shortcut is the host prefix joined to the configured shortcut text. Inserting at Count +
    /// 1 puts the command after the last existing control of the base menu.
    /// </summary>
    internal void AddFormatCommand()
    {
        var control = Host.Menus.Builder.AddStyledCommand(vsCommandControlType.vsCommandControlTypeButton, "Edit.Format T-SQL Code", "&Format T-SQL Code", "Format T-SQL Code", 0, Host.Shortcuts.Prefix + SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance().FormatKeywordsShortCut, vsCommandStyle.vsCommandStyleText);
        control.AddClickHandler(new CommandControl.ClickHandler(this.FormatCode));
        control.InsertIntoCommandBar(Host.Menus.BaseMenu, Host.Menus.BaseMenu.Controls.Count + 1, true);
    }
    /// <summary>
    /// Hands BuildKeywordIndex to the dialog as a delegate. This method always returns true,
    /// whatever the dialog result.
    /// </summary>
    private bool ShowSettings()
    {
        using (var dialog = new FormatSettingsDialog(this.BuildKeywordIndex))
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // After OK, the text-formatting state is worked out again and passed to the editor
                // together with its negation.
                var formatText = WindowColoringHelper.ShouldFormatText();
                Host.EditorState.Update(formatText, formatText == false);
            }

        return true;
    }
    /// <summary>
    /// Returns false whenever the document is left untouched, and true only after the text has been
    /// replaced.
    /// </summary>
    private bool FormatCode()
    {
        // Because && binds tighter than ||, formatting stops when the feature is disabled, or when
        // all three format options are off, or when there is no active document.
        if ((!SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance().Enabled || !SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance().FormatDatabaseObjects
            && !SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance().FormatKeywords
            && !SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance().AddSemicolonsToStatements) || Host.Dte.ActiveDocument == null)
            return false;
        var textDocument = ActiveDocumentLocator.GetTextDocument(Host.Dte.ActiveWindow);
        if (textDocument == null)
            return false;
        var text = "";
        EditPoint start = null;
        EditPoint end = null;
        int line;
        int lineCharOffset;
        // A non-empty selection limits formatting to the span between its anchor and active
        // points. Otherwise the whole document from start to end is formatted.
        if (textDocument.Selection.Text.Length != 0)
        {
            start = textDocument.Selection.AnchorPoint.CreateEditPoint();
            end = textDocument.Selection.ActivePoint.CreateEditPoint();
        }
        else
        {
            start = textDocument.StartPoint.CreateEditPoint();
            end = textDocument.EndPoint.CreateEditPoint();
        }
        // Only a line span over 2000 prompts, so a span of 2001 asks the user and a span of
        // exactly 2000 does not. Any answer but Yes stops before the text is read.
        if (SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance().ShowLongDurationWarning && Math.Abs(end.Line - start.Line) > 2000 && MessageBox.Show(string.Concat(new string[] { "This may take a while, are you sure to continue?", Environment.NewLine, "Click ", Environment.NewLine, "Cancel to abort without any modifications." }), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            return false;
        text = start.GetText(end);
        // The caret position is saved before the replacement so it can be put back afterwards at
        // the same line and offset.
        line = textDocument.Selection.ActivePoint.Line;
        lineCharOffset = textDocument.Selection.ActivePoint.LineCharOffset;
        IList<ParseError> parseErrors;
        text = this.Format(text, out parseErrors);
        // On any parse error Yes moves the caret to the first reported error and No just returns,
        // both leaving the document as it is; Cancel formats it anyway.
        if (parseErrors.Count > 0)
        {
            var errorText = "";
            foreach (var parseError in parseErrors)
            {
                errorText = string.Concat(new string[] { errorText, "(Line ", parseError.Line.ToString(), ", column ", parseError.Column.ToString(), "): ", parseError.Message, Environment.NewLine });
            }
            var dialogResult = MessageBox.Show(string.Concat(new string[] { "Your code contains syntax errors.", Environment.NewLine, errorText, Environment.NewLine, "Cancel to ignore them and modify your code anyway." }), "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            if (dialogResult == DialogResult.Yes)
                textDocument.Selection.MoveToLineAndOffset(parseErrors[0].Line, parseErrors[0].Column, false);
            if (dialogResult != DialogResult.Cancel)
                return false;
        }
        // Closes any undo context that is still open, so the replacement gets an undo unit of its
        // own and one undo reverts the whole format.
        if (Host.Dte.UndoContext.IsOpen)
            Host.Dte.UndoContext.Close();
        Host.Dte.UndoContext.Open("_Format T-SQL Code_", false);
        // Replaces the exact span that was read, using the autoformat option.
        start.ReplaceText(end, text, (int)vsEPReplaceTextOptions.vsEPReplaceTextAutoformat);
        // Restores the saved line and offset. If the new text is shorter, that position may land
        // on different content.
        textDocument.Selection.MoveToLineAndOffset(line, lineCharOffset, false);
        if (Host.Dte.UndoContext.IsOpen)
            Host.Dte.UndoContext.Close();
        return true;
    }
    /// <summary>
    /// Walks the statement tree depth first and adds each statement before its children. It finds
    /// the children by reflection, reading public instance properties whose type is TSqlStatement,
    /// a subclass of it, or StatementList. A null statement adds nothing, and null property values
    /// are skipped.
    /// </summary>
    private void CollectStatements(TSqlStatement statement, List<TSqlStatement> statements)
    {
        if (statement != null)
        {
            statements.Add(statement);
            var properties = statement.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            for (var i = 0; i < properties.Length; i++)
            {
                var propertyInfo = properties[i];
                if (propertyInfo.PropertyType == typeof(TSqlStatement) || propertyInfo.PropertyType.IsSubclassOf(typeof(TSqlStatement)) || propertyInfo.PropertyType == typeof(StatementList))
                {
                    var value = propertyInfo.GetValue(statement, null);
                    if (value != null)
                        if (propertyInfo.PropertyType == typeof(StatementList))
                        {
                            foreach (var childStatement in (value as StatementList).Statements)
                                this.CollectStatements(childStatement, statements);
                        }
                        else
                            this.CollectStatements(value as TSqlStatement, statements);
                }
            }
        }
    }
    /// <summary>
    /// Acts only when FullyQualifyKeywords is on. It replaces a token of one of the three source
    /// types with a new token that has fixed text and the matching target type. Offset, line and
    /// column stay the same, so positions do not change. Any other token is returned as it is.
    /// </summary>
    private TSqlParserToken QualifyToken(TSqlParserToken token)
    {
        var result = default(TSqlParserToken);
        if (SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance().FullyQualifyKeywords)
        {
            if (token.TokenType == dboSourceTokenType)
                result = new TSqlParserToken(dboTokenType, token.Offset, "dbo", token.Line, token.Column);
            else if (token.TokenType == defaultSourceTokenType)
                result = new TSqlParserToken(defaultTokenType, token.Offset, "DEFAULT", token.Line, token.Column);
            else if (token.TokenType == primarySourceTokenType)
                result = new TSqlParserToken(primaryTokenType, token.Offset, "PRIMARY", token.Line, token.Column);
            else
                result = token;
        }
        else
            result = token;
        return result;
    }
    /// <summary>
    /// Creates a new dictionary each time, so keywords from an earlier build do not remain.
    /// Keywords are stored in uppercase under their uppercase first character, and duplicates are
    /// kept. A keyword that is an empty string makes the index access throw.
    /// </summary>
    internal void BuildKeywordIndex()
    {
        this.keywordsByFirstLetter = new Dictionary<char, List<string>>(SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance().ActiveKeyWords.Count);
        foreach (string activeKeyWord in SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetInstance().ActiveKeyWords)
        {
            var key = char.ToUpper(activeKeyWord[0]);
            if (!this.keywordsByFirstLetter.ContainsKey(key))
                this.keywordsByFirstLetter.Add(key, new List<string>());
            this.keywordsByFirstLetter[key].Add(activeKeyWord.ToUpper());
        }
        // Character codes 69 through 89 always get an entry, even an empty list, so lookups under
        // these keys find a list.
        for (var i = 69; i <= 89; i++)
        {
            var key = (char)i;
            if (!this.keywordsByFirstLetter.ContainsKey(key))
                this.keywordsByFirstLetter.Add(key, new List<string>());
        }
        if (!this.keywordsByFirstLetter.ContainsKey('V'))
            this.keywordsByFirstLetter.Add('V', new List<string>());
    }
}
