/*
 * Builds short command frames for Nemo devices and sends them through FentavexDefine2 on the
 * context shared with the base class. Each frame is laid out as an ID byte, function code 3 to
 * read or 16 to write, a command byte (0x64, 0x80, 0x68 or 0x6A), a length byte, and then the
 * data. Setters count a first payload byte of 0x81 as success. Getters decode their value from the
 * payload bytes, little-endian or bit by bit. Most calls retry up to three times with 100 ms
 * pauses, but the digital polling and DI reads make a single attempt and return null on any
 * failure.
 */
using System;
using Fentavex.idesigner.Models.NemoSeries;
using HslCommunication;
using HslCommunication.Profinet.Siemens;
using System.Collections.Generic;

namespace Fentavex.idesigner.FENTAVEXLib.NemoSeries
{
    /// <summary>
    /// Each method builds a raw frame and sends it through FentavexDefine2. Reads and writes here
    /// both treat the reply as a 5-byte head, then a payload, then a 2-byte CRC.
    /// </summary>
    public class Nemo_General : IGeneral
    {
        /// <summary>
        /// The context goes both to the base constructor and into m_Modbus, which every method here
        /// sends through.
        /// </summary>
        public Nemo_General(ModbusRTUCtx modbus) : base(modbus)
        {
            m_Modbus = modbus;
        }



        #region
        /// <summary>
        /// 設定指定通道的時間鎖
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="data"></param>
        public bool SetSystemStayTime(byte channel, ushort? data, int tryTimes = 3)
        {
            byte[] btCMD = new byte[8];
            uint i = 0;
            // [00]ID
            btCMD[i++] = 0;
            // [01]功能碼
            btCMD[i++] = 16;
            // [02]FC4 預設為 0x64
            btCMD[i++] = 0x64;
            // [03]byte 長度=長度
            btCMD[i++] = 3;
            // [04。05]數值 = 啟動實況
            btCMD[i++] = 0;
            // The channel follows a zero byte at index 4, so channel numbers above 255 cannot be
            // expressed.
            btCMD[i++] = channel;
            // [06,07]INT訊號 
            btCMD[i++] = (byte)(data & 0xff);
            btCMD[i++] = (byte)((data >> 8) & 0xff);
            OperateResult<byte[]> tempResult;

            // Math.Max makes at least one attempt even when tryTimes is zero or negative.
            for (int j = 0; j < Math.Max(tryTimes, 1); j++)
            {
                tempResult = m_Modbus.FentavexDefine2(btCMD);
                // At least 8 bytes leaves at least one payload byte after the 5-byte head and the
                // 2-byte CRC are removed, so tempBytes[0] below exists.
                if (tempResult.IsSuccess &&
                    tempResult.Content.Length >= 8)
                {
                    // [05 atter] 切掉HEAD
                    byte[] tempBytes = tempResult.Content.RemoveBegin(5);
                    // [00 ~後兩個] 切掉 CRC
                    tempBytes = tempBytes.RemoveLast(2);

                    // 正確
                    if (tempBytes[0] == 0x81)
                    {
                        return true;
                    }
                    else
                    {
                        // A reply whose first payload byte is not 0x81 is retried after 100 ms,
                        // unlike the DO writers below, which return false at once.
                        System.Threading.Thread.Sleep(100);
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            // Reached only after every attempt failed or was rejected.
            return false;
        }

        /// <summary>
        /// 讀取指定通道的時間鎖
        /// </summary>
        /// <param name="channel"></param>
        public ushort? GetSystemStayTime(byte channel, int tryTimes = 3)
        {
            byte[] btCMD = new byte[6];
            uint i = 0;
            // [00]ID
            btCMD[i++] = 0;
            // [01]功能碼
            btCMD[i++] = 3;
            // [02]FC4 預設為 0x64
            btCMD[i++] = 0x64;
            // [03]byte 長度=長度
            btCMD[i++] = 1;
            // [04。05]數值 = 啟動實況
            btCMD[i++] = 0;
            btCMD[i++] = channel;
            OperateResult<byte[]> tempResult;

            // As in the setter, there is always at least one attempt, with a 100 ms pause after
            // each failed one.
            for (int j = 0; j < Math.Max(tryTimes, 1); j++)
            {
                tempResult = m_Modbus.FentavexDefine2(btCMD);
                // Content must be at least 9 bytes, so after stripping the 5-byte head and the
                // 2-byte CRC the payload holds the two bytes read below.
                if (tempResult.IsSuccess &&
                    tempResult.Content.Length >= 9)
                {
                    // [05 atter] 切掉HEAD
                    byte[] tempBytes = tempResult.Content.RemoveBegin(5);
                    // [00 ~後兩個] 切掉 CRC
                    tempBytes = tempBytes.RemoveLast(2);

                    int tempIndex = 0;
                    // The value is little-endian: payload bytes 0x2C and 0x01 give 0x012C, which
                    // is 300.
                    ushort tempValue = tempBytes[tempIndex++];
                    tempValue = (ushort)(tempValue | (tempBytes[tempIndex++] << 8));

                    return tempValue;
                }

                System.Threading.Thread.Sleep(100);
            }

            // null: all tries failed.
            return null;
        }

        /// <summary>
        /// 設定 Nemo 的 Slot 值
        /// </summary>
        /// <param name="couplerID"></param>
        /// <param name="data"></param>
        public bool SetNemoSlot(byte couplerID, byte data)
        {
            // Unlike the stay-time frames, the ID byte here is the caller's couplerID rather than
            // 0.
            byte[] btCMD = new byte[6];
            uint i = 0;
            // [00]ID
            btCMD[i++] = couplerID;
            // [01]功能碼
            btCMD[i++] = 16;
            // [02]FC4 預設為 0x80
            btCMD[i++] = 0x80;
            // [03]byte 長度=長度
            btCMD[i++] = 1;
            // [04。05]數值 = 啟動實況
            btCMD[i++] = 0;
            btCMD[i++] = data;
            OperateResult<byte[]> tempResult;

            // The attempt count is fixed at three, and every rejected or failed reply waits 100 ms
            // before the next try.
            for (int j = 0; j < 3; j++)
            {
                tempResult = m_Modbus.FentavexDefine2(btCMD);
                if (tempResult.IsSuccess &&
                    tempResult.Content.Length >= 8)
                {
                    // [05 atter] 切掉HEAD
                    byte[] tempBytes = tempResult.Content.RemoveBegin(5);
                    // [00 ~後兩個] 切掉 CRC
                    tempBytes = tempBytes.RemoveLast(2);

                    // 正確
                    if (tempBytes[0] == 0x81)
                    {
                        return true;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            return false;
        }

        /// <summary>
        /// 讀取 Nemo 的 Slot 值
        /// </summary>
        public string GetNemoSlot()
        {
            // A five-byte frame with length 0 and ID 0 asks for the slot with no data bytes.
            byte[] btCMD = new byte[5];
            uint i = 0;
            // [00]ID
            btCMD[i++] = 0;
            // [01]功能碼
            btCMD[i++] = 3;
            // [02]FC4 預設為 0x80
            btCMD[i++] = 0x80;
            // [03]byte 長度=長度
            btCMD[i++] = 0;
            // [04]數值 = 啟動實況
            btCMD[i++] = 0;
            OperateResult<byte[]> tempResult;

            for (int j = 0; j < 3; j++)
            {
                tempResult = m_Modbus.FentavexDefine2(btCMD);
                if (tempResult.IsSuccess &&
                    tempResult.Content.Length >= 8)
                {
                    // [05 atter] 切掉HEAD
                    byte[] tempBytes = tempResult.Content.RemoveBegin(5);
                    // [00 ~後兩個] 切掉 CRC
                    tempBytes = tempBytes.RemoveLast(2);

                    // Only the first payload byte is the slot.
                    byte tempValue = tempBytes[0];

                    // The byte is returned as decimal text, e.g. 5 becomes "5".
                    return tempValue.ToString();
                }

                System.Threading.Thread.Sleep(100);
            }

            // After three failed tries the result is an empty string rather than null, so callers
            // must test for empty.
            return string.Empty;
        }
        #endregion




        public NemoSeriesPollingInfo_Model GetNemoSeriesDigitalPollingInfo(byte CouplerID)
        {
            byte[] bin_Read = new byte[5];
            uint TempCount_1 = 0;
            // [00]ID
            bin_Read[TempCount_1++] = CouplerID;
            // [01]功能碼
            bin_Read[TempCount_1++] = 0x03;
            // [02]FC4 預設為 0x68
            bin_Read[TempCount_1++] = 0x68;
            // [03]byte 長度=長度
            bin_Read[TempCount_1++] = 0;
            // [04]數值 = 啟動實況
            bin_Read[TempCount_1++] = 0;

            // A single attempt only; a failed reply returns null with no retry.
            OperateResult<byte[]> m_Content = m_Modbus.FentavexDefine2(bin_Read);

            NemoSeriesPollingInfo_Model tempCOM = new NemoSeriesPollingInfo_Model();
            //Polling
            if (m_Content.IsSuccess)
            {
                try
                {
                    // Only the head is removed. The CRC stays at the end, but only the first four
                    // payload bytes are read below.
                    byte[] m_Temp = m_Content.Content.RemoveBegin(5);

                    int DigitalArrayCount = 0;
                    int TempValue = 0;
                    tempCOM.DigitalBitData = new List<string>();
                    // Expands 32 bits, least significant bit first within each byte, into "0"/"1"
                    // strings. Byte_Move restarts at 0 and the byte index advances after every
                    // eighth bit.
                    for (int DI_IDX = 0, Byte_Move = 0; DI_IDX < 32; DI_IDX++)
                    {
                        // For example, a first payload byte of 0x05 gives entries "1", "0", "1",
                        // "0", "0", "0", "0", "0".
                        TempValue = (m_Temp[DigitalArrayCount] >> Byte_Move) & 0x01;
                        tempCOM.DigitalBitData.Add($"{TempValue}");

                        //每一次右移1位
                        Byte_Move++;
                        //當右移至八位後刷新
                        if (DI_IDX % 8 == 7)
                        {
                            Byte_Move = 0;
                            DigitalArrayCount++;
                        }
                    }
                    return tempCOM;

                }
                catch
                {
                    // A reply with fewer than four payload bytes throws when indexed; the
                    // exception is caught here and turned into null.
                    return null;
                }
            }
            else
                return null;
        }
        /// <summary>
        /// 輸出數位值(Nemo32DO)
        /// </summary>
        /// <param name="CouplerID">Nemo32DO的Modbus ID</param>
        /// <param name="data">要輸出的值</param>
        public bool WriteNemo32DOOnlineDebug(byte CouplerID, uint data)
        {
            // Bit 32
            byte[] bin_Read = new byte[9];
            uint TempCount_1 = 0;
            // [00]ID
            bin_Read[TempCount_1++] = CouplerID;
            // [01]功能碼
            bin_Read[TempCount_1++] = 16;
            // [02]FC4 預設為 0x6A
            bin_Read[TempCount_1++] = 0x6A;
            // [03]byte 長度=長度
            bin_Read[TempCount_1++] = 4;
            // [04。05]數值 = 啟動實況
            bin_Read[TempCount_1++] = 0;
            // The 32-bit value is sent little-endian, e.g. 0x00000101 gives 0x01, 0x01, 0x00,
            // 0x00, with a length byte of 4.
            bin_Read[TempCount_1++] = (byte)(data & 0xff);
            bin_Read[TempCount_1++] = (byte)((data >> 8) & 0xff);
            bin_Read[TempCount_1++] = (byte)((data >> 16) & 0xff);
            bin_Read[TempCount_1++] = (byte)((data >> 24) & 0xff);

            OperateResult<byte[]> m_Content;

            // Only a failed or short reply is retried. Any complete reply ends the loop at once,
            // true for 0x81 and false otherwise.
            for (int i = 0; i < 3; i++)
            {
                m_Content = m_Modbus.FentavexDefine2(bin_Read);

                if (m_Content.IsSuccess && m_Content.Content.Length >= 8)
                {
                    // 刪除 PDU 的 Header
                    byte[] tempBytes = m_Content.Content.RemoveBegin(5);
                    // 刪除 PDU 的 CRC
                    tempBytes = tempBytes.RemoveLast(2);

                    // 正確
                    if (tempBytes[0] == 0x81)
                    {
                        return true;
                    }
                    else
                    {
                        // A rejected reply is final and is not retried.
                        return false;
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                    continue;
                }
            }

            return false;
        }

        /// <summary>
        /// 輸出數位值(Nemo16DO)
        /// </summary>
        /// <param name="CouplerID">Nemo16DO的Modbus ID</param>
        /// <param name="data">要輸出的值</param>
        public bool WriteNemo16DOOnlineDebug(byte CouplerID, ushort data)
        {
            // Bit 16
            byte[] bin_Read = new byte[7];
            uint TempCount_1 = 0;
            // [00]ID
            bin_Read[TempCount_1++] = CouplerID;
            // [01]功能碼
            bin_Read[TempCount_1++] = 16;
            // [02]FC4 預設為 0x6A
            bin_Read[TempCount_1++] = 0x6A;
            // [03]byte 長度=長度
            bin_Read[TempCount_1++] = 2;
            // [04。05]數值 = 啟動實況
            bin_Read[TempCount_1++] = 0;
            // The 16-bit value is little-endian with a length byte of 2, e.g. 0x8001 gives 0x01
            // then 0x80.
            bin_Read[TempCount_1++] = (byte)(data & 0xff);
            bin_Read[TempCount_1++] = (byte)((data >> 8) & 0xff);

            OperateResult<byte[]> m_Content;

            // The retry rule is the same as for the 32-bit writer: retry only on a failed or short
            // reply, and take a complete reply as final.
            for (int i = 0; i < 3; i++)
            {
                m_Content = m_Modbus.FentavexDefine2(bin_Read);

                if (m_Content.IsSuccess && m_Content.Content.Length >= 8)
                {
                    // 刪除 PDU 的 Header
                    byte[] tempBytes = m_Content.Content.RemoveBegin(5);
                    // 刪除 PDU 的 CRC
                    tempBytes = tempBytes.RemoveLast(2);

                    // 正確
                    if (tempBytes[0] == 0x81)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                    continue;
                }
            }

            return false;
        }

        public List<string> ReadNemo32DIOnlineDebug(byte CouplerID)
        {
            byte[] bin_Read = new byte[5];
            uint TempCount_1 = 0;
            // [00]ID
            bin_Read[TempCount_1++] = CouplerID;
            // [01]功能碼
            bin_Read[TempCount_1++] = 0x03;
            // [02]FC4 預設為 0x6A
            bin_Read[TempCount_1++] = 0x6A;
            // [03]byte 長度=長度
            bin_Read[TempCount_1++] = 0;
            // [04]數值 = 啟動實況
            bin_Read[TempCount_1++] = 0;

            // One attempt, without retry; the result is null unless the read succeeds and holds
            // four payload bytes.
            OperateResult<byte[]> m_Content = m_Modbus.FentavexDefine2(bin_Read);
            //Polling
            if (m_Content.IsSuccess)
            {
                try
                {
                    byte[] m_Temp = m_Content.Content.RemoveBegin(5);

                    List<string> DigitalBitData = new List<string>();
                    int DigitalArrayCount = 0;
                    int TempValue = 0;
                    for (int DI_IDX = 0; DI_IDX < 32; DI_IDX++)
                    {
                        // Moves to the next payload byte at bits 8, 16 and 24.
                        if ((DI_IDX % 8) == 0 && DI_IDX != 0)
                        {
                            DigitalArrayCount++;
                        }

                        // The shift is the bit's position within its byte, e.g. DI_IDX 10 reads
                        // byte 1 shifted right by 2. The output order matches the polling method
                        // above.
                        TempValue = (m_Temp[DigitalArrayCount] >> (byte)(DI_IDX - (DigitalArrayCount * 8))) & 0x01;
                        DigitalBitData.Add($"{TempValue}");
                    }
                    return DigitalBitData;

                }
                catch
                {
                    // A reply too short for four payload bytes throws on indexing, and the
                    // exception is turned into null here.
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// 讀取 Nemo16DI Online Debug的資料
        /// </summary>
        /// <param name="CouplerID">Nemo16DI的Modbus ID</param>
        public List<string> ReadNemo16DIOnlineDebug(byte CouplerID)
        {
            byte[] bin_Read = new byte[5];
            uint TempCount_1 = 0;
            // [00]ID
            bin_Read[TempCount_1++] = CouplerID;
            // [01]功能碼
            bin_Read[TempCount_1++] = 0x03;
            // [02]FC4 預設為 0x6A
            bin_Read[TempCount_1++] = 0x6A;
            // [03]byte 長度=長度
            bin_Read[TempCount_1++] = 0;
            // [04]數值 = 啟動實況
            bin_Read[TempCount_1++] = 0;

            OperateResult<byte[]> m_Content = m_Modbus.FentavexDefine2(bin_Read);
            //Polling
            if (m_Content.IsSuccess)
            {
                try
                {
                    byte[] m_Temp = m_Content.Content.RemoveBegin(5);

                    List<string> DigitalBitData = new List<string>();
                    int DigitalArrayCount = 0;
                    int TempValue = 0;
                    // Only the first two payload bytes are read, giving 16 entries with the least
                    // significant bit first.
                    for (int DI_IDX = 0; DI_IDX < 16; DI_IDX++)
                    {
                        if ((DI_IDX % 8) == 0 && DI_IDX != 0)
                        {
                            DigitalArrayCount++;
                        }

                        TempValue = (m_Temp[DigitalArrayCount] >> (byte)(DI_IDX - (DigitalArrayCount * 8))) & 0x01;
                        DigitalBitData.Add($"{TempValue}");
                    }
                    return DigitalBitData;

                }
                catch
                {
                    // Fewer than two payload bytes cause an index exception, which is returned as
                    // null, the same result as a failed read.
                    return null;
                }
            }
            return null;
        }



    }

}
