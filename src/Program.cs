using System;
using System.Windows.Forms;

namespace Intermec.Application.SmartSystems.EventViewer
{
    static class Program
    {
        /// <summary>
        /// The optional argument is a device UID; frmMain then shows only that device's messages.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.Run(new frmMain(args.Length > 0 ? args[0] : null));
        }
    }
}
