/// <summary>
/// Holds one result row's text, title and amount; setters are internal, so rows are filled inside
/// the assembly and read through the public getters.
/// </summary>
internal sealed class SummaryRow
{
	private string text;

	private string title;

	private double amount;

	internal SummaryRow()
	{
	}

	public string GetText()
	{
		return text;
	}

	internal void SetText(string value)
	{
		text = value;
	}

	public string GetTitle()
	{
		return title;
	}

	internal void SetTitle(string value)
	{
		title = value;
	}

	public double GetAmount()
	{
		return amount;
	}

	internal void SetAmount(double value)
	{
		amount = value;
	}
}
