using System;
using System.Windows.Forms;
using System.Linq;
using SSMSToolsPackFeatures.OeCustomFolders;
using System.Security;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class FolderCondition : CustomFolder
{
	private ConditionTypeEnum m_conditionType;
	private string m_conditionValue;

	public FolderCondition(ConditionTypeEnum conditionType, string conditionValue)
	{
		// Stores the raw text; escaping happens only in Tag.
		SetText(conditionValue);
		SetConditionType(conditionType);
	}

	public ConditionTypeEnum GetConditionType()
	{
		return m_conditionType;
	}

	private void SetConditionType(ConditionTypeEnum value)
	{
		m_conditionType = value;
	}

	public string GetText()
	{
		return m_conditionValue;
	}

	private void SetText(string value)
	{
		m_conditionValue = value;
	}

	public override string Caption
	{
		get { return String.Format("Create PM Support Folder ({0}: {1})", GetConditionType(), GetText()); }
	}

	public override string Tag()
	{
		// The condition type is written as its integer value, so renumbering the enum changes
		// saved tags; the text is XML-escaped because it lands inside an attribute.
		return String.Format(@"<job {0}=""{1}"" {2}=""{3}"" {4}=""{5}"" />", ResourceStrings.GetString(49995), ResourceStrings.GetString(49993),
			ResourceStrings.GetString(50036), (int)GetConditionType(), ResourceStrings.GetString(50035), SecurityElement.Escape(GetText()));
	}

	/// <summary>
	/// Compares the text, ignoring case, with the item's name or schema; the Object Explorer shows
	/// an object as "schema.name". A folder that is not enabled holds nothing.
	/// </summary>
	public override bool Matches(INavigableItem item, bool included)
	{
		string[] parts = item.Name.Split(new[] { '.' }, 2);
		string name = parts[parts.Length - 1];
		if (!included)
		{
			return false;
		}
		switch (GetConditionType())
		{
			case ConditionTypeEnum.NameStartsWith:
				return name.StartsWith(GetText(), StringComparison.OrdinalIgnoreCase);
			case ConditionTypeEnum.NameContains:
				return name.IndexOf(GetText(), StringComparison.OrdinalIgnoreCase) >= 0;
			case ConditionTypeEnum.NameEndsWith:
				return name.EndsWith(GetText(), StringComparison.OrdinalIgnoreCase);
			case ConditionTypeEnum.Schema:
				return parts.Length == 2 && string.Equals(parts[0], GetText(), StringComparison.OrdinalIgnoreCase);
		}
		return false;
	}
}

internal sealed class NameValueSetting : CustomFolder
{
	private string m_parentName;
	private string m_childName;

	public NameValueSetting(string parentName, string childName)
	{
		m_parentName = parentName;
		m_childName = childName;
	}

	public override string Caption
	{
		// The caption uses the names unescaped, joined by a backslash.
		get { return "Create " + m_parentName + "\\" + m_childName; }
	}

	public override string Tag()
	{
		// Both names are XML-escaped but the surrounding markup comes from resource strings, so
		// their order must stay parent then child.
		return String.Concat(new string[]
		{
			ResourceStrings.GetString(50109),
			SecurityElement.Escape(m_parentName),
			ResourceStrings.GetString(50092),
			SecurityElement.Escape(m_childName),
			ResourceStrings.GetString(50135)
		});
	}

	/// <summary>
	/// The display search: the item's schema is the parent name and its name holds the child name,
	/// ignoring case (an empty child name matches every name of the schema).
	/// </summary>
	public override bool Matches(INavigableItem item, bool included)
	{
		string[] parts = item.Name.Split(new[] { '.' }, 2);
		return included && parts.Length == 2 && string.Equals(parts[0], m_parentName, StringComparison.OrdinalIgnoreCase)
			&& parts[1].IndexOf(m_childName, StringComparison.OrdinalIgnoreCase) >= 0;
	}
}
