/*
 * Reports a clustered key lookup, but only by checking the first PhysicalOp value found across the
 * nodes in list order; any other value returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class KeyLookupRule : ListProcessor
{
	public override IList<SummaryRow> CheckPlan(IList<PlanNodeData> planNodes)
	{
		string physicalOp = (from node in planNodes
			from property in node.GetProperties()
			where property.Key == "PhysicalOp"
			select property.Value).FirstOrDefault();
		List<SummaryRow> rows = new List<SummaryRow>();
		// The match is exact and case-sensitive, and a null value (no node has PhysicalOp) also
		// returns the empty list.
		if (physicalOp != "Key Lookup (Clustered)")
		{
			return rows;
		}
		SummaryRow row = new SummaryRow();
		row.SetAmount(EmbeddedResourceReader.GetDoubleValue(1));
		row.SetText("Key lookup (Clustered)");
		row.SetTitle("Time spent fetching row" + Environment.NewLine + "Could be caused by few large IO requests.");
		rows.Add(row);
		return rows;
	}
}
