/*
 * Collects table sources from the first FROM clause visited. It hands that clause, the same
 * position and the caller's variable list to a QueryReferenceCollector, then appends its results
 * to a fresh list.
 */
using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class FromClauseCollector : PositionFilterVisitor
{
   private bool visited;
   private List<ColumnInfo> variables;
   private List<ColumnInfo> sources;

   public List<ColumnInfo> GetSources()
   {
      return sources;
   }

   private void SetSources(List<ColumnInfo> list)
   {
      sources = list;
   }

   public FromClauseCollector(int line, int column, List<ColumnInfo> variables)
      : base(line, column)
   {
      SetSources(new List<ColumnInfo>());
      this.variables = variables;
   }

   public override void Visit(FromClause node)
   {
      if (!visited)
      {
         QueryReferenceCollector collector = new QueryReferenceCollector(StartLine, StartColumn);
         // Later FROM clauses, including those reached through the base traversal, are ignored.
         visited = true;
         collector.SetVariables(variables);
         node.Accept(collector);
         GetSources().AddRange(collector.GetSources());
         base.Visit(node);
      }
   }
}
