/*
 * Drives Form1 end to end through a pseudo terminal. Each test builds a fresh form on the
 * terminal's port end, writes packets in the meter's layout to the other end, and pumps messages
 * until the form reacts. It then checks label texts, bitmaps, the line the settings dialog sends
 * back, or the CSV logs. Packet fixes the header settings and gives every sample of a channel one
 * raw count, so each expected figure can be worked out by hand.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace AR1010.Tests
{
    /// <summary>
    /// Form1 on a pseudo terminal, the test playing the meter. Form1's no-connection timer shows a
    /// modal message 2 s after it is made, so each test sends its first packet at once.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        private readonly PtyPair pty = new PtyPair(Path.Combine(Path.GetTempPath(), "ar1010-port"));
        private readonly Form1 form1;

        public Form1Tests()
        {
            form1 = new Form1(pty.Port);
            form1.Show();
        }

        public void Dispose()
        {
            form1.Close();
            pty.Dispose();
        }

        /// <summary>
        /// Range 1 100 W, range 2 25 W, scale 1 250 W, scale 2 5 W, output 7. Values are PEPS1,
        /// PEPL1, AVG1, PEPS2, PEPL2 and AVG2; every sample of a channel holds the same raw count.
        /// </summary>
        private static byte[] Packet(byte dispType, float[] values, ushort raw1, ushort raw2)
        {
            byte[] packet = new byte[16426];
            // Bytes 4 to 7 are range 1, range 2, scale 1 and scale 2 as list indexes: 4, 2, 5 and
            // 0 pick 100 W, 25 W, 250 W and 5 W.
            new byte[] { (byte)'Z', 0xa5, 0xa5, (byte)'Z', 4, 2, 5, 0 }.CopyTo(packet, 0);
            BitConverter.GetBytes(1.0f).CopyTo(packet, 8);
            BitConverter.GetBytes(1.0f).CopyTo(packet, 12);
            packet[16] = dispType;
            packet[17] = 7;
            for (int i = 0; i < values.Length; i++)
            {
                BitConverter.GetBytes(values[i]).CopyTo(packet, 18 + i * 4);
            }
            // Channel 1's 2048 two-byte samples start at 42, after the 18-byte header and six
            // 4-byte values; channel 2's start 4096 bytes later.
            for (int j = 0; j < 2048; j++)
            {
                BitConverter.GetBytes(raw1).CopyTo(packet, 42 + j * 2);
                BitConverter.GetBytes(raw2).CopyTo(packet, 42 + 4096 + j * 2);
            }
            return packet;
        }

        private void Send(byte[] data)
        {
            pty.Meter.Write(data, 0, data.Length);
            pty.Meter.Flush();
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls for up to 5 s, handling the form's queued messages between checks; the final
            // Assert re-checks the condition, so a success on the last pass still counts.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && (DateTime.Now < end))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// The four titles, then the four values.
        /// </summary>
        private string[] Texts()
        {
            return form1.Controls.OfType<Label>().Select(label => label.Text).ToArray();
        }

        private void ClickConfig(Action<Control.ControlCollection> use)
        {
            // The dialog is modal, so a timer on this thread works it while it is open.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            // The tick stops the timer before calling use, so the callback runs once even if use
            // pumps messages itself.
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                Form form_Config = Application.OpenForms["Form_Config"];
                if ((form_Config != null) && form_Config.Visible)
                {
                    timer.Stop();
                    use(form_Config.Controls);
                }
            };
            timer.Start();
            ((Button)form1.Controls["button_Config"]).PerformClick();
            // PerformClick returns only after the modal dialog closes, so use must close it or the
            // test stalls here.
            timer.Dispose();
        }

        private static string[] Lines(string pattern)
        {
            try
            {
                // Anything but exactly one match reads as no lines, and so does a read that fails
                // with IOException; WaitFor then simply tries again.
                string[] files = Directory.GetFiles(".", pattern);
                return files.Length == 1 ? File.ReadAllLines(files[0]) : new string[0];
            }
            catch (IOException)
            {
                return new string[0];
            }
        }

        [Fact]
        public void PacketAfterStrayBytesInTwoWritesShowsValuesByScale()
        {
            byte[] packet = Packet(0, new float[] { 100.0f, 123.4f, 61.7f, 3.0f, 4.567f, 2.5f }, 0, 0);
            // A lone 1, then 'Z', 0xa5 and 0, which start the header and break off, come before
            // the packet, and the packet itself is cut at 5000 bytes with a pause between the two
            // writes.
            Send(new byte[] { 1, (byte)'Z', 0xa5, 0 }.Concat(packet.Take(5000)).ToArray());
            Thread.Sleep(100);
            Send(packet.Skip(5000).ToArray());

            WaitFor(() => Texts()[0] != "");
            // PEP shows PEPL rather than PEPS: 123.4 becomes 123W on channel 1's 250 W scale,
            // while 4.567 becomes 4.57W on channel 2's 5 W scale.
            Assert.Equal(new[] { "PEP1", "AVG1", "PEP2", "AVG2", "123W", "62W", "4.57W", "2.50W" }, Texts());

            // Each redraw releases the bitmap that it replaces.
            PictureBox pictureBox = (PictureBox)form1.Controls.OfType<BarGraph>().First().Controls[0];
            Image image = pictureBox.Image;
            Send(packet);
            WaitFor(() => pictureBox.Image != image);
            // A disposed Bitmap throws ArgumentException on Width, which is how the release is
            // seen.
            Assert.Throws<ArgumentException>(() => image.Width);
        }

        [Fact]
        public void SwrDisplayKeepsSwrBelowOneWattForward()
        {
            Send(Packet(1, new float[] { 150.0f, 160.0f, 100.0f, 30.0f, 31.0f, 25.0f }, 0, 0));
            WaitFor(() => Texts()[0] != "");
            // 3.00 fits the usual SWR formula on AVG2 over AVG1: 25 / 100 is 0.25, its root is
            // 0.5, and (1 + 0.5) / (1 - 0.5) is 3.
            Assert.Equal(new[] { "PEP", "AVG", "REF", "SWR", "160W", "100W", "25.0W", "3.00" }, Texts());

            Send(Packet(1, new float[] { 0.6f, 0.6f, 0.5f, 0.4f, 0.4f, 0.4f }, 0, 0));
            // Forward power is now under 1 W, so REF follows the new 0.40W while SWR must stay
            // 3.00 rather than be worked out from 0.4 over 0.5.
            WaitFor(() => Texts()[6] == "0.40W");
            Assert.Equal("3.00", Texts()[7]);
        }

        [Fact]
        public void ConfigShowsLastSettingsAndOkSendsThemWhileCancelSendsNothing()
        {
            Send(Packet(0, new float[6], 0, 0));
            WaitFor(() => Texts()[0] != "");

            string[] shown = null;
            ClickConfig(controls =>
            {
                shown = new[] { "comboBox_Range1", "comboBox_Scale1", "comboBox_Range2", "comboBox_Scale2", "checkBox_SWR", "numericUpDown_Output" }
                    .Select(name => controls[name] is CheckBox ? ((CheckBox)controls[name]).Checked.ToString() : controls[name].Text).ToArray();
                ((Button)controls["button_Cancel"]).PerformClick();
            });
            // The combo texts are the list entries at the packet's indexes 4, 5, 2 and 0, and the
            // spinner shows output 7, so the dialog shows what the last packet reported.
            Assert.Equal(new[] { "100", "250", "25", "5", "False", "7" }, shown);

            ClickConfig(controls =>
            {
                ((CheckBox)controls["checkBox_SWR"]).Checked = true;
                ((Button)controls["button_OK"]).PerformClick();
            });
            // Had Cancel sent anything, it would come before the OK line.
            string line = "";
            // Reading the meter end blocks, so it runs on a task while WaitFor keeps this thread
            // pumping; bytes are gathered until a newline arrives.
            Task read = Task.Run(() =>
            {
                byte[] data = new byte[256];
                while (!line.EndsWith("\n"))
                {
                    int count = pty.Meter.Read(data, 0, data.Length);
                    line += Encoding.ASCII.GetString(data, 0, count);
                }
            });
            WaitFor(() => read.IsCompleted);
            // The fields are range 1, scale 1, range 2, scale 2, both coefficients, display type 1
            // for the ticked SWR box and output 7, ended by CR LF.
            Assert.Equal("4,5,2,0,1.11,1.11,1,7\r\n", line);
        }

        [Fact]
        public void GraphDrawsSamplesAtTheirPercentHeldAtTheTop()
        {
            ((Button)form1.Controls["button_Graph"]).PerformClick();
            // Every sample is equal, so each trace is flat and any column, here a third of the
            // width, shows it.
            PictureBox pictureBox = (PictureBox)Application.OpenForms["Form_Graph"].Controls[0];
            int x = pictureBox.Width / 3;
            int bottom = pictureBox.Height - 1;

            // 5000 at range 100 W is 50 W, 20 % of scale 250 W; 1000 at range 25 W is 2.5 W, 50 %
            // of scale 5 W.
            Send(Packet(0, new float[6], 5000, 1000));
            WaitFor(() => pictureBox.Image != null);
            Bitmap bitmap = (Bitmap)pictureBox.Image;
            // 20 % lands on row (int)(Bottom * (100 - 20) / 100), the same row DrawGraph works out
            // for channel 1's blue trace.
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(x, (int)(bottom * 80 / 100.0)).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(x, (int)(bottom * 50 / 100.0)).ToArgb());

            // 20000 at range 25 W is 50 W, far past scale 5 W.
            Send(Packet(0, new float[6], 5000, 20000));
            WaitFor(() => pictureBox.Image != bitmap);
            // Held at 100 %, the red trace runs along row 0, and the bitmap from the first packet
            // has been disposed.
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)pictureBox.Image).GetPixel(x, 0).ToArgb());
            Assert.Throws<ArgumentException>(() => bitmap.Width);
        }

        [Fact]
        public void LogsWriteARowAndTheWaveformInWatts()
        {
            // Old logs are deleted first so that Lines finds exactly one file of each kind.
            foreach (string file in Directory.GetFiles(".", "Power*Log*.csv"))
            {
                File.Delete(file);
            }
            CheckBox checkBox_Log = (CheckBox)form1.Controls["checkBox_Log"];
            CheckBox checkBox_DetailedLog = (CheckBox)form1.Controls["checkBox_DetailedLog"];
            checkBox_Log.Checked = checkBox_DetailedLog.Checked = true;

            Send(Packet(0, new float[] { 1.5f, 2.25f, 1.0f, 0.5f, 0.75f, 0.25f }, 5000, 1000));
            // The plain log should hold one header and one row, and the detailed log one header
            // and a row for each of the 2048 samples.
            WaitFor(() => (Lines("PowerLog*.csv").Length == 2) && (Lines("PowerDetailedLog*.csv").Length == 2049));
            checkBox_Log.Checked = checkBox_DetailedLog.Checked = false;

            string[] log = Lines("PowerLog*.csv");
            Assert.Equal("Time,PEPS1,PEPL1,AVG1,PEPS2,PEPL2,AVG2", log[0]);
            Assert.EndsWith(",1.50,2.25,1.00,0.50,0.75,0.25", log[1]);
            string[] detailed = Lines("PowerDetailedLog*.csv");
            Assert.Equal("Time,Power1,Power2", detailed[0]);
            // Each detailed row holds the samples in watts: 5000 × 100 / 10000 is 50 and 1000 × 25
            // / 10000 is 2.5.
            Assert.All(detailed.Skip(1), row => Assert.EndsWith(",50,2.5", row));
            foreach (string file in Directory.GetFiles(".", "Power*Log*.csv"))
            {
                File.Delete(file);
            }
        }
    }
}
