/*
 * Reads and writes one slave's pulse-output settings through the FentavexDefine2 call of the
 * Modbus context held in m_Modbus. Each setting has its own address byte, from 0xE0 to 0xE7. Every
 * request is a raw frame of slave ID, function code (0x10 to write, 0x03 to read), address byte, a
 * count of payload bytes, a zero, and then the payload; reads carry no payload. A write succeeds
 * when the reply, with its first five and last two bytes dropped, starts with 0x81. A read decodes
 * that same trimmed payload into a new PL_Model. 32-bit values travel least significant byte first
 * in both directions, and the region at the end wraps each method in nullable or tuple form.
 */
using System;
using Fentavex.idesigner.Models.Modules;
using HslCommunication;
using System.Threading;

namespace Fentavex.idesigner.FENTAVEXLib.GXSeries
{
    /// <summary>
    /// GX-3PG 專屬設定 - 步進馬達
    /// </summary>
    public class GX_PL : IGeneral
    {
        /// <summary>
        /// Hands the context to the base constructor and also stores it in m_Modbus, which every
        /// request below goes through.
        /// </summary>
        public GX_PL(ModbusRTUCtx modbus) : base(modbus)
        {
            m_Modbus = modbus;
        }

        /// <summary>
        /// 設定輸出脈波模式
        /// </summary>
        public bool Set_xsPL_PulseMode(byte slaveID, byte mode)
        {
            // The frame is slave, 0x10, address 0xE0, count 1, zero, then the mode byte; for
            // example, slave 1 with mode 2 gives 01 10 E0 01 00 02.
            byte[] sendBuffer = new byte[6];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE0; //HighByte
            sendBuffer[m++] = 1; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = mode;

            // There are up to three attempts, and every failure, the last one included, is
            // followed by a 500 ms pause, so a write that never succeeds blocks for at least 1.5
            // s.
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                // A reply of at least 8 bytes leaves at least one byte after trimming, so index 0
                // below is in range.
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    // 0x81 in the first payload byte is the only reply taken as accepted; any
                    // other value is treated like a failed transfer and retried.
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// 取得輸出脈波模式
        /// </summary>
        public PL_Model Get_xsPL_PulseMode(byte slaveID, int tryTimes = 3)
        {
            // A new model is built on each call, and only PulseMode is filled in from the device.
            PL_Model plModel = new PL_Model();
            // The read frame is slave, 0x03, address 0xE0, count 0 and a zero, with no payload.
            byte[] sendBuffer = new byte[5];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x03; //read command
            sendBuffer[m++] = 0xE0; //HighByte
            sendBuffer[m++] = 0; //LowByte
            sendBuffer[m++] = 0;
            // Math.Max makes a tryTimes of zero or below still send one request.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                // Any successful reply of 8 bytes or more is used; reads make no 0x81 status
                // check, unlike the writes.
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    int n = 0;
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    // Only the first payload byte is read, and any further bytes are ignored.
                    plModel.PulseMode = result_iResult[n++];
                    return plModel;
                }
                else
                    Thread.Sleep(500);
            }
            // null means no attempt produced a long enough reply; the field wrappers below turn it
            // into a null value.
            return null;
        }

        /// <summary>
        /// 設定Brake Time
        /// </summary>
        public bool Set_xsPL_BrakeTime(byte slaveID, byte[] brakeTime)
        {
            // The same write frame at address 0xE1 with count 4. The array goes out in the order
            // 3, 2, 1, 0, so index 3 must hold the least significant byte, which is the layout
            // UintToByteArray produces. An array shorter than four bytes throws
            // IndexOutOfRangeException here, and bytes past index 3 are ignored.
            byte[] sendBuffer = new byte[9];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE1; //HighByte
            sendBuffer[m++] = 4; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = brakeTime[3];
            sendBuffer[m++] = brakeTime[2];
            sendBuffer[m++] = brakeTime[1];
            sendBuffer[m++] = brakeTime[0];

            // Retry count, pauses and the 0x81 acceptance rule match Set_xsPL_PulseMode.
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// Converts the value with UintToByteArray and sends the same frame as the byte[] overload;
        /// for example, 1000 becomes {00, 00, 03, E8} and goes out as E8 03 00 00.
        /// </summary>
        public bool Set_xsPL_BrakeTime(byte slaveID, uint _brakeTime)
        {
            // UintToByteArray throws ArgumentException when its computed byte count is greater
            // than 4, and in that case nothing is sent.
            byte[] brakeTime = UintToByteArray(_brakeTime, 4);
            byte[] sendBuffer = new byte[9];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE1; //HighByte
            sendBuffer[m++] = 4; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = brakeTime[3];
            sendBuffer[m++] = brakeTime[2];
            sendBuffer[m++] = brakeTime[1];
            sendBuffer[m++] = brakeTime[0];

            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// 取得Brake Time
        /// </summary>
        public PL_Model Get_xsPL_BrakeTime(byte slaveID, int tryTimes = 3)
        {
            PL_Model plModel = new PL_Model();
            // The read frame for address 0xE1: count 0, zero, no payload.
            byte[] sendBuffer = new byte[5];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x03; //read command
            sendBuffer[m++] = 0xE1; //HighByte
            sendBuffer[m++] = 0; //LowByte
            sendBuffer[m++] = 0;
            // There are max(tryTimes, 1) attempts, with a 500 ms pause after each one that fails.
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                // A reply longer than 10 bytes leaves at least 4 payload bytes for the 32-bit
                // value.
                if (result.IsSuccess && result.Content.Length > 10)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    // Payload bytes are combined least significant first, mirroring the write
                    // order, so E8 03 00 00 gives 1000. The shift by 24 is done on an int, so a
                    // top byte of 0x80 or above gives a negative BrakeTime.
                    plModel.BrakeTime = (int)(result_iResult[0] | result_iResult[1] << 8 | result_iResult[2] << 16 | result_iResult[3] << 24);
                    return plModel;
                }
                else
                    Thread.Sleep(500);
            }
            // Every attempt failed or was too short, so the caller gets null rather than a partly
            // filled model.
            return null;
        }

        /// <summary>
        /// 設定StartupSpeed
        /// </summary>
        public bool Set_xsPL_StartupSpeed(byte slaveID, byte[] ch1StartUpSpeed, byte[] ch2StartUpSpeed)
        {
            // Address 0xE2 with count 8: channel 1's four bytes, then channel 2's, each sent index
            // 3 first. Both arrays therefore need at least four bytes in UintToByteArray's layout.
            byte[] sendBuffer = new byte[13];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE2; //HighByte
            sendBuffer[m++] = 8; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = ch1StartUpSpeed[3];
            sendBuffer[m++] = ch1StartUpSpeed[2];
            sendBuffer[m++] = ch1StartUpSpeed[1];
            sendBuffer[m++] = ch1StartUpSpeed[0];
            sendBuffer[m++] = ch2StartUpSpeed[3];
            sendBuffer[m++] = ch2StartUpSpeed[2];
            sendBuffer[m++] = ch2StartUpSpeed[1];
            sendBuffer[m++] = ch2StartUpSpeed[0];

            // Retry count, pauses and the 0x81 acceptance rule match Set_xsPL_PulseMode.
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// Converts each channel with UintToByteArray and then builds the same 13-byte frame as the
        /// byte[] overload; a channel value of 0 converts to four zero bytes.
        /// </summary>
        public bool Set_xsPL_StartupSpeed(byte slaveID, uint _ch1StartUpSpeed, uint _ch2StartUpSpeed)
        {
            byte[] ch1StartUpSpeed = UintToByteArray(_ch1StartUpSpeed, 4);
            byte[] ch2StartUpSpeed = UintToByteArray(_ch2StartUpSpeed, 4);
            byte[] sendBuffer = new byte[13];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE2; //HighByte
            sendBuffer[m++] = 8; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = ch1StartUpSpeed[3];
            sendBuffer[m++] = ch1StartUpSpeed[2];
            sendBuffer[m++] = ch1StartUpSpeed[1];
            sendBuffer[m++] = ch1StartUpSpeed[0];
            sendBuffer[m++] = ch2StartUpSpeed[3];
            sendBuffer[m++] = ch2StartUpSpeed[2];
            sendBuffer[m++] = ch2StartUpSpeed[1];
            sendBuffer[m++] = ch2StartUpSpeed[0];

            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// 取得StartupSpeed
        /// </summary>
        public PL_Model Get_xsPL_StartupSpeed(byte slaveID, int tryTimes = 3)
        {
            PL_Model plModel = new PL_Model();
            // The read frame for address 0xE2, with no payload.
            byte[] sendBuffer = new byte[5];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x03; //read command
            sendBuffer[m++] = 0xE2; //HighByte
            sendBuffer[m++] = 0; //LowByte
            sendBuffer[m++] = 0;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                // A reply longer than 14 bytes leaves at least 8 payload bytes, 4 for each
                // channel.
                if (result.IsSuccess && result.Content.Length > 14)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    // Payload bytes 0 to 3 belong to channel 1 and bytes 4 to 7 to channel 2, each
                    // least significant first. The (uint) cast keeps values above int.MaxValue
                    // positive.
                    plModel.CH1StartupSpeed = (uint)(result_iResult[0] | result_iResult[1] << 8 | result_iResult[2] << 16 | result_iResult[3] << 24);
                    plModel.CH2StartupSpeed = (uint)(result_iResult[4] | result_iResult[5] << 8 | result_iResult[6] << 16 | result_iResult[7] << 24);
                    return plModel;
                }
                else
                    Thread.Sleep(500);
            }
            return null;
        }

        /// <summary>
        /// 設定HomingMode
        /// </summary>
        public bool Set_xsPL_HomingMode(byte slaveID, byte ch1HomingMode, byte ch2HomingMode)
        {
            // Address 0xE3 with count 2: one mode byte for each channel, channel 1 first.
            byte[] sendBuffer = new byte[7];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE3; //HighByte
            sendBuffer[m++] = 2; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = ch1HomingMode;
            sendBuffer[m++] = ch2HomingMode;

            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// 取HomingMode
        /// </summary>
        public PL_Model Get_xsPL_HomingMode(byte slaveID, int tryTimes = 3)
        {
            PL_Model plModel = new PL_Model();
            byte[] sendBuffer = new byte[5];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x03; //read command
            sendBuffer[m++] = 0xE3; //HighByte
            sendBuffer[m++] = 0; //LowByte
            sendBuffer[m++] = 0;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                // More than 8 bytes leaves at least two payload bytes, one mode for each channel.
                if (result.IsSuccess && result.Content.Length > 8)
                {
                    int n = 0;
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    // Byte 0 goes to channel 1 and byte 1 to channel 2, in the same order the
                    // write sends them.
                    plModel.CH1HomingMode = result_iResult[n++];
                    plModel.CH2HomingMode = result_iResult[n++];
                    return plModel;
                }
                else
                    Thread.Sleep(500);
            }
            return null;
        }

        /// <summary>
        /// 設定HomingSpeed
        /// </summary>
        public bool Set_xsPL_HomingSpeed(byte slaveID, byte[] ch1HomingSpeed, byte[] ch2HomingSpeed)
        {
            // Address 0xE4, with the same two-channel, 8-byte layout and byte order as
            // Set_xsPL_StartupSpeed.
            byte[] sendBuffer = new byte[13];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE4; //HighByte
            sendBuffer[m++] = 8; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = ch1HomingSpeed[3];
            sendBuffer[m++] = ch1HomingSpeed[2];
            sendBuffer[m++] = ch1HomingSpeed[1];
            sendBuffer[m++] = ch1HomingSpeed[0];
            sendBuffer[m++] = ch2HomingSpeed[3];
            sendBuffer[m++] = ch2HomingSpeed[2];
            sendBuffer[m++] = ch2HomingSpeed[1];
            sendBuffer[m++] = ch2HomingSpeed[0];

            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// Converts both channels with UintToByteArray and sends the address 0xE4 frame; a value
        /// that converts to more than four bytes throws before any send.
        /// </summary>
        public bool Set_xsPL_HomingSpeed(byte slaveID, uint _ch1HomingSpeed, uint _ch2HomingSpeed)
        {
            byte[] ch1HomingSpeed = UintToByteArray(_ch1HomingSpeed, 4);
            byte[] ch2HomingSpeed = UintToByteArray(_ch2HomingSpeed, 4);
            byte[] sendBuffer = new byte[13];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE4; //HighByte
            sendBuffer[m++] = 8; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = ch1HomingSpeed[3];
            sendBuffer[m++] = ch1HomingSpeed[2];
            sendBuffer[m++] = ch1HomingSpeed[1];
            sendBuffer[m++] = ch1HomingSpeed[0];
            sendBuffer[m++] = ch2HomingSpeed[3];
            sendBuffer[m++] = ch2HomingSpeed[2];
            sendBuffer[m++] = ch2HomingSpeed[1];
            sendBuffer[m++] = ch2HomingSpeed[0];

            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// 取得HomingSpeed
        /// </summary>
        public PL_Model Get_xsPL_HomingSpeed(byte slaveID, int tryTimes = 3)
        {
            PL_Model plModel = new PL_Model();
            byte[] sendBuffer = new byte[5];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x03; //read command
            sendBuffer[m++] = 0xE4; //HighByte
            sendBuffer[m++] = 0; //LowByte
            sendBuffer[m++] = 0;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                // More than 14 bytes guarantees the eight payload bytes indexed below.
                if (result.IsSuccess && result.Content.Length > 14)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    // Decoded like the startup speeds: bytes 0 to 3 for channel 1 and bytes 4 to 7
                    // for channel 2, each least significant first.
                    plModel.CH1HomingSpeed = (uint)(result_iResult[0] | result_iResult[1] << 8 | result_iResult[2] << 16 | result_iResult[3] << 24);
                    plModel.CH2HomingSpeed = (uint)(result_iResult[4] | result_iResult[5] << 8 | result_iResult[6] << 16 | result_iResult[7] << 24);
                    return plModel;
                }
                else
                    Thread.Sleep(500);
            }
            return null;
        }

        /// <summary>
        /// 設定HomingApprochSpeed
        /// </summary>
        public bool Set_xsPL_HomingApprochSpeed(byte slaveID, byte[] ch1HomingApprochSpeed, byte[] ch2HomingApprochSpeed)
        {
            // Address 0xE5, with the same two-channel, 8-byte layout and byte order as
            // Set_xsPL_StartupSpeed.
            byte[] sendBuffer = new byte[13];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE5; //HighByte
            sendBuffer[m++] = 8; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = ch1HomingApprochSpeed[3];
            sendBuffer[m++] = ch1HomingApprochSpeed[2];
            sendBuffer[m++] = ch1HomingApprochSpeed[1];
            sendBuffer[m++] = ch1HomingApprochSpeed[0];
            sendBuffer[m++] = ch2HomingApprochSpeed[3];
            sendBuffer[m++] = ch2HomingApprochSpeed[2];
            sendBuffer[m++] = ch2HomingApprochSpeed[1];
            sendBuffer[m++] = ch2HomingApprochSpeed[0];

            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// Converts both channels with UintToByteArray and sends the address 0xE5 frame built the
        /// same way as the byte[] overload.
        /// </summary>
        public bool Set_xsPL_HomingApprochSpeed(byte slaveID, uint _ch1HomingApprochSpeed, uint _ch2HomingApprochSpeed)
        {
            byte[] ch1HomingApprochSpeed = UintToByteArray(_ch1HomingApprochSpeed, 4);
            byte[] ch2HomingApprochSpeed = UintToByteArray(_ch2HomingApprochSpeed, 4);
            byte[] sendBuffer = new byte[13];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE5; //HighByte
            sendBuffer[m++] = 8; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = ch1HomingApprochSpeed[3];
            sendBuffer[m++] = ch1HomingApprochSpeed[2];
            sendBuffer[m++] = ch1HomingApprochSpeed[1];
            sendBuffer[m++] = ch1HomingApprochSpeed[0];
            sendBuffer[m++] = ch2HomingApprochSpeed[3];
            sendBuffer[m++] = ch2HomingApprochSpeed[2];
            sendBuffer[m++] = ch2HomingApprochSpeed[1];
            sendBuffer[m++] = ch2HomingApprochSpeed[0];

            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// 取得HomingApprochSpeed
        /// </summary>
        public PL_Model Get_xsPL_HomingApprochSpeed(byte slaveID, int tryTimes = 3)
        {
            PL_Model plModel = new PL_Model();
            byte[] sendBuffer = new byte[5];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x03; //read command
            sendBuffer[m++] = 0xE5; //HighByte
            sendBuffer[m++] = 0; //LowByte
            sendBuffer[m++] = 0;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                // More than 14 bytes guarantees the eight payload bytes indexed below.
                if (result.IsSuccess && result.Content.Length > 14)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    // Channel 1 comes from payload bytes 0 to 3 and channel 2 from bytes 4 to 7,
                    // each least significant first.
                    plModel.CH1HomingApprochSpeed = (uint)(result_iResult[0] | result_iResult[1] << 8 | result_iResult[2] << 16 | result_iResult[3] << 24);
                    plModel.CH2HomingApprochSpeed = (uint)(result_iResult[4] | result_iResult[5] << 8 | result_iResult[6] << 16 | result_iResult[7] << 24);
                    return plModel;
                }
                else
                    Thread.Sleep(500);
            }
            return null;
        }

        /// <summary>
        /// 設定輸入邏輯
        /// </summary>
        public bool Set_xsPL_InputLogic(byte slaveID, byte ch1InputLogic, byte ch2InputLogic)
        {
            // Address 0xE6 with count 2: one logic byte for each channel, channel 1 first.
            byte[] sendBuffer = new byte[7];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE6; //HighByte
            sendBuffer[m++] = 2; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = ch1InputLogic;
            sendBuffer[m++] = ch2InputLogic;

            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// 取得輸入邏輯
        /// </summary>
        public PL_Model Get_xsPL_InputLogic(byte slaveID, int tryTimes = 3)
        {
            PL_Model plModel = new PL_Model();
            byte[] sendBuffer = new byte[5];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x03; //read command
            sendBuffer[m++] = 0xE6; //HighByte
            sendBuffer[m++] = 0; //LowByte
            sendBuffer[m++] = 0;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                // More than 8 bytes leaves at least the two payload bytes read below.
                if (result.IsSuccess && result.Content.Length > 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    // Byte 0 goes to channel 1 and byte 1 to channel 2.
                    plModel.CH1InputLogic = result_iResult[0];
                    plModel.CH2InputLogic = result_iResult[1];
                    return plModel;
                }
                else
                    Thread.Sleep(500);
            }
            return null;
        }

        /// <summary>
        /// 設定Scaling
        /// </summary>
        public bool Set_xsPL_Scaling(byte slaveID, byte[] ch1Scaling, byte[] ch2Scaling)
        {
            // Address 0xE7, with the same two-channel, 8-byte layout and byte order as
            // Set_xsPL_StartupSpeed.
            byte[] sendBuffer = new byte[13];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE7; //HighByte
            sendBuffer[m++] = 8; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = ch1Scaling[3];
            sendBuffer[m++] = ch1Scaling[2];
            sendBuffer[m++] = ch1Scaling[1];
            sendBuffer[m++] = ch1Scaling[0];
            sendBuffer[m++] = ch2Scaling[3];
            sendBuffer[m++] = ch2Scaling[2];
            sendBuffer[m++] = ch2Scaling[1];
            sendBuffer[m++] = ch2Scaling[0];

            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// Converts both channels with UintToByteArray and sends the address 0xE7 frame built the
        /// same way as the byte[] overload.
        /// </summary>
        public bool Set_xsPL_Scaling(byte slaveID, uint _ch1Scaling, uint _ch2Scaling)
        {
            byte[] ch1Scaling = UintToByteArray(_ch1Scaling, 4);
            byte[] ch2Scaling = UintToByteArray(_ch2Scaling, 4);
            byte[] sendBuffer = new byte[13];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x10; //write command
            sendBuffer[m++] = 0xE7; //HighByte
            sendBuffer[m++] = 8; //LowByte
            sendBuffer[m++] = 0;
            sendBuffer[m++] = ch1Scaling[3];
            sendBuffer[m++] = ch1Scaling[2];
            sendBuffer[m++] = ch1Scaling[1];
            sendBuffer[m++] = ch1Scaling[0];
            sendBuffer[m++] = ch2Scaling[3];
            sendBuffer[m++] = ch2Scaling[2];
            sendBuffer[m++] = ch2Scaling[1];
            sendBuffer[m++] = ch2Scaling[0];
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                if (result.IsSuccess && result.Content.Length >= 8)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    if (result_iResult[0] == 0x81)
                        return true;
                    else
                        Thread.Sleep(500);
                }
                else
                    Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// 取得Scaling
        /// </summary>
        public PL_Model Get_xsPL_Scaling(byte slaveID, int tryTimes = 3)
        {
            PL_Model plModel = new PL_Model();
            byte[] sendBuffer = new byte[5];
            int m = 0;
            sendBuffer[m++] = slaveID;
            sendBuffer[m++] = 0x03; //read command
            sendBuffer[m++] = 0xE7; //HighByte
            sendBuffer[m++] = 0; //LowByte
            sendBuffer[m++] = 0;
            for (int i = 0; i < Math.Max(tryTimes, 1); i++)
            {
                OperateResult<byte[]> result = m_Modbus.FentavexDefine2(sendBuffer);
                // More than 14 bytes guarantees the eight payload bytes indexed below.
                if (result.IsSuccess && result.Content.Length > 14)
                {
                    byte[] result_iResult = result.Content.RemoveBegin(5).RemoveLast(2);
                    // Channel 1 comes from payload bytes 0 to 3 and channel 2 from bytes 4 to 7,
                    // each least significant first.
                    plModel.CH1Scaling = (uint)(result_iResult[0] | result_iResult[1] << 8 | result_iResult[2] << 16 | result_iResult[3] << 24);
                    plModel.CH2Scaling = (uint)(result_iResult[4] | result_iResult[5] << 8 | result_iResult[6] << 16 | result_iResult[7] << 24);
                    return plModel;
                }
                else
                    Thread.Sleep(500);
            }
            return null;
        }

        /// <summary>
        /// Writes the value big-endian into a zero-filled array of the given length. It counts the
        /// bytes the value needs as ceil(log(value + 1) / log(256)) and fills them from the last
        /// index backwards. For 1000 that count is ceil(1.246) = 2, giving {00, 00, 03, E8}. A
        /// value of 0 needs no bytes, so the array stays all zero. A count greater than length
        /// throws ArgumentException.
        /// </summary>
        private byte[] UintToByteArray(uint value, uint length)
        {
            byte[] value_bytes = new byte[length];
            // Adding 1 makes 0 need zero bytes and makes 255 need exactly one, since log(256) /
            // log(256) is 1.
            var byte_econded = (int)System.Math.Ceiling(System.Math.Log(value + 1.0) / System.Math.Log(0x100));
            if (byte_econded > length)
                throw new System.ArgumentException("Specified length is too short to represent the value.");

            // When i is 0, the lowest byte lands at the last index, so index 0 ends up most
            // significant; the senders above emit index 3 first.
            for (var i = 0; i < byte_econded; i++)
                value_bytes[length - 1 - i] = (byte)(value >> (8 * i));

            return value_bytes;
        }

        #region 以欄位回傳的讀寫 (讀取失敗 = null)
        /// <summary>
        /// Each Set wrapper calls .Value, so a null argument throws InvalidOperationException
        /// before any frame is sent.
        /// </summary>
        public bool SetPL_PulseMode(byte slaveID, byte? mode) => Set_xsPL_PulseMode(slaveID, mode.Value);
        /// <summary>
        /// Null-conditional access turns a failed read, which returns a null model, into a null
        /// result.
        /// </summary>
        public byte? GetPL_PulseMode(byte slaveID, int tryTimes = 3) => Get_xsPL_PulseMode(slaveID, tryTimes)?.PulseMode;
        /// <summary>
        /// The int brake time is cast to uint and passed to the uint overload, which converts it
        /// with UintToByteArray.
        /// </summary>
        public bool SetPL_BrakeTime(byte slaveID, int? brakeTime) => Set_xsPL_BrakeTime(slaveID, (uint)brakeTime.Value);
        public int? GetPL_BrakeTime(byte slaveID, int tryTimes = 3) => Get_xsPL_BrakeTime(slaveID, tryTimes)?.BrakeTime;
        public bool SetPL_StartupSpeed(byte slaveID, int? ch1, int? ch2) => Set_xsPL_StartupSpeed(slaveID, (uint)ch1.Value, (uint)ch2.Value);
        /// <summary>
        /// Tuple element CH0 carries the model's CH1StartupSpeed and CH1 carries CH2StartupSpeed,
        /// both cast from uint to int; a failed read gives (null, null).
        /// </summary>
        public (int? CH0, int? CH1) GetPL_StartupSpeed(byte slaveID, int tryTimes = 3) { var m = Get_xsPL_StartupSpeed(slaveID, tryTimes); return m == null ? (null, null) : ((int)m.CH1StartupSpeed, (int)m.CH2StartupSpeed); }
        public bool SetPL_HomingMode(byte slaveID, byte? ch1, byte? ch2) => Set_xsPL_HomingMode(slaveID, ch1.Value, ch2.Value);
        /// <summary>
        /// CH0 receives CH1HomingMode and CH1 receives CH2HomingMode; a failed read gives (null,
        /// null).
        /// </summary>
        public (byte? CH0, byte? CH1) GetPL_HomingMode(byte slaveID, int tryTimes = 3) { var m = Get_xsPL_HomingMode(slaveID, tryTimes); return m == null ? (null, null) : (m.CH1HomingMode, m.CH2HomingMode); }
        public bool SetPL_HomingSpeed(byte slaveID, int? ch1, int? ch2) => Set_xsPL_HomingSpeed(slaveID, (uint)ch1.Value, (uint)ch2.Value);
        /// <summary>
        /// Same channel mapping and uint-to-int cast as GetPL_StartupSpeed.
        /// </summary>
        public (int? CH0, int? CH1) GetPL_HomingSpeed(byte slaveID, int tryTimes = 3) { var m = Get_xsPL_HomingSpeed(slaveID, tryTimes); return m == null ? (null, null) : ((int)m.CH1HomingSpeed, (int)m.CH2HomingSpeed); }
        public bool SetPL_HomingApprochSpeed(byte slaveID, int? ch1, int? ch2) => Set_xsPL_HomingApprochSpeed(slaveID, (uint)ch1.Value, (uint)ch2.Value);
        /// <summary>
        /// Same channel mapping and uint-to-int cast as GetPL_StartupSpeed.
        /// </summary>
        public (int? CH0, int? CH1) GetPL_HomingApprochSpeed(byte slaveID, int tryTimes = 3) { var m = Get_xsPL_HomingApprochSpeed(slaveID, tryTimes); return m == null ? (null, null) : ((int)m.CH1HomingApprochSpeed, (int)m.CH2HomingApprochSpeed); }
        public bool SetPL_InputLogic(byte slaveID, byte? ch1, byte? ch2) => Set_xsPL_InputLogic(slaveID, ch1.Value, ch2.Value);
        /// <summary>
        /// CH0 receives CH1InputLogic and CH1 receives CH2InputLogic; a failed read gives (null,
        /// null).
        /// </summary>
        public (byte? CH0, byte? CH1) GetPL_InputLogic(byte slaveID, int tryTimes = 3) { var m = Get_xsPL_InputLogic(slaveID, tryTimes); return m == null ? (null, null) : (m.CH1InputLogic, m.CH2InputLogic); }
        public bool SetPL_Scaling(byte slaveID, int? ch1, int? ch2) => Set_xsPL_Scaling(slaveID, (uint)ch1.Value, (uint)ch2.Value);
        /// <summary>
        /// Same channel mapping and uint-to-int cast as GetPL_StartupSpeed.
        /// </summary>
        public (int? CH0, int? CH1) GetPL_Scaling(byte slaveID, int tryTimes = 3) { var m = Get_xsPL_Scaling(slaveID, tryTimes); return m == null ? (null, null) : ((int)m.CH1Scaling, (int)m.CH2Scaling); }
        #endregion
    }
}
