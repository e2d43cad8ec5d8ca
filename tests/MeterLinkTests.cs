using System;
using System.Net;
using System.Net.Sockets;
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
            subscribe((s, e) => { if (got == null) got = e; });
            send();
            Ui.Until(() => got != null, "reply");
            return got;
        }

        [Fact]
        public void ReadsWritesAndFactoryReadsReachTheirEvents()
        {
            meter.Open(StandIn.Start());
            Assert.Equal("2.51", Next(d => meter.VersionNumberEvent += d, () => meter.ReadMeter("Vern", "")).Data);

            MF232.MeterEventArgs written = Next(d => meter.P_ControlEvent += d, () => meter.WriteMeter("Ppid", "0.9"));
            Assert.Equal("Ppid", written.Header);
            Assert.Equal("0.9", written.Data);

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
            Assert.Equal(crc, meter.GetCRC(text));
        }

        [Fact]
        public void ReplyWithABrokenCrcArrivesAsERRR()
        {
            TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
            peer.Start();
            meter.Open("127.0.0.1:" + ((IPEndPoint)peer.LocalEndpoint).Port);
            using (TcpClient client = peer.AcceptTcpClient())
            {
                MF232.MeterEventArgs got = Next(d => meter.MessageEvent += d, () =>
                    client.GetStream().Write(new byte[] { (byte)'V', (byte)'e', (byte)'r', (byte)'n', (byte)'2', 0x12, 0x34, 13 }, 0, 8));
                Assert.Equal("ERRR", got.Header);
                Assert.Equal("", got.Data);
            }
            peer.Stop();
        }
    }
}
