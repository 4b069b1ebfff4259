/*
 * Builds a shared list of fifteen filter entries once, in the static constructor that runs before
 * the class is first used. Each entry's name and pattern come from ResourceStrings by number, its
 * note is mostly empty, and its enabled flag comes from an integer read through
 * EmbeddedResourceReader. Callers use the static Entries list, whose order follows the order of
 * the Add calls.
 */
using System;
using System.Collections.Generic;

internal sealed class FilterPropertyCatalog
{
	/// <summary>
	/// Filled by Add during static construction; as a public field, other code can replace it or
	/// change its items.
	/// </summary>
	internal static List<FilterProperty> Entries;

	static FilterPropertyCatalog()
	{
		Entries = new List<FilterProperty>();
		// A flag is true when the integer read is nonzero; the first two entries read index 0 and
		// the rest read index 1, so the two groups can start in different states.
		Add(ResourceStrings.GetString(7135), ResourceStrings.GetString(7104), "", EmbeddedResourceReader.GetIntValue(0) != 0);
		// The only entry with a note, which joins two strings with the platform line break.
		Add(ResourceStrings.GetString(7299), ResourceStrings.GetString(7351), string.Concat(ResourceStrings.GetString(7353), Environment.NewLine, ResourceStrings.GetString(7404)), EmbeddedResourceReader.GetIntValue(0) != 0);
		Add(ResourceStrings.GetString(7015), ResourceStrings.GetString(7019), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(7233), ResourceStrings.GetString(7282), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(7168), ResourceStrings.GetString(7223), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(7046), ResourceStrings.GetString(7053), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(6863), ResourceStrings.GetString(6908), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(6978), ResourceStrings.GetString(7028), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(6928), ResourceStrings.GetString(6914), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(7498), ResourceStrings.GetString(7537), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(6965), ResourceStrings.GetString(6955), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(7154), ResourceStrings.GetString(7137), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(7089), ResourceStrings.GetString(7073), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(7269), ResourceStrings.GetString(7317), "", EmbeddedResourceReader.GetIntValue(1) != 0);
		Add(ResourceStrings.GetString(7202), ResourceStrings.GetString(7251), "", EmbeddedResourceReader.GetIntValue(1) != 0);
	}

	public FilterPropertyCatalog()
	{
	}

	private static void Add(string name, string pattern, string note, bool enabled)
	{
		FilterProperty entry = new FilterProperty();
		entry.SetName(name);
		entry.SetPattern(pattern);
		entry.SetNote(note);
		entry.SetIsEnabled(enabled);
		Entries.Add(entry);
	}
}
