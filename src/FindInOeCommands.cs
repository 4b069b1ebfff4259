using EnvDTE80;
using SSMSToolsPackFeatures.EdPlus;

internal sealed partial class FindInOeCommands
{
    internal AddinHost Host;

    private void AddFindInOECommand()
    {
        // Trimming first means a setting of only spaces counts as no shortcut.
        string shortcutValue = EdPlusSettings.Default().FindInOEShortCut.Trim();

        // A blank or whitespace-only shortcut setting leaves the command without a binding; only a
        // non-empty value gets the prefix joined in front.
        if (shortcutValue != "")
        {
            shortcutValue = string.Concat(Host.Shortcuts.Prefix, shortcutValue);
        }

        CommandControl cmd = Host.Menus.Builder.AddStyledCommand(
            (vsCommandControlType)EmbeddedResourceReader.GetIntValue(4),
            ResourceStrings.GetString(79406),
            ResourceStrings.GetString(79449),
            ResourceStrings.GetString(79449),
            EmbeddedResourceReader.GetIntValue(0),
            shortcutValue,
            (vsCommandStyle)EmbeddedResourceReader.GetIntValue(4));
        cmd.AddClickHandler(new CommandControl.ClickHandler(this.FindInActiveWindow));
        cmd.InsertIntoCommandBar(Host.Menus.BaseMenu, Host.Menus.BaseMenu.Controls.Count + EmbeddedResourceReader.GetIntValue(1), EmbeddedResourceReader.GetIntValue(0) != 0);
    }

    private void AddFindInSelectionCommand()
    {
        CommandControl cmd = Host.Menus.Builder.AddStyledCommand(
            (vsCommandControlType)EmbeddedResourceReader.GetIntValue(4),
            ResourceStrings.GetString(79473),
            ResourceStrings.GetString(79515),
            ResourceStrings.GetString(79539),
            EmbeddedResourceReader.GetIntValue(0),
            "",
            (vsCommandStyle)EmbeddedResourceReader.GetIntValue(4));
        cmd.AddClickHandler(new CommandControl.ClickHandler(this.FindInSelection));
        cmd.AddToCommandBar(Host.Menus.Builder.MainMenu);
    }

    internal bool CanFindInActiveWindow()
    {
        if (!EdPlusSettings.Default().Enabled || !EdPlusSettings.Default().EnableFindInOE)
        {
            // When the editor feature or the lookup option is off, the command is unavailable
            // regardless of which window or grid is active.
            return EmbeddedResourceReader.GetIntValue(0) != 0;
        }

        return this.CanFindInGrid(PostSharpAspectHost.l(Host.Dte.ActiveWindow));
    }

    internal bool CanFindInSelection()
    {
        if (!EdPlusSettings.Default().Enabled || !EdPlusSettings.Default().EnableFindInOE)
        {
            return EmbeddedResourceReader.GetIntValue(0) != 0;
        }

        // Unlike the active-window check, this one tests the grid that currently has focus.
        return this.CanFindInGrid(this.GetFocusedGridControl());
    }

    internal bool FindInActiveWindow()
    {
        throw new System.NotImplementedException();
    }

    internal bool FindInSelection()
    {
        throw new System.NotImplementedException();
    }

    private bool CanFindInGrid(object grid)
    {
        throw new System.NotImplementedException();
    }

    private object GetFocusedGridControl()
    {
        throw new System.NotImplementedException();
    }
}
