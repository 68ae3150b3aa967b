// Stand-in for System.IO.Ports.SerialPort, compiled into AR1010 where the OS is not Windows: Mono's
// own SerialPort can't open a pseudo terminal and never raises DataReceived. It reads and writes the
// device file as it is; BaudRate and NewLine are kept, not applied to the line.
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    internal delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    internal class SerialDataReceivedEventArgs : EventArgs
    {
    }

    internal class SerialPort : IDisposable
    {
        private readonly string portName;
        private FileStream stream;
        private readonly List<byte> received = new List<byte>();

        public SerialPort(string portName)
        {
            this.portName = portName;
        }

        public int BaudRate { get; set; }

        public string NewLine { get; set; }

        public bool IsOpen
        {
            get { return stream != null; }
        }

        public event SerialDataReceivedEventHandler DataReceived;

        public void Open()
        {
            stream = new FileStream(portName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            Thread thread = new Thread(ReadLoop);
            thread.IsBackground = true;
            thread.Start(stream);
        }

        /// <summary>
        /// Ends when the file is closed or the other end goes away.
        /// </summary>
        private void ReadLoop(object file)
        {
            FileStream source = (FileStream)file;
            byte[] data = new byte[4096];
            try
            {
                int count;
                while ((count = source.Read(data, 0, data.Length)) > 0)
                {
                    lock (received)
                    {
                        received.AddRange(new ArraySegment<byte>(data, 0, count));
                    }
                    DataReceived?.Invoke(this, new SerialDataReceivedEventArgs());
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public int BytesToRead
        {
            get
            {
                lock (received)
                {
                    return received.Count;
                }
            }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                count = Math.Min(count, received.Count);
                received.CopyTo(0, buffer, offset, count);
                received.RemoveRange(0, count);
                return count;
            }
        }

        public void Write(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        public void Close()
        {
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
