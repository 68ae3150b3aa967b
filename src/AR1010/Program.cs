/*
 * Shows the port chooser first and starts the main window on the chosen port name only when that
 * dialog returns OK; any other result ends the program.
 */
using System;
using System.Windows.Forms;
using ComSelect;

namespace AR1010
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form_ComSelect form_ComSelect = new Form_ComSelect();
            if (form_ComSelect.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new Form1(form_ComSelect.PortName));
            }
        }
    }
}
