/*
 * Holds one device link that can run over four transports, each kept in a public field and opened
 * by its own GenConnCtx method: a HslCommunication Modbus RTU client, a Modbus TCP client, a raw
 * SerialPort and a raw TcpClient. Callers must open the matching transport before using its
 * senders. The coil, discrete and register helpers and FentavexDefine to FentavexDefine2 go
 * through m_ModbusRtu; TcpWrite, DauddinDefineTCP and the gateway methods use m_ModbusTcp; the
 * SerialPort methods use m_SerialPort; the TCPClient methods use m_TcpClient. Raw-frame senders
 * append a CRC16 before writing, except the ReadFromCoreServer paths. IsRegisterReverse governs
 * byte order in ReadRegister and WriteRegister.
 */
using HslCommunication;
using HslCommunication.BasicFramework;
using HslCommunication.ModBus;
using HslCommunication.Serial;
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace Fentavex.idesigner.FENTAVEXLib {

    // Common class for all functional parts for Modbus TCP/RTU
    public class ModbusRTUCtx {

        /// <summary>
        /// Modbus TCP client used by TcpWrite, DauddinDefineTCP and the gateway senders;
        /// GenConnCtxByTCP replaces it with a new instance on each connect.
        /// </summary>
        public ModbusTcpNet m_ModbusTcp = null;

        /// <summary>
        /// Modbus RTU client behind FentavexDefine2 and every coil, discrete and register helper;
        /// GenConnCtxByRTU closes it and builds a replacement.
        /// </summary>
        public ModbusRtu m_ModbusRtu = null;

        /// <summary>
        /// Raw port used by the SerialPort senders. It is distinct from the port configured inside
        /// m_ModbusRtu.
        /// </summary>
        public SerialPort m_SerialPort = null;

        /// <summary>
        /// When true, ReadRegister and WriteRegister swap the high and low byte of each register;
        /// the plain ReadUInt16 and Write wrappers ignore it.
        /// </summary>
        public bool IsRegisterReverse = false;

        /// <summary>
        /// Raw socket for the TCPClient senders; GenConnCtxByTCPClient replaces it with a connected
        /// instance.
        /// </summary>
        public TcpClient m_TcpClient = null;
        /// <summary>
        /// Receive buffer that CommRespdata_3 fills and FentavexDefine4SerialPort returns as it is,
        /// so its length stays 600 however many bytes arrived.
        /// </summary>
        private byte[] RespData = new byte[600];

        /// <summary>
        /// Creates unconnected instances so the fields are non-null before any GenConnCtx call.
        /// </summary>
        public ModbusRTUCtx() {
            m_ModbusTcp = new ModbusTcpNet();
            m_ModbusRtu = new ModbusRtu();
            m_SerialPort = new SerialPort();
            m_TcpClient = new TcpClient();
        }

        /// <summary>
        /// The TcpClient constructor connects synchronously and throws if it cannot connect, so a
        /// failed connection shows up as an exception rather than as false. The 500 ms timeout
        /// makes a stream Read in DauddinDefineTCPClient throw instead of blocking.
        /// </summary>
        public bool GenConnCtxByTCPClient(string IpAddress, int Port) {
            m_TcpClient = new TcpClient(IpAddress, Port);
            m_TcpClient.ReceiveTimeout = 500;
            return m_TcpClient.Connected;
        }


        public bool GenDisConnCtxByTCPClient() {
            m_TcpClient.Close();
            return m_TcpClient.Connected;
        }


        /// <summary>
        /// Any exception from setting the properties or from Open, such as a missing or busy port,
        /// yields false.
        /// </summary>
        public bool GenConnCtxBySerialPort(string PortName, int BaudRate, int DataBits = 8, StopBits StopBits = StopBits.One, Parity Parity = Parity.None) {
            try {
                // SerialPort refuses a PortName change while open, so the port is closed before it
                // is reconfigured.
                if (m_SerialPort.IsOpen) {
                    m_SerialPort.Close();
                }
                m_SerialPort.PortName = PortName;
                m_SerialPort.BaudRate = BaudRate;
                m_SerialPort.Parity = Parity;
                m_SerialPort.StopBits = StopBits;
                m_SerialPort.DataBits = DataBits;
                m_SerialPort.Open();
                return true;
            } catch {
                return false;
            }


        }


        /// <summary>
        /// Returns the open state after closing, so false means the port is closed.
        /// </summary>
        public bool GenDisConnCtxBySerialPort() {
            if (m_SerialPort.IsOpen) {
                m_SerialPort.Close();
            }
            return m_SerialPort.IsOpen;

        }

        /// <summary>
        /// Appends the CRC and writes without waiting for a reply; exceptions from the write
        /// propagate to the caller.
        /// </summary>
        public void FentavexDefine3SerialPort(byte[] defineCommand) {
            defineCommand = SoftCRC16.CRC16(defineCommand);
            m_SerialPort.Write(defineCommand, 0, defineCommand.Length);
        }



        /// <summary>
        /// Returns the 600-byte RespData with the received bytes at the front and zeros after them.
        /// Returns an empty array on timeout or on any exception.
        /// </summary>
        public byte[] FentavexDefine4SerialPort(byte[] defineCommand) {
            defineCommand = SoftCRC16.CRC16(defineCommand);
            try {

                m_SerialPort.Write(defineCommand, 0, defineCommand.Length);
                if (CommRespdata_3())
                    return RespData;
                else
                    return new byte[0];
            } catch {
                return new byte[0];
            }
        }

        /// <summary>
        /// True only if some byte arrived within the CommRespdata_3 wait; the content of the reply
        /// is not checked.
        /// </summary>
        public bool FentavexDefine7SerialPort(byte[] defineCommand) {
            defineCommand = SoftCRC16.CRC16(defineCommand);
            try {
                m_SerialPort.Write(defineCommand, 0, defineCommand.Length);
                if (CommRespdata_3())
                    return true;
                else
                    return false;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Returns exactly the received bytes, trimmed by CommRespdata_4, or an empty array on
        /// timeout or exception.
        /// </summary>
        public byte[] FentavexDefine6SerialPort(byte[] defineCommand) {
            defineCommand = SoftCRC16.CRC16(defineCommand);
            try {
                m_SerialPort.Write(defineCommand, 0, defineCommand.Length);
                return CommRespdata_4();
            } catch {
                return new byte[0];
            }

        }
        /// <summary>
        /// Sends without waiting for a reply, like FentavexDefine3SerialPort.
        /// </summary>
        public void FentavexDefine8SerialPort(byte[] defineCommand) {
            defineCommand = SoftCRC16.CRC16(defineCommand);
            m_SerialPort.Write(defineCommand, 0, defineCommand.Length);

        }

        /// <summary>
        /// Busy-waits, without sleeping, for up to 1100 ms of Environment.TickCount for input to
        /// appear. It then reads once and discards up to 600 pending bytes, emptying the port's
        /// input.
        /// </summary>
        public void BinRespdata_0() {
            byte[] bRecv = new byte[600];
            bool bReadCS = true;
            int iStart = Environment.TickCount;
            while (bReadCS && Environment.TickCount - iStart < 1100) {
                int iRecvlen = m_SerialPort.BytesToRead;
                if (iRecvlen > 0) {
                    m_SerialPort.Read(bRecv, 0, bRecv.Length);
                    bReadCS = false;
                }
            }

        }


        /// <summary>
        /// Checks the port at once and then after each 100 ms pause. The eleventh empty check
        /// pushes iErrorCount past 10, which ends the wait after about 1.1 s.
        /// </summary>
        private bool CommRespdata_3() {
            byte[] bRecv = new byte[600];
            bool bReadCS = true;
            int iRecvlen;
            int iErrorCount = 0;
            // A fresh buffer on each call means bytes from an earlier reply never remain in
            // RespData beyond the newly copied ones.
            RespData = new byte[600];
            while (bReadCS) {
                iRecvlen = m_SerialPort.BytesToRead;
                if (iRecvlen > 0) {
                    // Only iRecvlen bytes are copied, the count seen before Read. The reply comes
                    // from a single poll, so bytes that arrive later stay in the port for the next
                    // read.
                    m_SerialPort.Read(bRecv, 0, bRecv.Length);
                    bReadCS = false;
                    for (int i = 0; i < iRecvlen; i++) {
                        RespData[i] = bRecv[i];
                    }
                    return true;

                }
                iErrorCount++;
                System.Threading.Thread.Sleep(100);  // 0.1秒
                if (iErrorCount > 10) {
                    bReadCS = false;
                    return false;
                }
            }
            return false;

        }

        /// <summary>
        /// Polls every 10 ms and, like CommRespdata_3, gives up after about 1.1 s without a byte,
        /// returning an empty array.
        /// </summary>
        private byte[] CommRespdata_4() {
            byte[] bRecv = new byte[600];
            bool bReadCS = true;
            int iErrorCount = 0;
            while (bReadCS && iErrorCount++ < 110) {
                System.Threading.Thread.Sleep(10);
                int iRecvlen = m_SerialPort.BytesToRead;
                if (iRecvlen > 0) {
                    m_SerialPort.Read(bRecv, 0, bRecv.Length);
                    // Trims the 600-byte buffer to the count seen before Read, so the caller gets
                    // the length of the reply directly.
                    Array.Resize<byte>(ref bRecv, iRecvlen);

                    return bRecv;
                }

            }
            return new byte[0];


        }

        /// <summary>
        /// Each call closes the previous client and builds a new one, so settings from an earlier
        /// connection never carry over. Exceptions are written to the console and reported as
        /// false.
        /// </summary>
        public bool GenConnCtxByRTU(string PortName, int baudRate, int dataBits, StopBits stopBits, Parity parity, int timeOut = 200) {

            m_ModbusRtu?.Close();

            m_ModbusRtu = new ModbusRtu();

            // 初始化字符串信息
            m_ModbusRtu.AddressStartWithZero = true;
            m_ModbusRtu.IsStringReverse = false;
            // timeOut, in milliseconds, bounds the wait for each reply to ReadBase and to the read
            // and write helpers.
            m_ModbusRtu.ReceiveTimeout = timeOut;

            bool bConn;
            try {
                m_ModbusRtu.SerialPortInni(sp => {
                    sp.PortName = PortName;
                    sp.BaudRate = baudRate;
                    sp.DataBits = dataBits;
                    sp.StopBits = stopBits;
                    sp.Parity = parity;
                });

                // 解决-无法使能485的控制引脚
                m_ModbusRtu.RtsEnable = false;
                m_ModbusRtu.Open();
                bConn = m_ModbusRtu.IsOpen();
            } catch (Exception e) {
                Console.WriteLine(e.Message);
                bConn = false;
            }

            return bConn;
        }

        /// <summary>
        /// Returns IsOpen after closing, so false follows a successful close; an exception from
        /// Close also returns false.
        /// </summary>
        public bool GenDisConnCtxByRTU() {
            try {
                m_ModbusRtu?.Close();
            } catch {
                return false;
            }

            return m_ModbusRtu.IsOpen();
        }

        /// <summary>
        /// Station is the Modbus unit identifier placed in each request, and Port overrides the 502
        /// passed to the constructor. The 50 ms pause runs after a successful connect, before true
        /// is returned.
        /// </summary>
        public bool GenConnCtxByTCP(string IpAddress, int Port, byte Station, int receiveTimeout = 300, int connectTimeout = 10000) {
            m_ModbusTcp?.ConnectClose();

            m_ModbusTcp = new ModbusTcpNet(IpAddress, 502);

            m_ModbusTcp.Port = Port;
            m_ModbusTcp.Station = Station;

            m_ModbusTcp.ReceiveTimeOut = receiveTimeout;
            m_ModbusTcp.ConnectTimeOut = connectTimeout;
            m_ModbusTcp.AddressStartWithZero = true;
            m_ModbusTcp.IsStringReverse = false;

            OperateResult Result = m_ModbusTcp.ConnectServer();
            if (Result.IsSuccess) {
                System.Threading.Thread.Sleep(50);
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns true without reporting whether the close succeeded.
        /// </summary>
        public bool GenDisConnCtxByTCP() {
            m_ModbusTcp?.ConnectClose();
            return true;
        }

        // Read Coil On/OFF
        public OperateResult<bool> ReadDiscrete(string strAddress) {
            return m_ModbusRtu.ReadDiscrete(strAddress);
        }

        public OperateResult<bool[]> ReadDiscrete(string strAddress, ushort Length) {
            return m_ModbusRtu.ReadDiscrete(strAddress, Length);
        }

        public OperateResult<bool> ReadCoil(string strAddress) {
            return m_ModbusRtu.ReadCoil(strAddress);
        }

        public OperateResult<bool[]> ReadCoil(string strAddress, ushort Length) {
            return m_ModbusRtu.ReadCoil(strAddress, Length);
        }

        /// <summary>
        /// These thin wrappers use the RTU client even when only a TCP connection is open.
        /// </summary>
        public OperateResult Write(string strAddress, bool value) {
            return m_ModbusRtu.Write(strAddress, value);
        }

        // Customized command send/receive
        public string FentavexDefine(string defineCommand) {
            // Takes the command as hex text, converts it to bytes, appends the CRC and returns the
            // whole reply frame as hex text.
            OperateResult<byte[]> brResult = m_ModbusRtu.ReadBase(SoftCRC16.CRC16(SoftBasic.HexStringToBytes(defineCommand)));
            return SoftBasic.ByteToHexString(brResult.Content);
        }

        public string FentavexDefine1(byte[] defineCommand) {
            OperateResult<byte[]> brResult = m_ModbusRtu.ReadBase(SoftCRC16.CRC16(defineCommand));
            return SoftBasic.ByteToHexString(brResult.Content);
        }

        public OperateResult<byte[]> FentavexDefine2(byte[] defineCommand) {
            // Returns the raw reply frame, including its header and CRC, which is why IRT strips
            // five leading and two trailing bytes.
            return m_ModbusRtu.ReadBase(SoftCRC16.CRC16(defineCommand));
        }

        // Read Register
        public OperateResult<ushort[]> DauddinDefineTCP(string strHexAddress, ushort offset, ushort Length) {

            // The start address is hex text plus a decimal offset, passed on as decimal text: "0A"
            // with offset 3 gives 10 + 3 = 13, which is sent as "13".
            string strAddress = Convert.ToString(ushort.Parse(strHexAddress, System.Globalization.NumberStyles.HexNumber) + (int)offset);
            // Register always occupies 2 bytes, thus no need consider the 4-byte register data format
            return m_ModbusTcp.ReadUInt16(strAddress, Length);
        }

        public OperateResult<ushort> DauddinDefineTCP2(string strHexAddress, ushort offset) {

            // Uses the same address rule as DauddinDefineTCP, for a single register.
            string strAddress = Convert.ToString(ushort.Parse(strHexAddress, System.Globalization.NumberStyles.HexNumber) + (int)offset);
            // Register always occupies 2 bytes, thus no need consider the 4-byte register data format
            return m_ModbusTcp.ReadUInt16(strAddress);
        }


        // Customized command send/receive
        public OperateResult<byte[]> QuaberelDefineTCP_GW_TO_MS(byte[] defineCommand) {

            // Sends the bytes as given, with no CRC appended, unlike the RTU and raw-socket
            // senders.
            return m_ModbusTcp.ReadFromCoreServer(defineCommand);
        }

        // Customized command send/receive
        public byte[] DauddinDefineTCPClient(byte[] defineCommand) {

            byte[] req = SoftCRC16.CRC16(defineCommand);
            // Needs GenConnCtxByTCPClient to have been called first, because GetStream throws when
            // the client is not connected.
            NetworkStream stream = m_TcpClient.GetStream();

            defineCommand = SoftCRC16.CRC16(defineCommand);

            stream.Write(defineCommand, 0, defineCommand.Length);

            // Get Server Response
            req = new byte[256];
            // Read returns with whatever bytes are available. Its count is not kept, so the caller
            // receives all 256 bytes with zeros after the reply.
            stream.Read(req, 0, req.Length);

            return req;

        }

        public void DauddinDefineTCPClientNoResponse(byte[] defineCommand) {
            // Works like DauddinDefineTCPClient but returns right after the write, leaving any
            // reply unread on the socket.
            byte[] req = SoftCRC16.CRC16(defineCommand);
            NetworkStream stream = m_TcpClient.GetStream();

            defineCommand = SoftCRC16.CRC16(defineCommand);

            stream.Write(defineCommand, 0, defineCommand.Length);
        }


        public string DauddinDefineTCP_GW_TO_MS1(byte[] defineCommand) {

            OperateResult<byte[]> brResult = m_ModbusTcp.ReadFromCoreServer(defineCommand);
            return SoftBasic.ByteToHexString(brResult.Content);
        }

        // Write Register
        public OperateResult TcpWrite(string strAddress, ushort value) {
            // Wraps the single value in a one-element array so it goes through the same
            // multi-register write as the array overloads.
            ushort[] uwValue = new ushort[] { value };
            return m_ModbusTcp.Write(strAddress, uwValue);
        }

        public OperateResult TcpWrite(string strAddress, ushort[] value) {
            return m_ModbusTcp.Write(strAddress, value);
        }

        public OperateResult TcpWrite(string strAddress, int[] value) {
            return m_ModbusTcp.Write(strAddress, value);
        }

        public OperateResult Write(string strAddress, bool[] value) {
            return m_ModbusRtu.Write(strAddress, value);
        }

        public OperateResult<ushort> ReadUInt16(string strAddress) {
            return m_ModbusRtu.ReadUInt16(strAddress);
        } 
        public OperateResult<ushort[]> ReadUInt16(string strAddress, ushort Length)
        {
            return m_ModbusRtu.ReadUInt16(strAddress, Length);
        }


        public OperateResult Write(string strAddress, ushort value) {
            ushort[] uwValue = new ushort[] { value };
            return m_ModbusRtu.Write(strAddress, uwValue);
        }

        public OperateResult Write(string strAddress, ushort[] values) {
            return m_ModbusRtu.Write(strAddress, values);
        }

        /// <summary>
        /// Failures are only logged to the console; the caller receives Content either way and has
        /// no success flag to check.
        /// </summary>
        public bool ReadCoil(ushort offset) {

            string strAddress = Convert.ToString(offset);
            OperateResult<bool> brResult = ReadCoil(strAddress);
            if (!brResult.IsSuccess) {
                Console.WriteLine(brResult.Message);
            }
            return brResult.Content;

        }

        /// <summary>
        /// If a failed read carries no content, a zero-filled array of Length is returned, so
        /// callers can index the result without a null check.
        /// </summary>
        public bool[] ReadCoil(ushort offset, ushort Length) {

            string strAddress = Convert.ToString(offset);
            OperateResult<bool[]> brResult = ReadCoil(strAddress, Length);
            if (!brResult.IsSuccess) {
                Console.WriteLine(brResult.Message);

                if (brResult.Content == null) {
                    brResult.Content = new bool[Length];
                }
            }
            return brResult.Content;

        }

        public bool ReadDiscrete(ushort offset) {

            string strAddress = Convert.ToString(offset);
            OperateResult<bool> brResult = ReadDiscrete(strAddress);
            if (!brResult.IsSuccess) {
                Console.WriteLine(brResult.Message);
            }
            return brResult.Content;
        }

        public bool[] ReadDiscrete(ushort offset, ushort Length) {

            string strAddress = Convert.ToString(offset);
            OperateResult<bool[]> brResult = ReadDiscrete(strAddress, Length);
            if (!brResult.IsSuccess) {
                Console.WriteLine(brResult.Message);
                if (brResult.Content == null) {
                    brResult.Content = new bool[Length];
                }
            }
            return brResult.Content;
        }

        /// <summary>
        /// Example with IsRegisterReverse set: a read of 0x1234 becomes (0x1234 &lt;&lt; 8 | 0x1234
        /// &gt;&gt; 8) = 0x123412, which the cast to ushort turns into 0x3412.
        /// </summary>
        public ushort ReadRegister(string strHexAddress, ushort offset) {

            string strAddress = Convert.ToString(ushort.Parse(strHexAddress, System.Globalization.NumberStyles.HexNumber) + (int)offset);
            OperateResult<ushort> brResult = ReadUInt16(strAddress);

            if (!brResult.IsSuccess) {
                Console.WriteLine(brResult.Message);
            } else {
                if (IsRegisterReverse) {
                    brResult.Content = (ushort)(brResult.Content << 8 | brResult.Content >> 8);
                }

            }
            return brResult.Content;

        }

        /// <summary>
        /// Applies the same address and byte-swap rules as the single-register overload to every
        /// element. A failed read with no content yields Length zeros, which are not swapped.
        /// </summary>
        public ushort[] ReadRegister(string strHexAddress, ushort offset, ushort Length) {

            string strAddress = Convert.ToString(ushort.Parse(strHexAddress, System.Globalization.NumberStyles.HexNumber) + (int)offset);
            OperateResult<ushort[]> brResult = ReadUInt16(strAddress, Length);
            if (!brResult.IsSuccess) {
                Console.WriteLine(brResult.Message);

                if (brResult.Content == null) {
                    brResult.Content = new ushort[Length];
                }
            } else {
                if (IsRegisterReverse) {
                    for (ulong i = 0; i < (ulong)brResult.Content.Length; i++) {
                        brResult.Content[i] = (ushort)(brResult.Content[i] << 8 | brResult.Content[i] >> 8);
                    }
                }
            }
            return brResult.Content;
        }

        /// <summary>
        /// Failures are written to the console, not returned.
        /// </summary>
        public void WriteCoil(ushort offset, bool value) {

            string strAddress = Convert.ToString(offset);
            OperateResult brResult = Write(strAddress, value);
            if (!brResult.IsSuccess) {
                Console.WriteLine(brResult.Message);
            }
        }

        public void WriteCoil(ushort offset, bool[] value) {

            string strAddress = Convert.ToString(offset);
            OperateResult brResult = Write(strAddress, value);

            if (!brResult.IsSuccess) {
                Console.WriteLine(brResult.Message);
            }
        }

        /// <summary>
        /// Applies the same swap as ReadRegister before writing, so the two undo each other.
        /// </summary>
        public void WriteRegister(string strHexAddress, ushort offset, ushort value) {
            string strAddress = Convert.ToString(ushort.Parse(strHexAddress, System.Globalization.NumberStyles.HexNumber) + offset);

            if (IsRegisterReverse) {
                value = (ushort)(value << 8 | value >> 8);
            }
            OperateResult brResult = Write(strAddress, value);
            if (!brResult.IsSuccess) {
                Console.WriteLine(brResult.Message);
            }
        }

        /// <summary>
        /// The swap is done in place on the caller's array, so after the call that array holds the
        /// byte-swapped values.
        /// </summary>
        public void WriteRegister(string strHexAddress, ushort offset, ushort[] value) {

            string strAddress = Convert.ToString(ushort.Parse(strHexAddress, System.Globalization.NumberStyles.HexNumber) + offset);

            if (IsRegisterReverse) {
                for (int i = 0; i < value.Length; i++) {
                    value[i] = (ushort)(value[i] << 8 | value[i] >> 8);
                }
            }

            OperateResult brResult = Write(strAddress, value);
            if (!brResult.IsSuccess) {
                Console.WriteLine(brResult.Message);
            }
        }


    }

}
