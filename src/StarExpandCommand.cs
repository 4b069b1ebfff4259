/*
 * Expands a select-list star at the caret into a column list when the configured key is pressed,
 * and closes any open countdown forms on another command. ExpandStarAtCaret checks the settings
 * and the characters just before the caret. It then parses the whole buffer and finds the star and
 * its statement. It collects the FROM sources, lets the CTE collector work on that same source
 * list, and passes the result to ExpandStar. ExpandStar either rewrites the star's text or shows a
 * countdown form that lists the sources whose columns could not be found.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Window = EnvDTE.Window;
using TextSelection = EnvDTE.TextSelection;

/// <summary>
/// Expands the star of a select list into the columns of its tables
/// </summary>
internal sealed partial class StarExpandCommand
{
    /// <summary>
    /// Closes every open CountdownForm and swallows any exception from doing so. It returns false
    /// on every path, so it only ever closes forms and never reports the command as handled.
    /// </summary>
    internal bool CloseCountdownForms(VSConstants.VSStd2KCmdID command, IVsTextView view, IntPtr pvaOut)
    {
        try
        {
            // The matching forms are copied to a list first, because closing a form removes it
            // from Application.OpenForms, and enumerating that live collection while closing would
            // throw.
            foreach (var form in Application.OpenForms.Cast<Form>().Where(item => item is CountdownForm).ToList())
                form.Close();
        }
        catch { }

        return false;
    }

    internal bool ExpandStarAtCaret(VSConstants.VSStd2KCmdID command, IVsTextView view, IntPtr pvaOut)
    {
        // Every exit that does not expand returns false. EnableExpandStar 0 turns the feature off,
        // 1 reacts only to TAB, and 2 reacts only to RETURN. Any other value lets every command
        // through.
        if (EdPlusSettings.Default().Enabled == false)
            return false;

        if (EdPlusSettings.Default().EnableExpandStar == 0)
            return false;

        if (EdPlusSettings.Default().EnableExpandStar == 1 && command != VSConstants.VSStd2KCmdID.TAB)
            return false;

        if (EdPlusSettings.Default().EnableExpandStar == 2 && command != VSConstants.VSStd2KCmdID.RETURN)
            return false;

        int lLine;
        int lLineCharOffset;

        view.GetCaretPos(out lLine, out lLineCharOffset);

        string strLineText = null;

        IVsTextLines pLines;
        view.GetBuffer(out pLines);

        // With the caret past offset 1, the two characters before it are read. The text is
        // rejected if it equals a resource string or if its second character, the one right before
        // the caret, differs from a configured value. At offset 0 or 1, only a one-character read
        // is compared, against a different resource string.
        if (lLineCharOffset > 1)
        {
            pLines.GetLineText(lLine, lLineCharOffset - 2, lLine, lLineCharOffset, out strLineText);

            if (strLineText == null || strLineText == ResourceStrings.GetString(75931) || strLineText[1] != EmbeddedResourceReader.GetIntValue(100))
                return false;
        }
        else
        {
            pLines.GetLineText(lLine, lLineCharOffset - 1, lLine, lLineCharOffset, out strLineText);

            if (strLineText != ResourceStrings.GetString(75910))
                return false;
        }

        int nLineCount;
        pLines.GetLineCount(out nLineCount);

        int nLineLength;
        // The end point is the end of the last line and the start is 0,0, so the parse always
        // covers the entire buffer rather than only the current statement.
        pLines.GetLengthOfLine(nLineCount - 1, out nLineLength);

        object startTextPoint;
        object endTextPoint;

        pLines.CreateEditPoint(nLineCount - 1, nLineLength, out endTextPoint);

        pLines.CreateEditPoint(0, 0, out startTextPoint);

        // The caret line and offset are zero-based in the text view, so both are passed one higher
        // here.
        var script = PostSharpAspectHost.ParseScript(startTextPoint as EnvDTE.EditPoint, endTextPoint as EnvDTE.EditPoint, lLine + 1, lLineCharOffset + 1);

        // Should never hit this unless there is no content typed
        if (script.GetFragment() == null)
        {
            // When no fragment was produced, the message reports the parse error's text, line and
            // column if there is one, or a general message if not. It is shown in a countdown form
            // over the main window.
            var strErrorMessage = "";

            if (script.GetParseError() == null)
                strErrorMessage = ResourceStrings.GetString(75908) + Environment.NewLine;
            else
                strErrorMessage = ResourceStrings.GetString(75988) + Environment.NewLine +
                ResourceStrings.GetString(76007) + script.GetParseError().Message +
                ResourceStrings.GetString(76012) + script.GetParseError().Line +
                ResourceStrings.GetString(76050) + script.GetParseError().Column +
                ResourceStrings.GetString(76058) + Environment.NewLine;

            var errorForm = new CountdownForm(EmbeddedResourceReader.GetIntValue(392), true);
            errorForm.SetMessageText(strErrorMessage);
            errorForm.Show(ActiveDocumentLocator.MainWindow);

            return false;
        }

        // ScriptDom lines are 1-based; the 0-based caret column is the 1-based column of the character
        // before the caret, the end of the star.
        var starVisitor = new SelectStarVisitor(lLine + 1, lLineCharOffset);

        script.GetFragment().Accept(starVisitor);

        // Without a star at the caret, its enclosing statement and a FROM clause, nothing is
        // expanded.
        if (starVisitor.GetSelectStar() == null || starVisitor.GetStatement() == null)
            return false;

        var fromClause = starVisitor.GetFromClause();

        if (fromClause == null)
            return false;

        var fromCollector = new FromClauseCollector(lLine + 1, lLineCharOffset, script.GetVariables());
        fromClause.Accept(fromCollector);

        // The CTE collector receives the list built by the FROM collector, so the FROM clause has
        // to be visited first. The collector then walks the whole statement so that CTE
        // definitions outside the FROM clause are reached.
        var cteCollector = new CteColumnCollector(fromCollector.GetSources(), lLine + 1, lLineCharOffset);
        starVisitor.GetStatement().Accept(cteCollector);

        return ExpandStar(view, pLines, starVisitor.GetSelectStar(), fromCollector.GetSources());
    }

    /// <summary>
    /// Replaces the star with the columns of the sources it stands for: those its qualifier names,
    /// or all of them. Sources with no columns of their own are tables, read from the window's
    /// server; when one has no columns there either, the star stays and those sources are listed.
    /// </summary>
    private bool ExpandStar(IVsTextView view, IVsTextLines lines, SelectStarExpression star, List<ColumnInfo> sources)
    {
        // An unqualified star covers all sources. For a qualifier such as dbo.Orders, the parts
        // are dbo and Orders. A source matches if its Qualifier equals "dbo.Orders." or if
        // MatchesName("dbo", "Orders") holds. A single part t uses MatchesName("", "t").
        var covered = sources;
        if (star.Qualifier != null)
        {
            var parts = star.Qualifier.Identifiers.Select(identifier => identifier.Value).ToList();
            covered = sources.Where(source => source.Qualifier == string.Join(".", parts) + "." ||
                source.MatchesName(parts.Count > 1 ? parts[parts.Count - 2] : "", parts.Last())).ToList();
        }

        var connection = AddinHost.Current.Connection.CurrentConnectionInfo;
        string database = UIConnectionInfoUtil.GetDatabaseName(connection);
        // The alias prefix depends on the count of all sources, not just those the star covers. So
        // t.* in a two-table query still prefixes every column.
        bool includeAlias = IncludeTableAlias(sources.Count);
        var missing = new List<ColumnInfo>();
        var columns = new List<string>();

        foreach (var source in covered)
        {
            var names = source.ColumnList;
            // A database lookup happens only for sources with no columns of their own and only
            // when a connection exists. An empty source database means the connection's current
            // database, and each returned name goes through WrapIdentifier.
            if (names.Count == 0 && connection != null)
                names = DatabaseColumnCache.GetColumns(connection, source.Database == "" ? database : source.Database, source.Schema, source.Name).Select(WrapIdentifier).ToList();
            if (names.Count == 0)
                missing.Add(source);

            // ExpandStarSort 0 keeps each source's column order, any other sorts its columns by name.
            if (EdPlusSettings.Default().ExpandStarSort != 0)
                names = names.OrderBy(name => name).ToList();
            columns.AddRange(names.Select(name => (includeAlias ? source.QuotedQualifier : "") + name));
        }

        if (missing.Count > 0)
        {
            ShowColumnDetails(missing, connection?.ServerName, database);
            return false;
        }

        if (columns.Count == 0)
            return false;

        var lastToken = star.ScriptTokenStream[star.LastTokenIndex];
        object startPoint;
        object endPoint;
        lines.CreateEditPoint(star.StartLine - 1, star.StartColumn - 1, out startPoint);
        lines.CreateEditPoint(lastToken.Line - 1, lastToken.Column - 1 + lastToken.Text.Length, out endPoint);
        ((EnvDTE.EditPoint)startPoint).ReplaceText(endPoint, string.Join(", ", columns), 0);
        return true;
    }

    /// <summary>
    /// Negative counts fall through to false.
    /// </summary>
    private bool IncludeTableAlias(int nTableCount)
    {
        if (nTableCount == 0)
            return false;

        if (nTableCount == 1)
            return EdPlusSettings.Default().IncludeTableAliasForSingleTable;

        if (nTableCount > 1)
            return true;

        return false;
    }

    /// <summary>
    /// Empty QuotedServer and QuotedDatabase fall back to the defaults passed in, so each numbered line keeps
    /// the same layout.
    /// </summary>
    private void ShowColumnDetails(List<ColumnInfo> sources, string defaultServer, string defaultDatabase)
    {
        if (sources.Count == 0)
            return;

        string strText = ResourceStrings.GetString(76089) + Environment.NewLine + Environment.NewLine;
        int nIndex = 1;

        foreach (var source in sources)
        {
            // Each entry starts with its running number. Server, database and schema are each
            // followed by the same separator string, and an empty schema is replaced by a fixed
            // resource string. If both QuotedName and VariableName are non-empty, both are
            // appended.
            strText += nIndex.ToString() + ResourceStrings.GetString(76098);

            if (source.QuotedServer != "")
                strText += source.QuotedServer + ResourceStrings.GetString(76110);
            else
                strText += defaultServer + ResourceStrings.GetString(76110);

            if (source.QuotedDatabase != "")
                strText += source.QuotedDatabase + ResourceStrings.GetString(76110);
            else
                strText += defaultDatabase + ResourceStrings.GetString(76110);

            if (source.QuotedSchema != "")
                strText += source.QuotedSchema + ResourceStrings.GetString(76110);
            else
                strText += ResourceStrings.GetString(76108);

            if (source.QuotedName != "")
                strText += source.QuotedName;

            if (source.VariableName != "")
                strText += source.VariableName;

            strText += Environment.NewLine;
            nIndex++;
        }

        strText += Environment.NewLine + ResourceStrings.GetString(76105) + Environment.NewLine +
            ResourceStrings.GetString(76177) + Environment.NewLine + ResourceStrings.GetString(76192);

        var infoForm = new CountdownForm(EmbeddedResourceReader.GetIntValue(586));
        infoForm.SetMessageText(strText);
        infoForm.Show(ActiveDocumentLocator.MainWindow);
    }

    private string WrapIdentifier(string strName)
    {
        // An empty name is returned as is. Otherwise a name is left unwrapped only when it starts
        // with a letter or one of two configured characters and every character is a letter, a
        // digit or one of four configured characters. Any other name is enclosed between two
        // resource strings.
        if (strName == "")
            return strName;

        char chFirst = strName.First();

        bool blValidStart = char.IsLetter(chFirst) || chFirst == EmbeddedResourceReader.GetIntValue(186) || chFirst == EmbeddedResourceReader.GetIntValue(86);

        bool blValidChars = strName.All(ch =>
            char.IsLetterOrDigit(ch) ||
            ch == EmbeddedResourceReader.GetIntValue(86) ||
            ch == EmbeddedResourceReader.GetIntValue(186) ||
            ch == EmbeddedResourceReader.GetIntValue(46) ||
            ch == EmbeddedResourceReader.GetIntValue(107));

        if (blValidStart && blValidChars)
            return strName;

        return ResourceStrings.GetString(76264) + strName + ResourceStrings.GetString(76310);
    }
}
