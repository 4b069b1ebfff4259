internal sealed class DatabaseTable
{
	private int position;
	private string name;
	private string schema;

	/// <summary>
	/// Arguments come in the order position, schema, name, which differs from the field order, so
	/// callers must pass the schema second.
	/// </summary>
	public DatabaseTable(int position, string schema, string name)
	{
		SetPosition(position);
		SetSchema(schema);
		SetName(name);
	}

	public int GetPosition()
	{
		return position;
	}

	private void SetPosition(int value)
	{
		position = value;
	}

	public string GetName()
	{
		return name;
	}

	private void SetName(string value)
	{
		name = value;
	}

	public string GetSchema()
	{
		return schema;
	}

	private void SetSchema(string value)
	{
		schema = value;
	}

	public override string ToString()
	{
		// Any slot of parts left unset stays null, and string.Concat treats a null element as an
		// empty string.
		string[] parts = new string[EmbeddedResourceReader.GetIntValue(25)];
		parts[EmbeddedResourceReader.GetIntValue(0)] = ResourceStrings.GetString(42893);
		parts[EmbeddedResourceReader.GetIntValue(1)] = GetSchema();
		parts[EmbeddedResourceReader.GetIntValue(4)] = ResourceStrings.GetString(42891);
		parts[EmbeddedResourceReader.GetIntValue(8)] = GetName();
		parts[EmbeddedResourceReader.GetIntValue(7)] = ResourceStrings.GetString(42935);
		return string.Concat(parts);
	}
}
