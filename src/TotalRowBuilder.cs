/*
 * Sums one numeric property over every node and emits a single row only when the total exceeds a
 * configured threshold.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class TotalRowBuilder : ListProcessor
{
	public override IList<SummaryRow> CheckPlan(IList<PlanNodeData> planNodes)
	{
		double total = (from entry in planNodes.SelectMany((PlanNodeData node) => node.GetProperties(), (PlanNodeData node, KeyValuePair<string, string> property) => new { node, property }).Where(entry => entry.property.Key == "ActualBuildEXPLICIT_THRESHOLD")
			select Convert.ToDouble(entry.property.Value)).Sum();
		List<SummaryRow> rows = new List<SummaryRow>();
		// A total equal to the threshold still produces no row.
		if (total <= EmbeddedResourceReader.GetDoubleValue(9))
		{
			return rows;
		}
		SummaryRow row = new SummaryRow();
		row.SetAmount(EmbeddedResourceReader.GetDoubleValue(7));
		// N0 rounds to whole numbers with group separators, e.g. 1234567.8 scaled by 1 shows as
		// 1,234,568 under en-US.
		row.SetText("Boredom - " + (total * EmbeddedResourceReader.GetDoubleValue(8)).ToString("N0") + " (A lot of memory allocating going on.)" + Environment.NewLine + "Considering ordering good rows one time and getting more memory.");
		row.SetTitle("Adventures");
		rows.Add(row);
		return rows;
	}
}
