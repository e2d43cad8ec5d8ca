/*
 * Tests the Meter and MF232 link without windows: against a StandIn server for command replies,
 * and against Line, a TCP listener the test plays as the far end, for raw frames and for opening,
 * closing and disposing. Next subscribes a handler through the given delegate, runs the send
 * action, and polls until the first event arrives. Each test's Meter is disposed in Dispose.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using FentaVia.MF232Comm;
using Xunit;

namespace Tests
{
    public class MeterLinkTests : IDisposable
    {
        private readonly Meter meter = new Meter();

        public void Dispose() { meter.Dispose(); }

        /// <summary>Waits for the first event that the subscriber hands on, and returns it.</summary>
        private static MF232.MeterEventArgs Next(Action<MeterDelegate> subscribe, Action send)
        {
            MF232.MeterEventArgs got = null;
            // Only the first event is kept; the handler stays subscribed, so a later Next on the
            // same event adds a second handler that records its own reply.
            subscribe((s, e) => { if (got == null) got = e; });
            send();
            Ui.Until(() => got != null, "reply");
            return got;
        }

        [Fact]
        public void ReadsWritesAndFactoryReadsReachTheirEvents()
        {
            meter.Open(StandIn.Start());
            // A read command is answered by the meter's current value, here version 2.51.
            Assert.Equal("2.51", Next(d => meter.VersionNumberEvent += d, () => meter.ReadMeter("Vern", "")).Data);

            // A write is echoed back with the header and the value written.
            MF232.MeterEventArgs written = Next(d => meter.P_ControlEvent += d, () => meter.WriteMeter("Ppid", "0.9"));
            Assert.Equal("Ppid", written.Header);
            Assert.Equal("0.9", written.Data);

            // The serial number is changed first, so the factory read, still ST-000123, can be
            // told apart from the normal read.
            meter.SendMeter("~IDSN", "NEW-1");
            MF232.MeterEventArgs factory = Next(d => meter.FactorySerialNumberEvent += d, () => meter.ReadFactoryMeter("Srnm", ""));
            Assert.Equal("Srnm", factory.Header);
            Assert.Equal("ST-000123", factory.Data);
            Assert.Equal("NEW-1", Next(d => meter.SerialNumberEvent += d, () => meter.ReadMeter("Srnm", "")).Data);

            // A command the meter cannot take comes back as its error reply.
            Assert.Equal("Errr", Next(d => meter.ErrorEvent += d, () => meter.ReadMeter("Zzzz", "")).Header);
        }

        [Fact]
        public void GasIndexIsTurnedFromOneBasedToZeroBased()
        {
            meter.Open(StandIn.Start());
            // A written 10 comes back as 9, and a written 1 as 0.
            Assert.Equal("9", Next(d => meter.GasIndexEvent += d, () => meter.WriteMeter("Gasi", "10")).Data);
            Assert.Equal("0", Next(d => meter.GasIndexEvent += d, () => meter.WriteMeter("Gasi", "1")).Data);
            // The factory reply keeps the meter's own numbering.
            Assert.Equal("1", Next(d => meter.FactoryGasIndexEvent += d, () => meter.ReadFactoryMeter("Gasi", "")).Data);
        }

        [Fact]
        public void ManufacturingNumberIsStampedAndReportedBack()
        {
            meter.Open(StandIn.Start());
            MF232.MeterEventArgs stamp = Next(d => meter.ManufactureNumberEvent += d, () => meter.WriteManufacturingNumber());
            Assert.Equal("Mfgn", stamp.Header);
            Assert.StartsWith(DateTime.Now.Year.ToString(), stamp.Data);
            // The stamp starts with the current year and has 9 to 17 digits.
            Assert.Matches("^[0-9]{9,17}$", stamp.Data);
        }

        [Theory]
        [InlineData("123456789", "29b1")]
        [InlineData("?D", "01e4")]
        [InlineData("?AP", "4101")]
        [InlineData("?A2", "0ee4")]
        [InlineData("?JF", "ef0e")]
        public void CrcHasNoCarriageReturnOrNulByte(string text, string crc)
        {
            // GetCRC gives the CRC of the text as four lowercase hex digits, compared with fixed
            // values.
            Assert.Equal(crc, meter.GetCRC(text));
        }

        /// <summary>The far end of the line, played by the test: it takes what the link sends and
        /// sends it frames of its own.</summary>
        private sealed class Line : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private TcpClient client;

            public Line(Action<string> open)
            {
                listener.Start();
                // Open is called before AcceptTcpClient; the connection completes against the
                // listener's backlog, so no second thread is needed.
                open("127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                client = listener.AcceptTcpClient();
                // A frame that never arrives makes Receive fail after ten seconds instead of
                // hanging.
                client.ReceiveTimeout = 10000;
            }

            public void Write(byte[] bytes) { client.GetStream().Write(bytes, 0, bytes.Length); }

            /// <summary>Sends the text as a frame with its CRC and carriage return.</summary>
            public void Send(string text)
            {
                // The two NUL bytes reserve the CRC slot between the text and the carriage return;
                // for Rstc the CRC goes in bytes 4 and 5 and the carriage return in byte 6.
                byte[] frame = Encoding.ASCII.GetBytes(text + "\0\0\r");
                int crc = MeterStandIn.Program.Crc(frame, text.Length);
                // High byte first, then low byte.
                frame[text.Length] = (byte)(crc >> 8);
                frame[text.Length + 1] = (byte)crc;
                Write(frame);
            }

            /// <summary>Reads the next frame the link sent, without its CRC and carriage return.</summary>
            public string Receive()
            {
                StringBuilder frame = new StringBuilder();
                int b;
                // Bytes are read one at a time up to the carriage return, 13.
                while ((b = client.GetStream().ReadByte()) != 13)
                    frame.Append((char)b);
                // Drops the two CRC bytes, so ?Srnm, its CRC and a carriage return give ?Srnm.
                return frame.ToString(0, frame.Length - 2);
            }

            public void Dispose()
            {
                client.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void FramesFromTheLineReachTheirEvents()
        {
            using (Line line = new Line(meter.Open))
            {
                MF232.MeterEventArgs got = Next(d => meter.MessageEvent += d, () =>
                    line.Write(new byte[] { (byte)'V', (byte)'e', (byte)'r', (byte)'n', (byte)'2', 0x12, 0x34, 13 }));
                Assert.Equal("ERRR", got.Header);
                Assert.Equal("", got.Data);

                // The same kind of frame with a correct CRC reaches its own event.
                Assert.Equal("Rstc", Next(d => meter.ResetTCEvent += d, () => line.Send("Rstc")).Header);

                // A frame whose carriage return is the 128th byte still fits the buffer.
                string version = new string('9', 121);
                Assert.Equal(version, Next(d => meter.VersionNumberEvent += d, () => line.Send("Vern" + version)).Data);
            }
        }

        [Fact]
        public void ReopeningClosingAndDisposingReleaseTheOldLink()
        {
            // The private MF232 is kept so its receive thread can be inspected after reopening.
            MF232 mf = Ui.Get<MF232>(meter, "mf");
            using (Line first = new Line(meter.Open))
            {
                // Commands still queued when the port closes are not sent after it opens again.
                for (int i = 0; i < 5; i++)
                    meter.ReadMeter("Vern", "");
                meter.Close();
            }
            using (Line second = new Line(meter.Open))
            {
                meter.ReadMeter("Srnm", "");
                // Reads go out as a question mark and the header; the first frame on the new line
                // is this read, not one of the five queued before Close.
                Assert.Equal("?Srnm", second.Receive());

                // Opening an open port ends the threads that served it.
                System.Threading.Thread receiver = Ui.Get<System.Threading.Thread>(mf, "ReceiveQueueThread");
                using (Line third = new Line(meter.Open))
                    Ui.Until(() => !receiver.IsAlive, "the old receive thread to end");
            }

            MF232 link = new MF232();
            using (Line line = new Line(link.Open))
            {
                // A link disposed while open reports itself closed.
                link.Dispose();
                Assert.False(link.IsOpen);
            }
        }
    }
}
