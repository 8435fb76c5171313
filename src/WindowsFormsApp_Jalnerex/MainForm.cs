/*
 * Runs a serial-device utility window that keeps its settings in a SettingDataXML object, with
 * side buttons that switch between home, terminal, transloader and setting panels. The constructor
 * loads the saved settings into the controls, and every later edit is written back and saved at
 * once. The Open Terminal button creates at most one terminal window at a time, handing it the
 * current colours and settings. Firmware writing runs MilaTra.TransLoader on a worker thread,
 * while a form timer polls its progress and finishes the job on the UI thread, suspending any open
 * terminal for the duration.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace WindowsFormsApp_Jalnerex
{

    public partial class MainForm : Form
    {

        /// <summary>
        /// Holds the loaded settings as strings; numeric entries such as waitLine and fontSize are
        /// parsed where they are used.
        /// </summary>
        public SettingDataXML xml;

        /// <summary>
        /// Null whenever no terminal window is open; EndTerminal sets it back to null.
        /// </summary>
        terminal terminalForm;

        /// <summary>
        /// Set by ApplyTheme and copied into each new terminal window when it opens, so a window
        /// already open keeps the colours it started with.
        /// </summary>
        Color foreColor;
        Color foreColorDisable;
        Color backColor;

        MilaTra.TransLoader transLoader;
        Thread TransLoadThread;
        /// <summary>
        /// Written by the worker thread when TransLoad throws, and read by timer_progress_Tick for
        /// the failure message.
        /// </summary>
        string transLoadErrorMessage;

        /// <summary>
        /// Stays false until every control has been filled from the loaded settings, so any
        /// setting_Changed call before then returns without saving.
        /// </summary>
        bool isSettingShown;

        public MainForm()
        {
            InitializeComponent();
            xml = new SettingDataXML();
            xml.Load();
            transLoader = new MilaTra.TransLoader();

            comboBox_COMport.Items.AddRange(SerialPort.GetPortNames());
            comboBox_initialPanel.Text = xml.initialPanel;
            comboBox_themeColor.Text = xml.themeColor;
            comboBox_COMport.Text = xml.COMport;
            comboBox_resetTrigger.Text = xml.resetTrigger;
            // int.Parse throws a FormatException if the stored text is not an integer, which would
            // stop the form from being built.
            numericUpDown_waitLine.Value = int.Parse(xml.waitLine);
            textBox_fwFilePath.Text = xml.fwFilePath;
            isSettingShown = true;

            ApplyTheme();
            ShowPanel(xml.initialPanel);
        }

        private void ApplyTheme()
        {
            // "dark" gives black with white text, "white" gives white with black text, and any
            // other value, including an empty one, gives dark gray (64, 64, 64) with white text.
            switch (xml.themeColor)
            {
                case "dark":
                    backColor = Color.Black;
                    foreColor = Color.White;
                    button_terminal.Image = Properties.Resources.terminal_b;
                    button_transloader.Image = Properties.Resources.transloader_b;
                    break;
                case "white":
                    backColor = Color.White;
                    foreColor = Color.Black;
                    button_terminal.Image = Properties.Resources.terminal_w;
                    button_transloader.Image = Properties.Resources.transloader_w;
                    break;
                default:
                    backColor = Color.FromArgb(64, 64, 64);
                    foreColor = Color.White;
                    button_terminal.Image = Properties.Resources.terminal;
                    button_transloader.Image = Properties.Resources.transloader;
                    break;
            }
            foreColorDisable = Color.Gray;
            BackColor = backColor;
            ForeColor = foreColor;
        }

        private void ShowPanel(string name)
        {
            // Exactly one panel becomes visible for a known name; an unknown name hides all four.
            panel_home.Visible = name == "HOME";
            panel_terminal.Visible = name == "Terminal";
            panel_transloader.Visible = name == "Transloader";
            panel_setting.Visible = name == "Setting";
        }

        private void button_home_Click(object sender, EventArgs e)
        {
            ShowPanel("HOME");
        }

        private void button_terminal_Click(object sender, EventArgs e)
        {
            ShowPanel("Terminal");
        }

        private void button_transloader_Click(object sender, EventArgs e)
        {
            ShowPanel("Transloader");
        }

        private void button_setting_Click(object sender, EventArgs e)
        {
            ShowPanel("Setting");
        }

        /// <summary>
        /// Copies every setting control back into xml, saves, and re-applies the theme, whichever
        /// control raised the event.
        /// </summary>
        private void setting_Changed(object sender, EventArgs e)
        {
            if (!isSettingShown)
            {
                return;
            }
            xml.initialPanel = comboBox_initialPanel.Text;
            xml.themeColor = comboBox_themeColor.Text;
            xml.COMport = comboBox_COMport.Text;
            xml.resetTrigger = comboBox_resetTrigger.Text;
            xml.waitLine = ((int)numericUpDown_waitLine.Value).ToString();
            xml.fwFilePath = textBox_fwFilePath.Text;
            xml.Save();

            ApplyTheme();
        }

        private void button_openTerminal_Click(object sender, EventArgs e)
        {
            // Only one terminal window exists at a time; a second click just brings the existing
            // one to the front.
            if (terminalForm != null)
            {
                terminalForm.Activate();
                return;
            }
            terminalForm = new terminal();
            terminalForm.mainForm = this;
            terminalForm.foreColor = foreColor;
            terminalForm.foreColorDisable = foreColorDisable;
            terminalForm.backColor = backColor;
            terminalForm.waitLine = int.Parse(xml.waitLine);
            terminalForm.mainTextWindow.Font = new Font(xml.fontName, float.Parse(xml.fontSize));
            try
            {
                terminalForm.OpenSerialPort(xml.COMport);
            }
            catch (Exception)
            {
                // 接続できない場合もウィンドウを開き、タイマーで再接続を試みる
            }
            terminalForm.Show();
        }

        public void EndTerminal()
        {
            terminalForm = null;
        }

        private void button_browse_Click(object sender, EventArgs e)
        {
            if (openFileDialog_fw.ShowDialog() == DialogResult.OK)
            {
                textBox_fwFilePath.Text = openFileDialog_fw.FileName;
            }
        }

        private void button_write_Click(object sender, EventArgs e)
        {
            // The loader is reset before its fields are set, so state from an earlier write does
            // not carry over.
            transLoader.Reset();
            transLoader.filePath = xml.fwFilePath;
            transLoader.COMport = xml.COMport;
            transLoader.resetTrigger = xml.resetTrigger == "hardware" ? MilaTra.TransLoader.ResetTrigger.hardware : MilaTra.TransLoader.ResetTrigger.software;
            try
            {
                // A file that cannot be opened is reported in the status label, and no thread is
                // started.
                transLoader.OpenHexFile();
            }
            catch (Exception ex)
            {
                label_status.Text = ex.Message;
                return;
            }

            if (terminalForm != null)
            {
                // The open terminal is suspended here and resumed by timer_progress_Tick once the
                // write thread has finished.
                terminalForm.SuspendTerminal("書き込み中です");
            }
            button_write.Enabled = false;
            progressBar.Value = 0;
            label_status.Text = "書き込み中です...";
            transLoadErrorMessage = "";
            TransLoadThread = new Thread(new ThreadStart(TransLoad_aux));
            TransLoadThread.Start();
            timer_progress.Enabled = true;
        }

        /// <summary>
        /// Runs on the worker thread and catches every exception so none escapes the thread; the
        /// loader's isError flag and the saved message tell the timer the outcome.
        /// </summary>
        private void TransLoad_aux()
        {
            try
            {
                transLoader.TransLoad();
            }
            catch (Exception ex)
            {
                transLoadErrorMessage = ex.Message;
            }
        }

        private void timer_progress_Tick(object sender, EventArgs e)
        {
            // Maximum is set before Value so the new value stays in range; with endProgress 1000
            // and currentProgress 250 the bar shows 250 of 1000.
            progressBar.Maximum = (int)transLoader.endProgress;
            progressBar.Value = (int)transLoader.currentProgress;
            // Finishing waits until the loader reports done and the thread has also ended, so
            // transLoadErrorMessage is final when read.
            if (!transLoader.isDone || TransLoadThread.IsAlive)
            {
                return;
            }
            timer_progress.Enabled = false;
            if (transLoader.isError)
            {
                label_status.Text = "書き込みに失敗しました: " + transLoadErrorMessage;
            }
            else
            {
                // On success the bar is filled to its end even if the last polled value fell
                // short.
                progressBar.Value = progressBar.Maximum;
                label_status.Text = "書き込みが完了しました";
            }
            button_write.Enabled = true;

            if (terminalForm != null)
            {
                terminalForm.ResumeTerminal();
            }
        }
    }
}
