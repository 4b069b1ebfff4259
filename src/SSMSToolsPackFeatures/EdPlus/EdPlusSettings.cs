using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace SSMSToolsPackFeatures.EdPlus
{
  [CompilerGenerated]
  [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
  internal sealed class EdPlusSettings : AddinSettingsBase
  {
    private static EdPlusSettings defaultInstance = (EdPlusSettings) Synchronized(new EdPlusSettings());

    [DefaultSettingValue("Shift+F5")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public string RunStatementAtCursorShortcut
    {
      get => (string) this[ResourceStrings.GetString(80349)];
      set => this[ResourceStrings.GetString(80382)] = value;
    }

    public static EdPlusSettings Default() => EdPlusSettings.defaultInstance;

    /// <summary>AutoRenameTabsChoice: the title from the first characters of a line, or from the regex match.</summary>
    public enum AutoRenameChoiceAs
    {
      Never,
      Regex,
    }

    /// <summary>ShowStartTime: no start time in the status bar, the date and time, or the time alone.</summary>
    public enum ShowStartTimeAs
    {
      None,
      DateTime,
      Hours,
    }

    [UserScopedSetting]
    [DefaultSettingValue("True")]
    [DebuggerNonUserCode]
    public bool CheckForTruncate
    {
      get => (bool) this[ResourceStrings.GetString(80403)];
      set => this[ResourceStrings.GetString(80384)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("True")]
    [DebuggerNonUserCode]
    public bool CheckForDeleteNoWhere
    {
      get => (bool) this[ResourceStrings.GetString(80433)];
      set => this[ResourceStrings.GetString(80427)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("True")]
    [DebuggerNonUserCode]
    public bool CheckHarmWhenSelectedTextOnly
    {
      get => (bool) this[ResourceStrings.GetString(80453)];
      set => this[ResourceStrings.GetString(80487)] = value;
    }

    [DefaultSettingValue("True")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public bool Enabled
    {
      get => (bool) this[ResourceStrings.GetString(80537)];
      set => this[ResourceStrings.GetString(80513)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("True")]
    [DebuggerNonUserCode]
    public bool CheckForUpdateNoWhere
    {
      get => (bool) this[ResourceStrings.GetString(80521)];
      set => this[ResourceStrings.GetString(80547)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("10000")]
    [DebuggerNonUserCode]
    public int MaxLinesToAllow
    {
      get => (int) this[ResourceStrings.GetString(80605)];
      set => this[ResourceStrings.GetString(80589)] = value;
    }

    [DefaultSettingValue("True")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public bool CheckForDropTable
    {
      get => (bool) this[ResourceStrings.GetString(80637)];
      set => this[ResourceStrings.GetString(80619)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("Ctrl+K, Ctrl+R")]
    [DebuggerNonUserCode]
    public string RenameTab
    {
      get => (string) this[ResourceStrings.GetString(80665)];
      set => this[ResourceStrings.GetString(80655)] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("False")]
    public bool IgnoreTempTables
    {
      get => (bool) this[ResourceStrings.GetString(80693)];
      set => this[ResourceStrings.GetString(80674)] = value;
    }

    [DebuggerNonUserCode]
    [DefaultSettingValue("2")]
    [UserScopedSetting]
    public int ShowStartTime
    {
      get => (int) this[ResourceStrings.GetString(80723)];
      set => this[ResourceStrings.GetString(80709)] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("False")]
    public bool AutoRenameTabsToFirstNScriptChars
    {
      get => (bool) this[ResourceStrings.GetString(80759)];
      set => this[ResourceStrings.GetString(80789)] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("True")]
    public bool SwitchOnSystemDbOnly
    {
      get => (bool) this[ResourceStrings.GetString(80819)];
      set => this[ResourceStrings.GetString(80812)] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("False")]
    public bool SwitchDbAutomatically
    {
      get => (bool) this[ResourceStrings.GetString(80857)];
      set => this[ResourceStrings.GetString(80883)] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("0")]
    public int AutoRenameTabsToFirstNScriptCharsNextLine
    {
      get => (int) this[ResourceStrings.GetString(80877)];
      set => this[ResourceStrings.GetString(80947)] = value;
    }

    [DebuggerNonUserCode]
    [DefaultSettingValue("6")]
    [UserScopedSetting]
    public int AutoRenameTabsToFirstNScriptCharsLineStart
    {
      get => (int) this[ResourceStrings.GetString(80985)];
      set => this[ResourceStrings.GetString(81004)] = value;
    }

    [DefaultSettingValue("False")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public bool RunStatementAtCursorOnlyUpToCursor
    {
      get => (bool) this[ResourceStrings.GetString(81075)];
      set => this[ResourceStrings.GetString(81118)] = value;
    }

    [DefaultSettingValue("1")]
    [DebuggerNonUserCode]
    [UserScopedSetting]
    public int EnableExpandStar
    {
      get => (int) this[ResourceStrings.GetString(81149)];
      set => this[ResourceStrings.GetString(81130)] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("True")]
    public bool EnableFindInOE
    {
      get => (bool) this[ResourceStrings.GetString(81179)];
      set => this[ResourceStrings.GetString(81162)] = value;
    }

    [DebuggerNonUserCode]
    [UserScopedSetting]
    [DefaultSettingValue("F12")]
    public string FindInOEShortCut
    {
      get => (string) this[ResourceStrings.GetString(81213)];
      set => this[ResourceStrings.GetString(81194)] = value;
    }

    [DebuggerNonUserCode]
    [DefaultSettingValue("0")]
    [UserScopedSetting]
    public int ExpandStarSort
    {
      get => (int) this[ResourceStrings.GetString(81243)];
      set => this[ResourceStrings.GetString(81226)] = value;
    }

    [DebuggerNonUserCode]
    [DefaultSettingValue("Database;Name;Server")]
    [UserScopedSetting]
    public string TabSortingOrder
    {
      get => (string) this[ResourceStrings.GetString(81277)];
      set => this[ResourceStrings.GetString(81261)] = value;
    }

    [DefaultSettingValue("Ctrl+K, Ctrl+V")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public string SortTabsShortCut
    {
      get => (string) this[ResourceStrings.GetString(81309)];
      set => this[ResourceStrings.GetString(81290)] = value;
    }

    [DefaultSettingValue("Ctrl+K, Ctrl+O")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public string FindTabShortCut
    {
      get => (string) this[ResourceStrings.GetString(81339)];
      set => this[ResourceStrings.GetString(81323)] = value;
    }

    [DefaultSettingValue("True")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public bool CheckForOpenTx
    {
      get => (bool) this[ResourceStrings.GetString(81371)];
      set => this[ResourceStrings.GetString(81354)] = value;
    }

    [DefaultSettingValue("Ctrl+Shift+F5")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public string RunStatementUpToCursorShortcut
    {
      get => (string) this[ResourceStrings.GetString(81405)];
      set => this[ResourceStrings.GetString(81436)] = value;
    }

    [DefaultSettingValue("40")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public int AutoRenameTabsTakeFirstNChars
    {
      get => (int) this[ResourceStrings.GetString(81471)];
      set => this[ResourceStrings.GetString(81489)] = value;
    }

    [DefaultSettingValue("True")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public bool RunStatementAtCursorSelectQuery
    {
      get => (bool) this[ResourceStrings.GetString(81523)];
      set => this[ResourceStrings.GetString(81555)] = value;
    }

    [DefaultSettingValue("False")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public bool TabRenameShowOnlyObjectName
    {
      get => (bool) this[ResourceStrings.GetString(81587)];
      set => this[ResourceStrings.GetString(81623)] = value;
    }

    [DefaultSettingValue("0")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public int AutoRenameTabsChoice
    {
      get => (int) this[ResourceStrings.GetString(81611)];
      set => this[ResourceStrings.GetString(81636)] = value;
    }

    [DefaultSettingValue("30")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public int AutoRenameTabsRegexTopLinesRange
    {
      get => (int) this[ResourceStrings.GetString(81681)];
      set => this[ResourceStrings.GetString(81726)] = value;
    }

    [DefaultSettingValue("")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public string AutoRenameTabsRegex
    {
      get => (string) this[ResourceStrings.GetString(81759)];
      set => this[ResourceStrings.GetString(81739)] = value;
    }

    [DefaultSettingValue("Shift+F12")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public string ShowObjectDefinitionShortCut
    {
      get => (string) this[ResourceStrings.GetString(81767)];
      set => this[ResourceStrings.GetString(81816)] = value;
    }

    [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public StringCollection HarmfulCheckServerName
    {
      get => (StringCollection) this[ResourceStrings.GetString(81853)];
      set => this[ResourceStrings.GetString(81876)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
    [DebuggerNonUserCode]
    public StringCollection HarmfulCheckRun
    {
      get => (StringCollection) this[ResourceStrings.GetString(81871)];
      set => this[ResourceStrings.GetString(81919)] = value;
    }

    [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public StringCollection HarmfulCheckIsServerNameRegex
    {
      get => (StringCollection) this[ResourceStrings.GetString(81903)];
      set => this[ResourceStrings.GetString(77825)] = value;
    }

    [DefaultSettingValue("False")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public bool IncludeTableAliasForSingleTable
    {
      get => (bool) this[ResourceStrings.GetString(77859)];
      set => this[ResourceStrings.GetString(77891)] = value;
    }
  }
}
