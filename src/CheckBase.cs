using System.Collections.Generic;

/// <summary>
/// Runs the plan rules over the nodes of a plan: the rows of the plan-wide rules under key -1 and
/// the rows of the per-node rules under each node's id.
/// </summary>
internal abstract class RuleRunner
{
	public abstract IDictionary<long, IList<SummaryRow>> RouteItems(IList<PlanNodeData> messageList);
}

/// <summary>
/// A rule over one plan node: the rows it finds in the node's properties, none when it finds
/// nothing. Every concrete rule in the assembly is found and run.
/// </summary>
internal abstract class CheckBase
{
	public abstract IList<SummaryRow> CheckNode(PlanNodeData node);
}

/// <summary>
/// A rule over all nodes of a plan at once; its rows belong to no single node.
/// </summary>
internal abstract class ListProcessor
{
	public abstract IList<SummaryRow> CheckPlan(IList<PlanNodeData> planNodes);
}

/// <summary>
/// Two values kept together: a node and one of its properties, or an item and its rows.
/// </summary>
internal sealed class NodePropertyPair<T1, T2>
{
	private readonly T1 first;
	private readonly T2 second;

	internal NodePropertyPair(T1 first, T2 second)
	{
		this.first = first;
		this.second = second;
	}

	internal T1 First()
	{
		return first;
	}

	internal T2 Second()
	{
		return second;
	}
}
