namespace SSMSToolsPackShared
{
    /// <summary>Texts the features share.</summary>
    public static class SSMSToolsFeature
    {
        public const string NOTHING_SELECTED_MSGBOX_MESSAGE = "Nothing is selected. Select the object the script works on and run it again.";
    }
}
