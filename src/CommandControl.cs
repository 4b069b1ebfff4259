using EnvDTE;
using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// One command of the add-in: the host's command object, where it shows, and the handler that
/// runs when the host executes it.
/// </summary>
public class CommandControl
{
    public delegate bool ClickHandler();

    private readonly Command command;
    private ClickHandler clickHandler;

    public CommandControl(Command command)
    {
        this.command = command;
    }

    public void AddClickHandler(ClickHandler handler)
    {
        clickHandler += handler;
    }

    public CommandBarControl AddToCommandBar(CommandBar bar)
    {
        return InsertIntoCommandBar(bar, bar.Controls.Count + 1, false);
    }

    /// <summary>Shows the command on the bar at the 1-based position.</summary>
    public CommandBarControl InsertIntoCommandBar(CommandBar bar, int position, bool beginGroup)
    {
        CommandBarControl control = (CommandBarControl)command.AddControl(bar, position);
        control.BeginGroup = beginGroup;
        return control;
    }

    internal bool Run()
    {
        return clickHandler != null && clickHandler();
    }
}
