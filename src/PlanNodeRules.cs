/*
 * Six rule classes derived from CheckBase each read one node's string property map and return a
 * new list of SummaryRow findings, which stays empty when the rule does not apply. Each CheckNode
 * first checks that its key property exists and returns early otherwise. It then converts property
 * text to numbers or booleans and compares the result with thresholds from
 * EPACustomSettings.GetDefault() or with values from EmbeddedResourceReader. A triggered rule
 * fills a SummaryRow with an amount, a text and a title built from resource strings, often
 * including the threshold.
 */
using SSMSToolsPackFeatures.SqlEPA;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

internal sealed class CompileMemoryRule : CheckBase
{
	public override IList<SummaryRow> CheckNode(PlanNodeData node)
	{
		List<SummaryRow> list = new List<SummaryRow>();
		if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(5063)))
		{
			return list;
		}
		// Convert.ToInt32 on the property text throws FormatException for non-integer text such as
		// "12.5". The comparison is strict, so a value equal to MaxCompileMemory adds no row.
		if (Convert.ToInt32(node.GetProperties()[ResourceStrings.GetString(5063)]) > SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.GetDefault().MaxCompileMemory)
		{
			SummaryRow row = new SummaryRow();
			row.SetAmount(EmbeddedResourceReader.GetDoubleValue(16));
			row.SetText(ResourceStrings.GetString(5065) + SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.GetDefault().MaxCompileMemory.ToString() + ResourceStrings.GetString(5120));
			row.SetTitle(ResourceStrings.GetString(5154));
			list.Add(row);
		}
		return list;
	}
}

internal sealed class HighRowCountRule : CheckBase
{
	public override IList<SummaryRow> CheckNode(PlanNodeData node)
	{
		List<SummaryRow> list = new List<SummaryRow>();
		if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(5294)))
		{
			return list;
		}
		// The flag starts from a resource integer cast to byte, so only its low 8 bits decide
		// whether it is true.
		bool tooManyRows = (byte)EmbeddedResourceReader.GetIntValue(0) != 0;
		// A single row-count property takes precedence, and the product of two other properties is
		// used only when it is missing. For example, 2,000 × 50 = 100,000 is compared against
		// HighNumberOfRows.
		if (node.GetProperties().ContainsKey(ResourceStrings.GetString(5333)))
		{
			// Parsing uses the current culture, so the decimal and group separators follow the
			// user's locale.
			if (Convert.ToDouble(node.GetProperties()[ResourceStrings.GetString(5333)], CultureInfo.CurrentCulture) > SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.GetDefault().HighNumberOfRows)
			{
				tooManyRows = (byte)EmbeddedResourceReader.GetIntValue(1) != 0;
			}
		}
		else if (node.GetProperties().ContainsKey(ResourceStrings.GetString(5336)) && node.GetProperties().ContainsKey(ResourceStrings.GetString(5325)))
		{
			double num = Convert.ToDouble(node.GetProperties()[ResourceStrings.GetString(5336)], CultureInfo.CurrentCulture);
			double num2 = Convert.ToDouble(node.GetProperties()[ResourceStrings.GetString(5325)], CultureInfo.CurrentCulture);
			if (num * num2 > SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.GetDefault().HighNumberOfRows)
			{
				tooManyRows = (byte)EmbeddedResourceReader.GetIntValue(1) != 0;
			}
		}
		if (tooManyRows)
		{
			SummaryRow row = new SummaryRow();
			row.SetAmount(EmbeddedResourceReader.GetDoubleValue(16));
			row.SetText(ResourceStrings.GetString(5368) + SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.GetDefault().HighNumberOfRows.ToString() + ResourceStrings.GetString(5393));
			row.SetTitle(ResourceStrings.GetString(5378));
			list.Add(row);
		}
		return list;
	}
}

internal sealed class DisabledSettingRule : CheckBase
{
	public override IList<SummaryRow> CheckNode(PlanNodeData node)
	{
		List<SummaryRow> list = new List<SummaryRow>();
		if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(5696)))
		{
			return list;
		}
		// Convert.ToBoolean on text accepts only "True" or "False" (case-insensitive) and throws
		// otherwise. A row is added only when the value parses as false.
		if (!Convert.ToBoolean(node.GetProperties()[ResourceStrings.GetString(5696)]))
		{
			SummaryRow row = new SummaryRow();
			row.SetAmount(EmbeddedResourceReader.GetDoubleValue(0));
			row.SetText(ResourceStrings.GetString(5751));
			row.SetTitle(ResourceStrings.GetString(5839));
			list.Add(row);
		}
		return list;
	}
}

internal sealed class PatternMatchRule : CheckBase
{
	public override IList<SummaryRow> CheckNode(PlanNodeData node)
	{
		List<SummaryRow> list = new List<SummaryRow>();
		if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(6057)))
		{
			return list;
		}
		string value = node.GetProperties()[ResourceStrings.GetString(6057)];
		// The separator array's size, the index it sets and the character stored there all come
		// from resource integers. Splitting on it lets each segment be matched on its own.
		char[] separators = new char[EmbeddedResourceReader.GetIntValue(1)];
		separators[EmbeddedResourceReader.GetIntValue(0)] = (char)EmbeddedResourceReader.GetIntValue(43);
		string[] segments = value.Split(separators);
		for (int i = EmbeddedResourceReader.GetIntValue(0); i < segments.Length; i += EmbeddedResourceReader.GetIntValue(1))
		{
			string segment = segments[i];
			Regex regex = new Regex(ResourceStrings.GetString(6111));
			// Each qualifying match adds its own row, so a segment with several matches yields
			// several rows with the same text and different titles.
			foreach (Match match in regex.Matches(segment))
			{
				// A match is reported only when its index exceeds the resource bound and one
				// marker string appears before it or another appears after it.
				if (match.Index > EmbeddedResourceReader.GetIntValue(0))
				{
					if (segment.Substring(EmbeddedResourceReader.GetIntValue(0), match.Index).Contains(ResourceStrings.GetString(6084)) || segment.Substring(match.Index + match.Length).Contains(ResourceStrings.GetString(6082)))
					{
						SummaryRow row = new SummaryRow();
						row.SetAmount(EmbeddedResourceReader.GetDoubleValue(12));
						row.SetText(ResourceStrings.GetString(6080) + segment + ResourceStrings.GetString(6113));
						row.SetTitle(ResourceStrings.GetString(2109) + match.Value + ResourceStrings.GetString(2162));
						list.Add(row);
					}
				}
			}
		}
		return list;
	}
}

internal sealed class RowRatioRule : CheckBase
{
	public override IList<SummaryRow> CheckNode(PlanNodeData node)
	{
		List<SummaryRow> list = new List<SummaryRow>();
		if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(2160)))
		{
			return list;
		}
		// The != operator compares strings ordinally and case-sensitively, so a differently cased
		// value makes the rule skip the node.
		if (node.GetProperties()[ResourceStrings.GetString(2160)] != ResourceStrings.GetString(2151))
		{
			return list;
		}
		if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(2144)))
		{
			return list;
		}
		// All three numeric properties must be present, otherwise the empty list is returned.
		if (node.GetProperties().ContainsKey(ResourceStrings.GetString(2199)))
		{
			if (node.GetProperties().ContainsKey(ResourceStrings.GetString(2200)))
			{
				double num = Convert.ToDouble(node.GetProperties()[ResourceStrings.GetString(2144)], CultureInfo.CurrentCulture);
				double num2 = Convert.ToDouble(node.GetProperties()[ResourceStrings.GetString(2199)], CultureInfo.CurrentCulture);
				double num3 = Convert.ToDouble(node.GetProperties()[ResourceStrings.GetString(2200)], CultureInfo.CurrentCulture);
				// For example, 10 / (5 × 4) = 0.5. A zero product gives Infinity, or NaN when the
				// numerator is also zero. NaN fails both comparisons below, so it adds no row.
				double ratio = num / (num2 * num3);
				// A row is added when the ratio falls outside the band whose upper and lower
				// limits come from two resource doubles.
				if (ratio > EmbeddedResourceReader.GetDoubleValue(5) || ratio < EmbeddedResourceReader.GetDoubleValue(13))
				{
					SummaryRow row = new SummaryRow();
					row.SetAmount(EmbeddedResourceReader.GetDoubleValue(16));
					row.SetText(ResourceStrings.GetString(2231));
					row.SetTitle(ResourceStrings.GetString(2355) + System.Environment.NewLine + ResourceStrings.GetString(2371));
					list.Add(row);
				}
				return list;
			}
		}
		return list;
	}
}

internal sealed class SortRowsRule : CheckBase
{
	public override IList<SummaryRow> CheckNode(PlanNodeData node)
	{
		List<SummaryRow> list = new List<SummaryRow>();
		if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(2437)))
		{
			return list;
		}
		if (node.GetProperties()[ResourceStrings.GetString(2437)] != ResourceStrings.GetString(2440))
		{
			return list;
		}
		// This resource value is the row count used when neither row property exists. It is also
		// the bound the multiplier must exceed.
		double rowCount = EmbeddedResourceReader.GetDoubleValue(2);
		// The direct row property wins, and the base count times the multiplier is used only when
		// it is absent.
		if (node.GetProperties().ContainsKey(ResourceStrings.GetString(2485)))
		{
			rowCount = Convert.ToDouble(node.GetProperties()[ResourceStrings.GetString(2485)], CultureInfo.CurrentCulture);
		}
		else if (node.GetProperties().ContainsKey(ResourceStrings.GetString(2488)))
		{
			rowCount = Convert.ToDouble(node.GetProperties()[ResourceStrings.GetString(2488)], CultureInfo.CurrentCulture);
			if (node.GetProperties().ContainsKey(ResourceStrings.GetString(2477)))
			{
				double multiplier = Convert.ToDouble(node.GetProperties()[ResourceStrings.GetString(2477)], CultureInfo.CurrentCulture);
				if (multiplier > EmbeddedResourceReader.GetDoubleValue(2))
				{
					// For example, 1,000 rows with a multiplier of 3 give 3,000 rows for the
					// threshold check.
					rowCount *= multiplier;
				}
			}
		}
		// The comparison is strict, so exactly MaxRowsForSort rows add no row.
		if (rowCount > SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.GetDefault().MaxRowsForSort)
		{
			SummaryRow row = new SummaryRow();
			row.SetAmount(EmbeddedResourceReader.GetDoubleValue(17));
			row.SetText(ResourceStrings.GetString(2520) + SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.GetDefault().MaxRowsForSort.ToString() + ResourceStrings.GetString(2549));
			row.SetTitle(ResourceStrings.GetString(2606));
			list.Add(row);
		}
		return list;
	}
}
