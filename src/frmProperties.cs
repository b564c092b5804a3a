/*
 * Fills a read-only dialog with one message's fields, which the caller passes in as ready-made
 * strings, and looks up the message's device UID in the ErrorLog table by its error ID. Optional
 * translated captions come from an XML literals string. loadLiterals scans it for the
 * frmProperties element and hands each child element to processNode, which sets the matching
 * caption.
 */
#region --- Usings ---

using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Intermec.Log;

#endregion

namespace Intermec.Application.SmartSystems.EventViewer
{
    public partial class frmProperties
    {
        /// <summary>
        /// Shows one message as frmMain's grid holds it. The device comes from the ErrorLog row
        /// errID, read through dbReader. A null literals string keeps the designer captions.
        /// </summary>
        public frmProperties(string literals, string strMessage, string sev, string errID, string date,
            string systemNum, string module, ErrorLogReader dbReader)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This runs after InitializeComponent, so these captions overwrite the ones the
            // designer set.
            if (literals != null)
            {
                loadLiterals(literals);
            }

            // The fields are shown exactly as given, with no parsing or formatting here.
            txtDate.Text = date;
            txtType.Text = sev;
            txtSource.Text = module;
            txtSystem.Text = systemNum;
            txtMessage.Text = strMessage;

            // The row may have been deleted since the page was read; the device then stays empty.
            DataTable device = new DataTable();
            // errID is passed as the value of the @errID parameter instead of being joined into
            // the SQL text.
            dbReader.Query("SELECT itcDeviceUID FROM ErrorLog WHERE itcErrorID = @errID", "@errID", errID);
            // If ReadTable returns false, txtDevice keeps its empty text, just as it does when no
            // row matches.
            if (dbReader.ReadTable(device) && device.Rows.Count > 0)
            {
                // Only the first matching row is used, and a DBNull value becomes an empty string.
                txtDevice.Text = device.Rows[0]["itcDeviceUID"].ToString();
            }
        }

        private void loadLiterals(string literals)
        {
            // Parse out each node in the XML and add text
            StringReader sr = new StringReader(literals);
            XmlTextReader xmlReader = new XmlTextReader(sr);
            xmlReader.XmlResolver = null;
            // Start tags are skipped until the first frmProperties element; if there is none, the
            // whole string is read and no caption changes.
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    // Only children of the first frmProperties element are applied.
                    if (xmlReader.Name == "frmProperties")
                    {
                        while (xmlReader.Read())
                        {
                            switch (xmlReader.NodeType)
                            {
                                case XmlNodeType.Element:
                                    {
                                        // Every element inside the block, nested or not, reaches
                                        // processNode. A recognized one is consumed up to its end
                                        // tag by ReadElementString.
                                        processNode(xmlReader);
                                    }
                                    break;
                                case XmlNodeType.EndElement:
                                    // Only the closing frmProperties tag ends the scan; other end
                                    // tags fall through.
                                    if (xmlReader.Name == "frmProperties")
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

        private void processNode(XmlTextReader xmlReader)
        {
            // The match is case-sensitive. An unknown name leaves the reader where it is, so its
            // content is passed over as the loop continues.
            switch (xmlReader.Name)
            {
                case "Title":
                    Text = xmlReader.ReadElementString();
                    break;
                case "LabelText_Date":
                    lblDate.Text = xmlReader.ReadElementString();
                    break;
                case "LabelText_Type":
                    lblType.Text = xmlReader.ReadElementString();
                    break;
                case "LabelText_Source":
                    lblSource.Text = xmlReader.ReadElementString();
                    break;
                case "LabelText_System":
                    lblSystem.Text = xmlReader.ReadElementString();
                    break;
                case "LabelText_Device":
                    lblDevice.Text = xmlReader.ReadElementString();
                    break;
                case "LabelText_Message":
                    lblMessage.Text = xmlReader.ReadElementString();
                    break;
                case "ButtonText_Close":
                    btnClose.Text = xmlReader.ReadElementString();
                    break;
                default:
                    break;
            }
        }

    }
}
