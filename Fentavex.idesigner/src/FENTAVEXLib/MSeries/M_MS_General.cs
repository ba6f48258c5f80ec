/*
 * Builds Modbus RTU requests byte by byte for a master module and the slave modules it manages,
 * sends them through the shared ModbusRTUCtx, and turns the replies into models, strings or
 * numbers. A register request fills a buffer with the unit ID, function 0x03 (read) or 0x10
 * (write), a big-endian register address and count, and for writes a byte count and big-endian
 * data. Replies are usually decoded after their three-byte header, and many methods retry with a
 * Timeout pause between tries. A few commands are plain ASCII text rather than register frames,
 * and the boot and master-upgrade calls go through separate serial-port send methods. Slave
 * firmware update uses its own framed exchange whose calls share tempBinFileData, totalCount and
 * currentCount, so they have to run in order on one instance. The last part converts between these
 * device models and the list- and nullable-based models, partly through the generic ReadRegisters
 * and WriteRegisters.
 */
using HslCommunication;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Fentavex.idesigner;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using Fentavex.idesigner.Models.MSeries;

namespace Fentavex.idesigner.FENTAVEXLib.MSeries
{
    /// <summary>
    /// One instance keeps the slave-update state in its fields, so a slave update has to make all
    /// of its calls on the same instance, one after another.
    /// </summary>
    public class M_MS_General : IMGeneral
    {


        #region Fields
        // Modbus Context  
        private ModbusRTUCtx m_Modbus = null;
        /// <summary>
        /// Pause in milliseconds between retries; the boot check and the master-upgrade data read
        /// wait a fixed 300 ms instead.
        /// </summary>
        protected const Int32 Timeout = 100;
        /// <summary>
        /// Read by each master-upgrade method: while it is false, those methods put unit 1 into the
        /// frame in place of the TargetID argument.
        /// </summary>
        bool ReadResult = false;
        /// <summary>
        /// Number of 128-byte packets in one block of the slave image, set by GetBlockFeedBack from
        /// the image header and reused by both packet senders.
        /// </summary>
        int totalCount = 0;
        /// <summary>
        /// One-based number of the packet last built: GetBlockFeedBack resets it to 0,
        /// GetUpdateStatus2FeedBack sets it to 1 and GetUpdateStatus3FeedBack adds 1 before each
        /// send.
        /// </summary>
        int currentCount = 0;
        /// <summary>
        /// Image passed to SlaveFirmwareUpdate; the later slave-update methods index straight into
        /// it, so they throw a NullReferenceException if SlaveFirmwareUpdate has not run first.
        /// </summary>
        byte[] tempBinFileData;
        /// <summary>
        /// Low and high halves of the CRC from GetCRC in mode 1; mode 0 leaves these two fields
        /// untouched.
        /// </summary>
        byte CRCLowByte;
        byte CRCHighByte;
        #endregion

        #region Contructor
        /// <summary>
        /// The context is stored as given and used by every request; a null context only fails at
        /// the first send.
        /// </summary>
        public M_MS_General(ModbusRTUCtx modbus)
        {
            m_Modbus = modbus;
        }
        #endregion





        /// <summary>
        /// who is it
        /// </summary>
        /// <returns></returns>
        public Master_Model WhoIsIt(int tryTimes = 3)
        {

            // The model is filled only after a usable reply arrives; every failure path returns
            // null rather than a partly filled model.
            Master_Model tempModel = new Master_Model();
            // The eight bytes are the ASCII text shown in the trailing comments and are not laid
            // out as a register request; the reply is parsed at fixed byte offsets.
            byte[] tempBytes = new byte[8];
            int j = 0;
            tempBytes[j++] = 0x57; //W
            tempBytes[j++] = 0x68; //h
            tempBytes[j++] = 0x6F; //o
            tempBytes[j++] = 0x49; //I
            tempBytes[j++] = 0x73; //s
            tempBytes[j++] = 0x49; //I
            tempBytes[j++] = 0x74; //t
            tempBytes[j++] = 0x3F; //?
            OperateResult<byte[]> read = new OperateResult<byte[]>();
            // Math.Max turns a tryTimes of zero or less into one attempt; only a failed send
            // reaches the Timeout pause at the end of the loop.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    // RemoveBegin(0) removes nothing, so every offset below counts from the first
                    // byte of the reply.
                    byte[] response = read.Content.RemoveBegin(0);
                    // A successful but short reply ends the method at once with null; it does not
                    // lead to another try.
                    if(response.Length < 36)
                        return null;
                    // The first eleven bytes are skipped; the module name fills offsets 11 to 20
                    // and one byte per setting follows from offset 21.
                    Int32 index = 11;
                    byte[] name = new byte[10];
                    System.Text.ASCIIEncoding m_ArrLetter = new System.Text.ASCIIEncoding();
                    for (int k = 0; k < name.Length; k++)
                    {
                        name[k] = response[index++];
                    }
                    // ASCIIEncoding turns any byte above 0x7F into '?', and padding bytes stay in
                    // the text, so the name always has ten characters.
                    tempModel.ModuleName = m_ArrLetter.GetString(name);
                    tempModel.ModbusID = response[index++];
                    tempModel.SystemStatus = response[index++];
                    tempModel.SlaveCount = response[index++];
                    tempModel.Port1BaudRate = response[index++];
                    tempModel.Port1CommunicationMode = response[index++];
                    // LocalPortTimeOut receives only its low byte here, from offset 26; its high
                    // byte arrives near the end of the reply.
                    tempModel.LocalPortTimeOut = response[index++];
                    tempModel.LocalPortReSendCount = response[index++];
                    tempModel.LocalPortBaudRate = response[index++];
                    tempModel.LocalPortCommunicationMode = response[index++];
                    tempModel.LocalPortErrorProcess = response[index++];
                    tempModel.Port2BaudRate = response[index++];
                    tempModel.Port2CommunicationMode = response[index++];
                    tempModel.Port1TimeOut = response[index++];
                    tempModel.Port2TimeOut = response[index++];
                    // High bytes of the three timeouts sit at offsets 35 to 37 and are ORed over
                    // the low bytes read earlier: 0x2C at offset 26 and 0x01 at offset 35 give
                    // LocalPortTimeOut 0x012C, which is 300.
                    tempModel.LocalPortTimeOut |= (ushort)(response[index++] << 8);
                    tempModel.Port1TimeOut |= (ushort)(response[index++] << 8);
                    tempModel.Port2TimeOut |= (ushort)(response[index++] << 8);

                    // Only replies of exactly 39 or 42 bytes carry the extra byte at offset 38;
                    // any other length leaves FirmVerUpto140r and LocalPortErrorFeedback as the
                    // new model set them.
                    if(response.Length == 39 || response.Length == 42)  //GFMS-RM01N fw 1.4.0  以下該欄位定1
                    {
                        tempModel.FirmVerUpto140r = true;
                        tempModel.LocalPortErrorFeedback = response[index++];
                    } 

                    if (response.Length == 42)  //GFMS-RM01N 無該欄位
                    {
                        // Offsets 39 to 41 are each taken as one character and joined with dots,
                        // so bytes 'a', 'b', 'c' would give "a.b.c".
                        tempModel.FirmwareVersion = ((char)response[39]).ToString() + "." + ((char)response[40]).ToString()
                          + "." + ((char)response[41]).ToString();
                    }

                    return tempModel;


                }
                // Only a failed send reaches this pause; a successful one has already returned
                // inside the branch.
                Thread.Sleep(Timeout);
            }

            return null;

        }


        #region Use USB / Use Bus
        /// <summary>
        /// Use USB
        /// </summary>
        /// <returns></returns>
        public bool UseUsb(int tryTimes = 3)
        {
            // Six ASCII command bytes, shown in the trailing comments; like WhoIsIt the command
            // goes through the same send call without a register address.
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = 0x55; //U
            tempBytes[j++] = 0x73; //s
            tempBytes[j++] = 0x65; //e
            tempBytes[j++] = 0x55; //U
            tempBytes[j++] = 0x73; //s
            tempBytes[j++] = 0x62; //b
            OperateResult<byte[]> read = new OperateResult<byte[]>();
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    // Encoding.Default is the ANSI code page on .NET Framework and UTF-8 on .NET
                    // Core and later; both decode the ASCII confirmation text the same way.
                    string response = System.Text.Encoding.Default.GetString(read.Content);
                    // A reply without the confirmation text returns false at once; only a failed
                    // send leads to another try.
                    if (response.Contains("UseUsbOK"))
                    {
                        return true;

                    }
                    else
                    {
                        return false;

                    }
                }
                Thread.Sleep(Timeout);
            }

            return false;
        }

        /// <summary>
        /// Use Bus
        /// </summary>
        /// <returns></returns>
        public bool UseBus(int tryTimes = 3)
        {
            // Same exchange as UseUsb with the bus command; success needs the text "UseBusOK"
            // anywhere in the decoded reply.
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = 0x55; //U
            tempBytes[j++] = 0x73; //s
            tempBytes[j++] = 0x65; //e
            tempBytes[j++] = 0x42; //B
            tempBytes[j++] = 0x75; //u
            tempBytes[j++] = 0x73; //s
            OperateResult<byte[]> read = new OperateResult<byte[]>();
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    string response = System.Text.Encoding.Default.GetString(read.Content);
                    if (response.Contains("UseBusOK"))
                    {
                        return true;

                    }
                    else
                    {
                        return false;


                    }
                }
                Thread.Sleep(Timeout);
            }

            return false;
        }
        #endregion

        #region Master X0 Normal

        /// <summary>
        /// Reads holding register 0x5002 of unit 0 with function 0x03 and reduces its value to STOP
        /// or START, with three fixed tries.
        /// </summary>
        public SystemStatus ReadSystemStatus()
        {
            //get systemStatus
            byte[] tempBytes = new byte[6];
            UInt32 j = 0;
            // Frame layout used throughout: unit ID, function code, register address high and low
            // byte, then register count high and low byte, here one register.
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x50;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = new OperateResult<byte[]>();
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                // A length above five guarantees that index 4, the register's low byte, exists.
                if (read.IsSuccess && read.Content.Length > 5)
                {
                    // Dropping four bytes (unit, function, byte count and the data high byte)
                    // leaves the low byte at index 0; the high byte is never looked at.
                    byte[] response = read.Content.RemoveBegin(4);
                    byte temp = response[0];
                    // Zero means STOP; any other value, whether 1, 2 or 0xFF, maps to START.
                    if (temp == 0x00)
                    {
                        return SystemStatus.STOP;
                    }
                    else
                    {
                        return SystemStatus.START;
                    }
                }
                Thread.Sleep(Timeout);
            }

            // NONE tells callers that all three tries failed, apart from any value the device
            // could report.
            return SystemStatus.NONE;
        }

        /// <summary>
        /// System Start / Stop
        /// </summary>
        /// <param name="tempSystemStatus"></param>
        /// <returns></returns>
        public Boolean WriteSystemStatus(SystemStatus tempSystemStatus)
        {
            // Function 0x10 writes one register at 0x5002 with count 1 and byte count 2; the high
            // data byte is fixed at 0 and the low byte carries the enum's numeric value.
            byte[] tempBytes = new byte[9];
            int j = 0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x50;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x00;
            // The cast keeps only the low eight bits of the enum value, so the value has to fit in
            // one byte to reach the device unchanged.
            tempBytes[j++] = (byte)tempSystemStatus;
            OperateResult<byte[]> read = new OperateResult<byte[]>();
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                // Success rests on the send result alone; the reply content is not inspected.
                if (read.IsSuccess)
                {
                    return true;
                }
                Thread.Sleep(Timeout);
            }

            return false;
        }

        /// <summary>
        /// Writes 0 into register 0x5000 of the given unit, 0 by default, and returns true on the
        /// first successful send.
        /// </summary>
        public bool SetDataProtect(byte modbusID = 0, int tryTimes = 3)
        {
            byte[] tempBytes = new byte[9];
            int j = 0;
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x50;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            OperateResult<byte[]> read = new OperateResult<byte[]>();
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }

            return false;
        }
        /// <summary>
        /// Writes 1 into register 0x5001, a different register from the 0x5000 that SetDataProtect
        /// and WriteDataEffective2 write.
        /// </summary>
        public bool SetDataEffective(byte modbusID = 0, int tryTimes = 3)
        {
            byte[] tempBytes = new byte[9];
            int j = 0;
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x50;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = new OperateResult<byte[]>();
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }

            return false;
        }
        /// <summary>
        /// Writes 1 to register 0x5000, the same register SetDataProtect sets to 0.
        /// </summary>
        public bool WriteDataEffective2(byte modbusID)
        {
            byte[] tempBytes = new byte[9];
            int j = 0;
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x50;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = new OperateResult<byte[]>();
            // Three fixed tries here, whereas the two methods above take a tryTimes argument.
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }

            return false;
        }




        /// <summary>
        /// Write Slave Count
        /// </summary>
        /// <param name="slaveCount"></param>
        /// <returns></returns>
        public bool WriteSlaveCount(byte slaveCount)
        {
            // Writes two registers from 0x7000 on unit 0: the first carries slaveCount in its low
            // byte and the second is written as 0, so each call also sets register 0x7001 to zero.
            byte[] tempBytes = new byte[11];
            int j = 0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x70;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x04;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = slaveCount;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;

            OperateResult<byte[]> read = new OperateResult<byte[]>();
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }

            return false;
        }

        /// <summary>
        /// Write Slave ID
        /// </summary>
        /// <param name="slaveInfos"></param>
        /// <returns></returns>
        public bool WriteSlaveIDAndModuleName(List<SlaveModuleInfo_Model> slaveInfos)
        {
            // One buffer serves every slave; each pass rewrites all eleven bytes, so nothing
            // carries over from the previous entry.
            byte[] tempBytes = new byte[11];

            OperateResult<byte[]> read = new OperateResult<byte[]>();
            for (int i = 0; i < slaveInfos.Count; i++)
            {
                int j = 0;
                tempBytes[j++] = 0x00;
                tempBytes[j++] = 0x10;
                tempBytes[j++] = 0x70;
                // Slave i's entry starts at 0x7000 + (i+1)*2: i = 0 gives 0x7002 and i = 2 gives
                // 0x7006. Convert.ToByte throws an OverflowException once (i+1)*2 passes 255,
                // which happens from i = 127.
                int tempInt = (i + 1) * 2;
                tempBytes[j++] = Convert.ToByte(tempInt);
                tempBytes[j++] = 0x00;
                tempBytes[j++] = 0x02;
                tempBytes[j++] = 0x04;
                tempBytes[j++] = 0x00;
                // The entry is two registers: the slave ID in the first register's low byte, then
                // the 16-bit Type split high byte first, so Type 0x0102 is sent as 01 02.
                tempBytes[j++] = slaveInfos[i].SlaveID;
                tempBytes[j++] = (byte)(slaveInfos[i].Type >> 8);
                tempBytes[j++] = (byte)(slaveInfos[i].Type & 0xff);
                bool STOP = false;
                for (int k = 0; k < 3; k++)
                {
                    read = m_Modbus.FentavexDefine2(tempBytes);
                    if (read.IsSuccess)
                    {
                        STOP = true;
                        break;
                    }

                    Thread.Sleep(Timeout);
                }

                // After three failed tries for one slave the method returns false; entries already
                // written for earlier slaves stay on the device.
                if (STOP)
                {
                }
                else
                {
                    return false;
                }


            }

            // An empty list sends nothing and returns true.
            return true;
        }

        #endregion

        #region --- Master Setting ---

        /// <summary>
        /// 寫入Master資訊
        /// </summary>
        /// <param name="MasterID">Master ID</param>
        /// <param name="MasterInfo">Master參數設定 MasterConfig</param>
        /// <returns></returns>
        public bool WriteMasterAllInfo(byte MasterID, Master_Model MasterInfo)
        {
            // Sixteen registers (0x10) from 0x6000 with 32 data bytes (0x20): 7 header bytes plus
            // 32 gives the 39-byte frame. Every setting sits in a register's low byte behind a
            // zero high byte.
            byte[] tempBytes = new byte[(39)];
            int j = 0;
            tempBytes[j++] = MasterID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x60;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x20;
            tempBytes[j++] = 0x00;
            // The cast sends only the low eight bits of ModbusID.
            tempBytes[j++] = (byte)MasterInfo.ModbusID;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = MasterInfo.Port1BaudRate;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = MasterInfo.Port1CommunicationMode;
            tempBytes[j++] = 0x00;
            // The 16-bit timeouts are split: low bytes go to registers 0x6003, 0x600A and 0x600B,
            // high bytes to 0x600C to 0x600E. A LocalPortTimeOut of 300 (0x012C) puts 0x2C into
            // 0x6003 and 0x01 into 0x600C.
            tempBytes[j++] = (byte)(MasterInfo.LocalPortTimeOut & 0xff);
            tempBytes[j++] = 0x00;
            tempBytes[j++] = (byte)MasterInfo.LocalPortReSendCount;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = MasterInfo.LocalPortBaudRate;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = MasterInfo.LocalPortCommunicationMode;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = MasterInfo.LocalPortErrorProcess;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = MasterInfo.Port2BaudRate;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = MasterInfo.Port2CommunicationMode;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = (byte)(MasterInfo.Port1TimeOut & 0xff);
            tempBytes[j++] = 0x00;
            tempBytes[j++] = (byte)(MasterInfo.Port2TimeOut & 0xff);
            tempBytes[j++] = 0x00;
            tempBytes[j++] = (byte)(MasterInfo.LocalPortTimeOut >> 8);
            tempBytes[j++] = 0x00;
            tempBytes[j++] = (byte)(MasterInfo.Port1TimeOut >> 8);
            tempBytes[j++] = 0x00;
            tempBytes[j++] = (byte)(MasterInfo.Port2TimeOut >> 8);
            // This zero is the high byte of the sixteenth register, 0x600F.
            tempBytes[j++] = 0x00;

            // With the flag false the last byte stays 0, so register 0x600F is still written, as
            // 0x0000, and the frame length stays 39.
            if (MasterInfo.FirmVerUpto140r)  //GFMS-RM01N fw 1.4.0  以下該欄位定1
            {
                tempBytes[j++] = MasterInfo.LocalPortErrorFeedback;
            }

            OperateResult<byte[]> read;
            // Three fixed tries with Timeout ms between them.
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }
                Thread.Sleep(Timeout);
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Writes two registers from 0x6001 on slaveID: the local-port baud-rate code, then the
        /// local-port communication mode, each in a low byte. The port 1 and port 2 fields of the
        /// model are not used.
        /// </summary>
        public bool WriteSlaveBuadRateAndMode(Master_Model slaveInfo, byte slaveID)
        {
            byte[] tempBytes = new byte[11];
            int j = 0;
            tempBytes[j++] = slaveID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x60;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x04;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = slaveInfo.LocalPortBaudRate;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = slaveInfo.LocalPortCommunicationMode;
            OperateResult<byte[]> read;
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }
                Thread.Sleep(Timeout);
            }

            return false;
        }

        #region --- Slave Setting ---

        /// <summary>
        /// 寫入Slave資訊
        /// </summary>
        /// <param name="slaveInfo">Slave參數設定 SlaveConfig</param>
        /// <returns></returns>
        public bool WriteSlaveAllInfo(MSeriesSimpleSlavePlus_Model slaveInfo)
        {
            // The frame always goes to unit 0x01 whatever ModbusID the model holds; it writes
            // three registers from 0x6000: the new ID, the baud-rate code and the mode, each as a
            // low byte.
            byte[] tempBytes = new byte[(13)];
            int j = 0;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x60;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x06;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = (byte)slaveInfo.ModbusID;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = slaveInfo.BaudRate;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = slaveInfo.CommunicationMode;

            OperateResult<byte[]> read;
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }

            return false;
        }

        /// <summary>
        /// Sends the same three-register write for each model in list order, but addressed to unit
        /// 0 and with one send per entry whose result is dropped, so failures are neither retried
        /// nor reported.
        /// </summary>
        public void WriteSlaveAllInfo2(List<MSeriesSimpleSlavePlus_Model> slaveInfo)
        {
            // Only the reference is copied; the method works on the caller's list.
            List<MSeriesSimpleSlavePlus_Model> tempSlavesInfo = slaveInfo;
            byte[] tempBytes = new byte[(13)];
            for (int i = 0; i < tempSlavesInfo.Count; i++)
            {
                int j = 0;
                tempBytes[j++] = 0x00;
                tempBytes[j++] = 0x10;
                tempBytes[j++] = 0x60;
                tempBytes[j++] = 0x00;
                tempBytes[j++] = 0x00;
                tempBytes[j++] = 0x03;
                tempBytes[j++] = 0x06;
                tempBytes[j++] = 0x00;
                tempBytes[j++] = (byte)tempSlavesInfo[i].ModbusID;
                tempBytes[j++] = 0x00;
                tempBytes[j++] = tempSlavesInfo[i].BaudRate;
                tempBytes[j++] = 0x00;
                tempBytes[j++] = tempSlavesInfo[i].CommunicationMode;

                // The buffer is rebuilt in full before each send, so entries never mix.
                m_Modbus.FentavexDefine2(tempBytes);
            }

        }


        /// <summary>
        /// 讀取Slaves數量
        /// </summary>
        /// <returns></returns>
        public byte ReadSlavesCount()
        {
            // A single read of register 0x7000 on unit 0 with no retry.
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x70;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);

            byte count;
            if (read.IsSuccess)
            {
                byte[] response = read.Content.RemoveBegin(0);
                // Index 4 is the register's low byte after unit, function, byte count and high
                // byte; the high byte is ignored. A failed read returns 0, the same value as an
                // empty table.
                count = response[4];
                return count;
            }
            else
                return 0;
        }

        /// <summary>
        /// 讀取Slaves資訊
        /// </summary>
        /// <param name="slavesCount"></param>
        /// <returns></returns>
        public List<SlaveModuleInfo_Model> ReadSlavesInfo(int slavesCount)
        {
            List<SlaveModuleInfo_Model> slaveInfos = new List<SlaveModuleInfo_Model>();
            // One six-byte buffer is reused and overwritten in full on each pass.
            byte[] tempBytes = new byte[6];

            for (int i = 0; i < slavesCount; i++)
            {

                int j = 0;
                tempBytes[j++] = 0x00;
                tempBytes[j++] = 0x03;
                tempBytes[j++] = 0x70;
                // The start register is 0x7000 + (i+1)*2, the same layout
                // WriteSlaveIDAndModuleName writes: slave 0 at 0x7002, slave 1 at 0x7004.
                int tempInt = (i + 1) * 2;
                tempBytes[j++] = Convert.ToByte(tempInt);
                tempBytes[j++] = 0x00;
                // The register count sent is slavesCount*2, so three slaves ask for six registers
                // per read, while only the first entry's bytes are parsed below. Convert.ToByte
                // throws OverflowException when either value passes 255, which happens from
                // slavesCount 128 on.
                tempInt = (slavesCount) * 2;
                tempBytes[j++] = Convert.ToByte(tempInt);
                OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
                // One retry without a pause; if it also fails or is shorter than four bytes, null
                // is returned and the slaves read so far are discarded.
                if (!read.IsSuccess || read.Content.Length < 4)
                {
                    read = m_Modbus.FentavexDefine2(tempBytes);
                    if (!read.IsSuccess || read.Content.Length < 4)
                    {
                        return null;
                    }
                }
                // A reply of four or five bytes passes the check above but not this one, so that
                // slave is skipped without notice and the list ends up shorter than slavesCount.
                if (read.IsSuccess && read.Content.Length > 5)
                {
                    // After dropping four bytes, index 0 is the ID register's low byte and indexes
                    // 1 and 2 the Type register, high byte first: 05 01 02 gives SlaveID 5 and
                    // Type 0x0102.
                    byte[] response = read.Content.RemoveBegin(4);
                    int k = 0;
                    SlaveModuleInfo_Model slaveInfo = new SlaveModuleInfo_Model();
                    slaveInfo.SlaveID = response[k++];
                    slaveInfo.Type = (UInt16)(response[k++] << 8);
                    slaveInfo.Type |= response[k++];
                    slaveInfos.Add(slaveInfo);

                }
            }

            return slaveInfos;

        }
        #endregion

        #region --- Analog Setting ---

        #region --- Analog Offset ---
        public MSeriesAnalogPlus_Model ReadAnalogOffset(byte modbusID, int tryTimes = 3)
        {
            MSeriesAnalogPlus_Model analogPlus_Model = new MSeriesAnalogPlus_Model();
            byte[] tempBytes = new byte[6];
            int j = 0;
            // Reads four registers from 0xD000, one signed offset per channel.
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0xD0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x04;
            OperateResult<byte[]> read;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                // Only a failed send pauses; a successful reply with one data byte or less loops
                // straight into the next try.
                if (read.IsSuccess)
                {
                    int index = 0;
                    // Dropping three header bytes leaves the first data byte at index 0.
                    byte[] response = read.Content.RemoveBegin(3);
                    if (response.Length > 1)
                    {

                        // Each offset is rebuilt as a signed 16-bit value: the high byte is
                        // shifted into an Int16, then the low byte is ORed in. Bytes FF 38 give
                        // (Int16)0xFF00 = -256, and -256 | 0x38 = -200.
                        analogPlus_Model.Ch1_Offset = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch1_Offset |= response[index++];

                        analogPlus_Model.Ch2_Offset = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch2_Offset |= response[index++];

                        analogPlus_Model.Ch3_Offset = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch3_Offset |= response[index++];

                        analogPlus_Model.Ch4_Offset = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch4_Offset |= response[index++];

                        return analogPlus_Model;
                    }
                }
                else
                {
                    Thread.Sleep(Timeout);
                }
            }

            // Null once every try has failed or brought too little data.
            return null;



        }

        public bool WriteAnalogOffset(byte modbusID, MSeriesAnalogPlus_Model analogPlus_Model)
        {
            // Function 0x10, four registers from 0xD000, byte count 8: 7 header bytes plus 8 data
            // bytes make 15.
            byte[] tempBytes = new byte[15];
            int j = 0;
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0xD0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x04;
            tempBytes[j++] = 0x08;
            // Each offset goes high byte first; -200 is 0xFF38, so FF then 38. The shift keeps the
            // sign and the mask cuts to eight bits.
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_Offset) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_Offset) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_Offset) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_Offset) & 0xff);



            // One send and no retry; SetOffset passes this method to AnyTry together with its own
            // try count.
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                return true;

            }
            else
            {
                return false;
            }


        }

        /// <summary>
        /// Same frame as WriteAnalogOffset addressed to slaveID, sent once with the result
        /// discarded, so callers get no sign of failure.
        /// </summary>
        public void WriteOfflineAnalogOffset(MSeriesAnalogPlus_Model analogPlus_Model, byte slaveID)
        {
            byte[] tempBytes = new byte[15];
            int j = 0;
            tempBytes[j++] = slaveID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0xD0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x04;
            tempBytes[j++] = 0x08;
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_Offset) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_Offset) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_Offset) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_Offset) & 0xff);

            m_Modbus.FentavexDefine2(tempBytes);

        }

        #endregion

        #region --- Analog Limit ---
        public MSeriesAnalogPlus_Model ReadAnalogLimit(byte modbusID, int tryTimes = 3)
        {
            MSeriesAnalogPlus_Model analogPlus_Model = new MSeriesAnalogPlus_Model();
            byte[] tempBytes = new byte[6];
            int j = 0;
            // Eight registers from 0xF000 hold the limits in pairs per channel: lower limit then
            // upper limit, from channel 1 to channel 4.
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0xF0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x08;
            OperateResult<byte[]> read;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);
                    if (response.Length > 1)
                    {

                        // Same signed big-endian decoding as the offsets: bytes FC 18 give -1024 |
                        // 0x18 = -1000.
                        analogPlus_Model.Ch1_DownLimit = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch1_DownLimit |= response[index++];

                        analogPlus_Model.Ch1_UpLimit = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch1_UpLimit |= response[index++];



                        analogPlus_Model.Ch2_DownLimit = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch2_DownLimit |= response[index++];

                        analogPlus_Model.Ch2_UpLimit = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch2_UpLimit |= response[index++];



                        analogPlus_Model.Ch3_DownLimit = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch3_DownLimit |= response[index++];

                        analogPlus_Model.Ch3_UpLimit = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch3_UpLimit |= response[index++];



                        analogPlus_Model.Ch4_DownLimit = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch4_DownLimit |= response[index++];

                        analogPlus_Model.Ch4_UpLimit = (Int16)(response[index++] << 8);
                        analogPlus_Model.Ch4_UpLimit |= response[index++];
                        return analogPlus_Model;

                    }
                }
                else
                {
                    Thread.Sleep(Timeout);
                }
            }

            // Null once every try has failed or brought too little data.
            return null;

        }

        public bool WriteAnalogLimit(byte modbusID, MSeriesAnalogPlus_Model analogPlus_Model)
        {
            // Eight registers with byte count 0x10 = 16, so 7 + 16 = 23 bytes; the data order
            // matches the read: lower then upper limit for each channel.
            byte[] tempBytes = new byte[23];
            int j = 0;
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0xF0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x08;
            tempBytes[j++] = 0x10;
            // Each limit is sent high byte first, so -1000 (0xFC18) goes out as FC 18.
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_DownLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_DownLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_UpLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_UpLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_DownLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_DownLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_UpLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_UpLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_DownLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_DownLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_UpLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_UpLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_DownLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_DownLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_UpLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_UpLimit) & 0xff);
            // One send and no retry; SetLimit passes this method to AnyTry.
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                return true;

            }
            else
            {
                return false;
            }



        }

        /// <summary>
        /// Same frame as WriteAnalogLimit addressed to slaveID, sent once and giving no result
        /// back.
        /// </summary>
        public void WriteOfflineAnalogLimit(MSeriesAnalogPlus_Model analogPlus_Model, byte slaveID)
        {
            byte[] tempBytes = new byte[23];
            int j = 0;
            tempBytes[j++] = slaveID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0xF0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x08;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_DownLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_DownLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_UpLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch1_UpLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_DownLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_DownLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_UpLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch2_UpLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_DownLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_DownLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_UpLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch3_UpLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_DownLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_DownLimit) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_UpLimit >> 8) & 0xff);
            tempBytes[j++] = (byte)((analogPlus_Model.Ch4_UpLimit) & 0xff);
            m_Modbus.FentavexDefine2(tempBytes);
        }


        #endregion

        #region --- Analog Mode Type ---
        public MSeriesAnalogPlus_Model ReadAnalogModeType(byte modbusID, int tryTimes = 3)
        {
            MSeriesAnalogPlus_Model analogPlus_Model = new MSeriesAnalogPlus_Model();
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x03;
            // Four registers from 0xE000, one range code per channel in each register's low byte.
            tempBytes[j++] = 0xE0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x04;
            OperateResult<byte[]> read;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                // Both a failed send and a reply of five bytes or less lead to the pause and
                // another try.
                if (read.IsSuccess && read.Content.Length > 5)
                {
                    byte[] response = read.Content.RemoveBegin(3);

                    // Codes 0 to 3 map to the four range texts, which have to be the exact strings
                    // WriteAnalogModeType and m_AnalogModeTypes compare against; a code above 3
                    // leaves that channel's text as the new model set it.
                    if (response[1] == 0)
                    {
                        analogPlus_Model.Ch1_AnalogModeType = "-10V…10V";
                    }
                    else if (response[1] == 1)
                    {
                        analogPlus_Model.Ch1_AnalogModeType = "0V…10V";
                    }
                    else if (response[1] == 2)
                    {
                        analogPlus_Model.Ch1_AnalogModeType = "0V…5V";
                    }
                    else if (response[1] == 3)
                    {
                        analogPlus_Model.Ch1_AnalogModeType = "1V…5V";
                    }

                    // Odd indexes 1, 3, 5 and 7 are the low bytes of the four registers; the high
                    // bytes are never checked.
                    if (response[3] == 0)
                    {
                        analogPlus_Model.Ch2_AnalogModeType = "-10V…10V";
                    }
                    else if (response[3] == 1)
                    {
                        analogPlus_Model.Ch2_AnalogModeType = "0V…10V";
                    }
                    else if (response[3] == 2)
                    {
                        analogPlus_Model.Ch2_AnalogModeType = "0V…5V";
                    }
                    else if (response[3] == 3)
                    {
                        analogPlus_Model.Ch2_AnalogModeType = "1V…5V";
                    }

                    if (response[5] == 0)
                    {
                        analogPlus_Model.Ch3_AnalogModeType = "-10V…10V";
                    }
                    else if (response[5] == 1)
                    {
                        analogPlus_Model.Ch3_AnalogModeType = "0V…10V";
                    }
                    else if (response[5] == 2)
                    {
                        analogPlus_Model.Ch3_AnalogModeType = "0V…5V";
                    }
                    else if (response[5] == 3)
                    {
                        analogPlus_Model.Ch3_AnalogModeType = "1V…5V";
                    }

                    if (response[7] == 0)
                    {
                        analogPlus_Model.Ch4_AnalogModeType = "-10V…10V";
                    }
                    else if (response[7] == 1)
                    {
                        analogPlus_Model.Ch4_AnalogModeType = "0V…10V";
                    }
                    else if (response[7] == 2)
                    {
                        analogPlus_Model.Ch4_AnalogModeType = "0V…5V";
                    }
                    else if (response[7] == 3)
                    {
                        analogPlus_Model.Ch4_AnalogModeType = "1V…5V";
                    }

                    return analogPlus_Model;

                }

                Thread.Sleep(Timeout);
            }

            return null;




        }

        public bool WriteAnalogModeType(byte modbusID, MSeriesAnalogPlus_Model analogPlus_Model, int tryTimes = 3)
        {
            // Four registers from 0xE000 with byte count 8; the zero right after the header is
            // channel 1's high byte.
            byte[] tempBytes = new byte[15];
            int j = 0;
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0xE0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x04;
            tempBytes[j++] = 0x08;
            tempBytes[j++] = 0x00;
            // The texts must match exactly, including the single-character ellipsis. Each channel
            // adds a zero high byte and then one code byte; a text that matches none returns false
            // without sending.
            if (analogPlus_Model.Ch1_AnalogModeType == "-10V…10V")
            {
                tempBytes[j++] = 0x00;
            }
            else if (analogPlus_Model.Ch1_AnalogModeType == "0V…10V")
            {
                tempBytes[j++] = 0x01;
            }
            else if (analogPlus_Model.Ch1_AnalogModeType == "0V…5V")
            {
                tempBytes[j++] = 0x02;
            }
            else if (analogPlus_Model.Ch1_AnalogModeType == "1V…5V")
            {
                tempBytes[j++] = 0x03;
            }
            else
            {
                return false;
            }

            // Zero high byte for channel 2; channels 3 and 4 follow the same pattern.
            tempBytes[j++] = 0x00;
            if (analogPlus_Model.Ch2_AnalogModeType == "-10V…10V")
            {
                tempBytes[j++] = 0x00;
            }
            else if (analogPlus_Model.Ch2_AnalogModeType == "0V…10V")
            {
                tempBytes[j++] = 0x01;
            }
            else if (analogPlus_Model.Ch2_AnalogModeType == "0V…5V")
            {
                tempBytes[j++] = 0x02;
            }
            else if (analogPlus_Model.Ch2_AnalogModeType == "1V…5V")
            {
                tempBytes[j++] = 0x03;
            }
            else
            {
                return false;
            }

            tempBytes[j++] = 0x00;
            if (analogPlus_Model.Ch3_AnalogModeType == "-10V…10V")
            {
                tempBytes[j++] = 0x00;
            }
            else if (analogPlus_Model.Ch3_AnalogModeType == "0V…10V")
            {
                tempBytes[j++] = 0x01;
            }
            else if (analogPlus_Model.Ch3_AnalogModeType == "0V…5V")
            {
                tempBytes[j++] = 0x02;
            }
            else if (analogPlus_Model.Ch3_AnalogModeType == "1V…5V")
            {
                tempBytes[j++] = 0x03;
            }
            else
            {
                return false;
            }

            tempBytes[j++] = 0x00;
            if (analogPlus_Model.Ch4_AnalogModeType == "-10V…10V")
            {
                tempBytes[j++] = 0x00;
            }
            else if (analogPlus_Model.Ch4_AnalogModeType == "0V…10V")
            {
                tempBytes[j++] = 0x01;
            }
            else if (analogPlus_Model.Ch4_AnalogModeType == "0V…5V")
            {
                tempBytes[j++] = 0x02;
            }
            else if (analogPlus_Model.Ch4_AnalogModeType == "1V…5V")
            {
                tempBytes[j++] = 0x03;
            }
            else
            {
                return false;
            }

            OperateResult<byte[]> read;
            // Reached only when all four texts were recognised; tries at least once.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }


            return false;
        }
        #endregion

        #endregion

        #region --- Debug ( Online ) ---

        #region --- Slave Module ID And Type ---

        /// <summary>
        /// 確認Slave是否可以連線 (確認Slave ID用)
        /// </summary>
        /// <param name="slaveID">欲確認的Slave ID</param>
        /// <returns></returns>
        public bool ReadSlaveIDAlive(byte slaveID)
        {
            // Reads one register at 0x4000 and ignores its value; any successful exchange counts
            // as the slave being present, and with no retry one lost reply reports it absent.
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = slaveID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x40;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);


            if (read.IsSuccess)
            {     //模組存在
                return true;
            }
            else
            {    //模組不存在
                return false;
            }
        }


        /// <summary>
        /// 讀取目前Slave的Type
        /// </summary>
        /// <param name="slaveID"></param>
        /// <returns></returns>
        public UInt16 ReadSlaveModuleType(byte slaveID)
        {
            UInt16 type = 0;
            // Register 0x8002 is the same type register that GetModuleTypeSN and GetModuleTypeName
            // read.
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = slaveID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x80;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            // 0 is returned both on failure (an exception reply too) and when the unit reports type 0.
            if (read.IsSuccess && read.Content[1] == 0x03)
            {
                int index = 0;
                byte[] response = read.Content.RemoveBegin(3);
                // High byte first: 02 01 gives type 0x0201.
                type = (UInt16)(response[index++] << 8);
                type |= (response[index++]);
            }
            return type;
        }


        #endregion

        #region --- Master Setting ( Slave->Master ) ---

        /// <summary>
        /// 讀取Master ID
        /// </summary>
        /// <returns></returns>
        public UInt16 ReadConfigureMasterID()
        {
            // A single read of register 0x6000 on unit 0, the register where WriteMasterAllInfo
            // puts ModbusID; a failed read returns 0, indistinguishable from a stored 0.
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x60;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                int index = 0;
                byte[] response = read.Content.RemoveBegin(3);
                // Big-endian: bytes 00 0A give 10.
                ushort result = (ushort)(response[index++] << 8);
                result |= (response[index++]);
                return result;
            }
            else
                return 0;
        }

        #endregion

        #region --- Slave Product Info ---
        public ProductInfo_Model GetProductInfo(byte modbusID = 0, int tryTimes = 3)
        {
            ProductInfo_Model productInfo_Model = new ProductInfo_Model();
            // Reads 0x1C = 28 registers, 56 bytes, from 0x8000 in one request; the fields below
            // are taken at fixed data offsets.
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x80;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x1C;
            OperateResult<byte[]> read;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);
                    // A successful reply with 30 data bytes or fewer returns null at once without
                    // another try.
                    if (response.Length > 30)
                    {
                        // Data offsets: series 0 to 3, type 4 and 5, test year 6, test week 7,
                        // serial 8 and 9, firmware 10 to 13, hardware 14 and 15, company 16 to 21,
                        // then 14 skipped bytes and the module name at 36 to 45.
                        byte[] series = new byte[4];
                        byte[] version = new byte[7];
                        byte[] hardwareVersion = new byte[2];
                        byte[] companyName = new byte[6];
                        byte[] moduleName = new byte[10];

                        System.Text.ASCIIEncoding ArrLetter = new System.Text.ASCIIEncoding();

                        for (int k = 0; k < series.Length; k++)
                        {
                            series[k] = response[index++];
                        }
                        productInfo_Model.Series = ArrLetter.GetString(series);

                        // Type and SerialNumber are ORed into the values the new model already
                        // holds rather than assigned.
                        productInfo_Model.Type |= (ushort)(response[index++] << 8);
                        productInfo_Model.Type |= (response[index++]);

                        productInfo_Model.YearOfTest = (response[index++]);
                        productInfo_Model.WeekOfTest = (response[index++]);

                        productInfo_Model.SerialNumber |= (ushort)(response[index++] << 8);
                        productInfo_Model.SerialNumber |= (response[index++]);

                        // The four firmware bytes become characters joined with dots, so 'a', 'b',
                        // 'c', 'd' give "a.b.c.d".
                        version[0] = response[index++];
                        version[1] = (byte)'.';
                        version[2] = response[index++];
                        version[3] = (byte)'.';
                        version[4] = response[index++];
                        version[5] = (byte)'.';
                        version[6] = response[index++];
                        productInfo_Model.FirmwareVersion = ArrLetter.GetString(version);
                        for (int k = 0; k < hardwareVersion.Length; k++)
                        {
                            hardwareVersion[k] = response[index++];
                        }
                        // Hardware version mixes forms: byte 1 is printed as a decimal number and
                        // byte 0 as a character, so bytes 0x41 0x02 give "2.A". GetHardwareVer
                        // prints both bytes as characters in the other order.
                        productInfo_Model.HardwareVersion = hardwareVersion[1] + "." + ((char)hardwareVersion[0]);

                        for (int k = 0; k < companyName.Length; k++)
                        {
                            companyName[k] = response[index++];
                        }

                        productInfo_Model.CompanyName = ArrLetter.GetString(companyName);

                        // Skips data bytes 22 to 35 (registers 0x800B to 0x8011) so the name
                        // starts at register 0x8012, where ReadModelName also reads.
                        index += 14;

                        for (int k = 0; k < moduleName.Length; k++)
                        {
                            moduleName[k] = response[index++];
                        }

                        // A 0xFF in the last name byte is dropped; ASCIIEncoding would render it
                        // as '?', so the name is cut to nine characters.
                        if (moduleName[9] == 0xff)
                        {
                            productInfo_Model.ModuleName = ArrLetter.GetString(moduleName).Substring(0, moduleName.Length - 1);
                        }
                        else
                        {
                            productInfo_Model.ModuleName = ArrLetter.GetString(moduleName);
                        }


                        return productInfo_Model;
                    }
                    // A reply too short to parse ends all tries with null.
                    return null;
                }
                Thread.Sleep(Timeout);
            }

            return null;
        }


        public string GetSeries(Byte ModbusID, int tryTimes = 3)
        {
            byte[] sendbytes = new byte[6];
            int j = 0;
            sendbytes[j++] = ModbusID;
            sendbytes[j++] = 0x03;
            sendbytes[j++] = 0x80;
            sendbytes[j++] = 0x00;
            sendbytes[j++] = 0x00;
            // Two registers from 0x8000 give four bytes, decoded as ASCII; string.Empty comes back
            // once every try fails.
            sendbytes[j++] = 0x02;
            OperateResult<byte[]> read;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(sendbytes);
                if (read.IsSuccess)
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);
                    System.Text.ASCIIEncoding ArrLetter = new System.Text.ASCIIEncoding();
                    byte[] Series = new byte[4];
                    for (uint x = 0; x < 4; x++)
                    {
                        Series[x] = response[index++];
                    }
                    return ArrLetter.GetString(Series);
                }

                Thread.Sleep(Timeout);
            }

            return string.Empty;
        }

        public string GetModuleTypeSN(Byte ModbusID)
        {
            byte[] sendbytes = new byte[6];
            int j = 0;
            sendbytes[j++] = ModbusID;
            sendbytes[j++] = 0x03;
            sendbytes[j++] = 0x80;
            sendbytes[j++] = 0x02;
            sendbytes[j++] = 0x00;
            // Reads type register 0x8002 with three fixed tries and formats it as four upper-case
            // hex digits: 0x0104 becomes "0104" and 0xA1 becomes "00A1".
            sendbytes[j++] = 0x01;
            OperateResult<byte[]> read;
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(sendbytes);
                if (read.IsSuccess)
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);

                    ushort ModuleType = (ushort)(response[index++] << 8);
                    ModuleType |= (response[index++]);
                    return ModuleType.ToString("X4");
                }

                Thread.Sleep(Timeout);
            }

            return string.Empty;
        }

        public string GetSerialNumber(Byte ModbusID, int tryTimes = 3)
        {
            byte[] sendbytes = new byte[6];
            int j = 0;
            sendbytes[j++] = ModbusID;
            sendbytes[j++] = 0x03;
            sendbytes[j++] = 0x80;
            sendbytes[j++] = 0x03;
            sendbytes[j++] = 0x00;
            // Two registers from 0x8003: test year byte, test week byte, then a 16-bit serial
            // number.
            sendbytes[j++] = 0x02;

            OperateResult<byte[]> read;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(sendbytes);
                if (read.IsSuccess)
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);
                    ushort year = response[index++];
                    ushort week = response[index++];
                    ushort serialNumber = (ushort)(response[index++] << 8);
                    serialNumber |= (response[index++]);
                    // Year and week are padded to two digits and the serial to five: year 7, week
                    // 3 and serial 412 give "0703" + "00412" = "070300412"; larger values just
                    // make the string longer.
                    return year.ToString().PadLeft(2, '0') + week.ToString().PadLeft(2, '0') + serialNumber.ToString().PadLeft(5, '0');
                }

                Thread.Sleep(Timeout);
            }

            return string.Empty;
        }

        public string GetFirmwareVer(byte modbusID, int tryTimes = 3)
        {
            byte[] sendbytes = new byte[6];
            int j = 0;
            sendbytes[j++] = modbusID;
            sendbytes[j++] = 0x03;
            sendbytes[j++] = 0x80;
            sendbytes[j++] = 0x05;
            sendbytes[j++] = 0x00;
            // Asks for four registers from 0x8005 but uses only the first four data bytes.
            sendbytes[j++] = 0x04;

            OperateResult<byte[]> read;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(sendbytes);
                if (read.IsSuccess)
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);
                    // Needs at least five data bytes though four are used; a shorter successful
                    // reply returns string.Empty without another try.
                    if (response.Length > 4)
                    {
                        System.Text.ASCIIEncoding ArrLetter = new System.Text.ASCIIEncoding();
                        byte[] Version = new byte[7];
                        Version[0] = response[index++];
                        Version[1] = (byte)'.';
                        Version[2] = response[index++];
                        Version[3] = (byte)'.';
                        Version[4] = response[index++];
                        Version[5] = (byte)'.';
                        Version[6] = response[index++];
                        return ArrLetter.GetString(Version);
                    }

                    return string.Empty;
                }

                Thread.Sleep(Timeout);
            }

            return string.Empty;
        }

        public string GetHardwareVer(byte modbusID)
        {
            byte[] sendbytes = new byte[6];
            int j = 0;
            sendbytes[j++] = modbusID;
            sendbytes[j++] = 0x03;
            sendbytes[j++] = 0x80;
            sendbytes[j++] = 0x07;
            sendbytes[j++] = 0x00;
            // Register 0x8007; its two bytes become characters joined by a dot in their received
            // order, so 'B' and '2' give "B.2". Three fixed tries.
            sendbytes[j++] = 0x01;

            OperateResult<byte[]> read;
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(sendbytes);
                if (read.IsSuccess)
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);
                    if (response.Length > 2)
                    {
                        System.Text.ASCIIEncoding ArrLetter = new System.Text.ASCIIEncoding();
                        byte[] Version = new byte[3];
                        Version[0] = response[index++];
                        Version[1] = (byte)'.';
                        Version[2] = response[index++];
                        return ArrLetter.GetString(Version);
                    }

                    return string.Empty;
                }

                Thread.Sleep(Timeout);
            }

            return string.Empty;
        }


        public string ReadModelName()
        {
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x80;
            tempBytes[j++] = 0x12;
            tempBytes[j++] = 0x00;
            // Asks for ten registers from 0x8012, twenty bytes, but only the first ten become the
            // name; unlike GetProductInfo a trailing 0xFF is kept and decodes as '?'. One attempt,
            // "" on failure.
            tempBytes[j++] = 0x0A;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                int index = 0;
                byte[] response = read.Content.RemoveBegin(3);
                byte[] moduleName = new byte[10];
                System.Text.ASCIIEncoding ArrLetter = new System.Text.ASCIIEncoding();
                for (uint i = 0; i < moduleName.Length; i++)
                {
                    moduleName[i] = response[index++];
                }
                return ArrLetter.GetString(moduleName);
            }
            else
                return "";



        }

        /// <summary>
        /// Writes the model's ModbusID into register 0x6000 of unit slaveID once and drops the
        /// result; the overload below writes the same register with three tries and reports
        /// success.
        /// </summary>
        public void WriteSlavesID(byte slaveID, MSeriesSimpleSlavePlus_Model slaveInfo)
        {
            byte[] tempBytes = new byte[9];
            int j = 0;
            tempBytes[j++] = slaveID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x60;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = (byte)slaveInfo.ModbusID;
            m_Modbus.FentavexDefine2(tempBytes);
        }

        public bool WriteSlavesID(byte masterID, byte modbusID)
        {
            byte[] tempBytes = new byte[9];
            int j = 0;
            tempBytes[j++] = masterID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x60;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x00;
            // Same register 0x6000 as the overload above, here with the new ID passed in directly.
            tempBytes[j++] = modbusID;

            OperateResult<byte[]> read;
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if(read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }
            return false;
        }


        public string GetModuleTypeName(Byte masterID)
        {

            // Reads type register 0x8002 once and maps its four-digit hex text to a fixed model
            // name; an unlisted code or a failed read returns an empty string.
            ushort moduletype = 0;
            byte[] sendbytes = new byte[(6)];
            int j = 0;

            sendbytes[j++] = masterID;
            sendbytes[j++] = 0x3;
            sendbytes[j++] = 0x80;
            sendbytes[j++] = 0x02;
            sendbytes[j++] = 0x00;
            sendbytes[j++] = 0x01;

            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(sendbytes);


            if (read.IsSuccess)
            {
                int index = 0;
                byte[] response = read.Content.RemoveBegin(3);
                moduletype = (ushort)(response[index++] << 8);
                moduletype |= (response[index++]);
                // Comparing the hex text means the value 0x0100 matches "0100"; the value is
                // formatted afresh in every branch.
                if (moduletype.ToString("X4") == "0100")
                    return ("GFMS-RM01N");
                else if (moduletype.ToString("X4") == "0200")
                    return ("GFMS-RM01S");
                else if (moduletype.ToString("X4") == "0104")
                    return ("GFGW-RM01N");
                else if (moduletype.ToString("X4") == "0101")
                    return ("GFGW-RM02N");
                else if (moduletype.ToString("X4") == "0201")
                    return ("GFDI-RM01N");
                else if (moduletype.ToString("X4") == "0202")
                    return ("GFDI-RM02N");
                else if (moduletype.ToString("X4") == "0301")
                    return ("GFDO-RM01N");
                else if (moduletype.ToString("X4") == "0302")
                    return ("GFDO-RM02N");
                else if (moduletype.ToString("X4") == "0401")
                    return ("GFAR-RM02");
                else if (moduletype.ToString("X4") == "0402")
                    return ("GFAR-RM02S");
                else if (moduletype.ToString("X4") == "0410")
                    return ("GFAR-RM10");
                else if (moduletype.ToString("X4") == "0420")
                    return ("GFAR-RM20");
                else if (moduletype.ToString("X4") == "0403")
                    return ("GFAR-RM01");
                else if (moduletype.ToString("X4") == "0404")
                    return ("GFAR-RM01S");
                else if (moduletype.ToString("X4") == "0511")
                    return ("GFAI-RM10");
                else if (moduletype.ToString("X4") == "0512")
                    return ("GFAI-RM11");
                else if (moduletype.ToString("X4") == "0521")
                    return ("GFAI-RM20");
                else if (moduletype.ToString("X4") == "0522")
                    return ("GFAI-RM21");
                else if (moduletype.ToString("X4") == "0611")
                    return ("GFAO-RM10");
                else if (moduletype.ToString("X4") == "0612")
                    return ("GFAO-RM11");
                else if (moduletype.ToString("X4") == "0621")
                    return ("GFAO-RM20");
                else if (moduletype.ToString("X4") == "0622")
                    return ("GFAO-RM21");
                else if (moduletype.ToString("X4") == "0710")
                    return ("GFAX-RM10");
                else if (moduletype.ToString("X4") == "0711")
                    return ("GFAX-RM11");
                else if (moduletype.ToString("X4") == "0720")
                    return ("GFAX-RM20");
                else if (moduletype.ToString("X4") == "0721")
                    return ("GFAX-RM21");

            }

            return "";
        }

        public string ReadSlaveFirmwareVersion(byte masterID)
        {
            byte[] bytes2 = new byte[7];
            byte[] sendbytes = new byte[6];
            int j = 0;
            sendbytes[j++] = masterID;
            sendbytes[j++] = 0x3;
            sendbytes[j++] = 0x80;
            sendbytes[j++] = 0x05;
            sendbytes[j++] = 0x00;
            // Three registers from 0x8005; the first four data bytes become a dotted string as in
            // GetFirmwareVer, but with a single attempt and "" on failure.
            sendbytes[j++] = 0x03;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(sendbytes);
            if (read.IsSuccess)
            {
                byte[] response = read.Content.RemoveBegin(3);
                System.Text.ASCIIEncoding ArrLetter = new System.Text.ASCIIEncoding();
                bytes2[0] = response[0];
                bytes2[1] = (byte)'.';
                bytes2[2] = response[1];
                bytes2[3] = (byte)'.';
                bytes2[4] = response[2];
                bytes2[5] = (byte)'.';
                bytes2[6] = response[3];
                return ArrLetter.GetString(bytes2);
            }
            else
                return "";
        }



        #endregion

        #region --- Master Digital/Analog Input/Output Status (Get) ---

        /// <summary>
        /// 讀取Slave DI\AI 狀態
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="startAddress"></param>
        /// <returns></returns>
        public UInt16 MASTER_ReadDIAIOnlineDebug(byte masterID, UInt16 startAddress)
        {
            // Result stays 0 on failure, the same as a register that reads 0.
            ushort result = 0;
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = masterID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = (byte)((startAddress >> 8) & 0xff);
            // Any startAddress is sent high byte first, so 0xA001 goes out as A0 01.
            tempBytes[j++] = (byte)(startAddress & 0xff);
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                int index = 0;
                byte[] response = read.Content.RemoveBegin(3);
                result = (ushort)(response[index++] << 8);
                result |= (response[index++]);
                return result;
            }
            else
                return result;
        }

        public UInt16 MASTER_ReadDIOnlineDebug(byte masterID)
        {


            // Same single-register read fixed at 0x1000, 0 on failure.
            ushort result = 0;
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = masterID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                int index = 0;
                byte[] response = read.Content.RemoveBegin(3);
                result = (ushort)(response[index++] << 8);
                result |= (response[index++]);
                return result;
            }
            else
                return result;
        }

        public List<string> MASTER_ReadDIOnlineDebug_Plus(byte SlaveID)
        {
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = SlaveID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                try
                {
                    // Index starts at 1, the register's low byte, so inputs 0 to 7 come first;
                    // index then drops to 0, the high byte, for inputs 8 to 15.
                    int index = 1;
                    byte[] response = read.Content.RemoveBegin(3);

                    List<string> strs = new List<string>();
                    int tempInt = 0;
                    for (int i = 0; i < 2; i++)
                    {
                        for (int x = 0; x < 8; x++)
                        {
                            // Bit x of the current byte becomes "0" or "1". Register 0x0105 gives
                            // low byte 0x05 as "1","0","1","0","0","0","0","0" and then high byte
                            // 0x01 as "1" and seven "0", so list entry n is bit n of the register.
                            tempInt = (response[index] >> x) & 0x01;
                            strs.Add(tempInt.ToString());
                        }

                        index = index - 1;
                    }




                    return strs;
                }
                catch
                {
                    // Any exception, such as too few data bytes, returns null, the same as a
                    // failed read.
                    return null;
                }
            }
            return null;

        }

        public List<UInt32> MASTER_ReadCounterOnlineDebug_Plus(byte slaveID)
        {

            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = slaveID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            // Eight registers from 0x1000, read as four 32-bit counters.
            tempBytes[j++] = 0x08;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                int index = 0;
                byte[] response = read.Content.RemoveBegin(3);
                List<UInt32> list = new List<uint>();
                for (int i = 0; i < 4; i++)
                {
                    UInt32 temp = 0;
                    // Each counter is big-endian across two registers: 00 01 86 A0 gives
                    // 0x000186A0 = 100000. A top byte of 0x80 or more makes the shifted int
                    // negative, and the cast to UInt32 keeps its bit pattern.
                    temp = ((UInt32)(response[index++] << 24));
                    temp += ((UInt32)(response[index++] << 16));
                    temp += ((UInt32)(response[index++] << 8));
                    temp += ((UInt32)(response[index++] << 0));

                    list.Add(temp);
                }

                return list;
            }
            return null;

        }

        public List<Int16> MASTER_ReadAIOnlineDebug_Plus(byte SlaveID)
        {
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = SlaveID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0xA0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            // Four registers from 0xA000, each a signed 16-bit value.
            tempBytes[j++] = 0x04;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                try
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);

                    List<Int16> strs = new List<Int16>();
                    Int16 tempInt = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        tempInt = 0;
                        // The high byte shifted into an Int16 plus the low byte: FF 9C gives -256
                        // + 156 = -100.
                        tempInt = (Int16)(response[index++] << 8);
                        tempInt += (response[index++]);
                        strs.Add(tempInt);
                    }
                    return strs;
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        public List<Int16> MASTER_ReadAIOnlineDebug2_Plus(byte SlaveID)
        {
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = SlaveID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0xA0;
            tempBytes[j++] = 0x04;
            tempBytes[j++] = 0x00;
            // Same decoding for the four registers 0xA004 to 0xA007.
            tempBytes[j++] = 0x04;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                try
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);

                    List<Int16> strs = new List<Int16>();
                    Int16 tempInt = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        tempInt = 0;
                        tempInt = (Int16)(response[index++] << 8);
                        tempInt += (response[index++]);
                        strs.Add(tempInt);
                    }
                    return strs;
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        public List<Int16> MASTER_ReadAXOnlineDebug_Plus(byte SlaveID)
        {
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = SlaveID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0xA0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            // Only two registers from 0xA000, decoded like the four-channel reads.
            tempBytes[j++] = 0x02;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                try
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);

                    List<Int16> strs = new List<Int16>();
                    Int16 tempInt = 0;
                    for (int i = 0; i < 2; i++)
                    {
                        tempInt = 0;
                        tempInt = (Int16)(response[index++] << 8);
                        tempInt += (response[index++]);
                        strs.Add(tempInt);
                    }
                    return strs;
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        public List<Int16> MASTER_ReadAXOnlineDebug2_Plus(byte SlaveID)
        {
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = SlaveID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0xA0;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = 0x00;
            // Two registers from 0xA002.
            tempBytes[j++] = 0x02;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                try
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);

                    List<Int16> strs = new List<Int16>();
                    Int16 tempInt = 0;
                    for (int i = 0; i < 2; i++)
                    {
                        tempInt = 0;
                        tempInt = (Int16)(response[index++] << 8);
                        tempInt += (response[index++]);
                        strs.Add(tempInt);
                    }
                    return strs;
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }


        /// <summary>
        /// 讀取Slave AI 狀態
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        public Int16 MASTER_ReadAIOnlineDebug(byte masterID, byte channel)
        {
            Int16 result = 0;
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = masterID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0xA0;
            // The channel is the low address byte, so channel 3 reads register 0xA003.
            tempBytes[j++] = channel;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
            if (read.IsSuccess)
            {
                int index = 0;
                byte[] response = read.Content.RemoveBegin(3);
                result = (Int16)(response[index++] << 8);
                // The low byte is ORed over the sign-extended high part, so FF 9C gives -100 as in
                // the list methods.
                result |= (response[index++]);
                return result;
            }
            return result;

        }


        #endregion

        #region --- Master Digital/Analog Input/Output Status (Set) ---

        /// <summary>
        /// 設定Slave DO or AO 狀態 (除了DO外 都用這個設定AO的值)
        /// </summary>
        /// <param name="masterID"></param>
        /// <param name="startAddress"></param>
        /// <param name="data"></param>
        public void MASTER_WriteDOAOOnlineDebug(byte masterID, UInt16 startAddress, UInt16 data)
        {
            // Writes one register at any address with function 0x10; data goes high byte first and
            // the send result is discarded.
            byte[] tempBytes = new byte[9];
            int j = 0;
            tempBytes[j++] = masterID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = (byte)((startAddress >> 8) & 0xff);
            tempBytes[j++] = (byte)(startAddress & 0xff);
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = (byte)((data >> 8) & 0xff);
            tempBytes[j++] = (byte)(data & 0xff);
            m_Modbus.FentavexDefine2(tempBytes);
        }

        /// <summary>
        /// 設定Slave DO 狀態
        /// </summary>
        /// <param name="SlaveID">SlaveID</param>
        /// <param name="data">設定DO</param>
        public bool MASTER_WriteDOOnlineDebug(byte SlaveID, UInt16 data)
        {

            byte[] tempBytes = new byte[9];
            int j = 0;
            tempBytes[j++] = SlaveID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0x20;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = (byte)((data >> 8) & 0xff);
            // Register 0x2000, data high byte first, so 0x0005 goes out as 00 05; three tries with
            // Timeout ms between them.
            tempBytes[j++] = (byte)(data & 0xff);
            OperateResult<byte[]> read;
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }

            return false;
        }

        /// <summary>
        /// 設定Slave AO 狀態
        /// </summary>
        /// <param name="SlaveID">SlaveID</param>
        /// <param name="channel">設定AO Channel</param>
        /// <param name="data">設定AO</param>
        public bool MASTER_WriteAOOnlineDebug(byte SlaveID, byte channel, Int16 data)
        {
            byte[] tempBytes = new byte[9];
            int j = 0;
            tempBytes[j++] = SlaveID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0xB0;
            // Register 0xB000 + channel; the signed value -100 goes out as FF 9C because the shift
            // keeps the sign and the mask cuts to one byte.
            tempBytes[j++] = channel;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x01;
            tempBytes[j++] = 0x02;
            tempBytes[j++] = (byte)((data >> 8) & 0xff);
            tempBytes[j++] = (byte)(data & 0xff);
            OperateResult<byte[]> read;
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }

            return false;
        }


        #endregion



        #endregion

        #region --- AM3352 API ---
        /// <summary>
        /// 檢查Boot是否成功
        /// </summary>
        /// <returns></returns>
        public string CheckIAP(int tryTimes = 3)
        {

            // An eight-byte command sent through the serial-port call rather than the Modbus call;
            // any non-empty reply is returned decoded as ASCII without its content being checked.
            byte[] tempBytes = new byte[8];
            int j = 0;
            tempBytes[j++] = 0x43;
            tempBytes[j++] = 0x68;
            tempBytes[j++] = 0x65;
            tempBytes[j++] = 0x63;
            tempBytes[j++] = 0x6B;
            tempBytes[j++] = 0x49;
            tempBytes[j++] = 0x41;
            tempBytes[j++] = 0x50;
            byte[] read;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine4SerialPort(tempBytes);
                if (read.Length != 0)
                {
                    var a = read;
                    System.Text.ASCIIEncoding tempString = new System.Text.ASCIIEncoding();

                    string str = tempString.GetString(a);
                    return str;
                }

                // A fixed 300 ms wait between tries in place of Timeout.
                Thread.Sleep(300);
            }

            return string.Empty;
        }

        /// <summary>
        /// IAP模式
        /// </summary>
        public void UseIAP(int tryTimes = 1)
        {
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = 0x55; //U
            tempBytes[j++] = 0x73; //s
            tempBytes[j++] = 0x65; //e
            tempBytes[j++] = 0x49; //I
            tempBytes[j++] = 0x41; //A
            tempBytes[j++] = 0x50; //P
            // Sent once through the serial-port call; the reply is not examined.
            m_Modbus.FentavexDefine4SerialPort(tempBytes);
        }
        #endregion

        #region --- Master Upgrade / Master Update ---

        /// <summary>
        /// Upgrade Master - Receive
        /// </summary>
        /// <param name="TargetID"></param>
        /// <param name="Address"></param>
        /// <returns></returns>
        public byte[] Read_Master_Source_Code(byte TargetID, Int32 Address, int tryTimes = 3)
        {
            // Function 0x03 read of eight registers, 16 bytes, at Address; only Address's low 16
            // bits are sent, high byte first.
            UInt16 ReciveLength = 6;
            byte[] bytes1 = new byte[ReciveLength];
            int j = 0;
            // While ReadResult is false the frame goes to unit 1 whatever TargetID holds; every
            // master-upgrade method makes the same substitution.
            if (!ReadResult)
                TargetID = 1;
            bytes1[j++] = TargetID;
            bytes1[j++] = 0x03;
            bytes1[j++] = (byte)(Address >> 8);
            bytes1[j++] = (byte)(Address & 0xFF);
            bytes1[j++] = 0x00;
            bytes1[j++] = 0x08;
            byte[] response1;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                response1 = m_Modbus.FentavexDefine4SerialPort(bytes1);
                // Requiring function byte 3 at index 1 rejects exception replies; the data comes
                // back without the three header bytes.
                if (response1.Length != 0 && response1[1] == 3)
                {

                    byte[] result = response1.RemoveBegin(3);
                    return result;
                }
                else
                    Thread.Sleep(300);
            }
            // An empty array, not null, signals failure after the last try.
            return new byte[0];


        }

        /// <summary>
        /// Upgrade Master - Erase Flash OK
        /// </summary>
        /// <param name="TargetID"></param>
        /// <returns></returns>
        public Int32 Check_Erase(byte TargetID, int tryTimes = 3)
        {
            UInt16 ReciveLength = 6;
            byte[] bytes1 = new byte[ReciveLength];
            int j = 0;
            if (!ReadResult)
                TargetID = 1;
            bytes1[j++] = TargetID;
            bytes1[j++] = 0x03;
            // One register at 0xFCCF; the reply must also report byte count 2 at index 2.
            bytes1[j++] = 0xFC;
            bytes1[j++] = 0xCF;
            bytes1[j++] = 0x00; ;
            bytes1[j++] = 0x01;
            byte[] response1;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                response1 = m_Modbus.FentavexDefine4SerialPort(bytes1);
                if (response1.Length != 0 && response1[1] == 3 && response1[2] == 0x02)
                {
                    byte[] Result = response1.RemoveBegin(3);

                    // The two data bytes combine high first: 00 01 gives 1.
                    return ((Result[0] << 8) + (Result[1] & 0xFF));
                }
                else
                    Thread.Sleep(Timeout);
            }

            // 999 is the value returned when no valid reply came back.
            return 999;
        }

        /// <summary>
        /// Upgrade Master 
        /// </summary>
        /// <param name="CurrentIndex"></param>
        /// <param name="ReadBinData"></param>
        /// <param name="TargetID"></param>
        /// <returns></returns>
        public bool Master_Firmware_Update(byte TargetID, int CurrentIndex, int[] ReadBinData, int tryTimes = 3)
        {
            ushort ReciveLength = 16;
            byte[] bytes1 = new byte[ReciveLength];
            // Function 0x10 writes eight registers, byte count 0x10, at CurrentIndex: 7 header
            // bytes plus 16 data bytes make 23, so ReadBinData may hold at most eight values, and
            // fewer leave the remaining data bytes zero.
            byte[] SendByte = new byte[23];
            UInt16 index = 0;
            if (!ReadResult)
                TargetID = 1;
            SendByte[index++] = TargetID;
            SendByte[index++] = 0x10;
            // Only the low 16 bits of CurrentIndex form the register address, high byte first.
            SendByte[index++] = (byte)((CurrentIndex & 0xFF00) >> 8); ;
            SendByte[index++] = (byte)(CurrentIndex & 0xFF);
            SendByte[index++] = 0x00;
            SendByte[index++] = 0x08;
            SendByte[index++] = 0x10;
            for (int i = 0; i < ReadBinData.Length; i++)
            {
                // BitConverter gives the int's bytes in machine order, little-endian on the usual
                // .NET platforms, so b2[1] is bits 8 to 15 and b2[0] bits 0 to 7: 0x1234 goes out
                // as 12 34, and bits above 15 are dropped.
                Byte[] b2 = BitConverter.GetBytes(ReadBinData[i]);
                SendByte[index++] = (b2[1]);
                SendByte[index++] = (b2[0]);
            }
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                // This send call reports only success or failure; no reply data is examined here.
                bool OK = m_Modbus.FentavexDefine7SerialPort(SendByte);
                if (OK)
                {
                    return true;
                }
                else
                    Thread.Sleep(Timeout);
            }

            return false;
        }

        /// <summary>
        /// Receive Flash CS
        /// </summary>
        /// <param name="TargetID"></param>
        /// <returns></returns>
        public byte[] Read_Master_CheckSum(byte TargetID)
        {
            UInt16 ReciveLength = 6;
            byte[] bytes1 = new byte[ReciveLength];
            int j = 0;
            if (!ReadResult)
                TargetID = 1;

            bytes1[j++] = TargetID;
            bytes1[j++] = 0x03;
            // Two registers from 0xFBBF; returns the data bytes after the three-byte header, or an
            // empty array after three failed tries.
            bytes1[j++] = 0xFB;
            bytes1[j++] = 0xBF;
            bytes1[j++] = 0x00;
            bytes1[j++] = 0x02;
            byte[] response1;
            for (int i = 0; i < 3; i++)
            {
                response1 = m_Modbus.FentavexDefine4SerialPort(bytes1);
                if (response1.Length != 0 && response1[1] == 3)
                {

                    byte[] result = response1.RemoveBegin(3);
                    return result;
                }
                else
                    Thread.Sleep(Timeout);
            }
            return new byte[0];
        }

        /// <summary>
        /// Check Flash CS OK
        /// </summary>
        /// <param name="TargetID"></param>
        public void Check_Master_CheckSum(byte TargetID = 1)
        {
            UInt16 ReciveLength = 9;
            byte[] SendByte = new byte[ReciveLength];
            int j = 0;
            if (!ReadResult)
                TargetID = 1;

            SendByte[j++] = TargetID;
            SendByte[j++] = 0x10;
            // Writes one register at 0xFAAF whose two data bytes are both the character 'Z',
            // through another serial-port send call whose result is dropped.
            SendByte[j++] = 0xFA;
            SendByte[j++] = 0xAF;
            SendByte[j++] = 0x00;
            SendByte[j++] = 0x01;
            SendByte[j++] = 0x02;
            SendByte[j++] = (byte)'Z';
            SendByte[j++] = (byte)'Z';
            m_Modbus.FentavexDefine3SerialPort(SendByte);
        }

        #endregion

        #region --- Slave Update (using Modbus CRC_16 ) ---

        /// <summary>
        /// Starts a slave update: keeps the image, then asks whether the slave is ready. The later
        /// calls depend on state set along the way: GetBlockFeedBack needs the image stored here,
        /// GetUpdateStatus2FeedBack needs totalCount from GetBlockFeedBack, and
        /// GetUpdateStatus3FeedBack continues the packet count it starts.
        /// </summary>
        public byte SlaveFirmwareUpdate(byte[] binFileData)
        {
            byte[] sendbytes = new byte[3];
            int j = 0;
            // A three-byte request: address 0x01 and the command bytes 46 95, which the reply has
            // to echo.
            sendbytes[j++] = 0x01;
            sendbytes[j++] = 0x46;
            sendbytes[j++] = 0x95;
            // Stored before the send, so a failed handshake still leaves the image in place for
            // the block methods.
            tempBinFileData = binFileData;

            byte[] bytes = m_Modbus.FentavexDefine6SerialPort(sendbytes);
            // A valid reply is exactly six bytes whose CRC check over all six, trailing CRC
            // included, leaves zero, and which echoes 46 95 at indexes 1 and 2.
            if (bytes.Length == 6 && GetCRC(bytes, bytes.Length, 0) && bytes[1] == 0x46 && bytes[2] == 0x95)
            {
                // Status byte 0x00 gives 1 and 0x01 gives 0; any other status or a bad reply gives
                // 0xFF.
                if (bytes[3] == 0x00)
                {
                    return 1;
                }
                else if (bytes[3] == 0x01)
                {
                    return 0;
                }
                else
                {
                    return 0xFF;
                }
            }
            else
            {
                return 0xFF;
            }

        }

        public byte GetBlockFeedBack(byte tempDeviceBlock)
        {
            UInt16 ReciveLength = 36;
            byte[] sendbytes = new byte[ReciveLength];
            int j = 0;
            // Both counters are reset, so calling this again restarts the packet sequence.
            currentCount = 0;
            totalCount = 0;


            sendbytes[j++] = 0x01;
            sendbytes[j++] = 0x46;
            sendbytes[j++] = 0x97;
            // Bytes 3 to 17 are fifteen fixed characters, each XORed with 0x78; the same mask
            // applies to the counters below.
            sendbytes[3] = ((byte)(Convert.ToByte('d') ^ 0x78));
            sendbytes[4] = ((byte)(Convert.ToByte('i') ^ 0x78));
            sendbytes[5] = ((byte)(Convert.ToByte('n') ^ 0x78));
            sendbytes[6] = ((byte)(Convert.ToByte('k') ^ 0x78));
            sendbytes[7] = ((byte)(Convert.ToByte('l') ^ 0x78));
            sendbytes[8] = ((byte)(Convert.ToByte('e') ^ 0x78));
            sendbytes[9] = ((byte)(Convert.ToByte('+') ^ 0x78));
            sendbytes[10] = ((byte)(Convert.ToByte('F') ^ 0x78));
            sendbytes[11] = ((byte)(Convert.ToByte('W') ^ 0x78));
            sendbytes[12] = ((byte)(Convert.ToByte('U') ^ 0x78));
            sendbytes[13] = ((byte)(Convert.ToByte('P') ^ 0x78));
            sendbytes[14] = ((byte)(Convert.ToByte('D') ^ 0x78));
            sendbytes[15] = ((byte)(Convert.ToByte('A') ^ 0x78));
            sendbytes[16] = ((byte)(Convert.ToByte('T') ^ 0x78));
            sendbytes[17] = ((byte)(Convert.ToByte('E') ^ 0x78));

            // Packet number, low byte then high byte, both masked; it is 0 in this frame.
            sendbytes[18] = ((byte)(Convert.ToByte(((currentCount & 0xFF)) ^ 0x78)));
            sendbytes[19] = ((byte)(Convert.ToByte(currentCount >> 8) ^ 0x78));

            // totalCount comes from image bytes 6 to 9 read as a little-endian 32-bit value after
            // each byte is unmasked with 0x78, then shifted right by 7, that is divided by 128. If
            // those bytes unmask to 00 10 00 00 the value is 0x1000 = 4096 and totalCount is 32
            // packets; a remainder below 128 bytes is dropped.
            totalCount = ((tempBinFileData[6] ^ 0x78) + ((tempBinFileData[7] ^ 0x78) << 8) + ((tempBinFileData[8] ^ 0x78) << 16) + ((tempBinFileData[9] ^ 0x78) << 24)) >> 7;

            // The total is masked the same way; Convert.ToByte on totalCount >> 8 throws
            // OverflowException once totalCount reaches 65536.
            sendbytes[20] = ((byte)(Convert.ToByte(((totalCount & 0xFF)) ^ 0x78)));
            sendbytes[21] = ((byte)(Convert.ToByte(totalCount >> 8) ^ 0x78));

            sendbytes[22] = 0x74; //content id
            sendbytes[23] = 0x78; //CS

            // Image bytes 2 to 9 are copied unchanged: four length bytes and the four masked size
            // bytes used above.
            sendbytes[24] = tempBinFileData[2];//content len
            sendbytes[25] = tempBinFileData[3];
            sendbytes[26] = tempBinFileData[4];
            sendbytes[27] = tempBinFileData[5];

            sendbytes[28] = tempBinFileData[6];//content value
            sendbytes[29] = tempBinFileData[7];
            sendbytes[30] = tempBinFileData[8];
            sendbytes[31] = tempBinFileData[9];

            // Block 0 sends image bytes 10 to 13 and block 1 bytes 14 to 17; any other block value
            // leaves bytes 32 to 35 zero. The image therefore needs at least 18 bytes.
            if (tempDeviceBlock == 0x00)
            {
                sendbytes[32] = tempBinFileData[10];
                sendbytes[33] = tempBinFileData[11];
                sendbytes[34] = tempBinFileData[12];
                sendbytes[35] = tempBinFileData[13];
            }
            else if (tempDeviceBlock == 0x01)
            {
                sendbytes[32] = tempBinFileData[14];
                sendbytes[33] = tempBinFileData[15];
                sendbytes[34] = tempBinFileData[16];
                sendbytes[35] = tempBinFileData[17];
            }


            byte[] bytes = m_Modbus.FentavexDefine6SerialPort(sendbytes);
            // Returns the status byte of a six-byte reply that passes the CRC check and echoes 46
            // 97, otherwise 0xFF.
            if (bytes.Length == 6 && GetCRC(bytes, bytes.Length, 0) && bytes[1] == 0x46 && bytes[2] == 0x97)
            {
                return bytes[3];
            }
            else
            {
                return 0xFF;
            }
        }

        public byte GetUpdateStatus2FeedBack(byte tempDeviceBlock)
        {
            UInt16 ReciveLength = 154;
            // 154 bytes: the same 24-byte header layout as GetBlockFeedBack followed by one
            // 128-byte packet.
            byte[] sendbytes = new byte[ReciveLength];
            int j = 0;
            sendbytes[j++] = 0x01;
            sendbytes[j++] = 0x46;
            sendbytes[j++] = 0x97;
            sendbytes[3] = ((byte)(Convert.ToByte('d') ^ 0x78));
            sendbytes[4] = ((byte)(Convert.ToByte('i') ^ 0x78));
            sendbytes[5] = ((byte)(Convert.ToByte('n') ^ 0x78));
            sendbytes[6] = ((byte)(Convert.ToByte('k') ^ 0x78));
            sendbytes[7] = ((byte)(Convert.ToByte('l') ^ 0x78));
            sendbytes[8] = ((byte)(Convert.ToByte('e') ^ 0x78));
            sendbytes[9] = ((byte)(Convert.ToByte('+') ^ 0x78));
            sendbytes[10] = ((byte)(Convert.ToByte('F') ^ 0x78));
            sendbytes[11] = ((byte)(Convert.ToByte('W') ^ 0x78));
            sendbytes[12] = ((byte)(Convert.ToByte('U') ^ 0x78));
            sendbytes[13] = ((byte)(Convert.ToByte('P') ^ 0x78));
            sendbytes[14] = ((byte)(Convert.ToByte('D') ^ 0x78));
            sendbytes[15] = ((byte)(Convert.ToByte('A') ^ 0x78));
            sendbytes[16] = ((byte)(Convert.ToByte('T') ^ 0x78));
            sendbytes[17] = ((byte)(Convert.ToByte('E') ^ 0x78));

            // Fixes this frame as packet 1; GetUpdateStatus3FeedBack continues from here.
            currentCount = 1;

            // A block value other than 0 or 1 leaves bytes 18 to 153 zero and the frame is still
            // sent.
            if (tempDeviceBlock == 0x00)
            {
                sendbytes[18] = ((byte)(Convert.ToByte(((currentCount & 0xFF)) ^ 0x78)));
                sendbytes[19] = ((byte)(Convert.ToByte(currentCount >> 8) ^ 0x78));

                // Uses the totalCount left by GetBlockFeedBack; before that method has run it is
                // 0.
                sendbytes[20] = ((byte)(Convert.ToByte(((totalCount & 0xFF)) ^ 0x78)));
                sendbytes[21] = ((byte)(Convert.ToByte(totalCount >> 8) ^ 0x78));

                sendbytes[22] = 0xF8; //content id
                sendbytes[23] = 0x78; //CS
                for (int i = 0; i < 128; i++)
                {

                    // Block 0's packets start right after the 18-byte image header: packet n
                    // begins at 18 + (n-1)*128, so packet 1 covers bytes 18 to 145.
                    sendbytes[24 + i] = (tempBinFileData[18 + ((currentCount - 1) << 7) + i]);
                }
            }
            else if (tempDeviceBlock == 0x01)
            {
                sendbytes[18] = ((byte)(Convert.ToByte(((currentCount & 0xFF)) ^ 0x78)));
                sendbytes[19] = ((byte)(Convert.ToByte(currentCount >> 8) ^ 0x78));

                sendbytes[20] = ((byte)(Convert.ToByte(((totalCount & 0xFF)) ^ 0x78)));
                sendbytes[21] = ((byte)(Convert.ToByte(totalCount >> 8) ^ 0x78));

                sendbytes[22] = 0xF8; //content id
                sendbytes[23] = 0x78; //CS
                for (int i = 0; i < 128; i++)
                {

                    // Block 1's packets follow all totalCount packets of block 0: with totalCount
                    // 32, its packet 1 starts at 18 + 32*128 = 4114.
                    sendbytes[24 + i] = (tempBinFileData[18 + (totalCount << 7) + ((currentCount - 1) << 7) + i]);
                }
            }



            byte[] bytes = m_Modbus.FentavexDefine6SerialPort(sendbytes);
            if (bytes.Length == 6 && GetCRC(bytes, bytes.Length, 0) && bytes[1] == 0x46 && bytes[2] == 0x97)
            {
                return bytes[3];
            }
            else
            {
                return 0xFF;
            }
        }

        public byte GetUpdateStatus3FeedBack(byte tempDeviceBlock)
        {
            UInt16 ReciveLength = 154;
            byte[] sendbytes = new byte[ReciveLength];
            int j = 0;
            sendbytes[j++] = 0x01;
            sendbytes[j++] = 0x46;
            sendbytes[j++] = 0x97;
            sendbytes[3] = ((byte)(Convert.ToByte('d') ^ 0x78));
            sendbytes[4] = ((byte)(Convert.ToByte('i') ^ 0x78));
            sendbytes[5] = ((byte)(Convert.ToByte('n') ^ 0x78));
            sendbytes[6] = ((byte)(Convert.ToByte('k') ^ 0x78));
            sendbytes[7] = ((byte)(Convert.ToByte('l') ^ 0x78));
            sendbytes[8] = ((byte)(Convert.ToByte('e') ^ 0x78));
            sendbytes[9] = ((byte)(Convert.ToByte('+') ^ 0x78));
            sendbytes[10] = ((byte)(Convert.ToByte('F') ^ 0x78));
            sendbytes[11] = ((byte)(Convert.ToByte('W') ^ 0x78));
            sendbytes[12] = ((byte)(Convert.ToByte('U') ^ 0x78));
            sendbytes[13] = ((byte)(Convert.ToByte('P') ^ 0x78));
            sendbytes[14] = ((byte)(Convert.ToByte('D') ^ 0x78));
            sendbytes[15] = ((byte)(Convert.ToByte('A') ^ 0x78));
            sendbytes[16] = ((byte)(Convert.ToByte('T') ^ 0x78));
            sendbytes[17] = ((byte)(Convert.ToByte('E') ^ 0x78));

            // The counter advances before the frame is built, so the first call after
            // GetUpdateStatus2FeedBack sends packet 2, and it advances even when the reply turns
            // out bad.
            currentCount++;

            if (tempDeviceBlock == 0x00)
            {
                sendbytes[18] = ((byte)(Convert.ToByte(((currentCount & 0xFF)) ^ 0x78)));
                sendbytes[19] = ((byte)(Convert.ToByte(currentCount >> 8) ^ 0x78));

                sendbytes[20] = ((byte)(Convert.ToByte(((totalCount & 0xFF)) ^ 0x78)));
                sendbytes[21] = ((byte)(Convert.ToByte(totalCount >> 8) ^ 0x78));

                sendbytes[22] = 0xF8; //content id
                sendbytes[23] = 0x78; //CS
                for (int i = 0; i < 128; i++)
                {

                    // Packet 3 of block 0, for example, starts at 18 + 2*128 = 274.
                    sendbytes[24 + i] = (tempBinFileData[18 + ((currentCount - 1) << 7) + i]);
                }
            }
            else if (tempDeviceBlock == 0x01)
            {
                sendbytes[18] = ((byte)(Convert.ToByte(((currentCount & 0xFF)) ^ 0x78)));
                sendbytes[19] = ((byte)(Convert.ToByte(currentCount >> 8) ^ 0x78));

                sendbytes[20] = ((byte)(Convert.ToByte(((totalCount & 0xFF)) ^ 0x78)));
                sendbytes[21] = ((byte)(Convert.ToByte(totalCount >> 8) ^ 0x78));

                sendbytes[22] = 0xF8; //content id
                sendbytes[23] = 0x78; //CS
                for (int i = 0; i < 128; i++)
                {

                    // For block 1 the same packet 3 with totalCount 32 starts at 18 + 4096 + 256 =
                    // 4370.
                    sendbytes[24 + i] = (tempBinFileData[18 + (totalCount << 7) + ((currentCount - 1) << 7) + i]);
                }
            }

            // Each call returns the slave's status byte, or 0xFF for a missing or invalid reply;
            // the caller decides when the last of totalCount packets has gone out.
            byte[] bytes = m_Modbus.FentavexDefine6SerialPort(sendbytes);
            if (bytes.Length == 6 && GetCRC(bytes, bytes.Length, 0) && bytes[1] == 0x46 && bytes[2] == 0x97)
            {
                return bytes[3];
            }
            else
            {
                return 0xFF;
            }
        }

        /// <summary>
        /// Computes the Modbus CRC-16, starting at 0xFFFF with the reflected polynomial 0xA001,
        /// over the first frameLength bytes. Mode 1 stores the result's bytes in CRCLowByte and
        /// CRCHighByte; mode 0 checks a frame that already ends with its CRC, low byte first, since
        /// the CRC over such a frame is 0. Any other mode returns true without checking.
        /// </summary>
        private bool GetCRC(Byte[] data, int frameLength, int mode)
        { // CRC
            UInt16 crc = 0xFFFF;
            char c;
            for (int i = 0; i < frameLength; i++)
            {
                // Each byte is XORed into the low byte and then shifted out bit by bit; whenever
                // the bit shifted out is 1, the polynomial is XORed in.
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                {
                    c = (char)(crc & 1);
                    crc = (UInt16)((crc >> 1) & 0x7FFF);
                    if (c == 1)
                        crc ^= 0xA001;
                }
            }
            if (mode == 1)
            {
                CRCLowByte = (byte)(crc & 0xFF);
                CRCHighByte = (byte)((crc >> 8) & 0xFF);
            }
            else if (mode == 0)
            {
                // Both halves must be zero for a frame to pass.
                if (((byte)(crc & 0xFF) != 0x00) || ((byte)((crc >> 8) & 0xFF) != 0x00)) return false;
            }
            return true;
        }

        #endregion


        #region Slave Configure - RTD
        public MSeriesRTDPlus_Model ReadRTDParam(byte modbusID, int tryTimes = 3)
        {
            MSeriesRTDPlus_Model rTDPlus_Model = new MSeriesRTDPlus_Model();
            byte[] bytes = new byte[6];
            int j = 0;
            bytes[j++] = modbusID;
            bytes[j++] = 0x03;
            // Reads four registers from 0xF000, the address ReadAnalogLimit also reads; here only
            // the first two registers are taken, as RTD settings.
            bytes[j++] = 0xF0;
            bytes[j++] = 0x00;
            bytes[j++] = 0x00;
            bytes[j++] = 0x04;
            OperateResult<byte[]> read;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(bytes);
                if (read.IsSuccess)
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);

                    // ResistanceMode is the first register, signed and high byte first; WiringMode
                    // and TemperatureUnit are the high and low bytes of the second register.
                    rTDPlus_Model.ResistanceMode = (Int16)(response[index++] << 8);
                    rTDPlus_Model.ResistanceMode |= response[index++];

                    rTDPlus_Model.WiringMode = response[index++];
                    rTDPlus_Model.TemperatureUnit = response[index++];


                    return rTDPlus_Model;

                }
                else
                {
                    Thread.Sleep(Timeout);
                }
            }

            return null;

        }

        public bool WriteRTDParam(byte modbusID, MSeriesRTDPlus_Model rTDPlus_Model, int tryTimes = 3)
        {
            // Eight registers from 0xF000 with 16 data bytes: the same four bytes (resistance mode
            // high and low, wiring mode, temperature unit) repeated four times.
            byte[] bytes = new byte[23];
            int j = 0;
            bytes[j++] = modbusID;
            bytes[j++] = 0x10;
            bytes[j++] = 0xF0;
            bytes[j++] = 0x00;
            bytes[j++] = 0x00;
            bytes[j++] = 0x08;
            bytes[j++] = 0x10;
            bytes[j++] = (byte)((rTDPlus_Model.ResistanceMode >> 8) & 0xff);
            bytes[j++] = (byte)((rTDPlus_Model.ResistanceMode) & 0xff);
            // The casts keep only the low eight bits of WiringMode and TemperatureUnit.
            bytes[j++] = (byte)rTDPlus_Model.WiringMode;
            bytes[j++] = (byte)rTDPlus_Model.TemperatureUnit;
            bytes[j++] = (byte)((rTDPlus_Model.ResistanceMode >> 8) & 0xff);
            bytes[j++] = (byte)((rTDPlus_Model.ResistanceMode) & 0xff);
            bytes[j++] = (byte)rTDPlus_Model.WiringMode;
            bytes[j++] = (byte)rTDPlus_Model.TemperatureUnit;
            bytes[j++] = (byte)((rTDPlus_Model.ResistanceMode >> 8) & 0xff);
            bytes[j++] = (byte)((rTDPlus_Model.ResistanceMode) & 0xff);
            bytes[j++] = (byte)rTDPlus_Model.WiringMode;
            bytes[j++] = (byte)rTDPlus_Model.TemperatureUnit;
            bytes[j++] = (byte)((rTDPlus_Model.ResistanceMode >> 8) & 0xff);
            bytes[j++] = (byte)((rTDPlus_Model.ResistanceMode) & 0xff);
            bytes[j++] = (byte)rTDPlus_Model.WiringMode;
            bytes[j++] = (byte)rTDPlus_Model.TemperatureUnit;
            OperateResult<byte[]> read;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                read = m_Modbus.FentavexDefine2(bytes);
                if (read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }

            return false;
        }

        public MSeriesRTDPlus_Model ReadRTDOffset(byte modbusID)
        {
            MSeriesRTDPlus_Model rTDPlus_Model = new MSeriesRTDPlus_Model();
            byte[] tempBytes = new byte[6];
            int j = 0;
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x03;
            tempBytes[j++] = 0xD0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x04;
            OperateResult<byte[]> read;
            // Same read of four registers at 0xD000 as ReadAnalogOffset, decoded into the RTD
            // model, with three fixed tries.
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    int index = 0;
                    byte[] response = read.Content.RemoveBegin(3);
                    if (response.Length > 1)
                    {

                        rTDPlus_Model.Ch1_Offset = (Int16)(response[index++] << 8);
                        rTDPlus_Model.Ch1_Offset |= response[index++];

                        rTDPlus_Model.Ch2_Offset = (Int16)(response[index++] << 8);
                        rTDPlus_Model.Ch2_Offset |= response[index++];

                        rTDPlus_Model.Ch3_Offset = (Int16)(response[index++] << 8);
                        rTDPlus_Model.Ch3_Offset |= response[index++];

                        rTDPlus_Model.Ch4_Offset = (Int16)(response[index++] << 8);
                        rTDPlus_Model.Ch4_Offset |= response[index++];

                        return rTDPlus_Model;
                    }
                }
                else
                {
                    Thread.Sleep(Timeout);
                }
            }

            return null;
        }

        public bool WriteRTDOffset(byte modbusID, MSeriesRTDPlus_Model rTDPlus_Model)
        {
            // Four signed offsets, high byte first, written to 0xD000 with three tries; the frame
            // matches WriteAnalogOffset.
            byte[] tempBytes = new byte[15];
            int j = 0;
            tempBytes[j++] = modbusID;
            tempBytes[j++] = 0x10;
            tempBytes[j++] = 0xD0;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x00;
            tempBytes[j++] = 0x04;
            tempBytes[j++] = 0x08;
            tempBytes[j++] = (byte)((rTDPlus_Model.Ch1_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((rTDPlus_Model.Ch1_Offset) & 0xff);
            tempBytes[j++] = (byte)((rTDPlus_Model.Ch2_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((rTDPlus_Model.Ch2_Offset) & 0xff);
            tempBytes[j++] = (byte)((rTDPlus_Model.Ch3_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((rTDPlus_Model.Ch3_Offset) & 0xff);
            tempBytes[j++] = (byte)((rTDPlus_Model.Ch4_Offset >> 8) & 0xff);
            tempBytes[j++] = (byte)((rTDPlus_Model.Ch4_Offset) & 0xff);



            OperateResult<byte[]> read;
            for (int i = 0; i < 3; i++)
            {
                read = m_Modbus.FentavexDefine2(tempBytes);
                if (read.IsSuccess)
                {
                    return true;
                }

                Thread.Sleep(Timeout);
            }
            return false;
        }

        #endregion

        #region 暫存器讀寫 (Modbus RTU)
        protected override byte[] ReadRegisters(byte modbusID, ushort address, ushort count, int tryTimes)
        {
            // Generic function 0x03 request built from address and count, both high byte first:
            // address 0x6000 with count 3 gives id, 03, 60, 00, 00, 03.
            byte[] tempBytes = { modbusID, 0x03, (byte)(address >> 8), (byte)address, (byte)(count >> 8), (byte)count };
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                // A reply counts only with at least 5 + count*2 bytes and an echoed function 3;
                // for count 3 that means 11 bytes, and the result is the six data bytes between
                // the header and the last two bytes.
                OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
                // 回應 [id][03][byte 數][資料][CRC]
                if (read.IsSuccess && read.Content.Length >= 5 + count * 2 && read.Content[1] == 0x03)
                    return read.Content.RemoveBegin(3).RemoveLast(2);
                Thread.Sleep(Timeout);
            }
            // Null, not an empty array, once every try has failed.
            return null;
        }

        protected override bool WriteRegisters(byte modbusID, ushort address, ushort[] values, int tryTimes)
        {
            // Builds the 0x10 frame: quantity high byte fixed at 0, quantity low byte
            // values.Length, byte count values.Length*2, then each value high byte first. Both
            // byte casts wrap, so the header matches the data only up to 127 values; values 0x0005
            // and 0x0102 give data 00 05 01 02.
            byte[] tempBytes = new byte[] { modbusID, 0x10, (byte)(address >> 8), (byte)address, 0x00, (byte)values.Length, (byte)(values.Length * 2) }
                .Concat(values.SelectMany(v => new[] { (byte)(v >> 8), (byte)v })).ToArray();
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                OperateResult<byte[]> read = m_Modbus.FentavexDefine2(tempBytes);
                // Success needs at least six reply bytes and the echoed function 0x10; an
                // exception reply fails the check and leads to another try.
                if (read.IsSuccess && read.Content.Length >= 6 && read.Content[1] == 0x10)
                    return true;
                Thread.Sleep(Timeout);
            }
            return false;
        }
        #endregion

        /// <summary> Master 的 Slave 表：數量 (0x7000)，第 i 筆 ID 與型號 (0x7000 + (i+1)×2) </summary>
        public bool SetSlaveModbusIDAndType(int index, SlaveModuleInfo_Model slaveInfo, int tryTimes = 3) => WriteRegisters(0x00, (ushort)(0x7000 + (index + 1) * 2), new ushort[] { slaveInfo.SlaveID, slaveInfo.Type }, tryTimes);

        public SlaveModuleInfo_Model GetSlaveInfo(int index, byte? slaveCount, int tryTimes = 3)
        {
            // index < slaveCount on a byte? is false when slaveCount is null or index is not below
            // it, and then no read is made and null comes back; otherwise two registers at 0x7000
            // + (index+1)*2 on unit 0 are read.
            byte[] data = index < slaveCount ? ReadRegisters(0x00, (ushort)(0x7000 + (index + 1) * 2), 2, tryTimes) : null;
            // Data byte 1 is the ID register's low byte and bytes 2 and 3 the Type register: 00 05
            // 01 02 gives SlaveID 5 and Type 0x0102.
            return data == null ? null : new SlaveModuleInfo_Model() { SlaveID = data[1], Type = (ushort)(data[2] << 8 | data[3]) };
        }

        /// <summary> 單一 Slave (USB 直連) 的 ModbusID、鮑率、模式 (0x6000 起 3 個暫存器) </summary>
        public SimpleSlave_Model GetSimpleSlaveInfo(byte modbusID, int tryTimes = 3)
        {
            // The low bytes at data offsets 1, 3 and 5 become ID, baud-rate code and mode; the
            // high bytes are ignored.
            byte[] data = ReadRegisters(modbusID, 0x6000, 3, tryTimes);
            return data == null ? null : new SimpleSlave_Model() { ModbusID = data[1], BaudRate = data[3], CommunicationMode = data[5] };
        }

        /// <summary>
        /// Always addressed to unit 1, like WriteSlaveAllInfo; ModbusID.Value throws
        /// InvalidOperationException when the model's ID is null.
        /// </summary>
        public bool SetSimpleSlaveInfo(SimpleSlave_Model slaveInfo, int tryTimes = 3) => WriteRegisters(0x01, 0x6000, new ushort[] { slaveInfo.ModbusID.Value, slaveInfo.BaudRate, slaveInfo.CommunicationMode }, tryTimes);

        #region 程式呼叫的名稱：以上面的成員送出，模型在此轉換
        /// <summary>
        /// Must hold exactly the strings ReadAnalogModeType produces and WriteAnalogModeType
        /// compares, character for character, or the conversions below yield null or an exception.
        /// </summary>
        private static readonly string[] m_AnalogModeTypes = { "-10V…10V", "0V…10V", "0V…5V", "1V…5V" };

        /// <summary>
        /// Passes ReadSlaveIDAlive to AnyTry with the given try count.
        /// </summary>
        public bool GetSlaveIDAlive(byte slaveID, int tryTimes = 3) => AnyTry(tryTimes, () => ReadSlaveIDAlive(slaveID));

        /// <summary> 型號代碼；ReadSlaveModuleType 讀不到時回 0，此處為 null </summary>
        public ushort? GetModuleType(byte slaveID, int tryTimes = 3) => Enumerable.Range(0, Math.Max(tryTimes, 1)).Select(i => ReadSlaveModuleType(slaveID)).Where(t => t != 0).Select(t => (ushort?)t).FirstOrDefault();

        public List<short?> GetOffset(byte modbusID, int tryTimes = 3)
        {
            // tryTimes goes straight to ReadAnalogOffset, which does its own retrying; a null from
            // it gives null here.
            MSeriesAnalogPlus_Model model = ReadAnalogOffset(modbusID, tryTimes);
            return model == null ? null : new List<short?> { model.Ch1_Offset, model.Ch2_Offset, model.Ch3_Offset, model.Ch4_Offset };
        }

        public bool SetOffset(byte modbusID, List<short?> offset, int tryTimes = 3)
        {
            // offset needs at least four entries, all non-null: a shorter list throws
            // ArgumentOutOfRangeException and a null entry throws InvalidOperationException from
            // .Value, both before anything is sent.
            MSeriesAnalogPlus_Model model = new MSeriesAnalogPlus_Model() { Ch1_Offset = offset[0].Value, Ch2_Offset = offset[1].Value, Ch3_Offset = offset[2].Value, Ch4_Offset = offset[3].Value };
            // The model is built once and captured by the lambda passed to AnyTry.
            return AnyTry(tryTimes, () => WriteAnalogOffset(modbusID, model));
        }

        public Analog_Model GetLimit(byte modbusID, int tryTimes = 3)
        {
            MSeriesAnalogPlus_Model model = ReadAnalogLimit(modbusID, tryTimes);
            // LowerLimit holds the four lower limits and UpperLimit the four upper limits, channel
            // 1 first.
            return model == null ? null : new Analog_Model()
            {
                LowerLimit = new List<short?> { model.Ch1_DownLimit, model.Ch2_DownLimit, model.Ch3_DownLimit, model.Ch4_DownLimit },
                UpperLimit = new List<short?> { model.Ch1_UpLimit, model.Ch2_UpLimit, model.Ch3_UpLimit, model.Ch4_UpLimit }
            };
        }

        public bool SetLimit(byte modbusID, Analog_Model limit, int tryTimes = 3)
        {
            // Both lists need four non-null entries, as in SetOffset, or an exception is thrown
            // before any send.
            MSeriesAnalogPlus_Model model = new MSeriesAnalogPlus_Model()
            {
                Ch1_DownLimit = limit.LowerLimit[0].Value, Ch2_DownLimit = limit.LowerLimit[1].Value, Ch3_DownLimit = limit.LowerLimit[2].Value, Ch4_DownLimit = limit.LowerLimit[3].Value,
                Ch1_UpLimit = limit.UpperLimit[0].Value, Ch2_UpLimit = limit.UpperLimit[1].Value, Ch3_UpLimit = limit.UpperLimit[2].Value, Ch4_UpLimit = limit.UpperLimit[3].Value
            };
            // Wrapped in AnyTry because WriteAnalogLimit sends only once.
            return AnyTry(tryTimes, () => WriteAnalogLimit(modbusID, model));
        }

        /// <summary> 模式代碼 0~3 依 m_AnalogModeTypes 的順序；ReadAnalogModeType 不認得的代碼為 null </summary>
        public List<byte?> GetAnalogVoltageMode(byte modbusID, int tryTimes = 3)
        {
            MSeriesAnalogPlus_Model model = ReadAnalogModeType(modbusID, tryTimes);
            // Array.IndexOf turns each text back into its code, so "0V…5V" gives 2; a channel text
            // that matches nothing gets -1 and becomes null.
            return model == null ? null : new[] { model.Ch1_AnalogModeType, model.Ch2_AnalogModeType, model.Ch3_AnalogModeType, model.Ch4_AnalogModeType }
                .Select(t => Array.IndexOf(m_AnalogModeTypes, t)).Select(i => i < 0 ? (byte?)null : (byte)i).ToList();
        }

        public bool SetAnalogVoltageMode(byte modbusID, List<byte?> voltageMode, int tryTimes = 3)
        {
            // A null entry throws InvalidOperationException and a code above 3 throws
            // IndexOutOfRangeException from the array, both before any send.
            MSeriesAnalogPlus_Model model = new MSeriesAnalogPlus_Model()
            {
                Ch1_AnalogModeType = m_AnalogModeTypes[voltageMode[0].Value], Ch2_AnalogModeType = m_AnalogModeTypes[voltageMode[1].Value],
                Ch3_AnalogModeType = m_AnalogModeTypes[voltageMode[2].Value], Ch4_AnalogModeType = m_AnalogModeTypes[voltageMode[3].Value]
            };
            // tryTimes goes directly to WriteAnalogModeType, which has its own retry loop.
            return WriteAnalogModeType(modbusID, model, tryTimes);
        }

        public RT_Model GetRTDParam(byte modbusID, int tryTimes = 3)
        {
            MSeriesRTDPlus_Model model = ReadRTDParam(modbusID, tryTimes);
            // Copies the three fields across; null when ReadRTDParam gives up.
            return model == null ? null : new RT_Model() { ResistanceMode = model.ResistanceMode, WiringMode = model.WiringMode, TemperatureUnit = model.TemperatureUnit };
        }

        public bool SetRTDParam(byte modbusID, RT_Model rtModel, int tryTimes = 3)
        {
            // All three fields must be non-null; they are copied into an RTD model and written
            // using WriteRTDParam's own retries.
            return WriteRTDParam(modbusID, new MSeriesRTDPlus_Model() { ResistanceMode = rtModel.ResistanceMode.Value, WiringMode = rtModel.WiringMode.Value, TemperatureUnit = rtModel.TemperatureUnit.Value }, tryTimes);
        }
        #endregion
    }
}
