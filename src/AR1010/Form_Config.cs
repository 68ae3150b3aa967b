/*
 * Edits a ConfigData: each channel's range and scale choice, the SWR display flag and the output
 * value. The caller sets config before showing the dialog. Load copies config into the controls,
 * and OK copies them back and closes with DialogResult.OK. Cancel closes through the designer's
 * CancelButton and leaves config untouched.
 */
using System;
using System.Windows.Forms;

namespace AR1010
{
    /// <summary>
    /// 設定画面
    /// </summary>
    public partial class Form_Config : Form
    {
        /// <summary>
        /// Shown when the dialog opens; OK writes the choices back into it.
        /// </summary>
        public ConfigData config;

        public Form_Config()
        {
            InitializeComponent();
            comboBox_Range1.Items.AddRange(Form1.SLUG_String_List);
            comboBox_Scale1.Items.AddRange(Form1.SLUG_String_List);
            comboBox_Range2.Items.AddRange(Form1.SLUG_String_List);
            comboBox_Scale2.Items.AddRange(Form1.SLUG_String_List);
        }

        private void Form_Config_Load(object sender, EventArgs e)
        {
            // Each stored byte is used as a list position, so config must be set before Show or
            // ShowDialog and its indexes must fall inside SLUG_String_List.
            comboBox_Range1.SelectedIndex = config.SLUG[0];
            comboBox_Scale1.SelectedIndex = config.Scale[0];
            comboBox_Range2.SelectedIndex = config.SLUG[1];
            comboBox_Scale2.SelectedIndex = config.Scale[1];
            checkBox_SWR.Checked = config.DispTypeSWR;
            numericUpDown_Output.Value = config.Output;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            config.SLUG[0] = (byte)comboBox_Range1.SelectedIndex;
            config.Scale[0] = (byte)comboBox_Scale1.SelectedIndex;
            config.SLUG[1] = (byte)comboBox_Range2.SelectedIndex;
            config.Scale[1] = (byte)comboBox_Scale2.SelectedIndex;
            config.DispTypeSWR = checkBox_SWR.Checked;
            // The spinner runs from 0 to 255, so the cast always fits a byte.
            config.Output = (byte)numericUpDown_Output.Value;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
