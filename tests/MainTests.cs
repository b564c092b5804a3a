/*
 * Checks frmMain's own window: the first page at start, a filter by device, paging and its limits,
 * refresh, sorting by column header, resizing, message text from catalogs, and literals. Each test
 * seeds ErrorLog through Harness, takes a fresh working folder that frmMain reads its files from,
 * and builds frmMain, which should already show the newest page when its constructor returns.
 * Handlers are called by reflection with null senders, and the results are read from the label,
 * the grid cells and the Enabled state of the buttons and menu items.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Intermec.Application.SmartSystems.EventViewer;
using Xunit;
using static EventViewer.Tests.Harness;

namespace EventViewer.Tests
{
    public class MainTests
    {
        [Fact]
        public void StartShowsTheNewestPageAndFiltersByDevice()
        {
            Rows(40);
            // The doubled quote stores the device as D'1, so the filtered form has to handle a
            // quote in the device value.
            Sql("UPDATE ErrorLog SET itcDeviceUID = 'D''1' WHERE itcErrorID IN (3, 7)");
            WorkingFolder();
            using (frmMain main = new frmMain(null))
            using (frmMain device = new frmMain("D'1"))
            {
                // The page size comes from the window's height; it must be below 40 for paging to
                // be tested and above 2 for the two newest rows to be shown.
                int page = Get<int>(main, "numRecords");
                Assert.True(page > 2 && page < 40);
                Assert.Equal("1 - " + page + " of 40 messages", Label(main));
                Assert.Equal(page, Grid(main).RowCount);
                Assert.Equal("40", Cell(main, "itcErrorID", 0));
                Assert.Equal("39", Cell(main, "itcErrorID", 1));

                // A device given to the constructor ends up in the title and limits the rows to
                // that device, newest first.
                Assert.EndsWith(" D'1", device.Text);
                Assert.Equal("1 - 2 of 2 messages", Label(device));
                Assert.Equal("7", Cell(device, "itcErrorID", 0));
                Assert.Equal("3", Cell(device, "itcErrorID", 1));
            }
        }

        /// <summary>
        /// With no rows at all, the label starts at 0 and nothing leads forward.
        /// </summary>
        [Fact]
        public void AnEmptyLogShowsNoPages()
        {
            Rows(0);
            WorkingFolder();
            using (frmMain main = new frmMain(null))
            {
                Assert.Equal("0 - 0 of 0 messages", Label(main));
                Assert.False(Get<Button>(main, "btnNext").Enabled);
                Assert.False(Get<Button>(main, "btnLast").Enabled);
                Assert.False(Get<ToolStripMenuItem>(main, "goToToolStripMenuItem").Enabled);
            }
        }

        /// <summary>
        /// Rows 1 to 40 are listed newest first, so record n of the label is ID 41 - n.
        /// </summary>
        [Fact]
        public void PagingMovesByPagesAndStopsAtTheEnds()
        {
            Rows(40);
            WorkingFolder();
            using (frmMain main = new frmMain(null))
            {
                int page = Get<int>(main, "numRecords");
                // The last full page starts here: with 15 rows a page, 26.
                int last = 41 - page;

                Call(main, "btnNext_Click");
                Assert.Equal((page + 1) + " - " + (2 * page) + " of 40 messages", Label(main));
                Assert.Equal((40 - page).ToString(), Cell(main, "itcErrorID", 0));
                Assert.True(Get<Button>(main, "btnPrevious").Enabled);

                // Moving on from the second page is expected to stop at the last full page: with
                // 15 rows a page, 31 is clamped to 26, giving 26 - 40.
                Call(main, "nextToolStripMenuItem_Click");
                Assert.Equal(last + " - 40 of 40 messages", Label(main));
                // The last row of the last page is the oldest message, ID 1.
                Assert.Equal("1", Cell(main, "itcErrorID", page - 1));
                Assert.False(Get<Button>(main, "btnNext").Enabled);
                Assert.False(Get<ToolStripMenuItem>(main, "lastToolStripMenuItem").Enabled);

                Call(main, "btnPrevious_Click");
                // Going back a page from the last one may not go below record 1: with 15 rows a
                // page, 26 - 15 gives 11 - 25; with 20, 21 - 20 gives 1 - 20.
                int previous = Math.Max(last - page, 1);
                Assert.Equal(previous + " - " + (previous + page - 1) + " of 40 messages", Label(main));

                // Back at the first page, First is disabled while Last is enabled again.
                Call(main, "firstToolStripMenuItem_Click");
                Assert.Equal("1 - " + page + " of 40 messages", Label(main));
                Assert.False(Get<Button>(main, "btnFirst").Enabled);
                Assert.True(Get<Button>(main, "btnLast").Enabled);

                Call(main, "btnLast_Click");
                Assert.Equal(last + " - 40 of 40 messages", Label(main));
            }
        }

        [Fact]
        public void RefreshShowsRowsAddedSinceNewestFirstAndKeepsTheSelection()
        {
            Rows(5);
            WorkingFolder();
            using (frmMain main = new frmMain(null))
            {
                Assert.Equal("1 - 5 of 5 messages", Label(main));
                // Row 2 of the newest-first list is ID 3; after three rows are added it moves down
                // to row 5.
                Grid(main).CurrentCell = Grid(main)["Date", 2];
                Add(6, 8);
                Call(main, "refreshToolStripMenuItem_Click");
                Assert.Equal("1 - 8 of 8 messages", Label(main));
                for (int row = 0; row < 8; row++)
                {
                    Assert.Equal((8 - row).ToString(), Cell(main, "itcErrorID", row));
                }
                // The selection follows the message ID, not the row number.
                Assert.Equal("3", Cell(main, "itcErrorID", Grid(main).CurrentRow.Index));
            }
        }

        /// <summary>
        /// Each header click is expected to reverse the order of the Source column, and the message
        /// that was selected stays selected.
        /// </summary>
        [Fact]
        public void HeaderClicksSortByTheColumnAndKeepTheSelection()
        {
            Rows(40);
            WorkingFolder();
            using (frmMain main = new frmMain(null))
            {
                DataGridView grid = Grid(main);
                grid.CurrentCell = grid["Date", 5];
                string selected = Cell(main, "itcErrorID", 5);
                // Row -1 is the header, so these arguments stand for a left click on the Source
                // header.
                DataGridViewCellMouseEventArgs source = new DataGridViewCellMouseEventArgs(
                    grid.Columns["Source"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

                // The second click comes after moving to the next page, to check that sorting
                // works on a later page too and that the selection carries over.
                for (int click = 1; click <= 3; click++)
                {
                    if (click == 2)
                    {
                        string before = Cell(main, "itcErrorID", 0);
                        Call(main, "btnNext_Click");
                        Assert.NotEqual(before, Cell(main, "itcErrorID", 0));
                        selected = Cell(main, "itcErrorID", grid.CurrentRow.Index);
                    }
                    Call(main, "dataGridView_ColHdrMouseClick", source);
                    // A factor of 1 asks that each Source be ordinally at least the next one,
                    // which is descending order on the first and third clicks; -1 on the second
                    // asks for ascending order.
                    int descending = click == 2 ? -1 : 1;
                    for (int row = 1; row < grid.RowCount; row++)
                    {
                        Assert.True(descending * string.CompareOrdinal(Cell(main, "Source", row - 1), Cell(main, "Source", row)) >= 0);
                    }
                    // Different first and last values mean the page mixes modules, so the order
                    // check above has something to test.
                    Assert.NotEqual(Cell(main, "Source", 0), Cell(main, "Source", grid.RowCount - 1));
                    Assert.Equal(selected, Cell(main, "itcErrorID", grid.CurrentRow.Index));
                }
            }
        }

        [Fact]
        public void ResizingWorksOutThePageAgain()
        {
            Rows(40);
            WorkingFolder();
            using (frmMain main = new frmMain(null))
            {
                int page = Get<int>(main, "numRecords");
                // Five more rows' worth of height should make frmMain work out a larger page and
                // fetch that many rows again.
                main.Height += 5 * Grid(main).RowTemplate.Height;
                int larger = Get<int>(main, "numRecords");
                Assert.True(larger > page);
                Assert.Equal("1 - " + larger + " of 40 messages", Label(main));
                Assert.Equal(larger, Grid(main).RowCount);
            }
        }

        [Fact]
        public void MessageTextComesFromTheCatalogs()
        {
            Rows(3);
            // ID 3 gets parameters and an itcErrorP1 value to fill the catalog message's
            // placeholders.
            Sql("UPDATE ErrorLog SET itcErrorParams = 'C:;;x', itcErrorP1 = 'dev7' WHERE itcErrorID = 3");
            Sql("UPDATE ErrorLog SET itcErrorMessageNum = 101 WHERE itcErrorID = 2");
            // ID 1 gets a message number and module for which the folder has no catalog file.
            Sql("UPDATE ErrorLog SET itcErrorMessageNum = 250001, itcErrorModule = 'Mod1' WHERE itcErrorID = 1");
            WorkingFolder();
            File.WriteAllText(Path.Combine("properties", "SSLOG_0_COMMON.xml"),
                "<Messages><System>Common</System><Error value=\"100\">Disk %o0 is full on %i1</Error></Messages>");
            using (frmMain main = new frmMain(null))
            {
                // Row 0 is ID 3: %o0 takes C:, the first ;;-separated parameter, and %i1 takes the
                // itcErrorP1 value, dev7.
                Assert.Equal("Disk C: is full on dev7", Cell(main, "Message Text", 0));
                Assert.Equal("Common", Cell(main, "system", 0));
                // Message 101 is missing from the catalog that was found, so the row names the
                // number and the catalog and adds the raw parameters.
                Assert.Equal("101 not found in 0_COMMON Error parms: a b", Cell(main, "Message Text", 1));
                // With no catalog file for ID 1, only the fallback text and the parameters are
                // shown.
                Assert.Equal("XML file not found; Error parms: a b", Cell(main, "Message Text", 2));
            }
        }

        [Fact]
        public void LiteralsSetCaptionsAndSeveritiesAndAMalformedFileFallsBack()
        {
            Rows(40);
            // The file is read element by element, each on a line of its own.
            WorkingFolder("<Literals>\n<frmMain>\n<ButtonText_Next>Forward</ButtonText_Next>\n<ColName_Time>When</ColName_Time>\n"
                + "<LabelText_Messages>%o0 to %o1 (%o2)</LabelText_Messages>\n</frmMain>\n"
                + "<Severity>\n<Level value=\"1\">Fault</Level>\n</Severity>\n</Literals>");
            using (frmMain main = new frmMain(null))
            {
                Assert.Equal("Forward", Get<Button>(main, "btnNext").Text);
                Assert.Equal("When", Grid(main).Columns["Date"].HeaderText);
                // The label format takes the first record, the last record and the total as %o0,
                // %o1 and %o2.
                Assert.Equal("1 to " + Get<int>(main, "numRecords") + " (40)", Label(main));
                Assert.Equal("Fault", Cell(main, "Type", 0));
                // Only level 1 is named in the file; row 1 is ID 39, severity 4, which gets the
                // Unknown text with its number.
                Assert.Equal("Unknown: 4", Cell(main, "Type", 1));
                // The header caption must still be there after the page is fetched again.
                Call(main, "btnNext_Click");
                Assert.Equal("When", Grid(main).Columns["Date"].HeaderText);
            }

            // The closing tag does not match, so this file cannot be read.
            WorkingFolder("<Literals><frmMain><ButtonText_Next>Forward</frmMain>");
            // Armed before the constructor, which shows the error box and returns only after the
            // box is closed.
            Func<string> message = NextMessageBox();
            using (frmMain main = new frmMain(null))
            {
                Assert.Equal("XML LITERAL ERROR", message());
                // After the read error, the built-in captions and severity names are used: ID 40
                // (severity 1) shows Error and ID 39 (severity 4) shows Debug.
                Assert.Equal("&Next", Get<Button>(main, "btnNext").Text);
                Assert.Equal("Error", Cell(main, "Type", 0));
                Assert.Equal("Debug", Cell(main, "Type", 1));
            }
        }
    }
}
