using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Intermec.Application.SmartSystems.EventViewer;
using Intermec.Log;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EventViewer.Tests
{
    /// <summary>
    /// Drives the real forms through their own handlers, against the stand-in database, from a
    /// working folder of the test's own.
    /// </summary>
    public static class Harness
    {
        static readonly ErrorLogReader db = Connect();

        static ErrorLogReader Connect()
        {
            ErrorLogReader reader = new ErrorLogReader();
            object instance = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Intermec\SmartSystem").GetValue("SQLInstance");
            reader.Connect("Server=" + instance + ";Database=IDRS;Integrated Security=SSPI;");
            return reader;
        }

        public static void Sql(string statement)
        {
            db.Query(statement);
            Assert.True(db.Execute(), statement);
        }

        public static int Count(string where)
        {
            int count = 0;
            db.Query("SELECT COUNT(*) FROM ErrorLog WHERE " + where);
            Assert.True(db.ReadCount(ref count));
            return count;
        }

        /// <summary>
        /// Empties ErrorLog and adds rows 1 to count, an hour apart, so the highest ID is the
        /// newest. Severity cycles 1 to 4, module Mod0 to Mod2 and device DEV0 and DEV1.
        /// </summary>
        public static void Rows(int count)
        {
            Sql("DELETE FROM ErrorLog");
            Sql("ALTER SEQUENCE errorlog_itcerrorid_seq RESTART");
            Add(1, count);
        }

        /// <summary>
        /// Adds rows first to last as Rows does, without emptying ErrorLog.
        /// </summary>
        public static void Add(int first, int last)
        {
            Sql("INSERT INTO ErrorLog (itcErrorSystemNum, itcErrorParams, itcErrorDate, itcSeverity, itcErrorModule, itcErrorMessageNum, itcDeviceUID)"
                + " SELECT 1, 'a;;b', timestamp '2026-01-01' + g * interval '1 hour', 1 + g % 4, 'Mod' || (g % 3), 100, 'DEV' || (g % 2)"
                + " FROM generate_series(" + first + ", " + last + ") g");
        }

        /// <summary>
        /// A fresh working folder, with literals.xml when the text is given.
        /// </summary>
        public static string WorkingFolder(string literals = null)
        {
            string folder = Path.Combine(Path.GetTempPath(), "eventviewer-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(folder, "properties"));
            Environment.CurrentDirectory = folder;
            if (literals != null)
            {
                File.WriteAllText("literals.xml", literals);
            }
            return folder;
        }

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static void Call(object form, string handler, EventArgs e = null)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { null, e ?? EventArgs.Empty });
        }

        public static string Label(frmMain main)
        {
            return Get<Label>(main, "lblMessages").Text;
        }

        public static DataGridView Grid(frmMain main)
        {
            return Get<DataGridView>(main, "dataGridView");
        }

        public static string Cell(frmMain main, string column, int row)
        {
            return Grid(main)[column, row].Value.ToString();
        }

        /// <summary>
        /// Runs answer on the next form shown whose type has the given name, from inside its modal
        /// loop. The answer must close it.
        /// </summary>
        public static void WhenShown(string formType, Action<Form> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name == formType && form.Visible)
                    {
                        timer.Stop();
                        answer(form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Closes the next message box and gives back its text.
        /// </summary>
        public static Func<string> NextMessageBox()
        {
            string text = null;
            WhenShown("MessageBoxForm", delegate(Form box)
            {
                text = Get<string>(box, "msgbox_text");
                box.Close();
            });
            return delegate { return text; };
        }
    }
}
