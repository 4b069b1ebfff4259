using System.Collections.Generic;

internal sealed class ItemTracker
{
	private List<string> items;

	private int count;

	private string label;

	private bool enabled;

	public ItemTracker(int count, string label)
	{
		this.items = new List<string>();
		this.SetCount(count);
		this.SetLabel(label);
	}

	public int GetCount()
	{
		return this.count;
	}

	private void SetCount(int value)
	{
		this.count = value;
	}

	public string GetLabel()
	{
		return this.label;
	}

	private void SetLabel(string value)
	{
		this.label = value;
	}

	public bool IsEnabled()
	{
		return this.enabled;
	}

	private void SetEnabled(bool value)
	{
		this.enabled = value;
	}

	public string JoinItems()
	{
		// Entries keep insertion order; an empty list gives "".
		return string.Join(",", this.items);
	}

	public void AddItem(string item, bool enabled)
	{
		// Case-sensitive match, so "A" and "a" are both kept.
		if (!this.items.Contains(item))
		{
			this.items.Add(item);
			// The flag only moves from false to true, so it ends up true once any newly added
			// entry brings true; duplicates never change it.
			if (!this.IsEnabled())
			{
				this.SetEnabled(enabled);
			}
		}
	}
}
