/*
 * Adds one summary row for an operator whose flag property converts to true and whose second
 * property, upper-cased, equals a fixed resource string. A missing property or a false flag gives
 * an empty list.
 */
using System;
using System.Collections.Generic;

internal sealed class LookupHintRule : CheckBase
{
  public override IList<SummaryRow> CheckNode(PlanNodeData node)
  {
    List<SummaryRow> rows = new List<SummaryRow>();
    if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(4464)))
      return rows;
    if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(4472)))
      return rows;
    // Convert.ToBoolean throws on text other than true or false, so a malformed flag stops the
    // check with an exception.
    if (!Convert.ToBoolean(node.GetProperties()[ResourceStrings.GetString(4464)]))
      return rows;
    if (node.GetProperties()[ResourceStrings.GetString(4472)].ToUpper() == ResourceStrings.GetString(4458))
    {
      SummaryRow row = new SummaryRow();
      row.SetAmount(EmbeddedResourceReader.GetDoubleValue(13));
      row.SetText(ResourceStrings.GetString(4499));
      row.SetTitle(ResourceStrings.GetString(4520));
      rows.Add(row);
    }
    return rows;
  }
}
