/*
 * Runs a serial terminal window: keys typed into a read-only text box become bytes on the serial
 * port, and a 33 ms timer polls the port and appends the received text. Bytes arrive one tick at a
 * time, and backspace bytes erase characters from the current batch or from text already shown.
 * Clipboard paste runs on a worker thread that writes one line at a time. The paste thread, the
 * timer and the key handler coordinate only through terminalState: nomal sends keys and reads,
 * paseting only reads, and suspended does neither. SuspendTerminal and ResumeTerminal close and
 * reopen the port around that state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace WindowsFormsApp_Jalnerex
{

    public partial class terminal : Form
    {

        /// <summary>
        /// Must be set by the creator before the form closes, because FormClosed calls EndTerminal
        /// on it and SaveFont writes through it.
        /// </summary>
        public MainForm mainForm;

        /// <summary>
        /// Win32 edit-control messages: set the selection range, and replace the selection with a
        /// string.
        /// </summary>
        const int EM_SETSEL = 0x00B1;
        const int EM_REPLACESEL = 0x00C2;

        /// <summary>
        /// Captured in Load. SendMessage and HideCaret need the text box's native handle, so these
        /// calls only work after Load.
        /// </summary>
        IntPtr mainWindowHandle;

        /// <summary>
        /// Public colours are applied in Load, so they must be set before the form is shown.
        /// foreColorDisable marks the text while the port is closed or suspended.
        /// </summary>
        public Color foreColor;
        public Color foreColorDisable;
        public Color backColor;
        /// <summary>
        /// Delay in milliseconds after each pasted line, passed to Thread.Sleep.
        /// </summary>
        public int waitLine;

        /// <summary>
        /// Title captured at Load; every status update rebuilds the title as originalTitle, the
        /// port name, then a message.
        /// </summary>
        string originalTitle;
        /// <summary>
        /// Captured right after InitializeComponent, so it holds the designer font and the "default
        /// font" menu item can restore it.
        /// </summary>
        readonly Font defaultFont;

        /// <summary>
        /// ASCII control and character codes used both for sending keys and for reading backspace
        /// sequences.
        /// </summary>
        const int bs = 0x08;
        const int sp = 0x20;
        const int esc = 0x1B;
        const int enter = 0x0D;
        const int comma = 0x2C;
        System.IO.Ports.SerialPort serialPort;
        public string COMport;
        /// <summary>
        /// nomal: idle and interactive; paseting: clipboard thread is sending; suspended: port
        /// closed by SuspendTerminal.
        /// </summary>
        enum TerminalState
        {
            nomal,
            paseting,
            suspended
        }
        TerminalState terminalState;

        /// <summary>
        /// Number of leading bytes of sendData that the current key produced, either 1 or 3.
        /// </summary>
        int sendLength;

        /// <summary>
        /// Set after a received BS so that an immediately following SP cancels one pending removal;
        /// it persists across timer ticks.
        /// </summary>
        bool ignoreNextSPcode;

        /// <summary>
        /// Clipboard text split into lines; owned by the paste thread until it finishes and blanks
        /// it.
        /// </summary>
        string[] sendStr;

        Thread SendClipBoardDataThread;

        /// <summary>
        /// Once set, reading stops until the buffer is cleared from the context menu.
        /// </summary>
        bool isMainWindowMaxLength;

        [DllImport("user32.dll")]
        private static extern bool HideCaret(IntPtr hWnd);

        /// <summary>
        /// Two overloads: the string form is used for EM_REPLACESEL and the int form for EM_SETSEL.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int uMsg, int wParam, string lParam);

        [DllImport("User32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int uMsg, int wParam, int lParam);

        /// <summary>
        /// Selecting at MaxLength with zero length places the caret after the last character
        /// whenever the text is no longer than MaxLength.
        /// </summary>
        void MoveCaretToEnd()
        {
            mainTextWindow.Select(mainTextWindow.MaxLength, 0);
        }

        /// <summary>
        /// Shared send buffer sized for the longest key sequence, ESC [ A/B, which is three bytes.
        /// </summary>
        byte[] sendData = new byte[3];
        public terminal()
        {
            InitializeComponent();
            serialPort = new System.IO.Ports.SerialPort();
            // The port is only configured here (9600 baud, 8N1, no handshake); it is opened later
            // through OpenSerialPort(string).
            defaultFont = mainTextWindow.Font;
            //set param
            serialPort.BaudRate = 9600;
            serialPort.Parity = System.IO.Ports.Parity.None;
            serialPort.StopBits = System.IO.Ports.StopBits.One;
            serialPort.DataBits = 8;
            serialPort.Handshake = System.IO.Ports.Handshake.None;
            serialPort.RtsEnable = false;
            serialPort.ReadTimeout = 5000;
        }


        private void terminalForm_Load(object sender, EventArgs e)
        {
            originalTitle = Text;
            // Shows "connecting" with the port name set before Load. The two timers then replace
            // it: the blank status after 1.5 s, then "connected" after 1.7 s.
            Text = originalTitle + string.Format(" | {0} | 接続しています...", serialPort.PortName);
            timerInterval.Enabled = true;
            timerWelcomMessage.Enabled = true;

            mainWindowHandle = mainTextWindow.Handle;

            mainTextWindow.ForeColor = foreColor;
            mainTextWindow.BackColor = backColor;
        }

        /// <summary>
        /// Order matters: the paste thread is stopped before the port closes so it cannot write to
        /// a closed port; then the owner is notified and the form is disposed.
        /// </summary>
        private void SerialCommunicationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopSendClipBoardDataThread();

            CloseSeralPort();

            mainForm.EndTerminal();
            Dispose();
        }

        private void timerInterval_Tick(object sender, EventArgs e)
        {
            Text = originalTitle + string.Format(" | {0} | ", serialPort.PortName);
            timerInterval.Enabled = false;
        }

        private void timerWelcomMessage_Tick(object sender, EventArgs e)
        {
            Text = originalTitle + string.Format(" | {0} | 接続しました", serialPort.PortName);
            timerWelcomMessage.Enabled = false;
        }

        /// <summary>
        /// From paseting the worker thread is aborted first, then the port is closed. A repeated
        /// call while suspended does nothing.
        /// </summary>
        public void SuspendTerminal(string message)
        {
            switch (terminalState)
            {
                case TerminalState.nomal:
                    terminalState = TerminalState.suspended;
                    mainTextWindow.ForeColor = foreColorDisable;
                    Text = originalTitle + string.Format(" | {0} | {1}", serialPort.PortName, message);
                    CloseSeralPort();
                    break;
                case TerminalState.paseting:
                    StopSendClipBoardDataThread();
                    terminalState = TerminalState.suspended;
                    mainTextWindow.ForeColor = foreColorDisable;
                    Text = originalTitle + string.Format(" | {0} | {1}", serialPort.PortName, message);
                    CloseSeralPort();
                    break;
                case TerminalState.suspended:
                    break;
                default:break;
            }
        }

        public void ResumeTerminal()
        {
            switch (terminalState)
            {
                case TerminalState.nomal:
                    break;
                case TerminalState.paseting:
                    break;
                case TerminalState.suspended:
                    // The state becomes nomal even if the open fails. In that case each timer tick
                    // sees the closed port and retries the open.
                    OpenSerialPort();
                    terminalState = TerminalState.nomal;
                    break;
                default:break;
            }
        }

        /// <summary>
        /// Swallows every open failure and reports it as false. The public overload instead lets
        /// exceptions reach the caller.
        /// </summary>
        private bool OpenSerialPort()
        {
            try
            {
                serialPort.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void CloseSeralPort()
        {
            if (IsSerialPortOpen())
            {
                serialPort.Close();
            }
        }

        /// <summary>
        /// A throwing IsOpen counts as closed, so callers can use this without their own try.
        /// </summary>
        private bool IsSerialPortOpen()
        {
            try
            {
                if (serialPort.IsOpen)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Records the port name in COMport and opens it. Exceptions such as an invalid or busy
        /// port propagate to the caller.
        /// </summary>
        public void OpenSerialPort(string portName)
        {
            COMport = portName;
            serialPort.PortName = portName;
            serialPort.Open();
        }

        /// <summary>
        /// Keys are sent only in nomal. During a paste or while suspended, keystrokes are dropped
        /// so they don't interleave with the pasted lines.
        /// </summary>
        private void mainTextWindow_KeyDown(object sender, KeyEventArgs e)
        {
            switch (terminalState)
            {
                case TerminalState.nomal:
                    SendCode(e.KeyCode, e.Shift);
                    break;
                case TerminalState.paseting:
                    break;
                case TerminalState.suspended:
                    break;
                default:break;
            }
        }

        private void SendCode(Keys keyCode)
        {
            sendData[0] = (byte)keyCode;
            sendLength = 1;
        }

        private void SendCode(int keyCode)
        {
            sendData[0] = (byte)keyCode;
            sendLength = 1;
        }

        private void SendCode(int keyCode0, int keyCode1, int keyCode2)
        {
            sendData[0] = (byte)keyCode0;
            sendData[1] = (byte)keyCode1;
            sendData[2] = (byte)keyCode2;
            sendLength = 3;
        }

        /// <summary>
        /// Maps WinForms key codes to ASCII. Unmapped keys return early, so nothing is written and
        /// sendData keeps its old contents unsent.
        /// </summary>
        private void SendCode(Keys keyCode, bool shift)
        {
            if ((Keys.D0 <= keyCode) && (keyCode <= Keys.D9))
            {
                SendCode(keyCode);
            }
            else if ((Keys.NumPad0 <= keyCode) && (keyCode <= Keys.NumPad9))
            {
                // NumPad0 is 0x60; subtracting 48 gives 0x30, which is '0', so numpad digits match
                // the top-row digits.
                SendCode(keyCode - 48);
            }
            else if ((Keys.A <= keyCode) && (keyCode <= Keys.Z))
            {
                if (shift)
                {
                    SendCode(keyCode);
                }
                else
                {
                    // Keys.A..Z equal uppercase ASCII 0x41..0x5A; adding 0x20 gives lowercase,
                    // e.g. Keys.A 0x41 becomes 'a' 0x61 when Shift is up.
                    SendCode(keyCode + sp);
                }
            }
            else
            {
                switch (keyCode)
                {
                    case Keys.Return:
                        SendCode(enter);
                        break;
                    case Keys.Space:
                        SendCode(sp);
                        break;
                    case Keys.Back:
                        SendCode(bs);
                        break;
                    case Keys.Up:
                        // ANSI cursor sequences: ESC [ A for up and ESC [ B for down.
                        SendCode(esc, 0x5B, 0x41);
                        break;
                    case Keys.Down:
                        SendCode(esc, 0x5B, 0x42);
                        break;
                    case Keys.Oemcomma:
                        SendCode(comma);
                        break;
                    default:
                        return;
                }
            }
            // If the port is closed, the keystroke is silently discarded.
            if (IsSerialPortOpen())
            {
                serialPort.Write(sendData, 0, sendLength);
            }

        }

        private void ManageTerminalWindow()
        {
            if (!ManageTerminalWindowPreProcess())
            {
                return;
            }
            try
            {
                ManageTerminalWindowReadProcess();

            }
            catch (System.IO.IOException)
            {
                // An IOException while reading ends the terminal: the message says the connected
                // device is not working, and Close triggers the FormClosed cleanup.
                MessageBox.Show("システムに接続されたデバイスが機能していません。\r\nターミナルを終了します。");
                Close();
            }
        }

        /// <summary>
        /// Returns false to skip reading this tick. That happens when the port is closed (it is
        /// greyed, titled "not connected" and reopened) and when the display is full.
        /// </summary>
        private bool ManageTerminalWindowPreProcess()
        {

            if (!IsSerialPortOpen())
            {
                mainTextWindow.ForeColor = foreColorDisable;
                Text = originalTitle + string.Format(" | {0} | 未接続です", serialPort.PortName);
                OpenSerialPort();
                return false;
            }
            else if (!timerWelcomMessage.Enabled)
            {
                // Rewritten on every tick once the welcome timer has stopped, so the title and
                // colour recover by themselves after a reconnect.
                Text = originalTitle + string.Format(" | {0} | 接続しました", serialPort.PortName);
                mainTextWindow.ForeColor = foreColor;
            }

            if (isMainWindowMaxLength)
            {
                return false;
            }

            // Stops a margin of 167 below MaxLength so the notice that follows still fits. The
            // notice asks the user to save the text and then use the context menu's clear command.
            if (mainTextWindow.Text.Count() > (mainTextWindow.MaxLength - 167))
            {
                mainTextWindow.Text += "\r\n\r\n\r\n";
                mainTextWindow.Text += ".最大表示文字数に達したため、表示の更新を停止しています。\r\n";
                mainTextWindow.Text += ".再度表示を開始する場合は、必要な表示内容を保存したのち\r\n";
                mainTextWindow.Text += ".右クリック＞設定/表示の変更＞表示内容の消去 を実行して下さい。\r\n";
                isMainWindowMaxLength = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads only the bytes already buffered, so a tick never blocks on ReadByte beyond what
        /// BytesToRead reported.
        /// </summary>
        private void ManageTerminalWindowReadProcess()
        {
            if (!IsSerialPortOpen())
            {
                return;
            }
            int numRead = serialPort.BytesToRead;
            if (numRead == 0)
            {
                return;
            }

            int rmvMoji = 0; //remove moji num
            string str = "";
            for (int i = 0; i < numRead; i++)
            {
                byte c = (byte)serialPort.ReadByte();
                // Example: the echo BS SP BS gives removals 1, then 0, then 1, so one character is
                // erased net.
                if (bs == c)
                {
                    rmvMoji++;
                    ignoreNextSPcode = true;
                }
                else if ((sp == c) && ignoreNextSPcode)
                {
                    // If the BS ended the previous read, the removal count here starts at 0 and
                    // goes to -1; the clamp after the loop covers that.
                    rmvMoji--;
                    ignoreNextSPcode = false;
                }
                else
                {
                    ignoreNextSPcode = false;
                    // Pending removals first eat characters received earlier in this batch; only
                    // what is left is applied to text already shown.
                    str = RemoveMoji(str, ref rmvMoji) + ((char)c).ToString();
                }
            }
            str = RemoveMoji(str, ref rmvMoji);

            // A negative count would move the selection start past the end of the text.
            if (rmvMoji < 0)
            {
                rmvMoji = 0;
            }

            int length = mainTextWindow.Text.Count();

            // Selects the last rmvMoji displayed characters (an empty range when 0) so the replace
            // below deletes them and appends str in one step. wParam 1 makes the change undoable.
            SendMessage(mainWindowHandle, EM_SETSEL, length - rmvMoji, length);
            SendMessage(mainWindowHandle, EM_REPLACESEL, 1, str);
        }

        // 同じ受信分で先に届いた文字から、削除文字数分を取り除く（残りは表示済みの文字から削除）
        private string RemoveMoji(string str, ref int rmvMoji)
        {
            // Example: str "abc" with rmvMoji 2 returns "a" and leaves 0; with rmvMoji 5 it
            // returns "" and leaves 2 for the displayed text.
            int count = Math.Min(Math.Max(rmvMoji, 0), str.Length);
            rmvMoji -= count;
            return str.Substring(0, str.Length - count);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            switch (terminalState)
            {
                case TerminalState.nomal:
                    ManageTerminalWindow();
                    break;
                case TerminalState.paseting:
                    ManageTerminalWindow();
                    break;
                case TerminalState.suspended:
                    break;
                default:break;
            }

            // Called every tick in every state so the read-only box never shows a blinking caret.
            HideCaret(mainWindowHandle);
        }

        private void ClearSendStr()
        {
            for(int i = 0; i < sendStr.Length;i++)
            {
                sendStr[i] = "";
            }
        }

        /// <summary>
        /// A paste starts only from nomal with an open port and text on the clipboard; otherwise
        /// nothing happens.
        /// </summary>
        private void ContextMenu_past()
        {
            switch (terminalState)
            {
                case TerminalState.nomal:
                    break;
                case TerminalState.paseting:
                    return;
                case TerminalState.suspended:
                    return;
                default:break;
            }

            if (IsSerialPortOpen() && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                // Split on '\n' only, so for CRLF text each line keeps its trailing '\r' and is
                // sent with it.
                sendStr = Clipboard.GetDataObject().GetData(DataFormats.Text).ToString().Split('\n');

                // Set before the thread starts so key input stops immediately and the thread's
                // first state check passes.
                terminalState = TerminalState.paseting;

                SendClipBoardDataThread = new Thread(new ThreadStart(SendClipBoardData));
                SendClipBoardDataThread.Start();
            }
        }

        private void toolStripMenuItem_past_Click(object sender, EventArgs e)
        {
            ContextMenu_past();
        }

        /// <summary>
        /// Runs on the worker thread. The state is checked before each line, so stop or suspend
        /// takes effect between lines, not in the middle of one.
        /// </summary>
        private void SendClipBoardData()
        {
            foreach (string s in sendStr)
            {
                if (terminalState != TerminalState.paseting)
                {
                    break;
                }
                try
                {
                    serialPort.Write(s);
                    Thread.Sleep(waitLine);
                }
                catch (Exception)
                {
                    // Any write failure, such as the port closing, ends the paste without
                    // reporting an error.
                    break;
                }
            }
            // Always returns to nomal when the loop ends, whether it finished, was stopped or
            // failed.
            ClearSendStr();
            terminalState = TerminalState.nomal;
        }

        private void StopSendClipBoardDataThread()
        {
            if ((SendClipBoardDataThread != null) && SendClipBoardDataThread.IsAlive)
            {
                // Thread.Abort raises ThreadAbortException in the worker, so the cleanup after its
                // loop does not run on this path.
                SendClipBoardDataThread.Abort();
            }
        }

        /// <summary>
        /// Only changes the state; the paste thread notices it before its next line and exits.
        /// </summary>
        private void ContextMenu_stopPasting()
        {
            if (terminalState == TerminalState.paseting)
            {
                terminalState = TerminalState.nomal;
            }
        }

        private void stopPasting_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ContextMenu_stopPasting();
        }

        private void ContextMenu_copy()
        {
            if (mainTextWindow.SelectionLength > 0)
            {
                mainTextWindow.Copy();
            }
        }

        /// <summary>
        /// Selects all text through EM_SETSEL because the box has ShortcutsEnabled off and uses its
        /// own menu commands.
        /// </summary>
        private void ContextMenu_selectAll()
        {
            SendMessage(mainWindowHandle, EM_SETSEL, 0, mainTextWindow.Text.Count());
        }

        /// <summary>
        /// Pending serial input is discarded too, so old bytes are not drawn into the emptied box.
        /// </summary>
        private void ContextMenu_deleteAllbuffer()
        {
            if (IsSerialPortOpen())
            {
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
            }

            mainTextWindow.Text = "";

            // Clearing the flag lets the next tick resume reading.
            isMainWindowMaxLength = false;

        }

        private void toolStripMenuItem_selectAll_Click(object sender, EventArgs e)
        {
            ContextMenu_selectAll();
        }
        private void toolStripMenuItem_deleteAllbuffer_Click(object sender, EventArgs e)
        {
            ContextMenu_deleteAllbuffer();
        }

        private void toolStripMenuItem_copy_Click(object sender, EventArgs e)
        {
            ContextMenu_copy();
        }

        /// <summary>
        /// Letter accelerators matching the menu labels (C, P, Q, A, H); each runs its action and
        /// closes the menu, except H.
        /// </summary>
        private void contextMenuStrip_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

            switch (e.KeyCode)
            {
                case Keys.C:
                    ContextMenu_copy();
                    contextMenuStrip.Hide();
                    break;

                case Keys.P:
                    ContextMenu_past();
                    contextMenuStrip.Hide();
                    break;

                case Keys.Q:
                    ContextMenu_stopPasting();
                    contextMenuStrip.Hide();
                    break;

                case Keys.A:
                    ContextMenu_selectAll();
                    contextMenuStrip.Hide();
                    break;

                // Opens the settings submenu and highlights its first item instead of closing the
                // menu.
                case Keys.H:
                    toolStripMenuItem_setting.ShowDropDown();
                    toolStripMenuItem_font.Select();
                    break;
            }
        }

        /// <summary>
        /// Stores the font name and size as strings on mainForm.xml and saves, so both font menu
        /// commands persist their result.
        /// </summary>
        private void SaveFont()
        {
            mainForm.xml.fontName = mainTextWindow.Font.Name;
            mainForm.xml.fontSize = mainTextWindow.Font.Size.ToString();
            mainForm.xml.Save();
        }

        private void toolStripMenuItem_font_Click(object sender, EventArgs e)
        {
            fontDialog.Font = mainTextWindow.Font;
            // Cancelling the dialog leaves the font unchanged and saves nothing.
            if (fontDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            mainTextWindow.Font = fontDialog.Font;

            SaveFont();
        }

        private void toolStripMenuItem_defaultFont_Click(object sender, EventArgs e)
        {
            // Restores the font captured in the constructor, then saves it like a chosen font.
            mainTextWindow.Font = defaultFont;

            SaveFont();
        }
    }
}
