using System.Collections.Generic;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class OperatorCountRule : ListProcessor
{
  /// <summary>
  /// At most one row: it is produced only when the operator count exceeds the configured maximum,
  /// so a count equal to the maximum passes.
  /// </summary>
  public override IList<SummaryRow> CheckPlan(IList<PlanNodeData> a)
  {
    List<SummaryRow> bmList = new List<SummaryRow>();
    int num = a.Count;
    if (num > EPACustomSettings.GetDefault().MaxNumberOfPlanOperators)
    {
      SummaryRow row = new SummaryRow();
      row.SetAmount(EmbeddedResourceReader.GetDoubleValue(11));
      row.SetText(ResourceStrings.GetString(8172) + num.ToString() + ResourceStrings.GetString(4120));
      row.SetTitle(ResourceStrings.GetString(4108));
      bmList.Add(row);
    }
    return bmList;
  }
}
