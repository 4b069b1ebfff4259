/*
 * Turns the focused result grid's selected cells into literal text and sends it to the editor or
 * the clipboard. Run checks the feature setting, records Target, finds the focused grid and hands
 * it to BuildFocusedText. BuildFocusedText groups the selection by row and renders each cell
 * through CellLiteral. OutputText then uses the stored Target to pick the destination. FormatValue
 * gives each value type its literal form and calls EscapeText for strings and for any type it does
 * not list.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.InsertStatements;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

internal sealed partial class SqlLiteralCopier : FormatterBase
{
    public SqlLiteralCopier(AddinHost host)
        : base(host)
    {
    }

    public override void Run(int target)
    {
        if (!InsertStatementsSettings.Default.Enabled)
        {
            MessageBox.Show("Must enable Insert Statement feature and restart", "TSQL Smart Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        // Target is set before the text is built, since OutputText reads it to
        // choose the target.
        Target = target;

        DiagnosticsHost.GridFinder.PopulateCollections();
        gridControls = DiagnosticsHost.GridFinder.Collections.Focus.ControlOrAncestorFocused;
        // gridControls is kept in a field; only a grid that is itself focused is used, and with
        // none the command does nothing.
        GridControl grid = gridControls.Where(x => x.Focused).FirstOrDefault();
        if (grid == null)
            return;

        string data = BuildFocusedText(grid);
        OutputText(data);
    }

    /// <summary>The selected cells as literals: a row's cells comma separated, one line a row.</summary>
    private string BuildFocusedText(GridControl grid)
    {
        // GroupBy keeps rows in the order they first appear, so cells (0,1), (0,2), (1,1) give "a,
        // b" on one line and "c" on the next. The grid column is shifted down by one before the
        // storage is indexed. An empty selection yields an empty string, which is still sent on.
        return string.Join(Environment.NewLine, GridFinder.SelectedCells(grid).GroupBy(cell => cell.RowNumber)
            .Select(row => string.Join(", ", row.Select(cell => CellLiteral(grid.GridStorage, cell.RowNumber, cell.ColumnNumber - 1)))));
    }

    private string EscapeText(string value)
    {
        StringBuilder builder = new StringBuilder();
        foreach (char c in value)
        {
            // Two characters matched by single comparisons get their own replacement text before
            // the switch is reached.
            if (c == EmbeddedResourceReader.GetIntValue(233))
            {
                builder.Append(ResourceStrings.GetString(37462));
            }
            else if (c == EmbeddedResourceReader.GetIntValue(96))
            {
                builder.Append(ResourceStrings.GetString(37461));
            }
            else
            {
                // The switch works on the offset from a base character, so offsets 0, 1, 2, 4 and
                // 5 have fixed replacements while offset 3 goes to the default branch and is
                // copied unless it is a control character.
                switch (c - EmbeddedResourceReader.GetIntValue(33))
                {
                    case 0:
                        builder.Append(ResourceStrings.GetString(37456));
                        break;
                    case 1:
                        builder.Append(ResourceStrings.GetString(37444));
                        break;
                    case 2:
                        builder.Append(ResourceStrings.GetString(37466));
                        break;
                    case 4:
                        builder.Append(ResourceStrings.GetString(37471));
                        break;
                    case 5:
                        builder.Append(ResourceStrings.GetString(37465));
                        break;
                    default:
                        // A control character with no case of its own is written through a format
                        // string that gets its numeric code.
                        if (char.IsControl(c))
                            builder.AppendFormat(ResourceStrings.GetString(37443), (int)c);
                        else
                            builder.Append(c);
                        break;
                }
            }
        }
        return builder.ToString();
    }

    private void OutputText(string data)
    {
        // Any target other than the two matched here leaves the built text unused.
        if (Target == EmbeddedResourceReader.GetIntValue(8))
        {
            try
            {
                // Editor state is switched off for the insert and switched back on in finally, so
                // it is restored even if InsertText throws.
                DiagnosticsHost.EditorState.Update(false, false);
                InsertText(data);
            }
            finally
            {
                DiagnosticsHost.EditorState.Update(true, false);
            }
        }
        else if (Target == EmbeddedResourceReader.GetIntValue(7))
        {
            Clipboard.SetText(data, TextDataFormat.UnicodeText);
            MessageBox.Show("Data has been copied to clipboard", "Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    protected override string FormatValue(Type type, object value, bool trimText, string dataTypeName)
    {
        if (type == typeof(string))
            return string.Concat(ResourceStrings.GetString(37554), EscapeText(value.ToString()), ResourceStrings.GetString(37554));

        // Guids are upper-cased so the text does not depend on how the value was created.
        if (type == typeof(Guid))
            return string.Concat(ResourceStrings.GetString(37554), value.ToString().ToUpper(), ResourceStrings.GetString(37554));

        // Binary values are written as Base64 between the same delimiters as strings, not as hex.
        if (type == typeof(byte[]))
            return string.Concat(ResourceStrings.GetString(37554), Convert.ToBase64String((byte[])value), ResourceStrings.GetString(37554));

        if (type == typeof(DateTime))
        {
            string format = "";
            // The date format depends on the column's SQL type name, with three possible branches;
            // invariant culture keeps separators and digits independent of the user's locale.
            if (dataTypeName == ResourceStrings.GetString(37552))
                format = ResourceStrings.GetString(37542);
            else if (dataTypeName == ResourceStrings.GetString(37594))
                format = ResourceStrings.GetString(37575);
            else
                format = ResourceStrings.GetString(37578);

            DateTime dateTime = (DateTime)value;
            string text = dateTime.ToString(format, CultureInfo.InvariantCulture);
            return string.Concat(ResourceStrings.GetString(37554), text, ResourceStrings.GetString(37554));
        }

        if (type == typeof(DateTimeOffset))
        {
            DateTimeOffset dateTimeOffset = (DateTimeOffset)value;
            string text = dateTimeOffset.ToString(ResourceStrings.GetString(37602), CultureInfo.InvariantCulture);
            return string.Concat(ResourceStrings.GetString(37554), text, ResourceStrings.GetString(37554));
        }

        if (type == typeof(TimeSpan))
        {
            TimeSpan timeSpan = (TimeSpan)value;
            // TimeSpan.ToString() uses the constant format, so 1 day 2 hours becomes "1.02:00:00".
            string text = timeSpan.ToString();
            return string.Concat(ResourceStrings.GetString(37554), text, ResourceStrings.GetString(37554));
        }

        if (type == typeof(float) || type == typeof(double))
        {
            // Each writes its own round-trip text, so a float is not widened to double digits.
            return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
        }

        if (type == typeof(decimal))
        {
            decimal number = (decimal)value;
            // Invariant culture keeps '.' as the decimal separator whatever the locale, so 1.5m is
            // written as "1.5".
            return number.ToString(CultureInfo.InvariantCulture);
        }

        if (type == typeof(bool))
        {
            // bool.FalseString and TrueString are "False" and "True", so the output is "false" or
            // "true".
            if (!(bool)value)
                return bool.FalseString.ToLower();
            return bool.TrueString.ToLower();
        }

        if (type == typeof(short) || type == typeof(int) || type == typeof(long)
            || type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong))
            return value.ToString();

        // Any other type, including char and byte, is written as an escaped, delimited string.
        return string.Concat(ResourceStrings.GetString(37554), EscapeText(value.ToString()), ResourceStrings.GetString(37554));
    }
}
