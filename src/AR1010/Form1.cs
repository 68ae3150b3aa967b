/*
 * Main window of a two-channel power monitor that reads from a serial port opened in the
 * constructor. Serial bytes arrive on a worker thread in DataReceivedHandler, which resynchronizes
 * on a four-byte header and hands each complete packet to GetValue on the thread pool. GetValue
 * decodes the settings, six display floats and raw samples. It marshals display updates to the UI
 * thread through DispValue and can also feed the graph window and two hourly CSV logs. Static
 * state (myForm, RcvData, LastConfig, form_Graph and the log flags) links the static and instance
 * paths. A 2-second timer closes the window unless a packet is displayed first, and the Config
 * button writes settings back over the same port.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO.Ports;

namespace AR1010
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Number of measurement channels; the display uses two rows per channel, four rows in
        /// total.
        /// </summary>
        public const int MaxCh = 2;
        /// <summary>
        /// Range table. The SLUG and Scale bytes of each packet are indexes into it, so index 4
        /// selects 100.
        /// </summary>
        public static readonly double[] SLUG_List = new double[] { 5.0, 10.0, 25.0, 50.0, 100.0, 250.0, 500.0, 1000.0, 2500.0, 5000.0, 10000.0 };
        /// <summary>
        /// Text forms of SLUG_List, in the same order.
        /// </summary>
        public static readonly string[] SLUG_String_List = new string[] { "5", "10", "25", "50", "100", "250", "500", "1000", "2500", "5000", "10000" };
        /// <summary>
        /// Set by the constructor so that the static GetValue can reach this form's controls and
        /// log methods.
        /// </summary>
        private static Form1 myForm;
        private SerialPort m_Port;
        /// <summary>
        /// Holds received bytes across DataReceivedHandler calls until a full packet is present.
        /// </summary>
        private static List<byte> RcvData = new List<byte>();
        /// <summary>
        /// Static so that GetValue, on pool threads, can check whether the graph window is open; it
        /// stays null until the Graph button is first clicked.
        /// </summary>
        private static Form_Graph form_Graph;
        private const int RawPower_Len = 2048;
        /// <summary>
        /// Sync word (4), two SLUG bytes, two Scale bytes, two float coefficients (8), the SWR flag
        /// and the output byte: 4+2+2+8+1+1 = 18.
        /// </summary>
        private const int Header_Size = 18;
        /// <summary>
        /// Six floats, PEPS, PEPL and AVG for each channel: 6 × 4 = 24 bytes.
        /// </summary>
        private const int DispData_Size = 24;
        /// <summary>
        /// 2048 × 2 × 2 × 2 = 16384 bytes. GetValue reads two channels of 2048 ushorts, 8192 bytes,
        /// from the start of this block.
        /// </summary>
        private const int RawData_Size = RawPower_Len * 2 * 2 * 2;
        /// <summary>
        /// 18 + 24 + 16384 = 16426 bytes per packet.
        /// </summary>
        private const int Packet_Size = Header_Size + DispData_Size + RawData_Size;
        /// <summary>
        /// Set from the check boxes on the UI thread and read by GetValue on pool threads.
        /// </summary>
        static private bool NeedLog;
        static private bool NeedDetailedLog;
        /// <summary>
        /// Stays NaN until CalcSWR first produces a value. After that it keeps its last value
        /// whenever CalcSWR declines to compute.
        /// </summary>
        static double LastSWR = Double.NaN;
        private Label[] Title_Labels;
        private Label[] Value_Labels;
        private BarGraph[] BarGraphs;

        /// <summary>
        /// If the port cannot be opened, the form is still built, but m_Port stays null and
        /// Form1_Shown then closes the window.
        /// </summary>
        public Form1(string PortName)
        {
            InitializeComponent();
            // A separate 14-point font for the generated labels; the buttons keep the designer
            // font.
            Font font = new Font(this.Font.Name, 14);

            Title_Labels = new Label[MaxCh * 2];
            Value_Labels = new Label[MaxCh * 2];
            BarGraphs = new BarGraph[MaxCh * 2];
            // Builds four rows at Top 10, 35, 60 and 85. Each row has a title label at x 10, a
            // right-aligned value label at x 100 and a bar graph at x 200.
            for (int i = 0; i < Value_Labels.Length; i++)
            {
                Title_Labels[i] = new Label();
                Title_Labels[i].Top = 10 + 25 * i;
                Title_Labels[i].Left = 10;
                Title_Labels[i].AutoSize = true;
                Title_Labels[i].Font = font;
                Value_Labels[i] = new Label();
                Value_Labels[i].Top = 10 + 25 * i;
                Value_Labels[i].Left = 100;
                Value_Labels[i].Height = 26;
                Value_Labels[i].Width = 98;
                Value_Labels[i].Font = font;
                Value_Labels[i].TextAlign = ContentAlignment.MiddleRight;

                BarGraphs[i] = new BarGraph();
                BarGraphs[i].Top = Value_Labels[i].Top + 2;
                BarGraphs[i].Left = 200;
                BarGraphs[i].Height = 22;
                BarGraphs[i].Width = 200;
            }
            Controls.AddRange(Title_Labels);
            Controls.AddRange(Value_Labels);
            // Only rows 0 and 2 show a peak marker, because DispValue sets Peak only on those two
            // bars.
            BarGraphs[0].Peak_Visible = true;
            BarGraphs[2].Peak_Visible = true;
            Controls.AddRange(BarGraphs);

            // Gives the Config dialog a default (zero indexes, SWR off) until the first packet
            // replaces it.
            LastConfig = new ConfigData();
            myForm = this;
            try
            {
                m_Port = new SerialPort(PortName);
                m_Port.BaudRate = 921600;
                m_Port.NewLine = "\r\n";
                m_Port.Open();
                // The handler is attached only after Open succeeds, so a failed open leaves no
                // subscription.
                m_Port.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                System.Console.WriteLine(exp.ToString());
                // m_Port is non-null here when the SerialPort was created but a later step threw.
                // Nulling it is what Form1_Shown checks.
                if (m_Port != null)
                {
                    m_Port.Dispose();
                    m_Port = null;
                }
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Port != null)
            {
                if (m_Port.IsOpen == true)
                {
                    // Detaching first stops new packets from being decoded while shutdown
                    // proceeds.
                    m_Port.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler);
                    System.Threading.Thread.Sleep(100);
                    // Once the graph window is disposed, GetValue sees IsDisposed and stops
                    // sending waveforms to it.
                    if ((form_Graph != null) && (form_Graph.IsDisposed == false))
                    {
                        form_Graph.Dispose();
                    }
                    // DoEvents lets DispValue and UpdateGraphValue calls already waiting in Invoke
                    // run on the UI thread before the port is closed. The sleeps give handlers
                    // already in flight time to reach that point.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                    m_Port.Close();
                }
                m_Port.Dispose();
                m_Port = null;
            }
        }

        /// <summary>
        /// Runs on a serial-port worker thread. RcvData is static and is only touched here, so
        /// bytes carry over between calls until a full packet is buffered. Calls can overlap, so
        /// they run one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void DataReceivedHandler(Object sender, SerialDataReceivedEventArgs e)
        {
            // Reads every byte currently available; one call may bring part of a packet or several
            // packets.
            SerialPort p = (SerialPort)sender;
            int Nr_Data = p.BytesToRead;
            byte[] Vs = new byte[Nr_Data];
            p.Read(Vs, 0, Nr_Data);
            RcvData.AddRange(Vs);
            // Drops bytes until the buffer starts with 'Z', 0xA5, 0xA5, 'Z'. A mismatch at
            // position 0 drops that byte; one at position n drops the first n bytes, as byte n may
            // start the next header. With fewer than four bytes the loop stops and waits for more.
            while (RcvData.Count >= 4)
            {
                if (RcvData[0] != 'Z')
                {
                    RcvData.RemoveAt(0);
                    continue;
                }
                else if (RcvData[1] != 0xa5)
                {
                    RcvData.RemoveRange(0, 1);
                    continue;
                }
                else if (RcvData[2] != 0xa5)
                {
                    RcvData.RemoveRange(0, 2);
                    continue;
                }
                else if (RcvData[3] != 'Z')
                {
                    RcvData.RemoveRange(0, 3);
                    continue;
                }
                break;
            }

            // After the header is found, each pass takes one packet. The next packet is taken from
            // the following bytes without rechecking its header.
            while (RcvData.Count >= Packet_Size)
            {
                // The copy also includes any bytes after this packet, but GetValue reads only
                // offsets below Packet_Size.
                byte[] RcvArray = RcvData.ToArray();
                RcvData.RemoveRange(0, Packet_Size);
                // Decoding runs on the thread pool so the serial thread is not held up. Packets
                // can therefore be decoded concurrently and finish in any order.
                Task.Run(() => GetValue(RcvArray));
            }
        }

        /// <summary>
        /// Decodes one packet from offset 0: the settings in the header, the display floats at 18
        /// and the raw samples at 42.
        /// </summary>
        private static void GetValue(byte[] Data)
        {
            ConfigData new_config = new ConfigData();
            float[] PEPS = new float[MaxCh];
            float[] PEPL = new float[MaxCh];
            float[] AVG = new float[MaxCh];
            ushort[,] RawPower = new ushort[MaxCh, RawPower_Len];

            // Bytes 4 to 7 are indexes into SLUG_List; an index past its end throws when it is
            // used to look up a range.
            new_config.SLUG[0] = Data[4];
            new_config.SLUG[1] = Data[5];
            new_config.Scale[0] = Data[6];
            new_config.Scale[1] = Data[7];
            // BitConverter reads the floats in the machine's byte order.
            new_config.Coef[0] = BitConverter.ToSingle(Data, 8);
            new_config.Coef[1] = BitConverter.ToSingle(Data, 12);
            new_config.DispTypeSWR = (Data[16] == 1);
            new_config.Output = Data[17];
            // LastConfig is swapped only after new_config is filled in, so a reader gets either
            // the old object or the complete new one.
            LastConfig = new_config;
            PEPS[0] = BitConverter.ToSingle(Data, Header_Size + 0);
            PEPL[0] = BitConverter.ToSingle(Data, Header_Size + 4);
            AVG[0] = BitConverter.ToSingle(Data, Header_Size + 8);
            PEPS[1] = BitConverter.ToSingle(Data, Header_Size + 12);
            PEPL[1] = BitConverter.ToSingle(Data, Header_Size + 16);
            AVG[1] = BitConverter.ToSingle(Data, Header_Size + 20);

            //Display Value
            myForm.DispValue(PEPS, PEPL, AVG, new_config);

            // Raw samples are converted only when needed: while the graph window is open or
            // waveform logging is on.
            if (((form_Graph != null) && (form_Graph.IsDisposed == false)) || NeedDetailedLog)
            {
                double[,] Power = new double[MaxCh, RawPower_Len];
                double[,] GraphPower = new double[MaxCh, RawPower_Len];
                for (int i = 0; i < MaxCh; i++)
                {
                    for (int j = 0; j < RawPower_Len; j++)
                    {
                        // Sample j of channel i sits at offset 42 + 2j + 4096i.
                        RawPower[i, j] = BitConverter.ToUInt16(Data, Header_Size + DispData_Size + (j * 2) + (i * RawPower_Len * 2));
                        // Power scales the raw count so that 10000 equals the channel range: raw
                        // 5000 with SLUG index 4 (100) gives 50. GraphPower is a percent of the
                        // display scale: 50 with Scale index 3 (50) gives 100.
                        Power[i, j] = RawPower[i, j] * SLUG_List[new_config.SLUG[i]] / 10000.0;
                        GraphPower[i, j] = Power[i, j] * 100.0 / SLUG_List[new_config.Scale[i]];
                    }
                }
                if ((form_Graph != null) && (form_Graph.IsDisposed == false))
                {
                    // The graph update and the detailed log each run on their own task, working
                    // from arrays built for this packet only.
                    Task.Run(() => myForm.UpdateGraphValue(GraphPower));
                }
                if (NeedDetailedLog == true)
                {
                    Task.Run(() => myForm.SaveDetailedLog(Power));
                }
            }

            if (NeedLog == true)
            {
                // Logs the six display values of this packet as one CSV row.
                Task.Run(() => myForm.SaveCoarseLog(PEPS, PEPL, AVG));
            }
        }

        /// <summary>
        /// 表示更新のデリゲート
        /// </summary>
        /// <param name="PEPS"></param>
        /// <param name="PEPL"></param>
        /// <param name="AVG"></param>
        /// <param name="config"></param>
        private delegate void DelegateDispValue(float[] PEPS, float[] PEPL, float[] AVG, ConfigData config);
        /// <summary>
        /// グラフ更新のデリゲート
        /// </summary>
        /// <param name="GraphPower"></param>
        private delegate void DelegateUpdateGraphValue(double[,] GraphPower);

        /// <summary>
        /// SWRの計算
        /// Forward/Reflectedパワーが非常に近い場合や、Forwardパワーが小さいとSWRが小さくなったり、大きくなったりして有効値では無くなるので計算しない
        /// </summary>
        /// <param name="Fwd">Forwardパワー</param>
        /// <param name="Ref">Reflectedパワー</param>
        /// <param name="SWR">計算結果</param>
        /// <returns>有効な計算結果→true</returns>
        static private bool CalcSWR(double Fwd, double Ref, ref double SWR)
        {
            // Below 1 W forward power it returns false and leaves SWR untouched, so the caller's
            // previous value stays.
            if (Fwd < 1.0)
            {
                return false;
            }
            // Reflected power at or above forward power would give a zero or negative denominator,
            // so it is reported as the 99.99 ceiling.
            if (Fwd <= Ref)
            {
                SWR = 99.99f;
                return true;
            }

            double o_rf;
            double o_rr;
            o_rf = Math.Sqrt(Fwd);
            o_rr = Math.Sqrt(Ref);
            // Worked example: Fwd 100 and Ref 4 give (10 + 2) / (10 − 2) = 1.5.
            SWR = (o_rf + o_rr) / (o_rf - o_rr);
            // The result is then clamped to the range 1 to 99.99.
            if (SWR < 1.0)
            {
                SWR = 1.0;
            }
            if (SWR >= 99.99f)
            {
                SWR = 99.99f;
            }
            return true;
        }

        /// <summary>
        /// パワー値の文字列化
        /// </summary>
        /// <param name="Val">Power</param>
        /// <param name="Scale">フルスケール</param>
        /// <returns>文字列</returns>
        static private string GetPowerString(double Val, double Scale)
        {
            string ret;
            // Larger ranges and values get fewer decimals. For 12.34, Scale 100 prints "12W" and
            // Scale 50 prints "12.3W"; for 3.456, Scale 5 prints "3.46W".
            if (Scale >= 100.0)
            {
                ret = Val.ToString("F0");
            }
            else if (Scale >= 10.0)
            {
                if (Val >= 100.0)
                {
                    ret = Val.ToString("F0");
                }
                else
                {
                    ret = Val.ToString("F1");
                }
            }
            else
            {
                if (Val >= 100.0)
                {
                    ret = Val.ToString("F0");
                }
                else if (Val >= 10.0)
                {
                    ret = Val.ToString("F1");
                }
                else
                {
                    ret = Val.ToString("F2");
                }
            }

            ret += "W";
            return ret;
        }

        /// <summary>
        /// 表示の更新
        /// </summary>
        /// <param name="PEPS"></param>
        /// <param name="PEPL"></param>
        /// <param name="AVG"></param>
        /// <param name="config"></param>
        private void DispValue(float[] PEPS, float[] PEPL, float[] AVG, ConfigData config)
        {
            // Called from pool threads; Invoke blocks the caller until the UI thread has run this
            // method again with the same arguments.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new DelegateDispValue(DispValue), new object[] { PEPS, PEPL, AVG, config });
                return;
            }
            // Any displayed packet stops the no-connection timer, so the timer fires only if no
            // packet arrives within its 2000 ms interval.
            timer_NoConnect.Enabled = false;
            // SWR mode treats channel 1 as forward power (PEP, AVG) and channel 2 as reflected
            // power. The other mode shows PEP and AVG for both channels.
            if (config.DispTypeSWR)
            {
                Title_Labels[0].Text = "PEP";
                Title_Labels[1].Text = "AVG";
                Title_Labels[2].Text = "REF";
                Title_Labels[3].Text = "SWR";
                Value_Labels[0].Text = GetPowerString(PEPL[0], SLUG_List[config.Scale[0]]);
                Value_Labels[1].Text = GetPowerString(AVG[0], SLUG_List[config.Scale[0]]);
                Value_Labels[2].Text = GetPowerString(AVG[1], SLUG_List[config.Scale[1]]);
                // The return value is ignored. When forward AVG is below 1, LastSWR keeps its
                // previous reading, which is still NaN before the first valid result.
                CalcSWR(AVG[0], AVG[1], ref LastSWR);
                if (!Double.IsNaN(LastSWR))
                {
                    Value_Labels[3].Text = LastSWR.ToString("F2");
                }
                else
                {
                    Value_Labels[3].Text = "--.--";
                }

                // The bars show the short peak (PEPS), with the long peak (PEPL) as the marker,
                // while the value labels print PEPL.
                BarGraphs[0].Value = PEPS[0];
                BarGraphs[0].Peak = PEPL[0];
                BarGraphs[0].FullScale = SLUG_List[config.Scale[0]];
                BarGraphs[1].Value = AVG[0];
                BarGraphs[1].FullScale = SLUG_List[config.Scale[0]];
                BarGraphs[2].Value = PEPS[1];
                BarGraphs[2].Peak = PEPL[1];
                BarGraphs[2].FullScale = SLUG_List[config.Scale[1]];
                if (!Double.IsNaN(LastSWR))
                {
                    // The SWR bar spans SWR 1 to 5. SWR 1.5 gives a value of 0.5 against a full
                    // scale of 4.0, an eighth of the width.
                    BarGraphs[3].Value = LastSWR - 1.0;
                }
                else
                {
                    BarGraphs[3].Value = 0.0;
                }
                BarGraphs[3].FullScale = 4.0;
            }
            else
            {
                Title_Labels[0].Text = "PEP1";
                Title_Labels[1].Text = "AVG1";
                Title_Labels[2].Text = "PEP2";
                Title_Labels[3].Text = "AVG2";
                Value_Labels[0].Text = GetPowerString(PEPL[0], SLUG_List[config.Scale[0]]);
                Value_Labels[1].Text = GetPowerString(AVG[0], SLUG_List[config.Scale[0]]);
                Value_Labels[2].Text = GetPowerString(PEPL[1], SLUG_List[config.Scale[1]]);
                Value_Labels[3].Text = GetPowerString(AVG[1], SLUG_List[config.Scale[1]]);

                BarGraphs[0].Value = PEPS[0];
                BarGraphs[0].Peak = PEPL[0];
                BarGraphs[0].FullScale = SLUG_List[config.Scale[0]];
                BarGraphs[1].Value = AVG[0];
                BarGraphs[1].FullScale = SLUG_List[config.Scale[0]];
                BarGraphs[2].Value = PEPS[1];
                BarGraphs[2].Peak = PEPL[1];
                BarGraphs[2].FullScale = SLUG_List[config.Scale[1]];
                BarGraphs[3].Value = AVG[1];
                BarGraphs[3].FullScale = SLUG_List[config.Scale[1]];
            }
            // Setting the fields does not repaint, so each bar is redrawn after its values are
            // set.
            BarGraphs[0].ReDraw();
            BarGraphs[1].ReDraw();
            BarGraphs[2].ReDraw();
            BarGraphs[3].ReDraw();
        }

        /// <summary>
        /// 波形の更新
        /// </summary>
        /// <param name="GraphPower"></param>
        private void UpdateGraphValue(double[,] GraphPower)
        {
            // Same marshalling as DispValue: a pool-thread call is re-run on the UI thread through
            // Invoke.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new DelegateUpdateGraphValue(UpdateGraphValue), new object[] { GraphPower });
                return;
            }

            form_Graph.DrawGraph(GraphPower);
        }

        /// <summary>
        /// ログの保存
        /// </summary>
        /// <param name="PEPS">Peak Short</param>
        /// <param name="PEPL">Peak Long</param>
        /// <param name="AVG">Average</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SaveCoarseLog(float[] PEPS, float[] PEPL, float[] AVG)
        {
            // Both log methods lock this form, so coarse and detailed writes never interleave.
            string filename;
            DateTime dateTime = DateTime.Now;
            // One file per hour in the current directory. The name uses the year, month, day and
            // hour, zero-padded to 4, 2, 2 and 2 digits.
            filename = "PowerLog" + dateTime.Year.ToString("D4") + dateTime.Month.ToString("D2") + dateTime.Day.ToString("D2") + dateTime.Hour.ToString("D2") + ".csv";
            // The header row is written only when the file is new.
            if (System.IO.File.Exists(filename) == false)
            {
                var stream = System.IO.File.Create(filename);
                stream.Close();
                stream.Dispose();
                System.IO.File.AppendAllText(filename, "Time,PEPS1,PEPL1,AVG1,PEPS2,PEPL2,AVG2" + "\r\n");
            }

            string outputstring;
            // Time fields are not zero-padded except milliseconds, for example 9:5:7.042.
            outputstring = dateTime.Year.ToString() + "/" + dateTime.Month.ToString() + "/" + dateTime.Day.ToString() + " ";
            outputstring += dateTime.Hour.ToString() + ":" + dateTime.Minute.ToString() + ":" + dateTime.Second.ToString();
            outputstring += "." + dateTime.Millisecond.ToString("D3");
            outputstring += "," + PEPS[0].ToString("F2");
            outputstring += "," + PEPL[0].ToString("F2");
            outputstring += "," + AVG[0].ToString("F2");
            outputstring += "," + PEPS[1].ToString("F2");
            outputstring += "," + PEPL[1].ToString("F2");
            outputstring += "," + AVG[1].ToString("F2");
            outputstring += "\r\n";
            System.IO.File.AppendAllText(filename, outputstring);
        }

        /// <summary>
        /// 波形のログを保存
        /// </summary>
        /// <param name="Power">波形</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SaveDetailedLog(double[,] Power)
        {
            string filename;
            DateTime dateTime = DateTime.Now;
            filename = "PowerDetailedLog" + dateTime.Year.ToString("D4") + dateTime.Month.ToString("D2") + dateTime.Day.ToString("D2") + dateTime.Hour.ToString("D2") + ".csv";
            if (System.IO.File.Exists(filename) == false)
            {
                var stream = System.IO.File.Create(filename);
                stream.Close();
                stream.Dispose();
                System.IO.File.AppendAllText(filename, "Time,Power1,Power2" + "\r\n");
            }

            // All rows are built into one string and appended with a single write.
            string outputstring = "";
            // One row per sample, 2048 rows per packet.
            int Length = Power.GetLength(1);
            for (int i = 0; i < Length; i++)
            {
                outputstring += dateTime.Year.ToString() + "/" + dateTime.Month.ToString() + "/" + dateTime.Day.ToString() + " ";
                outputstring += dateTime.Hour.ToString() + ":" + dateTime.Minute.ToString() + ":" + dateTime.Second.ToString();
                outputstring += "." + dateTime.Millisecond.ToString("D3");
                // Each row advances by 800 ticks (80 µs), so one packet spans about 163.8 ms. The
                // printed time has only milliseconds, so neighbouring rows often show the same
                // timestamp.
                dateTime += TimeSpan.FromTicks(800L);
                outputstring += "," + Power[0, i].ToString();
                outputstring += "," + Power[1, i].ToString();
                outputstring += "\r\n";
            }
            System.IO.File.AppendAllText(filename, outputstring);
        }

        private void button_Graph_Click(object sender, EventArgs e)
        {
            // Reuses the graph window if it is open. A new one is made when none exists or the
            // previous one was closed and disposed.
            if (form_Graph == null)
            {
                form_Graph = new Form_Graph();
            }
            if (form_Graph.IsDisposed == true)
            {
                form_Graph = new Form_Graph();
            }
            form_Graph.Show();
        }

        private void button_Config_Click(object sender, EventArgs e)
        {
            Form_Config form_Config = new Form_Config();

            // Hands the dialog the last received config object itself; no copy is made here.
            form_Config.config = LastConfig;
            if (form_Config.ShowDialog() == DialogResult.OK)
            {
                // Sends one line: SLUG1, Scale1, SLUG2, Scale2, two fixed coefficients of 1.11,
                // the SWR flag and the output byte. For example, SLUG {4,6}, Scale {3,5}, SWR on
                // and output 0 give "4,3,6,5,1.11,1.11,1,0".
                string config = "";
                config += form_Config.config.SLUG[0].ToString() + ",";
                config += form_Config.config.Scale[0].ToString() + ",";
                config += form_Config.config.SLUG[1].ToString() + ",";
                config += form_Config.config.Scale[1].ToString() + ",";
                config += "1.11,1.11,";
                config += form_Config.config.DispTypeSWR ? "1," : "0,";
                config += form_Config.config.Output.ToString();
                config += "\r\n";
                m_Port.Write(config);
            }
        }

        private void checkBox_Log_CheckedChanged(object sender, EventArgs e)
        {
            // Takes effect from the next decoded packet.
            NeedLog = ((CheckBox)sender).Checked;
        }

        private void checkBox_DetailedLog_CheckedChanged(object sender, EventArgs e)
        {
            NeedDetailedLog = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// 最後に受信した設定
        /// </summary>
        static private ConfigData LastConfig;

        private void Form1_Shown(object sender, EventArgs e)
        {
            // A failed port open left m_Port null, so the window closes right after it appears.
            if (m_Port == null)
            {
                Close();
            }
        }

        private void timer_NoConnect_Tick(object sender, EventArgs e)
        {
            // Fires only when no packet has reached DispValue, because DispValue disables this
            // timer.
            MessageBox.Show("No Connection.");
            Close();
        }
    }

    /// <summary>
    /// Holds one packet's settings. SLUG and Scale hold indexes into Form1.SLUG_List, not range
    /// values.
    /// </summary>
    public class ConfigData
    {
        public byte[] SLUG; //チャンネルレンジ
        public byte[] Scale; //表示スケール
        public float[] Coef; //補正係数
        public Boolean DispTypeSWR; //表示タイプ
        public byte Output; //出力設定

        /// <summary>
        /// Arrays are sized to MaxCh; zero indexes select the smallest range, 5.
        /// </summary>
        public ConfigData()
        {
            SLUG = new byte[Form1.MaxCh];
            Scale = new byte[Form1.MaxCh];
            Coef = new float[Form1.MaxCh];
            DispTypeSWR = false;
            Output = 0;
        }
    }
}
