/// <summary>
/// Holds one filter entry's name, pattern, note and enabled flag behind get and set methods, with
/// no checks on the values; ToString returns the pattern, so a control listing these objects shows
/// their patterns.
/// </summary>
internal sealed class FilterProperty
{
	private string name;
	private string pattern;
	private string note;
	private bool isEnabled;

	internal string GetName()
	{
		return this.name;
	}

	internal void SetName(string value)
	{
		this.name = value;
	}

	internal string GetPattern()
	{
		return this.pattern;
	}

	internal void SetPattern(string value)
	{
		this.pattern = value;
	}

	internal string GetNote()
	{
		return this.note;
	}

	internal void SetNote(string value)
	{
		this.note = value;
	}

	internal bool GetIsEnabled()
	{
		return this.isEnabled;
	}

	internal void SetIsEnabled(bool value)
	{
		this.isEnabled = value;
	}

	public override string ToString()
	{
		return this.GetPattern();
	}
}
