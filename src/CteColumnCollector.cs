/*
 * For each common table expression in a WITH clause whose name matches an entry in a
 * caller-supplied list, this fills that entry's column list and marks the entry as not derived.
 * Column names come from the CTE's explicit column list when it has one. Otherwise they come from
 * the select list of the first query specification found by descending through set operations and
 * parentheses. Entries are changed in place, so the caller sees the results through its own list.
 * Position filtering is handled by the base class, which receives the line and column.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class CteColumnCollector : PositionFilterVisitor
{
   private List<ColumnInfo> sources;

   public List<ColumnInfo> GetSources()
   {
      return sources;
   }

   private void SetSources(List<ColumnInfo> list)
   {
      sources = list;
   }

   public CteColumnCollector(List<ColumnInfo> sources, int line, int column)
      : base(line, column)
   {
      SetSources(sources);
   }

   public override void Visit(WithCtesAndXmlNamespaces node)
   {
      // With an empty list, no matching takes place and the base traversal is skipped too, so
      // nested nodes are not visited.
      if (GetSources().Count > 0)
      {
         foreach (CommonTableExpression commonTableExpression in node.CommonTableExpressions)
         {
            // The name is matched with an empty schema part, and only the first matching entry is
            // updated.
            ColumnInfo item = GetSources().FirstOrDefault(c => c.MatchesName("", commonTableExpression.ExpressionName.Value));
            if (item == null)
               continue;

            item.IsDerived = false;
            // An explicit list wins, and the select list is ignored: WITH t(a, [b]) AS (...)
            // yields a and [b], each keeping its original quote type.
            if (commonTableExpression.Columns != null && commonTableExpression.Columns.Count > 0)
            {
               foreach (Identifier identifier in commonTableExpression.Columns)
               {
                  item.ColumnList.Add(WrapInQuotes(identifier.Value, identifier.QuoteType));
               }
            }
            else if (commonTableExpression.QueryExpression != null)
            {
               QuerySpecification querySpecification = null;
               QueryExpression queryExpression = commonTableExpression.QueryExpression;
               // For a set operation the left operand is followed, since its column names name the
               // result. In (SELECT x ...) UNION SELECT y, the parentheses and then the left side
               // are unwrapped, which gives x.
               while (querySpecification == null)
               {
                  if (queryExpression is QuerySpecification)
                  {
                     querySpecification = (queryExpression as QuerySpecification);
                  }
                  else if (queryExpression is BinaryQueryExpression)
                  {
                     queryExpression = (queryExpression as BinaryQueryExpression).FirstQueryExpression;
                  }
                  else
                  {
                     // Any other query expression kind stops the descent.
                     if (!(queryExpression is QueryParenthesisExpression))
                        break;

                     queryExpression = (queryExpression as QueryParenthesisExpression).QueryExpression;
                  }
               }
               if (queryExpression != null)
               {
                  foreach (SelectElement selectElement in querySpecification.SelectElements)
                  {
                     if (selectElement is SelectStarExpression)
                     {
                        // A star is recorded literally and is not expanded.
                        item.ColumnList.Add("*");
                     }
                     else if (selectElement is SelectScalarExpression)
                     {
                        SelectScalarExpression selectScalarExpression = selectElement as SelectScalarExpression;
                        if (selectScalarExpression.ColumnName != null)
                        {
                           if (selectScalarExpression.ColumnName.Identifier != null)
                           {
                              Identifier alias = selectScalarExpression.ColumnName.Identifier;
                              item.ColumnList.Add(WrapInQuotes(alias.Value, alias.QuoteType));
                           }
                           else if (selectScalarExpression.ColumnName.ValueExpression is StringLiteral)
                           {
                              string text = FragmentText.GetFragmentText(selectScalarExpression.ColumnName);
                              if (text.First() == EmbeddedResourceReader.GetIntValue(268) && text.Last() == EmbeddedResourceReader.GetIntValue(268))
                              {
                                 item.ColumnList.Add(WrapInQuotes(selectScalarExpression.ColumnName.Value, QuoteType.SquareBracket));
                              }
                              else
                              {
                                 item.ColumnList.Add(text);
                              }
                           }
                           else
                           {
                              // Any other alias form is bracketed from its source text.
                              item.ColumnList.Add("[" + FragmentText.GetFragmentText(selectScalarExpression.ColumnName) + "]");
                           }
                        }
                        else if (selectScalarExpression.Expression is ColumnReferenceExpression)
                        {
                           // An unaliased column reference takes its last name part, so SELECT
                           // o.Id yields Id.
                           Identifier lastPart = (selectScalarExpression.Expression as ColumnReferenceExpression).MultiPartIdentifier.Identifiers.LastOrDefault();
                           if (lastPart != null)
                           {
                              item.ColumnList.Add(WrapInQuotes(lastPart.Value, lastPart.QuoteType));
                           }
                        }
                        else
                        {
                           // Any other unaliased expression uses its whole text, so a + 1 becomes
                           // [a + 1].
                           item.ColumnList.Add("[" + FragmentText.GetFragmentText(selectScalarExpression) + "]");
                        }
                     }
                     else
                     {
                        item.ColumnList.Add("[" + FragmentText.GetFragmentText(selectElement) + "]");
                     }
                  }
               }
            }
         }
         base.Visit(node);
      }
   }
}
