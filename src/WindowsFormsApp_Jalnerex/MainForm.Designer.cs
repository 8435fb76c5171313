namespace WindowsFormsApp_Jalnerex
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button_home = new System.Windows.Forms.Button();
            this.button_terminal = new System.Windows.Forms.Button();
            this.button_transloader = new System.Windows.Forms.Button();
            this.button_setting = new System.Windows.Forms.Button();
            this.label_title = new System.Windows.Forms.Label();
            this.button_openTerminal = new System.Windows.Forms.Button();
            this.label_fwFilePath = new System.Windows.Forms.Label();
            this.textBox_fwFilePath = new System.Windows.Forms.TextBox();
            this.button_browse = new System.Windows.Forms.Button();
            this.button_write = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label_status = new System.Windows.Forms.Label();
            this.label_initialPanel = new System.Windows.Forms.Label();
            this.comboBox_initialPanel = new System.Windows.Forms.ComboBox();
            this.label_themeColor = new System.Windows.Forms.Label();
            this.comboBox_themeColor = new System.Windows.Forms.ComboBox();
            this.label_COMport = new System.Windows.Forms.Label();
            this.comboBox_COMport = new System.Windows.Forms.ComboBox();
            this.label_resetTrigger = new System.Windows.Forms.Label();
            this.comboBox_resetTrigger = new System.Windows.Forms.ComboBox();
            this.label_waitLine = new System.Windows.Forms.Label();
            this.numericUpDown_waitLine = new System.Windows.Forms.NumericUpDown();
            this.panel_home = new System.Windows.Forms.Panel();
            this.panel_terminal = new System.Windows.Forms.Panel();
            this.panel_transloader = new System.Windows.Forms.Panel();
            this.panel_setting = new System.Windows.Forms.Panel();
            this.openFileDialog_fw = new System.Windows.Forms.OpenFileDialog();
            this.timer_progress = new System.Windows.Forms.Timer(this.components);
            this.panel_home.SuspendLayout();
            this.panel_terminal.SuspendLayout();
            this.panel_transloader.SuspendLayout();
            this.panel_setting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_waitLine)).BeginInit();
            this.SuspendLayout();
            // 
            // button_home
            // 
            this.button_home.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_home.Image = global::WindowsFormsApp_Jalnerex.Properties.Resources.home;
            this.button_home.Location = new System.Drawing.Point(0, 0);
            this.button_home.Name = "button_home";
            this.button_home.Size = new System.Drawing.Size(120, 80);
            this.button_home.TabIndex = 0;
            this.button_home.Text = "HOME";
            this.button_home.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_home.Click += new System.EventHandler(this.button_home_Click);
            // 
            // button_terminal
            // 
            this.button_terminal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_terminal.Image = global::WindowsFormsApp_Jalnerex.Properties.Resources.terminal;
            this.button_terminal.Location = new System.Drawing.Point(0, 80);
            this.button_terminal.Name = "button_terminal";
            this.button_terminal.Size = new System.Drawing.Size(120, 80);
            this.button_terminal.TabIndex = 1;
            this.button_terminal.Text = "ターミナル";
            this.button_terminal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_terminal.Click += new System.EventHandler(this.button_terminal_Click);
            // 
            // button_transloader
            // 
            this.button_transloader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_transloader.Image = global::WindowsFormsApp_Jalnerex.Properties.Resources.transloader;
            this.button_transloader.Location = new System.Drawing.Point(0, 160);
            this.button_transloader.Name = "button_transloader";
            this.button_transloader.Size = new System.Drawing.Size(120, 80);
            this.button_transloader.TabIndex = 2;
            this.button_transloader.Text = "トランスローダー";
            this.button_transloader.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_transloader.Click += new System.EventHandler(this.button_transloader_Click);
            // 
            // button_setting
            // 
            this.button_setting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_setting.Image = global::WindowsFormsApp_Jalnerex.Properties.Resources.setting;
            this.button_setting.Location = new System.Drawing.Point(0, 240);
            this.button_setting.Name = "button_setting";
            this.button_setting.Size = new System.Drawing.Size(120, 80);
            this.button_setting.TabIndex = 3;
            this.button_setting.Text = "設定";
            this.button_setting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_setting.Click += new System.EventHandler(this.button_setting_Click);
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("Meiryo UI", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_title.Location = new System.Drawing.Point(30, 30);
            this.label_title.Name = "label_title";
            this.label_title.Text = "Jalnerex PAL";
            // 
            // button_openTerminal
            // 
            this.button_openTerminal.Location = new System.Drawing.Point(30, 30);
            this.button_openTerminal.Name = "button_openTerminal";
            this.button_openTerminal.Size = new System.Drawing.Size(160, 30);
            this.button_openTerminal.TabIndex = 0;
            this.button_openTerminal.Text = "ターミナルを開く";
            this.button_openTerminal.UseVisualStyleBackColor = false;
            this.button_openTerminal.Click += new System.EventHandler(this.button_openTerminal_Click);
            // 
            // label_fwFilePath
            // 
            this.label_fwFilePath.AutoSize = true;
            this.label_fwFilePath.Location = new System.Drawing.Point(30, 30);
            this.label_fwFilePath.Name = "label_fwFilePath";
            this.label_fwFilePath.Text = "ファームウェア (.hex)";
            // 
            // textBox_fwFilePath
            // 
            this.textBox_fwFilePath.Location = new System.Drawing.Point(30, 50);
            this.textBox_fwFilePath.Name = "textBox_fwFilePath";
            this.textBox_fwFilePath.Size = new System.Drawing.Size(360, 19);
            this.textBox_fwFilePath.TabIndex = 0;
            this.textBox_fwFilePath.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // button_browse
            // 
            this.button_browse.Location = new System.Drawing.Point(400, 48);
            this.button_browse.Name = "button_browse";
            this.button_browse.Size = new System.Drawing.Size(80, 23);
            this.button_browse.TabIndex = 1;
            this.button_browse.Text = "参照...";
            this.button_browse.UseVisualStyleBackColor = false;
            this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
            // 
            // button_write
            // 
            this.button_write.Location = new System.Drawing.Point(30, 90);
            this.button_write.Name = "button_write";
            this.button_write.Size = new System.Drawing.Size(120, 30);
            this.button_write.TabIndex = 2;
            this.button_write.Text = "書き込み";
            this.button_write.UseVisualStyleBackColor = false;
            this.button_write.Click += new System.EventHandler(this.button_write_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(30, 140);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(450, 23);
            // 
            // label_status
            // 
            this.label_status.AutoSize = true;
            this.label_status.Location = new System.Drawing.Point(30, 175);
            this.label_status.Name = "label_status";
            // 
            // label_initialPanel
            // 
            this.label_initialPanel.AutoSize = true;
            this.label_initialPanel.Location = new System.Drawing.Point(30, 33);
            this.label_initialPanel.Name = "label_initialPanel";
            this.label_initialPanel.Text = "初期パネル";
            // 
            // comboBox_initialPanel
            // 
            this.comboBox_initialPanel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_initialPanel.FormattingEnabled = true;
            this.comboBox_initialPanel.Items.AddRange(new object[] {
            "HOME",
            "Terminal",
            "Transloader"});
            this.comboBox_initialPanel.Location = new System.Drawing.Point(180, 30);
            this.comboBox_initialPanel.Name = "comboBox_initialPanel";
            this.comboBox_initialPanel.Size = new System.Drawing.Size(200, 20);
            this.comboBox_initialPanel.TabIndex = 0;
            this.comboBox_initialPanel.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // label_themeColor
            // 
            this.label_themeColor.AutoSize = true;
            this.label_themeColor.Location = new System.Drawing.Point(30, 68);
            this.label_themeColor.Name = "label_themeColor";
            this.label_themeColor.Text = "テーマ色";
            // 
            // comboBox_themeColor
            // 
            this.comboBox_themeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_themeColor.FormattingEnabled = true;
            this.comboBox_themeColor.Items.AddRange(new object[] {
            "default",
            "dark",
            "white"});
            this.comboBox_themeColor.Location = new System.Drawing.Point(180, 65);
            this.comboBox_themeColor.Name = "comboBox_themeColor";
            this.comboBox_themeColor.Size = new System.Drawing.Size(200, 20);
            this.comboBox_themeColor.TabIndex = 1;
            this.comboBox_themeColor.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // label_COMport
            // 
            this.label_COMport.AutoSize = true;
            this.label_COMport.Location = new System.Drawing.Point(30, 103);
            this.label_COMport.Name = "label_COMport";
            this.label_COMport.Text = "COMポート";
            // 
            // comboBox_COMport
            // 
            this.comboBox_COMport.FormattingEnabled = true;
            this.comboBox_COMport.Location = new System.Drawing.Point(180, 100);
            this.comboBox_COMport.Name = "comboBox_COMport";
            this.comboBox_COMport.Size = new System.Drawing.Size(200, 20);
            this.comboBox_COMport.TabIndex = 2;
            this.comboBox_COMport.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // label_resetTrigger
            // 
            this.label_resetTrigger.AutoSize = true;
            this.label_resetTrigger.Location = new System.Drawing.Point(30, 138);
            this.label_resetTrigger.Name = "label_resetTrigger";
            this.label_resetTrigger.Text = "リセット方法";
            // 
            // comboBox_resetTrigger
            // 
            this.comboBox_resetTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_resetTrigger.FormattingEnabled = true;
            this.comboBox_resetTrigger.Items.AddRange(new object[] {
            "software",
            "hardware"});
            this.comboBox_resetTrigger.Location = new System.Drawing.Point(180, 135);
            this.comboBox_resetTrigger.Name = "comboBox_resetTrigger";
            this.comboBox_resetTrigger.Size = new System.Drawing.Size(200, 20);
            this.comboBox_resetTrigger.TabIndex = 3;
            this.comboBox_resetTrigger.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // label_waitLine
            // 
            this.label_waitLine.AutoSize = true;
            this.label_waitLine.Location = new System.Drawing.Point(30, 173);
            this.label_waitLine.Name = "label_waitLine";
            this.label_waitLine.Text = "ペースト行間の待ち時間 (ms)";
            // 
            // numericUpDown_waitLine
            // 
            this.numericUpDown_waitLine.Location = new System.Drawing.Point(180, 170);
            this.numericUpDown_waitLine.Maximum = new decimal(new int[] {
            2147483646,
            0,
            0,
            0});
            this.numericUpDown_waitLine.Name = "numericUpDown_waitLine";
            this.numericUpDown_waitLine.Size = new System.Drawing.Size(200, 19);
            this.numericUpDown_waitLine.TabIndex = 4;
            this.numericUpDown_waitLine.ValueChanged += new System.EventHandler(this.setting_Changed);
            // 
            // panel_home
            // 
            this.panel_home.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel_home.Controls.Add(this.label_title);
            this.panel_home.Location = new System.Drawing.Point(120, 0);
            this.panel_home.Name = "panel_home";
            this.panel_home.Size = new System.Drawing.Size(520, 420);
            // 
            // panel_terminal
            // 
            this.panel_terminal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel_terminal.Controls.Add(this.button_openTerminal);
            this.panel_terminal.Location = new System.Drawing.Point(120, 0);
            this.panel_terminal.Name = "panel_terminal";
            this.panel_terminal.Size = new System.Drawing.Size(520, 420);
            // 
            // panel_transloader
            // 
            this.panel_transloader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel_transloader.Controls.Add(this.label_fwFilePath);
            this.panel_transloader.Controls.Add(this.textBox_fwFilePath);
            this.panel_transloader.Controls.Add(this.button_browse);
            this.panel_transloader.Controls.Add(this.button_write);
            this.panel_transloader.Controls.Add(this.progressBar);
            this.panel_transloader.Controls.Add(this.label_status);
            this.panel_transloader.Location = new System.Drawing.Point(120, 0);
            this.panel_transloader.Name = "panel_transloader";
            this.panel_transloader.Size = new System.Drawing.Size(520, 420);
            // 
            // panel_setting
            // 
            this.panel_setting.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel_setting.Controls.Add(this.label_initialPanel);
            this.panel_setting.Controls.Add(this.comboBox_initialPanel);
            this.panel_setting.Controls.Add(this.label_themeColor);
            this.panel_setting.Controls.Add(this.comboBox_themeColor);
            this.panel_setting.Controls.Add(this.label_COMport);
            this.panel_setting.Controls.Add(this.comboBox_COMport);
            this.panel_setting.Controls.Add(this.label_resetTrigger);
            this.panel_setting.Controls.Add(this.comboBox_resetTrigger);
            this.panel_setting.Controls.Add(this.label_waitLine);
            this.panel_setting.Controls.Add(this.numericUpDown_waitLine);
            this.panel_setting.Location = new System.Drawing.Point(120, 0);
            this.panel_setting.Name = "panel_setting";
            this.panel_setting.Size = new System.Drawing.Size(520, 420);
            // 
            // openFileDialog_fw
            // 
            this.openFileDialog_fw.Filter = "HEXファイル (*.hex)|*.hex";
            // 
            // timer_progress
            // 
            this.timer_progress.Tick += new System.EventHandler(this.timer_progress_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.button_home);
            this.Controls.Add(this.button_terminal);
            this.Controls.Add(this.button_transloader);
            this.Controls.Add(this.button_setting);
            this.Controls.Add(this.panel_home);
            this.Controls.Add(this.panel_terminal);
            this.Controls.Add(this.panel_transloader);
            this.Controls.Add(this.panel_setting);
            this.Name = "MainForm";
            this.Text = "Jalnerex PAL";
            this.panel_home.ResumeLayout(false);
            this.panel_home.PerformLayout();
            this.panel_terminal.ResumeLayout(false);
            this.panel_terminal.PerformLayout();
            this.panel_transloader.ResumeLayout(false);
            this.panel_transloader.PerformLayout();
            this.panel_setting.ResumeLayout(false);
            this.panel_setting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_waitLine)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button_home;
        private System.Windows.Forms.Button button_terminal;
        private System.Windows.Forms.Button button_transloader;
        private System.Windows.Forms.Button button_setting;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Button button_openTerminal;
        private System.Windows.Forms.Label label_fwFilePath;
        private System.Windows.Forms.TextBox textBox_fwFilePath;
        private System.Windows.Forms.Button button_browse;
        private System.Windows.Forms.Button button_write;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label_status;
        private System.Windows.Forms.Label label_initialPanel;
        private System.Windows.Forms.ComboBox comboBox_initialPanel;
        private System.Windows.Forms.Label label_themeColor;
        private System.Windows.Forms.ComboBox comboBox_themeColor;
        private System.Windows.Forms.Label label_COMport;
        private System.Windows.Forms.ComboBox comboBox_COMport;
        private System.Windows.Forms.Label label_resetTrigger;
        private System.Windows.Forms.ComboBox comboBox_resetTrigger;
        private System.Windows.Forms.Label label_waitLine;
        private System.Windows.Forms.NumericUpDown numericUpDown_waitLine;
        private System.Windows.Forms.Panel panel_home;
        private System.Windows.Forms.Panel panel_terminal;
        private System.Windows.Forms.Panel panel_transloader;
        private System.Windows.Forms.Panel panel_setting;
        private System.Windows.Forms.OpenFileDialog openFileDialog_fw;
        private System.Windows.Forms.Timer timer_progress;
    }
}
