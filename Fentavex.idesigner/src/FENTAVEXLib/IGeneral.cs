/*
 * Builds fixed-layout command frames for the I/O modules, sends each one through
 * m_Modbus.FentavexDefine2, and turns the replies into models, strings or flags. Each method fills
 * a byte array with the module or slot id, a function code (0x10 write, 0x03 read), a register, a
 * data byte count and an offset, then appends any data. It then sends the array up to a retry
 * limit and pauses Timeout ms after each unusable reply. Every reply is reduced to its data
 * section by removing READ_DATA_OFFSET bytes at the front and READ_CRC_OFFSET at the end. Writes
 * accept only a first data byte of 0x81, while reads accept only the data lengths their layout
 * expects and decode values little-endian. The class keeps no state between calls beyond the
 * context given to the constructor, and the description helpers and ReadFrame/WriteFrame never
 * touch the device beyond that context.
 */
using Fentavex.idesigner.Models;
using HslCommunication;
using i_Designer.ENUMS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace Fentavex.idesigner.FENTAVEXLib
{
    #region IDAUDIN Feature

    /// <summary>
    /// 基本命令function抽象化
    /// </summary>
    public abstract class IGeneral
    {
        #region Fields        

        /// <summary>
        /// 輪詢時間
        /// </summary>
        protected const int Timeout = 100;

        /// <summary>
        /// Read Buffer Offset
        /// </summary>
        protected const byte READ_DATA_OFFSET = 0x05;
        /// <summary>
        /// Read CRC Count
        /// </summary>
        protected const byte READ_CRC_OFFSET = 0x02;

        /// <summary>
        /// ModbusRTU 通訊物件
        /// </summary>
        protected ModbusRTUCtx m_Modbus = null;

        #endregion

        #region Constructors
        /// <summary>
        /// 一般指令建構
        /// </summary>
        /// <param name="modbus">ModbusRTU 對象(raw byte[] 介面)</param>
        public IGeneral(ModbusRTUCtx modbus)
        {
            // Every command in this class, and in any derived class, is sent through this one
            // context, so the object carries no other connection or session state.
            m_Modbus = modbus;
        }
        #endregion

        #region Methods
        /// <summary>
        /// 配站
        /// </summary>
        /// <param name="tempMode">配站模式</param>
        /// <returns></returns>
        public bool Pair(byte tempMode = 1, int tryTimes = 3)
        {
            // Command frames share one layout: slot or sub-module id, function code (0x10 write,
            // 0x03 read), register, data byte count, address offset, then data. Here one data byte
            // carries tempMode.
            byte[] fentavexBuf = new byte[] { 0x00, 0x10, 0x60, 0x01, 0x00, tempMode };
            // Math.Max keeps at least one attempt. A tryTimes of 0 or a negative value still sends
            // the frame once, and a tryTimes of 5 allows five sends with up to 500 ms of pauses.
            int Retry = Math.Max(tryTimes, 1);

            // The shared pattern is up to 3 attempts with a 100 ms pause after each failure. A
            // success returns at once, so the worst case is 300 ms of sleeping plus transport
            // time.
            for (int i = 0; i < Retry; i++)
            {
                // The frame array is built once above and resent unchanged on every attempt, so a
                // retry repeats exactly the same request.
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);

                // A false IsSuccess is handled the same way as an unusable reply: both lead to the
                // pause and the next attempt, and the caller only ever sees the final bool.
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // Replies carry a 5-byte header and a 2-byte CRC. A 7-byte reply therefore
                        // has no data, and respBuff[0] == 0x81 is the acknowledgement this class
                        // expects from every write.
                        var respBuff = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET).RemoveLast(READ_CRC_OFFSET);
                        // Testing the length before indexing means an empty data section counts as
                        // a failed attempt instead of throwing.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                // Timeout is the pause between attempts, not a wait for the reply.
                System.Threading.Thread.Sleep(Timeout);                
            }

            // false only means no attempt brought back the 0x81 acknowledgement. It does not show
            // whether the module acted on the request.
            return false;
        }

        /// <summary>
        /// 讀取光配站狀態
        /// </summary>
        /// <returns></returns>
        public bool ReadLightPairPlus(int tryTimes = 3)
        {
            // Only an acknowledgement byte of 0x81 counts as true. Any other reply, or three
            // failures, gives false.
            byte[] fentavexBuf = new byte[] { 0x00, 0x03, 0x60, 0x00, 0x00 };
            // Same retry rule as Pair: at least one send, and tryTimes sends at most.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                // This is a read frame with a count byte of 0 and no data, so exactly five bytes
                // are sent.
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET).RemoveLast(READ_CRC_OFFSET);
                        // Any first data byte other than 0x81, for example 0x00, makes this
                        // attempt fail. The frame is then sent again, so a negative answer costs
                        // every attempt and the pauses between them before false is returned.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }
                System.Threading.Thread.Sleep(Timeout);
            }
            // Three failed attempts and a consistently negative answer both end here, and the
            // caller cannot tell them apart.
            return false;
        }

        /// <summary>
        /// 讀取配站資訊
        /// <para>回傳 = 各 slave 模組資訊</para>
        /// </summary>
        /// <returns></returns>
        public List<SlaveModuleInfo_Model> ReadPair(int tryTimes = 3)
        {
            // The list is only filled inside the attempt that returns, so a failed attempt leaves
            // nothing behind in it.
            List<SlaveModuleInfo_Model> result = new List<SlaveModuleInfo_Model>();
            // Read of register 0x61 on module 0 with no data bytes. The module alone decides how
            // many records come back.
            byte[] fentavexBuf = new byte[] { 0x00, 0x03, 0x61, 0x00, 0x00 };
            // At least one attempt, even for a tryTimes of 0 or less.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // tempIndex is not reset per record, so record n starts at data offset n *
                        // 12. For example, the third record starts at offset 24.
                        int tempIndex = 0;
                        // respBuff starts at the first record. The length field used for Count is
                        // read from the raw frame, where it sits before this data section.
                        var respBuff = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET).RemoveLast(READ_CRC_OFFSET);
                        // The module count comes from the raw frame, not from respBuff: bytes 3
                        // and 4 form a little-endian data length, and each record is 12 bytes. For
                        // example, a length of 0x0024 (36) gives 3 modules. The records are not
                        // checked against respBuff.Length, so a length field larger than the data
                        // makes the indexing below throw.
                        ushort Count = (ushort)((modbusResult.Content[0x04] << 8 | modbusResult.Content[0x03]) / 12);
                        // Each 12-byte record is laid out as SlaveID(1), Group(1), Type(2),
                        // SerialNumber(4), Address(4), all little-endian. Keep tempIndex advancing
                        // in exactly this order.
                        for(int ct = 0; ct < Count; ct++)
                        {
                            SlaveModuleInfo_Model tempSlaveInfo = new SlaveModuleInfo_Model();
                            // SlaveID and Group are taken as single bytes, in that order, at
                            // record offsets 0 and 1.
                            tempSlaveInfo.SlaveID = respBuff[tempIndex++];
                            tempSlaveInfo.Group = respBuff[tempIndex++];
                            tempSlaveInfo.Type = respBuff[tempIndex++];
                            // Type is rebuilt low byte first. For example, {0x34, 0x12} gives
                            // 0x1234.
                            tempSlaveInfo.Type |= (UInt16)(respBuff[tempIndex++] << 8);
                            tempSlaveInfo.SerialNumber = respBuff[tempIndex++];
                            tempSlaveInfo.SerialNumber |= (UInt32)(respBuff[tempIndex++] << 8);
                            tempSlaveInfo.SerialNumber |= (UInt32)(respBuff[tempIndex++] << 16);
                            // SerialNumber is rebuilt low byte first, so {0x78, 0x56, 0x34, 0x12}
                            // gives 0x12345678. In the default unchecked context, the UInt32 cast
                            // keeps the bit pattern even when a top byte of 0x80 makes the shifted
                            // int negative.
                            tempSlaveInfo.SerialNumber |= (UInt32)(respBuff[tempIndex++] << 24);
                            tempSlaveInfo.Address = respBuff[tempIndex++];
                            tempSlaveInfo.Address |= (UInt32)(respBuff[tempIndex++] << 8);
                            tempSlaveInfo.Address |= (UInt32)(respBuff[tempIndex++] << 16);
                            // Address uses the same 4-byte little-endian assembly as SerialNumber,
                            // at record offsets 8 to 11.
                            tempSlaveInfo.Address |= (UInt32)(respBuff[tempIndex++] << 24);
                            // Records are appended in the order they appear in the reply.
                            result.Add(tempSlaveInfo);
                        }
                        // A well-formed reply that reports zero modules returns an empty list.
                        // null is returned only when all three attempts fail.
                        return result;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // null means every attempt failed. Compare this with the empty list returned for a
            // well-formed reply that reports no modules.
            return null;
        }

        /// <summary>
        /// Writes one data byte to register 0x63 on module 0. The enum value is cast straight to a
        /// byte, so its underlying number is what the module receives.
        /// </summary>
        public bool SetSystemStatus(SystemStatus tempSystemStatus, int tryTimes = 3)
        {
            // A 6-byte frame: five header bytes with a count of 1, then the status byte.
            byte[] fentavexBuf = new byte[] { 0x00, 0x10, 0x63, 0x01, 0x00, (byte)tempSystemStatus };
            // At least one attempt, even when tryTimes is 0 or negative.
            int Retry = Math.Max(tryTimes, 1);

            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);

                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET).RemoveLast(READ_CRC_OFFSET);
                        // Only 0x81 as the first data byte counts as success. Any other
                        // acknowledgement value is retried.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);                
            }
            // false after every attempt failed or returned something other than 0x81.
            return false;
        }

        /// <summary>
        /// Reads register 0x63 on module 0 and maps the single data byte onto SystemStatus.
        /// </summary>
        public SystemStatus GetSystemStatus(int tryTimes = 3)
        {
            byte[] fentavexBuf = new byte[] { 0x00, 0x03, 0x63, 0x00, 0x00 };
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET).RemoveLast(READ_CRC_OFFSET);
                        // The data length picks the branch. Only a single data byte is decoded,
                        // and an empty or longer data section falls through the switch to the
                        // pause and another attempt.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            // One data byte is the only shape this method accepts.
                            case 0x01:
                                // A byte value that is not a SystemStatus member is reported as
                                // NONE, the same as a failed read.
                                return Enum.IsDefined(typeof(SystemStatus), respBuff[0]) ? (SystemStatus)respBuff[0] : SystemStatus.NONE;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);                
            }
            // NONE is both the failure result and the result for an unknown byte, so a caller
            // cannot tell a silent module from an unrecognised value.
            return SystemStatus.NONE;
        }

        /// <summary>
        /// Writes a 16-bit value to register 0x64 on module 0 as two little-endian data bytes.
        /// </summary>
        public bool SetSystemStayTime(int? tempSystemStayTime)
        {
            // A null argument makes the lifted expressions null, and the byte cast then throws
            // InvalidOperationException. Only the low 16 bits are sent, little-endian. For
            // example, 300 is sent as 0x2C, 0x01.
            byte[] fentavexBuf = new byte[] { 0x00, 0x10, 0x64, 0x02, 0x00, (byte)(tempSystemStayTime & 0xFF), (byte)(tempSystemStayTime >> 8 & 0xFF) };
            // Unlike most setters here, the attempt count is fixed at 3 and the caller cannot
            // change it.
            int Retry = 3;

            for (int i = 0; i < Retry; i++)
            {
                // The same 7-byte frame is resent on each attempt.
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);

                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET).RemoveLast(READ_CRC_OFFSET);
                        // A reply passes only with 0x81 as its first data byte.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }
            // false after three attempts without an acknowledgement.
            return false;
        }

        /// <summary>
        /// Reads register 0x64 on module 0 and rebuilds the 16-bit value written by
        /// SetSystemStayTime.
        /// </summary>
        public int? GetSystemStayTime(int tryTimes = 3)
        {
            byte[] fentavexBuf = new byte[] { 0x00, 0x03, 0x64, 0x00, 0x00 };
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // tempIndex walks the two data bytes, low byte first.
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET).RemoveLast(READ_CRC_OFFSET);
                        // The switch on length accepts only the 2-byte shape. Any other data
                        // length is retried.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            // Only a 2-byte reply is accepted, read as little-endian. For example,
                            // {0x2C, 0x01} gives 300.
                            case 0x02:
                                int Time = respBuff[tempIndex++];
                                // Both parts are unsigned bytes, so the result always falls in 0
                                // to 65535.
                                Time = Time | (respBuff[tempIndex++] << 8);
                                return Time;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }
            // null, not 0, signals failure, so a caller can tell a failed read apart from a
            // reported 0.
            return null;
        }

        /// <summary> 設定模組的裝置名稱（0x85） </summary>
        /// <param name="DeviceName">要設定的裝置名稱（自訂字串）</param>
        /// <returns>成功回傳 true，否則 false</returns>
        public bool SetDeviceName(string DeviceName, int tryTimes = 3)
        {
            // 1) 拆出 byte 長度
            var nameBytes = Encoding.ASCII.GetBytes(DeviceName);
            // With ASCII encoding every char becomes one byte (non-ASCII chars are sent as '?').
            // That keeps nameBytes.Length equal to DeviceName.Length, so ByteCounts below matches
            // the payload. A null name throws from GetBytes before this check.
            if (nameBytes.Length > 64)
                throw new ArgumentException("裝置名稱長度不得超過 64 bytes (ASCII 編碼)", nameof(DeviceName));

            // 2) 組 payload：5 byte 標頭 + n byte 名稱
            //    格式：[0] SubModuleID, [1] FuncCode, [2] RegAddr,
            //            [3] ByteCounts,   [4] AddrOffset,   [5] NameData[0],...
            var fentavexBuf = new byte[5 + nameBytes.Length];
            // idx tracks the write position. It ends at 5 + nameBytes.Length, the full frame
            // length.
            int idx = 0;
            fentavexBuf[idx++] = 0x00;                 // SubModuleID
            fentavexBuf[idx++] = 0x10;                 // FuncCode = 0x10 (寫入)
            fentavexBuf[idx++] = 0x85;                 // RegAddr = 0x85
            // The 64-byte limit keeps this count well within one byte. An empty name sends a
            // 5-byte frame with a count of 0 and no name bytes.
            fentavexBuf[idx++] = (byte)DeviceName.Length;               // ByteCounts
            fentavexBuf[idx++] = 0x00;                 // AddrOffset

            // 3) 寫入實際名稱 bytes
            for (int i = 0; i < nameBytes.Length; i++)
            {
                // Name bytes are copied in string order, first character first.
                fentavexBuf[idx++] = nameBytes[i];
            }

            // 4) 重試三次，成功回應 [0x81, …]
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                // The whole frame, header and name, is resent on each attempt.
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);

                // Both tests are joined here, so a failed call and a reply shorter than header
                // plus trailer take the same path to the pause.
                if (modbusResult.IsSuccess && modbusResult.Content.Length >= 7)
                {
                    var respBuff = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET)
                                                          .RemoveLast(READ_CRC_OFFSET);
                    if (respBuff.Length >= 1
                        && respBuff[0] == 0x81)
                    {
                        // true as soon as the first data byte is 0x81. Any later bytes in the
                        // reply are not looked at.
                        return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // false after all attempts. The module may or may not hold the new name.
            return false;
        }
        /// <summary> 取得裝置名稱（0x85），成功回傳 true </summary>
        public bool GetDeviceName(out string DeviceName, int tryTimes = 3)
        {
            // Delegates to the string overload with the same tryTimes.
            DeviceName = GetDeviceName(tryTimes);
            // Only null counts as failure, so an empty name read from the module still returns
            // true.
            return DeviceName != null;
        }

        /// <summary> 讀取模組的裝置名稱（0x85） </summary>
        /// <returns>
        ///   成功時回傳裝置名稱字串（ASCII）；  
        ///   失敗或回應格式不符時，回傳 null。
        /// </returns>
        public string GetDeviceName(int tryTimes = 3)
        {
            // The read frame sends a count of 0, so the module decides how many name bytes come
            // back.
            byte[] fentavexBuf = new byte[] {
        0x00,                     // SubModuleID
        0x03,                     // FunctionCode = 0x03 (讀取)
        0x85,                     // RegAddr = 0x85
        0x00,                     // ByteCounts
        0x00                      // AddrOffset
      };
            // At least one attempt, whatever tryTimes is.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                // The same five bytes are sent on each attempt.
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                // Unlike the numeric reads, any reply of at least 7 bytes is accepted, whatever
                // its data length. The first such reply ends the loop.
                if (modbusResult.IsSuccess && modbusResult.Content.Length >= 7)
                {
                    // After stripping, respBuff holds only the data section, which this method
                    // treats as the name.
                    var respBuff = modbusResult.Content
                        .RemoveBegin(READ_DATA_OFFSET)
                        .RemoveLast(READ_CRC_OFFSET);

                    // respBuff 全部都是名稱的 bytes
                    int nameLen = respBuff.Length;

                    // 拷出純名稱 bytes
                    byte[] nameBytes = new byte[nameLen];
                    // The entire data section is treated as the name. An empty data section gives
                    // an empty string, not null.
                    Array.Copy(respBuff, 0, nameBytes, 0, nameLen);

                    // 轉回 ASCII string
                    return Encoding.ASCII.GetString(nameBytes);
                }
                // The pause only follows a failed call or a reply shorter than 7 bytes.
                System.Threading.Thread.Sleep(Timeout);
            }
            // null here, never an empty string, means every attempt failed.
            return null;
        }
        /// <summary>
        /// 讀取模組的產品資訊
        /// </summary>
        /// <param name="slotID">模組的 SlotID</param>
        /// <returns>
        /// 成功時回傳 ProductInfo_Model；  
        /// 失敗或回應格式不符時，回傳 null。
        /// </returns>
        public ProductInfo_Model GetProductInfo(byte slotID = 0, int tryTimes = 3)
        {
            // slotID defaults to 0, which sends the read to module 0 like the module-level
            // commands above.
            byte[] fentavexBuf = new byte[] {
        slotID,
        0x03,                    // FunctionCode = 0x03 (讀取)
        0x92,                    // StartReg = 0x92 (146)
        0x00,                    // ByteCounts
        0x00                     // AddrOffset
      };
            // At least one attempt, even when tryTimes is 0 or negative.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);

                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // tempIndex walks the 26 data bytes in the field order listed below. Each
                        // field must advance it by its own width.
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);

                        // The data length alone picks the parse. A 25- or 27-byte section is
                        // retried, not partly parsed.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            // Only a 26-byte reply is parsed: Series(10) + Type(2) + Firmware(4) +
                            // Boot(4) + Year(1) + Week(1) + Serial(2) + Hardware(2) = 26. Any
                            // other length is retried.
                            case 0x1A:
                                // A new model is built per successful attempt and returned
                                // directly.
                                ProductInfo_Model tempProductInfo_Model = new ProductInfo_Model();
                                byte[] series = new byte[10];
                                // Series is copied as 10 raw bytes. Encoding.ASCII.GetString does
                                // not trim, so any zero bytes in the field stay in the string as
                                // '\0' characters.
                                Array.Copy(respBuff, tempIndex, series, 0, 10);
                                tempIndex += 10;
                                tempProductInfo_Model.Series = Encoding.ASCII.GetString(series);
                                // Type is rebuilt low byte first at data offsets 10 and 11. For
                                // example, {0x02, 0x01} gives 0x0102.
                                tempProductInfo_Model.Type = respBuff[tempIndex++];
                                tempProductInfo_Model.Type |= (ushort)(respBuff[tempIndex++] << 8);
                                // FormatVersion reads data offsets 12 to 15 here, leaving
                                // tempIndex where it was.
                                tempProductInfo_Model.FirmwareVersion = FormatVersion(respBuff, ref tempIndex);
                                // This step past the firmware bytes is required. Without it,
                                // BootVersion would be parsed from the same four bytes.
                                tempIndex += 4;
                                // BootVersion is read from data offsets 16 to 19, and the next
                                // line again steps tempIndex past them.
                                tempProductInfo_Model.BootVersion = FormatVersion(respBuff, ref tempIndex);
                                tempIndex += 4;
                                // Year and week are stored as the raw bytes at offsets 20 and 21,
                                // with no conversion.
                                tempProductInfo_Model.YearOfTest = respBuff[tempIndex++];
                                tempProductInfo_Model.WeekOfTest = respBuff[tempIndex++];
                                // SerialNumber is rebuilt low byte first from offsets 22 and 23.
                                // For example, {0x39, 0x30} gives 0x3039, which is 12345.
                                tempProductInfo_Model.SerialNumber = respBuff[tempIndex++];
                                tempProductInfo_Model.SerialNumber |= (ushort)(respBuff[tempIndex++] << 8);
                                // The first byte is shown as a character and the second as two hex
                                // digits. For example, {0x41, 0x05} gives "A05".
                                tempProductInfo_Model.HardwareVersion = ((char)respBuff[tempIndex++]).ToString() + respBuff[tempIndex++].ToString("X2");
                                // Offsets 24 and 25 have been used for HardwareVersion, so all 26
                                // bytes are consumed at this point.
                                return tempProductInfo_Model;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // null after every attempt failed or brought a data section that was not 26 bytes.
            return null;
        }

        /// <summary>
        /// 將 4 bytes 版本資料格式化為字串
        /// </summary>
        /// <param name="data">資料來源</param>
        /// <param name="idx">版本資料起始位置</param>
        /// <returns>版本字串</returns>
        private string FormatVersion(byte[] data, ref int idx)
        {
            // Reads 4 bytes starting at idx in reverse order and shows the lowest byte as a
            // character. For example, bytes {0x41, 3, 2, 1} give "1.2.3.A". idx is not advanced
            // here, so the caller must add 4 itself.
            return string.Format("{0}.{1}.{2}.{3}", data[idx + 3], data[idx + 2], data[idx + 1], (char)data[idx]);
        }

        /// <summary>
        /// 讀取模組的System Status 
        /// </summary>
        /// <param name="slotID">模組的 SlotID</param>
        /// <returns>
        ///  成功時回傳SystemStatus_Model 物件。  
        ///  失敗或回應格式不符時，回傳 null。
        /// </returns>
        public SystemStatus_Model GetSystemStatusAndError2(byte slotID, int tryTimes = 3)
        {
            // Reads register 0x93 on the given slot. GetSystemStatusAndError1 reads the same
            // register but keeps only part of it.
            byte[] fentavexBuf = new byte[] {
        slotID,
        0x03,                   // FunctionCode = 0x03 (讀取)
        0x93,                   // StartRegL = 0x93
        0x00,                   // ByteCounts
        0x00                    // AddrOffset
      };
            // At least one attempt, whatever tryTimes is.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);

                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);

                        // Only an 8-byte data section is decoded. Any other length is retried.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            // Eight bytes are a 32-bit status word at offset 0 followed by a
                            // 32-bit error word at offset 4.
                            case 8:
                                // BitConverter uses the host byte order, which is little-endian on
                                // the x86/x64 hosts .NET Framework runs on. That matches the byte
                                // order used elsewhere in this class.
                                uint StatusBits = BitConverter.ToUInt32(respBuff, 0);
                                // ErrorFlags starts right after StatusBits. For example, data
                                // bytes 4 to 7 of {0x01, 0, 0, 0} give 1.
                                uint ErrorFlags = BitConverter.ToUInt32(respBuff, 4);
                                // Both words are returned raw. GetModeDescription and
                                // GetErrorDescriptions take values of the same width to turn them
                                // into text.
                                return new SystemStatus_Model
                                {
                                    StatusBits = StatusBits,
                                    ErrorFlags = ErrorFlags
                                };
                        }
                    }

                    
                }

                System.Threading.Thread.Sleep(Timeout);
            }
            // null after every attempt failed or brought a data section that was not 8 bytes.
            return null;
        }

        /// <summary>
        /// 讀取模組的System Status1 
        /// </summary>
        /// <param name="SlotID">模組的 SlotID</param>
        /// <returns>
        /// 成功回傳 0 => cate   1 => 錯誤code
        ///</returns>
        public byte[] GetSystemStatusAndError1(byte SlotID, int tryTimes = 1)
        {
            // Same request as GetSystemStatusAndError2, to register 0x93 on the given slot.
            byte[] fentavexBuf = new byte[]
            {
            SlotID,
            0x03,                   // FunctionCode = 0x03
            0x93,                   // RegAddr = 0x93
            0x00,                   // ByteCounts = 0
            0x00                    // AddrOffset = 0
            };

            var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);

            // This method makes a single attempt with no retry. It also keeps the trailing CRC in
            // body, so indices here count from the first data byte.
            if (modbusResult.IsSuccess && modbusResult.Content.Length > 5)
            {
                // The try block turns an index error from a short body into the {0, 0} result
                // instead of an exception.
                try
                {
                    // Result is only returned when one of the two recognised nibbles is found.
                    byte[] Result = new byte[2];
                    // body[3] needs at least four bytes after the header. A 6- to 8-byte reply
                    // leaves fewer, and the index error is caught below.
                    var body = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET);

                    // Takes the top nibble of the fourth data byte, which is the top nibble of the
                    // little-endian 32-bit status word. GetModeDescription tests the same nibble,
                    // with 0x8 and 0x4.
                    byte statusBits = (byte)(body[3] >> 4);

                    // A nibble of 4 is the same top nibble GetModeDescription reports as the
                    // application text.
                    if (statusBits == 4)
                    {
                        // Result[0] repeats the nibble value, so a caller can switch on 4 or 8
                        // directly.
                        Result[0] = 4;
                        // Result[1] is the first data byte, the low byte of the status word. For
                        // example, a body of {0x12, 0x00, 0x00, 0x40, ...} gives {4, 0x12}.
                        Result[1] = body[0];
                        return Result;
                    }
                    else if (statusBits == 8)
                    {
                        // A nibble of 8 matches the bootloader text in GetModeDescription. The
                        // second byte is taken the same way as for 4.
                        Result[0] = 8;
                        Result[1] = body[0];
                        return Result;
                    }
                }
                catch
                {

                }
            }

            // {0, 0} means no recognised status nibble, a failed read, or a parse error. Callers
            // cannot tell these cases apart.
            return new byte[2];
        }

        /// <summary>
        ///  取得狀態模式描述
        /// </summary>
        /// <param name="statusRaw">System Status 原始值</param>
        /// <returns>狀態模式描述字串</returns>
        public string GetModeDescription(UInt32 statusRaw)
        {
            // Only the top 4 bits decide the mode. For example, 0x4000_1234 gives "Application
            // 模式", and any nibble other than 0x8 or 0x4 gives the unknown text.
            UInt32 mode = statusRaw & 0xF0000000;

            // The mask keeps only the top nibble, so any lower status bits never affect the text
            // chosen.
            if (mode == 0x80000000)
                return "Bootloader 模式";
            else if (mode == 0x40000000)
                return "Application 模式";
            else
                return "未知模式";
        }

        /// <summary>
        /// 取得錯誤描述  (u32)
        /// 若有多個錯誤位元設置，將每個錯誤描述合併後回傳
        /// </summary>
        /// <param name="errorCode">錯誤碼（可能為多個錯誤位元的組合）</param>
        /// <returns>錯誤描述字串</returns>
        public string GetErrorDescriptions(uint errorCode)
        {
            // One entry per set flag, or the single no-error text, is collected here before
            // joining.
            List<string> descList = new List<string>();

            // 若 errorCode 為 0，表示無錯誤
            if (errorCode == 0)
            {
                // Zero is handled before the flag loop, which would otherwise add nothing and
                // return an empty string.
                descList.Add("無錯誤");
            }
            else
            {
                // 將 errorCode 轉換為 SystemErrorFlags 型態
                SystemErrorFlags flags = (SystemErrorFlags)errorCode;

                // 遍歷所有定義，如果設置則加入描述（跳過 None）
                foreach (SystemErrorFlags flag in Enum.GetValues(typeof(SystemErrorFlags)))
                {
                    // HasFlag returns true for a zero-valued flag regardless of the code. That is
                    // why None has to be skipped here, or it would appear in every description.
                    if (flag == SystemErrorFlags.None)
                        continue;
                    // HasFlag tests that all bits of flag are set in the code, so a member with
                    // several bits is listed only when every one of them is set. Set bits that
                    // match no enum member produce no text.
                    if (flags.HasFlag(flag))
                    {
                        // Each matching member is turned into text one at a time, so the order
                        // follows Enum.GetValues.
                        descList.Add(GetErrorDescription(flag));
                    }
                }
            }
            // Descriptions appear in enum declaration order and are joined with ", ". An errorCode
            // of 0 yields only "無錯誤".
            return string.Join(", ", descList);
        }

        /// <summary>
        /// 取得錯誤描述  (u32)
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        private string GetErrorDescription(SystemErrorFlags flag)
        {
            // Each flag passed in is one enum member from the loop above, so equality picks its
            // text. A member not named in this chain falls to the last branch and is shown by its
            // enum name.
            if (flag == SystemErrorFlags.NoError)
                return "無錯誤";
            else if (flag == SystemErrorFlags.FirstBootNoFlashInfo)
                return "第一次開機，Bootloader 沒有 Flash 資料";
            else if (flag == SystemErrorFlags.FlashSizeExceeded)
                return "Flash 超過規劃大小";
            else if (flag == SystemErrorFlags.FlashCrcMismatch)
                return "Flash 記錄的 CRC 與 APP1 不同";
            else if (flag == SystemErrorFlags.AppJumpFailed)
                return "跳轉 Application 失敗";
            else if (flag == SystemErrorFlags.SlaveNotPowered)
                return "Slave 二次側未上電";
            else if (flag == SystemErrorFlags.OverVoltageOrCurrent)
                return "過電壓或過電流";
            else if (flag == SystemErrorFlags.AIDacError)
                return "AI ADC 讀取錯誤";
            else if (flag == SystemErrorFlags.FlashWriteOrEraseFailed)
                return "Flash 寫入或抹除失敗";
            else if (flag == SystemErrorFlags.NoPairingRecordInFlash)
                return "沒有配站記錄";
            else if (flag == SystemErrorFlags.PairingMismatchOnBoot)
                return "配站記錄與開機掃描不一致";
            else if (flag == SystemErrorFlags.NoSlavesFoundOnBoot)
                return "開機掃描沒有配到站";
            else if (flag == SystemErrorFlags.SlaveTimeoutInPolling)
                return "輪循逾時";
            else if (flag == SystemErrorFlags.OpticalPairingFailed)
                return "光配站失敗";
            else if (flag == SystemErrorFlags.App1TooLarge)
                return "APP1 資料長度過大";
            else if (flag == SystemErrorFlags.HotplugRecoveryFailed)
                return "熱插拔恢復失敗";
            else if (flag == SystemErrorFlags.PhyInitFailed)
                return "PHY 初始化失敗";
            else if (flag == SystemErrorFlags.DataAddressOutOfRange)
                return "Data Address 超出範圍";
            else
                return "未知錯誤: " + flag.ToString();
        }

        /// <summary>
        /// Flash Reload 指令
        /// </summary>
        /// <param name="slotID">目標模組的 SlotID</param>
        /// <returns>成功時回傳 true，失敗則回傳 false</returns>
        public bool SetFlashReload(byte slotID, int tryTimes = 3)
        {
            // Write to register 0x95 with a count of 0 and no data, so the frame is five bytes.
            byte[] fentavexBuf = new byte[] {
        slotID,
        0x10,                   // FunctionCode = 0x10 (寫入)
        0x95,                   // StartRegL = 0x95
        0x00,                   // ByteCounts = 0
        0x00                    // AddrOffset = 0
      };
            // At least one attempt, even when tryTimes is 0 or negative.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Only a first data byte of 0x81 counts as success.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // false after every attempt failed or was not acknowledged with 0x81.
            return false;
        }

        /// <summary>
        /// Software Reset 指令
        /// </summary>
        /// <param name="slotID">目標模組的 SlotID</param>
        public void SoftwareReset(byte slotID = 0, int tryTimes = 1)
        {
            // Write to register 0x97 with a count of 0 and no data bytes.
            byte[] fentavexBuf = new byte[] {
        slotID,
        0x10,                        // FunctionCode = 0x10 (寫入)
        0x97,                        // RegAddr = 0x97
        0x00,                        // ByteCounts = 0
        0x00                         // AddrOffset = 0
      };

            // The reply is not examined and there is no retry, so the caller gets no indication of
            // whether the reset was accepted.
            this.m_Modbus.FentavexDefine2(fentavexBuf);
        }

        /// <summary>
        /// Factory Reset 指令
        /// </summary>
        /// <param name="slotID">目標模組的 SlotID</param>
        public bool FactoryReset(byte slotID, int tryTimes = 1)
        {
            // Write to register 0x98 with a count of 0 and no data bytes.
            byte[] fentavexBuf = new byte[] {
        slotID,
        0x10,                        // FunctionCode = 0x10 (寫入)
        0x98,                        // RegAddr = 0x98
        0x00,                        // ByteCounts = 0
        0x00                         // AddrOffset = 0
      };


            // Any reply counts as accepted; its content is not examined.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                if (this.m_Modbus.FentavexDefine2(fentavexBuf).IsSuccess)
                    return true;
                // With the default tryTimes of 1, this pause is taken once after a failed send,
                // just before false is returned.
                System.Threading.Thread.Sleep(Timeout);
            }
            return false;
        }

        /// <summary>
        /// 設定輸出通道值
        /// </summary>
        /// <param name="slotID">模組的 SlotID</param>
        /// <param name="OutputValue">
        /// 16/32 個輸出通道值點數  </param>
        /// <returns>成功時回傳 true，失敗則回傳 false</returns>
        public bool SetDigitalOutput(byte slotID, List<UInt16> OutputValue)
        {
            // Both argument checks run before anything is sent, so a bad list never reaches the
            // module.
            if (OutputValue == null)
                throw new ArgumentNullException(nameof(OutputValue));

            // Each UInt16 carries 16 channels, so 1 value covers 16 outputs and 2 values cover 32.
            // Each value is sent low byte first.
            if (OutputValue.Count != 1 && OutputValue.Count != 2)
                throw new ArgumentException("輸出通道數僅支援 16 或 32", nameof(OutputValue));

            // One value gives 2 data bytes and a 7-byte frame. Two values give 4 data bytes and a
            // 9-byte frame.
            int byteCount = OutputValue.Count * 2;
            byte[] fentavexBuf = new byte[5 + byteCount];
            int index = 0;

            // The header is written in the same order as every other write: slot, function,
            // register, count, offset.
            fentavexBuf[index++] = slotID;
            fentavexBuf[index++] = 0x10;                      // 寫入指令
            // Register 0xA6 is shared by the digital, analog and HC output writes and by the input
            // reads below. Only the payload shape differs.
            fentavexBuf[index++] = 0xA6;                      // RegAddr = 0xA6
            fentavexBuf[index++] = (byte)byteCount;           // ByteCounts
            fentavexBuf[index++] = 0x00;                      // AddrOffset

            // 將 UInt16 值依序轉換為 Little-endian 的 byte 寫入
            for (int i = 0; i < OutputValue.Count; i++)
            {
                // A value of 0x8001 goes out as 0x01 then 0x80.
                fentavexBuf[index++] = (byte)(OutputValue[i] & 0xFF);        // 低位元
                fentavexBuf[index++] = (byte)((OutputValue[i] >> 8) & 0xFF); // 高位元
            }

            // Fixed at three attempts. This method has no tryTimes parameter.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Success needs 0x81 as the first data byte.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // false after three unacknowledged attempts.
            return false;
        }

        /// <summary>
        /// 設定輸出通道值
        /// </summary>
        /// <param name="slotID">模組的 SlotID</param>
        /// <param name="OutputValue">
        /// 4/8 個輸出通道值
        /// </param>
        /// <returns>成功時回傳 true，失敗則回傳 false</returns>
        public bool SetAnalogOutput(byte slotID, List<short> OutputValue)
        {
            // The null check comes before the count check, so a null list gives
            // ArgumentNullException, not ArgumentException.
            if (OutputValue == null)
                throw new ArgumentNullException(nameof(OutputValue));

            // Each channel is a signed 16-bit value sent low byte first. For example, -1 is sent
            // as 0xFF, 0xFF, and 8 channels use 16 data bytes.
            if (OutputValue.Count != 4 && OutputValue.Count != 8)
                throw new ArgumentException("輸出通道數僅支援 4 或 8", nameof(OutputValue));

            // Four channels give 8 data bytes and a 13-byte frame. Eight channels give 16 and a
            // 21-byte frame.
            int byteCount = OutputValue.Count * 2;
            byte[] fentavexBuf = new byte[5 + byteCount];
            int index = 0;

            // slotID selects the module. The rest of the header matches SetDigitalOutput.
            fentavexBuf[index++] = slotID;                      // SlotID
            fentavexBuf[index++] = 0x10;                        // FunctionCode = 0x10 (寫入)
            // The module's own type decides how it reads the same 0xA6 payload.
            fentavexBuf[index++] = 0xA6;                        // RegAddrL = 0xA6 不同的SubModule 定義不同
            fentavexBuf[index++] = (byte)byteCount;             // ByteCounts
            fentavexBuf[index++] = 0x00;                        // AddrOffset = 0

            //將每個輸出值的低位與高位 byte 寫入（Little-endian）
            for (int i = 0; i < OutputValue.Count; i++)
            {
                // The mask and shift act on the sign-extended int, so -32768 (0x8000) gives 0x00
                // then 0x80.
                fentavexBuf[index++] = (byte)(OutputValue[i] & 0xFF);          // 低位
                fentavexBuf[index++] = (byte)((OutputValue[i] >> 8) & 0xFF);   // 高位
            }

            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }
            
            // false after three attempts without 0x81.
            return false;
        }

        /// <summary>
        /// Writes a fixed 20-byte payload of six values to register 0xA6. The layout does not
        /// change with the values given.
        /// </summary>
        public bool SetHC01TOutput(byte slotID, List<int> OutputValue)
        {
            if (OutputValue == null)
                throw new ArgumentNullException(nameof(OutputValue));

            // Exactly six values are required, because the payload layout below has six slots.
            if (OutputValue.Count != 6)
                throw new ArgumentException("輸出通道數僅支援 6", nameof(OutputValue));

            // 20 data bytes make a 25-byte frame.
            int byteCount = 20;
            byte[] fentavexBuf = new byte[5 + byteCount];
            int index = 0;

            fentavexBuf[index++] = slotID;                       // SlotID
            fentavexBuf[index++] = 0x10;                         // FunctionCode = 0x10 (寫入)
            fentavexBuf[index++] = 0xA6;                         // RegAddrL = 0xA6 不同的SubModule 定義不同
            fentavexBuf[index++] = (byte)byteCount;              // ByteCounts
            fentavexBuf[index++] = 0x00;                         // AddrOffset = 0

            // The 20-byte payload is two 1-byte fields, each followed by a zero pad byte, then
            // four little-endian 32-bit values: 2 + 2 + 16 = 20. Only the low byte of
            // OutputValue[0] and OutputValue[1] is sent.
            fentavexBuf[index++] = (byte)OutputValue[0];
            // With the two pad bytes, the first 32-bit value starts at data offset 4.
            fentavexBuf[index++] = 0;
            fentavexBuf[index++] = (byte)OutputValue[1];
            fentavexBuf[index++] = 0;
            // Value 2 is split low byte first. For example, 100000 (0x000186A0) goes out as A0 86
            // 01 00.
            fentavexBuf[index++] = (byte)(OutputValue[2] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 24) & 0xFF);
            // Value 3 fills data offsets 8 to 11.
            fentavexBuf[index++] = (byte)(OutputValue[3] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 24) & 0xFF);
            // Value 4 fills data offsets 12 to 15.
            fentavexBuf[index++] = (byte)(OutputValue[4] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[4] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[4] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[4] >> 24) & 0xFF);
            // Value 5 fills data offsets 16 to 19, the end of the payload. A negative value such
            // as -1 goes out as FF FF FF FF.
            fentavexBuf[index++] = (byte)(OutputValue[5] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[5] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[5] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[5] >> 24) & 0xFF);

            // Fixed at three attempts, with a pause after each failure.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            return false;
        }

        /// <summary>
        /// Writes a 10-byte payload of four values to register 0xA6.
        /// </summary>
        public bool SetHC02TOutput(byte slotID, List<int> OutputValue)
        {
            if (OutputValue == null)
                throw new ArgumentNullException(nameof(OutputValue));

            // Exactly four values, to match the four slots laid out below.
            if (OutputValue.Count != 4)
                throw new ArgumentException("傳入參數長度錯誤", nameof(OutputValue));

            // 10 data bytes make a 15-byte frame.
            int byteCount = 10;
            byte[] fentavexBuf = new byte[5 + byteCount];
            int index = 0;

            fentavexBuf[index++] = slotID;                       // SlotID
            fentavexBuf[index++] = 0x10;                         // FunctionCode = 0x10 (寫入)
            fentavexBuf[index++] = 0xA6;                         // RegAddrL = 0xA6 不同的SubModule 定義不同
            fentavexBuf[index++] = (byte)byteCount;              // ByteCounts
            fentavexBuf[index++] = 0x00;                         // AddrOffset = 0

            // The 10-byte payload is two unpadded 1-byte fields followed by two little-endian
            // 32-bit values: 1 + 1 + 8 = 10.
            fentavexBuf[index++] = (byte)OutputValue[0];
            // With no pad bytes, value 2 starts at data offset 2 and value 3 at offset 6.
            fentavexBuf[index++] = (byte)OutputValue[1];
            // Low byte first. For example, 1000 (0x3E8) goes out as E8 03 00 00.
            fentavexBuf[index++] = (byte)(OutputValue[2] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 24) & 0xFF);
            // Value 3 fills data offsets 6 to 9, the end of the payload.
            fentavexBuf[index++] = (byte)(OutputValue[3] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 24) & 0xFF);

            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            return false;
        }

        /// <summary>
        /// Writes the same six-value, 20-byte layout as SetHC01TOutput to register 0xA6.
        /// </summary>
        public bool SetHC100Output(byte slotID, List<int> OutputValue)
        {
            if (OutputValue == null)
                throw new ArgumentNullException(nameof(OutputValue));

            // Six values, to match the six slots below.
            if (OutputValue.Count != 6)
                throw new ArgumentException("輸出通道數僅支援 6", nameof(OutputValue));

            // 20 data bytes make a 25-byte frame.
            int byteCount = 20;
            byte[] fentavexBuf = new byte[5 + byteCount];
            int index = 0;

            fentavexBuf[index++] = slotID;                       // SlotID
            fentavexBuf[index++] = 0x10;                         // FunctionCode = 0x10 (寫入)
            fentavexBuf[index++] = 0xA6;                         // RegAddrL = 0xA6 不同的SubModule 定義不同
            fentavexBuf[index++] = (byte)byteCount;              // ByteCounts
            fentavexBuf[index++] = 0x00;                         // AddrOffset = 0

            // Same 20-byte layout as SetHC01TOutput: two padded single bytes and four 32-bit
            // values.
            fentavexBuf[index++] = (byte)OutputValue[0];
            // Pad byte. The first 32-bit value then starts at data offset 4.
            fentavexBuf[index++] = 0;
            fentavexBuf[index++] = (byte)OutputValue[1];
            fentavexBuf[index++] = 0;
            // Value 2 at data offsets 4 to 7, low byte first.
            fentavexBuf[index++] = (byte)(OutputValue[2] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 24) & 0xFF);
            fentavexBuf[index++] = (byte)(OutputValue[3] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 24) & 0xFF);
            fentavexBuf[index++] = (byte)(OutputValue[4] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[4] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[4] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[4] >> 24) & 0xFF);
            // Value 5 at data offsets 16 to 19, the last four payload bytes.
            fentavexBuf[index++] = (byte)(OutputValue[5] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[5] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[5] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[5] >> 24) & 0xFF);

            // Fixed at three attempts, with no tryTimes parameter.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            return false;
        }

        /// <summary>
        /// Writes the same four-value, 10-byte layout as SetHC02TOutput to register 0xA6.
        /// </summary>
        public bool SetHC110Output(byte slotID, List<int> OutputValue)
        {
            if (OutputValue == null)
                throw new ArgumentNullException(nameof(OutputValue));

            // Exactly four values, to match the four slots below.
            if (OutputValue.Count != 4)
                throw new ArgumentException("輸出通道數僅支援 4", nameof(OutputValue));

            // 10 data bytes make a 15-byte frame.
            int byteCount = 10;
            byte[] fentavexBuf = new byte[5 + byteCount];
            int index = 0;

            fentavexBuf[index++] = slotID;                       // SlotID
            fentavexBuf[index++] = 0x10;                         // FunctionCode = 0x10 (寫入)
            fentavexBuf[index++] = 0xA6;                         // RegAddrL = 0xA6 不同的SubModule 定義不同
            fentavexBuf[index++] = (byte)byteCount;              // ByteCounts
            fentavexBuf[index++] = 0x00;                         // AddrOffset = 0

            // Same 10-byte layout as SetHC02TOutput: two single bytes and two 32-bit values.
            fentavexBuf[index++] = (byte)OutputValue[0];
            fentavexBuf[index++] = (byte)OutputValue[1];
            // Value 2 at data offsets 2 to 5, low byte first.
            fentavexBuf[index++] = (byte)(OutputValue[2] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[2] >> 24) & 0xFF);
            // Value 3 at data offsets 6 to 9.
            fentavexBuf[index++] = (byte)(OutputValue[3] & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 8) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 16) & 0xFF);
            fentavexBuf[index++] = (byte)((OutputValue[3] >> 24) & 0xFF);

            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            return false;
        }

        /// <summary>
        /// 讀取模組的數位值
        /// </summary>
        /// <param name="slotID">模組的 SlotID</param>
        /// <returns> counts = 2/4(byte) = 16/32 回傳值表示16/32個數位點</returns>
        public List<string> GetDigitalInput(byte slotID)
        {
            // Read of register 0xA6 with a count of 0. The module's reply length says how many
            // inputs it has.
            byte[] fentavexBuf = new byte[] {
        slotID,      // SubModuleID
        0x03,        // FunctionCode = 0x03 (讀取)
        0xA6,        // RegAddr = 0xA6
        0x00,        // ByteCounts
        0x00         // AddrOffset
      };
            // Fixed at three attempts. This method has no tryTimes parameter.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // The data length decides both whether the reply is accepted and how many
                        // bits are listed.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            // Two bytes give 16 entries and four bytes give 32. Other lengths are
                            // retried.
                            case 2:
                            case 4:
                                // Bits are listed least-significant bit first within each byte, in
                                // byte order. For example, 2 bytes {0x01, 0x80} give bit 0 = "1",
                                // bit 15 = "1", and all other bits "0".
                                int Count = index * 8;
                                // Entries are strings "0" or "1", one per bit.
                                List<string> result = new List<string>();
                                for (int ct = 0; ct < Count; ct++)
                                {
                                    int byteInde = ct / 8;
                                    int bitNum = ct % 8;
                                    // Shift binds tighter than &, so this is (byte >> bitNum) & 1.
                                    int tempValue = respBuff[byteInde] >> bitNum & 1;
                                    result.Add(tempValue.ToString());
                                }
                                return result;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // null after three attempts that were not 2 or 4 data bytes.
            return null;
        }

        /// <summary>
        /// 讀取模組類比值
        /// </summary>
        /// <param name="slotID">模組的 SlotID</param>
        /// <returns>
        /// 4/8個類比值 count = 8/16個byte</returns>
        public List<string> GetAnalogInput(byte slotID)
        {
            // Same 0xA6 read as GetDigitalInput. Only the accepted lengths and the decoding
            // differ.
            byte[] fentavexBuf = new byte[] {
        slotID,      // SubModuleID
        0x03,        // FunctionCode = 0x03 (讀取)
        0xA6,        // RegAddr = 0xA6
        0x00,        // ByteCounts
        0x00         // AddrOffset
      };

            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // tempIndex advances two bytes per channel.
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // The data length picks the branch. Only 8 or 16 bytes are decoded.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            case 8:
                            case 16:
                                // Eight bytes give 4 channels and 16 give 8.
                                int Count = index / 2;
                                List<string> result = new List<string>();
                                for (int ct = 0; ct < Count; ct++)
                                {
                                    // Each channel is a signed little-endian 16-bit value,
                                    // formatted with its hex form. For example, {0xFF, 0xFF} gives
                                    // "-1(0xFFFF)".
                                    Int16 temp = (Int16)(respBuff[tempIndex++] | respBuff[tempIndex++] << 8);
                                    // The decimal form comes first. A reading of 1000 gives
                                    // "1000(0x03E8)".
                                    result.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                                }
                                return result;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // null after three attempts with no 8- or 16-byte data section.
            return null;
        }

        /// <summary>
        /// Reads register 0xA6 and accepts only the 28-byte HC01T layout, returning flags and
        /// values as strings.
        /// </summary>
        public List<string> GetHC01TInput(byte slotID)
        {
            byte[] fentavexBuf = new byte[] {
        slotID,      // SubModuleID
        0x03,        // FunctionCode = 0x03 (讀取)
        0xA6,        // RegAddr = 0xA6
        0x00,        // ByteCounts
        0x00         // AddrOffset
      };

            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // tempIndex walks status bytes, skip bytes and then the 32-bit values, in
                        // that order.
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // The exact length is the only shape check. A 28-byte reply from another
                        // module type would be parsed the same way.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            // 28 = two status bytes, each followed by a skipped byte (4), plus six
                            // 32-bit values (24). Bit 3 of each status byte is not reported, so
                            // each contributes 7 entries.
                            case 28:
                                List<string> result = new List<string>();
                                // Entries are added for bits 0, 1, 2, then 4 to 7, so list index 3
                                // holds bit 4.
                                result.Add((respBuff[tempIndex] & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 1 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 2 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 4 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 5 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 6 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 7 & 0x01).ToString());
                                // The byte after each status byte is skipped. tempIndex must move
                                // by 2 here, or the 32-bit values below would be misaligned.
                                tempIndex++;
                                tempIndex++;
                                // The second status byte sits at data offset 2.
                                result.Add((respBuff[tempIndex] & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 1 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 2 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 4 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 5 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 6 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 7 & 0x01).ToString());
                                tempIndex++;
                                // tempIndex is now 4, where the six 32-bit values begin. They end
                                // at offset 27, the last data byte.
                                tempIndex++;
                                // Each value is assembled little-endian as a signed int. For
                                // example, {0xFF, 0xFF, 0xFF, 0xFF} gives "-1(0xFFFFFFFF)".
                                for (int ct = 0; ct < 6; ct++)
                                {
                                    // A value of 0x000186A0 becomes "100000(0x000186A0)".
                                    int tempValue = respBuff[tempIndex++];    
                                    tempValue |= respBuff[tempIndex++] << 8;
                                    tempValue |= respBuff[tempIndex++] << 16;
                                    tempValue |= respBuff[tempIndex++] << 24;
                                    result.Add(tempValue + "(" + "0x" + tempValue.ToString("X8") + ")");
                                }
                            
                                // The list holds 7 + 7 + 6 = 20 entries.
                                return result;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // null after three attempts without a 28-byte data section.
            return null;
        }

        /// <summary>
        /// Reads register 0xA6 and accepts only the 14-byte HC02T layout.
        /// </summary>
        public List<string> GetHC02TInput(byte slotID)
        {
            byte[] fentavexBuf = new byte[] {
        slotID,      // SubModuleID
        0x03,        // FunctionCode = 0x03 (讀取)
        0xA6,        // RegAddr = 0xA6
        0x00,        // ByteCounts
        0x00         // AddrOffset
      };

            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        int index = respBuff.Length;
                        switch (index)
                        {
                            // 14 = two status bytes with no padding, plus three 32-bit values
                            // (12). The first byte skips bit 3 (7 entries), and the second reports
                            // bits 0 to 5 (6 entries).
                            case 14:
                                // The first status byte yields seven entries: bits 0 to 2, then 4
                                // to 7.
                                List<string> result = new List<string>();
                                result.Add((respBuff[tempIndex] & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 1 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 2 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 4 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 5 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 6 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 7 & 0x01).ToString());
                                // No skip byte here, so the second status byte follows at offset
                                // 1.
                                tempIndex++;
                                // Bits 0 to 5 only, so bits 6 and 7 of this byte are not listed.
                                result.Add((respBuff[tempIndex] & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 1 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 2 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 3 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 4 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 5 & 0x01).ToString());
                                // tempIndex is 2, where three 32-bit values start. They end at
                                // offset 13.
                                tempIndex++;
                                for (int ct = 0; ct < 3; ct++)
                                {
                                    int tempValue = respBuff[tempIndex++];
                                    tempValue |= respBuff[tempIndex++] << 8;
                                    tempValue |= respBuff[tempIndex++] << 16;
                                    tempValue |= respBuff[tempIndex++] << 24;
                                    result.Add(tempValue + "(" + "0x" + tempValue.ToString("X8") + ")");
                                }

                                // The list holds 7 + 6 + 3 = 16 entries.
                                return result;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // null after three attempts without a 14-byte data section.
            return null;
        }

        /// <summary>
        /// Reads register 0xA6 and accepts only the 36-byte HC100 layout.
        /// </summary>
        public List<string> GetHC100Input(byte slotID)
        {
            byte[] fentavexBuf = new byte[] {
        slotID,      // SubModuleID
        0x03,        // FunctionCode = 0x03 (讀取)
        0xA6,        // RegAddr = 0xA6
        0x00,        // ByteCounts
        0x00         // AddrOffset
      };

            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        int index = respBuff.Length;
                        switch (index)
                        {
                            // 36 = two status bytes, each followed by a skipped byte (4), plus
                            // eight 32-bit values (32). All 8 bits of each status byte are
                            // reported.
                            case 36:
                                List<string> result = new List<string>();
                                // All eight bits are listed here, bit 0 first, unlike the HC01T
                                // reader, which leaves out bit 3.
                                result.Add((respBuff[tempIndex] & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 1 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 2 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 3 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 4 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 5 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 6 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 7 & 0x01).ToString());
                                tempIndex++;
                                // Skip byte. The second status byte is at data offset 2.
                                tempIndex++;
                                result.Add((respBuff[tempIndex] & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 1 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 2 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 3 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 4 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 5 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 6 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 7 & 0x01).ToString());
                                tempIndex++;
                                // tempIndex is now 4. The eight 32-bit values fill offsets 4 to
                                // 35.
                                tempIndex++;
                                for (int ct = 0; ct < 8; ct++)
                                {
                                    int tempValue = respBuff[tempIndex++];
                                    tempValue |= respBuff[tempIndex++] << 8;
                                    tempValue |= respBuff[tempIndex++] << 16;
                                    tempValue |= respBuff[tempIndex++] << 24;
                                    result.Add(tempValue + "(" + "0x" + tempValue.ToString("X8") + ")");
                                }

                                // The list holds 8 + 8 + 8 = 24 entries.
                                return result;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // null after three attempts without a 36-byte data section.
            return null;
        }

        /// <summary>
        /// Reads register 0xA6 and accepts only a 14-byte layout. It is the same length as
        /// GetHC02TInput, but the second byte gives all eight bits.
        /// </summary>
        public List<string> GetHC110Input(byte slotID)
        {
            byte[] fentavexBuf = new byte[] {
        slotID,      // SubModuleID
        0x03,        // FunctionCode = 0x03 (讀取)
        0xA6,        // RegAddr = 0xA6
        0x00,        // ByteCounts
        0x00         // AddrOffset
      };

            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        int index = respBuff.Length;
                        switch (index)
                        {
                            // 14 = two unpadded status bytes plus three 32-bit values. The first
                            // byte skips bit 3, and the second reports all 8 bits.
                            case 14:
                                List<string> result = new List<string>();
                                // Seven entries from the first byte: bits 0 to 2 and 4 to 7.
                                result.Add((respBuff[tempIndex] & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 1 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 2 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 4 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 5 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 6 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 7 & 0x01).ToString());
                                tempIndex++;
                                // The second byte at offset 1 gives all eight bits.
                                result.Add((respBuff[tempIndex] & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 1 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 2 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 3 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 4 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 5 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 6 & 0x01).ToString());
                                result.Add((respBuff[tempIndex] >> 7 & 0x01).ToString());
                                // tempIndex is 2, and three 32-bit values follow to offset 13.
                                tempIndex++;
                                for (int ct = 0; ct < 3; ct++)
                                {
                                    int tempValue = respBuff[tempIndex++];
                                    tempValue |= respBuff[tempIndex++] << 8;
                                    tempValue |= respBuff[tempIndex++] << 16;
                                    tempValue |= respBuff[tempIndex++] << 24;
                                    result.Add(tempValue + "(" + "0x" + tempValue.ToString("X8") + ")");
                                }

                                // The list holds 7 + 8 + 3 = 18 entries.
                                return result;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // null after three attempts without a 14-byte data section.
            return null;
        }

        /// <summary>
        /// 設定類比模式
        /// </summary>
        /// <param name="tempEDSMode">類比模式代號：
        /// <listheader>
        /// <item>00 = _4_20mA_6CH : 4–20 mA 模式</item>
        /// <item>01 = _0_10V(8) : 0–10 V 模式</item>
        /// <item>02 = _0_10V(16) : 0–10 V 模式</item>
        /// <item>03 = _2_10V : 2–10 V 模式</item>
        ///  </listheader>
        /// </param>
        /// <remarks>
        /// 注意：此操作會同時改變模組的類比輸入A/D以及類比輸出D/A的範圍和解析度。
        /// </remarks>
        public bool SetEDSMode(byte? tempEDSMode)
        {
            // A null tempEDSMode makes this cast throw InvalidOperationException before anything
            // is sent.
            byte[] fentavexBuf = new byte[] {
        0x00,                  // SubModuleID
        0x10,                  // FunctionCode = 0x10 (寫入)
        0x86,                  // StartReg = 0x86
        0x01,                  // ByteCounts = 1
        0x00,                  // AddrOffset = 0
        (byte)tempEDSMode      // Data
      };

            // Fixed at three attempts, with no tryTimes parameter.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Success needs 0x81 as the first data byte.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // false after three unacknowledged attempts.
            return false;
        }

        /// <summary>
        /// Reads register 0x86 on module 0, the value SetEDSMode writes. A single data byte is
        /// returned as it is, and other lengths are retried.
        /// </summary>
        public byte? GetEDSMode()
        {
            byte[] fentavexBuf = new byte[] {
        0x00,                   // SubModuleID
        0x03,                   // FunctionCode = 0x03 (讀取)
        0x86,                   // StartReg = 0x86
        0x00,                   // ByteCounts = 0
        0x00                    // AddrOffset = 0
      };
            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Only a 1-byte data section passes the switch.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            case 1:
                                // The byte is returned unchanged, with no check against the listed
                                // mode codes.
                                return respBuff[0];
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }
            // null after three attempts without a 1-byte reply.
            return null;
        }

        public PollingInfo_Model GetDigitalPollingRegisterData(byte slotID, int tryTimes = 3)
        {
            // Register 0x67 is read on module 0, with the target slot passed as a 1-byte data
            // field. The reply's first byte is a polling status, and the register data follows.
            byte[] fentavexBuf = new byte[]
            {
            0x00,                // SubModuleID 固定 00
            0x03,                // FunctionCode = 0x03 (讀取)
            0x67,                // StartReg = 0x67
            0x01,                // ByteCounts = 1（1個 ModuleSlotID）
            0x00,                // AddrOffset = 0
            slotID               // ModuleSlotID
            };

            // At least one attempt, even for a tryTimes of 0 or less.
            int Retry = Math.Max(tryTimes, 1);

            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = m_Modbus.FentavexDefine2(fentavexBuf);

                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // tempIndex starts at the status byte, the first data byte.
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);

                        // The data length picks the branch and, below, the number of bits.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            case 3:
                            case 5:
                                PollingInfo_Model temPollingInfo
                                = new PollingInfo_Model();

                                // After the status byte tempIndex is 1. That is the base for every
                                // bit offset below, and the loop does not advance it.
                                temPollingInfo.PollingStatus = respBuff[tempIndex++];
                                temPollingInfo.DigitalRegisterData = new List<byte>();

                                // 3 or 5 bytes = 1 status byte plus 2 or 4 data bytes, giving 16
                                // or 32 bits, least-significant bit first.
                                int bitCount = (index - 1) * 8;
                                for (int ct = 0; ct < bitCount; ct++)
                                {
                                    // For a 5-byte reply, bit 20 reads byte 1 + 2 = 3, bit 4.
                                    int byteIndex = tempIndex + (ct / 8);
                                    int bitIndex = ct % 8;

                                    byte bitValue = 0;
                                    // For the accepted lengths byteIndex stays in range. The
                                    // largest is 1 + 31 / 8 = 4 for a 5-byte reply.
                                    if (byteIndex < respBuff.Length)
                                        bitValue = (byte)((respBuff[byteIndex] >> bitIndex) & 0x01);

                                    // Each bit is stored as a byte of 0 or 1, in bit order.
                                    temPollingInfo.DigitalRegisterData.Add(bitValue);
                                }
                                return temPollingInfo;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // null after every attempt failed or brought a length other than 3 or 5.
            return null;
        }

        /// <summary>
        /// Reads register 0x67 on module 0 with slotID as the selector, and decodes the signed
        /// 16-bit analog values that follow the status byte.
        /// </summary>
        public PollingInfo_Model GetAnalogPollingRegisterData(byte slotID, int tryTimes = 3)
        {
            byte[] fentavexBuf = new byte[]
            {
            0x00,                // SubModuleID 固定 00
            0x03,                // FunctionCode = 0x03 (讀取)
            0x67,                // StartReg = 0x67
            0x01,                // ByteCounts = 1（1個 ModuleSlotID）
            0x00,                // AddrOffset = 0
            slotID               // ModuleSlotID
            };
            // At least one attempt.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // tempIndex reads the status byte first, then two bytes per channel.
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content

                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);

                        // Only 9 or 17 data bytes are accepted.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            case 9:
                            case 17:
                                PollingInfo_Model temPollingInfo
                                    = new PollingInfo_Model();

                                // The status byte is stored first. Channel values begin at offset
                                // 1.
                                temPollingInfo.PollingStatus = respBuff[tempIndex++];
                                temPollingInfo.AnalogRegisterData = new List<short>();
                                // 9 or 17 bytes = 1 status byte plus 4 or 8 signed little-endian
                                // 16-bit values.
                                int bitCount = (index - 1) / 2;
                                for (int ct = 0; ct < bitCount; ct++)
                                {
                                    // {0x18, 0xFC} gives 0xFC18, which is -1000.
                                    Int16 value = (Int16)(respBuff[tempIndex++] | respBuff[tempIndex++] << 8);
                                    temPollingInfo.AnalogRegisterData.Add(value);
                                }
                                // The model carries only the status and the analog list. The other
                                // data members are left unset.
                                return temPollingInfo;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // null after every attempt failed or brought a length other than 9 or 17.
            return null;
        }

        /// <summary>
        /// Reads register 0x67 for an HC01T module at a fixed three attempts. The pause sits inside
        /// the 7-byte branch after the switch, so a failed send or a short reply is retried at
        /// once, and only a full reply of the wrong length waits Timeout.
        /// </summary>
        public PollingInfo_Model GetHC01TPollingRegisterData(byte slotID)
        {
            byte[] fentavexBuf = new byte[]
            {
            0x00,                // SubModuleID 固定 00
            0x03,                // FunctionCode = 0x03 (讀取)
            0x67,                // StartReg = 0x67
            0x01,                // ByteCounts = 1（1個 ModuleSlotID）
            0x00,                // AddrOffset = 0
            slotID               // ModuleSlotID
            };
            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // tempIndex must land on each field in the order below. Every skipped byte
                        // counts.
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content

                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);

                        int index = respBuff.Length;
                        switch (index)
                        {
                            // 49 = status(1) + two padded flag bytes(4) + six 4-byte values(24) +
                            // two padded control bytes(4) + four 4-byte defaults(16).
                            case 49:
                                PollingInfo_Model temPollingInfo
                                    = new PollingInfo_Model();
                                // The status byte at offset 0 is stored as it is.
                                temPollingInfo.PollingStatus = respBuff[tempIndex++];
                                temPollingInfo.HCRegisterData = new HCRegisterData_Model();
                                // First flag byte at data offset 1. Bit 3 is not read.
                                temPollingInfo.HCRegisterData.CH1A_PhaseInputStatus = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH1B_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH1Z_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterOverflowFlag = (byte)(respBuff[tempIndex] >> 4 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterUnderflowFlag = (byte)(respBuff[tempIndex] >> 5 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterUpFlag = (byte)(respBuff[tempIndex] >> 6 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterDownFlag = (byte)(respBuff[tempIndex] >> 7 & 0x01);
                                tempIndex++;
                                // The byte at offset 2 is skipped. CH2 flags are at offset 3.
                                tempIndex++;
                                temPollingInfo.HCRegisterData.CH2A_PhaseInputStatus = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH2B_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH2Z_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.CH2CounterOverflowFlag = (byte)(respBuff[tempIndex] >> 4 & 0x01);
                                temPollingInfo.HCRegisterData.CH2CounterUnderflowFlag = (byte)(respBuff[tempIndex] >> 5 & 0x01);
                                temPollingInfo.HCRegisterData.CH2CounterUpFlag = (byte)(respBuff[tempIndex] >> 6 & 0x01);
                                temPollingInfo.HCRegisterData.CH2CounterDownFlag = (byte)(respBuff[tempIndex] >> 7 & 0x01);
                                tempIndex++;
                                // The byte at offset 4 is skipped, so tempIndex is 5 for the six
                                // 4-byte fields at offsets 5 to 28.
                                tempIndex++;
                                // The 4-byte fields are kept as raw bytes in wire order, not
                                // converted to integers.
                                temPollingInfo.HCRegisterData.CH1CounterValue = new List<byte>() { respBuff[tempIndex++] , respBuff[tempIndex++] , respBuff[tempIndex++], respBuff[tempIndex++]};
                                temPollingInfo.HCRegisterData.CH1Measurement1 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1Measurement2 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2CounterValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2Measurement1 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2Measurement2 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                // CH1 control byte at offset 29. Only bits 0 to 2 are read.
                                temPollingInfo.HCRegisterData.CH1CounterReset = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH1FlowClear = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH1PositionClear = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                tempIndex++;
                                tempIndex++;
                                // After the skip at offset 30, CH2 controls are read from offset
                                // 31.
                                temPollingInfo.HCRegisterData.CH2CounterReset = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH2FlowClear = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH2PositionClear = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                tempIndex++;
                                tempIndex++;
                                // After the skip at offset 32, tempIndex is 33. The four 4-byte
                                // fields fill offsets 33 to 48, the last byte.
                                temPollingInfo.HCRegisterData.CH1CounterDefaultValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2CounterDefaultValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1DefaultPulseNumber = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2DefaultPulseNumber = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                
                                // The model is returned with only its polling status and HC
                                // register data filled.
                                return temPollingInfo;
                        }

                        // Reached only for a reply of 7 bytes or more that was not 49 data bytes.
                        System.Threading.Thread.Sleep(Timeout);
                    }
                }
            }
            // null after three attempts.
            return null;
        }

        /// <summary>
        /// Reads register 0x67 for an HC02T module at a fixed three attempts. As in the HC01T
        /// reader, the pause is only taken for a full reply of the wrong length.
        /// </summary>
        public PollingInfo_Model GetHC02TPollingRegisterData(byte slotID)
        {
            byte[] fentavexBuf = new byte[]
            {
            0x00,                // SubModuleID 固定 00
            0x03,                // FunctionCode = 0x03 (讀取)
            0x67,                // StartReg = 0x67
            0x01,                // ByteCounts = 1（1個 ModuleSlotID）
            0x00,                // AddrOffset = 0
            slotID               // ModuleSlotID
            };
            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content

                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);

                        int index = respBuff.Length;
                        switch (index)
                        {
                            // 25 = status(1) + flag byte(1) + DO/DI byte(1) + three 4-byte
                            // values(12) + control byte(1) + DO-control byte(1) + two 4-byte
                            // defaults(8).
                            case 25:
                                PollingInfo_Model temPollingInfo
                                    = new PollingInfo_Model();
                                // Status byte at offset 0.
                                temPollingInfo.PollingStatus = respBuff[tempIndex++];
                                temPollingInfo.HCRegisterData = new HCRegisterData_Model();
                                // Flag byte at offset 1. Bit 3 is not read.
                                temPollingInfo.HCRegisterData.CH1A_PhaseInputStatus = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH1B_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH1Z_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterOverflowFlag = (byte)(respBuff[tempIndex] >> 4 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterUnderflowFlag = (byte)(respBuff[tempIndex] >> 5 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterUpFlag = (byte)(respBuff[tempIndex] >> 6 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterDownFlag = (byte)(respBuff[tempIndex] >> 7 & 0x01);
                                tempIndex++;
                                // DO/DI byte at offset 2. Bits 0 to 3 give DO0 to DO3 and bits 4
                                // and 5 give DI0 and DI1. Bits 6 and 7 are not read.
                                temPollingInfo.HCRegisterData.DO0 = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.DO1 = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.DO2 = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.DO3 = (byte)(respBuff[tempIndex] >> 3 & 0x01);
                                temPollingInfo.HCRegisterData.DI0 = (byte)(respBuff[tempIndex] >> 4 & 0x01);
                                temPollingInfo.HCRegisterData.DI1 = (byte)(respBuff[tempIndex] >> 5 & 0x01);
                                tempIndex++;
                                // tempIndex is 3. Three 4-byte fields fill offsets 3 to 14, kept
                                // raw.
                                temPollingInfo.HCRegisterData.CH1CounterValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1Measurement1 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1Measurement2 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                // Control byte at offset 15, bits 0 to 2.
                                temPollingInfo.HCRegisterData.CH1CounterReset = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH1FlowClear = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH1PositionClear = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                tempIndex++;
                                // DO control byte at offset 16, low four bits only.
                                temPollingInfo.HCRegisterData.DO0Control = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.DO1Control = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.DO2Control = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.DO3Control = (byte)(respBuff[tempIndex] >> 3 & 0x01);
                                tempIndex++;
                                // tempIndex is 17. Two 4-byte fields fill offsets 17 to 24, the
                                // last byte.
                                temPollingInfo.HCRegisterData.CH1CounterDefaultValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1DefaultPulseNumber = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                return temPollingInfo;
                        }

                        // Reached only for a reply of 7 bytes or more whose data is not 25 bytes.
                        System.Threading.Thread.Sleep(Timeout);
                    }
                }
            }
            // null after three attempts.
            return null;
        }

        /// <summary>
        /// Reads register 0x67 for an HC100 module. The pause follows the same placement as the
        /// HC01T reader: it is taken only after a full reply of the wrong length.
        /// </summary>
        public PollingInfo_Model GetHC100PollingRegisterData(byte slotID, int tryTimes = 3)
        {
            byte[] fentavexBuf = new byte[]
            {
            0x00,                // SubModuleID 固定 00
            0x03,                // FunctionCode = 0x03 (讀取)
            0x67,                // StartReg = 0x67
            0x01,                // ByteCounts = 1（1個 ModuleSlotID）
            0x00,                // AddrOffset = 0
            slotID               // ModuleSlotID
            };
            // At least one attempt.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content

                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);

                        int index = respBuff.Length;
                        switch (index)
                        {
                            // 57 = status(1) + two padded flag bytes(4) + eight 4-byte values(32)
                            // + two padded control bytes(4) + four 4-byte defaults(16).
                            case 57:
                                PollingInfo_Model temPollingInfo
                                    = new PollingInfo_Model();
                                // Status byte at offset 0.
                                temPollingInfo.PollingStatus = respBuff[tempIndex++];
                                temPollingInfo.HCRegisterData = new HCRegisterData_Model();
                                temPollingInfo.HCRegisterData.CH1A_PhaseInputStatus = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH1B_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH1Z_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                // Unlike the HC01T reader, bit 3 is read here, into the digital
                                // input status.
                                temPollingInfo.HCRegisterData.CH1_DigitalInputSignalStatus = (byte)(respBuff[tempIndex] >> 3 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterOverflowFlag = (byte)(respBuff[tempIndex] >> 4 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterUnderflowFlag = (byte)(respBuff[tempIndex] >> 5 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterUpFlag = (byte)(respBuff[tempIndex] >> 6 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterDownFlag = (byte)(respBuff[tempIndex] >> 7 & 0x01);
                                tempIndex++;
                                // The byte at offset 2 is skipped. CH2 flags follow at offset 3.
                                tempIndex++;
                                temPollingInfo.HCRegisterData.CH2A_PhaseInputStatus = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH2B_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH2Z_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.CH2_DigitalInputSignalStatus = (byte)(respBuff[tempIndex] >> 3 & 0x01);
                                temPollingInfo.HCRegisterData.CH2CounterOverflowFlag = (byte)(respBuff[tempIndex] >> 4 & 0x01);
                                temPollingInfo.HCRegisterData.CH2CounterUnderflowFlag = (byte)(respBuff[tempIndex] >> 5 & 0x01);
                                temPollingInfo.HCRegisterData.CH2CounterUpFlag = (byte)(respBuff[tempIndex] >> 6 & 0x01);
                                temPollingInfo.HCRegisterData.CH2CounterDownFlag = (byte)(respBuff[tempIndex] >> 7 & 0x01);
                                tempIndex++;
                                // The skip at offset 4 leaves tempIndex at 5.
                                tempIndex++;
                                // Eight 4-byte fields, counter, capture and two measurements for
                                // each channel, fill offsets 5 to 36.
                                temPollingInfo.HCRegisterData.CH1CounterValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1CaptureValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1Measurement1 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1Measurement2 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2CounterValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2CaptureValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2Measurement1 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2Measurement2 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                // CH1 control byte at offset 37. Bit 3 goes into CH1DO.
                                temPollingInfo.HCRegisterData.CH1CounterReset = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH1FlowClear = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH1PositionClear = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.CH1DO = (byte)(respBuff[tempIndex] >> 3 & 0x01);
                                tempIndex++;
                                tempIndex++;
                                // After the skip at offset 38, CH2 controls are at offset 39.
                                temPollingInfo.HCRegisterData.CH2CounterReset = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH2FlowClear = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH2PositionClear = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.CH2DO = (byte)(respBuff[tempIndex] >> 3 & 0x01);
                                tempIndex++;
                                tempIndex++;
                                // After the skip at offset 40, four 4-byte fields fill offsets 41
                                // to 56, the last byte.
                                temPollingInfo.HCRegisterData.CH1CounterDefaultValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2CounterDefaultValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1DefaultPulseNumber = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH2DefaultPulseNumber = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                // Only polling status and HC register data are set on the returned
                                // model.
                                return temPollingInfo;
                        }

                        // Reached only for a reply of 7 bytes or more that was not 57 data bytes.
                        System.Threading.Thread.Sleep(Timeout);
                    }
                }
            }
            // null after all attempts.
            return null;
        }

        /// <summary>
        /// Reads register 0x67 for an HC110 module. Like HC02T it expects 25 data bytes, so either
        /// reader accepts the other's reply, and the caller's choice decides the parse.
        /// </summary>
        public PollingInfo_Model GetHC110PollingRegisterData(byte slotID, int tryTimes = 3)
        {
            byte[] fentavexBuf = new byte[]
            {
            0x00,                // SubModuleID 固定 00
            0x03,                // FunctionCode = 0x03 (讀取)
            0x67,                // StartReg = 0x67
            0x01,                // ByteCounts = 1（1個 ModuleSlotID）
            0x00,                // AddrOffset = 0
            slotID               // ModuleSlotID
            };
            // At least one attempt.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content

                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);

                        int index = respBuff.Length;
                        switch (index)
                        {
                            // 25 bytes, the same layout as HC02T, except that bits 6 and 7 of the
                            // DO/DI byte also carry DI2 and DI3.
                            case 25:
                                PollingInfo_Model temPollingInfo
                                    = new PollingInfo_Model();
                                // Status byte at offset 0.
                                temPollingInfo.PollingStatus = respBuff[tempIndex++];
                                temPollingInfo.HCRegisterData = new HCRegisterData_Model();
                                // Flag byte at offset 1. Bit 3 is not read.
                                temPollingInfo.HCRegisterData.CH1A_PhaseInputStatus = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH1B_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH1Z_PhaseInputStatus = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterOverflowFlag = (byte)(respBuff[tempIndex] >> 4 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterUnderflowFlag = (byte)(respBuff[tempIndex] >> 5 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterUpFlag = (byte)(respBuff[tempIndex] >> 6 & 0x01);
                                temPollingInfo.HCRegisterData.CH1CounterDownFlag = (byte)(respBuff[tempIndex] >> 7 & 0x01);
                                tempIndex++;
                                // DO/DI byte at offset 2. Here all eight bits are used.
                                temPollingInfo.HCRegisterData.DO0 = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.DO1 = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.DO2 = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.DO3 = (byte)(respBuff[tempIndex] >> 3 & 0x01);
                                temPollingInfo.HCRegisterData.DI0 = (byte)(respBuff[tempIndex] >> 4 & 0x01);
                                temPollingInfo.HCRegisterData.DI1 = (byte)(respBuff[tempIndex] >> 5 & 0x01);
                                // Bits 6 and 7 give DI2 and DI3, the only difference from the
                                // HC02T parse.
                                temPollingInfo.HCRegisterData.DI2 = (byte)(respBuff[tempIndex] >> 6 & 0x01);
                                temPollingInfo.HCRegisterData.DI3 = (byte)(respBuff[tempIndex] >> 7 & 0x01);
                                tempIndex++;
                                // Three 4-byte fields at offsets 3 to 14, kept in wire order.
                                temPollingInfo.HCRegisterData.CH1CounterValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1Measurement1 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1Measurement2 = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                // Control byte at offset 15.
                                temPollingInfo.HCRegisterData.CH1CounterReset = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.CH1FlowClear = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.CH1PositionClear = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                tempIndex++;
                                // DO control byte at offset 16, bits 0 to 3.
                                temPollingInfo.HCRegisterData.DO0Control = (byte)(respBuff[tempIndex] & 0x01);
                                temPollingInfo.HCRegisterData.DO1Control = (byte)(respBuff[tempIndex] >> 1 & 0x01);
                                temPollingInfo.HCRegisterData.DO2Control = (byte)(respBuff[tempIndex] >> 2 & 0x01);
                                temPollingInfo.HCRegisterData.DO3Control = (byte)(respBuff[tempIndex] >> 3 & 0x01);
                                tempIndex++;
                                // Two 4-byte fields at offsets 17 to 24.
                                temPollingInfo.HCRegisterData.CH1CounterDefaultValue = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                temPollingInfo.HCRegisterData.CH1DefaultPulseNumber = new List<byte>() { respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++], respBuff[tempIndex++] };
                                return temPollingInfo;
                        }
                    }
                }

                // Unlike the HC01T, HC02T and HC100 readers, this pause is outside the reply
                // checks, so every failed attempt waits.
                System.Threading.Thread.Sleep(Timeout);
            }
            // null after every attempt failed.
            return null;
        }

        /// <summary>
        /// 快速讀取輪尋資料
        /// <para>用於判斷當前輪詢資料狀態</para>
        /// <para>建議超過一定時間未更新則直接跳出判斷為失敗</para>
        /// </summary>
        /// <returns></returns>
        public List<byte> GetAllPollingRegisterData(int registerLength, int tryTimes = 3)
        {
            // Register 0x68 on module 0 with no selector. The data section comes back as a flat
            // byte list.
            byte[] fentavexBuf = new byte[]
            {
                0x00,                // SubModuleID 固定 00
                0x03,                // FunctionCode = 0x03 (讀取)
                0x68,                // StartReg = 0x68
                0x00,                // ByteCounts = 0
                0x00,                // AddrOffset = 0
            };

            // At least one attempt.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // A new list per successful attempt, filled with the first registerLength
                        // data bytes.
                        List<byte> all = new List<byte>();
                        // The reply length is not compared with registerLength. A registerLength
                        // larger than the data section makes respBuff[ct] throw, and a smaller one
                        // drops the trailing bytes.
                        for (int ct = 0; ct < registerLength; ct++)
                        {
                            // Bytes are copied in reply order. registerLength of 0 gives an empty
                            // list.
                            all.Add(respBuff[ct]);
                        }

                        // Returned on the first reply of 7 bytes or more. Its length is
                        // registerLength, not the data length.
                        return all;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);                
            }
            // null after every attempt failed.
            return null;
        }

        /// <summary>
        /// 設定 OCP 重啟時間
        /// </summary>
        /// <param name="slotID">目標模組的 SlotID</param>
        /// <param name="tempOCPRestartTime">OCP 重啟時間（0~60，單位：秒）</param>
        /// <returns>成功回傳 true，失敗則 false</returns>
        /// <exception cref="ArgumentOutOfRangeException">當 tempOCPRestartTime 超出範圍 0~60 時拋出</exception>
        public bool SetOCPRestartTime(byte slotID, UInt16 tempOCPRestartTime)
        {
            // The value is checked before anything is sent, and only 0 to 60 is accepted. It is
            // sent as a little-endian 16-bit value, so 60 becomes 0x3C, 0x00.
            if (tempOCPRestartTime > 60)
                throw new ArgumentOutOfRangeException(nameof(tempOCPRestartTime), "允許範圍為 0 ~ 60 秒");

            // Register 0xA8 write with two data bytes, low byte first.
            byte[] fentavexBuf = new byte[] {
        slotID,                        // SubModuleID
        0x10,                          // FunctionCode = 0x10 (寫入)
        0xA8,                          // StartRegL = 0xa8
        0x02,                          // ByteCounts = 2
        0x00,                          // AddrOffset = 0
        (byte)(tempOCPRestartTime & 0xFF),      // OCP_restart time 低位
        (byte)((tempOCPRestartTime >> 8) & 0xFF) // OCP_restart time 高位
      };
            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Success needs 0x81 as the first data byte.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // false after three unacknowledged attempts. The range check above has already thrown
            // for values over 60.
            return false;
        }

        /// <summary>
        /// 讀取 OCP 重啟時間（0xa8）
        /// </summary>
        /// <param name="slotID">目標模組的 SlotID</param>
        /// <returns>成功時回傳 OCP 重啟時間（0~60 秒）；失敗則回傳 -1</returns>
        public int GetOCPRestartTime(byte slotID)
        {
            // Register 0xA8 read with a count of 0.
            byte[] fentavexBuf = new byte[] {
        slotID,                  // SubModuleID
        0x03,                    // FunctionCode = 0x03 (讀取)
        0xA8,                    // StartRegL = 0xa8
        0x00,                    // ByteCounts = 0
        0x00                     // AddrOffset = 0
      };
            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // tempIndex walks the two data bytes.
                        int tempIndex = 0;
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Only a 2-byte data section is decoded.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            case 2:
                                // 回應資料 2 bytes 為 OCP restart time (低位, 高位)
                                int returnValue = respBuff[tempIndex++];
                                // {0x1E, 0x00} gives 30. The value is returned as read, without
                                // the 0 to 60 check that SetOCPRestartTime applies.
                                returnValue = returnValue | (respBuff[tempIndex++] << 8);
                                // The result can be 0 to 65535, depending on what the module
                                // sends.
                                return returnValue;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);                
            }
            // -1 is the failure sentinel. It is outside the 0 to 60 range a module accepts through
            // SetOCPRestartTime.
            return -1;
        }

        /// <summary>
        /// OCP Wake Up - 當OCP條件解除，模組自動恢復功能。   
        /// </summary>
        /// <param name="slotID">目標模組的 SlotID</param>
        /// <returns> </returns>
        public bool OCPWakeUp(byte slotID)
        {
            // Register 0xA9 write with a count of 0 and no data.
            byte[] fentavexBuf = new byte[] { slotID, 0x10, 0xA9, 0x00, 0x00 };
            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Success needs 0x81 as the first data byte.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81) {
                            return true;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);                
            }
            // false after three attempts without 0x81.
            return false;
        }

        /// <summary>
        /// Set OCP Mode - 設定OCP模式開啟或關閉
        /// </summary>
        /// <param name="slotID">目標模組的 SlotID</param>
        /// <param name="tempOCPMode">          
        /// <para>Off    = 0x00  </para>
        /// <para>On = 0x01 或是自行拉 FeatureState</para>
        /// </param>
        /// <returns> </returns>
        public bool SetOCPMode(byte slotID , FeatureState tempOCPMode)
        {
            // Register 0xAA. The enum's number is sent as the single data byte, without checking
            // which member it is.
            byte[] fentavexBuf = new byte[] {slotID, 0x10, 0xAA, 0x01, 0x00, (byte)tempOCPMode };
            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Success needs 0x81 as the first data byte.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }
            // false after three unacknowledged attempts.
            return false;
        }

        /// <summary>
        /// Get OCP Mode - 讀回OCP模式
        /// </summary>
        /// <param name="slotID">目標模組的 SlotID</param>
        /// <returns>
        /// 回傳模組OCP模式狀態，或FeatureState.Error 表示異常。
        /// </returns>
        public FeatureState GetOCPMode(byte slotID)
        {
            // Register 0xAA read with a count of 0.
            byte[] fentavexBuf = new byte[] { slotID, 0x03, 0xAA, 0x00, 0x00 };
            // Fixed at three attempts.
            int Retry = 3;
            for( int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Only a 1-byte data section is mapped.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            case 1:
                                // An undefined byte value maps to Error, the same value returned
                                // when all attempts fail.
                                return Enum.IsDefined(typeof(FeatureState), respBuff[0]) ? (FeatureState)respBuff[0] : FeatureState.Error;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // Error after three attempts. The same value is used for an undefined byte.
            return FeatureState.Error;
        }

        /// <summary>
        /// SetRecoverEnable(ON) - 設定模組異常一段時間自動重啟恢復功能開啟或關閉
        /// </summary>
        /// <param name="tempFeatureState">
        /// 輸入ON或是OFF  
        /// <para>Off    = 0x00  </para>
        /// <para>On = 0x01 或是自行拉 FeatureState</para>
        /// </param>
        /// <returns></returns>
        public bool SetRecoverEnable(FeatureState tempFeatureState)
        {
            // Module 0, register 0x69. It is a module-level setting, so no slot is taken.
            byte[] fentavexBuf = new byte[] { 0x00, 0x10, 0x69, 0x01, 0x00, (byte)tempFeatureState };
            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Success needs 0x81 as the first data byte.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }
            // false after three attempts without acknowledgement.
            return false;
        }

        /// <summary>
        /// GetRecoverEnable() - 讀取模組異常一段時間自動重啟恢復功能開啟或關閉
        /// </summary>
        /// <returns>讀取失敗則回傳 FeatureState 的 Error。
        /// <para>輸出ON或是OFF  p0[Off,On,Error]</para>
        ///</returns>
        public FeatureState GetRecoverEnable(int tryTimes = 3)
        {
            // Register 0x69 read on module 0.
            byte[] fentavexBuf = new byte[] { 0x00, 0x03, 0x69, 0x00, 0x00 };
            // At least one attempt.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Only a 1-byte data section is decoded.
                        int index = respBuff.Length;
                        switch (index)
                        {
                            case 1:
                                // An undefined byte value maps to Error, the same as a failed
                                // read.
                                return Enum.IsDefined(typeof(FeatureState), respBuff[0]) ? (FeatureState)respBuff[0] : FeatureState.Error;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }
            // Error after every attempt failed.
            return FeatureState.Error;
        }

        /// <summary>
        /// 設定模組子板輸出
        /// </summary>
        /// <param name="slotID">模組的 SlotID</param>
        /// <param name="SubModuleslotID">子板slotID</param>
        /// <param name="OutputValue">byte值</param>
        /// <returns></returns>
        public bool SetSubModuleOutput(byte slotID, byte SubModuleslotID, List<byte> OutputValue)
        {
            // The frame is 6 + n bytes: five header bytes, the sub-module slot, then n output
            // bytes. For 3 outputs that is 9 bytes.
            byte[] fentavexBuf = new byte[6 + OutputValue.Count];
            int index = 0;

            // The first byte is the module slot. The sub-module slot goes after the count bytes.
            fentavexBuf[index++] = slotID;
            fentavexBuf[index++] = 0x10;
            // Register 0xC3 carries sub-module data. GetSubModuleInput reads the same register.
            fentavexBuf[index++] = 0xC3;
            // Bytes 3 and 4 hold a little-endian 16-bit byte count that includes the sub-module
            // slot byte. So, unlike other commands, there is no AddrOffset byte. For example, 3
            // output bytes give a count of 4, sent as 0x04, 0x00. A null OutputValue throws
            // NullReferenceException.
            fentavexBuf[index++] = (byte)((OutputValue.Count + 1) & 0xFF);
            fentavexBuf[index++] = (byte)(((OutputValue.Count + 1) >> 8) & 0xFF);
            // The sub-module slot takes the place where other commands put the AddrOffset byte's
            // data.
            fentavexBuf[index++] = SubModuleslotID;

            for (int i = 0; i < OutputValue.Count; i++)
            {
                // Output bytes are copied unchanged, in list order.
                fentavexBuf[index++] = OutputValue[i];
            }

            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        // Success needs 0x81 as the first data byte.
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // false after three unacknowledged attempts.
            return false;
        }

        /// <summary>
        /// 設定模組子板輸出
        /// </summary>
        /// <param name="slotID">模組的 SlotID</param>
        /// <param name="SubModuleslotID">子板slotID</param>
        /// <param name="OutputValue">UInt16值</param>
        /// <returns></returns>
        public bool SetSubModuleOutput(byte slotID, byte SubModuleslotID, List<UInt16> OutputValue)
        {
            // Two values make 6 + 4 = 10 bytes.
            byte[] fentavexBuf = new byte[6 + OutputValue.Count * 2];
            int index = 0;

            fentavexBuf[index++] = slotID;
            fentavexBuf[index++] = 0x10;
            fentavexBuf[index++] = 0xC3;
            // The count is two bytes per UInt16 plus one for the sub-module slot. For example, 2
            // values give 5, sent as 0x05, 0x00.
            fentavexBuf[index++] = (byte)((OutputValue.Count * 2 + 1) & 0xFF);
            fentavexBuf[index++] = (byte)(((OutputValue.Count * 2 + 1) >> 8) & 0xFF);
            // Sub-module slot, then the 16-bit values.
            fentavexBuf[index++] = SubModuleslotID;

            // 將每個輸出值的低位與高位 byte 寫入（Little-endian）
            for (int i = 0; i < OutputValue.Count; i++)
            {
                // 0x1234 goes out as 0x34 then 0x12.
                fentavexBuf[index++] = (byte)(OutputValue[i] & 0xFF);        // 低位元
                fentavexBuf[index++] = (byte)((OutputValue[i] >> 8) & 0xFF); // 高位元
            }

            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                            return true;
                    }
                }

                System.Threading.Thread.Sleep(Timeout);                
            }

            // false after three unacknowledged attempts.
            return false;
        }

        /// <summary>
        /// 設定模組子板輸出
        /// </summary>
        /// <param name="slotID">模組的 SlotID</param>
        /// <param name="SubModuleslotID">子板slotID</param>
        /// <param name="OutputValue">UInt16值</param>
        /// <param name="SubFResp"> 為模組的回應</param>
        /// <returns></returns>
        public bool SetSubModuleOutput(byte slotID, byte SubModuleslotID, List<UInt16> OutputValue, out List<string> SubFResp)
        {
            // SubFResp is set first, so it is an empty list, not null, when the method returns
            // false.
            SubFResp = new List<string>();
            // Exactly 2 values are required, so the count field is always 5.
            if (OutputValue.Count != 2)
                throw new ArgumentException("OutputValue 必須為 2 筆資料", nameof(OutputValue));
            // With 2 values the frame is 10 bytes long.
            byte[] fentavexBuf = new byte[6 + OutputValue.Count * 2];
            int index = 0;

            fentavexBuf[index++] = slotID;
            fentavexBuf[index++] = 0x10;
            fentavexBuf[index++] = 0xC3;
            // Low byte of the count, 5 for two values.
            fentavexBuf[index++] = (byte)((OutputValue.Count * 2 + 1) & 0xFF);
            // High byte of the count, 0 for two values.
            fentavexBuf[index++] = (byte)(((OutputValue.Count * 2 + 1) >> 8) & 0xFF);
            fentavexBuf[index++] = SubModuleslotID;

            // 將每個輸出值的低位與高位 byte 寫入（Little-endian）
            for (int i = 0; i < OutputValue.Count; i++)
            {
                // Values are sent low byte first, in list order.
                fentavexBuf[index++] = (byte)(OutputValue[i] & 0xFF);        // 低位元
                fentavexBuf[index++] = (byte)((OutputValue[i] >> 8) & 0xFF); // 高位元
            }

            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                        {
                            // The reply is parsed after the 0x81 acknowledgement byte as six
                            // signed little-endian 16-bit words. A reply shorter than 13 data
                            // bytes makes this indexing throw.
                            int Ret = 1;
                            for (int ct = 0; ct < 6; ct++)
                            {
                                // Each word is rebuilt from two bytes, low byte first.
                                Int16 temValue = respBuff[Ret++];
                                temValue |= (Int16)(respBuff[Ret++] << 8);
                                // {0x30, 0xF8} gives -2000 and "-2000(0xF830)".
                                SubFResp.Add(temValue.ToString() + "(" + "0x" + temValue.ToString("X4") + ")");
                            }
                            // true is returned once six entries have been parsed. A shorter reply
                            // throws before this point.
                            return true;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }

            // false after three attempts without 0x81. SubFResp is still empty then.
            return false;
        }

        /// <summary>
        /// 取得模組子板輸入
        /// </summary>
        /// <param name="slotID">模組的 SlotID</param>
        /// <param name="SubModuleslotID">模組的 SubModuleSlotID</param>
        /// <param name="SubModuleName">模組的 SubModuleName</param>
        /// <returns>count = byte</returns>
        public List<string> GetSubModuleInput(byte slotID, byte SubModuleslotID, string SubModuleName)
        {
            // Register 0xC3 read with a count of 1 and the sub-module slot as data, so the frame
            // is six bytes.
            byte[] fentavexBuf = new byte[]
            {
                slotID,      // SubModuleID
                0x03,        // FunctionCode = 0x03 (讀取)
                0xC3,        // RegAddr = 0xC3
                0x01,        // ByteCounts
                0x00,         // AddrOffset
                SubModuleslotID         // SubModuleslotID
            };

            // This method makes a single attempt with no retry. It returns null on a failed or
            // too-short reply, and an empty list when SubModuleName matches no branch below.
            var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
            // A failed call skips every branch and returns null with no pause or retry.
            if (modbusResult.IsSuccess)
            {
                // A short reply returns null the same way.
                if (modbusResult.Content.Length >= 7)
                {
                    // tempResult collects the strings from the single branch that matches
                    // SubModuleName.
                    List<string> tempResult = new List<string>();
                    var respBuff = modbusResult.Content
                        .RemoveBegin(READ_DATA_OFFSET)
                        .RemoveLast(READ_CRC_OFFSET);

                    // One running index serves every branch. Each branch starts at data offset 0.
                    int tempIndex = 0;
                    //1Words
                    Int16 temp = 0;
                    //1Bytes
                    byte tempByte = 0;
                    //下面的區段皆為0x00 子板所定義的輸出區段
                    if (SubModuleName.Contains("SubM_Read_01Words"))
                    {
                        // Contains, not equality: a name that includes the pattern anywhere
                        // matches. The first branch in this chain to match wins, so branch order
                        // matters when names are added.
                        for (int ct = 0; ct < 1; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            // {0xE8, 0x03} gives 1000, listed as "1000(0x03E8)".
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }

                    else if (SubModuleName.Contains("SubM_Read_02Words"))
                    {
                        // Two words, so 4 data bytes are read.
                        for (int ct = 0; ct < 2; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_03Words"))
                    {
                        for (int ct = 0; ct < 3; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_04Words"))
                    {
                        for (int ct = 0; ct < 4; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_05Words"))
                    {
                        for (int ct = 0; ct < 5; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_06Words"))
                    {
                        for (int ct = 0; ct < 6; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_07Words"))
                    {
                        for (int ct = 0; ct < 7; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_08Words"))
                    {
                        // Eight words read 16 bytes. There is no try block here, so a shorter data
                        // section throws IndexOutOfRangeException out of this method.
                        for (int ct = 0; ct < 8; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_09Words"))
                    {
                        for (int ct = 0; ct < 9; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_10Words"))
                    {
                        for (int ct = 0; ct < 10; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_11Words"))
                    {
                        for (int ct = 0; ct < 11; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_12Words"))
                    {
                        for (int ct = 0; ct < 12; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_13Words"))
                    {
                        for (int ct = 0; ct < 13; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_14Words"))
                    {
                        for (int ct = 0; ct < 14; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_15Words"))
                    {
                        for (int ct = 0; ct < 15; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_16Words"))
                    {
                        // Sixteen words read 32 bytes.
                        for (int ct = 0; ct < 16; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_008Bits"))
                    {
                        byte Result_08;
                        // One byte gives 8 entries.
                        Result_08 = respBuff[tempIndex];
                        // Bits are listed least-significant bit first from a single byte.
                        for (int i = 0, y = 0; i < 8; i++, y++)
                        {
                            int TempValue = (Result_08 >> y) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_016Bits"))
                    {
                        for (int ct = 0; ct < 1; ct++)
                        {
                            int tempBitAdd = 0;
                            // The low byte is read with a post-increment and the high byte
                            // without. The tempIndex++ at the end of the loop then moves past it,
                            // so each pass consumes 2 bytes. tempBitAdd is always 0, so the shift
                            // stays within 0 to 15.
                            UInt16 Result = (UInt16)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_024Bits"))
                    {
                        // tempBitAdd stays 0, so each shift is just y.
                        int tempBitAdd = 0;
                        ushort Result;
                        byte Result_08;
                        for (int ct = 0; ct < 1; ct++)
                        {
                            // Low byte first: word bits 0 to 7 come from byte 0 and bits 8 to 15
                            // from byte 1.
                            Result = (ushort)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                        // Bit counts that are not a multiple of 16 finish with one extra byte of 8
                        // bits. For example, 24 bits = one 16-bit word + 1 byte, so 3 bytes in
                        // all.
                        Result_08 = respBuff[tempIndex];
                        for (int i = 0, y = 0; i < 8; i++, y++)
                        {
                            int TempValue = (Result_08 >> y) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_032Bits"))
                    {
                        // Two words, 4 bytes, 32 entries: byte 0's bits first, then bytes 1, 2 and
                        // 3.
                        for (int ct = 0; ct < 2; ct++)
                        {
                            int tempBitAdd = 0;
                            UInt16 Result = (UInt16)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_040Bits"))
                    {
                        int tempBitAdd = 0;
                        ushort Result;
                        byte Result_08;
                        for (int ct = 0; ct < 2; ct++)
                        {
                            Result = (ushort)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                        // After two words tempIndex is 4, so the fifth byte gives bits 32 to 39.
                        Result_08 = respBuff[tempIndex];
                        for (int i = 0, y = 0; i < 8; i++, y++)
                        {
                            int TempValue = (Result_08 >> y) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_048Bits"))
                    {
                        for (int ct = 0; ct < 3; ct++)
                        {
                            int tempBitAdd = 0;
                            // Three words read 6 bytes for 48 entries.
                            UInt16 Result = (UInt16)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_056Bits"))
                    {
                        int tempBitAdd = 0;
                        ushort Result;
                        byte Result_08;
                        for (int ct = 0; ct < 3; ct++)
                        {
                            Result = (ushort)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                        // After three words tempIndex is 6, and the seventh byte gives the last 8
                        // of the 56 bits.
                        Result_08 = respBuff[tempIndex];
                        for (int i = 0, y = 0; i < 8; i++, y++)
                        {
                            int TempValue = (Result_08 >> y) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_064Bits"))
                    {
                        for (int ct = 0; ct < 4; ct++)
                        {
                            int tempBitAdd = 0;
                            // Four words read 8 bytes for 64 entries.
                            UInt16 Result = (UInt16)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_072Bits"))
                    {
                        int tempBitAdd = 0;
                        ushort Result;
                        byte Result_08;
                        for (int ct = 0; ct < 4; ct++)
                        {
                            Result = (ushort)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                        // After four words tempIndex is 8, and the ninth byte gives the last 8 of
                        // the 72 bits.
                        Result_08 = respBuff[tempIndex];
                        for (int i = 0, y = 0; i < 8; i++, y++)
                        {
                            int TempValue = (Result_08 >> y) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_080Bits"))
                    {
                        for (int ct = 0; ct < 5; ct++)
                        {
                            int tempBitAdd = 0;
                            // Five words read 10 bytes for 80 entries.
                            UInt16 Result = (UInt16)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_088Bits"))
                    {
                        int tempBitAdd = 0;
                        ushort Result;
                        byte Result_08;
                        for (int ct = 0; ct < 5; ct++)
                        {
                            Result = (ushort)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                        // After five words tempIndex is 10, and the eleventh byte gives the last 8
                        // of the 88 bits.
                        Result_08 = respBuff[tempIndex];
                        for (int i = 0, y = 0; i < 8; i++, y++)
                        {
                            int TempValue = (Result_08 >> y) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_096Bits"))
                    {
                        for (int ct = 0; ct < 6; ct++)
                        {
                            int tempBitAdd = 0;
                            // Six words read 12 bytes for 96 entries.
                            UInt16 Result = (UInt16)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_104Bits"))
                    {
                        int tempBitAdd = 0;
                        ushort Result;
                        byte Result_08;
                        for (int ct = 0; ct < 6; ct++)
                        {
                            Result = (ushort)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                        // After six words tempIndex is 12, and the thirteenth byte gives the last
                        // 8 of the 104 bits.
                        Result_08 = respBuff[tempIndex];
                        for (int i = 0, y = 0; i < 8; i++, y++)
                        {
                            int TempValue = (Result_08 >> y) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_112Bits"))
                    {
                        for (int ct = 0; ct < 7; ct++)
                        {
                            int tempBitAdd = 0;
                            // Seven words read 14 bytes for 112 entries.
                            UInt16 Result = (UInt16)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_120Bits"))
                    {
                        int tempBitAdd = 0;
                        ushort Result;
                        byte Result_08;
                        for (int ct = 0; ct < 7; ct++)
                        {
                            Result = (ushort)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                        // After seven words tempIndex is 14, and the fifteenth byte gives the last
                        // 8 of the 120 bits.
                        Result_08 = respBuff[tempIndex];
                        for (int i = 0, y = 0; i < 8; i++, y++)
                        {
                            int TempValue = (Result_08 >> y) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    else if (SubModuleName.Contains("SubM_Read_128Bits"))
                    {
                        for (int ct = 0; ct < 8; ct++)
                        {
                            int tempBitAdd = 0;
                            // Eight words read 16 bytes for 128 entries.
                            UInt16 Result = (UInt16)(respBuff[tempIndex++] | (respBuff[tempIndex] << 8));
                            for (int i = 0, y = 0; i < 16; i++, y++)
                            {
                                int TempValue = (Result >> (y + (tempBitAdd * 16))) & 1;
                                tempResult.Add(TempValue.ToString());
                            }
                            tempIndex++;
                        }
                    }


                    //0X01
                    else if (SubModuleName == "SubS_Read_001Words_06")
                    {
                        // From here on names are compared with ==, so only the exact string
                        // matches. These tests come after every Contains test, so a name that
                        // contains an earlier pattern is handled there.
                        for (int ct = 0; ct < 1; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName == "SubS_Read_001Words_10")
                    {
                        // The _06 and _10 names parse the same way, as one signed word.
                        for (int ct = 0; ct < 1; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }


                    //0x02
                    else if (SubModuleName == "SubS_Read_002Words_10")
                    {
                        // Two signed words from 4 bytes.
                        for (int ct = 0; ct < 2; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }


                    //0x04
                    else if (SubModuleName == "SubS_Read_004Words_10")
                    {
                        // Four signed words from 8 bytes.
                        for (int ct = 0; ct < 4; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }


                    //0x08
                    else if (SubModuleName == "SubS_Read_008Words_10")
                    {
                        // Eight signed words from 16 bytes.
                        for (int ct = 0; ct < 8; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }

                    //0x10
                    else if (SubModuleName == "SubS_Read_016Words_10")
                    {
                        // Sixteen signed words from 32 bytes.
                        for (int ct = 0; ct < 16; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }

                    //0x20
                    else if (SubModuleName == "SubS_Read_032Words_10")
                    {
                        // Thirty-two signed words from 64 bytes.
                        for (int ct = 0; ct < 32; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }

                    //0x40
                    else if (SubModuleName == "SubS_Read_064Words_10")
                    {
                        // Sixty-four words read 128 data bytes.
                        for (int ct = 0; ct < 64; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }


                    //0x02
                    else if (SubModuleName == "SubS_Read_002Bytes_05")
                    {
                        for (int ct = 0; ct < 2; ct++)
                        {
                            tempByte = respBuff[tempIndex++];
                            // Bytes are shown unsigned. 200 gives "200(0xC8)".
                            tempResult.Add(tempByte + "(" + "0x" + tempByte.ToString("X2") + ")");
                        }
                    }


                    //0x01
                    else if (SubModuleName == "SubS_Read_001Bytes_0F")
                    {
                        // One byte, one entry.
                        for (int ct = 0; ct < 1; ct++)
                        {
                            tempByte = respBuff[tempIndex++];
                            tempResult.Add(tempByte + "(" + "0x" + tempByte.ToString("X2") + ")");
                        }
                    }

                    //0x02
                    else if (SubModuleName == "SubS_Read_002Bytes_0F")
                    {
                        // Two bytes, two entries.
                        for (int ct = 0; ct < 2; ct++)
                        {
                            tempByte = respBuff[tempIndex++];
                            tempResult.Add(tempByte + "(" + "0x" + tempByte.ToString("X2") + ")");
                        }
                    }

                    //0x04
                    else if (SubModuleName == "SubS_Read_004Bytes_0F")
                    {
                        // Four bytes, four entries.
                        for (int ct = 0; ct < 4; ct++)
                        {
                            tempByte = respBuff[tempIndex++];
                            tempResult.Add(tempByte + "(" + "0x" + tempByte.ToString("X2") + ")");
                        }
                    }


                    //0x08
                    else if (SubModuleName == "SubS_Read_008Bytes_0F")
                    {
                        // Eight bytes, eight entries.
                        for (int ct = 0; ct < 8; ct++)
                        {
                            tempByte = respBuff[tempIndex++];
                            tempResult.Add(tempByte + "(" + "0x" + tempByte.ToString("X2") + ")");
                        }
                    }

                    //0x10
                    else if (SubModuleName == "SubS_Read_016Bytes_0F")
                    {
                        // Sixteen bytes, sixteen entries.
                        for (int ct = 0; ct < 16; ct++)
                        {
                            tempByte = respBuff[tempIndex++];
                            tempResult.Add(tempByte + "(" + "0x" + tempByte.ToString("X2") + ")");
                        }
                    }

                    //0x20
                    else if (SubModuleName == "SubS_Read_032Bytes_0F")
                    {
                        // Thirty-two bytes, thirty-two entries.
                        for (int ct = 0; ct < 32; ct++)
                        {
                            tempByte = respBuff[tempIndex++];
                            tempResult.Add(tempByte + "(" + "0x" + tempByte.ToString("X2") + ")");
                        }
                    }

                    //0x40
                    else if (SubModuleName == "SubS_Read_064Bytes_0F")
                    {
                        // Sixty-four bytes, sixty-four entries.
                        for (int ct = 0; ct < 64; ct++)
                        {
                            tempByte = respBuff[tempIndex++];
                            tempResult.Add(tempByte + "(" + "0x" + tempByte.ToString("X2") + ")");
                        }
                    }

                    //0x80
                    else if (SubModuleName == "SubS_Read_128Bytes_0F")
                    {
                        // 128 bytes, the largest fixed read in this method.
                        for (int ct = 0; ct < 128; ct++)
                        {
                            tempByte = respBuff[tempIndex++];
                            tempResult.Add(tempByte + "(" + "0x" + tempByte.ToString("X2") + ")");
                        }
                    }


                    //Final 64 bit
                    else if (SubModuleName == "SubF_Read_001Words")
                    {
                        // SubF word names decode the same way as the SubS word names above.
                        for (int ct = 0; ct < 1; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    else if (SubModuleName == "SubF_Read_002Words")
                    {
                        // Two signed words from 4 bytes.
                        for (int ct = 0; ct < 2; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }


                    //0x04
                    else if (SubModuleName == "SubF_Read_004Words")
                    {
                        // Four signed words from 8 bytes.
                        for (int ct = 0; ct < 4; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }


                    //0x08
                    else if (SubModuleName == "SubF_Read_008Words")
                    {
                        // Eight signed words from 16 bytes.
                        for (int ct = 0; ct < 8; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }

                    //0x10
                    else if (SubModuleName == "SubF_Read_016Words")
                    {
                        // Sixteen signed words from 32 bytes.
                        for (int ct = 0; ct < 16; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }

                    //0x20
                    else if (SubModuleName == "SubF_Read_032Words")
                    {
                        // Thirty-two signed words from 64 bytes.
                        for (int ct = 0; ct < 32; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }

                    //0x40
                    else if (SubModuleName == "SubF_Read_064Words")
                    {
                        // Sixty-four signed words from 128 bytes.
                        for (int ct = 0; ct < 64; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }

                    //Final Status
                    //0x8
                    else if (SubModuleName == "SubM_Status_08Dev" || SubModuleName == "SubMS_Status_08Dev")
                    {
                        // The byte index advances after every 8 bits. For example, for 24 devices,
                        // bits 0 to 7 come from byte 0, 8 to 15 from byte 1, and 16 to 23 from
                        // byte 2, each least-significant bit first.
                        for (int ct = 0; ct < 8; ct++)
                        {
                            //每 8 bit 結束後跳到下一個 byte
                            if (((ct % 8) == 0) && ct != 0)
                            {
                                // The ct != 0 test stops a skip before the first byte. Skips
                                // happen at ct 8, 16 and 24.
                                tempIndex++;
                            }
                            // The bit position is ct % 8 within the current byte.
                            int TempValue = (respBuff[tempIndex] >> (ct % 8)) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }

                    //0x10
                    else if (SubModuleName == "SubM_Status_16Dev" || SubModuleName == "SubMS_Status_16Dev")
                    {
                        // Sixteen devices read 2 bytes.
                        for (int ct = 0; ct < 16; ct++)
                        {
                            //每 8 bit 結束後跳到下一個 byte
                            if (((ct % 8) == 0) && ct != 0)
                            {
                                tempIndex++;
                            }
                            // Same bit rule as the 8-device branch.
                            int TempValue = (respBuff[tempIndex] >> (ct % 8)) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    //0x18
                    else if (SubModuleName == "SubM_Status_24Dev" || SubModuleName == "SubMS_Status_24Dev")
                    {
                        // Twenty-four devices read 3 bytes.
                        for (int ct = 0; ct < 24; ct++)
                        {
                            //每 8 bit 結束後跳到下一個 byte
                            if (((ct % 8) == 0) && ct != 0)
                            {
                                tempIndex++;
                            }
                            int TempValue = (respBuff[tempIndex] >> (ct % 8)) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    //0x20
                    else if (SubModuleName == "SubM_Status_32Dev" || SubModuleName == "SubMS_Status_32Dev")
                    {
                        // Thirty-two devices read 4 bytes.
                        for (int ct = 0; ct < 32; ct++)
                        {
                            //每 8 bit 結束後跳到下一個 byte
                            if (((ct % 8) == 0) && ct != 0)
                            {
                                tempIndex++;
                            }
                            int TempValue = (respBuff[tempIndex] >> (ct % 8)) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    else if (SubModuleName == "SubM_Polling_Time")
                    {
                        // Three signed words from 6 bytes.
                        for (int ct = 0; ct < 3; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    //0x8
                    else if (SubModuleName == "SubM_Control_Output_08Dev")
                    {
                        // Control output names use the same bit layout as the status names.
                        for (int ct = 0; ct < 8; ct++)
                        {
                            //每 8 bit 結束後跳到下一個 byte
                            if (((ct % 8) == 0) && ct != 0)
                            {
                                tempIndex++;
                            }
                            int TempValue = (respBuff[tempIndex] >> (ct % 8)) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }

                    //0x10
                    else if (SubModuleName == "SubM_Control_Output_16Dev")
                    {
                        // Sixteen outputs read 2 bytes.
                        for (int ct = 0; ct < 16; ct++)
                        {
                            //每 8 bit 結束後跳到下一個 byte
                            if (((ct % 8) == 0) && ct != 0)
                            {
                                tempIndex++;
                            }
                            int TempValue = (respBuff[tempIndex] >> (ct % 8)) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    //0x18
                    else if (SubModuleName == "SubM_Control_Output_24Dev")
                    {
                        // Twenty-four outputs read 3 bytes.
                        for (int ct = 0; ct < 24; ct++)
                        {
                            //每 8 bit 結束後跳到下一個 byte
                            if (((ct % 8) == 0) && ct != 0)
                            {
                                tempIndex++;
                            }
                            int TempValue = (respBuff[tempIndex] >> (ct % 8)) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    //0x20
                    else if (SubModuleName == "SubM_Control_Output_32Dev")
                    {
                        // Thirty-two outputs read 4 bytes.
                        for (int ct = 0; ct < 32; ct++)
                        {
                            //每 8 bit 結束後跳到下一個 byte
                            if (((ct % 8) == 0) && ct != 0)
                            {
                                tempIndex++;
                            }
                            int TempValue = (respBuff[tempIndex] >> (ct % 8)) & 1;
                            tempResult.Add(TempValue.ToString());
                        }
                    }
                    else if (SubModuleName == "SubF_Control_Status")
                    {
                        // The 16 data bytes are read as eight signed little-endian words: the
                        // first six, then two more.
                        for (int ct = 0; ct < 6; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                        // The last two words come from data offsets 12 to 15.
                        for (int ct = 0; ct < 2; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    //0x08
                    else if (SubModuleName == "SubM_ErrorInfo_08Dev" || SubModuleName == "SubMS_ErrorInfo_08Dev")
                    {
                        // One signed word per device, so 8 devices read 16 bytes.
                        for (int ct = 0; ct < 8; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    //0x10
                    else if (SubModuleName == "SubM_ErrorInfo_16Dev" || SubModuleName == "SubMS_ErrorInfo_16Dev")
                    {
                        // Sixteen devices read 32 bytes.
                        for (int ct = 0; ct < 16; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    //0x18
                    else if (SubModuleName == "SubM_ErrorInfo_24Dev" || SubModuleName == "SubMS_ErrorInfo_24Dev")
                    {
                        // Twenty-four devices read 48 bytes.
                        for (int ct = 0; ct < 24; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    //0x20
                    else if (SubModuleName == "SubM_ErrorInfo_32Dev" || SubModuleName == "SubMS_ErrorInfo_32Dev")
                    {
                        // Thirty-two devices read 64 bytes.
                        for (int ct = 0; ct < 32; ct++)
                        {
                            temp = respBuff[tempIndex++];
                            temp = (Int16)(temp | (respBuff[tempIndex++] << 8));
                            tempResult.Add(temp + "(" + "0x" + temp.ToString("X4") + ")");
                        }
                    }
                    // The list holds only what the matched branch added. Data bytes past what it
                    // reads are ignored.
                    return tempResult;
                }
            }

            // null after the single failed or short reply.
            return null;
        }



        /// <summary>
        /// 快速讀取子模組輪尋資料
        /// <para>用於判斷當前輪詢資料狀態</para>
        /// <para>建議超過一定時間未更新則直接跳出判斷為失敗</para>
        /// </summary>
        /// <returns></returns>
        public List<byte> GetAllSubModulePollingRegisterData(byte slotID, int registerLength, int tryTimes = 3)
        {
            // Register 0xC8 on module 0, with the slot as a one-byte selector, like the 0x67
            // polling reads.
            byte[] fentavexBuf = new byte[]
            {
                0x00,                // SubModuleID 固定 00
                0x03,                // FunctionCode = 0x03 (讀取)
                0xC8,                // StartReg = 0xC8
                0x01,                // ByteCounts = 1（1個 ModuleSlotID）
                0x00,                // AddrOffset = 0
                slotID               // ModuleSlotID
            };
            // At least one attempt.
            int Retry = Math.Max(tryTimes, 1);
            for (int i = 0; i < Retry; i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        // respBuff is the data section only, which is compared with
                        // registerLength.
                        var respBuff = modbusResult.Content
                            .RemoveBegin(READ_DATA_OFFSET)
                            .RemoveLast(READ_CRC_OFFSET);
                        int index = respBuff.Length;
                        // Unlike GetAllPollingRegisterData, the data length must equal
                        // registerLength exactly. Any other length counts as a failed attempt.
                        if (index == registerLength)
                        {
                            // A copy of every data byte, in reply order.
                            List<byte> all = new List<byte>();
                            for (int ct = 0; ct < index; ct++)
                            {
                                all.Add(respBuff[ct]);
                            }

                            // The list length always equals registerLength here.
                            return all;
                        }
                    }
                }

                System.Threading.Thread.Sleep(Timeout);
            }
            // null after every attempt failed or had a different length.
            return null;
        }

        /// <summary>
        /// 設定裝置IP
        /// </summary>
        /// <param name="tempIP"></param>
        /// <returns></returns>
        public bool SetIP(string tempIP, int tryTimes = 3)
        {
            // ModbusTCP的站號寫0
            byte[] writeData = new byte[9];
            // idx moves through the 9-byte frame: five header bytes, then four address bytes.
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x10;    // Function
            writeData[idx++] = 0x81;    // 129
            writeData[idx++] = 0x04;    // Length
            writeData[idx++] = 0x00;    // I/O TE
            // IPAddress.Parse throws FormatException for text it cannot parse and
            // ArgumentNullException for null. An IPv6 address gives 16 bytes, of which only the
            // first four are sent.
            byte[] byteIP = IPAddress.Parse(tempIP).GetAddressBytes();
            // Bytes go out in address order, first octet first, not little-endian.
            writeData[idx++] = byteIP[0];
            writeData[idx++] = byteIP[1];
            writeData[idx++] = byteIP[2];
            writeData[idx++] = byteIP[3];

            // 試3次
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                // The same frame is sent on each attempt.
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    // The data section is kept only to check its first byte.
                    byte[] resultData = content.Content.RemoveBegin(5).RemoveLast(2);   // 去掉頭尾 5+2 bytes, 取出中間的值
                    // As with the analog writes, success needs 0x81 as the first byte after the
                    // 5-byte header.
                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {   //成功回應
                        return true;
                    }
                }
                // The pause here is a literal 100, the same as Timeout.
                System.Threading.Thread.Sleep(100);
            }
            // false after every attempt failed or was not acknowledged.
            return false;
        }

        /// <summary>
        /// 取得裝置IP
        /// </summary>
        /// <returns></returns>
        public string GetIP(int tryTimes = 3)
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            // Read of register 0x81 with no data.
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x03;    // Function
            writeData[idx++] = 0x81;    // 129
            writeData[idx++] = 0x00;    // address high
            writeData[idx++] = 0x00;    // address low

            // 試3次
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                // The same five bytes are sent on each attempt.
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 11 bytes：5 bytes 表頭 + 4 bytes 值 + 2 bytes CRC
                if (content.IsSuccess && content.Content.Length >= 11)
                {
                    // offset steps through the four address bytes.
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2).SelectMiddle(0, 4); // 去掉頭尾 5+2 bytes, 取出中間的值
                    // Each byte is shown in decimal and joined with dots.
                    string result = $"{data[offset++]}.{data[offset++]}.{data[offset++]}.{data[offset++]}";
                    // Data bytes past the fourth are ignored by SelectMiddle above.
                    return result;
                }
                System.Threading.Thread.Sleep(100);
            }
            // string.Empty, not null, signals failure here, unlike GetDeviceName.
            return string.Empty;
        }

        /// <summary>
        /// 設定裝置子網路遮罩
        /// </summary>
        /// <param name="tempMask"></param>
        /// <returns></returns>
        public bool SetMask(string tempMask, int tryTimes = 3)
        {
            // ModbusTCP的站號寫0
            byte[] writeData = new byte[9];
            // The same 9-byte layout as SetIP, for register 0x82.
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x10;    // Function
            writeData[idx++] = 0x82;    // 130
            writeData[idx++] = 0x04;    // Length
            writeData[idx++] = 0x00;    // I/O TE
            // Parsing follows the same rules as SetIP. Only the first four bytes are sent.
            byte[] byteMask = IPAddress.Parse(tempMask).GetAddressBytes();
            // First octet first.
            writeData[idx++] = byteMask[0];
            writeData[idx++] = byteMask[1];
            writeData[idx++] = byteMask[2];
            writeData[idx++] = byteMask[3];

            // 試3次
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                // The same frame is resent on each attempt.
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    byte[] resultData = content.Content.RemoveBegin(5).RemoveLast(2);   // 去掉頭尾 5+2 bytes, 取出中間的值
                    // Success needs 0x81 as the first data byte.
                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {   //成功回應
                        return true;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            // false after all attempts.
            return false;
        }

        /// <summary>
        /// 取得裝置子網路遮罩
        /// </summary>
        /// <returns></returns>
        public string GetMask(int tryTimes = 3)
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            // Read of register 0x82.
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x03;    // Function
            writeData[idx++] = 0x82;    // 130
            writeData[idx++] = 0x00;    // address high
            writeData[idx++] = 0x00;    // address low

            // 試3次
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                // The same five bytes on each attempt.
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 11 bytes：5 bytes 表頭 + 4 bytes 值 + 2 bytes CRC
                if (content.IsSuccess && content.Content.Length >= 11)
                {
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2).SelectMiddle(0, 4); // 去掉頭尾 5+2 bytes, 取出中間的值
                    // Four bytes in decimal, joined with dots.
                    string result = $"{data[offset++]}.{data[offset++]}.{data[offset++]}.{data[offset++]}";
                    return result;
                }
                System.Threading.Thread.Sleep(100);
            }
            // string.Empty on failure.
            return string.Empty;
        }

        /// <summary>
        /// 設定裝置閘道器
        /// </summary>
        /// <param name="tempGateway"></param>
        /// <returns></returns>
        public bool SetGateway(string tempGateway, int tryTimes = 3)
        {
            // ModbusTCP的站號寫0
            byte[] writeData = new byte[9];
            // The same 9-byte layout as SetIP, for register 0x83.
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x10;    // Function
            writeData[idx++] = 0x83;    // 131
            writeData[idx++] = 0x04;    // Length
            writeData[idx++] = 0x00;    // I/O TE
            // Parsed and truncated to four bytes, as in SetIP.
            byte[] byteGateway = IPAddress.Parse(tempGateway).GetAddressBytes();
            writeData[idx++] = byteGateway[0];
            writeData[idx++] = byteGateway[1];
            writeData[idx++] = byteGateway[2];
            writeData[idx++] = byteGateway[3];

            // 試3次
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                // The same frame on each attempt.
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    byte[] resultData = content.Content.RemoveBegin(5).RemoveLast(2);   // 去掉頭尾 5+2 bytes, 取出中間的值
                    // Success needs 0x81 as the first data byte.
                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {   //成功回應
                        return true;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            // false after all attempts.
            return false;
        }

        /// <summary>
        /// 取得裝置閘道器
        /// </summary>
        /// <returns></returns>
        public string GetGateway(int tryTimes = 3)
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            // Read of register 0x83.
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x03;    // Function
            writeData[idx++] = 0x83;    // 131
            writeData[idx++] = 0x00;    // address high
            writeData[idx++] = 0x00;    // address low

            // 試3次
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                // The same five bytes on each attempt.
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 11 bytes：5 bytes 表頭 + 4 bytes 值 + 2 bytes CRC
                if (content.IsSuccess && content.Content.Length >= 11)
                {
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2).SelectMiddle(0, 4); // 去掉頭尾 5+2 bytes, 取出中間的值
                    // Four bytes in decimal, joined with dots.
                    string result = $"{data[offset++]}.{data[offset++]}.{data[offset++]}.{data[offset++]}";
                    return result;
                }
                System.Threading.Thread.Sleep(100);
            }
            // string.Empty on failure.
            return string.Empty;
        }

        /// <summary>
        /// 設定裝置MAC位址
        /// </summary>
        /// <param name="tempMAC"></param>
        /// <returns></returns>
        public bool SetMAC(byte[] tempMAC)
        {
            // ModbusTCP的站號寫0
            byte[] writeData = new byte[11];
            // idx moves through the 11-byte frame.
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x10;    // Function
            writeData[idx++] = 0x84;    // 132
            // Six payload bytes follow, so the whole frame is 5 + 6 = 11 bytes.
            writeData[idx++] = 0x06;    // Length
            writeData[idx++] = 0x00;    // I/O TE
            // tempMAC needs at least six bytes. Fewer throws IndexOutOfRangeException, and more
            // are ignored.
            writeData[idx++] = tempMAC[0];
            writeData[idx++] = tempMAC[1];
            writeData[idx++] = tempMAC[2];
            writeData[idx++] = tempMAC[3];
            writeData[idx++] = tempMAC[4];
            writeData[idx++] = tempMAC[5];

            // 試3次
            for (int i = 0; i < 3; i++)
            {
                // Fixed three attempts. This method takes no tryTimes.
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    byte[] resultData = content.Content.RemoveBegin(5).RemoveLast(2);   // 去掉頭尾 5+2 bytes, 取出中間的值
                    // Success needs 0x81 as the first data byte.
                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {   //成功回應
                        return true;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            // false after three unacknowledged attempts.
            return false;
        }

        /// <summary>
        /// 取得裝置MAC位址
        /// </summary>
        /// <returns></returns>
        public string GetMAC(int tryTimes = 3)
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            // Read of register 0x84.
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x03;    // Function
            writeData[idx++] = 0x84;    // 132
            writeData[idx++] = 0x00;    // address high
            writeData[idx++] = 0x00;    // address low

            // 試3次
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                // The same five bytes on each attempt.
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 13 bytes：5 bytes 表頭 + 6 bytes 值 + 2 bytes CRC
                if (content.IsSuccess && content.Content.Length >= 13)
                {
                    // offset steps through the six bytes kept by SelectMiddle.
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2).SelectMiddle(0, 6); // 去掉頭尾 5+2 bytes, 取出中間的值
                    string result = string.Empty;
                    // The loop counts with o, but offset picks the byte. Both advance by one, so
                    // they stay the same.
                    for (int o = 0; o < data.Length; o++)
                    {
                        // Each byte becomes two uppercase hex digits followed by a colon.
                        result += $"{data[offset++]:X2}:";
                    }
                    // This removes the colon left after the last pair.
                    result = result.TrimEnd(':');
                    // Six pairs joined by five colons.
                    return result;
                }
                System.Threading.Thread.Sleep(100);
            }
            // string.Empty on failure.
            return string.Empty;
        }

        /// <summary>
        /// 讀取一個命令: [slot][0x03][cmd][len][0][selector]，回傳資料區 (去頭尾)；全部失敗回傳 null
        /// </summary>
        protected byte[] ReadFrame(byte slotID, byte cmd, byte[] selector, int tryTimes = 3)
        {
            // The count byte is selector.Length, and the selector bytes follow the offset byte. A
            // one-byte selector gives a 6-byte frame like the 0x67 polling reads, and a null
            // selector throws before anything is sent.
            byte[] fentavexBuf = new byte[] { slotID, 0x03, cmd, (byte)selector.Length, 0x00 }.Concat(selector).ToArray();
            // At least one attempt.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                // Any reply of 7 bytes or more is returned. Checking the data length is left to
                // the caller, as GetPLPollingRegisterData does.
                if (modbusResult.IsSuccess && modbusResult.Content.Length >= 7)
                    return modbusResult.Content.RemoveBegin(READ_DATA_OFFSET).RemoveLast(READ_CRC_OFFSET);
                System.Threading.Thread.Sleep(Timeout);
            }
            // null after every attempt failed.
            return null;
        }

        /// <summary>
        /// 寫入一個命令: [slot][0x10][cmd][len][0][data]，回應 0x81 為成功
        /// </summary>
        protected bool WriteFrame(byte slotID, byte cmd, byte[] data, int tryTimes = 3)
        {
            // Same frame shape with function 0x10. An empty data array gives a 5-byte frame with a
            // count of 0.
            byte[] fentavexBuf = new byte[] { slotID, 0x10, cmd, (byte)data.Length, 0x00 }.Concat(data).ToArray();
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess && modbusResult.Content.Length >= 7)
                {
                    var respBuff = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET).RemoveLast(READ_CRC_OFFSET);
                    // Success needs 0x81 as the first data byte.
                    if (respBuff.Length >= 1 && respBuff[0] == 0x81)
                        return true;
                }
                System.Threading.Thread.Sleep(Timeout);
            }
            // false after all attempts.
            return false;
        }

        /// <summary>
        /// 讀取 PL (脈波) 模組輪詢資料 (0x67)：狀態 1 B，每通道狀態旗標 4 B，控制 2 B，
        /// 目前位置/速度 2×4 B，執行位置/速度/加速/減速時間 4×4 B
        /// </summary>
        public PollingInfo_Model GetPLPollingRegisterData(byte slotID, int tryTimes = 3)
        {
            // flags holds 27 names for bits 0 to 26 of each channel's 32-bit flag word. Each name
            // is joined with a CH1 or CH2 prefix to find a property on PLRegisterData_Model, so
            // this order is the bit order. A rename on either side leaves GetProperty with null
            // and SetValue throws.
            string[] flags = { "PulseOutputDirection", "PulseStatus1", "PulseStatus2", "HomingModeRunning", "PositionModeRunning", "VelocityModeRunning", "Homed", "LocationArrival", "VelocityArrival", "RunningDirection", "HomeSignal", "BrakeSignal", "PositiveLimitSignal", "NegativeLimitSignal", "IsPositiveLimitTriggered", "IsNegativeLimitTriggered", "IsPositionOverflow", "IsStartSpeedOverflow", "IsRunSpeedOverflow", "IsHomeSpeedOverflow", "IsApproachSpeedOverflow", "IsStartSpeedExceedsRun", "IsStartSpeedExceedsHome", "IsStartSpeedExceedsApproach", "IsApproachSpeedExceedsHome", "IsAccelTimeOutOfRange", "IsDecelTimeOutOfRange" };
            // controls gives six names for bits 0 to 5 of the channel's first control byte.
            string[] controls = { "Start", "Brake", "Home", "ResetCoordinates", "PositionVelocityMode", "AbsoluteRelativePositionMode" };
            // values gives six 4-byte fields, in wire order.
            string[] values = { "CurrentLocation", "CurrentVelocity", "RunningPosition", "RunningVelocity", "AccelerationTime", "DecelerationTime" };
            // Sent through ReadFrame to module 0, register 0x67, with slotID as the selector.
            // ReadFrame handles the retries.
            byte[] respBuff = ReadFrame(0x00, 0x67, new byte[] { slotID }, tryTimes);
            // 1 + 2 * (4 + 2 + 24) = 61: a status byte plus two 30-byte channel blocks. A failed
            // read or any other length returns null with no further retry.
            if (respBuff == null || respBuff.Length != 1 + 2 * (4 + 2 + 6 * 4))
                return null;
            // A single model gets both channels' properties.
            var pl = new PLRegisterData_Model();
            // Two channels, in CH1 then CH2 order.
            for (int ch = 0; ch < 2; ch++)
            {
                // The CH1 block starts at offset 1 and the CH2 block at offset 31.
                int idx = 1 + ch * 30;
                // The flag word is read in host byte order, which is low byte first on
                // little-endian hosts.
                uint flagBits = BitConverter.ToUInt32(respBuff, idx);
                for (int b = 0; b < flags.Length; b++)
                    typeof(PLRegisterData_Model).GetProperty($"CH{ch + 1}{flags[b]}").SetValue(pl, (byte)(flagBits >> b & 0x01));
                for (int b = 0; b < controls.Length; b++)
                    typeof(PLRegisterData_Model).GetProperty($"CH{ch + 1}{controls[b]}").SetValue(pl, (byte)(respBuff[idx + 4 + b / 8] >> (b % 8) & 0x01));
                for (int v = 0; v < values.Length; v++)
                    typeof(PLRegisterData_Model).GetProperty($"CH{ch + 1}{values[v]}").SetValue(pl, respBuff.Skip(idx + 6 + v * 4).Take(4).ToList());
            }
            // The status byte at offset 0 goes into PollingStatus.
            return new PollingInfo_Model() { PollingStatus = respBuff[0], PLRegisterData = pl };
        }

        /// <summary>
        /// Reads register 0x6B on the given slot and returns the data section as ASCII text. It
        /// makes a fixed three attempts and returns null after all of them fail.
        /// </summary>
        public string GetSystemLogInfo(byte slotID)
        {
            byte[] fentavexBuf = new byte[] { slotID, 0x03, 0x6B, 0x00, 0x00 };
            // Fixed at three attempts.
            int Retry = 3;
            for (int i = 0; i < Retry; i++)
            {
                // The same five bytes on each attempt.
                var modbusResult = this.m_Modbus.FentavexDefine2(fentavexBuf);
                if (modbusResult.IsSuccess)
                {
                    if (modbusResult.Content.Length >= 7)
                    {
                        var respBuff = modbusResult.Content.RemoveBegin(READ_DATA_OFFSET).RemoveLast(READ_CRC_OFFSET);
                        // Any data length is accepted. The whole section is copied.
                        int nameLen = respBuff.Length;
                        byte[] nameBytes = new byte[nameLen];
                        // Like GetDeviceName, the whole data section is decoded as ASCII. An empty
                        // section gives an empty string.
                        Array.Copy(respBuff, 0, nameBytes, 0, nameLen);
                        // Bytes above 0x7F become '?' when decoded as ASCII.
                        return Encoding.ASCII.GetString(nameBytes);
                    }
                }
                System.Threading.Thread.Sleep(Timeout);
            }
            // null after three failed attempts.
            return null;
        }
        #endregion
    }

    #endregion
}
