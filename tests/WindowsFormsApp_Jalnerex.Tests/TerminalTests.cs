/*
 * Drives the terminal window opened from the main window, against a board started with StartBoard.
 * It checks key echo, the edit menu, the display length limit, paced pasting, font choice, the
 * connection shown in the title, and reopening after a close. Typed text shows in mainTextWindow
 * as the board echoes it, so checks poll with WaitFor instead of reading the text at once. Where a
 * WaitFor is expected to fail, its timeout is how long the test insists that nothing more arrives.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApp_Jalnerex.Tests
{
    public class TerminalTests : Workspace
    {
        /// <summary>
        /// Kept across OpenTerminal calls, so a test that closes and reopens the terminal does so
        /// from the same main window and its settings.
        /// </summary>
        MainForm mainForm;

        /// <summary>
        /// Clicks through the terminal panel on every call and returns whatever terminal the main
        /// window holds in terminalForm after the click.
        /// </summary>
        terminal OpenTerminal()
        {
            if (mainForm == null)
            {
                mainForm = ShowMainForm();
            }
            Click(mainForm, "button_terminal");
            Click(mainForm, "button_openTerminal");
            return Field<terminal>(mainForm, "terminalForm");
        }

        static void ClickMenu(terminal terminalForm, string name)
        {
            Field<ToolStripMenuItem>(terminalForm, name).PerformClick();
        }

        [Fact]
        public void TypedKeysAreEchoedAndBackspaceErasesOneCharacter()
        {
            StartBoard();
            var terminalForm = OpenTerminal();
            // Keys map as on a keyboard: A gives a, shifted B gives B, and both NumPad7 and D1
            // give digits.
            Type(terminalForm, Keys.A);
            Type(terminalForm, Keys.B, true);
            Type(terminalForm, Keys.NumPad7);
            Type(terminalForm, Keys.D1);
            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text == "aB71"));
            Type(terminalForm, Keys.Back);
            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text == "aB7"), terminalForm.mainTextWindow.Text);

            // the echoes of a key, the backspace after it and the next key come in one read
            Type(terminalForm, Keys.X);
            Type(terminalForm, Keys.Back);
            System.Threading.Thread.Sleep(300);
            Type(terminalForm, Keys.C);
            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text == "aB7c"), terminalForm.mainTextWindow.Text);
        }

        [Fact]
        public void MenuSelectsAllCopiesAndClears()
        {
            StartBoard();
            var terminalForm = OpenTerminal();
            Type(terminalForm, Keys.X);
            Type(terminalForm, Keys.Y);
            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text == "xy"));

            ClickMenu(terminalForm, "toolStripMenuItem_selectAll");
            ClickMenu(terminalForm, "toolStripMenuItem_copy");
            Assert.Equal("xy", Clipboard.GetText());

            ClickMenu(terminalForm, "toolStripMenuItem_deleteAllbuffer");
            Assert.Equal("", terminalForm.mainTextWindow.Text);
        }

        [Fact]
        public void TheDisplayStopsAtItsMaximumLengthWithANote()
        {
            StartBoard();
            var terminalForm = OpenTerminal();
            // A limit of 170 is low enough that four keys bring up the note saying the maximum
            // number of display characters was reached.
            terminalForm.mainTextWindow.MaxLength = 170;
            Type(terminalForm, Keys.A);
            Type(terminalForm, Keys.B);
            Type(terminalForm, Keys.C);
            Type(terminalForm, Keys.D);
            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text.Contains("最大表示文字数に達したため")));
            Type(terminalForm, Keys.E);

            // No e within a full second shows that input stops being displayed. Clearing the
            // buffer lifts the stop, and the exact "f" afterwards shows that e never appears
            // later.
            Assert.False(WaitFor(() => terminalForm.mainTextWindow.Text.Contains("e"), 1000));
            ClickMenu(terminalForm, "toolStripMenuItem_deleteAllbuffer");
            Type(terminalForm, Keys.F);
            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text == "f"));
        }

        [Fact]
        public void PastedLinesReachTheBoardInOrderWaitLineApart()
        {
            StartBoard();
            var terminalForm = OpenTerminal();
            // Pasting starts only after the title reports the connection.
            Assert.True(WaitFor(() => terminalForm.Text.Contains("接続しました")));
            Clipboard.SetText("one\r\ntwo\r\n");
            ClickMenu(terminalForm, "toolStripMenuItem_past");

            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text.StartsWith("one\r\n")));
            // The stopwatch starts once the first line is seen, so more than 300 ms to the second
            // line means the pause between lines is longer than that. That pause comes from the
            // default wait-line setting, since the test sets none.
            var watch = Stopwatch.StartNew();
            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text.StartsWith("one\r\ntwo")), terminalForm.mainTextWindow.Text);
            Assert.True(watch.ElapsedMilliseconds > 300);
        }

        [Fact]
        public void StoppingAPasteSendsNoMoreLines()
        {
            StartBoard();
            var terminalForm = OpenTerminal();
            Clipboard.SetText("one\ntwo\nthree");
            ClickMenu(terminalForm, "toolStripMenuItem_past");
            // These lines end in a bare \n, and the stop is clicked only once exactly the first
            // line has come back.
            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text == "one"));
            ClickMenu(terminalForm, "stopPasting_ToolStripMenuItem");

            Assert.False(WaitFor(() => terminalForm.mainTextWindow.Text != "one", 1500));
        }

        [Fact]
        public void AChosenFontIsSavedAndUsedByTheNextTerminal()
        {
            var terminalForm = OpenTerminal();
            var fontDialog = Field<FontDialog>(terminalForm, "fontDialog");
            // The font dialog is modal, so this timer fires from inside its loop. It stops itself
            // so it fires once, sets the font and presses the accept button of the dialog's form.
            var chooser = new Timer { Interval = 500 };
            chooser.Tick += (sender, e) =>
            {
                chooser.Stop();
                fontDialog.Font = new Font("DejaVu Serif", 12F);
                Field<Form>(fontDialog, "form").AcceptButton.PerformClick();
            };
            chooser.Start();
            ClickMenu(terminalForm, "toolStripMenuItem_font");
            // The file is read right after the close, so the chosen font name must be in the
            // settings file by then.
            terminalForm.Close();

            var saved = new SettingDataXML();
            saved.Load();
            Assert.Equal("DejaVu Serif", saved.fontName);
            var next = OpenTerminal();
            Assert.Equal(new Font("DejaVu Serif", 12F), next.mainTextWindow.Font);

            // The default font comes from the main window's settings, which must no longer hold
            // DejaVu Serif, so choosing the default also changes the shared settings back.
            ClickMenu(next, "toolStripMenuItem_defaultFont");
            Assert.Equal(mainForm.xml.fontName, next.mainTextWindow.Font.Name);
            Assert.NotEqual("DejaVu Serif", mainForm.xml.fontName);
        }

        [Fact]
        public void TheTitleTellsTheConnectionAndThePortIsReopened()
        {
            var terminalForm = OpenTerminal();
            // With no board started the title ends in the not-connected text. Starting the board
            // later must turn it to connected and let keys through without reopening the window.
            Assert.True(WaitFor(() => terminalForm.Text.EndsWith("未接続です")));
            // Clearing first keeps anything shown before the board started out of the later check
            // for exactly z.
            ClickMenu(terminalForm, "toolStripMenuItem_deleteAllbuffer");

            StartBoard();
            Assert.True(WaitFor(() => terminalForm.Text.EndsWith("接続しました")));
            Type(terminalForm, Keys.Z);
            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text == "z"));
        }

        [Fact]
        public void ClosingTheTerminalLetsTheMainWindowOpenANewOne()
        {
            StartBoard();
            var first = OpenTerminal();
            first.Close();

            var second = OpenTerminal();
            // A new form, not the closed one, shows that the main window let go of its old
            // reference.
            Assert.NotSame(first, second);
            Type(second, Keys.Q);
            Assert.True(WaitFor(() => second.mainTextWindow.Text == "q"));
        }
    }
}
