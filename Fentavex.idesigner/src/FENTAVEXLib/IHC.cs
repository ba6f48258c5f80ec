/*
 * Builds fixed-layout request frames for a counter module addressed by slot, sends each one
 * through m_Modbus.FentavexDefine2, and decodes the reply payload into bytes, integers, floats or
 * model objects. Every method follows the same pattern. It fills a byte array with the slot, a
 * function byte (0x10 in setters, 0x03 in getters), a command byte, a length byte, a zero byte,
 * and then the channel and data. It then repeats the exchange a bounded number of times, sleeping
 * 100 ms after each failed attempt. A reply counts only if it is at least 7 bytes long; its first
 * 5 and last 2 bytes are cut off and the remaining payload is checked by length. Setters succeed
 * only on a first payload byte of 0x81, getters return null or a tuple of nulls once every attempt
 * fails, and each setter/getter pair shares one command byte and one low-byte-first field order.
 */
using Fentavex.idesigner.Models.Modules;
using HslCommunication;
using System;
using System.Text;

namespace Fentavex.idesigner.FENTAVEXLib
{
    /// <summary>
    /// Abstract base whose methods all share the m_Modbus link. Every call blocks the caller's
    /// thread during the retry sleeps, so a method whose exchanges all fail takes at least 300 ms
    /// with the default of three attempts.
    /// </summary>
    public abstract class IHC : IGeneral
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public IHC(ModbusRTUCtx modbus) : base(modbus)
        {
            // Every request method below sends through m_Modbus, so the link passed in here is the
            // one all exchanges use.
            m_Modbus = modbus;

        }

        /// <summary>
        /// 设置计数模式
        /// </summary>
        public bool SetHC_CountMode(byte slotID, byte channel, byte? CountMode)
        {
            // Frame of 7 bytes: slot, 0x10, command 0xD0, length 0x02 (the count of bytes after
            // the zero byte at index 4, here channel and mode), then the mode.
            byte[] sendData = new byte[7];
            // idx moves forward one step per byte, so it ends equal to sendData.Length when every
            // position is filled. Adding a field means growing the array and raising the length
            // byte together.
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x10;
            sendData[idx++] = 0xD0;
            sendData[idx++] = 0x02;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;
            // CountMode must be non-null. On null, .Value throws InvalidOperationException before
            // anything is sent.
            sendData[idx++] = CountMode.Value;
            // Setters make exactly three attempts; unlike the getters they take no retry count.
            for (int i = 0; i < 3; i++)
            {
                // The result exposes IsSuccess and a Content byte array, and only those two are
                // inspected.
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    // A reply of exactly 7 bytes leaves an empty payload after trimming, which the
                    // next check treats as a failed attempt and retries.
                    if (receive.Content.Length >= 7)
                    {
                        // Drops 5 leading and 2 trailing bytes. For example, an 8-byte reply
                        // leaves a one-byte payload taken from index 5.
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        if (result.Length != 0)
                        {
                            // 0x81 is the only accepted acknowledgement. Any other first payload
                            // byte falls through to the pause and another try.
                            if (result[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }
                // The pause also runs after the final failed attempt, so a total failure spends
                // three sleeps before returning false.
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 获取计数模式
        /// </summary>
        public byte? GetHC_CountMode(byte slotID, byte channel, int tryTimes = 3)
        {
            // Read frame of 6 bytes: slot, 0x03, the same command byte 0xD0 the setter uses,
            // length 0x01 covering only the channel.
            byte[] sendData = new byte[6];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x03;
            sendData[idx++] = 0xD0;
            sendData[idx++] = 0x01;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;

            // Math.Max guarantees at least one attempt, so a tryTimes of 0 or -5 still sends the
            // request once.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        // Only a one-byte payload is valid. Any other length, including an empty
                        // one, causes another attempt.
                        switch (result.Length)
                        {
                            case 1:
                                return (byte)result[0];
                            default:
                                break;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return null;

        }

        /// <summary>
        /// 设置默认开始计数值
        /// </summary>
        public bool SetHC_DefaultCount(byte slotID, byte channel, int? tempDefaultCount)
        {
            // Frame of 10 bytes with length 0x05, counting the channel plus the four bytes of the
            // start count.
            byte[] sendData = new byte[10];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x10;
            sendData[idx++] = 0xD1;
            sendData[idx++] = 0x05;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;
            // Bytes go low first: 0x12345678 is sent as 78 56 34 12, and -1 as FF FF FF FF,
            // because >> keeps the sign and the mask keeps only the low 8 bits. A null
            // tempDefaultCount makes the explicit cast to byte throw InvalidOperationException.
            sendData[idx++] = (byte)(tempDefaultCount & 0xFF);
            sendData[idx++] = (byte)((tempDefaultCount >> 8) & 0xFF);
            sendData[idx++] = (byte)((tempDefaultCount >> 16) & 0xFF);
            sendData[idx++] = (byte)((tempDefaultCount >> 24) & 0xFF);
            // Same three-attempt acknowledgement loop as SetHC_CountMode, accepting only 0x81 as
            // the first payload byte.
            for (int i = 0; i < 3; i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        if (result.Length != 0)
                        {
                            if (result[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 获取默认开始计数值
        /// </summary>
        public int? GetHC_DefaultCount(byte slotID, byte channel, int tryTimes = 3)
        {
            // Read frame for command 0xD1, naming only the channel, so the length byte is 0x01.
            byte[] sendData = new byte[6];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x03;
            sendData[idx++] = 0xD1;
            sendData[idx++] = 0x01;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        int cnt = 0;
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        switch (result.Length)
                        {
                            // The payload must be exactly 4 bytes, the same count the setter
                            // writes after the channel.
                            case 4:
                                // Reassembles the bytes low first. In the default unchecked
                                // context the top byte shifted by 24 carries the sign, so FF FF FF
                                // FF gives 16777215 + (-16777216) = -1, matching what
                                // SetHC_DefaultCount sends for -1.
                                int Value = result[cnt++];
                                Value += result[cnt++] << 8;
                                Value += result[cnt++] << 16;
                                Value += result[cnt++] << 24;
                                return Value;
                            default:
                                break;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            // Null means no attempt produced a 4-byte payload. It is distinct from a stored start
            // count of 0.
            return null;
        }

        /// <summary>
        /// 复位默认开始计数值
        /// </summary>
        public bool ResetHC_DefaultCount(byte slotID, byte channel)
        {
            // The reset frame carries only the channel after the zero byte, hence length 0x01
            // under command 0xD2 with function 0x10.
            byte[] sendData = new byte[6];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x10;
            sendData[idx++] = 0xD2;
            sendData[idx++] = 0x01;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;
            // Success is judged the same way as in the other setters, by a 0x81 first payload byte
            // within three attempts.
            for (int i = 0; i < 3; i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        if (result.Length != 0)
                        {
                            if (result[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 设置编码器倍频
        /// </summary>
        public bool SetHC_EncoderMul(byte slotID, byte channel, byte? multiple)
        {

            // Frame of 7 bytes under command 0xD3, with length 0x02 for the channel and the
            // multiplier byte.
            byte[] sendData = new byte[7];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x10;
            sendData[idx++] = 0xD3;
            sendData[idx++] = 0x02;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;
            // multiple must be non-null, or .Value throws before any exchange.
            sendData[idx++] = multiple.Value;
            for (int i = 0; i < 3; i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        if (result.Length != 0)
                        {
                            if (result[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 获取编码器倍频
        /// </summary>
        public byte? GetHC_EncoderMul(byte slotID, byte channel, int tryTimes = 3)
        {
            // Reads the multiplier back with the same command byte 0xD3 and a single channel byte.
            byte[] sendData = new byte[6];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x03;
            sendData[idx++] = 0xD3;
            sendData[idx++] = 0x01;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        // Exactly one payload byte is accepted, mirroring the single byte the
                        // setter writes.
                        switch (result.Length)
                        {
                            case 1:
                                return (byte)result[0];
                            default:
                                break;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }

            return null;
        }

        /// <summary>
        /// 获取模块当前计数
        /// </summary>
        public (int? count, int? transCount) GetHC_CountValue(byte slotID)
        {
            // This request names no channel. The length byte is 0x00 and the frame ends right
            // after the zero byte.
            byte[] sendData = new byte[5];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x03;
            sendData[idx++] = 0xD4;
            sendData[idx++] = 0x00;
            sendData[idx++] = 0x00;
            // Fixed at three attempts, since this getter has no tryTimes parameter.
            for (int i = 0; i < 3; i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        int cnt = 0;
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        switch (result.Length)
                        {
                            // The payload must be exactly 8 bytes. The first four form count and
                            // the next four form transCount, each low byte first with the same
                            // sign handling as GetHC_DefaultCount.
                            case 8:
                                int Value = result[cnt++];
                                Value += result[cnt++] << 8;
                                Value += result[cnt++] << 16;
                                Value += result[cnt++] << 24;
                                int Value2 = result[cnt++];
                                Value2 += result[cnt++] << 8;
                                Value2 += result[cnt++] << 16;
                                Value2 += result[cnt++] << 24;
                                return (Value, Value2);
                            default:
                                break;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }

            // Both elements are null together on failure and both are set together on success, so
            // checking either one is enough.
            return (null, null);
        }

        /// <summary>
        /// 设置编码器属性
        /// </summary>
        public bool SetHC_EncoderProty(byte slotID, byte channel, ushort? encoderResolution, byte? encoderFilterLevel)
        {

            // Frame of 9 bytes under command 0xD5, with length 0x04 for the channel, two
            // resolution bytes and one filter byte.
            byte[] sendData = new byte[9];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x10;
            sendData[idx++] = 0xD5;
            sendData[idx++] = 0x04;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;
            // Resolution goes low byte first, so 1000 (0x03E8) is sent as E8 03. A null resolution
            // makes the cast throw, as does a null filter level at .Value.
            sendData[idx++] = (byte)(encoderResolution & 0xFF);
            sendData[idx++] = (byte)((encoderResolution >> 8) & 0xFF);
            sendData[idx++] = encoderFilterLevel.Value;

            for (int i = 0; i < 3; i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        if (result.Length != 0)
                        {
                            if (result[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 获取编码器属性
        /// </summary>
        public (ushort? encoderResolution, byte? encoderFilterLevel) GetHC_EncoderProty(byte slotID, byte channel, int tryTimes = 3)
        {
            // Reads both encoder settings for one channel through command 0xD5.
            byte[] sendData = new byte[6];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x03;
            sendData[idx++] = 0xD5;
            sendData[idx++] = 0x01;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        int cnt = 0;
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        switch (result.Length)
                        {
                            // The payload must be 3 bytes: resolution low then high, then the
                            // filter level. The += on a ushort compiles because compound
                            // assignment narrows implicitly, and a shifted byte never exceeds
                            // 0xFF00, so no bits are lost.
                            case 3:
                                ushort Value = result[cnt++];
                                Value += (ushort)(result[cnt++] << 8);
                                byte Value2 = result[cnt++];
                                return (Value, Value2);
                            default:
                                break;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            // Both elements are null together when no attempt returned a 3-byte payload.
            return (null, null);
        }

        /// <summary>
        /// 设置测量属性
        /// </summary>
        public bool SetHC_MeasureProty(byte slotID, byte channel, HC_MeasureProty_Model tempMeasureProty)
        {

            // Frame of 24 bytes. Length 0x13 (19) counts the channel, the 12 field bytes and six
            // trailing zero bytes.
            byte[] sendData = new byte[24];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x10;
            sendData[idx++] = 0xD6;
            sendData[idx++] = 0x13;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;
            // The model must be non-null and every nullable field read through .Value must hold a
            // value, or the method throws before sending.
            sendData[idx++] = tempMeasureProty.Measurement1Type.Value;
            sendData[idx++] = tempMeasureProty.Measurement2Type.Value;
            sendData[idx++] = tempMeasureProty.SpeedMeasureUpdateInterval.Value;
            // Radius goes low byte first, so 300 (0x012C) is sent as 2C 01.
            sendData[idx++] = (byte)(tempMeasureProty.Radius & 0xFF);
            sendData[idx++] = (byte)((tempMeasureProty.Radius >> 8) & 0xFF);
            sendData[idx++] = tempMeasureProty.Velocity.Value;
            // SinglePulseDistance travels as the four bytes of its single-precision value in host
            // byte order, which GetHC_MeasureProty turns back into a float with ByteToFloat.
            var FNum = FloatToByte(tempMeasureProty.SinglePulseDistance.Value);
            sendData[idx++] = FNum[0];
            sendData[idx++] = FNum[1];
            sendData[idx++] = FNum[2];
            sendData[idx++] = FNum[3];
            sendData[idx++] = tempMeasureProty.Measure1FloatingPointPrecision.Value;
            sendData[idx++] = tempMeasureProty.Measure2FloatingPointPrecision.Value;
            // Six zero bytes pad the data after the 12 field bytes. GetHC_MeasureProty expects
            // only those 12 field bytes back.
            sendData[idx++] = 0;
            sendData[idx++] = 0;
            sendData[idx++] = 0;
            sendData[idx++] = 0;
            sendData[idx++] = 0;
            sendData[idx++] = 0;
            for (int i = 0; i < 3; i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        if (result.Length != 0)
                        {
                            if (result[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }
        /// <summary>
        /// Returns the float's four bytes in host byte order, as reported by
        /// BitConverter.IsLittleEndian. On a little-endian host the least significant byte comes
        /// first.
        /// </summary>
        public static byte[] FloatToByte(float input)
        {
            return BitConverter.GetBytes(input);
        }

        /// <summary>
        /// 获取测量属性
        /// </summary>
        public HC_MeasureProty_Model GetHC_MeasureProty(byte slotID, byte channel, int tryTimes = 3)
        {
            // The model is created once before the loop and filled only in the 12-byte case, so it
            // is either returned fully populated or dropped in favour of null.
            var model = new HC_MeasureProty_Model();
            byte[] sendData = new byte[6];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x03;
            sendData[idx++] = 0xD6;
            sendData[idx++] = 0x01;
            sendData[idx++] = 0x00;
            sendData[idx++] = channel;
            // Math.Max keeps at least one attempt even when tryTimes is zero or negative.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        int cnt = 0;
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        switch (result.Length)
                        {
                            // Fields are read in the order the setter writes them: two measurement
                            // types, the update interval, Radius low then high, Velocity, four
                            // float bytes, then the two precision bytes, 12 in all.
                            case 12:
                                model.Measurement1Type = result[cnt++];
                                model.Measurement2Type = result[cnt++];
                                model.SpeedMeasureUpdateInterval = result[cnt++];
                                ushort radius = result[cnt++];
                                radius |= (ushort)(result[cnt++] << 8);
                                model.Radius = radius;
                                model.Velocity = result[cnt++];
                                byte[] bytes = new byte[4];
                                for (int j = 0; j < 4; j++)
                                {
                                    bytes[j] = result[cnt++];
                                }
                                model.SinglePulseDistance = ByteToFloat(bytes);
                                model.Measure1FloatingPointPrecision = result[cnt++];
                                model.Measure2FloatingPointPrecision = result[cnt++];
                                return model;
                            default:
                                break;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return null;
        }
        /// <summary>
        /// Copies the first four bytes, so a longer array is accepted, while a shorter one throws
        /// IndexOutOfRangeException. Byte order follows the host, matching FloatToByte.
        /// </summary>
        public static float ByteToFloat(byte[] input)
        {
            byte[] newBytes = { input[0], input[1], input[2], input[3] };
            return BitConverter.ToSingle(newBytes, 0);
        }

        /// <summary>
        /// 设置信号类型
        /// </summary>
        public bool SetHC_InputSignType(byte slotID, byte? tempIntputType)
        {

            // No channel in this frame. The signal type takes the sixth position and a zero byte
            // follows, which gives length 0x02.
            byte[] sendData = new byte[7];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x10;
            sendData[idx++] = 0xD7;
            sendData[idx++] = 0x02;
            sendData[idx++] = 0x00;
            // tempIntputType must be non-null, or .Value throws before any exchange.
            sendData[idx++] = tempIntputType.Value;
            sendData[idx++] = 0;
            for (int i = 0; i < 3; i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        if (result.Length != 0)
                        {
                            if (result[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 获取信号类型
        /// </summary>
        public byte? GetHC_InputSignType(byte slotID, int tryTimes = 3)
        {
            // Read frame of 5 bytes with no channel and length 0x00 under command 0xD7.
            byte[] sendData = new byte[5];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x03;
            sendData[idx++] = 0xD7;
            sendData[idx++] = 0x00;
            sendData[idx++] = 0x00;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        // Only a one-byte payload is accepted; any other length retries until the
                        // attempts run out.
                        switch (result.Length)
                        {
                            case 1:
                                return (byte)result[0];
                            default:
                                break;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return null;
        }

        /// <summary>
        /// 设置DO模式
        /// </summary>
        public bool SetHC_DO_Mode(byte slotID, byte DOIndex, HC_DOMode_Model tempDOMode)
        {

            // Frame of 11 bytes: the DO index, three mode bytes, then two zero bytes, matching
            // length 0x06.
            byte[] sendData = new byte[11];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x10;
            sendData[idx++] = 0xDA;
            sendData[idx++] = 0x06;
            sendData[idx++] = 0x00;
            sendData[idx++] = DOIndex;
            // All three model fields must hold values, or .Value throws before sending.
            sendData[idx++] = tempDOMode.ControlMode.Value;
            sendData[idx++] = tempDOMode.DOIntSrc.Value;
            sendData[idx++] = tempDOMode.DOIntStatus.Value;
            sendData[idx++] = 0;
            sendData[idx++] = 0;


            for (int i = 0; i < 3; i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        if (result.Length != 0)
                        {
                            if (result[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 获取DO模式
        /// </summary>
        public HC_DOMode_Model GetHC_DO_Mode(byte slotID, byte DOIndex, int tryTimes = 3)
        {
            // Reads one output's mode using the DO index in the position other commands use for
            // the channel.
            byte[] sendData = new byte[6];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x03;
            sendData[idx++] = 0xDA;
            sendData[idx++] = 0x01;
            sendData[idx++] = 0x00;
            sendData[idx++] = DOIndex;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        int cnt = 0;
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        switch (result.Length)
                        {
                            // The reply must be 5 bytes, but only the first three are read; the
                            // remaining two are ignored.
                            case 5:
                                // A new model is built only on a valid reply, so callers get
                                // either three filled fields or null.
                                var model = new HC_DOMode_Model();
                                model.ControlMode = (byte)result[cnt++];
                                model.DOIntSrc = (byte)result[cnt++];
                                model.DOIntStatus = (byte)result[cnt++];
                                return model;
                            default:
                                break;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return null;

        }

        /// <summary>
        /// 设置DO比较
        /// </summary>
        /// <param name="DOIndex">DO的通道</param>
        /// <param name="CompareIndex">比较点</param>
        public bool SetHC_DO_Compare(byte slotID, byte DOIndex, byte CompareIndex, HC_DOCompare_Model tempDOCompare)
        {

            // Frame of 21 bytes: the DO index and compare point, then 8 field bytes and 6 zero
            // bytes. Length 0x10 (16) counts everything after the zero byte at index 4.
            byte[] sendData = new byte[21];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x10;
            sendData[idx++] = 0xDB;
            sendData[idx++] = 0x10;
            sendData[idx++] = 0x00;
            sendData[idx++] = DOIndex;
            sendData[idx++] = CompareIndex;
            // CompareValue goes low byte first, so 100000 (0x000186A0) is sent as A0 86 01 00.
            sendData[idx++] = (byte)(tempDOCompare.CompareValue & 0xFF);
            sendData[idx++] = (byte)((tempDOCompare.CompareValue >> 8) & 0xFF);
            sendData[idx++] = (byte)((tempDOCompare.CompareValue >> 16) & 0xFF);
            sendData[idx++] = (byte)((tempDOCompare.CompareValue >> 24) & 0xFF);
            sendData[idx++] = tempDOCompare.CompareCondition.Value;
            sendData[idx++] = tempDOCompare.OutputState.Value;
            // HoldingTime goes low byte first, so 500 (0x01F4) is sent as F4 01.
            sendData[idx++] = (byte)(tempDOCompare.HoldingTime & 0xFF);
            sendData[idx++] = (byte)((tempDOCompare.HoldingTime >> 8) & 0xFF);
            // Six zero bytes follow the 8 field bytes, which makes 14 bytes after the compare
            // point, the payload length GetHC_DO_Compare expects back.
            sendData[idx++] = 0;
            sendData[idx++] = 0;
            sendData[idx++] = 0;
            sendData[idx++] = 0;
            sendData[idx++] = 0;
            sendData[idx++] = 0;

            for (int i = 0; i < 3; i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        if (result.Length != 0)
                        {
                            if (result[0] == 0x81)
                            {
                                return true;
                            }
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 读取DO比较
        /// </summary>
        public HC_DOCompare_Model GetHC_DO_Compare(byte slotID, byte DOIndex, byte CompareIndex, int tryTimes = 3)
        {

            // Frame of 7 bytes that carries both the DO index and the compare point, so the length
            // byte is 0x02.
            byte[] sendData = new byte[7];
            int idx = 0;
            sendData[idx++] = slotID;
            sendData[idx++] = 0x03;
            sendData[idx++] = 0xDB;
            sendData[idx++] = 0x02;
            sendData[idx++] = 0x00;
            sendData[idx++] = DOIndex;
            sendData[idx++] = CompareIndex;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                var receive = m_Modbus.FentavexDefine2(sendData);
                if (receive.IsSuccess)
                {
                    if (receive.Content.Length >= 7)
                    {
                        int cnt = 0;
                        var result = receive.Content.RemoveBegin(5).RemoveLast(2);
                        switch (result.Length)
                        {
                            // The payload must be 14 bytes: 4 for the compare value, one each for
                            // condition and output state, 2 for holding time, and 6 trailing bytes
                            // that are ignored.
                            case 14:
                                var model = new HC_DOCompare_Model();
                                int Value = result[cnt++];
                                // Using |= gives the same result as += in GetHC_DefaultCount
                                // because the shifted bytes never overlap. A top byte of 0x80 or
                                // more yields a negative CompareValue.
                                Value |= result[cnt++] << 8;
                                Value |= result[cnt++] << 16;
                                Value |= result[cnt++] << 24;
                                model.CompareValue = Value;
                                model.CompareCondition = (byte)result[cnt++];
                                model.OutputState = (byte)result[cnt++];
                                // Holding time is rebuilt low byte first, so F4 01 returns 500.
                                ushort sValue = result[cnt++];
                                sValue |= (ushort)(result[cnt++] << 8);
                                model.HoldingTime = sValue;
                                return model;
                            default:
                                break;
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            // Null means no attempt returned a 14-byte payload, and callers cannot tell a failed
            // link from a malformed reply.
            return null;
        }
    }
}
