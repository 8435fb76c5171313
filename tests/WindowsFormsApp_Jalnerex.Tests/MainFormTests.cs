/*
 * Checks that the main window reads the settings file at start, applies the saved panel and theme,
 * writes changes made on the settings panel back, and falls back to defaults when the file cannot
 * be written or holds an invalid value. Each test prepares or reads the file through
 * SettingDataXML directly, then drives the form through its designer-named controls with Field and
 * Click.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApp_Jalnerex.Tests
{
    public class MainFormTests : Workspace
    {
        [Fact]
        public void StartShowsTheSavedPanelInTheSavedTheme()
        {
            var saved = new SettingDataXML();
            saved.initialPanel = "Transloader";
            saved.themeColor = "dark";
            saved.Save();

            // The saved Transloader panel must win over HOME, and dark must come out as a black
            // background with white text.
            var mainForm = ShowMainForm();
            Assert.True(Field<Panel>(mainForm, "panel_transloader").Visible);
            Assert.False(Field<Panel>(mainForm, "panel_home").Visible);
            Assert.Equal(Color.Black, mainForm.BackColor);
            Assert.Equal(Color.White, mainForm.ForeColor);

            Click(mainForm, "button_terminal");
            Click(mainForm, "button_openTerminal");
            // The theme also reaches a terminal opened later, as its text window's background.
            var terminalForm = Field<terminal>(mainForm, "terminalForm");
            Assert.Equal(Color.Black, terminalForm.mainTextWindow.BackColor);
        }

        [Fact]
        public void SettingsAreSavedAndReadBackByTheNextStart()
        {
            var mainForm = ShowMainForm();
            Click(mainForm, "button_setting");
            // Each change goes through setting_Changed, so the white theme already shows before
            // the form is closed.
            Field<ComboBox>(mainForm, "comboBox_initialPanel").SelectedItem = "Terminal";
            Field<ComboBox>(mainForm, "comboBox_themeColor").SelectedItem = "white";
            Field<ComboBox>(mainForm, "comboBox_COMport").Text = "COM7";
            Field<ComboBox>(mainForm, "comboBox_resetTrigger").SelectedItem = "hardware";
            Field<NumericUpDown>(mainForm, "numericUpDown_waitLine").Value = 120;
            Field<TextBox>(mainForm, "textBox_fwFilePath").Text = "robot.hex";
            Assert.Equal(Color.White, mainForm.BackColor);
            mainForm.Close();

            var next = ShowMainForm();
            Assert.True(next.xml.isLoaded);
            Assert.True(Field<Panel>(next, "panel_terminal").Visible);
            Assert.Equal(Color.Black, next.ForeColor);
            // waitLine comes back as the string "120", because the settings hold every value as
            // text.
            Assert.Equal(new[] { "COM7", "hardware", "120", "robot.hex" },
                new[] { next.xml.COMport, next.xml.resetTrigger, next.xml.waitLine, next.xml.fwFilePath });
        }

        [Fact]
        public void AFileThatCannotBeWrittenIsToldOnceAndTheChosenSettingsStay()
        {
            var mainForm = ShowMainForm();
            // A directory named settingData.xml makes every save fail. The timer ticks inside the
            // message box's own loop, so it can record and close each box shown as a
            // MessageBoxForm.
            Directory.CreateDirectory("settingData.xml");
            var messages = new List<string>();
            var closer = new Timer { Interval = 100 };
            closer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(open => open.GetType().Name == "MessageBoxForm").ToArray())
                {
                    messages.Add(Field<string>(form, "msgbox_text"));
                    form.Close();
                }
            };
            closer.Start();
            Click(mainForm, "button_setting");
            Field<ComboBox>(mainForm, "comboBox_themeColor").SelectedItem = "white";
            Field<TextBox>(mainForm, "textBox_fwFilePath").Text = "robot.hex";
            closer.Stop();

            // Two changes fail to save, yet only one message is shown, and both changes still take
            // effect in memory.
            Assert.Single(messages);
            Assert.Equal(Color.White, mainForm.BackColor);
            Assert.Equal("robot.hex", mainForm.xml.fwFilePath);
        }

        [Theory]
        [InlineData("ttyUSB0", "fabulousApp.hex")]
        [InlineData("COM3", "")]
        public void AFileWithAnInvalidValueIsReplacedByTheDefaults(string port, string fwFilePath)
        {
            var saved = new SettingDataXML();
            saved.initialPanel = "Terminal";
            saved.COMport = port;
            saved.fwFilePath = fwFilePath;
            saved.Save();

            // One bad value replaces the whole file with defaults. The defaults are HOME, COM1 and
            // fabulousApp.hex, so the valid Terminal panel and, in the second case, the valid COM3
            // are lost as well.
            var mainForm = ShowMainForm();
            Assert.True(Field<Panel>(mainForm, "panel_home").Visible);
            var reread = new SettingDataXML();
            reread.Load();
            Assert.Equal(new[] { "HOME", "COM1", "fabulousApp.hex" }, new[] { reread.initialPanel, reread.COMport, reread.fwFilePath });
        }
    }
}
