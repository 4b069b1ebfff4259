using System.Collections.Generic;

internal sealed class ItemTracker
{
	/// <summary>
	/// Names kept in insertion order, with no duplicates, because AddItem skips any name already
	/// present.
	/// </summary>
	private List<string> items;

	private int count;

	private string table;

	/// <summary>
	/// Becomes true once any newly added item is flagged as identity, and is never reset
	/// afterwards.
	/// </summary>
	private bool hasIdentity;

	public ItemTracker(int count, string table)
	{
		this.items = new List<string>();
		this.SetCount(count);
		this.SetTable(table);
	}

	public int GetCount()
	{
		return this.count;
	}

	private void SetCount(int value)
	{
		this.count = value;
	}

	public string GetTable()
	{
		return this.table;
	}

	private void SetTable(string value)
	{
		this.table = value;
	}

	public bool HasIdentity()
	{
		return this.hasIdentity;
	}

	private void SetHasIdentity(bool value)
	{
		this.hasIdentity = value;
	}

	public string JoinItems()
	{
		// Joins the items with a bare comma, so "a" and "b" give "a,b", and no items give an empty
		// string.
		return string.Join(",", this.items);
	}

	public void AddItem(string item, bool isIdentity)
	{
		// A repeated item is ignored entirely, so its isIdentity flag cannot set hasIdentity.
		if (!this.items.Contains(item))
		{
			this.items.Add(item);
			if (!this.HasIdentity())
			{
				this.SetHasIdentity(isIdentity);
			}
		}
	}
}
