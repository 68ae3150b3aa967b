// Stand-in for the power meter, a device. Every 200 ms it writes one 16426-byte packet to standard
// output in the layout that Form1.GetValue reads, and it takes the settings lines that
// Form1.button_Config_Click sends from standard input.
// Usage: Meter.exe <forward peak watts> <reflected peak watts>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Meter
{
    static class Program
    {
        private static readonly double[] SLUG_List = new double[] { 5.0, 10.0, 25.0, 50.0, 100.0, 250.0, 500.0, 1000.0, 2500.0, 5000.0, 10000.0 };
        private const int MaxCh = 2;
        private const int RawPower_Len = 2048;
        private const int Header_Size = 18;
        private const int DispData_Size = 24;
        private const int Packet_Size = Header_Size + DispData_Size + RawPower_Len * 2 * 2 * 2;
        // Two tones 100 Hz apart, sampled every 80 us: the power envelope repeats every 10 ms.
        private const double ToneSpacing = 100.0;
        private const double SampleTime = 80e-6;
        // PEPL is the highest of the last second's packets, five at one packet every 200 ms.
        private const int PacketsPerSecond = 5;

        private static readonly object SettingsLock = new object();
        private static byte[] SLUG = new byte[MaxCh];
        private static byte[] Scale = new byte[MaxCh];
        private static float[] Coef = new float[] { 1.0f, 1.0f };
        private static byte DispType;
        private static byte Output;

        static void Main(string[] args)
        {
            double[] PeakWatts = new double[] { double.Parse(args[0], CultureInfo.InvariantCulture), double.Parse(args[1], CultureInfo.InvariantCulture) };
            for (int ch = 0; ch < MaxCh; ch++)
            {
                // Starts on the smallest full scale that holds the channel's peak.
                int index = Array.FindIndex(SLUG_List, fullScale => fullScale >= PeakWatts[ch]);
                SLUG[ch] = Scale[ch] = (byte)(index < 0 ? SLUG_List.Length - 1 : index);
            }
            Thread reader = new Thread(ReadSettings);
            reader.IsBackground = true;
            reader.Start();

            Stream stdout = Console.OpenStandardOutput();
            Queue<float>[] RecentPEPS = new Queue<float>[] { new Queue<float>(), new Queue<float>() };
            long sample = 0;
            while (true)
            {
                byte[] packet = new byte[Packet_Size];
                packet[0] = (byte)'Z';
                packet[1] = 0xa5;
                packet[2] = 0xa5;
                packet[3] = (byte)'Z';
                lock (SettingsLock)
                {
                    packet[4] = SLUG[0];
                    packet[5] = SLUG[1];
                    packet[6] = Scale[0];
                    packet[7] = Scale[1];
                    BitConverter.GetBytes(Coef[0]).CopyTo(packet, 8);
                    BitConverter.GetBytes(Coef[1]).CopyTo(packet, 12);
                    packet[16] = DispType;
                    packet[17] = Output;
                }

                for (int ch = 0; ch < MaxCh; ch++)
                {
                    double range = SLUG_List[packet[4 + ch]];
                    double PEPS = 0.0;
                    double sum = 0.0;
                    for (int j = 0; j < RawPower_Len; j++)
                    {
                        double envelope = Math.Cos(Math.PI * ToneSpacing * (sample + j) * SampleTime);
                        ushort raw = (ushort)Math.Min(65535.0, Math.Round(PeakWatts[ch] * envelope * envelope * 10000.0 / range));
                        BitConverter.GetBytes(raw).CopyTo(packet, Header_Size + DispData_Size + (j * 2) + (ch * RawPower_Len * 2));
                        // The values are worked out from the samples as sent, so the display and
                        // the waveform agree.
                        double watts = raw * range / 10000.0;
                        PEPS = Math.Max(PEPS, watts);
                        sum += watts;
                    }
                    RecentPEPS[ch].Enqueue((float)PEPS);
                    if (RecentPEPS[ch].Count > PacketsPerSecond)
                    {
                        RecentPEPS[ch].Dequeue();
                    }
                    BitConverter.GetBytes((float)PEPS).CopyTo(packet, Header_Size + ch * 12);
                    BitConverter.GetBytes(RecentPEPS[ch].Max()).CopyTo(packet, Header_Size + ch * 12 + 4);
                    BitConverter.GetBytes((float)(sum / RawPower_Len)).CopyTo(packet, Header_Size + ch * 12 + 8);
                }
                sample += RawPower_Len;

                stdout.Write(packet, 0, packet.Length);
                stdout.Flush();
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Lines are range 1, scale 1, range 2, scale 2, coefficient 1, coefficient 2, display
        /// type and output, comma separated. A line that doesn't parse is ignored.
        /// </summary>
        private static void ReadSettings()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                string[] fields = line.Split(',');
                byte[] indexes = new byte[4];
                float[] coef = new float[MaxCh];
                byte type;
                byte output;
                bool ok = (fields.Length == 8);
                for (int i = 0; ok && (i < indexes.Length); i++)
                {
                    ok = byte.TryParse(fields[i], out indexes[i]) && (indexes[i] < SLUG_List.Length);
                }
                if (!ok
                    || !float.TryParse(fields[4], NumberStyles.Float, CultureInfo.InvariantCulture, out coef[0])
                    || !float.TryParse(fields[5], NumberStyles.Float, CultureInfo.InvariantCulture, out coef[1])
                    || !byte.TryParse(fields[6], out type)
                    || !byte.TryParse(fields[7], out output))
                {
                    continue;
                }
                lock (SettingsLock)
                {
                    SLUG = new byte[] { indexes[0], indexes[2] };
                    Scale = new byte[] { indexes[1], indexes[3] };
                    Coef = coef;
                    DispType = type;
                    Output = output;
                }
            }
        }
    }
}
