/*
 * Checks the transloader that writes an Intel HEX firmware file to the board, both from the main
 * window's transloader panel and by calling TransLoader directly. HexLines builds a file of a
 * chosen size, Image predicts the bytes the board should end up with, and each finished write is
 * compared with Firmware. Other tests feed OpenHexFile broken files and expect an exact message.
 * Another stops the board process to force a timeout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MilaTra;
using Xunit;

namespace WindowsFormsApp_Jalnerex.Tests
{
    public class TransLoaderTests : Workspace
    {
        // An Intel HEX file: an extended linear address record, data records of 4 words, the end of file.
        static string[] HexLines(int records)
        {
            // For i = 0 the record is count 16, address 0000, type 00, data 00 to 0F and checksum
            // 256 - (16 + 120) = 0x78, giving the 43-character line
            // :10000000000102030405060708090A0B0C0D0E0F78. For i = 18 the address bytes are 01 20,
            // address 0x0120 = 18 * 16.
            var lines = new List<string> { ":020000040000FA" };
            for (int i = 0; i < records; i++)
            {
                var record = new List<byte> { 16, (byte)(i >> 4), (byte)(i << 4), 0 };
                record.AddRange(Enumerable.Range(0, 16).Select(j => (byte)(i * 7 + j)));
                record.Add((byte)-record.Sum(b => b));
                lines.Add(":" + BitConverter.ToString(record.ToArray()).Replace("-", ""));
            }
            lines.Add(":00000001FF");
            return lines.ToArray();
        }

        // What the board receives: three bytes a word (high, middle, low), 47 and 45 blank words
        // before the lines at index 164 and 326, no configuration words (the last two data records),
        // and the last page filled with 0xFF.
        static byte[] Image(string[] lines)
        {
            var image = new List<byte>();
            // Counts the data records. The post-decrement below runs only for data lines, and
            // skips a record while the count is still 2 or 1, which are the last two.
            int data = lines.Count(line => line.Substring(7, 2) == "00");
            for (int i = 0; i < lines.Length; i++)
            {
                // The indices count lines, and index 0 is the address record, so index 164 is the
                // 164th data record.
                if (i == 164 || i == 326)
                {
                    image.AddRange(Enumerable.Repeat((byte)0xFF, (i == 164 ? 47 : 45) * 3));
                }
                if (lines[i].Substring(7, 2) != "00" || data-- <= 2)
                {
                    continue;
                }
                // Character 9 is the first data byte. Each 8-character word holds bytes at offsets
                // 0, 2, 4 and 6; offsets 4, 2 and 0 are kept as high, middle and low, and offset 6
                // is dropped.
                for (int word = 9; word < 41; word += 8)
                {
                    image.AddRange(new[] { 4, 2, 0 }.Select(b => Convert.ToByte(lines[i].Substring(word + b, 2), 16)));
                }
            }
            // Pads to whole 1536-byte pages of 512 words. 400 records give 398 used records of 4
            // words plus 92 blank words, which is 1684 words or 5052 bytes, padded to 6144.
            while (image.Count % 1536 != 0)
            {
                image.Add(0xFF);
            }
            return image.ToArray();
        }

        string WriteHex(string[] lines)
        {
            // The file goes to the working directory while the returned path is built from folder,
            // so the two must be the same directory.
            File.WriteAllLines("app.hex", lines);
            return Path.Combine(folder, "app.hex");
        }

        [Fact]
        public void TheTransloaderPanelWritesTheFirmwareWhileTheTerminalIsSuspended()
        {
            StartBoard();
            var lines = HexLines(400);
            var mainForm = ShowMainForm();
            Click(mainForm, "button_terminal");
            Click(mainForm, "button_openTerminal");
            var terminalForm = Field<terminal>(mainForm, "terminalForm");
            Click(mainForm, "button_transloader");
            var status = Field<Label>(mainForm, "label_status");

            Field<TextBox>(mainForm, "textBox_fwFilePath").Text = "missing.hex";
            Click(mainForm, "button_write");
            // A missing file is reported in the status label as soon as the click returns.
            Assert.Equal("[FileNotFoundException] no Hex file.", status.Text);

            Field<TextBox>(mainForm, "textBox_fwFilePath").Text = WriteHex(lines);
            Click(mainForm, "button_write");
            // While the panel writes, the open terminal's title says a write is in progress.
            Assert.EndsWith("書き込み中です", terminalForm.Text);
            Assert.True(WaitFor(() => status.Text == "書き込みが完了しました"), status.Text);
            var progressBar = Field<ProgressBar>(mainForm, "progressBar");
            Assert.Equal(progressBar.Maximum, progressBar.Value);
            Assert.Equal(Image(lines), Firmware());

            // After the write the terminal must take keys again.
            terminalForm.mainTextWindow.Text = "";
            Type(terminalForm, Keys.K);
            Assert.True(WaitFor(() => terminalForm.mainTextWindow.Text.EndsWith("k")));
        }

        [Fact]
        public void TheHardwareResetWritesToABoardInItsBootLoader()
        {
            // the board's first answer comes in two pieces
            StartBoard("0.1");
            var lines = HexLines(350);
            // This call runs the whole write on the calling thread and must end with isDone set
            // and isError clear.
            var transLoader = new TransLoader { COMport = "COM1", filePath = WriteHex(lines), resetTrigger = TransLoader.ResetTrigger.hardware };
            transLoader.OpenHexFile();
            transLoader.TransLoad();
            Assert.True(transLoader.isDone);
            Assert.False(transLoader.isError);
            Assert.Equal(Image(lines), Firmware());
        }

        [Theory]
        [InlineData("no file", "[FileNotFoundException] no Hex file.")]
        [InlineData("empty path", "[ArgumentException] file length is zero.")]
        [InlineData("malformed line", "[FormatException] Hex file format error. too short format.")]
        [InlineData("too few lines", "[FormatException] unexpected Hex file.")]
        [InlineData("line too long", "[FormatException] unexpected Hex file.")]
        [InlineData("40 pages", "[FormatException] unexpected Hex file.")]
        public void OpenHexFileRejectsABadFileWithAMessage(string fault, string message)
        {
            // By Image's arithmetic, 4972 records make 19972 words or 59916 bytes, just over 39
            // pages, so 40 pages. 347 records is the short file, against 350 accepted in the
            // hardware-reset test.
            var lines = HexLines(fault == "40 pages" ? 4972 : fault == "too few lines" ? 347 : 400);
            if (fault == "malformed line")
            {
                // A line holding only a colon and a count is too short to parse.
                lines[100] = ":10";
            }
            if (fault == "line too long")
            {
                lines[100] += "0";
            }
            var transLoader = new TransLoader { filePath = fault == "no file" ? "missing.hex" : fault == "empty path" ? "" : WriteHex(lines) };

            // ThrowsAny also accepts derived exception types, and the bracketed type name is part
            // of the message text itself.
            Assert.Equal(message, Assert.ThrowsAny<Exception>(() => transLoader.OpenHexFile()).Message);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ABoardThatDoesNotAnswerGivesATimeout(bool duringTheTransfer)
        {
            StartBoard();
            // 4000 records, 32 pages by Image's arithmetic, keep the transfer running long enough
            // to be stopped part way.
            var transLoader = new TransLoader { COMport = "COM1", filePath = WriteHex(HexLines(duringTheTransfer ? 4000 : 400)), resetTrigger = TransLoader.ResetTrigger.hardware };
            transLoader.OpenHexFile();
            // Created unstarted, so the board can be stopped either before the transfer begins or
            // while it runs.
            var transLoad = new Task(transLoader.TransLoad);
            if (duringTheTransfer)
            {
                transLoad.Start();
                Assert.True(WaitFor(() => transLoader.currentProgress > 0));
            }
            // SIGSTOP suspends the board process, which keeps it running but makes it send no more
            // answers.
            Process.Start("kill", "-STOP " + board.Id).WaitForExit();
            if (!duringTheTransfer)
            {
                transLoad.Start();
            }

            // GetResult rethrows the TimeoutException itself rather than wrapping it in an
            // AggregateException.
            Assert.Throws<TimeoutException>(() => transLoad.GetAwaiter().GetResult());
            Assert.True(transLoader.isError);
        }
    }
}
