using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using HslCommunication.Serial;
using Xunit;

// The serial tests share one virtual line, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iDesigner.Tests {

    /// <summary>The device stand-in (stubs/FentavexDevice) as a process, started the way the README starts it.</summary>
    sealed class DeviceProcess : IDisposable {
        readonly Process m_Process;

        /// <summary>Starts the stand-in and waits (20 s at most) until it says "ready".</summary>
        public DeviceProcess(string args) {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FentavexDevice.exe");
            m_Process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true });
            var ready = Task.Run(() => { for (string line; (line = m_Process.StandardOutput.ReadLine()) != null; ) if (line.Contains("ready")) return true; return false; });
            if (!ready.Wait(20000) || !ready.Result) { Dispose(); throw new TimeoutException("the device stand-in did not get ready: " + args); }
        }

        public void Dispose() { if (!m_Process.HasExited) m_Process.Kill(); m_Process.WaitForExit(); }
    }

    /// <summary>Answers frames on /tmp/ttyFTX1: the reply function gets the request without CRC and returns the reply without CRC.</summary>
    sealed class SerialPeer : IDisposable {
        // FTX_LINE=/tmp/ttyX runs the tests on another pty pair /tmp/ttyX0 <-> /tmp/ttyX1 (made by socat) than the shared line.
        public static readonly string Line = (Environment.GetEnvironmentVariable("FTX_LINE") ?? "/tmp/ttyFTX") + "0", PeerEnd = Line.Substring(0, Line.Length - 1) + "1";
        readonly SerialPort m_Port = new SerialPort(PeerEnd, 115200);
        volatile bool m_Run = true;
        readonly Thread m_Thread;

        public SerialPeer(Func<byte[], byte[]> reply) {
            m_Port.Open();
            m_Port.DiscardInBuffer();
            m_Thread = new Thread(() => {
                while (m_Run) {
                    var req = new MemoryStream();
                    for (int idle = 0; m_Run && (req.Length == 0 || idle < 10); ) {
                        int n = m_Port.BytesToRead;
                        if (n > 0) { byte[] b = new byte[n]; req.Write(b, 0, m_Port.Read(b, 0, n)); idle = 0; }
                        else { Thread.Sleep(3); idle++; }
                    }
                    if (req.Length < 3) continue;
                    byte[] r = reply(req.ToArray().Take((int)req.Length - 2).ToArray());
                    if (r != null) { r = SoftCRC16.CRC16(r); m_Port.Write(r, 0, r.Length); }
                }
            }) { IsBackground = true };
            m_Thread.Start();
        }

        public void Dispose() { m_Run = false; m_Thread.Join(); m_Port.Close(); }
    }

    /// <summary>Modbus TCP peer on 127.0.0.1 answering FC03 from a register array (any unit id).</summary>
    sealed class TcpPeer : IDisposable {
        readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        public int Port => ((IPEndPoint)m_Listener.LocalEndpoint).Port;

        public TcpPeer(ushort[] registers) {
            m_Listener.Start();
            new Thread(() => {
                try {
                    using (var c = m_Listener.AcceptTcpClient()) {
                        var s = c.GetStream();
                        byte[] h = new byte[6];
                        while (s.Read(h, 0, 6) == 6) {
                            byte[] pdu = new byte[h[4] << 8 | h[5]];
                            for (int got = 0; got < pdu.Length; ) got += s.Read(pdu, got, pdu.Length - got);
                            int addr = pdu[2] << 8 | pdu[3], qty = pdu[4] << 8 | pdu[5];
                            byte[] body = pdu[1] == 3 && addr + qty <= registers.Length
                                ? new[] { pdu[0], (byte)3, (byte)(qty * 2) }.Concat(registers.Skip(addr).Take(qty).SelectMany(v => new[] { (byte)(v >> 8), (byte)v })).ToArray()
                                : new[] { pdu[0], (byte)(pdu[1] | 0x80), (byte)2 };
                            byte[] a = h.Take(4).Concat(new[] { (byte)(body.Length >> 8), (byte)body.Length }).Concat(body).ToArray();
                            s.Write(a, 0, a.Length);
                        }
                    }
                } catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => m_Listener.Stop();
    }
}
