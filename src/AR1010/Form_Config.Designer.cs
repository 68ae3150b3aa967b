namespace AR1010
{
    partial class Form_Config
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
            this.label_Range1 = new System.Windows.Forms.Label();
            this.comboBox_Range1 = new System.Windows.Forms.ComboBox();
            this.label_Scale1 = new System.Windows.Forms.Label();
            this.comboBox_Scale1 = new System.Windows.Forms.ComboBox();
            this.label_Range2 = new System.Windows.Forms.Label();
            this.comboBox_Range2 = new System.Windows.Forms.ComboBox();
            this.label_Scale2 = new System.Windows.Forms.Label();
            this.comboBox_Scale2 = new System.Windows.Forms.ComboBox();
            this.checkBox_SWR = new System.Windows.Forms.CheckBox();
            this.label_Output = new System.Windows.Forms.Label();
            this.numericUpDown_Output = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Output)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Range1
            // 
            this.label_Range1.AutoSize = true;
            this.label_Range1.Location = new System.Drawing.Point(12, 16);
            this.label_Range1.Name = "label_Range1";
            this.label_Range1.Size = new System.Drawing.Size(64, 18);
            this.label_Range1.TabIndex = 0;
            this.label_Range1.Text = "Range 1";
            // 
            // comboBox_Range1
            // 
            this.comboBox_Range1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Range1.FormattingEnabled = true;
            this.comboBox_Range1.Location = new System.Drawing.Point(100, 12);
            this.comboBox_Range1.Name = "comboBox_Range1";
            this.comboBox_Range1.Size = new System.Drawing.Size(118, 26);
            this.comboBox_Range1.TabIndex = 1;
            // 
            // label_Scale1
            // 
            this.label_Scale1.AutoSize = true;
            this.label_Scale1.Location = new System.Drawing.Point(12, 48);
            this.label_Scale1.Name = "label_Scale1";
            this.label_Scale1.Size = new System.Drawing.Size(64, 18);
            this.label_Scale1.TabIndex = 2;
            this.label_Scale1.Text = "Scale 1";
            // 
            // comboBox_Scale1
            // 
            this.comboBox_Scale1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Scale1.FormattingEnabled = true;
            this.comboBox_Scale1.Location = new System.Drawing.Point(100, 44);
            this.comboBox_Scale1.Name = "comboBox_Scale1";
            this.comboBox_Scale1.Size = new System.Drawing.Size(118, 26);
            this.comboBox_Scale1.TabIndex = 3;
            // 
            // label_Range2
            // 
            this.label_Range2.AutoSize = true;
            this.label_Range2.Location = new System.Drawing.Point(12, 80);
            this.label_Range2.Name = "label_Range2";
            this.label_Range2.Size = new System.Drawing.Size(64, 18);
            this.label_Range2.TabIndex = 4;
            this.label_Range2.Text = "Range 2";
            // 
            // comboBox_Range2
            // 
            this.comboBox_Range2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Range2.FormattingEnabled = true;
            this.comboBox_Range2.Location = new System.Drawing.Point(100, 76);
            this.comboBox_Range2.Name = "comboBox_Range2";
            this.comboBox_Range2.Size = new System.Drawing.Size(118, 26);
            this.comboBox_Range2.TabIndex = 5;
            // 
            // label_Scale2
            // 
            this.label_Scale2.AutoSize = true;
            this.label_Scale2.Location = new System.Drawing.Point(12, 112);
            this.label_Scale2.Name = "label_Scale2";
            this.label_Scale2.Size = new System.Drawing.Size(64, 18);
            this.label_Scale2.TabIndex = 6;
            this.label_Scale2.Text = "Scale 2";
            // 
            // comboBox_Scale2
            // 
            this.comboBox_Scale2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Scale2.FormattingEnabled = true;
            this.comboBox_Scale2.Location = new System.Drawing.Point(100, 108);
            this.comboBox_Scale2.Name = "comboBox_Scale2";
            this.comboBox_Scale2.Size = new System.Drawing.Size(118, 26);
            this.comboBox_Scale2.TabIndex = 7;
            // 
            // checkBox_SWR
            // 
            this.checkBox_SWR.AutoSize = true;
            this.checkBox_SWR.Location = new System.Drawing.Point(100, 140);
            this.checkBox_SWR.Name = "checkBox_SWR";
            this.checkBox_SWR.Size = new System.Drawing.Size(61, 22);
            this.checkBox_SWR.TabIndex = 8;
            this.checkBox_SWR.Text = "SWR";
            this.checkBox_SWR.UseVisualStyleBackColor = true;
            // 
            // label_Output
            // 
            this.label_Output.AutoSize = true;
            this.label_Output.Location = new System.Drawing.Point(12, 174);
            this.label_Output.Name = "label_Output";
            this.label_Output.Size = new System.Drawing.Size(56, 18);
            this.label_Output.TabIndex = 9;
            this.label_Output.Text = "Output";
            // 
            // numericUpDown_Output
            // 
            this.numericUpDown_Output.Location = new System.Drawing.Point(100, 172);
            this.numericUpDown_Output.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_Output.Name = "numericUpDown_Output";
            this.numericUpDown_Output.Size = new System.Drawing.Size(118, 24);
            this.numericUpDown_Output.TabIndex = 10;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(12, 208);
            this.button_OK.Margin = new System.Windows.Forms.Padding(4);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(99, 28);
            this.button_OK.TabIndex = 11;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(119, 208);
            this.button_Cancel.Margin = new System.Windows.Forms.Padding(4);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(99, 28);
            this.button_Cancel.TabIndex = 12;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Form_Config
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(231, 249);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.numericUpDown_Output);
            this.Controls.Add(this.label_Output);
            this.Controls.Add(this.checkBox_SWR);
            this.Controls.Add(this.comboBox_Scale2);
            this.Controls.Add(this.label_Scale2);
            this.Controls.Add(this.comboBox_Range2);
            this.Controls.Add(this.label_Range2);
            this.Controls.Add(this.comboBox_Scale1);
            this.Controls.Add(this.label_Scale1);
            this.Controls.Add(this.comboBox_Range1);
            this.Controls.Add(this.label_Range1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Config";
            this.Text = "Config";
            this.Load += new System.EventHandler(this.Form_Config_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Output)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_Range1;
        private System.Windows.Forms.ComboBox comboBox_Range1;
        private System.Windows.Forms.Label label_Scale1;
        private System.Windows.Forms.ComboBox comboBox_Scale1;
        private System.Windows.Forms.Label label_Range2;
        private System.Windows.Forms.ComboBox comboBox_Range2;
        private System.Windows.Forms.Label label_Scale2;
        private System.Windows.Forms.ComboBox comboBox_Scale2;
        private System.Windows.Forms.CheckBox checkBox_SWR;
        private System.Windows.Forms.Label label_Output;
        private System.Windows.Forms.NumericUpDown numericUpDown_Output;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
