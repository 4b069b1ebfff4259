using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// Gathers the sources named in the first FROM clause this visitor reaches, using the start
/// position inherited from the base visitor.
/// </summary>
internal sealed class FromClauseCollector : PositionFilterVisitor
{
   private bool visited;
   private List<ColumnInfo> databaseObjects;
   private List<ColumnInfo> sources;

   public List<ColumnInfo> GetSources()
   {
      return sources;
   }

   private void SetSources(List<ColumnInfo> list)
   {
      sources = list;
   }

   public FromClauseCollector(int tokenNumber, int state, List<ColumnInfo> databaseObjects)
      : base(tokenNumber, state)
   {
      SetSources(new List<ColumnInfo>());
      this.databaseObjects = databaseObjects;
   }

   public override void Visit(FromClause node)
   {
      if (!visited)
      {
         QueryReferenceCollector collector = new QueryReferenceCollector(StartLine, StartColumn);
         // Set before the walk so nested FROM clauses reached through base.Visit are not collected
         // again.
         visited = true;
         collector.SetVariables(databaseObjects);
         node.Accept(collector);
         GetSources().AddRange(collector.GetSources());
         base.Visit(node);
      }
   }
}
