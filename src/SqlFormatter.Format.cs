using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.TextFormat;

public partial class SqlFormatter
{
    public SqlFormatter()
    {
        tokenTypeValues = new Dictionary<string, int>();
        BuildKeywordIndex();
    }

    /// <summary>
    /// Parses the script and writes its tokens back, layout and comments kept: the words of the
    /// active keyword list upper-cased, the tokens qualified, and a semicolon after each statement
    /// that has none, except before ELSE. A script with parse errors gets its semicolons only after
    /// the statements the parser could read; one it gives no tokens for comes back as it is.
    /// </summary>
    internal string Format(string text, out IList<ParseError> parseErrors)
    {
        TSqlScript script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(text), out parseErrors);
        IList<TSqlParserToken> tokens = script?.ScriptTokenStream;
        if (tokens == null)
            return text;
        var statementEnds = new HashSet<int>();
        if (TextFormatSettings.GetInstance().AddSemicolonsToStatements)
        {
            var statements = new List<TSqlStatement>();
            foreach (TSqlBatch batch in script.Batches)
                foreach (TSqlStatement statement in batch.Statements)
                    this.CollectStatements(statement, statements);
            foreach (TSqlStatement statement in statements)
            {
                var next = statement.LastTokenIndex;
                do
                    next++;
                while (next < tokens.Count && (tokens[next].TokenType == TSqlTokenType.WhiteSpace || tokens[next].TokenType == TSqlTokenType.SingleLineComment || tokens[next].TokenType == TSqlTokenType.MultilineComment));
                if (tokens[statement.LastTokenIndex].TokenType != TSqlTokenType.Semicolon && (next == tokens.Count || (tokens[next].TokenType != TSqlTokenType.Semicolon && tokens[next].TokenType != TSqlTokenType.Else)))
                    statementEnds.Add(statement.LastTokenIndex);
            }
        }
        if (TextFormatSettings.GetInstance().FullyQualifyKeywords)
            this.InitializeTokenTypes();
        var builder = new StringBuilder();
        for (var i = 0; i < tokens.Count; i++)
        {
            var token = this.QualifyToken(tokens[i]);
            List<string> keywords;
            if (TextFormatSettings.GetInstance().FormatKeywords && !string.IsNullOrEmpty(token.Text) && this.keywordsByFirstLetter.TryGetValue(char.ToUpper(token.Text[0]), out keywords) && keywords.Contains(token.Text.ToUpper()))
                builder.Append(token.Text.ToUpper());
            else
                builder.Append(token.Text);
            if (statementEnds.Contains(i))
                builder.Append(';');
        }
        return builder.ToString();
    }
}
