// Stand-in for HslCommunication written for this project from its calls: Modbus TCP over a TcpClient.
using System;
using System.IO;
using System.Net.Sockets;

namespace HslCommunication.ModBus {

    public class ModbusTcpNet : ModbusRequestBase {
        TcpClient m_Client;
        readonly object m_Lock = new object();
        ushort m_Transaction;

        public string IpAddress { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 502;
        public int ReceiveTimeOut { get; set; } = 5000;
        public int ConnectTimeOut { get; set; } = 10000;

        public ModbusTcpNet() { }
        public ModbusTcpNet(string ipAddress, int port = 502, byte station = 1) {
            IpAddress = ipAddress;
            Port = port;
            Station = station;
        }

        public OperateResult ConnectServer() {
            lock (m_Lock) {
                m_Client?.Close();
                m_Client = new TcpClient();
                try {
                    if (!m_Client.ConnectAsync(IpAddress, Port).Wait(ConnectTimeOut)) throw new TimeoutException("Connect timed out");
                    return OperateResult.Ok();
                } catch (Exception e) {
                    m_Client.Close();
                    m_Client = null;
                    return new OperateResult(e.GetBaseException().Message);
                }
            }
        }

        public OperateResult ConnectClose() {
            lock (m_Lock) {
                m_Client?.Close();
                m_Client = null;
            }
            return OperateResult.Ok();
        }

        // Sends a complete ADU (MBAP + PDU) and returns the complete reply ADU.
        public OperateResult<byte[]> ReadFromCoreServer(byte[] send) {
            if (m_Client == null) {
                var c = ConnectServer();
                if (!c.IsSuccess) return new OperateResult<byte[]>(c.Message);
            }
            lock (m_Lock) {
                try {
                    NetworkStream s = m_Client.GetStream();
                    s.ReadTimeout = ReceiveTimeOut;
                    s.Write(send, 0, send.Length);
                    byte[] head = ReadExact(s, 6);
                    byte[] rest = ReadExact(s, head[4] << 8 | head[5]);
                    byte[] reply = new byte[6 + rest.Length];
                    head.CopyTo(reply, 0);
                    rest.CopyTo(reply, 6);
                    return OperateResult<byte[]>.Ok(reply);
                } catch (Exception e) {
                    // A broken or silent link is dropped; the next call connects again.
                    m_Client?.Close();
                    m_Client = null;
                    return new OperateResult<byte[]>(e.Message);
                }
            }
        }

        static byte[] ReadExact(NetworkStream s, int count) {
            byte[] buf = new byte[count];
            for (int got = 0, n; got < count; got += n)
                if ((n = s.Read(buf, got, count - got)) == 0) throw new IOException("Connection closed by peer");
            return buf;
        }

        protected override OperateResult<byte[]> Request(byte[] pdu) {
            ushort id = ++m_Transaction;
            int len = pdu.Length + 1;
            byte[] adu = new byte[7 + pdu.Length];
            new byte[] { (byte)(id >> 8), (byte)id, 0, 0, (byte)(len >> 8), (byte)len, Station }.CopyTo(adu, 0);
            pdu.CopyTo(adu, 7);
            var r = ReadFromCoreServer(adu);
            if (!r.IsSuccess) return r;
            if (r.Content.Length < 9 || r.Content[6] != Station) return new OperateResult<byte[]>("Bad reply frame");
            return OperateResult<byte[]>.Ok(r.Content.RemoveBegin(7));
        }
    }
}
