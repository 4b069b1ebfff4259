/// <summary>
/// The declaration the Editor+ package holds a field of; StarExpandCommand.cs, with the command
/// itself, joins the build with the expand-star feature.
/// </summary>
internal sealed partial class StarExpandCommand
{
}
