/*
 * Builds Modbus TCP style request frames by hand for modules reached through a gateway, sends each
 * one through the shared context's QuaberelDefineTCP_GW_TO_MS call, and turns the replies into
 * booleans, strings, numbers, lists or model objects. Every request starts with a six-byte header
 * and a unit id, then function code 3 to read holding registers or 16 to write them, a big-endian
 * start address and register count, and for writes a byte count and big-endian values. Replies are
 * decoded by skipping the first nine bytes, which the code treats as header, unit id, function
 * code and byte count. The only state the methods share is the context passed to the constructor,
 * and each request buffer is local to its call. Some methods retry up to three times with a pause
 * between attempts, while others send once and report the first result.
 */
using Fentavex.idesigner.Models.MSeries;
using HslCommunication;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows;

namespace Fentavex.idesigner.FENTAVEXLib.MSeries
{
    /// <summary>
    /// No method here takes a lock, and all calls go through the one context field. Concurrent
    /// callers therefore share that context exactly as it is.
    /// </summary>
    public class M_GW_TO_SLAVES_General
    {
        /// <summary>
        /// Pause in milliseconds that Thread.Sleep waits between retry attempts. It is not a reply
        /// timeout: how long a reply is awaited is decided inside the context call.
        /// </summary>
        protected const int Timeout = 100;
        /// <summary>
        /// The only shared state, set once by the constructor and used by every method to send
        /// frames. The code never checks it for null.
        /// </summary>
        ModbusRTUCtx m_Modbus = null;
        /// <summary>
        /// Stores the context as given. A null argument is kept, and then fails with a
        /// NullReferenceException on the first send.
        /// </summary>
        public M_GW_TO_SLAVES_General(ModbusRTUCtx modbus) //construct
        {
            m_Modbus = modbus;
        }

        /// <summary>
        /// Writes the channel 1 serial settings from the model to the addressed slave as two
        /// registers and reports whether any of three attempts got a reply with register data.
        /// </summary>
        public bool GW_TO_SLAVES_WriteSlaveBuadRateAndMode(MSeriesGatewayPlus_Model mSeriesGatewayPlus_Model, byte slaveID)
        {
            Byte[] data = new byte[17];
            int offset = 0;
            Byte baudrate = 0;
            Byte Parity = 0;
            // Maps the baud text to a code from 0 to 10, so "9600" gives 3. Any text not listed
            // leaves the code at 0, which is the same code as "1200".
            switch (mSeriesGatewayPlus_Model.CH1BaudRate)
            {
                case "1200": baudrate = 0; break;
                case "2400": baudrate = 1; break;
                case "4800": baudrate = 2; break;
                case "9600": baudrate = 3; break;
                case "14400": baudrate = 4; break;
                case "19200": baudrate = 5; break;
                case "38400": baudrate = 6; break;
                case "57600": baudrate = 7; break;
                case "115200": baudrate = 8; break;
                case "230400": baudrate = 9; break;
                case "1572000": baudrate = 10; break;
            }

            // Only four parity, data-bit and stop-bit combinations are recognised, giving codes 0
            // to 3; for example Even, 8 and 1 gives 2. Any other combination keeps the initial 0,
            // the same as None, 8 and 2, because each later test overwrites only on a match.
            if (mSeriesGatewayPlus_Model.CH1Parity == "None" && mSeriesGatewayPlus_Model.CH1DataBits == "8" && mSeriesGatewayPlus_Model.CH1StopBits == "2") Parity = 0;
            if (mSeriesGatewayPlus_Model.CH1Parity == "None" && mSeriesGatewayPlus_Model.CH1DataBits == "8" && mSeriesGatewayPlus_Model.CH1StopBits == "1") Parity = 1;
            if (mSeriesGatewayPlus_Model.CH1Parity == "Even" && mSeriesGatewayPlus_Model.CH1DataBits == "8" && mSeriesGatewayPlus_Model.CH1StopBits == "1") Parity = 2;
            if (mSeriesGatewayPlus_Model.CH1Parity == "Odd" && mSeriesGatewayPlus_Model.CH1DataBits == "8" && mSeriesGatewayPlus_Model.CH1StopBits == "1") Parity = 3;

            // Bytes 0 to 5 are the transaction id 0, the protocol id 0 and a two-byte length
            // counting what follows. Here that length is 11: unit id 1, function code 1, address
            // 2, register count 2, byte count 1 and values 4. Together with the six header bytes
            // this fills the 17-byte buffer exactly.
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 11;
            data[offset++] = slaveID;
            data[offset++] = 16;
            // Start address 0x6001 and two registers, so four value bytes follow the byte count.
            data[offset++] = 0x60;
            data[offset++] = 0x01;
            data[offset++] = 0x00;
            data[offset++] = 0x02;
            data[offset++] = 4;
            // Each code goes in the low byte of its register with a zero high byte. The baud code
            // goes into register 0x6001 and the parity code into 0x6002.
            data[offset++] = 0x00;
            data[offset++] = baudrate;
            data[offset++] = 0x00;
            data[offset++] = Parity;



            // The loop sends, and on failure sleeps Timeout before the next try; the increment
            // clause runs the sleep even after the third failure. The worst case is therefore
            // three sends and 300 ms of sleeping before false is returned.
            OperateResult<Byte[]> Ret_resualt = new OperateResult<Byte[]>();
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                // A reply counts as good only if it succeeded and has more than nine bytes,
                // meaning at least one byte beyond the part the code treats as header.
                if (Ret_resualt.IsSuccess && Ret_resualt.Content.Length > 9)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the value 0 to the single register 0x5000 on the given slave, retrying up to
        /// three times. It returns true as soon as a reply longer than nine bytes arrives.
        /// </summary>
        public bool GW_TO_SLAVES_WriteDataProtect(byte slaveID) //設定寫入保護
        {
            Byte[] data = new byte[15];
            int offset = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            // The length of 9 is unit id, function code, two address bytes, two count bytes, the
            // byte count and one two-byte value, which gives a 15-byte frame.
            data[offset++] = 9;
            data[offset++] = slaveID;
            data[offset++] = 16; //設定多暫器寫入
            data[offset++] = 0x50; //Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00; //Word Number
            data[offset++] = 0x01;
            data[offset++] = 0x02; //Byte count
            data[offset++] = 0x00;
            data[offset++] = 0x00;


            OperateResult<Byte[]> Ret_resualt = new OperateResult<Byte[]>();
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Ret_resualt.IsSuccess && Ret_resualt.Content.Length > 9)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same frame layout as the write-protect call, but targets register 0x5001 and
        /// writes the value 1. The two methods differ only in those three bytes.
        /// </summary>
        public bool GW_TO_SLAVES_WriteDataEffective(byte slaveID) //解除寫入保護
        {
            Byte[] data = new byte[15];
            int offset = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 9;
            data[offset++] = slaveID;
            data[offset++] = 16;                //設定多暫器寫入
            data[offset++] = 0x50;              //Reg Number
            data[offset++] = 0x01;              //Reg Number
            data[offset++] = 0x00;              //Word Number
            data[offset++] = 0x01;              //Word Number
            data[offset++] = 0x02;              //Byte count
            data[offset++] = 0x00;
            data[offset++] = 0x01;
            OperateResult<Byte[]> Ret_resualt = new OperateResult<Byte[]>();
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Ret_resualt.IsSuccess && Ret_resualt.Content.Length > 9)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads one register at 0x4000 from the slave with a single attempt and no retry. It
        /// treats any successful reply carrying data as proof that the id answers.
        /// </summary>
        public bool GW_TO_SLAVES_GetSlaveIDAlive(byte slaveID)
        {
            Byte[] data = new byte[12];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;
            data[offset++] = 0x40;     //Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;     //Word Number
            data[offset++] = 0x01;

            OperateResult<Byte[]> Ret_resualt = new OperateResult<Byte[]>();
            Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            // The register value itself is ignored; only the length of the reply decides the
            // result.
            if (Ret_resualt.IsSuccess && Ret_resualt.Content.Length > 9)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes modbusID into register 0x6000 of the module addressed by masterID, so the unit id
        /// on the wire is masterID, not the new id.
        /// </summary>
        public bool GW_TO_SLAVES_WriteSlavesID(byte masterID, byte modbusID)
        {
            Byte[] data = new byte[15];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 9;
            data[offset++] = masterID;
            data[offset++] = 16;     //設定多暫器寫入
            data[offset++] = 0x60;     //Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;     //Word Number
            data[offset++] = 0x01;
            data[offset++] = 0x02;     //Byte count
            data[offset++] = 0x00;     //給定的值
            data[offset++] = modbusID;     //給定的值

            OperateResult<Byte[]> Ret_resualt;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                // Unlike the other retrying writes, this one accepts any successful reply without
                // checking its length.
                if (Ret_resualt.IsSuccess)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads two registers from 0x8000 and returns their four data bytes as ASCII text,
        /// retrying up to three times. After three failed attempts it returns an empty string.
        /// </summary>
        public string GW_TO_SLAVES_GetSeries(byte ID = 0)
        {
            Byte[] data = new byte[12];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = ID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x80;     //Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;     //Word Number
            data[offset++] = 0x02;

            OperateResult<Byte[]> Ret_resualt;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Ret_resualt.IsSuccess && Ret_resualt.Content.Length > 9)
                {
                    int counte = 0;
                    // Bytes from index 9 onward are register data, and the first four are taken in
                    // order. The result is always a four-character string when a reply is
                    // accepted.
                    Byte[] Data = Ret_resualt.Content.RemoveBegin(9);
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    byte[] seriesBytes = new byte[4];
                    for (UInt32 i1 = 0; i1 < 4; i1++)
                    {
                        seriesBytes[i1] = Data[counte++];
                    }
                    // Each byte becomes one character unchanged, so bytes 0x41 0x42 0x43 0x44 read
                    // as "ABCD". Bytes above 0x7F come out as '?' under ASCIIEncoding.
                    return asciiEncoding.GetString(seriesBytes);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the single register 0x8002 and returns it as four uppercase hex digits, retrying
        /// up to three times. This is the same register that the module-type readers further down
        /// use.
        /// </summary>
        public string GW_TO_SLAVES_GetModuleTypeSN(byte ID = 0)
        {
            Byte[] data = new byte[12];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = ID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x80;     //Start _Adress
            data[offset++] = 0x02;
            data[offset++] = 0x00;     //Word Number
            data[offset++] = 0x01;

            OperateResult<Byte[]> Ret_resualt;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Ret_resualt.IsSuccess && Ret_resualt.Content.Length > 9)
                {
                    int counte = 0;
                    Byte[] Data = Ret_resualt.Content.RemoveBegin(9);
                    // The high byte comes first: data bytes 0x04 and 0x10 give 0x0410, which
                    // ToString("X4") prints as "0410" with its leading zero kept.
                    ushort Type = (ushort)(Data[counte++] << 8);
                    Type |= Data[counte++];
                    return Type.ToString("X4");
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads two registers from 0x8003 and joins their parts into a single decimal string,
        /// retrying up to three times.
        /// </summary>
        public string GW_TO_SLAVES_GetModuleSerialNumber(byte ID = 0)
        {
            Byte[] data = new byte[12];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = ID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x80;     //Start _Adress
            data[offset++] = 0x03;
            data[offset++] = 0x00;     //Word Number
            data[offset++] = 0x02;

            OperateResult<Byte[]> Ret_resualt;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Ret_resualt.IsSuccess && Ret_resualt.Content.Length > 9)
                {
                    int counte = 0;
                    Byte[] Data = Ret_resualt.Content.RemoveBegin(9);
                    // The first data byte and the second data byte are single-byte numbers, and
                    // the next two bytes form a big-endian 16-bit ReSequence.
                    ushort ReYear = Data[counte++];
                    ushort ReWeek = Data[counte++];
                    ushort ReSequence = (ushort)(Data[counte++] << 8);
                    ReSequence |= Data[counte++];
                    // The fields are padded to 2, 2 and 5 digits: bytes 7, 12, 0x01, 0x2C give
                    // "07" + "12" + "00300" = "071200300". PadLeft never shortens, so a first byte
                    // of 150 yields three digits and a longer string.
                    return ReYear.ToString().PadLeft(2, '0') + ReWeek.ToString().PadLeft(2, '0') + ReSequence.ToString().PadLeft(5, '0');
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads four registers from 0x8005 but uses only the first four data bytes, and retries up
        /// to three times.
        /// </summary>
        public string GW_TO_SLAVES_GetFirmwareVer(byte SlaveID)
        {
            Byte[] data = new byte[12];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = SlaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x80;     //Start _Adress
            data[offset++] = 0x05;
            data[offset++] = 0x00;     //Word Number
            data[offset++] = 0x04;

            OperateResult<Byte[]> Ret_resualt;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Ret_resualt.IsSuccess && Ret_resualt.Content.Length > 9)
                {
                    int counte = 0;
                    Byte[] Data = Ret_resualt.Content.RemoveBegin(9);
                    // The reply needs more than four data bytes before it is decoded. An accepted
                    // reply that is shorter returns an empty string at once instead of retrying.
                    if (Data.Length > 4)
                    {
                        ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                        Byte[] Version = new byte[7];
                        Version[0] = Data[counte++];
                        Version[1] = 46;
                        Version[2] = Data[counte++];
                        Version[3] = 46;
                        Version[4] = Data[counte++];
                        Version[5] = 46;
                        Version[6] = Data[counte++];
                        return asciiEncoding.GetString(Version);
                    }
                    return string.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the single register 0x8007 and formats its two bytes as "x.y", retrying up to
        /// three times.
        /// </summary>
        public string GW_TO_SLAVES_GetHardwareVer(byte SlaveID)
        {
            Byte[] data = new byte[12];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = SlaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x80;     //Start _Adress
            data[offset++] = 0x07;
            data[offset++] = 0x00;     //Word Number
            data[offset++] = 0x01;

            OperateResult<Byte[]> Ret_resualt;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                // Only IsSuccess is checked here, so the nine-byte skip is applied without first
                // confirming that the reply is longer than nine bytes.
                if (Ret_resualt.IsSuccess)
                {
                    int counte = 0;
                    Byte[] Data = Ret_resualt.Content.RemoveBegin(9);
                    if (Data.Length > 1)
                    {
                        ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                        // The high byte, a '.', then the low byte: data bytes 0x32 0x31 give
                        // "2.1". A reply with fewer than two data bytes returns an empty string
                        // without retrying.
                        Byte[] Version = new byte[3];
                        Version[0] = Data[counte++];
                        Version[1] = 46;
                        Version[2] = Data[counte++];
                        return asciiEncoding.GetString(Version);
                    }
                    return string.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes the four channel offsets from the model to registers 0xD000 to 0xD003 of the
        /// module whose id is held in the model's ModbusID text.
        /// </summary>
        public bool GW_TO_SLAVES_WriteAnalogOffset(MSeriesAnalogPlus_Model mSeriesAnalogPlus_Model)
        {
            Byte[] data = new byte[21];
            int offset = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 15;
            // byte.Parse throws FormatException for text that is not a number and
            // OverflowException above 255. Either exception leaves this method before anything is
            // sent.
            data[offset++] = byte.Parse(mSeriesAnalogPlus_Model.ModbusID);
            data[offset++] = 0x10;//設定多暫器寫入
            // Start address 0xD000 and four registers, so the byte count is 8, the length is 15
            // and the buffer holds 21 bytes.
            data[offset++] = 0xD0;//Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;
            data[offset++] = 4;
            data[offset++] = 8;//Byte count
            // Each offset is split high byte first: an offset of -2 is 0xFFFE on the wire, sent as
            // 0xFF then 0xFE. The & 0xff keeps only the wanted byte after the shift.
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_Offset >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_Offset >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_Offset >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_Offset >> 0) & 0xff);

            // Sent once with no retry. The result reflects only IsSuccess and does not check the
            // length of the reply.
            OperateResult<Byte[]> Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Ret_resualt.IsSuccess)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Identical frame to the overload above, except that the unit id comes from the slaveID
        /// argument and the model's ModbusID text is not read.
        /// </summary>
        public bool GW_TO_SLAVES_WriteAnalogOffset(MSeriesAnalogPlus_Model mSeriesAnalogPlus_Model, byte slaveID)
        {
            Byte[] data = new byte[21];
            int offset = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 15;
            data[offset++] = slaveID;
            data[offset++] = 0x10;//設定多暫器寫入
            data[offset++] = 0xD0;//Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;
            data[offset++] = 4;
            data[offset++] = 8;//Byte count
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_Offset >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_Offset >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_Offset >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_Offset >> 0) & 0xff);

            OperateResult<Byte[]> Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Ret_resualt.IsSuccess)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a lower and an upper limit for each of the four channels to eight registers
        /// starting at 0xF000, using a single attempt.
        /// </summary>
        public bool GW_TO_SLAVES_WriteAnalogLimit(MSeriesAnalogPlus_Model mSeriesAnalogPlus_Model)
        {
            Byte[] data = new byte[29];
            int offset = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            // The length of 23 is the seven fixed bytes plus 16 value bytes, so the frame is 29
            // bytes in total.
            data[offset++] = 23;
            data[offset++] = byte.Parse(mSeriesAnalogPlus_Model.ModbusID);
            data[offset++] = 0x10;//設定多暫器寫入
            data[offset++] = 0xF0;//Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;
            data[offset++] = 8;
            data[offset++] = 16;//Byte count
            // The registers go in the order Ch1 down, Ch1 up, Ch2 down, Ch2 up and so on through
            // Ch4. Each value is big-endian, so a limit of 1000 (0x03E8) is sent as 0x03 0xE8.
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_DownLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_DownLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_UpLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_UpLimit >> 0) & 0xff);

            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_DownLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_DownLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_UpLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_UpLimit >> 0) & 0xff);

            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_DownLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_DownLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_UpLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_UpLimit >> 0) & 0xff);

            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_DownLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_DownLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_UpLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_UpLimit >> 0) & 0xff);
            OperateResult<Byte[]> Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Ret_resualt.IsSuccess)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the same limit frame as above, with the unit id taken from slaveID, but returns
        /// nothing.
        /// </summary>
        public void GW_TO_SLAVES_WriteAnalogLimit(MSeriesAnalogPlus_Model mSeriesAnalogPlus_Model, byte slaveID)
        {
            Byte[] data = new byte[29];
            int offset = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 23;
            data[offset++] = slaveID;
            data[offset++] = 0x10;//設定多暫器寫入
            data[offset++] = 0xF0;//Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;
            data[offset++] = 8;
            data[offset++] = 16;//Byte count
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_DownLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_DownLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_UpLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch1_UpLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_DownLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_DownLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_UpLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch2_UpLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_DownLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_DownLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_UpLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch3_UpLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_DownLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_DownLimit >> 0) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_UpLimit >> 8) & 0xff);
            data[offset++] = (Byte)((mSeriesAnalogPlus_Model.Ch4_UpLimit >> 0) & 0xff);
            // The send result is discarded, so the caller cannot tell whether the write reached
            // the module.
            m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
        }

        /// <summary>
        /// Writes each channel's input range code to the four registers from 0xE000 and retries up
        /// to three times.
        /// </summary>
        public bool GW_TO_SLAVES_WriteAnalogModeType(MSeriesAnalogPlus_Model mSeriesAnalogPlus_Model)
        {
            Byte[] data = new byte[21];
            int offset = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 15;
            data[offset++] = byte.Parse(mSeriesAnalogPlus_Model.ModbusID);
            data[offset++] = 0x10;//設定多暫器寫入
            // Start address 0xE000 with four registers and eight value bytes. Each register has a
            // zero high byte and a range code from 0 to 3 in its low byte.
            data[offset++] = 0xE0;//Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;
            data[offset++] = 4;
            data[offset++] = 8;//Byte count
            // A mode string outside the four listed values sends nothing and returns false.
            data[offset++] = 0x00;
            // Channel text such as "0V…10V" maps to 1, which puts the bytes 0x00 0x01 into the
            // first register. Each check is an exact, case-sensitive string comparison, and the
            // ellipsis is a single character.
            if (mSeriesAnalogPlus_Model.Ch1_AnalogModeType == "-10V…10V")
                data[offset++] = 0x00;
            else if (mSeriesAnalogPlus_Model.Ch1_AnalogModeType == "0V…10V")
                data[offset++] = 0x01;
            else if (mSeriesAnalogPlus_Model.Ch1_AnalogModeType == "0V…5V")
                data[offset++] = 0x02;
            else if (mSeriesAnalogPlus_Model.Ch1_AnalogModeType == "1V…5V")
                data[offset++] = 0x03;
            else
                return false;
            data[offset++] = 0x00;
            if (mSeriesAnalogPlus_Model.Ch2_AnalogModeType == "-10V…10V")
                data[offset++] = 0x00;
            else if (mSeriesAnalogPlus_Model.Ch2_AnalogModeType == "0V…10V")
                data[offset++] = 0x01;
            else if (mSeriesAnalogPlus_Model.Ch2_AnalogModeType == "0V…5V")
                data[offset++] = 0x02;
            else if (mSeriesAnalogPlus_Model.Ch2_AnalogModeType == "1V…5V")
                data[offset++] = 0x03;
            else
                return false;
            data[offset++] = 0x00;
            if (mSeriesAnalogPlus_Model.Ch3_AnalogModeType == "-10V…10V")
                data[offset++] = 0x00;
            else if (mSeriesAnalogPlus_Model.Ch3_AnalogModeType == "0V…10V")
                data[offset++] = 0x01;
            else if (mSeriesAnalogPlus_Model.Ch3_AnalogModeType == "0V…5V")
                data[offset++] = 0x02;
            else if (mSeriesAnalogPlus_Model.Ch3_AnalogModeType == "1V…5V")
                data[offset++] = 0x03;
            else
                return false;
            data[offset++] = 0x00;
            if (mSeriesAnalogPlus_Model.Ch4_AnalogModeType == "-10V…10V")
                data[offset++] = 0x00;
            else if (mSeriesAnalogPlus_Model.Ch4_AnalogModeType == "0V…10V")
                data[offset++] = 0x01;
            else if (mSeriesAnalogPlus_Model.Ch4_AnalogModeType == "0V…5V")
                data[offset++] = 0x02;
            else if (mSeriesAnalogPlus_Model.Ch4_AnalogModeType == "1V…5V")
                data[offset++] = 0x03;
            else
                return false;

            OperateResult<Byte[]> Ret_resualt;
            // This is only reached once all four channels have matched a known range. Each failed
            // send sleeps Timeout before the next, and false is returned after three failures.
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Ret_resualt.IsSuccess)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For each of slavesCount entries this reads from a 0x70xx address on unit 1 and builds
        /// one model from the reply. The list grows in request order.
        /// </summary>
        public List<MSeriesSimpleSlavePlus_Model> GW_TO_SLAVES_ReadSlavesInfo(int slavesCount)
        {
            List<MSeriesSimpleSlavePlus_Model> mSeriesSimpleSlavePlus_Models = new List<MSeriesSimpleSlavePlus_Model>();
            // A single 12-byte buffer is reused, and every byte is rewritten on each pass because
            // offset restarts at 0.
            Byte[] data = new Byte[12];
            for (int i = 0; i < slavesCount; i++)
            {
                int offset = 0;

                data[offset++] = 0;
                data[offset++] = 0;
                data[offset++] = 0;
                data[offset++] = 0;
                data[offset++] = 0;
                data[offset++] = 6;
                // The unit id is fixed at 1 here and is not taken from any argument.
                data[offset++] = 1;
                data[offset++] = 3;     //讀取
                data[offset++] = 0x70;     //開始位
                // The low address byte is (i + 1) * 2, so passes 0, 1 and 2 read from 0x7002,
                // 0x7004 and 0x7006. Convert.ToByte throws OverflowException once this exceeds
                // 255, which happens from i = 127 onward.
                int Statr_moudle = (i + 1) * 2;
                data[offset++] = Convert.ToByte(Statr_moudle);
                data[offset++] = 0x00;     //Word Number
                // Each request asks for slavesCount * 2 registers, not two, so 3 slaves asks for 6
                // registers each time. Convert.ToByte throws OverflowException when slavesCount is
                // 128 or more.
                int Read_number = slavesCount * 2;
                data[offset++] = Convert.ToByte(Read_number);

                OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (!Read_Recv_resault.IsSuccess)
                {
                    // A failed request ends the whole scan and returns the entries read so far.
                    // With slavesCount of 0 or less the loop never runs and the list comes back
                    // empty.
                    return mSeriesSimpleSlavePlus_Models;
                }
                // Ten bytes are skipped, which is one more than the other readers skip. The first
                // register data byte is therefore dropped before decoding.
                Byte[] D = Read_Recv_resault.Content.RemoveBegin(9 + 1);

                int counte = 0;

                MSeriesSimpleSlavePlus_Model mSeries_Rd_M_data = new MSeriesSimpleSlavePlus_Model();
                // From the remaining bytes, the first one becomes ModbusID and the next two form a
                // big-endian Type. Any further register data in the reply is not used.
                mSeries_Rd_M_data.ModbusID = D[counte++];
                mSeries_Rd_M_data.Type = (ushort)(D[counte++] << 8);
                mSeries_Rd_M_data.Type |= D[counte++];
                mSeriesSimpleSlavePlus_Models.Add(mSeries_Rd_M_data);
            }
            return mSeriesSimpleSlavePlus_Models;

        }
        /// <summary>
        /// Reads the four offsets at 0xD000 with a single attempt. It always returns a new model,
        /// filled in only when the reply is decoded.
        /// </summary>
        public MSeriesAnalogPlus_Model GW_TO_SLAVES_ReadAnalogOffset(byte slaveID)
        {
            MSeriesAnalogPlus_Model mSeriesM_Model = new MSeriesAnalogPlus_Model();

            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;//讀取
            data[offset++] = 0xD0;//開始位
            data[offset++] = 0x00;
            data[offset++] = 0x00;//讀取部數
            data[offset++] = 4;

            // If the request fails, or the reply is nine bytes or shorter, the model is returned
            // with its offset fields as its constructor left them.
            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                if (Read_Recv_resault.Content.Length > 9)
                {
                    int counte = 0;
                    Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                    // The guard checks for at least two data bytes, yet eight bytes are read
                    // below, one big-endian signed 16-bit value per channel.
                    if (D.Length > 1)
                    {
                        mSeriesM_Model.Ch1_Offset = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch1_Offset |= D[counte++];
                        mSeriesM_Model.Ch2_Offset = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch2_Offset |= D[counte++];
                        mSeriesM_Model.Ch3_Offset = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch3_Offset |= D[counte++];
                        mSeriesM_Model.Ch4_Offset = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch4_Offset |= D[counte++];
                    }
                }
            }
            // Callers cannot tell a failed read from a model built from an actual reply, since
            // both come back as a model object.
            return mSeriesM_Model;
        }

        /// <summary>
        /// Reads the eight limit registers at 0xF000 with one attempt and returns a new model,
        /// filled in only on a decoded reply.
        /// </summary>
        public MSeriesAnalogPlus_Model GW_TO_SLAVES_ReadAnalogLimit(byte slaveID)
        {
            MSeriesAnalogPlus_Model mSeriesM_Model = new MSeriesAnalogPlus_Model();

            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;//讀取
            data[offset++] = 0xF0;//開始位
            data[offset++] = 0x00;
            data[offset++] = 0x00;//讀取部數
            data[offset++] = 8;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                if (Read_Recv_resault.Content.Length > 9)
                {
                    int counte = 0;
                    Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                    if (D.Length > 1)
                    {
                        // This follows the same down-then-up order per channel that the limit
                        // writers use. A value with bytes 0xFC 0x18 decodes as (short)0xFC00 |
                        // 0x18 = -1000.
                        mSeriesM_Model.Ch1_DownLimit = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch1_DownLimit |= D[counte++];
                        mSeriesM_Model.Ch1_UpLimit = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch1_UpLimit |= D[counte++];
                        mSeriesM_Model.Ch2_DownLimit = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch2_DownLimit |= D[counte++];
                        mSeriesM_Model.Ch2_UpLimit = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch2_UpLimit |= D[counte++];
                        mSeriesM_Model.Ch3_DownLimit = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch3_DownLimit |= D[counte++];
                        mSeriesM_Model.Ch3_UpLimit = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch3_UpLimit |= D[counte++];
                        mSeriesM_Model.Ch4_DownLimit = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch4_DownLimit |= D[counte++];
                        mSeriesM_Model.Ch4_UpLimit = (short)(D[counte++] << 8);
                        mSeriesM_Model.Ch4_UpLimit |= D[counte++];
                    }
                }
            }
            return mSeriesM_Model;
        }

        /// <summary>
        /// Reads the four range registers at 0xE000 with up to three attempts and turns each code
        /// back into its text. After three failed attempts it returns null.
        /// </summary>
        public MSeriesAnalogPlus_Model GW_TO_SLAVES_ReadAnalogModeType(byte slaveID)
        {
            MSeriesAnalogPlus_Model mSeriesM_Model = new MSeriesAnalogPlus_Model();
            Byte[] data = new Byte[12];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0xE0;     //開始位
            data[offset++] = 0x00;
            data[offset++] = 0x00;     //讀取部數
            data[offset++] = 4;

            OperateResult<Byte[]> Read_Recv_resault;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Read_Recv_resault.IsSuccess)
                {
                    if (Read_Recv_resault.Content.Length > 9)
                    {
                        Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                        // Indexes 1, 3, 5 and 7 are the low bytes of the four registers, where the
                        // write method places the code. The high bytes are not checked.
                        if (D[1] == 0)
                            mSeriesM_Model.Ch1_AnalogModeType = "-10V…10V";
                        else if (D[1] == 1)
                            mSeriesM_Model.Ch1_AnalogModeType = "0V…10V";
                        else if (D[1] == 2)
                            mSeriesM_Model.Ch1_AnalogModeType = "0V…5V";
                        else if (D[1] == 3)
                            mSeriesM_Model.Ch1_AnalogModeType = "1V…5V";

                        if (D[3] == 0)
                            mSeriesM_Model.Ch2_AnalogModeType = "-10V…10V";
                        else if (D[3] == 1)
                            mSeriesM_Model.Ch2_AnalogModeType = "0V…10V";
                        else if (D[3] == 2)
                            mSeriesM_Model.Ch2_AnalogModeType = "0V…5V";
                        else if (D[3] == 3)
                            mSeriesM_Model.Ch2_AnalogModeType = "1V…5V";

                        if (D[5] == 0)
                            mSeriesM_Model.Ch3_AnalogModeType = "-10V…10V";
                        else if (D[5] == 1)
                            mSeriesM_Model.Ch3_AnalogModeType = "0V…10V";
                        else if (D[5] == 2)
                            mSeriesM_Model.Ch3_AnalogModeType = "0V…5V";
                        else if (D[5] == 3)
                            mSeriesM_Model.Ch3_AnalogModeType = "1V…5V";

                        if (D[7] == 0)
                            mSeriesM_Model.Ch4_AnalogModeType = "-10V…10V";
                        else if (D[7] == 1)
                            mSeriesM_Model.Ch4_AnalogModeType = "0V…10V";
                        else if (D[7] == 2)
                            mSeriesM_Model.Ch4_AnalogModeType = "0V…5V";
                        else if (D[7] == 3)
                            mSeriesM_Model.Ch4_AnalogModeType = "1V…5V";
                        return mSeriesM_Model;
                    }
                }
            }
            // Unlike the other model readers, this one returns null on failure. A reply whose
            // codes fall outside 0 to 3 still returns a model, with those channels left unset.
            return null;
        }

        /// <summary>
        /// Reads register 0x8002 once and returns it as a big-endian 16-bit number. It returns 0
        /// when the request fails or the reply carries no data.
        /// </summary>
        public UInt16 GW_TO_SLAVES_ReadSlaveModuleType(byte slaveID)
        {
            UInt16 ret_ID = 0;
            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x80;     //開始位
            data[offset++] = 0x02;
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x01;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                if (Read_Recv_resault.Content.Length > 9)
                {
                    int counte = 0;
                    Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                    ret_ID = (ushort)(D[counte++] << 8);
                    ret_ID |= D[counte++];
                    return ret_ID;
                }
            }
            // A failed read and a module reporting type 0 both yield 0.
            return 0;
        }

        /// <summary>
        /// Reads the same register 0x8002 once and maps its four-hex-digit form to a fixed model
        /// name string.
        /// </summary>
        public string GW_TO_SLAVES_ReadSlaveModuleTypeName(byte slaveID)
        {
            UInt16 ret_ID = 0;
            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x80;     //開始位
            data[offset++] = 0x02;
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x01;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                if (Read_Recv_resault.Content.Length > 9)
                {
                    int counte = 0;
                    Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                    ret_ID = (ushort)(D[counte++] << 8);
                    ret_ID |= D[counte++];

                    // Each comparison formats ret_ID again; for example data bytes 0x04 and 0x10
                    // give "0410", which matches one entry. Any code missing from this table
                    // produces an empty string.
                    if (ret_ID.ToString("X4") == "0100")
                        return "GFMS-RM01N";
                    if (ret_ID.ToString("X4") == "0200")
                        return "GFMS-RM01S";

                    if (ret_ID.ToString("X4") == "0104")
                        return "GFGW-RM01N";
                    if (ret_ID.ToString("X4") == "0101")
                        return "GFGW-RM02N";

                    if (ret_ID.ToString("X4") == "0201")
                        return "GFDI-RM01N";
                    if (ret_ID.ToString("X4") == "0202")
                        return "GFDI-RM02N";

                    if (ret_ID.ToString("X4") == "0301")
                    {
                        return "GFDO-RM01N";
                    }
                    if (ret_ID.ToString("X4") == "0302")
                    {
                        return "GFDO-RM02N";
                    }
                    if (ret_ID.ToString("X4") == "0401")
                        return "GFAR-RM02";
                    if (ret_ID.ToString("X4") == "0402")
                        return "GFAR-RM02S";
                    if (ret_ID.ToString("X4") == "0410")
                        return "GFAR-RM10";
                    if (ret_ID.ToString("X4") == "0420")
                        return "GFAR-RM20";
                    if (ret_ID.ToString("X4") == "0403")
                        return "GFAR-RM01";
                    if (ret_ID.ToString("X4") == "0404")
                        return "GFAR-RM01S";

                    if (ret_ID.ToString("X4") == "0511")
                        return "GFAI-RM10";
                    if (ret_ID.ToString("X4") == "0512")
                        return "GFAI-RM11";
                    if (ret_ID.ToString("X4") == "0521")
                        return "GFAI-RM20";
                    if (ret_ID.ToString("X4") == "0522")
                        return "GFAI-RM21";

                    if (ret_ID.ToString("X4") == "0611")
                        return "GFAO-RM10";
                    if (ret_ID.ToString("X4") == "0612")
                        return "GFAO-RM11";
                    if (ret_ID.ToString("X4") == "0621")
                        return "GFAO-RM20";
                    if (ret_ID.ToString("X4") == "0622")
                        return "GFAO-RM21";

                    if (ret_ID.ToString("X4") == "0710")
                        return "GFAX-RM10";
                    if (ret_ID.ToString("X4") == "0711")
                        return "GFAX-RM11";
                    if (ret_ID.ToString("X4") == "0720")
                        return "GFAX-RM20";
                    if (ret_ID.ToString("X4") == "0721")
                        return "GFAX-RM21";
                }
            }
            // Reached for a failed request, a reply without data, or a code that is not listed, so
            // all three cases return the same empty string.
            return "";
        }

        /// <summary>
        /// Reads the same four ASCII bytes from 0x8000 as GetSeries, but sends only once. It also
        /// requires an explicit slave id.
        /// </summary>
        public string GW_TO_SLAVES_ReadSeries(byte slaveID)
        {
            Byte[] data = new Byte[12];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x80;     //Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;     //Word Number
            data[offset++] = 0x02;

            OperateResult<Byte[]> Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Ret_resualt.IsSuccess)
            {
                if (Ret_resualt.Content.Length > 9)
                {
                    int counte = 0;
                    Byte[] Data = Ret_resualt.Content.RemoveBegin(9);
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    byte[] dsf = new byte[4];
                    for (UInt32 i1 = 0; i1 < 4; i1++)
                    {
                        dsf[i1] = Data[counte++];
                    }
                    return asciiEncoding.GetString(dsf);
                }
            }
            else
                return "";
            // Reached only when the request succeeded but the reply had no data bytes. Both that
            // case and a failed request return an empty string.
            return "";
        }

        /// <summary>
        /// Reads register 0x8002 once and returns four hex digits, the same decoding as
        /// GetModuleTypeSN but without a retry or a length check.
        /// </summary>
        public string GW_TO_SLAVES_ReadModuleSN(byte slaveID)
        {
            Byte[] data = new Byte[12];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x80;     //Start _Adress
            data[offset++] = 0x02;
            data[offset++] = 0x00;     //Word Number
            data[offset++] = 0x01;

            OperateResult<Byte[]> Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Ret_resualt.IsSuccess)
            {
                // Decoding starts right after IsSuccess, with no check that the reply holds at
                // least two data bytes.
                int counte = 0;
                Byte[] Data = Ret_resualt.Content.RemoveBegin(9);
                ushort Type = (ushort)(Data[counte++] << 8);
                Type |= Data[counte++];
                return Type.ToString("X4");
            }
            else
                return "";
        }

        /// <summary>
        /// Sends a single read of the two registers at 0x8003 and formats the result exactly as
        /// GetModuleSerialNumber does, for example "071200300". A failed request returns an empty
        /// string.
        /// </summary>
        public string GW_TO_SLAVES_ReadModuleYearWeekSN(byte slaveID)
        {
            Byte[] data = new Byte[12];
            int offset = 0;
            //SET
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x80;     //Start _Adress
            data[offset++] = 0x03;
            data[offset++] = 0x00;     //Word Number
            data[offset++] = 0x02;

            OperateResult<Byte[]> Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Ret_resualt.IsSuccess)
            {
                int counte = 0;
                Byte[] Data = Ret_resualt.Content.RemoveBegin(9);
                ushort ReYear = Data[counte++];
                ushort ReWeek = Data[counte++];
                ushort ReSequence = (ushort)(Data[counte++] << 8);
                ReSequence |= Data[counte++];
                return ReYear.ToString().PadLeft(2, '0') + ReWeek.ToString().PadLeft(2, '0') + ReSequence.ToString().PadLeft(5, '0');
            }
            else
                return "";
        }

        /// <summary>
        /// Reads one register at any caller-given address and returns it as an unsigned 16-bit
        /// value, or 0 when the request fails.
        /// </summary>
        public UInt16 GW_TO_SLAVES_ReadDIAIOnlineDebug(byte masterID, UInt16 startAddress)
        {
            UInt16 ret_ID = 0;
            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = masterID;
            data[offset++] = 3;     //讀取
            // The address is split high byte first, so 0xA002 is sent as 0xA0 then 0x02.
            data[offset++] = (Byte)((startAddress >> 8) & 0xff);     //開始位
            data[offset++] = (Byte)((startAddress >> 0) & 0xff);     //開始位
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x01;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                int counte = 0;
                Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                ret_ID = (ushort)(D[counte++] << 8);
                ret_ID |= D[counte++];
                return ret_ID;
            }
            else
                return ret_ID;
        }

        /// <summary>
        /// Reads the single register 0x1000 once and returns its raw 16-bit value. It returns 0 on
        /// failure, which looks the same as an all-zero register.
        /// </summary>
        public ushort GW_TO_SLAVES_ReadDIOnlineDebug(byte masterID)
        {
            UInt16 ret_ID = 0;
            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = masterID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x10;     //開始位
            data[offset++] = 0x00;     //開始位
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x01;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                int counte = 0;
                Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                ret_ID = (ushort)(D[counte++] << 8);
                ret_ID |= D[counte++];
                return ret_ID;
            }
            else
                return ret_ID;
        }

        /// <summary>
        /// Reads register 0x1000 once and expands its 16 bits into a list of "0" and "1" strings.
        /// It returns null on failure.
        /// </summary>
        public List<string> GW_TO_SLAVES_ReadDIOnlineDebug_Plus(byte SlaveID)
        {

            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = SlaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x10;     //開始位
            data[offset++] = 0x00;     //開始位
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x01;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                try
                {
                    // Decoding starts at index 1, the low data byte, and moves back to index 0 for
                    // the second group of eight.
                    int counte = 1;
                    Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                    int LValue = 0;
                    List<string> DI_VALUE = new List<string>();

                    for (int i = 0; i < 2; i++)
                    {
                        for (int LCount = 0; LCount < 8; LCount++)
                        {
                            // Bits are taken least significant first, so data bytes 0x01 0x80 give
                            // seven "0" then "1" from 0x80, followed by "1" then seven "0" from
                            // 0x01. List entries 0 to 7 are therefore bits 0 to 7 of the low byte.
                            LValue = (D[counte] >> LCount) & 0x01;
                            DI_VALUE.Add(LValue.ToString());
                        }
                        counte--;
                    }
                    return DI_VALUE;
                }
                catch
                {
                    // Any exception while decoding, such as a reply with fewer than two data
                    // bytes, returns null, the same as a failed request.
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads eight registers from 0x1000 once and returns four unsigned 32-bit values, each
        /// built from two registers with the high word first.
        /// </summary>
        public List<uint> GW_TO_SLAVES_ReadCounterOnlineDebug_Plus(byte SlaveID)
        {

            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = SlaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0x10;     //開始位
            data[offset++] = 0x00;     //開始位
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x08;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                try
                {
                    int counte = 0;
                    Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                    List<uint> _Counter_VALUE = new List<uint>();

                    for (int LCount = 0; LCount < 4; LCount++)
                    {
                        UInt32 LValue = 0;

                        // The four bytes are placed from most to least significant: 0x00 0x01 0x00
                        // 0x02 gives 65536 + 2 = 65538.
                        LValue += (uint)(D[counte++] << 24);
                        LValue += (uint)(D[counte++] << 16);
                        LValue += (uint)(D[counte++] << 8);
                        LValue += (uint)D[counte++];
                        _Counter_VALUE.Add(LValue);
                    }
                    return _Counter_VALUE;
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads four registers from 0xA000 once and returns them as signed 16-bit values. It
        /// returns null on failure or on a decoding exception.
        /// </summary>
        public List<short> GW_TO_SLAVES_ReadAIOnlineDebug_Plus(byte masterID)
        {
            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = masterID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0xA0;     //開始位
            data[offset++] = 0x00;     //開始位
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x04;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                try
                {
                    int counte = 0;
                    Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                    List<short> AI_VALUE = new List<short>();

                    for (int i = 0; i < 4; i++)
                    {
                        short LValue = 0;
                        // The high byte is shifted and cast to short before the low byte is added:
                        // 0xFF 0x9C gives (short)0xFF00 = -256, plus 156, which is -100.
                        LValue = (short)(D[counte++] << 8);
                        LValue += (short)D[counte++];
                        AI_VALUE.Add(LValue);
                    }
                    return AI_VALUE;
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the next four registers, 0xA004 to 0xA007, once, and decodes them exactly as the
        /// method above does.
        /// </summary>
        public List<short> GW_TO_SLAVES_ReadAIOnlineDebug2_Plus(byte masterID)
        {
            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = masterID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0xA0;     //開始位
            data[offset++] = 0x04;     //開始位
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x04;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                try
                {
                    int counte = 0;
                    Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                    List<short> AI_VALUE = new List<short>();

                    for (int i = 0; i < 4; i++)
                    {
                        short LValue = 0;
                        LValue = (short)(D[counte++] << 8);
                        LValue += (short)D[counte++];
                        AI_VALUE.Add(LValue);
                    }
                    return AI_VALUE;
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads two registers from 0xA000 and returns them as two signed 16-bit values, with up to
        /// three attempts.
        /// </summary>
        public List<short> GW_TO_SLAVES_ReadAXOnlineDebug_Plus(byte SlaveID)
        {
            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = SlaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0xA0;     //開始位
            data[offset++] = 0x00;     //開始位
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x02;

            OperateResult<Byte[]> Read_Recv_resault;
            // The pause sits in the else branch, so it only follows a failed send. A decoding
            // exception returns null at once instead of retrying.
            for (int i = 0; i < 3; i++)
            {
                Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Read_Recv_resault.IsSuccess)
                {
                    try
                    {
                        int counte = 0;
                        Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                        List<short> AO_VALUE = new List<short>();

                        for (int LCount = 0; LCount < 2; LCount++)
                        {
                            short LValue = 0;
                            LValue = (short)(D[counte++] << 8);
                            LValue += (short)D[counte++];
                            AO_VALUE.Add(LValue);
                        }
                        return AO_VALUE;
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                {
                    // This runs after the third failure as well, before null is returned.
                    Thread.Sleep(Timeout);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads two registers from 0xA002, the pair that follows the method above, and decodes
        /// them the same way.
        /// </summary>
        public List<short> GW_TO_SLAVES_ReadAXOnlineDebug2_Plus(byte SlaveID)
        {
            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = SlaveID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0xA0;     //開始位
            data[offset++] = 0x02;     //開始位
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x02;

            OperateResult<Byte[]> Read_Recv_resault;
            // The retry loop has no pause, so all three sends happen back to back.
            for (int i = 0; i < 3; i++)
            {
                Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Read_Recv_resault.IsSuccess)
                {
                    try
                    {
                        int counte = 0;
                        Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                        List<short> AO_VALUE = new List<short>();

                        for (int LCount = 0; LCount < 2; LCount++)
                        {
                            short LValue = 0;
                            LValue = (short)(D[counte++] << 8);
                            LValue += (short)D[counte++];
                            AO_VALUE.Add(LValue);
                        }
                        return AO_VALUE;
                    }
                    catch
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads one register at 0xA0 followed by the channel byte and returns it as a signed
        /// 16-bit value, or 0 on failure.
        /// </summary>
        public short GW_TO_SLAVES_ReadAIOnlineDebug(byte masterID, Byte channel)
        {
            Int16 ret = 0;
            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = masterID;
            data[offset++] = 3;     //讀取
            data[offset++] = 0xA0;     //開始位
            // The channel becomes the low address byte, so channel 3 reads 0xA003. Channels above
            // 255 cannot be expressed here.
            data[offset++] = channel;     //開始位
            data[offset++] = 0x00;     //長度
            data[offset++] = 0x01;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                int counte = 0;
                Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                ret = (short)(D[counte++] << 8);
                ret |= D[counte++];
                return ret;
            }
            else
                return ret;
        }

        /// <summary>
        /// Writes one 16-bit value to any caller-given register, sending high byte first, for
        /// example 0x1234 as 0x12 then 0x34.
        /// </summary>
        public void GW_TO_SLAVES_WriteDOAOOnlineDebug(byte masterID, UInt16 startAddress, UInt16 data)
        {
            Byte[] Writedate = new Byte[15];
            int offset = 0;

            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 9;
            Writedate[offset++] = masterID;
            Writedate[offset++] = 16;     //多暫器寫入
            Writedate[offset++] = (Byte)((startAddress >> 8) & 0xff);     //開始位
            Writedate[offset++] = (Byte)((startAddress >> 0) & 0xff);     //開始位
            Writedate[offset++] = 0x00;     //長度
            Writedate[offset++] = 0x01;
            Writedate[offset++] = 0x02;
            Writedate[offset++] = (Byte)((data >> 8) & 0xff);
            Writedate[offset++] = (Byte)((data >> 0) & 0xff);

            // Sent once, and the result is stored but never read, so the method cannot report a
            // failure.
            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(Writedate);

        }

        /// <summary>
        /// Writes one 16-bit value to register 0x2000 on the addressed module. It retries up to
        /// three times and returns true on the first successful reply.
        /// </summary>
        public bool GW_TO_SLAVES_WriteDOOnlineDebug(byte masterID, UInt16 data)
        {
            Byte[] Writedate = new Byte[15];
            int offset = 0;

            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 9;
            Writedate[offset++] = masterID;
            Writedate[offset++] = 16;     //多暫器寫入
            Writedate[offset++] = 0x20;     //開始位
            Writedate[offset++] = 0x00;     //開始位
            Writedate[offset++] = 0x00;     //長度
            Writedate[offset++] = 0x01;
            Writedate[offset++] = 0x02;
            Writedate[offset++] = (Byte)((data >> 8) & 0xff);
            Writedate[offset++] = (Byte)((data >> 0) & 0xff);

            OperateResult<Byte[]> Read_Recv_resault;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(Writedate);
                if (Read_Recv_resault.IsSuccess)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes a signed value to register 0xB0 followed by the channel byte, retrying up to
        /// three times. Only IsSuccess is checked, not the reply length.
        /// </summary>
        public bool GW_TO_SLAVES_WriteAOOnlineDebug(byte masterID, byte channel, short data)
        {
            Byte[] Writedate = new Byte[15];
            int offset = 0;

            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 0;
            Writedate[offset++] = 9;
            Writedate[offset++] = masterID;
            Writedate[offset++] = 16;     //多暫器寫入
            Writedate[offset++] = 0xB0;     //開始位
            Writedate[offset++] = channel;     //開始位
            Writedate[offset++] = 0x00;     //長度
            Writedate[offset++] = 0x01;
            Writedate[offset++] = 0x02;
            // A negative value is sent in two's complement: -1 goes out as 0xFF 0xFF and -100 as
            // 0xFF 0x9C.
            Writedate[offset++] = (Byte)((data >> 8) & 0xff);
            Writedate[offset++] = (Byte)((data >> 0) & 0xff);

            OperateResult<Byte[]> Read_Recv_resault;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(Writedate);
                if (Read_Recv_resault.IsSuccess)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads four offsets from 0xD000 with one attempt, decoded the same way as the analog
        /// offsets. It returns a new model whether or not the read works.
        /// </summary>
        public MSeriesRTDPlus_Model GW_TO_SLAVES_ReadRTDOffset(byte slaveID)
        {
            MSeriesRTDPlus_Model mSeriesRTD_Plus_Model = new MSeriesRTDPlus_Model();

            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;//讀取
            data[offset++] = 0xD0;//開始位
            data[offset++] = 0x00;
            data[offset++] = 0x00;//讀取部數
            data[offset++] = 4;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                int counte = 0;
                Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                if (D.Length > 1)
                {
                    mSeriesRTD_Plus_Model.Ch1_Offset = (short)(D[counte++] << 8);
                    mSeriesRTD_Plus_Model.Ch1_Offset |= D[counte++];
                    mSeriesRTD_Plus_Model.Ch2_Offset = (short)(D[counte++] << 8);
                    mSeriesRTD_Plus_Model.Ch2_Offset |= D[counte++];
                    mSeriesRTD_Plus_Model.Ch3_Offset = (short)(D[counte++] << 8);
                    mSeriesRTD_Plus_Model.Ch3_Offset |= D[counte++];
                    mSeriesRTD_Plus_Model.Ch4_Offset = (short)(D[counte++] << 8);
                    mSeriesRTD_Plus_Model.Ch4_Offset |= D[counte++];
                }
            }
            return mSeriesRTD_Plus_Model;
        }

        /// <summary>
        /// Reads four registers from 0xF000 once, but decodes only the first four data bytes into
        /// the model.
        /// </summary>
        public MSeriesRTDPlus_Model GW_TO_SLAVES_ReadRTDParam(byte slaveID)
        {
            MSeriesRTDPlus_Model mSeriesRTD_Plus_Model = new MSeriesRTDPlus_Model();

            Byte[] data = new Byte[12];
            int offset = 0;

            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 6;
            data[offset++] = slaveID;
            data[offset++] = 3;//讀取
            data[offset++] = 0xF0;//開始位
            data[offset++] = 0x00;
            data[offset++] = 0x00;//讀取部數
            data[offset++] = 4;

            OperateResult<Byte[]> Read_Recv_resault = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
            if (Read_Recv_resault.IsSuccess)
            {
                int counte = 0;
                Byte[] D = Read_Recv_resault.Content.RemoveBegin(9);
                if (D.Length > 1)
                {
                    // ResistanceMode is the first register, big-endian. WiringMode and
                    // TemperatureUnit are the high and low bytes of the second register.
                    mSeriesRTD_Plus_Model.ResistanceMode = (short)(D[counte++] << 8);
                    mSeriesRTD_Plus_Model.ResistanceMode |= D[counte++];
                    mSeriesRTD_Plus_Model.WiringMode = D[counte++];
                    mSeriesRTD_Plus_Model.TemperatureUnit = D[counte++];
                }
            }
            return mSeriesRTD_Plus_Model;
        }

        /// <summary>
        /// Writes the four RTD offsets to 0xD000 to 0xD003 in the same layout as the analog offset
        /// writer. It retries up to three times and returns true on the first successful reply.
        /// </summary>
        public bool GW_TO_SLAVES_WriteRTDOffset(MSeriesRTDPlus_Model rTDPlus_Model)
        {
            Byte[] data = new byte[21];
            int offset = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 15;
            data[offset++] = byte.Parse(rTDPlus_Model.ModbusID);
            data[offset++] = 0x10;//設定多暫器寫入
            data[offset++] = 0xD0;//Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;
            data[offset++] = 4;
            data[offset++] = 8;//Byte count
            data[offset++] = (Byte)((rTDPlus_Model.Ch1_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.Ch1_Offset >> 0) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.Ch2_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.Ch2_Offset >> 0) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.Ch3_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.Ch3_Offset >> 0) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.Ch4_Offset >> 8) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.Ch4_Offset >> 0) & 0xff);

            OperateResult<Byte[]> Ret_resualt;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Ret_resualt.IsSuccess)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes eight registers from 0xF000, retrying up to three times. Its unit id comes from
        /// byte.Parse of ModbusID, which throws before anything is sent if the text is not a byte
        /// value.
        /// </summary>
        public bool GW_TO_SLAVES_WriteRTDParam(MSeriesRTDPlus_Model rTDPlus_Model)
        {
            Byte[] data = new byte[29];
            int offset = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 0;
            data[offset++] = 23;
            data[offset++] = byte.Parse(rTDPlus_Model.ModbusID);
            data[offset++] = 0x10;//設定多暫器寫入
            data[offset++] = 0xF0;//Start _Adress
            data[offset++] = 0x00;
            data[offset++] = 0x00;
            data[offset++] = 8;
            data[offset++] = 16;//Byte count
            // The same four bytes, ResistanceMode high and low then WiringMode then
            // TemperatureUnit, are repeated four times to fill 16 value bytes. ReadRTDParam reads
            // back only the first of these groups.
            data[offset++] = (Byte)((rTDPlus_Model.ResistanceMode >> 8) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.ResistanceMode >> 0) & 0xff);
            data[offset++] = (Byte)(rTDPlus_Model.WiringMode);
            data[offset++] = (Byte)(rTDPlus_Model.TemperatureUnit);
            data[offset++] = (Byte)((rTDPlus_Model.ResistanceMode >> 8) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.ResistanceMode >> 0) & 0xff);
            data[offset++] = (Byte)(rTDPlus_Model.WiringMode);
            data[offset++] = (Byte)(rTDPlus_Model.TemperatureUnit);

            data[offset++] = (Byte)((rTDPlus_Model.ResistanceMode >> 8) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.ResistanceMode >> 0) & 0xff);
            data[offset++] = (Byte)(rTDPlus_Model.WiringMode);
            data[offset++] = (Byte)(rTDPlus_Model.TemperatureUnit);
            data[offset++] = (Byte)((rTDPlus_Model.ResistanceMode >> 8) & 0xff);
            data[offset++] = (Byte)((rTDPlus_Model.ResistanceMode >> 0) & 0xff);
            data[offset++] = (Byte)(rTDPlus_Model.WiringMode);
            data[offset++] = (Byte)(rTDPlus_Model.TemperatureUnit);

            OperateResult<Byte[]> Ret_resualt;
            for (int i = 0; i < 3; Thread.Sleep(Timeout), i++)
            {
                Ret_resualt = m_Modbus.QuaberelDefineTCP_GW_TO_MS(data);
                if (Ret_resualt.IsSuccess)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
