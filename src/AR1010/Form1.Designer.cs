namespace AR1010
{
    partial class Form1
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
            this.button_Graph = new System.Windows.Forms.Button();
            this.button_Config = new System.Windows.Forms.Button();
            this.checkBox_Log = new System.Windows.Forms.CheckBox();
            this.checkBox_DetailedLog = new System.Windows.Forms.CheckBox();
            this.timer_NoConnect = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // button_Graph
            // 
            this.button_Graph.Location = new System.Drawing.Point(12, 177);
            this.button_Graph.Name = "button_Graph";
            this.button_Graph.Size = new System.Drawing.Size(141, 48);
            this.button_Graph.TabIndex = 6;
            this.button_Graph.Text = "Graph";
            this.button_Graph.UseVisualStyleBackColor = true;
            this.button_Graph.Click += new System.EventHandler(this.button_Graph_Click);
            // 
            // button_Config
            // 
            this.button_Config.Location = new System.Drawing.Point(159, 177);
            this.button_Config.Name = "button_Config";
            this.button_Config.Size = new System.Drawing.Size(141, 48);
            this.button_Config.TabIndex = 7;
            this.button_Config.Text = "Config";
            this.button_Config.UseVisualStyleBackColor = true;
            this.button_Config.Click += new System.EventHandler(this.button_Config_Click);
            // 
            // checkBox_Log
            // 
            this.checkBox_Log.AutoSize = true;
            this.checkBox_Log.Location = new System.Drawing.Point(306, 203);
            this.checkBox_Log.Name = "checkBox_Log";
            this.checkBox_Log.Size = new System.Drawing.Size(61, 22);
            this.checkBox_Log.TabIndex = 8;
            this.checkBox_Log.Text = "Log";
            this.checkBox_Log.UseVisualStyleBackColor = true;
            this.checkBox_Log.CheckedChanged += new System.EventHandler(this.checkBox_Log_CheckedChanged);
            // 
            // checkBox_DetailedLog
            // 
            this.checkBox_DetailedLog.AutoSize = true;
            this.checkBox_DetailedLog.Location = new System.Drawing.Point(391, 203);
            this.checkBox_DetailedLog.Name = "checkBox_DetailedLog";
            this.checkBox_DetailedLog.Size = new System.Drawing.Size(139, 22);
            this.checkBox_DetailedLog.TabIndex = 9;
            this.checkBox_DetailedLog.Text = "Waveform Log";
            this.checkBox_DetailedLog.UseVisualStyleBackColor = true;
            this.checkBox_DetailedLog.CheckedChanged += new System.EventHandler(this.checkBox_DetailedLog_CheckedChanged);
            // 
            // timer_NoConnect
            // 
            this.timer_NoConnect.Enabled = true;
            this.timer_NoConnect.Interval = 2000;
            this.timer_NoConnect.Tick += new System.EventHandler(this.timer_NoConnect_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(689, 233);
            this.Controls.Add(this.checkBox_DetailedLog);
            this.Controls.Add(this.checkBox_Log);
            this.Controls.Add(this.button_Config);
            this.Controls.Add(this.button_Graph);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "AR1010 RF Power Monitor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button_Graph;
        private System.Windows.Forms.Button button_Config;
        private System.Windows.Forms.CheckBox checkBox_Log;
        private System.Windows.Forms.CheckBox checkBox_DetailedLog;
        private System.Windows.Forms.Timer timer_NoConnect;
    }
}
