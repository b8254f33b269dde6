/*
 * Runs the desktop program's parts as a user would: the main window on its own STA thread with its
 * message loop, the test window, the error log and a Person serialization round trip. The first
 * test shows that closing the main window only hides it while the WebSocket service on port 10606
 * still answers, and that the Exit menu item ends both the loop and the service. Private controls
 * are reached by field name through reflection.
 */
using IxsaTix.Common;
using IxsaTix.Test;
using Serialization;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IxsaTix.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Reads a private instance field by name; GetField gives null for a name that does not
        /// exist, so a wrong name fails here with a NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void ClosingHidesToTheTrayAndExitEndsTheService()
        {
            frmMain form = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            // The form is created on the thread that runs its loop; Application.Run blocks until
            // the loop ends, which is what ui.Join waits for below.
            Thread ui = new Thread(() =>
            {
                form = new frmMain();
                form.Shown += (sender, e) => shown.Set();
                Application.Run(form);
            });
            // WinForms needs a single-threaded apartment, which the test runner's thread may not
            // be.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // form is read only after Shown fires, so it is set by then; the test fails if the
            // window is not shown within 30 seconds.
            Assert.True(shown.WaitOne(30000));

            // Control calls go through Invoke so they run on the UI thread.
            form.Invoke((Action)form.Close);
            Assert.False((bool)form.Invoke((Func<bool>)(() => form.Visible)));
            Assert.Equal(ConstCommand.GetPrinterList, (string)ServiceTests.Send(10606, new { Command = ConstCommand.GetPrinterList })["CMD"]);

            form.Invoke((Action)(() => Field<ToolStripMenuItem>(form, "exitMenuItem").PerformClick()));
            Assert.True(ui.Join(30000));
            // Once the loop has ended nothing listens on the port, so connecting fails and Send
            // throws.
            Assert.ThrowsAny<Exception>(() => ServiceTests.Send(10606, new { Command = ConstCommand.GetPrinterList }));
        }

        [Fact]
        public void TestWindowPrintsATestLabel()
        {
            string[] before = ServiceTests.Pdfs();
            // The click prints before the form is disposed; the PDF may appear later, hence the
            // waiting search afterwards.
            using (frmTest form = new frmTest())
            {
                form.Show();
                Field<Button>(form, "btnTest").PerformClick();
            }
            Assert.Contains(TEST.T2, ServiceTests.NewPdfText(before, TEST.T1));
        }

        [Fact]
        public void LogHelperWritesMessagesAndExceptions()
        {
            LogHelper.LogHelperInstance.WriteError("first message");
            LogHelper.LogHelperInstance.WriteError(new InvalidOperationException("second message"));
            // error.log is looked for in the program's base folder.
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error.log"));
            Assert.Contains("first message", log);
            Assert.Contains("InvalidOperationException: second message", log);
        }

        [Fact]
        public void PersonComesBackWhole()
        {
            Person person = new Person { Name = "Ann", Phone = "555", Sex = EnumSex.Boy, Age = 30, IsVip = true, Addr = new Address { Province = "North", Street = "Main 1" } };
            Person back = PersonSerializer.Deserialize(PersonSerializer.Serialize(person));
            // Comparing two arrays reports every field that did not come back in one failure.
            Assert.Equal(
                new object[] { "Ann", "555", EnumSex.Boy, 30, true, "North", "Main 1" },
                new object[] { back.Name, back.Phone, back.Sex, back.Age, back.IsVip, back.Addr.Province, back.Addr.Street });
        }
    }
}
