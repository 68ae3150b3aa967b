using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace AR1010.Tests
{
    /// <summary>
    /// Two linked pseudo terminals made by socat: the program opens Port, the test plays the meter
    /// on Meter.
    /// </summary>
    sealed class PtyPair : IDisposable
    {
        public readonly string Port;
        public readonly FileStream Meter;
        private readonly string meterPath;
        private readonly Process socat;

        public PtyPair(string port)
        {
            Port = port;
            meterPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(port) + ".meter");
            // Links left by an earlier run would be taken for the new ones.
            DeleteLinks();
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + port + " pty,raw,echo=0,link=" + meterPath) { UseShellExecute = false });
            for (int i = 0; (i < 100) && !(File.Exists(port) && File.Exists(meterPath)); i++)
            {
                Thread.Sleep(50);
            }
            Meter = new FileStream(meterPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        }

        private void DeleteLinks()
        {
            File.Delete(Port);
            File.Delete(meterPath);
        }

        public void Dispose()
        {
            Meter.Dispose();
            socat.Kill();
            socat.WaitForExit();
            DeleteLinks();
        }
    }
}
