/*
 * Configures the DI function and per-channel DI capture mode of an HC module using hand-built
 * frames: slot ID, 0x10 to write or 0x03 to read, register 0xD8 for DI function or 0xD9 for
 * capture mode, two bytes whose first counts the payload bytes, then the payload. Frames go out
 * through m_Modbus.FentavexDefine2, and each reply has a 5-byte head and 2-byte tail removed
 * before its payload is checked. Setters try three times and succeed only when the payload begins
 * with 0x81; getters retry on a wrong payload length and return null once attempts run out. A 100
 * ms pause follows every failed attempt.
 */
using System;
using HslCommunication;

namespace Fentavex.idesigner.FENTAVEXLib.GXSeries
{
    public class GX_HC : IHC
    {
        #region 建構式
        /// <summary>
        /// 建構式
        /// </summary>
        /// <param name="modbus">MODBUS 物件</param>
        public GX_HC(ModbusRTUCtx modbus)
            : base(modbus)
        {
            // Stored as well as passed to the base because every method here sends through
            // m_Modbus.
            m_Modbus = modbus;
        }
        #endregion
        #region Public Function

        /// <summary>
        /// 設定 DI 功能
        /// </summary>
        /// <param name="DIFunction">DI 功能-HC8060/8060N 不供支援,功能恒為0</param>
        /// <returns>成功與否</returns>
        public bool SetHC_DIFunc(byte slotID, byte? DIFunction)
        {
            // Seven bytes: header with length 2, then the function byte and a 0 pad; a null
            // DIFunction throws InvalidOperationException at .Value before sending.
            byte[] buffer = new byte[7];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x10; ;
            buffer[index++] = 0xD8;
            buffer[index++] = 0x02;
            buffer[index++] = 0x00;
            // Data
            buffer[index++] = DIFunction.Value;
            buffer[index++] = 0x00;

            // Three fixed attempts; this overload takes no tryTimes.
            for (int retryCount = 0; retryCount < 3; retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    // Guards against an empty payload, which a 7-byte reply produces, before
                    // reading index 0.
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
            // False only after all three attempts failed or were not acknowledged with 0x81.
            return false;
        }

        /// <summary>
        /// 設定特定 DI 功能
        /// </summary>
        /// <param name="slotID">Slot ID </param>
        /// <param name="DIIndex">Index (0 - MAX DI COUNT)</param>
        /// <param name="DIFunction">DI 功能-HC8060/8060N 不供支援,功能恒為0</param>
        /// <returns>成功與否</returns>
        public bool SetHC_DIFunc(byte slotID, byte DIIndex, byte? DIFunction)
        {
            // Index 0 to 3 only; 4 or higher throws ArgumentOutOfRangeException before the frame
            // is built.
            if (DIIndex > 3) throw new ArgumentOutOfRangeException("DIIndex", DIIndex, "DIIndex 必須在 0~3 之間");
            byte[] buffer = new byte[9];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x10; ;
            buffer[index++] = 0xD8;
            // Length 4 rather than the 2 used by the all-channel overload, covering the index,
            // function and two 0 pads that follow.
            buffer[index++] = 0x04;
            buffer[index++] = 0x00;
            // Data DIIndex
            buffer[index++] = DIIndex;
            buffer[index++] = DIFunction.Value;
            buffer[index++] = 0x00;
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
        /// 取的目前所有 DI Channel 功能狀態
        ///  00h: di0 , di1 , di2 , di3
        ///  01h: st0 , st0 , st0 , st0
        ///  02h~ffh : Reserved
        /// </summary>
        /// <returns>取得 DI 功能目前狀態</returns>
        public byte? GetHC_DIFunc(byte slotID)
        {
            // No parameters, so both length bytes are 0 and the frame is five bytes.
            byte[] buffer = new byte[5];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0xD8;
            // Address
            buffer[index++] = 0x00;
            buffer[index++] = 0x00;

            // This overload has no tryTimes and always makes up to three attempts.
            for (int retryCount = 0; retryCount < 3; retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    // Only a one-byte payload is accepted; that byte is returned unchanged as the
                    // DI function for all channels.
                    if (buffer2.Length != (1))
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    return buffer2[0];
                }
                System.Threading.Thread.Sleep(100);
            }
            // Null after three failed attempts, so callers must check HasValue.
            return null;
        }

        /// <summary>
        /// 取得特定 DI 功能檔狀態   
        /// </summary>
        /// <param name="slotID">Slot ID </param>
        /// <param name="DIIndex">Index (0 - MAX DI COUNT) </param>
        /// <returns>取得 DI 功能目前狀態</returns>
        public byte? GetHC_DIFunc(byte slotID, byte DIIndex, int tryTimes = 3)
        {
            // Six bytes: length 1 and DIIndex as the one parameter byte.
            byte[] buffer = new byte[6];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0xD8;
            // Address
            buffer[index++] = 0x01;
            buffer[index++] = 0x00;
            buffer[index++] = DIIndex;

            // Math.Max turns a tryTimes of 0 or below into one attempt.
            for (int retryCount = 0; retryCount < Math.Max(tryTimes, 1); retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);

                    // This read expects a three-byte payload and returns only its first byte.
                    if (buffer2.Length != (3))
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    return buffer2[0];
                }
                System.Threading.Thread.Sleep(100);
            }
            return null;
        }

        /// <summary>
        /// 設定特定 DI Channel 一次捕捉數
        /// </summary>
        /// <param name="slotID">Slot ID </param>
        /// <param name="channel">channel ( 0 -MAX DI COUNT) </param>
        /// <param name="tempDICaptureMode">tempDICaptureMode ( 00 , 01) 00：一次捕捉，01：連續捕捉 </param>
        /// <returns>成功與否</returns>
        public bool SetHC_DI_CaptureMode(byte slotID, byte channel, byte? tempDICaptureMode)
        {
            // Seven bytes: length 2, then the channel and the capture mode; a null capture mode
            // throws InvalidOperationException at .Value before sending.
            byte[] buffer = new byte[7];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x10; ;
            buffer[index++] = 0xD9;
            buffer[index++] = 0x02;
            buffer[index++] = 0x00;
            // Data
            // 第一個 Byte 為通道
            buffer[index++] = channel;
            // 第二個 Byte 為用途
            buffer[index++] = tempDICaptureMode.Value;

            for (int retryCount = 0; retryCount < 3; retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    if (buffer2.Length > 0)
                    {
                        // 0x81 as first payload byte is the only success; otherwise another
                        // attempt follows after 100 ms, up to three.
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
        /// 取得特定 DI Channel 一次捕捉數
        /// </summary>
        /// <param name="slotID">Slot ID </param>
        /// <param name="channel">channel ( 0 -MAX DI COUNT) </param>
        /// <returns>取得 DI Channel 一次捕捉數</returns>
        public byte? GetHC_DI_CaptureMode(byte slotID, byte channel, int tryTimes = 3)
        {
            // The channel is the one parameter byte, so the length byte is 1 and the frame is six
            // bytes.
            byte[] buffer = new byte[6];
            int index = 0;
            // Slot ID
            buffer[index++] = slotID;
            // Function Code
            buffer[index++] = 0x03;
            buffer[index++] = 0xD9;
            // Address
            buffer[index++] = 0x01;
            buffer[index++] = 0x00;
            buffer[index++] = channel;

            for (int retryCount = 0; retryCount < Math.Max(tryTimes, 1); retryCount++)
            {
                OperateResult<byte[]> opResult = m_Modbus.FentavexDefine2(buffer);
                if (opResult.IsSuccess && opResult.Content.Length >= 7)
                {
                    byte[] buffer2 = opResult.Content.RemoveBegin(5).RemoveLast(2);
                    // A capture-mode reply must be exactly one byte, unlike the three-byte reply
                    // of the per-index DI function read.
                    if (buffer2.Length != (1))
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    return buffer2[0];
                }
                System.Threading.Thread.Sleep(100);
            }
            // Null once all attempts fail; a valid reply returns its single byte.
            return null;
        }
        #endregion
    }
}
