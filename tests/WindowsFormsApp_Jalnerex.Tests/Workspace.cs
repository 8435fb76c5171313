/*
 * Test base class that gives each test its own temporary folder as the process working directory
 * and cleans it up in Dispose. StartBoard runs stubs/board.py under python3 in that folder and
 * waits for its COM1 file. Other helpers reach private form members through reflection and pump
 * the WinForms message loop so that handlers run. Parallel runs are disabled because the working
 * directory is shared by the whole process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsFormsApp_Jalnerex.Tests
{
    // Each test runs in a new working folder (where settingData.xml and the board's link COM1 go),
    // with the board stand-in (stubs/board.py) started on demand.
    public abstract class Workspace : IDisposable
    {
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "jalnerex-" + Guid.NewGuid().ToString("N"));
        readonly string oldFolder = Environment.CurrentDirectory;
        protected Process board;

        protected Workspace()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        protected void StartBoard(string split = "")
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder until a folder containing stubs is found.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                // Trailing slashes are trimmed so GetDirectoryName drops a whole level rather than
                // only the slash.
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            // Passes the port name, the image file name and the optional split argument; with an
            // empty split the command line just ends in a space.
            var info = new ProcessStartInfo("python3", Path.Combine(dir, "stubs", "board.py") + " COM1 firmware.img " + split);
            info.UseShellExecute = false;
            info.WorkingDirectory = folder;
            board = Process.Start(info);
            // Fails the test if COM1 has not appeared within WaitFor's default 10 seconds.
            Assert.True(WaitFor(() => File.Exists(Path.Combine(folder, "COM1"))));
        }

        protected byte[] Firmware()
        {
            return File.ReadAllBytes(Path.Combine(folder, "firmware.img"));
        }

        protected static MainForm ShowMainForm()
        {
            var mainForm = new MainForm();
            mainForm.Show();
            // Processes pending messages so the form's startup handlers have run before the test
            // touches it.
            Application.DoEvents();
            return mainForm;
        }

        protected static T Field<T>(object owner, string name)
        {
            // Looks only at fields declared or visible on the runtime type; the cast throws if T
            // does not match.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        protected static void Click(object owner, string name)
        {
            Field<Button>(owner, name).PerformClick();
            Application.DoEvents();
        }

        protected static void Type(terminal terminalForm, Keys key, bool shift = false)
        {
            var handler = typeof(terminal).GetMethod("mainTextWindow_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            // Shift is OR-ed into the key data; the handler is invoked directly with
            // mainTextWindow as sender.
            handler.Invoke(terminalForm, new object[] { terminalForm.mainTextWindow, new KeyEventArgs(shift ? key | Keys.Shift : key) });
        }

        protected static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                // Polls about every 10 ms and returns false once the limit is passed.
                Thread.Sleep(10);
            }
            return true;
        }

        public void Dispose()
        {
            // Copied to an array because closing forms changes OpenForms; reversed so the newest
            // forms close first.
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToArray())
            {
                form.Close();
            }
            Application.DoEvents();
            if (board != null && !board.HasExited)
            {
                board.Kill();
                board.WaitForExit();
            }
            // Restored before the delete so the folder is no longer the working directory.
            Environment.CurrentDirectory = oldFolder;
            Directory.Delete(folder, true);
        }
    }
}
