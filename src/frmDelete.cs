/*
 * Deletes rows from the ErrorLog table through the supplied ErrorLogReader: all severity 4 rows,
 * rows dated before the chosen day, or those rows for one chosen itcErrorModule only. The
 * constructor stores the reader and device filter, applies optional XML text to the controls, then
 * runs two queries that decide which options are enabled. The radio handlers switch the calendar
 * and module list on or off, and btnDelete_Click builds and runs the DELETE. Each call pairs
 * reader.Query with the call that runs it (ReadTable, ReadCount or Execute), so the query text
 * must be set first.
 */
#region --- Usings ---

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Intermec.Log;

#endregion

namespace Intermec.Application.SmartSystems.EventViewer
{
    public partial class frmDelete
    {
        /// <summary>
        /// literals may be null to keep the designer's text. A null filter means all devices;
        /// otherwise the debug count and every DELETE are limited to the itcDeviceUID equal to it.
        /// InitializeComponent must run first, because the later steps write to the controls.
        /// </summary>
        public frmDelete(string literals, ErrorLogReader dbReader, string filter)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            reader = dbReader;
            afilter = filter;
            table = new System.Data.DataTable();

            if (literals != null)
            {
                loadLiterals(literals);
            }

            // The debug option starts disabled and is only enabled when at least one severity 4
            // row exists.
            if (checkDebug())
            {
                rdoDebug.Enabled = true;
            }

            if (fillSubSystem())
            {
                rdoSubSystem.Enabled = true;
                // Each distinct module value read into table becomes one list item, in the order
                // the query returned them.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    cbxSubSystem.Items.Add(table.Rows[i]["itcErrorModule"].ToString());
                }
            }
        }

        /// <summary>
        /// Fills table with one row per distinct itcErrorModule and returns ReadTable's result. It
        /// is not limited by the device filter, so the list can show modules from other devices.
        /// </summary>
        private bool fillSubSystem()
        {
            reader.Query("SELECT DISTINCT itcErrorModule from ErrorLog");
            return reader.ReadTable(table);
        }

        private bool checkDebug()
        {
            if (afilter != null)
            {
                reader.Query("SELECT COUNT (itcErrorDate) FROM ErrorLog WHERE itcDeviceUID = '" + escapeSql(afilter) + "' AND itcSeverity = 4");
            }
            else
            {
                reader.Query("SELECT COUNT (itcErrorDate) FROM ErrorLog WHERE itcSeverity = 4");
            }
            // ReadCount writes the number into the count field through ref. The option is only
            // offered when the read succeeds and the count is above zero; a failed read or zero
            // both return false.
            bool hasDebug = reader.ReadCount(ref count);
            if (hasDebug && count <= 0)
            {
                hasDebug = false;
            }
            return hasDebug;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value.Replace("'", "''");
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Skips everything until a frmDelete element, hands each child element to processNode, and
        /// returns at the frmDelete end tag. If there is no such element, the whole input is read
        /// and nothing changes.
        /// </summary>
        private void loadLiterals(string literals)
        {
            // Parse out each node in the XML and add text
            StringReader sr = new StringReader(literals);
            XmlTextReader xmlReader = new XmlTextReader(sr);
            // With no resolver, no external entities or DTDs are fetched while parsing.
            xmlReader.XmlResolver = null;
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    if (xmlReader.Name == "frmDelete")
                    {
                        while (xmlReader.Read())
                        {
                            switch (xmlReader.NodeType)
                            {
                                case XmlNodeType.Element:
                                    {
                                        processNode(xmlReader);
                                    }
                                    break;
                                case XmlNodeType.EndElement:
                                    if (xmlReader.Name == "frmDelete")
                                    {
                                        return;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ReadElementString takes the element's text and moves the reader past it. Names not
        /// listed here are ignored, so missing entries keep the designer text.
        /// </summary>
        private void processNode(XmlTextReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                case "Title":
                    Text = xmlReader.ReadElementString();
                    break;
                case "LabelText_Delete":
                    lblDelete.Text = xmlReader.ReadElementString();
                    break;
                case "RadioText_Date":
                    rdoDate.Text = xmlReader.ReadElementString();
                    break;
                case "RadioText_Debug":
                    rdoDebug.Text = xmlReader.ReadElementString();
                    break;
                case "RadioText_SubSystem":
                    rdoSubSystem.Text = xmlReader.ReadElementString();
                    break;
                case "ButtonText_Delete":
                    btnDelete.Text = xmlReader.ReadElementString();
                    break;
                case "ButtonText_Cancel":
                    btnCancel.Text = xmlReader.ReadElementString();
                    break;
                case "listErr":
                    listErr = xmlReader.ReadElementString();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Turning on the debug option greys out the calendar, because the date plays no part in
        /// that delete. Turning it off, for the date or the subsystem option, brings it back.
        /// </summary>
        private void rdoDebug_CheckedChanged(object sender, System.EventArgs e)
        {
            // This runs whenever the debug button's state changes, either on or off, so the module
            // list is disabled in both cases.
            cbxSubSystem.Enabled = false;
            monthCalendar1.Enabled = !rdoDebug.Checked;
            monthCalendar1.BackColor = System.Drawing.Color.FromKnownColor(rdoDebug.Checked ? KnownColor.InactiveBorder : KnownColor.Window);
        }

        /// <summary>
        /// Picking the date option gives back the full calendar and disables the module list,
        /// because that delete ignores the module.
        /// </summary>
        private void rdoDate_CheckedChanged(object sender, System.EventArgs e)
        {
            monthCalendar1.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Window);
            monthCalendar1.Enabled = true;
            cbxSubSystem.Enabled = false;
        }

        /// <summary>
        /// Which delete runs depends on the checked radio button: debug first, then subsystem, then
        /// date. If none is checked, nothing runs and deleted stays false, so the dialog closes with
        /// Cancel.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            bool deleted = false;
            if (rdoDebug.Checked == true)
            {
                if (afilter != null)
                {
                    reader.Query("DELETE FROM ErrorLog WHERE itcDeviceUID = '" + escapeSql(afilter) + "' AND itcSeverity = 4");
                }
                else
                {
                    reader.Query("DELETE FROM ErrorLog WHERE itcSeverity = 4");
                }
                deleted = reader.Execute();
            }
            else
            {
                if (rdoSubSystem.Checked == true)
                {
                    // Without a chosen module the dialog stays open and shows listErr, which may
                    // come from the XML text.
                    if (cbxSubSystem.SelectedItem == null)
                    {
                        System.Windows.Forms.MessageBox.Show(listErr);
                        return;
                    }
                    // MaxSelectionCount is 1, so SelectionStart is the one selected day. The "s"
                    // format writes it in sortable ISO 8601 form with seconds. The comparison is
                    // strict, so only rows before that moment are deleted.
                    DateTime dTime = monthCalendar1.SelectionStart;

                    if (afilter != null)
                    {
                        reader.Query("DELETE FROM ErrorLog WHERE itcDeviceUID = '" + escapeSql(afilter) + "'"
                            + " AND itcErrorDate < '" + dTime.ToString("s") + "'"
                            + " AND itcErrorModule = '" + escapeSql(cbxSubSystem.SelectedItem.ToString()) + "'");
                    }
                    else
                    {
                        reader.Query("DELETE FROM ErrorLog WHERE itcErrorDate < '" + dTime.ToString("s") + "'"
                            + " AND itcErrorModule = '" + escapeSql(cbxSubSystem.SelectedItem.ToString()) + "'");
                    }
                    deleted = reader.Execute();
                }
                else if (rdoDate.Checked == true)
                {
                    DateTime dTime = monthCalendar1.SelectionStart;

                    if (afilter != null)
                    {
                        reader.Query("DELETE FROM ErrorLog WHERE itcDeviceUID = '" + escapeSql(afilter) + "'"
                            + " AND itcErrorDate < '" + dTime.ToString("s") + "'");
                    }
                    else
                    {
                        reader.Query("DELETE FROM ErrorLog WHERE itcErrorDate < '" + dTime.ToString("s") + "'");
                    }
                    deleted = reader.Execute();
                }
            }
            // OK is returned only when Execute reports success. A failed DELETE closes the dialog
            // with Cancel, just as if nothing had been chosen.
            if (deleted == true)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Only enables the list. Other handlers disable it again when the debug or date option
        /// changes.
        /// </summary>
        private void rdoSubSystem_CheckedChanged(object sender, System.EventArgs e)
        {
            cbxSubSystem.Enabled = true;
        }

    }
}
