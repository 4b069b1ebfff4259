/*
 * Parses an operator's actual and estimated values as decimals under the current culture and
 * builds a tolerance band around the estimate from a configured percentage. It adds one summary
 * row when the actual value falls outside that band.
 */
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
  public override IList<SummaryRow> CheckNode(PlanNodeData node)
  {
    decimal estimated = new decimal();
    decimal tolerance = new decimal();
    List<SummaryRow> rows = new List<SummaryRow>();
    if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(4189)))
      return rows;
    if (!node.GetProperties().ContainsKey(ResourceStrings.GetString(4160)))
      return rows;
    // decimal.Parse throws when the property text does not fit the number style and culture, and
    // nothing here catches that exception.
    decimal actual = decimal.Parse(node.GetProperties()[ResourceStrings.GetString(4189)], (NumberStyles) EmbeddedResourceReader.GetIntValue(117), CultureInfo.CurrentCulture);
    // Dividing the setting by a stored divisor turns it into a fraction, and that fraction widens
    // the band equally on both sides.
    tolerance = Convert.ToDecimal(EPACustomSettings.GetDefault().DiffBetweenActualAndEstimatedForAnyOperator) / new decimal(EmbeddedResourceReader.GetIntValue(66));
    estimated = decimal.Parse(node.GetProperties()[ResourceStrings.GetString(4160)], (NumberStyles) EmbeddedResourceReader.GetIntValue(117), CultureInfo.CurrentCulture);
    // The bounds are inclusive: with a fraction of 0.5 and an estimate of 100 the band is 50 to
    // 150, so 150 passes and 40 is flagged. An estimate of zero shrinks the band to zero, so any
    // nonzero actual value is flagged.
    if (actual < estimated * (decimal.One - tolerance) || actual > estimated * (decimal.One + tolerance))
    {
      SummaryRow row = new SummaryRow();
      row.SetAmount(EmbeddedResourceReader.GetDoubleValue(12));
      int percentage = EPACustomSettings.GetDefault().DiffBetweenActualAndEstimatedForAnyOperator;
      // The message shows the raw setting rather than the fraction, and actual and estimated go in
      // as format arguments.
      row.SetText(string.Format(ResourceStrings.GetString(4213) + percentage.ToString(ResourceStrings.GetString(4287)) + ResourceStrings.GetString(4262), actual, estimated));
      row.SetTitle(ResourceStrings.GetString(4366) + Environment.NewLine + ResourceStrings.GetString(4445));
      rows.Add(row);
    }
    return rows;
  }
}
