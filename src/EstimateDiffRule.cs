using System;
using System.Collections.Generic;
using System.Globalization;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class EstimateDiffRule : CheckBase
{
  /// <summary>
  /// Flags an operator whose actual and estimated values, both read from its properties, differ by more
  /// than the configured percentage; it returns nothing if either key is missing.
  /// </summary>
  public override IList<SummaryRow> CheckNode(PlanNodeData a)
  {
    decimal num1 = new decimal();
    decimal num2 = new decimal();
    List<SummaryRow> bmList = new List<SummaryRow>();
    if (!a.GetProperties().ContainsKey(ResourceStrings.GetString(4189)))
      return bmList;
    if (!a.GetProperties().ContainsKey(ResourceStrings.GetString(4160)))
      return bmList;
    decimal num4 = decimal.Parse(a.GetProperties()[ResourceStrings.GetString(4189)], (NumberStyles) EmbeddedResourceReader.GetIntValue(117), (IFormatProvider) CultureInfo.CurrentCulture);
    // The setting is turned into a fraction by dividing it by an embedded constant.
    num2 = Convert.ToDecimal(EPACustomSettings.GetDefault().DiffBetweenActualAndEstimatedForAnyOperator) / new decimal(EmbeddedResourceReader.GetIntValue(66));
    num1 = decimal.Parse(a.GetProperties()[ResourceStrings.GetString(4160)], (NumberStyles) EmbeddedResourceReader.GetIntValue(117), (IFormatProvider) CultureInfo.CurrentCulture);
    // Tolerance band around the estimate: for an estimate of 100 and a fraction of 0.5, values
    // below 50 or above 150 are flagged. Parsing throws on text that isn't numeric.
    if (num4 < num1 * (decimal.One - num2) || num4 > num1 * (decimal.One + num2))
    {
      SummaryRow row = new SummaryRow();
      row.SetAmount(EmbeddedResourceReader.GetDoubleValue(12));
      int num3 = EPACustomSettings.GetDefault().DiffBetweenActualAndEstimatedForAnyOperator;
      row.SetText(string.Format(ResourceStrings.GetString(4213) + num3.ToString(ResourceStrings.GetString(4287)) + ResourceStrings.GetString(4262), (object) num4, (object) num1));
      row.SetTitle(ResourceStrings.GetString(4366) + Environment.NewLine + ResourceStrings.GetString(4445));
      bmList.Add(row);
    }
    return bmList;
  }
}
