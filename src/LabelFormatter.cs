/// <summary>
/// Turns a scaled number into a whole-number label text followed by a unit suffix.
/// </summary>
internal sealed class LabelFormatter
{
	internal static string FormatLabel(double intIn)
	{
		var T = intIn;
		string num = default;
		try
		{
			// Convert.ToInt32 rounds half to even and throws OverflowException when the scaled
			// product falls outside the Int32 range.
			var int32 = System.Convert.ToInt32(T * EmbeddedResourceReader.GetDoubleValue(8));
			num = string.Concat(int32.ToString(), ResourceStrings.GetString(6792));
		}
		catch (System.Exception)
		{
			throw;
		}
		return num;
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
