/*
 * Drives two GX library calls over a serial line whose other end answers through a
 * request-matching handler, and checks both the request bytes sent and how each reply is decoded.
 */
using System.IO.Ports;
using System.Linq;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>Calls in the form the program makes them (named/optional arguments, trailing try counts), for members no job test reaches (the GX stand-in has no DO or PL module).</summary>
    public class LibJoinTests {

        static ModbusRTUCtx OpenLine() {
            var ctx = new ModbusRTUCtx();
            Assert.True(ctx.GenConnCtxByRTU(SerialPeer.Line, baudRate: 115200, dataBits: 8, stopBits: StopBits.One, parity: Parity.None, timeOut: 300));
            return ctx;
        }

        /// <summary>
        /// Builds a reply from the request's first three bytes, the payload length, a zero byte and
        /// the payload; for example Frame(q, 0x2C, 0x01) gives q0 q1 q2 2 0 0x2C 0x01.
        /// </summary>
        static byte[] Frame(byte[] q, params byte[] payload) => q.Take(3).Concat(new[] { (byte)payload.Length, (byte)0 }).Concat(payload).ToArray();

        [Fact]
        public void GX_GetDOStayTime_SendsTheChannel_DecodesLittleEndian() {
            // Only channel 2 (request byte 5) gets a reply. Its bytes 0x2C 0x01, read low byte
            // first, are 0x012C = 300, and the silence on channel 3 must give null.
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
            // Only device 1 gets the 0x81 acknowledgement, so a true result shows that the call
            // checks that byte.
            using (new SerialPeer(q => { sent = q; return Frame(q, (byte)(q[0] == 1 ? 0x81 : 0x00)); })) {
                var ctx = OpenLine();
                Assert.True(new GX_PL(ctx).SetPL_BrakeTime(1, 0x01020304));
                Assert.Equal(new byte[] { 1, 0x10, 0xE1, 4, 0, 4, 3, 2, 1 }, sent);
                ctx.GenDisConnCtxByRTU();
            }
        }
    }
}
