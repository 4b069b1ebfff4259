using Microsoft.SqlServer.TransactSql.ScriptDom;
using System.Linq;

internal class PositionFilterVisitor : TSqlFragmentVisitor
{
    private readonly long position;
    protected readonly int StartLine;
    protected readonly int StartColumn;

    public PositionFilterVisitor(int line, int column)
    {
        position = line * 388L + column;
        StartLine = line;
        StartColumn = column;
    }

    protected bool ContainsPosition(TSqlFragment fragment)
    {
        long start = fragment.StartLine * 388L + fragment.StartColumn;
        var lastToken = fragment.ScriptTokenStream[fragment.LastTokenIndex];
        // The end is the last token's column plus its text length, so it points just past the
        // fragment and is exclusive.
        long end = lastToken.Line * 388L + lastToken.Column + lastToken.Text.Length;

        return
            start <= position &&
            end > position;
    }

    /// <summary>
    /// True when outer's token index range covers inner's, including identical ranges; a null on
    /// either side gives false.
    /// </summary>
    protected bool IsEnclosing(TSqlFragment outer, TSqlFragment inner)
    {
        if (inner == null || outer == null)
            return false;

        if (outer.FirstTokenIndex <= inner.FirstTokenIndex &&
            inner.LastTokenIndex <= outer.LastTokenIndex)
            return true;

        return false;
    }

    /// <summary>
    /// Only double-quote and square-bracket types change the name; any other quote type returns it
    /// unchanged.
    /// </summary>
    protected string WrapInQuotes(string name, QuoteType quoteType)
    {
        if (quoteType == QuoteType.DoubleQuote)
            name = "\"" + name + "\"";
        else if (quoteType == QuoteType.SquareBracket)
            name = "[" + name + "]";

        return name;
    }
}

public class FragmentText
{
    public static string GetFragmentText(TSqlFragment fragment)
    {
        // A token index of -1 means the fragment has no token range, so it yields an empty string.
        if (fragment == null || fragment.FirstTokenIndex == -1 || fragment.LastTokenIndex == -1)
            return "";
        // Joins the text of every token from first to last inclusive.
        return string.Join("", fragment.ScriptTokenStream
            .Skip(fragment.FirstTokenIndex).Take(fragment.LastTokenIndex - fragment.FirstTokenIndex + 1).Select(t => t.Text).ToList());
    }
}
