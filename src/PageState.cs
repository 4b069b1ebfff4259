/// <summary>
/// Holds one page's preview item, its zoom scale and its caption. Setters store the value as given
/// with no range or null check.
/// </summary>
internal sealed class PageState
{
	ThumbnailControl iItem;

	double iScale;

	string iLabel;
	public PageState()
	{
		// Scale starts at zero until a caller sets one; item and label stay null until set.
		this.iScale = 0.0;

	}

	internal ThumbnailControl GetItem()
	{
		ThumbnailControl returnValue = default;

		try
		{
			returnValue = this.iItem;
		}
		catch (System.Exception e)
		{
			throw;
		}

		return returnValue;
	}

	internal void SetItem(ThumbnailControl value)
	{
		try
		{
			this.iItem = value;
		}
		catch (System.Exception e)
		{
			throw;
		}
	}
	internal double GetScale()
	{
		double returnValue = default;

		try
		{
			returnValue = this.iScale;
		}
		catch (System.Exception e)
		{
			throw;
		}

		return returnValue;
	}

	internal void SetScale(double value)
	{
		try
		{
			this.iScale = value;
		}
		catch (System.Exception e)
		{
			throw;
		}
	}
	internal string GetLabel()
	{
		string returnValue = default;

		try
		{
			returnValue = this.iLabel;
		}
		catch (System.Exception e)
		{
			throw;
		}

		return returnValue;
	}

	internal void SetLabel(string value)
	{
		try
		{
			this.iLabel = value;
		}
		catch (System.Exception e)
		{
			throw;
		}
	}
}
