using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class OperatorRowsRule : ListProcessor
{
  /// <summary>
  /// Reports plan operators whose id lies strictly between the lowest and highest id of
  /// the operators matched by the filter, all in one summary row; returns an empty list when
  /// nothing matches or nothing lies between.
  /// </summary>
  public override IList<SummaryRow> CheckPlan(IList<PlanNodeData> planNodes)
  {
    OperatorRowsRule.RowRangeFilter filter = new OperatorRowsRule.RowRangeFilter();
    List<SummaryRow> rows = new List<SummaryRow>();
    filter.IsEnabled = EmbeddedResourceReader.GetIntValue(0) != 0;
    // Operators is lazy and is enumerated again by each Count, Min, Max and Except below, so the
    // matching runs more than once.
    filter.Operators = planNodes
      .SelectMany<PlanNodeData, KeyValuePair<string, string>, NodePropertyPair<PlanNodeData, KeyValuePair<string, string>>>(
        state => state.GetProperties(),
        (state, pair) => new NodePropertyPair<PlanNodeData, KeyValuePair<string, string>>(state, pair))
      .Where(filter.MatchesPair)
      .Select(pair => pair.First());
    // This check must come first: Min and Max in IsWithinRowRange throw on an empty sequence.
    if (filter.Operators.Count<PlanNodeData>() == 0)
      return rows;
    // Except removes the matched operators themselves, so only those in between are reported.
    IEnumerable<PlanNodeData> source = planNodes.Where<PlanNodeData>(filter.IsWithinRowRange).Except<PlanNodeData>(filter.Operators);
    if (source.Count<PlanNodeData>() == 0)
      return rows;
    SummaryRow row = new SummaryRow();
    row.SetAmount(EmbeddedResourceReader.GetDoubleValue(10));
    row.SetText(ResourceStrings.GetString(8053));
    row.SetTitle(ResourceStrings.GetString(8113));
    // Each operator in between appends a new line with its id and name to the single row's
    // text.
    foreach (PlanNodeData state in source)
    {
      string[] parts = new string[EmbeddedResourceReader.GetIntValue(25)];
      parts[EmbeddedResourceReader.GetIntValue(0)] = row.GetText();
      parts[EmbeddedResourceReader.GetIntValue(1)] = Environment.NewLine;
      parts[EmbeddedResourceReader.GetIntValue(4)] = state.GetId().ToString();
      parts[EmbeddedResourceReader.GetIntValue(8)] = ResourceStrings.GetString(8184);
      parts[EmbeddedResourceReader.GetIntValue(7)] = state.GetName();
      row.SetText(string.Concat(parts));
    }
    rows.Add(row);
    return rows;
  }

  private sealed partial class RowRangeFilter
  {
    public bool IsEnabled;
    public IEnumerable<PlanNodeData> Operators;

    /// <summary>
    /// A property matches when its value reads as a flag equal to IsEnabled; other values never
    /// match.
    /// </summary>
    internal bool MatchesPair(NodePropertyPair<PlanNodeData, KeyValuePair<string, string>> pair)
    {
      bool flag;
      return bool.TryParse(pair.Second().Value, out flag) && flag == this.IsEnabled;
    }

    /// <summary>
    /// Strict bounds: an operator whose id equals the lowest or highest one is not counted.
    /// </summary>
    internal bool IsWithinRowRange(PlanNodeData node)
    {
      if (node.GetId() > this.Operators.Min<PlanNodeData>(state => state.GetId()))
      {
        return node.GetId() < this.Operators.Max<PlanNodeData>(state => state.GetId());
      }
      return false;
    }
  }
}
