#region --- Usings ---

using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace Intermec.Application.SmartSystems.EventViewer
{
    public partial class frmGoto
    {
        /// <summary>
        /// total is the number of messages; a record number from 1 to total is accepted. A null
        /// literals string keeps the designer captions.
        /// </summary>
        public frmGoto(string literals, int total)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.total = total;

            if (literals != null)
            {
                loadLiterals(literals);
            }
        }

        /// <summary>
        /// A whole number from 1 to total closes the dialog with OK and leaves it in iRecord.
        /// Anything else shows rangeErr, with %o0 as total, and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            int record;
            if (!int.TryParse(txtRecord.Text, out record) || record < 1 || record > total)
            {
                System.Windows.Forms.MessageBox.Show(rangeErr.Replace("%o0", total.ToString()));
                return;
            }
            iRecord = record;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void loadLiterals(string literals)
        {
            // Parse out each node in the XML and add text
            StringReader sr = new StringReader(literals);
            XmlTextReader xmlReader = new XmlTextReader(sr);
            xmlReader.XmlResolver = null;
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    // Only children of the first frmGoto element are applied.
                    if (xmlReader.Name == "frmGoto")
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
                                    if (xmlReader.Name == "frmGoto")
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
            switch (xmlReader.Name)
            {
                case "Title":
                    Text = xmlReader.ReadElementString();
                    break;
                case "LabelText_Record":
                    lblRecord.Text = xmlReader.ReadElementString();
                    break;
                case "ButtonText_OK":
                    btnOK.Text = xmlReader.ReadElementString();
                    break;
                case "ButtonText_Cancel":
                    btnCancel.Text = xmlReader.ReadElementString();
                    break;
                case "rangeErr":
                    rangeErr = xmlReader.ReadElementString();
                    break;
                default:
                    break;
            }
        }

    }
}
