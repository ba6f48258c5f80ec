/*
 * Reads and writes configuration registers of a GX module: slave-port LED enable bits, I/O data
 * mode, DI filter times, DO stay mode and per-channel DO stay time. Most methods hand-build a
 * request of slot ID, function code 0x10 to write or 0x03 to read, a one-byte register code, and
 * two bytes whose first counts the payload bytes that follow, then send it with
 * m_Modbus.FentavexDefine2. Those setters try three times and succeed only when the reply payload
 * starts with 0x81; those getters try tryTimes times, at least once, until the payload has the
 * expected length, else return null. A 100 ms pause follows each failed try. The DO stay-time pair
 * goes through WriteFrame and ReadFrame instead.
 */
using System;
using System.Collections.Generic;
using HslCommunication;
using System.Threading;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;

namespace Fentavex.idesigner.FENTAVEXLib.GXSeries
{
    public class GX_General : IGeneral
    {
        #region 建構式
        /// <summary>
        /// 建構式
        /// </summary>
        /// <param name="modbus">MODBUS 物件</param>
        public GX_General(ModbusRTUCtx modbus)
            : base(modbus)
        {
            // The FentavexDefine2 calls below go through m_Modbus, so the context is stored here
            // as well as passed to the base.
            m_Modbus = modbus;
        }
        #endregion

        #region Public Function

        /// <summary>
        /// 設定 Slave Port Status LED 燈號顯示。
        /// </summary>
        /// <param name="slotID">Slot ID</param>
        /// <param name="tempSlaveAlarmLedEnable">致能狀態</param>
        /// <returns>成功與否</returns>
        public bool SetSlaveChannelEnable(byte slotID, byte tempSlaveAlarmLedEnable)
        {
            // Six bytes: slot, 0x10, register 0xA5, length byte 1 and a 0, then the one enable
            // byte; changing the payload size means changing the length byte to match.
            byte[] buffer = new byte[6];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x10;
            buffer[index++] = 0xA5;
            // Start Address
            buffer[index++] = 0x01;
            buffer[index++] = 0x00;
            // Data
            buffer[index++] = tempSlaveAlarmLedEnable;

            // Fixed three attempts; unlike the getters, this setter has no tryTimes parameter.
            for (int retryCount = 0; retryCount < 3; retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                // At least 7 bytes are needed before the 5-byte head and 2-byte tail are stripped;
                // the payload can still come out empty, which the Length check below guards before
                // indexing.
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    if (buffer2.Length > 0)
                    {
                        // Only 0x81 as the first payload byte counts as success; any other byte,
                        // an empty payload or a failed call leads to another attempt.
                        if (buffer2[0] == 0x81)
                        {
                            return true;
                        }
                    }
                }
                // The pause also follows the third failure, so a complete failure takes at least
                // 300 ms before returning false.
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 取得目前 Slave Port Status LED 燈號顯示的設定與狀態
        /// </summary>
        /// <param name="slotID">Slot ID</param>
        /// <returns>取得 Slave Port Status 設定</returns>
        public List<byte?> GetSlaveChannelEnable(byte slotID, int tryTimes = 3)
        {
            // Read frame with no parameters: both length bytes are 0, so five bytes in all.
            byte[] buffer = new byte[5];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0xA5;
            // Start Address
            buffer[index++] = 0x00;
            buffer[index++] = 0x00;

            // Math.Max turns a tryTimes of 0 or below into a single attempt.
            for (int retryCount = 0; retryCount < Math.Max(tryTimes, 1); retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    // The register holds exactly one byte; any other payload length is treated as
                    // a failed attempt and retried.
                    if (buffer2.Length != (1))
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    List<byte?> tempSlaveAlarmLedEnable = new List<byte?>();
                    for (int i = 0; i < 8; i++)
                    {
                        // Bit i becomes list entry i, least significant first: a byte of 0x05
                        // gives 1,0,1,0,0,0,0,0.
                        tempSlaveAlarmLedEnable.Add((byte)((buffer2[0] >> i) & 0x01));
                    }
                    return tempSlaveAlarmLedEnable;
                }
                System.Threading.Thread.Sleep(100);
            }
            // Null means every attempt failed; callers must check before indexing the list.
            return null;
        }

        /// <summary>
        /// 設定 I/O 資料格式(Data Mode)。
        /// 0:固定使用 16 Bit
        /// 1:自動調節資料格式 1:為讀取數值超過範圍時，自動依照數值切換並設定為 16 bit 與 32 bit。
        /// 0:固定為 16 bit.(預設值為 0)
        /// </summary>
        /// <param name="tempSlaveDataMode">致能狀態</param>
        /// <returns>成功與否</returns>
        public bool SetSlaveDataMode(byte slotID, IModule_Model tempSlaveDataMode)
        {
            // Only the model is null-checked; a null DataMode_16bits, DataMode_32bits or
            // FilterLevel throws InvalidOperationException at .Value while the frame is built, so
            // nothing is sent.
            if (tempSlaveDataMode == null) throw new ArgumentNullException("tempSlaveDataMode");

            // Nine bytes: slot, 0x10, register 0x99, length 4 and 0, then four payload bytes.
            byte[] buffer = new byte[9];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x10;
            buffer[index++] = 0x99;
            // Start Address
            buffer[index++] = 0x04;
            buffer[index++] = 0x00;
            // Data
            buffer[index++] = tempSlaveDataMode.DataMode_16bits.Value;
            buffer[index++] = tempSlaveDataMode.DataMode_32bits.Value;
            buffer[index++] = tempSlaveDataMode.FilterLevel.Value;
            // Pads the payload to the four bytes the length field declares; GetSlaveDataMode also
            // expects four bytes and ignores the last.
            buffer[index++] = 0x00;

            for (int retryCount = 0; retryCount < 3; retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    if (buffer2.Length > 0)
                    {
                        if (buffer2[0] == 0x81)
                        {
                            return true;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 取得目前 I/O 資料格式(Data Mode)的設定與狀態
        /// </summary>
        /// <param name="slotID">Slot ID</param>
        /// <returns>取得 I/O 資料格式設定</returns>
        public IModule_Model GetSlaveDataMode(byte slotID, int tryTimes = 3)
        {
            byte[] buffer = new byte[5];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0x99;
            // Start Address
            buffer[index++] = 0x00;
            buffer[index++] = 0x00;

            for (int retryCount = 0; retryCount < Math.Max(tryTimes, 1); retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    int cnt = 0;
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    // Exactly four bytes are required; the first three map to the fields in the
                    // same order the setter writes them.
                    if (buffer2.Length != (4))
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    IModule_Model tempSlaveDataMode = new IModule_Model();
                    tempSlaveDataMode.DataMode_16bits = buffer2[cnt++];
                    tempSlaveDataMode.DataMode_32bits = buffer2[cnt++];
                    tempSlaveDataMode.FilterLevel = buffer2[cnt++];
                    return tempSlaveDataMode;
                }
                System.Threading.Thread.Sleep(100);
            }
            return null;
        }

        /// <summary>
        /// 設定 DI Channel 濾波時間。
        /// </summary>
        /// <returns></returns>
        public bool SetDIFilterStayTime(byte slotID, Digital_Model tempDIFilterStayTime)
        {
            // A null model or list throws ArgumentNullException; a null mode or null channel entry
            // throws InvalidOperationException at .Value before anything is sent.
            if (tempDIFilterStayTime == null || tempDIFilterStayTime.DI_FilterStayTime == null) throw new ArgumentNullException("tempDIFilterStayTime");

            int channelCount = tempDIFilterStayTime.DI_FilterStayTime.Count;
            // Only 16- or 32-entry lists are accepted; any other count throws before the frame is
            // built.
            if (channelCount != 16 && channelCount != 32) throw new ArgumentOutOfRangeException("channelCount", "只支援 16 或 32 通道");

            // Five header bytes, one mode byte and one byte per channel: 16 channels give 22
            // bytes, 32 give 38.
            byte[] buffer = new byte[6 + channelCount];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x10;
            buffer[index++] = 0xAC;
            // Start Address
            buffer[index++] = (byte)(1 + channelCount);
            buffer[index++] = 0x00;
            // Data
            buffer[index++] = tempDIFilterStayTime.DI_FilterStayTimeMode.Value;
            for (int i = 0; i < channelCount; i++)
            {
                buffer[index++] = tempDIFilterStayTime.DI_FilterStayTime[i].Value;
            }

            for (int retryCount = 0; retryCount < 3; retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    if (buffer2.Length > 0)
                    {
                        if (buffer2[0] == 0x81)
                        {
                            return true;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 取得 DI Channel 濾波時間
        /// 1= 自動決定濾波時間。每個通道濾波時間，會依 8bits/16bits/32bits 模式而調整最佳時間。
        /// 0= 會用寫入之濾波時間值設定。
        /// </summary>
        /// <param name="slotID">Slot ID</param>
        /// <returns>取得濾波時間</returns>
        public Digital_Model GetDIFilterStayTime(byte slotID, int tryTimes = 3)
        {
            byte[] buffer = new byte[5];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0xAC;
            // Start Address
            buffer[index++] = 0x00;
            buffer[index++] = 0x00;

            for (int retryCount = 0; retryCount < Math.Max(tryTimes, 1); retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    int cnt = 0;
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    int buffer2Count = buffer2.Length;
                    // A valid reply is the mode byte followed by 16 or 32 channel times, the
                    // layout SetDIFilterStayTime writes; any other length is retried.
                    if (buffer2Count != (17) && buffer2Count != (33))
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    // Drops the leading mode byte from the count: 33 bytes give 32 channels.
                    int channelCount = buffer2Count - 1;
                    Digital_Model tempDIFilterStayTime = new Digital_Model();
                    tempDIFilterStayTime.DI_FilterStayTimeMode = buffer2[cnt++];
                    tempDIFilterStayTime.DI_FilterStayTime = new List<byte?>();
                    for (int i = 0; i < channelCount; i++)
                    {
                        tempDIFilterStayTime.DI_FilterStayTime.Add(buffer2[cnt++]);
                    }
                    return tempDIFilterStayTime;
                }
                System.Threading.Thread.Sleep(100);
            }
            return null;
        }

        /// <summary>
        /// 設定DO Stay功能
        /// 0=停留，1=可閃爍
        /// </summary>
        /// <param name="tempDOStayMode">致能狀態</param>
        /// <returns>成功與否</returns>
        public bool SetDOStayMode(byte slotID, List<byte?> tempDOStayMode)
        {
            if (tempDOStayMode == null) throw new ArgumentNullException("tempDOStayMode");
            int channelCount = tempDOStayMode.Count;
            // Counts other than 16 or 32 throw; a null entry throws InvalidOperationException at
            // .Value while the frame is built.
            if (channelCount != 16 && channelCount != 32) throw new ArgumentOutOfRangeException("tempDOStayMode", "只支援 16 或 32 通道");

            // No mode byte here, so the frame is five header bytes plus one byte per channel and
            // the length byte equals the channel count: 32 channels give 37 bytes and length 32.
            byte[] buffer = new byte[5 + channelCount];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x10;
            buffer[index++] = 0xAD;
            // Start Address
            buffer[index++] = (byte)channelCount;
            buffer[index++] = 0x00;
            // Data
            for (int i = 0; i < channelCount; i++)
            {
                buffer[index++] = tempDOStayMode[i].Value;
            }

            for (int retryCount = 0; retryCount < 3; retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    // An empty payload is skipped before index 0 is read; as in the other setters,
                    // only 0x81 is success.
                    if (buffer2.Length != (0))
                    {
                        if (buffer2[0] == 0x81)
                        {
                            return true;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 讀取DO Stay功能的設定與狀態
        /// 0=停留，1=可閃爍
        /// </summary>
        /// <param name="slotID">Slot ID</param>
        /// <returns>取得 Slave Port Status 設定</returns>
        public List<byte?> GetDOStayMode(byte slotID, int tryTimes = 3)
        {
            byte[] buffer = new byte[5];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0xAD;
            // Start Address
            buffer[index++] = 0x00;
            buffer[index++] = 0x00;

            for (int retryCount = 0; retryCount < Math.Max(tryTimes, 1); retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    int cnt = 0;
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    int buffer2Count = buffer2.Length;
                    // Only 16 or 32 bytes are accepted, one per channel with no leading mode byte,
                    // matching what SetDOStayMode sends.
                    if (buffer2Count != (16) && buffer2Count != (32))
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    int channelCount = buffer2Count;
                    List<byte?> tempDOStayMode = new List<byte?>();
                    for (int i = 0; i < channelCount; i++)
                    {
                        tempDOStayMode.Add(buffer2[cnt++]);
                    }
                    return tempDOStayMode;
                }
                System.Threading.Thread.Sleep(100);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// 設定/取得單一 DO 通道的保持時間 (0xAE): 寫 [ch][lo][hi]，讀 [ch] 回 2 B (little-endian)
        /// </summary>
        public bool SetDOStayTime(byte slotID, byte channel, ushort? stayTime, int tryTimes = 3) => WriteFrame(slotID, 0xAE, new byte[] { channel, (byte)(stayTime & 0xFF), (byte)(stayTime >> 8 & 0xFF) }, tryTimes);
        /// <summary>
        /// SetDOStayTime above sends the channel, then the time low byte first, so 1000 (0x03E8)
        /// goes out as 0xE8, 0x03, and a null time throws when cast to byte. This getter sends the
        /// channel as its one parameter and rebuilds the value as data[0] | data[1] &lt;&lt; 8; any
        /// length other than 2, including a null from ReadFrame, gives null.
        /// </summary>
        public ushort? GetDOStayTime(byte slotID, byte channel, int tryTimes = 3) { byte[] data = ReadFrame(slotID, 0xAE, new byte[] { channel }, tryTimes); return data?.Length == 2 ? (ushort)(data[0] | data[1] << 8) : (ushort?)null; }
    }
}
