/*
 * Adds one summary row when the operator has a particular property and that property converts to
 * true. Otherwise it returns an empty list.
 */
using System;
using System.Collections.Generic;

internal sealed class SettingFlagRule : CheckBase
{
  public override IList<SummaryRow> CheckNode(PlanNodeData node)
  {
    List<SummaryRow> rows = new List<SummaryRow>();
    // The key check runs first so the indexer never meets a missing key, but Convert.ToBoolean
    // still throws on non-boolean text.
    if (node.GetProperties().ContainsKey(ResourceStrings.GetString(4587)) && Convert.ToBoolean(node.GetProperties()[ResourceStrings.GetString(4587)]))
    {
      SummaryRow row = new SummaryRow();
      row.SetAmount(EmbeddedResourceReader.GetDoubleValue(14));
      row.SetText(ResourceStrings.GetString(4626));
      row.SetTitle(ResourceStrings.GetString(4670));
      rows.Add(row);
    }
    return rows;
  }
}
