/// <summary>
/// Turns a scaled number into a whole-number label text followed by a unit suffix.
/// </summary>
internal sealed class LabelFormatter
{
	internal static string FormatLabel(double value)
	{
		string label = default;
		try
		{
			// Convert.ToInt32 rounds half to even and throws OverflowException when the scaled
			// product falls outside the Int32 range.
			var scaled = System.Convert.ToInt32(value * EmbeddedResourceReader.GetDoubleValue(8));
			label = string.Concat(scaled.ToString(), ResourceStrings.GetString(6792));
		}
		catch (System.Exception)
		{
			throw;
		}
		return label;
	}

	/// <summary>
	/// The tooltip of a preset value.
	/// </summary>
	internal static string FormatText(double value)
	{
		return FormatLabel(value);
	}

	/// <summary>
	/// The picture of a preset value; the pictures are not in the build, so each is a blank
	/// placeholder.
	/// </summary>
	internal static System.Drawing.Image GetImage(double value)
	{
		return new System.Drawing.Bitmap(1, 1);
	}
}
