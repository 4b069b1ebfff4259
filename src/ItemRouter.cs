using System;
using System.Collections.Generic;

internal sealed class ReadingEventArgs : EventArgs
{
	private Double mReading;
	private Int32 mMode;

	internal ReadingEventArgs(Double reading, Int32 mode)
	{
		// Stored already rounded to four decimals, so 1.23456 is read back as 1.2346.
		SetReading(Math.Round(reading, 4));
		SetMode(mode);
	}

	internal Double GetReading()
	{
		return mReading;
	}

	private void SetReading(Double value)
	{
		mReading = value;
	}

	internal Int32 GetMode()
	{
		return mMode;
	}

	private void SetMode(Int32 value)
	{
		mMode = value;
	}
}

internal sealed class ItemRouter : RuleRunner
{
	private System.Collections.Generic.List<ListProcessor> m_planRules;
	private System.Collections.Generic.List<CheckBase> m_nodeRules;

	public ItemRouter()
	{
		m_planRules = new List<ListProcessor>();
		m_nodeRules = new List<CheckBase>();
		// Every concrete class in this assembly deriving from CheckBase or ListProcessor is
		// instantiated once here, so each needs a public parameterless constructor or
		// CreateInstance throws.
		Type[] types;
		try
		{
			types = typeof (RuleRunner).Assembly.GetTypes();
		}
		catch (System.Reflection.ReflectionTypeLoadException e)
		{
			// Where some types of the assembly cannot load (those over WPF, under Mono), the rules
			// are looked for among the ones that can; IsSubclassOf below reads no more of a type
			// than its bases, so it does not load them either.
			types = Array.FindAll(e.Types, type => type != null);
		}
		Int32 i = 0;
		for (i = 0; i <= types.Length - 1; i++)
		{
			var type = types[i];
			if (type.IsClass)
			{
				// A class matching both base types is created twice, once for each list.
				if (type.IsSubclassOf(typeof (CheckBase)))
				{
					m_nodeRules.Add(Activator.CreateInstance(type) as CheckBase);
				}
				if (type.IsSubclassOf(typeof (ListProcessor)))
				{
					m_planRules.Add(Activator.CreateInstance(type) as ListProcessor);
				}
			}
		}
	}

	public override IDictionary<Int64, IList<SummaryRow>> RouteItems(System.Collections.Generic.IList<PlanNodeData> planNodes)
	{
		IList<SummaryRow> results;
		var returnValue = new Dictionary<Int64, IList<SummaryRow>>();
		returnValue[-1] = new List<SummaryRow>();
		foreach (var rule in m_planRules)
		{
			IList<SummaryRow> rows = rule.CheckPlan(planNodes);
			// Key -1 always exists, even when no processor returns rows.
			if (rows.Count > 0)
				(returnValue[-1] as List<SummaryRow>).AddRange(rows);
		}

		using (var nodeEnumerator = planNodes.GetEnumerator())
		{
			while (nodeEnumerator.MoveNext())
			{
				var node = nodeEnumerator.Current;
				results = CheckNode(node);
				if (results.Count > 0)
				{
					// An item whose id is already a key replaces the earlier rows; an id
					// of -1 replaces the processor rows. Items with no check rows add no key.
					returnValue[node.GetId()] = results;
				}
			}
		}

		return returnValue;
	}

	private IList<SummaryRow> CheckNode(PlanNodeData node)
	{
		List<SummaryRow> returnValue = new List<SummaryRow>();
		foreach (var rule in m_nodeRules)
		{
			returnValue.AddRange(rule.CheckNode(node));
		}

		return returnValue;
	}
}
