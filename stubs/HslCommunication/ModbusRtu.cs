// Stand-in for HslCommunication written for this project from its calls: Modbus RTU over a serial port.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using HslCommunication.Serial;

namespace HslCommunication.ModBus {

    public class ModbusRtu : ModbusRequestBase {
        readonly SerialPort m_Port = new SerialPort();
        readonly object m_Lock = new object();

        public int ReceiveTimeout { get; set; } = 500;
        // Silence that ends a reply once its first byte has come.
        const int SilenceTime = 30;
        public bool RtsEnable { get => m_Port.RtsEnable; set => m_Port.RtsEnable = value; }

        public void SerialPortInni(Action<SerialPort> init) => init(m_Port);

        public OperateResult Open() {
            try {
                if (!m_Port.IsOpen) m_Port.Open();
                return OperateResult.Ok();
            } catch (Exception e) {
                return new OperateResult(e.Message);
            }
        }

        public bool IsOpen() => m_Port.IsOpen;

        public OperateResult Close() {
            if (m_Port.IsOpen) m_Port.Close();
            return OperateResult.Ok();
        }

        // Writes the frame as given and returns the whole reply, CRC included.
        public OperateResult<byte[]> ReadBase(byte[] send) {
            lock (m_Lock) {
                try {
                    if (!m_Port.IsOpen) return new OperateResult<byte[]>("Serial port is not open");
                    m_Port.DiscardInBuffer();
                    m_Port.Write(send, 0, send.Length);
                    var reply = new MemoryStream();
                    var watch = Stopwatch.StartNew();
                    long last = 0;
                    while (reply.Length == 0 ? watch.ElapsedMilliseconds < ReceiveTimeout : watch.ElapsedMilliseconds - last < SilenceTime) {
                        int n = m_Port.BytesToRead;
                        if (n > 0) {
                            byte[] buf = new byte[n];
                            n = m_Port.Read(buf, 0, n);
                            reply.Write(buf, 0, n);
                            last = watch.ElapsedMilliseconds;
                        } else {
                            Thread.Sleep(2);
                        }
                    }
                    return reply.Length == 0 ? new OperateResult<byte[]>("No reply within " + ReceiveTimeout + " ms") : OperateResult<byte[]>.Ok(reply.ToArray());
                } catch (Exception e) {
                    return new OperateResult<byte[]>(e.Message);
                }
            }
        }

        protected override OperateResult<byte[]> Request(byte[] pdu) {
            byte[] frame = new byte[pdu.Length + 1];
            frame[0] = Station;
            pdu.CopyTo(frame, 1);
            var r = ReadBase(SoftCRC16.CRC16(frame));
            if (!r.IsSuccess) return r;
            if (r.Content.Length < 5 || !SoftCRC16.CheckCRC16(r.Content) || r.Content[0] != Station) return new OperateResult<byte[]>("Bad reply frame");
            return OperateResult<byte[]>.Ok(r.Content.SelectMiddle(1, r.Content.Length - 3));
        }
    }
}
