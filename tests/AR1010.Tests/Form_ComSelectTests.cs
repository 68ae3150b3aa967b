/*
 * Checks that the port dialog lists the system's serial port names, preselects the last one, and
 * returns it as PortName with OK once Connect is clicked.
 */
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using ComSelect;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AR1010.Tests
{
    public class Form_ComSelectTests
    {
        [Fact]
        public void ConnectHandsBackThePreselectedLastPort()
        {
            // Creates a linked pseudo terminal at /dev/ttyUSB99 that exists only for this test.
            using (new PtyPair("/dev/ttyUSB99"))
            {
                string[] ports = SerialPort.GetPortNames();
                Form_ComSelect form_ComSelect = new Form_ComSelect();
                ComboBox comboBox_Port = (ComboBox)form_ComSelect.Controls["comboBox_Port"];
                Assert.Equal(ports, comboBox_Port.Items.Cast<string>());
                Assert.Equal(ports.Length - 1, comboBox_Port.SelectedIndex);

                // Clicking from Shown runs inside the modal loop, so ShowDialog returns without
                // user input.
                form_ComSelect.Shown += (sender, e) => ((Button)form_ComSelect.Controls["button_Connect"]).PerformClick();
                Assert.Equal(DialogResult.OK, form_ComSelect.ShowDialog());
                Assert.Equal(ports.Last(), form_ComSelect.PortName);
            }
        }
    }
}
