using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// Fragment and parse error are set independently; either may stay null.
/// </summary>
internal sealed class ParsedScript {
    private TSqlFragment fragment;
    
    private ParseError parseError;
    
    /// <summary>
    /// Starts as an empty list, so GetVariables never returns null unless SetVariables replaces it;
    /// callers get the live list, not a copy, and changes are shared.
    /// </summary>
    private List<ColumnInfo> variables = new List<ColumnInfo>();
    
    public TSqlFragment GetFragment() {
        return fragment;
    }
    
    public void SetFragment(TSqlFragment fragment) {
        this.fragment = fragment;
    }
    
    public ParseError GetParseError() {
        return parseError;
    }
    
    public void SetParseError(ParseError parseError) {
        this.parseError = parseError;
    }
    
    public List<ColumnInfo> GetVariables() {
        return variables;
    }
    
    private void SetVariables(List<ColumnInfo> variables) {
        this.variables = variables;
    }
}
