using System;
using System.Collections.Generic;

internal sealed class ReadingEventArgs : EventArgs
{
	private Double mElapsedTime;
	private Int32 _EventSequence;

	internal ReadingEventArgs(Double value, Int32 value1)
	{
		// Stored already rounded to four decimals, so 1.23456 is read back as 1.2346.
		SetReading(Math.Round(value, 4));
		SetCount(value1);
	}

	internal Double GetReading()
	{
		return mElapsedTime;
	}

	private void SetReading(Double value)
	{
		mElapsedTime = value;
	}

	internal Int32 GetCount()
	{
		return _EventSequence;
	}

	private void SetCount(Int32 value)
	{
		_EventSequence = value;
	}
}

internal sealed class ItemRouter : RuleRunner
{
	private System.Collections.Generic.List<ListProcessor> m_eventReader;
	private System.Collections.Generic.List<CheckBase> m_StatisticsEvents;

	public ItemRouter()
	{
		m_eventReader = new List<ListProcessor>();
		m_StatisticsEvents = new List<CheckBase>();
		// Every concrete class in this assembly deriving from CheckBase or ListProcessor is
		// instantiated once here, so each needs a public parameterless constructor or
		// CreateInstance throws.
		Type[] tempTypeArray;
		try
		{
			tempTypeArray = typeof (RuleRunner).Assembly.GetTypes();
		}
		catch (System.Reflection.ReflectionTypeLoadException e)
		{
			// Where some types of the assembly cannot load (those over WPF, under Mono), the rules
			// are looked for among the ones that can; IsSubclassOf below reads no more of a type
			// than its bases, so it does not load them either.
			tempTypeArray = Array.FindAll(e.Types, type => type != null);
		}
		Int32 loopTo = 0;
		for (loopTo = 0; loopTo <= tempTypeArray.Length - 1; loopTo++)
		{
			var t = tempTypeArray[loopTo];
			if (t.IsClass)
			{
				// A class matching both base types is created twice, once for each list.
				if (t.IsSubclassOf(typeof (CheckBase)))
				{
					m_StatisticsEvents.Add(Activator.CreateInstance(t) as CheckBase);
				}
				if (t.IsSubclassOf(typeof (ListProcessor)))
				{
					m_eventReader.Add(Activator.CreateInstance(t) as ListProcessor);
				}
			}
		}
	}

	public override IDictionary<Int64, IList<SummaryRow>> RouteItems(System.Collections.Generic.IList<PlanNodeData> messageList)
	{
		IList<SummaryRow> results;
		var returnValue = new Dictionary<Int64, IList<SummaryRow>>();
		returnValue[-1] = new List<SummaryRow>();
		foreach (var reader in m_eventReader)
		{
			IList<SummaryRow> listValue = reader.CheckPlan(messageList);
			// Key -1 always exists, even when no processor returns rows.
			if (listValue.Count > 0)
				(returnValue[-1] as List<SummaryRow>).AddRange(listValue);
		}

		using (var messageParserEnumerator = messageList.GetEnumerator())
		{
			while (messageParserEnumerator.MoveNext())
			{
				var messageParser = messageParserEnumerator.Current;
				results = GetStatisticResult(messageParser);
				if (results.Count > 0)
				{
					// An item whose id is already a key replaces the earlier rows; an id
					// of -1 replaces the processor rows. Items with no check rows add no key.
					returnValue[messageParser.GetId()] = results;
				}
			}
		}

		return returnValue;
	}

	private IList<SummaryRow> GetStatisticResult(PlanNodeData messageParser)
	{
		List<SummaryRow> returnValue = new List<SummaryRow>();
		foreach (var statisticResult in m_StatisticsEvents)
		{
			returnValue.AddRange(statisticResult.CheckNode(messageParser));
		}

		return returnValue;
	}
}
