using System;
using System.Collections.Generic;

internal sealed class LookupHintRule : CheckBase
{
  /// <summary>
  /// Both keys must be present and the flag must parse as true; Convert.ToBoolean throws on text
  /// that isn't a boolean.
  /// </summary>
  public override IList<SummaryRow> CheckNode(PlanNodeData a)
  {
    List<SummaryRow> bmList1 = new List<SummaryRow>();
    if (!a.GetProperties().ContainsKey(ResourceStrings.GetString(4464)))
      return bmList1;
    if (!a.GetProperties().ContainsKey(ResourceStrings.GetString(4472)))
      return bmList1;
    if (!Convert.ToBoolean(a.GetProperties()[ResourceStrings.GetString(4464)]))
      return bmList1;
    // The comparison ignores case only on this side; the resource string is compared exactly.
    if (a.GetProperties()[ResourceStrings.GetString(4472)].ToUpper() == ResourceStrings.GetString(4458))
    {
      SummaryRow row = new SummaryRow();
      row.SetAmount(EmbeddedResourceReader.GetDoubleValue(13));
      row.SetText(ResourceStrings.GetString(4499));
      row.SetTitle(ResourceStrings.GetString(4520));
      bmList1.Add(row);
    }
    return bmList1;
  }
}
