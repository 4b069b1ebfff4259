using System;
using System.Windows.Forms;
using System.Linq;
using SSMSToolsPackFeatures.OeCustomFolders;
using System.Security;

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
		return String.Format(@"<job number=""{0}"" objectOK=""{1}"" />", (int)GetConditionType(), SecurityElement.Escape(GetText()));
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
}
