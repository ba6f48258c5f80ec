/*
 * Exercises the device library directly for the C, M, gateway-to-master and Nemo calls, against
 * two peers: a serial line answered by a request-matching handler, and a local Modbus TCP server
 * backed by a register array. Each test opens the line, makes one or a few calls, closes the line
 * and then checks the decoded values. Peers that stay silent or hold too few registers show that
 * the calls return null, empty or a give-up code instead of hanging.
 */
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.FENTAVEXLib.NemoSeries;
using Fentavex.idesigner.Models.Modules;
using Xunit;

namespace iDesigner.Tests {

    public class LibraryTests {

        static ModbusRTUCtx OpenLine() {
            var ctx = new ModbusRTUCtx();
            Assert.True(ctx.GenConnCtxByRTU(SerialPeer.Line, 115200, 8, StopBits.One, Parity.None));
            return ctx;
        }

        [Fact]
        public void C_GetProductInfo_DecodesThe0x92Reply() {
            // Series(10) Type(2 LE) FW(4) Boot(4) Year Week Serial(2 LE) HW(2)
            byte[] info = Encoding.ASCII.GetBytes("FTX-C     ").Concat(new byte[] { 0x01, 0x01, 0x41, 3, 2, 1, 0x42, 0, 1, 0, 26, 12, 0x34, 0x12, 0x41, 0x05 }).ToArray();
            // The reply is the request's first three bytes, then the count 26 and a zero byte,
            // then the 26 info bytes (10 + 2 + 4 + 4 + 1 + 1 + 2 + 2).
            using (new SerialPeer(q => q[1] == 0x03 && q[2] == 0x92 ? q.Take(3).Concat(new byte[] { 26, 0 }).Concat(info).ToArray() : null)) {
                var ctx = OpenLine();
                var p = new C_General(ctx).GetProductInfo(0);
                ctx.GenDisConnCtxByRTU();
                Assert.NotNull(p);
                Assert.Equal("FTX-C     ", p.Series);
                Assert.Equal(0x0101, p.Type);
                // Version bytes 0x41 3 2 1 are expected back in reverse order with the first byte
                // shown as a character, giving 1.2.3.A. In the same way 0x42 0 1 0 gives 0.1.0.B,
                // and 0x41 0x05 gives A05.
                Assert.Equal("1.2.3.A", p.FirmwareVersion);
                Assert.Equal("0.1.0.B", p.BootVersion);
                Assert.Equal(0x1234, p.SerialNumber);
                Assert.Equal("A05", p.HardwareVersion);
            }
        }

        [Fact]
        public void C_GetProductInfo_NoReply_GivesNull() {
            // No handler runs here, so the read gets no reply and must give null.
            var ctx = OpenLine();
            Assert.Null(new C_General(ctx).GetProductInfo(0));
            ctx.GenDisConnCtxByRTU();
        }

        [Fact]
        public void C_GetIPMaskGatewayMAC_RetryAfterAShortReply() {
            // The first reply to each read holds no value bytes; the second holds them.
            var seen = new System.Collections.Generic.HashSet<byte>();
            // HashSet.Add is true only the first time a register byte q[2] is seen. So each
            // getter's first read gets a five-byte reply with no values, and only the repeated
            // read gets 10 1 2 3 4 5. Requests that are not function 0x03 get no reply.
            using (new SerialPeer(q => q[1] != 0x03 ? null : seen.Add(q[2]) ? q.Take(5).ToArray() : q.Take(5).Concat(new byte[] { 10, 1, 2, 3, 4, 5 }).ToArray())) {
                var ctx = OpenLine();
                var g = new C_General(ctx);
                Assert.Equal("10.1.2.3", g.GetIP());
                Assert.Equal("10.1.2.3", g.GetMask());
                Assert.Equal("10.1.2.3", g.GetGateway());
                // The IP-style getters use the first four value bytes, while the MAC shows all six
                // as two-digit hex.
                Assert.Equal("0A:01:02:03:04:05", g.GetMAC());
                ctx.GenDisConnCtxByRTU();
            }
        }

        [Fact]
        public void M_GW_GetIPAddress_OverModbusTcp() {
            var regs = new ushort[0x2010];
            // The low byte of each register comes first in the address: 0xA8C0 gives 192.168 and
            // 0x0A01 gives 1.10.
            regs[0x2004] = 0xA8C0; regs[0x2005] = 0x0A01;
            using (var peer = new TcpPeer(regs)) {
                var ctx = new ModbusRTUCtx();
                Assert.True(ctx.GenConnCtxByTCP("127.0.0.1", peer.Port, 0xFA));
                Assert.Equal("192.168.1.10", new M_GW_General(ctx).GetIPAddress());
                ctx.GenDisConnCtxByTCP();
            }
        }

        [Fact]
        public void M_GW_GetIPAddress_NoServer_GivesEmpty() {
            var ctx = new ModbusRTUCtx();
            // Binding port 0 and then stopping leaves a port that nothing listens on. The connect
            // must therefore fail, and GetIPAddress on the unconnected context must give an empty
            // string.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Assert.False(ctx.GenConnCtxByTCP("127.0.0.1", port, 0xFA));
            Assert.Equal("", new M_GW_General(ctx).GetIPAddress());
        }

        [Fact]
        public void SetSubS_ModuleConfig_SendsByteSwapAndMode() {
            byte[] sent = null;
            using (new SerialPeer(q => { sent = q; return q.Take(3).Concat(new byte[] { 1, 0, 0x81 }).ToArray(); })) {
                var ctx = OpenLine();
                var sub = new SubModule_Model { SubModuleIndex = 1, SubModuleType = 0x0203, SubModuleModbusID = 9, SubModuleFunctionCode = 3, SubModuleAddress = 0, SubModuleSize = 2, SubModulePort = 1, SubModuleByteSwap = 1, SubModuleMode = 2, SubModuleDelayTime = 100 };
                Assert.True(new C_SP01(ctx).SetSubS_ModuleConfig(1, sub));
                ctx.GenDisConnCtxByRTU();
            }
            // Request bytes 15 and 16 carry SubModuleByteSwap = 1 and SubModuleMode = 2. The check
            // runs after the handler is disposed, using the last request kept in sent.
            Assert.Equal(new byte[] { 1, 2 }, sent.Skip(15).Take(2).ToArray());
        }

        [Fact]
        public void GW_TO_MS_AliveReads_GiveTheRegister() {
            // The array is 0x7001 long so that register 0x7000 exists; the values 3 and 1 set here
            // are what the two alive reads expect.
            var regs = new ushort[0x7001];
            regs[0x4000] = 3; regs[0x7000] = 1;
            using (var peer = new TcpPeer(regs)) {
                var ctx = new ModbusRTUCtx();
                Assert.True(ctx.GenConnCtxByTCP("127.0.0.1", peer.Port, 0xFA));
                var ms = new M_GW_TO_MS_General(ctx);
                Assert.Equal(1, ms.GW_TO_MS_ReadMasterIDAlive(1));
                Assert.Equal(new byte[] { 3 }, ms.GW_TO_MS_ReadSlaveIDAlive(2));
                ctx.GenDisConnCtxByTCP();
            }
        }

        [Fact]
        public void GW_TO_MS_AliveReads_ExceptionReply_GiveNothing() {
            // With only 16 registers, the alive reads ask for registers the server does not hold,
            // and the results must be 0 and an empty array.
            using (var peer = new TcpPeer(new ushort[0x10])) {
                var ctx = new ModbusRTUCtx();
                Assert.True(ctx.GenConnCtxByTCP("127.0.0.1", peer.Port, 0xFA));
                var ms = new M_GW_TO_MS_General(ctx);
                Assert.Equal(0, ms.GW_TO_MS_ReadMasterIDAlive(1));
                Assert.Empty(ms.GW_TO_MS_ReadSlaveIDAlive(2));
                ctx.GenDisConnCtxByTCP();
            }
        }

        [Fact]
        public void M_MS_SlaveFirmwareUpdate_NoReply_GivesUp() {
            var ctx = new ModbusRTUCtx();
            Assert.True(ctx.GenConnCtxBySerialPort(SerialPeer.Line, 115200));
            // The update runs on a task with a 5 s wait, so a hang fails the test instead of
            // blocking it. The port is closed before the asserts, and 0xFF is the expected give-up
            // result.
            var run = Task.Run(() => new M_MS_General(ctx).SlaveFirmwareUpdate(new byte[32]));
            bool done = run.Wait(5000);
            ctx.GenDisConnCtxBySerialPort();
            Assert.True(done);
            Assert.Equal(0xFF, run.Result);
        }

        [Fact]
        public void BinRespdata_0_NoReply_GivesUp() {
            var ctx = new ModbusRTUCtx();
            Assert.True(ctx.GenConnCtxBySerialPort(SerialPeer.Line, 115200));
            bool done = Task.Run(() => ctx.BinRespdata_0()).Wait(5000);
            ctx.GenDisConnCtxBySerialPort();
            Assert.True(done);
        }

        [Fact]
        public void Nemo_DigitalPolling_AddressesTheCoupler() {
            // Only requests to address 3 with byte 2 = 0x68 get an answer. Value bytes 0x05 0 0
            // 0x80 set bit 0 of the first byte and bit 7 of the last, which the asserts expect as
            // channels 0 and 31.
            using (new SerialPeer(q => q[0] == 3 && q[2] == 0x68 ? q.Take(3).Concat(new byte[] { 4, 0, 0x05, 0, 0, 0x80 }).ToArray() : null)) {
                var ctx = OpenLine();
                var p = new Nemo_General(ctx).GetNemoSeriesDigitalPollingInfo(3);
                ctx.GenDisConnCtxByRTU();
                Assert.NotNull(p);
                Assert.Equal("1", p.DigitalBitData[0]);
                Assert.Equal("1", p.DigitalBitData[31]);
            }
        }

        [Fact]
        public void M_MS_GetModuleTypeName_NamesTheGateway() {
            // The reply echoes the address, then function 3, count 2 and value bytes 1 1, which
            // the call must map to this gateway name.
            using (new SerialPeer(q => q[1] == 3 && q[2] == 0x80 && q[3] == 0x02 ? new byte[] { q[0], 3, 2, 1, 1 } : null)) {
                var ctx = OpenLine();
                string name = new M_MS_General(ctx).GetModuleTypeName(1);
                ctx.GenDisConnCtxByRTU();
                Assert.Equal("GFGW-RM02N", name);
            }
        }
    }
}
