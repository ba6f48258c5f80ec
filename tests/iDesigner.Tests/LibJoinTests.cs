using System.IO.Ports;
using System.Linq;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Fentavex.idesigner.FENTAVEXLib.NemoSeries;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>Calls in the form the program makes them (named/optional arguments, trailing try counts).</summary>
    public class LibJoinTests {

        static ModbusRTUCtx OpenLine() {
            var ctx = new ModbusRTUCtx();
            Assert.True(ctx.GenConnCtxByRTU(SerialPeer.Line, baudRate: 115200, dataBits: 8, stopBits: StopBits.One, parity: Parity.None, timeOut: 300));
            return ctx;
        }

        static byte[] Frame(byte[] q, params byte[] payload) => q.Take(3).Concat(new[] { (byte)payload.Length, (byte)0 }).Concat(payload).ToArray();

        [Fact]
        public void GX_GetDOStayTime_SendsTheChannel_DecodesLittleEndian() {
            using (new SerialPeer(q => q[1] == 0x03 && q[2] == 0xAE && q[5] == 2 ? Frame(q, 0x2C, 0x01) : null)) {
                var ctx = OpenLine();
                Assert.Equal((ushort)300, new GX_General(ctx).GetDOStayTime(1, 2, 0));
                Assert.Null(new GX_General(ctx).GetDOStayTime(1, 3, 0));
                ctx.GenDisConnCtxByRTU();
            }
        }

        [Fact]
        public void GX_SetPL_BrakeTime_SendsLittleEndian_NeedsAck0x81() {
            byte[] sent = null;
            using (new SerialPeer(q => { sent = q; return Frame(q, (byte)(q[0] == 1 ? 0x81 : 0x00)); })) {
                var ctx = OpenLine();
                Assert.True(new GX_PL(ctx).SetPL_BrakeTime(1, 0x01020304));
                Assert.Equal(new byte[] { 1, 0x10, 0xE1, 4, 0, 4, 3, 2, 1 }, sent);
                Assert.False(new Nemo_General(ctx).SetSystemStayTime(5, 300, 1));
                ctx.GenDisConnCtxByRTU();
            }
        }

        [Fact]
        public void M_MS_GetModuleType_OverRtu_ExceptionReplyGivesNull() {
            using (new SerialPeer(q => q[0] == 2 && q[1] == 0x03 && q[2] == 0x80 && q[3] == 0x02 ? new byte[] { 2, 3, 2, 0x02, 0x01 } : new byte[] { q[0], 0x83, 0x02 })) {
                var ctx = OpenLine();
                var ms = new M_MS_General(ctx);
                Assert.Equal((ushort)0x0201, ms.GetModuleType(2, 0));
                Assert.Null(ms.GetModuleType(3, 0));
                Assert.True(ms.GetSlaveIDAlive(3, 0)); // ReadSlaveIDAlive: any reply counts as present
                ctx.GenDisConnCtxByRTU();
            }
        }

        [Fact]
        public void M_GW_RS485Channel_OverModbusTcp() {
            var regs = new ushort[0x2220];
            regs[0x2211 + 1] = 0xC250; regs[0x220D + 1] = 0x0A01;
            using (var peer = new TcpPeer(regs)) {
                var ctx = new ModbusRTUCtx();
                Assert.True(ctx.GenConnCtxByTCP("127.0.0.1", peer.Port, (byte)250, 300, 1000));
                var gw = new M_GW_General(ctx);
                Assert.Equal(((ushort?)0xC000, (ushort?)250), gw.GetRS485ModeAndTimeout(1));
                Assert.Equal(((byte?)1, (byte?)10), gw.GetRS485IDRange(1));
                Assert.Null(gw.GetModuleType(250, 0));
                ctx.GenDisConnCtxByTCP();
            }
        }
    }
}
