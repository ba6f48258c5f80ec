/*
 * Talks directly to M-series slave modules over Modbus RTU: single-register online-debug writes of
 * DO/AO values with function 0x10, single-register reads of DI/AI values with function 0x03, a
 * presence poll, a module-type lookup, and reads of communication settings, product information
 * and firmware version. Each method fills a request buffer, hands it to FentavexDefine2 on the
 * ModbusRTUCtx kept by the constructor, and reads reply bytes after the 3-byte header of slave ID,
 * function code and byte count as big-endian register data. The writes return nothing and ignore
 * the result. Most reads make one attempt and fall back to 0, false or an empty string;
 * ReadSlaveAllInfo and SLAVES_GetProductInfo try three times, pausing Timeout milliseconds after
 * each failure, and return null when all fail.
 */
using System;
using System.Text;
using HslCommunication;
using HslCommunication.BasicFramework;
using HslCommunication.Profinet.Omron;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.MSeries;

namespace Fentavex.idesigner.FENTAVEXLib.MSeries
{
    /// <summary>
    /// Builds raw Modbus RTU request frames for M-series slaves and sends each through
    /// FentavexDefine2; every frame is slave ID, function code, then big-endian address and count
    /// fields.
    /// </summary>
    public class M_SLAVES_General
    {
        /// <summary>
        /// Used only as the pause between attempts in ReadSlaveAllInfo and SLAVES_GetProductInfo;
        /// no request in this class is given a timeout value.
        /// </summary>
        protected const int Timeout = 100;//GFMS-RM01N 在 baud rate 為 9600 bps 時，建議 timeout 需大於 100 ms

        #region 建構式
        /// <summary>
        /// 建構式
        /// </summary>
        /// <param name="modbus">MODBUS 物件</param>
        public M_SLAVES_General(ModbusRTUCtx modbus)
        {
            // This context is the class's only state; every method sends through it, and the slave
            // ID comes with each call rather than being stored.
            m_Modbus = modbus;
        }
        #endregion
        #region Private Field

        /// <summary>
        /// modbus 物件
        /// </summary>
        private ModbusRTUCtx m_Modbus = null;

        #endregion
        #region Public Function

        /// <summary>
        /// 寫入DO/AO Port OnlineD
        /// </summary>
        /// <param name="masterID">SlaveID</param>
        /// <param name="startAddress">Address</param>
        /// <param name="data">Data</param>
        public void WriteDOAOOnlineDebug(byte masterID, ushort startAddress, ushort data)
        {
            // Write-multiple-registers request for one register: address high byte first, count
            // 0x0001, byte count 2, then the value high byte first. For slave 1, address 0x2000
            // and value 0x0102 the bytes are 01 10 20 00 00 01 02 01 02.
            byte[] buffer = new byte[9];
            int index = 0;
            //SlaveID
            buffer[index++] = masterID;
            //Function Code
            buffer[index++] = 0x10;
            buffer[index++] = (byte)((startAddress >> 8) & 0xFF);
            buffer[index++] = (byte)(startAddress & 0xFF);
            buffer[index++] = 0x00;
            buffer[index++] = 0x01;
            buffer[index++] = 0x02;
            buffer[index++] = (byte)((data >> 8) & 0xFF);
            buffer[index++] = (byte)(data & 0xFF);
            // The OperateResult is not examined and nothing is returned, so the caller cannot tell
            // whether the slave accepted the write.
            m_Modbus.FentavexDefine2(buffer);
        }

        /// <summary>
        /// 寫入DO Port OnlineD0x20
        /// </summary>
        /// <param name="masterID">SlaveID</param>
        /// <param name="data">Data</param>
        public void WriteDOOnlineDebug(byte masterID, ushort data)
        {
            // Same frame as WriteDOAOOnlineDebug with the address fixed at 0x2000, so
            // WriteDOOnlineDebug(id, v) sends what WriteDOAOOnlineDebug(id, 0x2000, v) does.
            byte[] buffer = new byte[9];
            int index = 0;
            //SlaveID
            buffer[index++] = masterID;
            //Function Code
            buffer[index++] = 0x10;
            buffer[index++] = 0x20;
            buffer[index++] = 0x00;
            buffer[index++] = 0x00;
            buffer[index++] = 0x01;
            buffer[index++] = 0x02;
            buffer[index++] = (byte)((data >> 8) & 0xFF);
            buffer[index++] = (byte)(data & 0xFF);
            m_Modbus.FentavexDefine2(buffer);
        }

        /// <summary>
        /// CM232寫入AO Port OnlineD0xB0
        /// </summary>
        /// <param name="masterID">SlaveID</param>
        /// <param name="channel">Ch</param>
        /// <param name="data">Data</param>
        public void WriteAOOnlineDebug(byte masterID, byte channel, short data)
        {
            // Address is 0xB0 as high byte and the channel as low byte, so channel 3 targets
            // 0xB003. The signed value goes out as its two's-complement bytes: -1 becomes FF FF,
            // -200 becomes FF 38.
            byte[] buffer = new byte[9];
            int index = 0;
            //SlaveID
            buffer[index++] = masterID;
            //Function Code
            buffer[index++] = 0x10;
            buffer[index++] = 0xB0;
            buffer[index++] = channel;
            buffer[index++] = 0x00;
            buffer[index++] = 0x01;
            buffer[index++] = 0x02;
            buffer[index++] = (byte)((data >> 8) & 0xFF);
            buffer[index++] = (byte)(data & 0xFF);
            m_Modbus.FentavexDefine2(buffer);
        }

        /// <summary>
        /// 讀取DI Port OnlineD0x10
        /// </summary>
        /// <param name="masterID">SlaveID</param>
        /// <param name="startAddress">Address</param>
        public ushort ReadDIAIOnlineDebug(byte masterID,ushort startAddress)
        {
            // Read-holding-registers request for one register at startAddress, address high byte
            // first, count 0x0001.
            ushort data = 0;
            byte[] buffer = new byte[6];
            int index = 0;
            //SlaveID
            buffer[index++] = masterID;
            //Function Code
            buffer[index++] = 0x03;
            buffer[index++] = (byte)((startAddress >> 8) & 0xFF);
            buffer[index++] = (byte)(startAddress & 0xFF);
            buffer[index++] = 0x00;
            buffer[index++] = 0x01;
            OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
            if (opResult.IsSuccess)
            {
                int cnt = 0;
                // Drops slave ID, function code and byte count; the next two bytes form the value
                // high byte first, so 0x12, 0x34 give 0x1234.
                byte[] Data = opResult.Content.RemoveBegin(3);
                data = (ushort)(Data[cnt++] << 8);
                data |= (Data[cnt++]);
                return data;
            }
            // A failed call returns 0, the same value a register holding 0 yields, so callers
            // cannot use it to detect a lost reply.
            return data = 0;
        }

        /// <summary>
        /// 讀取DI Port OnlineD0x10
        /// </summary>
        /// <param name="masterID">SlaveID</param>
        public ushort ReadDIOnlineDebug(byte masterID)
        {
            // Same request as ReadDIAIOnlineDebug with the address fixed at 0x1000.
            ushort data = 0;
            byte[] buffer = new byte[6];
            int index = 0;
            //SlaveID
            buffer[index++] = masterID;
            //Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0x10;
            buffer[index++] = 0x00;
            buffer[index++] = 0x00;
            buffer[index++] = 0x01;
            OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
            // Parsed as in ReadDIAIOnlineDebug: value high byte first, 0 when the call fails.
            if (opResult.IsSuccess)
            {
                int cnt = 0;
                byte[] Data = opResult.Content.RemoveBegin(3);
                data = (ushort)(Data[cnt++] << 8);
                data |= (Data[cnt++]);
                return data;
            }
            return data = 0;
        }

        /// <summary>
        /// 讀取AI Port OnlineD0xA0
        /// </summary>
        /// <param name="masterID">SlaveID</param>
        /// <param name="channel">Ch</param>
        public short ReadAIOnlineDebug(byte masterID, byte channel)
        {
            // Address is 0xA0 as high byte and the channel as low byte, so channel 2 reads 0xA002,
            // mirroring the 0xB0 layout of WriteAOOnlineDebug.
            short data = 0;
            byte[] buffer = new byte[6];
            int index = 0;
            //SlaveID
            buffer[index++] = masterID;
            //Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0xA0;
            buffer[index++] = channel;
            buffer[index++] = 0x00;
            buffer[index++] = 0x01;
            OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
            if (opResult.IsSuccess)
            {
                int cnt = 0;
                byte[] Data = opResult.Content.RemoveBegin(3);
                // Casting the shifted high byte to short keeps the sign: 0xFF, 0x38 give 0xFF00 =
                // -256, then OR 0x38 gives -200.
                data = (short)(Data[cnt++] << 8);
                data |= (Data[cnt++]);
                return data;
            }
            return data = 0;
        }

        /// <summary>
        /// 輪詢Slave是否存在
        /// </summary>
        /// <param name="slaveID"></param>
        /// <returns></returns>
        public bool SLAVES_GetSlaveIDAlive(byte slaveID)
        {
            // Reads one register at 0x4000 and ignores its value: any successful reply with at
            // least one byte after the 3-byte header counts as present.
            byte[] buffer = new byte[6];
            int index = 0;
            //SlaveID
            buffer[index++] = slaveID;
            //Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0x40;
            buffer[index++] = 0x00;
            buffer[index++] = 0x00;
            buffer[index++] = 0x01;
            OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
            if (opResult.IsSuccess)
            {
                byte[] Data = opResult.Content.RemoveBegin(3);
                if (Data.Length > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 讀取Slave Module類型
        /// </summary>
        /// <param name="slaveID">SlaveID</param>
        /// <returns></returns>
        public  string SLAVES_ReadSlaveModuleType(byte slaveID)
        {
            // Reads the type code register 0x8002, which is also bytes 4-5 of the 0x8000 block
            // that SLAVES_GetProductInfo reads.
            ushort data = 0;
            byte[] buffer = new byte[6];
            int index = 0;
            //SlaveID
            buffer[index++] = slaveID;
            //Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0x80;
            buffer[index++] = 0x02;
            buffer[index++] = 0x00;
            buffer[index++] = 0x01;
            OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
            if (opResult.IsSuccess)
            {
                int cnt = 0;
                byte[] Data = opResult.Content.RemoveBegin(3);
                data = (ushort)(Data[cnt++] << 8);
                data |= (Data[cnt++]);

                // The code is compared as four uppercase hex digits, so 0x0401 becomes "0401" and
                // gives "GFAR-RM02".
                if (data.ToString("X4") == "0100")
                    return "GFMS-RM01N";
                if (data.ToString("X4") == "0200")
                    return "GFMS-RM01S";
                if (data.ToString("X4") == "0104")
                    return "GFGW-RM01N";
                if (data.ToString("X4") == "0101")
                    return "GFGW-RM02N";
                if (data.ToString("X4") == "0201")
                    return "GFDI-RM01N";
                if (data.ToString("X4") == "0202")
                    return "GFDI-RM02N";
                if (data.ToString("X4") == "0301")
                    return "GFDO-RM01N";
                if (data.ToString("X4") == "0302")
                    return "GFDO-RM02N";
                if (data.ToString("X4") == "0401")
                    return "GFAR-RM02";
                if (data.ToString("X4") == "0402")
                    return "GFAR-RM02S";
                if (data.ToString("X4") == "0410")
                    return "GFAR-RM10";
                if (data.ToString("X4") == "0420")
                    return "GFAR-RM20";
                if (data.ToString("X4") == "0403")
                    return "GFAR-RM01";
                if (data.ToString("X4") == "0404")
                    return "GFAR-RM01S";
                if (data.ToString("X4") == "0511")
                    return "GFAI-RM10";
                if (data.ToString("X4") == "0512")
                    return "GFAI-RM11";
                if (data.ToString("X4") == "0521")
                    return "GFAI-RM20";
                if (data.ToString("X4") == "0522")
                    return "GFAI-RM21";
                if (data.ToString("X4") == "0611")
                    return "GFAO-RM10";
                if (data.ToString("X4") == "0612")
                    return "GFAO-RM11";
                if (data.ToString("X4") == "0621")
                    return "GFAO-RM20";
                if (data.ToString("X4") == "0622")
                    return "GFAO-RM21";
                if (data.ToString("X4") == "0710")
                    return "GFAX-RM10";
                if (data.ToString("X4") == "0711")
                    return "GFAX-RM11";
                if (data.ToString("X4") == "0720")
                    return "GFAX-RM20";
                if (data.ToString("X4") == "0721")
                    return "GFAX-RM21";
                if (data.ToString("X4") == "0513")
                    return "GFAI-RM10N";
                if (data.ToString("X4") == "0514")
                    return "GFAI-RM11N";
                if (data.ToString("X4") == "0523")
                    return "GFAI-RM20N";
                if (data.ToString("X4") == "0524")
                    return "GFAI-RM21N";
                if (data.ToString("X4") == "0411")
                    return "GFAR-RM11";
                if (data.ToString("X4") == "0421")
                    return "GFAR-RM21";
                if (data.ToString("X4") == "0801")
                    return "GFRT-RM01";

            }
            // Empty both when the read fails and when the code is not listed, so the two cases
            // look the same to a caller.
            return "";
        }

        /// <summary>
        /// SLAVES_ReadSlaveAllInfo
        /// </summary>
        /// <param name="SlaveID">SlaveID</param>
        /// <returns></returns>
        public MSeriesSimpleSlavePlus_Model ReadSlaveAllInfo(byte SlaveID)
        {
            // Reads three registers from 0x6000: slave ID, baud rate and communication mode, each
            // in its own register.
            MSeriesSimpleSlavePlus_Model p = new MSeriesSimpleSlavePlus_Model();
            byte[] buffer = new byte[6];
            int index = 0;
            //SlaveID
            buffer[index++] = SlaveID;
            //Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0x60;
            buffer[index++] = 0x00;
            buffer[index++] = 0x00;
            buffer[index++] = 0x03;

            // The Sleep sits in the loop's iterator, so it runs only after an attempt that did not
            // return, including the third, before null is returned.
            for (int i = 0; i < 3; i++, System.Threading.Thread.Sleep(Timeout))
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess)
                {
                    int cnt = 0;
                    byte[] Data = opResult.Content.RemoveBegin(3);
                    // Each register arrives high byte first and only its low byte is kept:
                    // skipping indexes 0, 2 and 4 takes ID, baud rate and mode from 1, 3 and 5.
                    cnt++;
                    //ID
                    p.ModbusID = Data[cnt++];
                    cnt++;
                    //Baud
                    p.BaudRate = Data[cnt++];
                    cnt++;
                    //End
                    p.CommunicationMode = Data[cnt++];

                    return p;
                }
            }

            // Null only after three failed calls.
            return null;
        }

        /// <summary>
        /// SLAVES_GetProductInfo
        /// </summary>
        /// <param name="SlaveID"></param>
        /// <returns></returns>
        public ProductInfo_Model SLAVES_GetProductInfo(byte SlaveID)
        {
            // Reads 0x1C = 28 registers (56 bytes) from 0x8000; the parsing below consumes only
            // the first 16 bytes after the header.
            ProductInfo_Model p = new ProductInfo_Model();
            byte[] buffer = new byte[6];
            int index = 0;
            //SlaveID
            buffer[index++] = SlaveID;
            //Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0x80;
            buffer[index++] = 0x00;
            buffer[index++] = 0x00;
            buffer[index++] = 0x1C;

            // As in ReadSlaveAllInfo, the Timeout pause runs only after a failed attempt, up to
            // three attempts.
            for (int i = 0; i < 3; i++, System.Threading.Thread.Sleep(Timeout))
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess)
                {
                    int cnt = 0;
                    //Data
                    byte[] Data = opResult.Content.RemoveBegin(3);
                    //Series
                    byte[] temp1 = new byte[4];
                    //FWVersion
                    byte[] temp2 = new byte[7];
                    byte[] temp3 = new byte[4];
                    //HWVersion
                    byte[] temp4 = new byte[2];
                    // One encoder decodes both the series name and the firmware string.
                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();

                    // Bytes 0-3 hold the series name, decoded as four ASCII characters including
                    // any zero bytes.
                    for (uint i1 = 0; i1 < temp1.Length; i1++)
                    {
                        temp1[i1] = Data[cnt++];
                    }

                    p.Series = encoding.GetString(temp1);

                    // Bytes 4-5 give the type code high byte first: 0x05, 0x13 form 0x513, which
                    // the switch names "GFAI-RM10N".
                    p.Type = (ushort)(Data[cnt++] << 8);
                    p.Type |= (Data[cnt++]);

                    // This table has the same codes as SLAVES_ReadSlaveModuleType; an unlisted
                    // code leaves ModuleName unset.
                    switch (p.Type)
                    {
                        case 0x100:
                            p.ModuleName = "GFMS-RM01N";
                            break;
                        case 0x200:
                            p.ModuleName = "GFMS-RM01S";
                            break;
                        case 0x104:
                            p.ModuleName = "GFGW-RM01N";
                            break;
                        case 0x101:
                            p.ModuleName = "GFGW-RM02N";
                            break;
                        case 0x201:
                            p.ModuleName = "GFDI-RM01N";
                            break;
                        case 0x202:
                            p.ModuleName = "GFDI-RM02N";
                            break;
                        case 0x301:
                            p.ModuleName = "GFDO-RM01N";
                            break;
                        case 0x302:
                            p.ModuleName = "GFDO-RM02N";
                            break;
                        case 0x401:
                            p.ModuleName = "GFAR-RM02";
                            break;
                        case 0x402:
                            p.ModuleName = "GFAR-RM02S";
                            break;
                        case 0x410:
                            p.ModuleName = "GFAR-RM10";
                            break;
                        case 0x411:
                            p.ModuleName = "GFAR-RM11";
                            break;
                        case 0x420:
                            p.ModuleName = "GFAR-RM20";
                            break;
                        case 0x421:
                            p.ModuleName = "GFAR-RM21";
                            break;
                        case 0x403:
                            p.ModuleName = "GFAR-RM01";
                            break;
                        case 0x404:
                            p.ModuleName = "GFAR-RM01S";
                            break;
                        case 0x511:
                            p.ModuleName = "GFAI-RM10";
                            break;
                        case 0x512:
                            p.ModuleName = "GFAI-RM11";
                            break;
                        case 0x521:
                            p.ModuleName = "GFAI-RM20";
                            break;
                        case 0x522:
                            p.ModuleName = "GFAI-RM21";
                            break;
                        case 0x611:
                            p.ModuleName = "GFAO-RM10";
                            break;
                        case 0x612:
                            p.ModuleName = "GFAO-RM11";
                            break;
                        case 0x621:
                            p.ModuleName = "GFAO-RM20";
                            break;
                        case 0x622:
                            p.ModuleName = "GFAO-RM21";
                            break;
                        case 0x710:
                            p.ModuleName = "GFAX-RM10";
                            break;
                        case 0x711:
                            p.ModuleName = "GFAX-RM11";
                            break;
                        case 0x720:
                            p.ModuleName = "GFAX-RM20";
                            break;
                        case 0x721:
                            p.ModuleName = "GFAX-RM21";
                            break;
                        case 0x801:
                            p.ModuleName = "GFRT-RM01";
                            break;
                        case 0x513:
                            p.ModuleName = "GFAI-RM10N";
                            break;
                        case 0x514:
                            p.ModuleName = "GFAI-RM11N";
                            break;
                        case 0x523:
                            p.ModuleName = "GFAI-RM20N";
                            break;
                        case 0x524:
                            p.ModuleName = "GFAI-RM21N";
                            break;
                    }

                    // Bytes 6 and 7 are the test year and week, bytes 8-9 the serial number high
                    // byte first.
                    p.YearOfTest = Data[cnt++];
                    p.WeekOfTest = Data[cnt++];
                    p.SerialNumber = (ushort)(Data[cnt++] << 8);
                    p.SerialNumber |= (Data[cnt++]);
                    temp2[0] = Data[cnt++];
                    temp2[1] = 0x2E;
                    temp2[2] = Data[cnt++];
                    temp2[3] = 0x2E;
                    temp2[4] = Data[cnt++];
                    temp2[5] = 0x2E;
                    temp2[6] = Data[cnt++];
                    p.FirmwareVersion = encoding.GetString(temp2);

                    for (var i2 = 0; i2 < temp4.Length; i2++)
                    {
                        temp4[i2] = Data[cnt++];
                    }

                    // Byte 15 is printed as a decimal number and byte 14 as a character after the
                    // dot: bytes 0x41, 0x02 give "2.A".
                    p.HardwareVersion = temp4[1].ToString() + "." + ((char)temp4[0]).ToString();
                    return p;
                }
            }
            // Null only after three failed calls.
            return null;
        }

        /// <summary>
        /// SLAVES_ReadSlaveFirmwareVersion
        /// </summary>
        /// <param name="slaveID"></param>
        /// <returns></returns>
        public string SLAVES_ReadSlaveFirmwareVersion(byte slaveID)
        {
            // Register 0x8005 is byte offset 10 of the 0x8000 block, so the first four bytes read
            // here are the firmware bytes SLAVES_GetProductInfo uses, formatted the same dotted
            // ASCII way.
            byte[] data = new byte[7];
            byte[] buffer = new byte[6];
            int index = 0;
            //SlaveID
            buffer[index++] = slaveID;
            //Function Code
            buffer[index++] = 0x3;
            buffer[index++] = 0x80;
            buffer[index++] = 0x05;
            buffer[index++] = 0x00;
            // Three registers, six bytes, are requested; only the first four bytes go into the
            // version string.
            buffer[index++] = 0x03;
            OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
            if (opResult.IsSuccess)
            {
                System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                byte[] Data = opResult.Content.RemoveBegin(3);
                data[0] = Data[0];
                data[1] = 0x2E;
                data[2] = Data[1];
                data[3] = 0x2E;
                data[4] = Data[2];
                data[5] = 0x2E;
                data[6] = Data[3];
                return encoding.GetString(data);
            }

            // A single attempt; a failed call gives an empty string.
            return string.Empty;
        }

        #endregion

    }
}
