/*
 * Checks the whole plan at once and adds one summary row, with the operator count in its text,
 * when the plan has more operators than the configured maximum.
 */
using System.Collections.Generic;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class OperatorCountRule : ListProcessor
{
  public override IList<SummaryRow> CheckPlan(IList<PlanNodeData> planNodes)
  {
    List<SummaryRow> rows = new List<SummaryRow>();
    int count = planNodes.Count;
    // The comparison is strict, so a plan with exactly the maximum count passes.
    if (count > EPACustomSettings.GetDefault().MaxNumberOfPlanOperators)
    {
      SummaryRow row = new SummaryRow();
      row.SetAmount(EmbeddedResourceReader.GetDoubleValue(11));
      row.SetText(ResourceStrings.GetString(8172) + count.ToString() + ResourceStrings.GetString(4120));
      row.SetTitle(ResourceStrings.GetString(4108));
      rows.Add(row);
    }
    return rows;
  }
}
