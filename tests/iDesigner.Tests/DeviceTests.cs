using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.FENTAVEXLib.MSeries;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>The device stand-in (stubs/FentavexDevice) as a process, started the way the README starts it.</summary>
    sealed class DeviceProcess : IDisposable {
        readonly Process m_Process;

        public DeviceProcess(string args) {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FentavexDevice.exe");
            m_Process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true });
            for (string line; (line = m_Process.StandardOutput.ReadLine()) != null && !line.Contains("ready"); ) { }
        }

        public void Dispose() { m_Process.Kill(); m_Process.WaitForExit(); }
    }

    public class DeviceTests {

        [Fact]
        public void C_Device_ConnectsAndStoresAWrite() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var ctx = new ModbusRTUCtx();
                Assert.True(ctx.GenConnCtxByRTU(SerialPeer.Line, 115200, 8, StopBits.One, Parity.None));
                var general = new C_General(ctx);
                Assert.Equal(0x5401, general.GetProductInfo(0).Type);
                Assert.Equal(4, general.ReadPair().Count);
                Assert.True(general.SetSystemStayTime(500));
                Assert.Equal(500, general.GetSystemStayTime());
                ctx.GenDisConnCtxByRTU();
            }
        }

        [Fact]
        public void M_Gateway_AnswersOverModbusTcp() {
            using (new DeviceProcess("--series M --tcp 127.0.0.1")) {
                var ctx = new ModbusRTUCtx();
                Assert.True(ctx.GenConnCtxByTCP("127.0.0.1", 2502, 0xFA));
                var gw = new M_GW_General(ctx);
                Assert.Equal("GFGW-RM01N", gw.GetGatewayModuleSN(true));
                Assert.Equal("127.0.0.1", gw.GetIPAddress());
                ctx.GenDisConnCtxByTCP();
            }
        }
    }
}
