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
}
