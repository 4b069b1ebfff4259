using System;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

/// <summary>Creates the add-in's commands in the host and the popups that hold them.</summary>
public class CommandBuilder
{
    private readonly AddinHost host;

    public CommandBuilder(AddinHost host)
    {
        this.host = host;
    }

    /// <summary>The tab's context menu.</summary>
    public CommandBar TabContextMenu
    {
        get { return ((CommandBars)host.Dte.CommandBars)["Easy MDI Document Window"]; }
    }

    /// <summary>The main menu bar.</summary>
    public CommandBar MainMenu
    {
        get { return host.Menus.MenuBar; }
    }

    public CommandControl AddCommand(vsCommandControlType type, string name, string caption, string tooltip, int iconId, string keyBinding)
    {
        return AddStyledCommand(type, name, caption, tooltip, iconId, keyBinding, vsCommandStyle.vsCommandStylePictAndText);
    }

    public CommandControl AddCommandBarButtonControl(vsCommandControlType type, string name, string caption)
    {
        return AddCommand(type, name, caption, caption, 0, "");
    }

    /// <summary>
    /// Creates the named command with its caption, tooltip, icon and style; a non-empty key
    /// binding ("Global::Ctrl+K, Ctrl+R") is bound to it. Executing it runs the click handlers.
    /// </summary>
    public CommandControl AddStyledCommand(vsCommandControlType type, string name, string caption, string tooltip, int iconId, string keyBinding, vsCommandStyle style)
    {
        object[] contextGuids = new object[0];
        Command command = ((Commands2)host.Dte.Commands).AddNamedCommand2(host.AddInInstance, name, caption, tooltip, true, iconId, ref contextGuids,
            (int)(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled), (int)style, type);
        if (!string.IsNullOrEmpty(keyBinding))
            command.Bindings = new object[] { keyBinding };

        CommandControl control = new CommandControl(command);
        host.Commands[command.Name] = control;
        return control;
    }

    /// <summary>The popup of that caption on the bar, created at the end when there is none.</summary>
    public CommandBarPopup GetPopup(CommandBar parent, string caption)
    {
        for (int i = 1; i <= parent.Controls.Count; i++)
        {
            CommandBarPopup popup = parent.Controls[i] as CommandBarPopup;
            if (popup != null && popup.Caption == caption)
                return popup;
        }
        return AddPopup(parent, caption, parent.Controls.Count + 1, false);
    }

    /// <summary>The menu of the window's menu bar that holds the button of that caption; null when none does.</summary>
    public CommandBarPopup FindMenuWithButton(Window window, string caption)
    {
        CommandBar menuBar = ((CommandBars)((Window2)window).CommandBars)["MenuBar"];
        for (int i = 1; i <= menuBar.Controls.Count; i++)
        {
            CommandBarPopup popup = menuBar.Controls[i] as CommandBarPopup;
            for (int j = 1; popup != null && j <= popup.Controls.Count; j++)
            {
                if (popup.Controls[j].Caption == caption)
                    return popup;
            }
        }
        return null;
    }

    public CommandBarPopup AddPopup(CommandBar parent, string caption, int position, bool beginGroup)
    {
        CommandBarPopup popup = (CommandBarPopup)parent.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, position, true);
        popup.Caption = caption;
        popup.BeginGroup = beginGroup;
        return popup;
    }
}
