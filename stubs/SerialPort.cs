// Stand-in for System.IO.Ports.SerialPort, compiled into the meter link only when not
// building on Windows: Mono's SerialPort cannot serve MF232 (ReceivedBytesThreshold throws,
// DataReceived is never raised). It holds only the members MF232 calls. The port name is
// "host:port" of the meter stand-in (stubs/MeterStandIn); Open connects to it over TCP.
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace System.IO.Ports
{
    public enum Parity { None, Odd, Even, Mark, Space }

    public enum StopBits { None, One, Two, OnePointFive }

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialPort
    {
        private TcpClient client;
        private readonly Queue<byte> received = new Queue<byte>();

        public SerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            PortName = portName;
        }

        public event SerialDataReceivedEventHandler DataReceived;

        public string PortName { get; set; }

        public int ReceivedBytesThreshold { get; set; }

        public bool IsOpen
        {
            get { return client != null; }
        }

        public int BytesToRead
        {
            get { lock (received) return received.Count; }
        }

        /// <summary>
        /// Connects to "host:port"; a refused connection or a name without a port throws.
        /// </summary>
        public void Open()
        {
            int colon = PortName.LastIndexOf(':');
            if (colon < 0)
                throw new IOException("The port name must be host:port of the meter stand-in.");
            TcpClient c = new TcpClient();
            c.Connect(PortName.Substring(0, colon), Convert.ToInt32(PortName.Substring(colon + 1)));
            client = c;
            DiscardInBuffer();
            Thread reader = new Thread(Receive);
            reader.IsBackground = true;
            reader.Start(c);
        }

        public void Close()
        {
            TcpClient c = client;
            client = null;
            if (c != null)
                c.Close();
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            client.GetStream().Write(buffer, offset, count);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                int n = 0;
                while (n < count && received.Count > 0)
                    buffer[offset + n++] = received.Dequeue();
                return n;
            }
        }

        public void DiscardInBuffer()
        {
            lock (received) received.Clear();
        }

        /// <summary>
        /// Queues what arrives and raises DataReceived again while unread bytes remain and the
        /// handler took some, as a real port does while bytes trickle in.
        /// </summary>
        private void Receive(object connection)
        {
            TcpClient c = (TcpClient)connection;
            byte[] buffer = new byte[512];
            try
            {
                int n;
                while ((n = c.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (received)
                        for (int i = 0; i < n; i++)
                            received.Enqueue(buffer[i]);
                    int before;
                    do
                    {
                        before = BytesToRead;
                        SerialDataReceivedEventHandler handler = DataReceived;
                        if (handler != null)
                            handler(this, new SerialDataReceivedEventArgs());
                    } while (BytesToRead > 0 && BytesToRead < before);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }
    }
}
