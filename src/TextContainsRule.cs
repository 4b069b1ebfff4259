/*
 * Adds one summary row when an operator property's text contains a fixed resource string and
 * returns an empty list otherwise.
 */
using System;
using System.Collections.Generic;

internal sealed class TextContainsRule : CheckBase
{
  public override IList<SummaryRow> CheckNode(PlanNodeData node)
  {
    List<SummaryRow> rows = new List<SummaryRow>();
    // string.Contains is ordinal and case-sensitive, so text that differs only in case is not
    // reported.
    if (node.GetProperties().ContainsKey(ResourceStrings.GetString(4736)) && node.GetProperties()[ResourceStrings.GetString(4736)].Contains(ResourceStrings.GetString(4790)))
    {
      SummaryRow row = new SummaryRow();
      row.SetAmount(EmbeddedResourceReader.GetDoubleValue(15));
      row.SetText(ResourceStrings.GetString(4775));
      row.SetTitle(ResourceStrings.GetString(4956));
      rows.Add(row);
    }
    return rows;
  }
}
