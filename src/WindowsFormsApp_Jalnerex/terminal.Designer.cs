namespace WindowsFormsApp_Jalnerex
{
    partial class terminal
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(terminal));
            this.mainTextWindow = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_past = new System.Windows.Forms.ToolStripMenuItem();
            this.stopPasting_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_selectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_setting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_font = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_defaultFont = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_deleteAllbuffer = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.timerWelcomMessage = new System.Windows.Forms.Timer(this.components);
            this.timerInterval = new System.Windows.Forms.Timer(this.components);
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTextWindow
            // 
            this.mainTextWindow.AcceptsReturn = true;
            this.mainTextWindow.AcceptsTab = true;
            this.mainTextWindow.AllowDrop = true;
            this.mainTextWindow.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mainTextWindow.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.mainTextWindow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mainTextWindow.ContextMenuStrip = this.contextMenuStrip;
            this.mainTextWindow.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainTextWindow.ForeColor = System.Drawing.Color.White;
            this.mainTextWindow.Location = new System.Drawing.Point(0, 0);
            this.mainTextWindow.Margin = new System.Windows.Forms.Padding(0);
            this.mainTextWindow.MaxLength = 83647;
            this.mainTextWindow.Multiline = true;
            this.mainTextWindow.Name = "mainTextWindow";
            this.mainTextWindow.ReadOnly = true;
            this.mainTextWindow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mainTextWindow.ShortcutsEnabled = false;
            this.mainTextWindow.Size = new System.Drawing.Size(485, 511);
            this.mainTextWindow.TabIndex = 1;
            this.mainTextWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainTextWindow_KeyDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_copy,
            this.toolStripMenuItem_past,
            this.stopPasting_ToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItem_selectAll,
            this.toolStripSeparator2,
            this.toolStripMenuItem_setting});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.ShowImageMargin = false;
            this.contextMenuStrip.Size = new System.Drawing.Size(169, 126);
            this.contextMenuStrip.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.contextMenuStrip_PreviewKeyDown);
            // 
            // toolStripMenuItem_copy
            // 
            this.toolStripMenuItem_copy.Name = "toolStripMenuItem_copy";
            this.toolStripMenuItem_copy.ShortcutKeyDisplayString = "Ctrl+C";
            this.toolStripMenuItem_copy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.toolStripMenuItem_copy.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem_copy.Text = "コピー(C)";
            this.toolStripMenuItem_copy.Click += new System.EventHandler(this.toolStripMenuItem_copy_Click);
            // 
            // toolStripMenuItem_past
            // 
            this.toolStripMenuItem_past.Name = "toolStripMenuItem_past";
            this.toolStripMenuItem_past.ShortcutKeyDisplayString = "Ctrl+V";
            this.toolStripMenuItem_past.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.toolStripMenuItem_past.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem_past.Text = "ペースト(P)";
            this.toolStripMenuItem_past.Click += new System.EventHandler(this.toolStripMenuItem_past_Click);
            // 
            // stopPasting_ToolStripMenuItem
            // 
            this.stopPasting_ToolStripMenuItem.Name = "stopPasting_ToolStripMenuItem";
            this.stopPasting_ToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.stopPasting_ToolStripMenuItem.Text = "ペーストの中止(Q)";
            this.stopPasting_ToolStripMenuItem.Click += new System.EventHandler(this.stopPasting_ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(165, 6);
            // 
            // toolStripMenuItem_selectAll
            // 
            this.toolStripMenuItem_selectAll.Name = "toolStripMenuItem_selectAll";
            this.toolStripMenuItem_selectAll.ShortcutKeyDisplayString = "Ctrl+A";
            this.toolStripMenuItem_selectAll.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.toolStripMenuItem_selectAll.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem_selectAll.Text = "すべてを選択(A)";
            this.toolStripMenuItem_selectAll.Click += new System.EventHandler(this.toolStripMenuItem_selectAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(165, 6);
            // 
            // toolStripMenuItem_setting
            // 
            this.toolStripMenuItem_setting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_font,
            this.toolStripMenuItem_defaultFont,
            this.toolStripSeparator3,
            this.toolStripMenuItem_deleteAllbuffer});
            this.toolStripMenuItem_setting.Name = "toolStripMenuItem_setting";
            this.toolStripMenuItem_setting.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem_setting.Text = "設定/表示の変更(H)";
            // 
            // toolStripMenuItem_font
            // 
            this.toolStripMenuItem_font.Name = "toolStripMenuItem_font";
            this.toolStripMenuItem_font.Size = new System.Drawing.Size(162, 22);
            this.toolStripMenuItem_font.Text = "フォントの変更...";
            this.toolStripMenuItem_font.Click += new System.EventHandler(this.toolStripMenuItem_font_Click);
            // 
            // toolStripMenuItem_defaultFont
            // 
            this.toolStripMenuItem_defaultFont.Name = "toolStripMenuItem_defaultFont";
            this.toolStripMenuItem_defaultFont.Size = new System.Drawing.Size(162, 22);
            this.toolStripMenuItem_defaultFont.Text = "標準フォントに戻す";
            this.toolStripMenuItem_defaultFont.Click += new System.EventHandler(this.toolStripMenuItem_defaultFont_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(159, 6);
            // 
            // toolStripMenuItem_deleteAllbuffer
            // 
            this.toolStripMenuItem_deleteAllbuffer.Name = "toolStripMenuItem_deleteAllbuffer";
            this.toolStripMenuItem_deleteAllbuffer.Size = new System.Drawing.Size(162, 22);
            this.toolStripMenuItem_deleteAllbuffer.Text = "表示内容の消去";
            this.toolStripMenuItem_deleteAllbuffer.Click += new System.EventHandler(this.toolStripMenuItem_deleteAllbuffer_Click);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 33;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // timerWelcomMessage
            // 
            this.timerWelcomMessage.Interval = 1700;
            this.timerWelcomMessage.Tick += new System.EventHandler(this.timerWelcomMessage_Tick);
            // 
            // timerInterval
            // 
            this.timerInterval.Interval = 1500;
            this.timerInterval.Tick += new System.EventHandler(this.timerInterval_Tick);
            // 
            // fontDialog
            // 
            this.fontDialog.AllowScriptChange = false;
            this.fontDialog.AllowSimulations = false;
            this.fontDialog.AllowVerticalFonts = false;
            this.fontDialog.ShowEffects = false;
            // 
            // terminal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 511);
            this.Controls.Add(this.mainTextWindow);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "terminal";
            this.Text = "ターミナル";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SerialCommunicationForm_FormClosed);
            this.Load += new System.EventHandler(this.terminalForm_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_copy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_past;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_setting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_font;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_selectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer timerWelcomMessage;
        private System.Windows.Forms.Timer timerInterval;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_defaultFont;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_deleteAllbuffer;
        public System.Windows.Forms.TextBox mainTextWindow;
        private System.Windows.Forms.ToolStripMenuItem stopPasting_ToolStripMenuItem;
    }
}
