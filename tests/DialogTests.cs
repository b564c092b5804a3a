/*
 * Checks the dialogs that frmMain opens from its menus and grid: delete, go to, properties,
 * preferences and about. Each test seeds ErrorLog and a fresh working folder through Harness,
 * builds a frmMain, then arms a WhenShown watcher before calling the handler that opens a dialog.
 * That order matters because the handler shows the dialog modally and returns only after the
 * watcher's answer has closed it. Answers set the dialog's controls by reflection and call its
 * button handlers directly. Results are read back from the database with Count and from frmMain's
 * label and grid.
 */
using System;
using System.Windows.Forms;
using Intermec.Application.SmartSystems.EventViewer;
using Intermec.Log.SmartSystem;
using Xunit;
using static EventViewer.Tests.Harness;

namespace EventViewer.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// The watcher must be armed before the menu handler runs, since that call blocks in the
        /// dialog's modal loop, where the timer tick sets the options through choose and presses
        /// Delete.
        /// </summary>
        static void Delete(frmMain main, Action<Form> choose)
        {
            WhenShown("frmDelete", delegate(Form delete)
            {
                choose(delete);
                Call(delete, "btnDelete_Click");
            });
            Call(main, "deleteToolStripMenuItem_Click");
        }

        [Fact]
        public void DeleteRemovesDebugThenOneSubsystemThenAllOlderMessages()
        {
            // Rows gives IDs 1 to 40 an hour apart from midnight, so row g has severity 1 + g % 4
            // and module Mod(g % 3).
            Rows(40);
            WorkingFolder();
            DateTime day = new DateTime(2026, 1, 2);
            using (frmMain main = new frmMain(null))
            {
                // The selected message, 39, is a Debug one.
                Grid(main).CurrentCell = Grid(main)["Date", 1];
                // Severity 4 falls on g = 3, 7, ..., 39, ten rows, so the Debug option should
                // leave 30.
                Delete(main, delegate(Form delete) { Get<RadioButton>(delete, "rdoDebug").Checked = true; });
                Assert.Equal(0, Count("itcSeverity = 4"));
                Assert.Equal(30, Count("true"));
                // The label should restart at the first page of the 30 rows that remain, with the
                // page size frmMain worked out for itself.
                Assert.Equal("1 - " + Get<int>(main, "numRecords") + " of 30 messages", Label(main));
                // ID 40 has severity 1, so it survives and stays the newest row at the top.
                Assert.Equal("40", Cell(main, "itcErrorID", 0));

                // The chosen day begins 24 hours after the first row's day, so only rows with g
                // below 24 are older than it.
                Delete(main, delegate(Form delete)
                {
                    Get<RadioButton>(delete, "rdoSubSystem").Checked = true;
                    Get<ComboBox>(delete, "cbxSubSystem").SelectedItem = "Mod1";
                    Get<MonthCalendar>(delete, "monthCalendar1").SetDate(day);
                });
                // Only Mod1 rows before the day should go; later Mod1 rows, such as g = 25, and
                // early Mod0 rows, such as g = 6, must remain.
                Assert.Equal(0, Count("itcErrorModule = 'Mod1' AND itcErrorDate < '2026-01-02'"));
                Assert.True(Count("itcErrorModule = 'Mod1'") > 0);
                Assert.True(Count("itcErrorModule = 'Mod0' AND itcErrorDate < '2026-01-02'") > 0);

                // The date option deletes everything before the day whatever its module; the row
                // at hour 24 falls on the day itself and is kept.
                Delete(main, delegate(Form delete)
                {
                    Get<RadioButton>(delete, "rdoDate").Checked = true;
                    Get<MonthCalendar>(delete, "monthCalendar1").SetDate(day);
                });
                Assert.Equal(0, Count("itcErrorDate < '2026-01-02'"));
                int left = Count("true");
                Assert.True(left > 0);
                // Only the total is checked, because the page size decides the rest of the label.
                Assert.EndsWith(" of " + left + " messages", Label(main));
            }
        }

        /// <summary>
        /// Leaving the subsystem list empty must not delete anything and must keep the dialog open.
        /// </summary>
        [Fact]
        public void DeleteBySubsystemWithNoSubsystemShowsListErrAndStaysOpen()
        {
            Rows(4);
            WorkingFolder();
            // The text comes back through a Func, so it can be read after the message box has
            // closed.
            Func<string> message = null;
            bool open = false, calendar = false;
            using (frmMain main = new frmMain(null))
            {
                WhenShown("frmDelete", delegate(Form delete)
                {
                    // From the Debug option to the subsystem one, whose delete takes the date again.
                    Get<RadioButton>(delete, "rdoDebug").Checked = true;
                    Get<RadioButton>(delete, "rdoSubSystem").Checked = true;
                    calendar = Get<MonthCalendar>(delete, "monthCalendar1").Enabled;
                    // Armed before Delete is pressed, because the message box is modal too and its
                    // own loop runs this second timer.
                    message = NextMessageBox();
                    Call(delete, "btnDelete_Click");
                    // A DialogResult still at None means the dialog did not close itself on the
                    // error.
                    open = delete.DialogResult == DialogResult.None;
                    // Setting Cancel is what closes the dialog, so that the menu call below can
                    // return.
                    delete.DialogResult = DialogResult.Cancel;
                });
                Call(main, "deleteToolStripMenuItem_Click");
            }
            Assert.True(open);
            Assert.True(calendar);
            Assert.Equal("Please select an item from the list", message());
            // All four rows are still there, so the refused delete ran no statement.
            Assert.Equal(4, Count("true"));
        }

        /// <summary>
        /// Go to counts records from the newest, and the page may not run past the end of the log.
        /// </summary>
        [Fact]
        public void GoToStartsThePageAtTheRecordClampedToTheLastFullPage()
        {
            Rows(40);
            WorkingFolder();
            using (frmMain main = new frmMain(null))
            {
                int page = Get<int>(main, "numRecords");
                // The last full page starts at 41 - page: with 15 rows a page, record 25 is kept
                // (25 - 39); with 20 rows it is clamped to 21 (21 - 40).
                int first = Math.Min(25, 41 - page);
                Grid(main).CurrentCell = Grid(main)["Date", 4];
                WhenShown("frmGoto", delegate(Form go)
                {
                    Get<TextBox>(go, "txtRecord").Text = "25";
                    Call(go, "btnOK_Click");
                });
                Call(main, "goToToolStripMenuItem_Click");
                Assert.Equal(first + " - " + (first + page - 1) + " of 40 messages", Label(main));
                // Record n is ID 41 - n, since ID 40 is record 1; a start of 21 puts ID 20 on top.
                Assert.Equal((41 - first).ToString(), Cell(main, "itcErrorID", 0));
            }
        }

        [Fact]
        public void GoToRefusesARecordOutsideOneToTotalAndStaysOpen()
        {
            Rows(40);
            // The literals file replaces the range message, and %o0 should be filled with the
            // total of 40.
            WorkingFolder("<Literals>\n<frmGoto>\n<rangeErr>From 1 to %o0 only</rangeErr>\n</frmGoto>\n</Literals>");
            using (frmMain main = new frmMain(null))
            {
                string label = Label(main);
                // Two numbers outside 1 to 40, text that is not a number, and an empty box must
                // all give the same message.
                foreach (string entry in new string[] { "0", "41", "abc", "" })
                {
                    Func<string> message = null;
                    bool open = false;
                    WhenShown("frmGoto", delegate(Form go)
                    {
                        Get<TextBox>(go, "txtRecord").Text = entry;
                        message = NextMessageBox();
                        Call(go, "btnOK_Click");
                        open = go.DialogResult == DialogResult.None;
                        // Cancel closes the dialog, which stays open after the refused OK, so the
                        // next round can open a new one.
                        Call(go, "btnCancel_Click");
                    });
                    Call(main, "goToToolStripMenuItem_Click");
                    Assert.Equal("From 1 to 40 only", message());
                    Assert.True(open, entry);
                    // An unchanged label shows that no refused entry moved the page.
                    Assert.Equal(label, Label(main));
                }
            }
        }

        [Fact]
        public void PropertiesShowsTheDoubleClickedMessageAndItsDevice()
        {
            Rows(3);
            // ID 2 gets its own device, so the dialog's device box can be told apart from the
            // seeded DEV values.
            Sql("UPDATE ErrorLog SET itcDeviceUID = 'DEV-9' WHERE itcErrorID = 2");
            WorkingFolder();
            string[] shown = null;
            using (frmMain main = new frmMain(null))
            {
                // The grid lists newest first (3, 2, 1), so row 1 is ID 2.
                Grid(main).CurrentCell = Grid(main)["Date", 1];
                WhenShown("frmProperties", delegate(Form properties)
                {
                    shown = Array.ConvertAll(new string[] { "txtDate", "txtType", "txtSource", "txtSystem", "txtDevice", "txtMessage" },
                        delegate(string box) { return Get<TextBox>(properties, box).Text; });
                    properties.Close();
                });
                Call(main, "dataGridView_CellDoubleClick", new DataGridViewCellEventArgs(0, 1));
                // ID 2 has severity 3, shown as Information, and module Mod2; with no catalog in
                // the folder the message text falls back, and the parameters a;;b show as a b.
                Assert.Equal(new string[] { Cell(main, "Date", 1), "Information", "Mod2", "1", "DEV-9", "XML file not found; Error parms: a b" }, shown);
            }
        }

        /// <summary>
        /// SSAPI keeps the setting in a static field, so it survives between instances and between
        /// tests; the test flips whatever it finds instead of expecting a fixed start value.
        /// </summary>
        [Fact]
        public void PreferencesStoresTheDebugSettingThroughTheMessageService()
        {
            Rows(1);
            WorkingFolder();
            bool before = false, after = true;
            using (frmMain main = new frmMain(null))
            {
                WhenShown("frmPreference", delegate(Form preference)
                {
                    CheckBox debug = Get<CheckBox>(preference, "chkDebug");
                    before = debug.Checked;
                    debug.Checked = !before;
                    Call(preference, "btnOK_Click");
                });
                Call(main, "preferencesToolStripMenuItem_Click");
                WhenShown("frmPreference", delegate(Form preference)
                {
                    after = Get<CheckBox>(preference, "chkDebug").Checked;
                    Call(preference, "btnCancel_Click");
                });
                Call(main, "preferencesToolStripMenuItem_Click");
            }
            Assert.Equal(!before, after);
        }

        [Fact]
        public void AboutShowsTheProgramAndServiceVersions()
        {
            Rows(1);
            WorkingFolder();
            string version = null, service = null;
            using (frmMain main = new frmMain(null))
            {
                WhenShown("frmAbout", delegate(Form about)
                {
                    version = Get<Label>(about, "lblVersion").Text;
                    service = Get<Label>(about, "lblServiceVersion").Text;
                    Call(about, "btnOK_Click");
                });
                Call(main, "aboutToolStripMenuItem_Click");
            }
            // Both labels come from the running assemblies, so the expected text is built the same
            // way and is not written out.
            Assert.Equal("Version " + typeof(frmMain).Assembly.GetName().Version, version);
            Assert.Equal("Message service version " + new SSAPI().Version, service);
        }
    }
}
