#region --- Usings ---

using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Intermec.Log.SmartSystem;

#endregion

namespace Intermec.Application.SmartSystems.EventViewer
{
    public partial class frmPreference
    {
        /// <summary>
        /// Connects to the message service and shows whether it records Debug messages. The caller
        /// disconnects m_ssapi when m_connected is true. A null literals string keeps the designer
        /// captions.
        /// </summary>
        public frmPreference(string literals)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (literals != null)
            {
                loadLiterals(literals);
            }

            m_ssapi = new SSAPI();
            m_connected = m_ssapi.Connect();
            if (m_connected)
            {
                chkDebug.Checked = m_ssapi.LogDebug;
            }
        }

        /// <summary>
        /// Closing with Abort tells the caller that the message service could not be reached.
        /// </summary>
        private void frmPreference_Load(object sender, System.EventArgs e)
        {
            if (!m_connected)
            {
                DialogResult = DialogResult.Abort;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            m_ssapi.LogDebug = chkDebug.Checked;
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
                    // Only children of the first frmPreference element are applied.
                    if (xmlReader.Name == "frmPreference")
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
                                    if (xmlReader.Name == "frmPreference")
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
                case "CheckText_Debug":
                    chkDebug.Text = xmlReader.ReadElementString();
                    break;
                case "ButtonText_OK":
                    btnOK.Text = xmlReader.ReadElementString();
                    break;
                case "ButtonText_Cancel":
                    btnCancel.Text = xmlReader.ReadElementString();
                    break;
                default:
                    break;
            }
        }

    }
}
