/*
 * Shows a set of text files as a strip of thumbnail pages, a grid with one row per file, and a
 * read-only text view of the chosen file with regex matches highlighted. ShowPages reads each
 * file, builds a page and a grid row at the same index, and stores the file's text keyed by the
 * page. Grid row entry, page clicks and arrow keys all end in NavigateToResult, which marks the
 * page's footer, shows its title and text, and repaints the matches. The m_isSelectingGrid flag
 * keeps RowEnter from overriding a page pick while focus moves to the grid.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
#endregion

internal sealed partial class PageBrowser : UserControl
{
    /// <summary>
    /// Keyed by the page control's GetHashCode value; NavigateToResult looks text up with the same
    /// control, so entries must be added with the page that is later shown.
    /// </summary>
    private Dictionary<int, string> m_searchAscendLinks = new Dictionary<int, string>();
    /// <summary>
    /// Stays null until ShowPages runs; the grid's double-click and Enter handlers call it with the
    /// path in column 1.
    /// </summary>
    private Action<string> m_openQuery;
    /// <summary>
    /// When null, DrawSearchOnAscendTextBox leaves the text unmarked.
    /// </summary>
    private Regex m_reg;
    private bool m_isSelectingGrid;

    #region Constructor
    public PageBrowser()
    {
        InitializeComponent();
    }
    #endregion

    #region Methods

    /// <summary>
    /// Shows the saved tab files: a grid row and a thumbnail each, the text of the current one
    /// below with the pattern's matches marked. Double-click or Enter on a row opens the file through
    /// openQuery.
    /// </summary>
    public void ShowPages(IList<string> files, Regex pattern, Action<string> openQuery)
    {
        // Clearing first keeps pages, rows and stored text from an earlier call out of the new
        // set.
        ClearAll();
        m_openQuery = openQuery;
        m_reg = pattern;
        m_resultLbl.Visible = files.Count == 0;

        for (int i = 0; i < files.Count; i++)
        {
            // A read failure throws out of ShowPages, leaving the pages already added for earlier
            // files.
            string text = File.ReadAllText(files[i]);
            PagePreviewControl page = new PagePreviewControl(i);
            // Pages sit left to right with a 5-pixel gap; at width 100, page 2 starts at x = 210.
            // The arrow-key scroll math assumes this spacing.
            page.Location = new Point(i * (page.Width + 5), 0);
            page.SetTitle(Path.GetFileName(files[i]));
            page.SetImage(Thumbnail(text, page.Size));
            page.AddSelectedHandler(PageActivated);
            page.AddActivatedHandler(PageActivated);
            m_resultsPnl.Controls.Add(page);
            m_searchAscendLinks[page.GetHashCode()] = text;
            // Row i holds the 1-based number and full path; DataGridRowEnter matches it to the
            // page whose index is i.
            m_resultsGrd.Rows.Add(i + 1, files[i]);
        }
    }

    /// <summary>
    /// Draws the text in a 4-point monospace font onto a white bitmap of the page's size, clipped
    /// to that rectangle.
    /// </summary>
    private static Bitmap Thumbnail(string text, Size size)
    {
        Bitmap image = new Bitmap(size.Width, size.Height);
        using (Graphics graphics = Graphics.FromImage(image))
        using (Font font = new Font(FontFamily.GenericMonospace, 4f))
        {
            graphics.Clear(Color.White);
            graphics.DrawString(text, font, Brushes.Black, new RectangleF(0, 0, size.Width, size.Height));
        }
        return image;
    }


    public void ClearAll()
    {
        m_searchAscendLinks.Clear();

        m_searchTbx.Text = "";
        // Clear only removes the pages; disposing them frees their handles and handlers.
        foreach (Control page in m_resultsPnl.Controls.Cast<Control>().ToList())
            page.Dispose();
        m_resultsPnl.Controls.Clear();
        m_ascendTbx.Text = "";
        m_contextTbx.Text = "";
        m_resultsGrd.Rows.Clear();
    }

    #region Events

    #region DataGrid
    private void DataGridRowEnter(object sender, DataGridViewCellEventArgs e)
    {
        // While FocusGridAndGetCurrentPage gives the grid the focus, the page stays the one picked.
        if (m_isSelectingGrid)
            return;

        // When no page has the row's index, NavigateToResult gets null and does nothing.
        NavigateToResult(m_resultsPnl.Controls.OfType<PagePreviewControl>().
            Where(x => x.GetPageIndex() == e.RowIndex).FirstOrDefault());
    }

    private void DataGridCellDoubleClick(object sender,
        DataGridViewCellEventArgs e)
    {
        // Double-clicking the header row gives index -1.
        if (e.RowIndex < 0)
            return;

        string historyUrl = ((sender as DataGridView)[1, e.RowIndex].Value.ToString());

        m_openQuery(historyUrl);
    }

    private void DataGridKeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            var dataGrid = (sender as DataGridView);

            // Enter opens a file only when the current cell is in the ID column.
            if (dataGrid.CurrentCell == null ||
                dataGrid.CurrentCell.ColumnIndex != 0 ||
                dataGrid.CurrentCell.RowIndex < 0)
                return;

            string historyUrl = (dataGrid[1, dataGrid.CurrentRow.Index].Value.ToString());

            m_openQuery(historyUrl);
        }
    }

    #endregion

    #region Panel
    private void ResultsPanelKeyDownEvent(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
        {
            var currentRow = m_resultsPnl.Controls.
                OfType<PagePreviewControl>().ToList();

            if (currentRow.Count == 1)
                return;

            PagePreviewControl currentControl =
                currentRow.Where(x => x.IsFooterVisible()).FirstOrDefault();

            // When no page shows its footer, stepping starts from page 0.
            int toShift = currentControl == null ? 0 : currentControl.GetPageIndex();

            if (e.KeyCode == Keys.Left)
            {
                // Stepping wraps: with 4 pages, Left from 0 goes to 3 and Right from 3 goes to 0.
                if (toShift > 0)
                    toShift--;
                else
                    toShift = (currentRow.Count - 1);
            }
            else // Right
            {
                if (toShift < (currentRow.Count - 1))
                    toShift++;
                else
                    toShift = 0;
            }

            var nextResult = currentRow.
            Where(x => x.GetPageIndex() == toShift).FirstOrDefault();

            NavigateToResult(nextResult);

            if (nextResult != null && m_resultsPnl.HorizontalScroll != null)
            {
                // Current X = index * width
                int currentX = nextResult.GetPageIndex();

                int currentWidth = currentRow[0].Width + 5;

                // Scrolls so the target's left edge sits half a slot in; with slot width 105 and
                // index 3, the position is 315 - 52 = 263.
                m_resultsPnl.AutoScrollPosition = new Point((currentX * currentWidth) - (currentWidth / 2), 0);
            }
        }
        else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            // Marking Enter handled stops the grid from moving down a row, so DataGridKeyUp opens
            // the row the user was on.
            e.Handled = true;
        }
    }

    private void ResultsControlClickEvent(object sender, MouseEventArgs e)
    {
        // Clicking the panel's empty area keeps the current page, or the first one if none is
        // marked.
        PagePreviewControl result = FocusGridAndGetCurrentPage();
        NavigateToResult(result);
    }

    private void PageActivated(object sender, EventArgs e)
    {
        FocusGridAndGetCurrentPage();
        NavigateToResult(sender as PagePreviewControl);
    }
    #endregion
    #endregion

    #region Others
    private void NavigateToResult(PagePreviewControl result)
    {
        if (result == null)
            return;

        // Hiding every footer first leaves exactly one page marked.
        m_resultsPnl.Controls.OfType<PagePreviewControl>().ToList().
            ForEach(x => x.HideFooter());
        result.ShowFooter();
        m_contextTbx.Text = result.GetTitle();

        string textToShow = "";

        m_searchAscendLinks.
        TryGetValue(result.GetHashCode(), out textToShow);

        m_ascendTbx.Text = textToShow;
        DrawSearchOnAscendTextBox();
    }
    private void DrawSearchOnAscendTextBox()
    {
        if (m_reg != null)
        {
            // Resetting all colours first clears marks left from the previous page's text.
            m_ascendTbx.SelectAll();
            m_ascendTbx.SelectionBackColor = Color.White;
            m_ascendTbx.SelectionColor = Color.Black;

            foreach (Match match in m_reg.Matches(m_ascendTbx.Text))
            {
                m_ascendTbx.Select(match.Index, match.Length);
                m_ascendTbx.SelectionBackColor = Color.DarkRed;
                m_ascendTbx.SelectionColor = Color.WhiteSmoke;
            }

            // Reset Point
            m_ascendTbx.Select(0, 0);
            m_ascendTbx.SelectionBackColor = Color.White;
            m_ascendTbx.SelectionColor = Color.Black;
        }
    }

    private PagePreviewControl FocusGridAndGetCurrentPage()
    {
        // Set before Select because moving focus to the grid can raise RowEnter, which would
        // otherwise jump to the grid's current row.
        m_isSelectingGrid = true;

        PagePreviewControl currentControl = m_resultsPnl.Controls.
            OfType<PagePreviewControl>().Where(x => x.IsFooterVisible()).FirstOrDefault();

        int currentIndex = currentControl == null ? 0 : currentControl.GetPageIndex();

        m_resultsGrd.Select();
        m_isSelectingGrid = false;

        // Returns the marked page, or the page with index 0 when none is marked.
        return m_resultsPnl.Controls.OfType<PagePreviewControl>().
            Where(x => x.GetPageIndex() == currentIndex).FirstOrDefault();
    }
    #endregion

    #endregion
}
