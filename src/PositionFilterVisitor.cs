using Microsoft.SqlServer.TransactSql.ScriptDom;
using System.Linq;

internal class PositionFilterVisitor : TSqlFragmentVisitor
{
    private readonly long pos;
    protected readonly int StartLine;
    protected readonly int StartColumn;

    public PositionFilterVisitor(int line, int column)
    {
        // Folds line and column into one number so positions compare as a single value; a column
        // of 388 or more overlaps the next line, so line 2, column 390 ranks after line 3, column
        // 1.
        pos = line * 388L + column;
        StartLine = line;
        StartColumn = column;
    }

    protected bool ContainsPosition(TSqlFragment fr)
    {
        long start = fr.StartLine * 388L + fr.StartColumn;
        var lastToken = fr.ScriptTokenStream[fr.LastTokenIndex];
        // End is one past the last token's final character, making the range half-open: a cursor
        // just after the fragment is outside it.
        long end = lastToken.Line * 388L + lastToken.Column + lastToken.Text.Length;

        return
            start <= pos &&
            end > pos;
    }

    protected bool IsEnclosing(TSqlFragment extern_, TSqlFragment intern_)
    {
        if (intern_ == null || extern_ == null)
            return false;

        // Compares token indexes, not positions, so both fragments must come from the same token
        // stream.
        if (extern_.FirstTokenIndex <= intern_.FirstTokenIndex &&
            intern_.LastTokenIndex <= extern_.LastTokenIndex)
            return true;

        return false;
    }

    protected string WrapInQuotes(string s, QuoteType qt)
    {
        if (qt == QuoteType.DoubleQuote)
            s = "\"" + s + "\"";
        else if (qt == QuoteType.SquareBracket)
            s = "[" + s + "]";

        return s;
    }
}

public class FragmentText
{
    public static string GetFragmentText(TSqlFragment fr)
    {
        // A -1 token index means the fragment holds no tokens, so it has no text.
        if (fr == null || fr.FirstTokenIndex == -1 || fr.LastTokenIndex == -1)
            return "";
        return string.Join("", fr.ScriptTokenStream
            .Skip(fr.FirstTokenIndex).Take(fr.LastTokenIndex - fr.FirstTokenIndex + 1).Select(t => t.Text).ToList());
    }
}
