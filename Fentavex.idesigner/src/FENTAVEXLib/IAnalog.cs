using Fentavex.idesigner.Models.Modules;
using HslCommunication;
using HslCommunication.BasicFramework;
using HslCommunication.Core;
using HslCommunication.ModBus;
using System;
using System.Collections.Generic;

namespace Fentavex.idesigner.FENTAVEXLib
{
    /// <summary>
    /// Base for analog input cards. Every command here goes through FentavexDefine2 as a five-byte
    /// header: slot, function, command number, byte count and flag, with any payload after it. Each
    /// call tries up to three times and pauses 100 ms after every failed try.
    /// </summary>
    public abstract class IAnalog : IGeneral
    {
        public IAnalog(ModbusRTUCtx modbus) : base(modbus)
        { m_Modbus = modbus; }
        /// <summary>
        /// 設定類比輸入的每個通道的自訂偏移值。 161 偏移(temp offset)
        /// </summary>
        /// <param name="slotID">站號</param>
        /// <param name="tempOffset">4或8通道</param>
        /// <returns></returns>
        public bool SetOffset(byte slotID, List<short?> tempOffset)
        {
            if (tempOffset == null) throw new ArgumentNullException(nameof(tempOffset));

            // The channel count comes from the list length, so the caller chooses 4 or 8 channels.
            // No reply is checked against this number.
            int channels = tempOffset.Count;
            if (channels != 4 && channels != 8)
                throw new ArgumentException("通道數量僅支援 4 或 8", nameof(tempOffset));

            // ---- 1. 建立 Payload ------------------------------------------------
            // 5 bytes header + 2 bytes per channel
            byte[] writeData = new byte[5 + channels * 2];
            int idx = 0;
            writeData[idx++] = slotID;
            writeData[idx++] = 0x10;              // function code 16 (write multiple registers)
            writeData[idx++] = 0xA1;              // 0x00A1 → command “161”
            // This is the payload length in bytes, not the register count. GetOffset reads the
            // same value back as 2 bytes per channel.
            writeData[idx++] = (byte)(channels * 2);
            writeData[idx++] = 0x00;              // I/O TE flag

            // 每通道 2 bytes：先 Low，再 High
            for (int i = 0; i < channels; i++)
            {
                // Each value is split into low byte then high byte. An offset of -5 (0xFFFB) goes
                // out as FB FF.
                writeData[idx++] = (byte)(tempOffset[i] & 0xFF);
                writeData[idx++] = (byte)((tempOffset[i] >> 8) & 0xFF);
            }

            // ---- 2. 寫入 & 重試機制 --------------------------------------------
            for (int attempt = 0; attempt < 3; attempt++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // A reply shorter than 7 bytes cannot hold the five header bytes plus the two
                // trailing bytes, so it counts as a failed try.
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag               */
                    byte[] resultData = content.Content
                                               .RemoveBegin(5)
                                               .RemoveLast(2);          // 取出 storage + value

                    // After the first 5 bytes are stripped, the first remaining byte must be 0x81
                    // for success. Any other value means the command is sent again.
                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {
                        return true;            // 寫入成功
                    }
                }
                // The same frame is sent again unchanged after the pause, so a repeated write
                // stores the same values.
                System.Threading.Thread.Sleep(100);  // 小延遲後重試
            }

            // A false return does not tell whether the card took the write. It only means no reply
            // matched 0x81 in three tries.
            return false;                       // 三次皆失敗
        }

        /// <summary>
        /// Get 類比輸入的每個通道的自訂偏移值。 161 偏移(temp offset)
        /// </summary>
        /// <param name="slotID">站號</param>
        /// <returns></returns>
        public List<short?> GetOffset(byte slotID, int tryTimes = 3)
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            int i = 0;
            writeData[i++] = slotID;    // Slot
            writeData[i++] = 0x03;      // Function
            writeData[i++] = 0xA1;      // 161 (暫存器) # 161偏移此數值(temp offset)
            writeData[i++] = 0x00;      // address high (0)
            writeData[i++] = 0x00;      // address low  (0)

            // Post-decrement gives exactly three passes: 3, 2 and 1 pass the test, then 0 ends the
            // loop.
            int remain = Math.Max(tryTimes, 1);
            while (remain-- > 0)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);

                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值…
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2); // 去掉頭尾 5+2 bytes, 取出中間的值
                    // This holds the payload byte count, not the channel count. 16 bytes means 8
                    // channels and 8 bytes means 4.
                    int channels = data.Length;                                 // 每通道 2 bytes

                    // A reply of any other length is treated like a failed try. It is waited out
                    // and retried, not parsed.
                    if (channels != 8 && channels != 16)
                    { //成功回應但不是
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    else
                    {
                        List<short?> list = new List<short?>();
                        // This reuses i, which was the header index. The frame is already built,
                        // so that is harmless.
                        for (i = 0; i < channels / 2; i++)
                        {
                            // Little-endian reassembly. FB FF gives 0xFB + (short)0xFF00, which is
                            // 251 - 256 = -5, so negative offsets come back signed.
                            short mValue = data[offset++];               // 低位
                            mValue += (short)(data[offset++] << 8);       // 高位
                            list.Add(mValue);
                        }
                        return list;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            // 因為實體設備需要短暫休息才能回應下一個封包，所以通常做到這邊就結束了
            return null;
        }

        /// <summary>
        /// 設定每個類比輸入通道的上下限值。 162 上下限值(use limit)
        /// </summary>
        /// <param name="slotID">站號</param>
        /// <param name="tempLimit">4或8通道</param>
        /// <returns></returns>
        public bool SetLimit(byte slotID, Analog_Model tempLimit)
        {
            if (tempLimit == null || tempLimit.LowerLimit == null || tempLimit.UpperLimit == null)
                throw new ArgumentNullException(nameof(tempLimit), "tempLimit 或內部 List 不可為 null");

            int channels = tempLimit.LowerLimit.Count;
            // Both lists must have the same length so that every channel gets a lower and upper
            // pair written together.
            if ((channels != 4 && channels != 8) || tempLimit.UpperLimit.Count != channels)
                throw new ArgumentException("通道數僅支援 4 或 8，且上下限筆數需一致");

            // ---- 1. 建立 Payload ------------------------------------------------
            // 5 bytes header + 4 bytes per channel
            byte[] writeData = new byte[5 + channels * 4];
            int idx = 0;
            writeData[idx++] = slotID;
            writeData[idx++] = 0x10;              // function code 16 (write multiple registers)
            writeData[idx++] = 0xA2;              // 0x00A2 → command “162”
            writeData[idx++] = (byte)(channels * 4);
            writeData[idx++] = 0x00;              // I/O TE flag

            // 每通道 4 bytes：先 Lower (Low, High) 再 Upper (Low, High)
            for (int i = 0; i < channels; i++)
            {
                writeData[idx++] = (byte)(tempLimit.LowerLimit[i] & 0xFF);
                writeData[idx++] = (byte)((tempLimit.LowerLimit[i] >> 8) & 0xFF);
                writeData[idx++] = (byte)(tempLimit.UpperLimit[i] & 0xFF);
                writeData[idx++] = (byte)((tempLimit.UpperLimit[i] >> 8) & 0xFF);
            }

            // ---- 2. 寫入 & 重試機制 --------------------------------------------
            for (int attempt = 0; attempt < 3; attempt++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag               */
                    byte[] resultData = content.Content
                                               .RemoveBegin(5)
                                               .RemoveLast(2);          // 取出 storage + value

                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {
                        return true;            // 寫入成功
                    }
                }
                System.Threading.Thread.Sleep(100);  // 小延遲後重試
            }

            return false;                       // 三次皆失敗
        }

        /// <summary>
        /// Get 每個類比輸入通道的上下限值。 162 上下限值(use limit)
        /// </summary>
        /// <param name="slotID">站號</param>
        /// <returns></returns>
        public Analog_Model GetLimit(byte slotID, int tryTimes = 3)
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            int i = 0;
            writeData[i++] = slotID;    // Slot
            writeData[i++] = 0x03;      // Function
            writeData[i++] = 0xA2;      // 162 (暫存器) # 上下限
            writeData[i++] = 0x00;      // address high (0)
            writeData[i++] = 0x00;      // address low  (0)

            int remain = Math.Max(tryTimes, 1);
            while (remain-- > 0)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);

                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值…
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2); // 去掉頭尾 5+2 bytes, 取出中間的值
                    int channels = data.Length;                                 // 每通道 4 bytes

                    // A payload of 16 bytes means 4 channels and 32 bytes means 8 channels, at 4
                    // bytes each. Other lengths are retried.
                    if (channels != 16 && channels != 32)
                    { //成功回應但不是
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    else
                    {
                        // From here on, channels holds the channel count, not the byte count. For
                        // example, 32 / 4 gives 8.
                        channels = channels / 4;
                        Analog_Model analog_Model = new Analog_Model();
                        analog_Model.LowerLimit = new List<short?>();
                        analog_Model.UpperLimit = new List<short?>();
                        for (i = 0; i < channels; i++)
                        {
                            // Low
                            short mValue = data[offset++];               // 低位
                            mValue += (short)(data[offset++] << 8);      // 高位
                            analog_Model.LowerLimit.Add(mValue);
                            // High
                            mValue = data[offset++];                     // 低位
                            mValue += (short)(data[offset++] << 8);      // 高位
                            analog_Model.UpperLimit.Add(mValue);
                        }
                        return analog_Model;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            // 因為實體設備需要短暫休息才能回應下一個封包，所以通常做到這邊就結束了
            return null;
        }

        /// <summary>
        /// 設定類比輸入的電壓輸出範圍。 163 電壓輸出範圍(mode voltage) (only 7033D/7033C-12/7088D/7088C-12)
        /// </summary>
        /// <param name="slotID">站號</param>
        /// <param name="tempAnalogVoltageModeList">4或8通道</param>
        /// <returns></returns>
        public bool SetAnalogVoltageMode(byte slotID, List<byte?> tempAnalogVoltageModeList)
        {
            if (tempAnalogVoltageModeList == null) throw new ArgumentNullException(nameof(tempAnalogVoltageModeList));

            int channels = tempAnalogVoltageModeList.Count;
            if (channels != 4 && channels != 8)
                throw new ArgumentException("通道數僅支援 4 或 8", nameof(tempAnalogVoltageModeList));

            // ---- 1. 建立 Payload ------------------------------------------------
            // 5 bytes header + 1 bytes per channel
            byte[] writeData = new byte[5 + channels];
            int idx = 0;
            writeData[idx++] = slotID;
            writeData[idx++] = 0x10;              // function code 16 (write multiple registers)
            writeData[idx++] = 0xA3;              // 0x00A3 → command “163”
            writeData[idx++] = (byte)channels;
            writeData[idx++] = 0x00;              // I/O TE flag

            // 每通道 1 bytes：
            for (int i = 0; i < channels; i++)
            {
                // The byte is copied as given. No range is checked here, so an invalid mode byte
                // reaches the card unchanged.
                writeData[idx++] = tempAnalogVoltageModeList[i].Value;
            }

            // ---- 2. 寫入 & 重試機制 --------------------------------------------
            for (int attempt = 0; attempt < 3; attempt++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag               */
                    byte[] resultData = content.Content
                                               .RemoveBegin(5)
                                               .RemoveLast(2);          // 取出 storage + value

                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {
                        return true;            // 寫入成功
                    }
                }
                System.Threading.Thread.Sleep(100);  // 小延遲後重試
            }

            return false;                       // 三次皆失敗
        }

        /// <summary>
        /// Get 類比輸入的電壓輸出範圍。 163 電壓輸出範圍(mode voltage) (only 7033D/7033C-12/7088D/7088C-12)
        /// </summary>
        /// <param name="slotID">站號</param>
        /// <returns></returns>
        public List<byte?> GetAnalogVoltageMode(byte slotID, int tryTimes = 3)
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            int i = 0;
            writeData[i++] = slotID;    // Slot
            writeData[i++] = 0x03;      // Function
            writeData[i++] = 0xA3;      // 163 (暫存器) # 電壓範圍
            writeData[i++] = 0x00;      // address high (0)
            writeData[i++] = 0x00;      // address low  (0)

            int remain = Math.Max(tryTimes, 1);
            while (remain-- > 0)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);

                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值…
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2); // 去掉頭尾 5+2 bytes, 取出中間的值
                    int channels = data.Length;                                 // 每通道 1 bytes

                    if (channels != 4 && channels != 8)
                    { //成功回應但不是
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    else
                    {
                        List<byte?> list = new List<byte?>();
                        for (i = 0; i < channels; i++)
                        {
                            list.Add(data[offset++]);
                        }
                        return list;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            // 因為實體設備需要短暫休息才能回應下一個封包，所以通常做到這邊就結束了
            return null;
        }

        /// <summary>
        /// 設定類比輸入的電流輸出範圍。 164 電流輸出範圍(mode current) (only 7033D/7033C-12/7088D/7088C-12)
        /// </summary>
        /// <param name="slotID">站號</param>
        /// <param name="tempAnalogCurrentMode">1筆</param>
        /// <returns></returns>
        public bool SetAnalogCurrentMode(byte slotID, byte? tempAnalogCurrentMode)
        {
            // ---- 1. 建立 Payload ------------------------------------------------
            // 5 bytes header + 1 bytes
            byte[] writeData = new byte[6];
            int idx = 0;
            writeData[idx++] = slotID;
            writeData[idx++] = 0x10;              // function code 16 (write multiple registers)
            writeData[idx++] = 0xA4;              // 0x00A4 → command “164”
            writeData[idx++] = 0x01;
            writeData[idx++] = 0x00;              // I/O TE flag
            writeData[idx++] = tempAnalogCurrentMode.Value;

            // ---- 2. 寫入 & 重試機制 --------------------------------------------
            for (int attempt = 0; attempt < 3; attempt++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag               */
                    byte[] resultData = content.Content
                                               .RemoveBegin(5)
                                               .RemoveLast(2);          // 取出 storage + value

                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {
                        return true;            // 寫入成功
                    }
                }
                System.Threading.Thread.Sleep(100);  // 小延遲後重試
            }

            return false;                       // 三次皆失敗
        }

        /// <summary>
        /// Get 類比輸入的電流輸出範圍。 164 電流輸出範圍(mode current) (only 7033D/7033C-12/7088D/7088C-12)
        /// </summary>
        /// <param name="slotID">站號</param>
        /// <returns></returns>
        public byte? GetAnalogCurrentMode(byte slotID, int tryTimes = 3)
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            int i = 0;
            writeData[i++] = slotID;    // Slot
            writeData[i++] = 0x03;      // Function
            writeData[i++] = 0xA4;      // 164 (暫存器) # 電流範圍
            writeData[i++] = 0x00;      // address high (0)
            writeData[i++] = 0x00;      // address low  (0)

            int remain = Math.Max(tryTimes, 1);
            while (remain-- > 0)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);

                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值…
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2); // 去掉頭尾 5+2 bytes, 取出中間的值
                    int channels = data.Length;                                 // 1 bytes

                    if (channels != 1)
                    { //成功回應但不是
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    else
                    {
                        return data[0];
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            // 因為實體設備需要短暫休息才能回應下一個封包，所以通常做到這邊就結束了
            return null;
        }
    }
}
