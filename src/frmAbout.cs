#region --- Usings ---

using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Intermec.Log.SmartSystem;

#endregion

namespace Intermec.Application.SmartSystems.EventViewer
{
    public partial class frmAbout
    {
        /// <summary>
        /// Shows the program's title and version from the assembly, and the message service's
        /// version when it can be reached. The caller disconnects m_ssapi when m_connected is
        /// true. A null literals string keeps the designer captions.
        /// </summary>
        public frmAbout(string literals)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (literals != null)
            {
                loadLiterals(literals);
            }

            Assembly program = Assembly.GetExecutingAssembly();
            lblTitle.Text = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(program, typeof(AssemblyTitleAttribute))).Title;
            lblVersion.Text = strVersion.Replace("%o0", program.GetName().Version.ToString());

            m_ssapi = new SSAPI();
            m_connected = m_ssapi.Connect();
            if (m_connected)
            {
                lblServiceVersion.Text = strServiceVersion.Replace("%o0", m_ssapi.Version);
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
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
                    // Only children of the first frmAbout element are applied.
                    if (xmlReader.Name == "frmAbout")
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
                                    if (xmlReader.Name == "frmAbout")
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
                case "LabelText_Version":
                    // Keeps the %o0 marker, which the version replaces.
                    strVersion = xmlReader.ReadElementString();
                    break;
                case "LabelText_ServiceVersion":
                    strServiceVersion = xmlReader.ReadElementString();
                    break;
                case "ButtonText_OK":
                    btnOK.Text = xmlReader.ReadElementString();
                    break;
                default:
                    break;
            }
        }

    }
}
