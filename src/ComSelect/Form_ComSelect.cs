/*
 * Lists the serial ports and lets the user pick one. After an OK result, the caller reads
 * PortName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;

namespace ComSelect
{
    public partial class Form_ComSelect : Form
    {
        public string PortName;

        public Form_ComSelect()
        {
            InitializeComponent();
            ReloadComport();
        }

        private void ReloadComport()
        {
            if (comboBox_Port.Items.Count > 0)
            {
                comboBox_Port.Items.Clear();
            }

            comboBox_Port.Items.AddRange(SerialPort.GetPortNames());
            // With no ports, both the list and Connect are disabled, so Connect can only be
            // clicked when a port is selected.
            comboBox_Port.Enabled = button_Connect.Enabled = (comboBox_Port.Items.Count > 0);
            if (comboBox_Port.Items.Count > 0)
            {
                // Preselects the last port in the list.
                comboBox_Port.SelectedIndex = comboBox_Port.Items.Count - 1;
            }
        }

        private void button_Connect_Click(object sender, EventArgs e)
        {
            // PortName stays null unless Connect is clicked.
            PortName = comboBox_Port.SelectedItem.ToString();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void button_Reload_Click(object sender, EventArgs e)
        {
            ReloadComport();
        }
    }
}
