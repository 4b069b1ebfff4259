/*
 * Turns a plan node's option-list property into at most one summary row. The value is split on the
 * current culture's list separator, and each entry is split on a resource-defined character into a
 * name and a boolean value. One specific option that is on, or any other option that is off, adds
 * a message to the row text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class OptionListRule : CheckBase
{
  /// <summary>
  /// Returns at most one row, and an empty list when the node lacks the property or no option matches.
  /// </summary>
  public override IList<SummaryRow> CheckNode(PlanNodeData state)
  {
    List<SummaryRow> summaryRowList = new List<SummaryRow>();
    if (state.GetProperties().ContainsKey(ResourceStrings.GetString(2710)))
    {
      string options = state.GetProperties()[ResourceStrings.GetString(2710)].Replace(ResourceStrings.GetString(2690), "");
      string[] separators = new string[EmbeddedResourceReader.GetIntValue(1)];
      separators[EmbeddedResourceReader.GetIntValue(0)] = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
      string text = "";
      foreach (string option in options.Split(separators, (StringSplitOptions) EmbeddedResourceReader.GetIntValue(1)))
      {
        char[] valueSeparators = new char[EmbeddedResourceReader.GetIntValue(1)];
        valueSeparators[EmbeddedResourceReader.GetIntValue(0)] = (char) EmbeddedResourceReader.GetIntValue(354);
        string[] parts = option.Split(valueSeparators);
        // Convert.ToBoolean accepts only "True" or "False", in any case, and throws
        // FormatException on other text, so a malformed value stops the check.
        bool isOn = Convert.ToBoolean(parts[EmbeddedResourceReader.GetIntValue(1)]);
        if (parts[EmbeddedResourceReader.GetIntValue(0)] == ResourceStrings.GetString(2688) & isOn)
          text += ResourceStrings.GetString(2751);
        if (parts[EmbeddedResourceReader.GetIntValue(0)] != ResourceStrings.GetString(2688) && !isOn)
          text += string.Format(ResourceStrings.GetString(2804), parts[EmbeddedResourceReader.GetIntValue(0)]);
      }
      // Messages build up across all entries, so the row is added only when at least one was
      // produced.
      if (text != "")
      {
        SummaryRow summaryRow = new SummaryRow();
        summaryRow.SetAmount(EmbeddedResourceReader.GetDoubleValue(12));
        summaryRow.SetText(text);
        summaryRow.SetTitle(ResourceStrings.GetString(2842));
        summaryRowList.Add(summaryRow);
      }
    }
    return summaryRowList;
  }
}
