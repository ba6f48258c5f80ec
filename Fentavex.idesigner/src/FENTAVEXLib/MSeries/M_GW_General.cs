/*
 * Drives a gateway, and the modules reached through it, by building Modbus TCP frames by hand and
 * passing each one to the single ModbusRTUCtx in m_Modbus, which is the only instance state. Most
 * public methods own one register. They encode a request, retry it, and turn the reply into
 * display text such as "9600" or "Slave", or into a bool. The ReadRegisters and WriteRegisters
 * overrides near the end give the base-class helpers a generic path addressed by unit id, and the
 * module and IAP commands build on that path. The channel-indexed RS485 wrappers choose one of
 * four per-channel methods by index 0–3 and convert between that text and register codes through
 * static tables.
 */
using Fentavex.idesigner.Models.Modules;
using HslCommunication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace Fentavex.idesigner.FENTAVEXLib.MSeries
{
    /// <summary>
    /// Each method builds a complete Modbus TCP frame for unit 0xFA and sends it through
    /// m_Modbus.QuaberelDefineTCP_GW_TO_MS. SetFlash_TCP and SetNetwork_TCP go through TcpWrite instead.
    /// The register map used here is as follows. The network block has MAC at 0x2000, IP at 0x2004,
    /// mask at 0x200C and gateway at 0x2014. Per-channel serial settings sit at 0x2038 + 4 ×
    /// (channel − 1) for baud rate, with data bits, parity and stop bits at +1, +2 and +3. Channel
    /// target IPs are at 0x2204 + 2 × (channel − 1), ID ranges at 0x220D + (channel − 1), and
    /// mode/timeout at 0x2211 + (channel − 1). Identity is at 0x8000–0x8007 and the update
    /// registers at 0xFA5A–0xFA64. Failures come back as an empty string, two empty strings or
    /// false rather than an exception; the address setters are the exception, since they throw on
    /// unparsable text. Retries block the calling thread with Thread.Sleep.
    /// </summary>
    public class M_GW_General : IMGeneral
    {
        /// <summary>
        /// The delay in milliseconds between retry attempts. GatewayUpdateStep4 and
        /// GatewayUpdateStep5 also use it as the low byte of their register address (100 = 0x64),
        /// so it is more than a delay.
        /// </summary>
        protected const int Timeout = 100;
        /// <summary>
        /// Assigned only in the constructor. Every request in the class goes through this one
        /// context, including the base-class helpers, which reach it through the ReadRegisters and
        /// WriteRegisters overrides. The class adds no locking around it.
        /// </summary>
        ModbusRTUCtx m_Modbus = null;
        /// <summary>
        /// The context is not checked here. Every method calls through m_Modbus, so a null context
        /// fails at the first call with NullReferenceException.
        /// </summary>
        public M_GW_General( ModbusRTUCtx modbus)
        {
            m_Modbus = modbus;
        }

        /// <summary>
        /// Reads the 8-register block at 0x2004 and decodes only its first two registers as the
        /// four IPv4 octets.
        /// </summary>
        public string GetIPAddress(int tryTimes = 3)
        {
            // Twelve bytes is six bytes up to and including the MBAP length field, plus the six
            // bytes that field counts. Every read request built in this class has this size.
            byte[] sendCommand = new byte[12];
            // Write cursor into sendCommand. Each assignment below post-increments it, so the
            // order of the statements is the byte order on the wire. Adding or removing one
            // assignment shifts every later byte of the frame.
            int tIndex = 0;

            // Modbus TCP request layout. Bytes 0–1 are the transaction id and bytes 2–3 the
            // protocol id 0. Bytes 4–5 give the length of what follows: 6 = unit id + function +
            // two-byte address + two-byte count. Byte 6 is unit id 0xFA, byte 7 is function 0x03
            // (read holding registers), bytes 8–9 hold start register 0x2004 and bytes 10–11 the
            // register count.
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            sendCommand[tIndex++] = 0x04;
            sendCommand[tIndex++] = 0x00;
            // With eight registers requested, a complete reply is 9 + 16 = 25 bytes: nine bytes of
            // header, function code and byte count, then sixteen data bytes.
            sendCommand[tIndex++] = 0x08;

            // Starts as an empty result and is replaced on the first pass. The loop bound is
            // Math.Max(tryTimes, 1), so a tryTimes of 0 or a negative value still sends exactly
            // one request.
            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Makes up to three attempts. The Sleep in the iterator runs after every failed
            // attempt, including the last, so a total failure costs three requests plus 300 ms
            // before the empty string comes back.
            for (int i = 0; i < Math.Max(tryTimes, 1); System.Threading.Thread.Sleep(Timeout), i++)
            {
                // The same unchanged byte array is sent on every attempt, transaction id included.
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                // A failed exchange falls through to the Sleep in the loop header and then to the
                // next attempt. Content is examined only after IsSuccess is true.
                if (tempResult.IsSuccess)
                {
                    // A Modbus exception reply is exactly 9 bytes: the 7-byte header, the function
                    // code and the exception code. The > 9 test therefore accepts only replies
                    // that carry register data.
                    if (tempResult.Content.Length > 9)
                    {
                        // Output cursor into dataBuf. It advances twice per register, so the four
                        // octets fill indexes 0 to 3 in order.
                        int tempDataBufIndex = 0;
                        // Four octets come from the first two registers of the reply. The
                        // remaining six requested registers are never read.
                        byte[] dataBuf = new byte[4];
                        // RemoveBegin(9) drops the 7-byte MBAP header, the function code and the
                        // byte count, so index 0 is the first byte of the first register.
                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        // Each register carries its two octets low octet first, so every byte pair
                        // is swapped back. Example: data bytes A8 C0 0A 01 decode as 192.168.1.10.
                        for (int j = 0; j < 4; j += 2)
                        {
                            // With j = 0 this takes data bytes 1 then 0, and with j = 2 bytes 3
                            // then 2, so dataBuf ends as {b1, b0, b3, b2}.
                            dataBuf[tempDataBufIndex++] = tResult[j + 1];
                            dataBuf[tempDataBufIndex++] = tResult[j];
                        }
                        // string.Join formats each byte in decimal with no padding, so an octet of
                        // 5 appears as "5" and never as "005". The result always has exactly three
                        // dots.
                        return string.Join(".", dataBuf);
                    }
                }
            }

            // An empty string, never null, means no attempt produced a reply longer than 9 bytes.
            return string.Empty;
        }

        /// <summary>
        /// Reads the 8-register block at 0x200C and decodes its first two registers like
        /// GetIPAddress.
        /// </summary>
        public string GetMask(int tryTimes = 3)
        {
            // Same 12-byte FC03 request layout as GetIPAddress. Only the start register differs.
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // Low address byte 0x0C makes the start register 0x200C, eight registers after the IP
            // block at 0x2004.
            sendCommand[tIndex++] = 0x0C;
            sendCommand[tIndex++] = 0x00;
            // Eight registers are requested again, although the decoding below uses only the first
            // two.
            sendCommand[tIndex++] = 0x08;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Retries work as in GetIPAddress. A sleep of Timeout milliseconds follows every pass
            // that does not return, including the last one.
            for (int i = 0; i < Math.Max(tryTimes, 1); System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    // Rejects a 9-byte exception reply before RemoveBegin runs. Anything longer is
                    // decoded.
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        byte[] dataBuf = new byte[4];
                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        for (int j = 0; j < 4; j += 2)
                        {
                            dataBuf[tempDataBufIndex++] = tResult[j + 1];
                            dataBuf[tempDataBufIndex++] = tResult[j];
                        }

                        return string.Join(".", dataBuf);
                    }
                }

            }

            // Failure is reported only through this empty string. A missing reply throws no
            // exception.
            return string.Empty;
        }

        /// <summary>
        /// Reads the 8-register block at 0x2014 and decodes its first two registers like
        /// GetIPAddress.
        /// </summary>
        public string GetGateway(int tryTimes = 3)
        {
            // Same request as GetMask, with start register 0x2014.
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x14 makes the start register 0x2014, the third 8-register block after 0x2004 and
            // 0x200C.
            sendCommand[tIndex++] = 0x14;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x08;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Makes up to tryTimes attempts, at least one. Each attempt that does not return is
            // followed by a pause of Timeout milliseconds.
            for (int i = 0; i < Math.Max(tryTimes, 1); System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        byte[] dataBuf = new byte[4];
                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        for (int j = 0; j < 4; j += 2)
                        {
                            dataBuf[tempDataBufIndex++] = tResult[j + 1];
                            dataBuf[tempDataBufIndex++] = tResult[j];
                        }

                        return string.Join(".", dataBuf);
                    }
                }

            }

            // Reached only after every attempt failed or came back with 9 bytes or fewer.
            return string.Empty;
        }

        /// <summary>
        /// Reads four registers from 0x2000 and decodes only the first three, which hold the six
        /// MAC bytes.
        /// </summary>
        public string GetMAC(int tryTimes = 3)
        {
            // Same 12-byte read frame, with start register 0x2000 and a count of 4.
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            // Four registers give eight data bytes, two more than a MAC needs. The last register
            // is requested but ignored.
            sendCommand[tIndex++] = 0x04;

            // Overwritten by the first request, like the result in the other retry loops.
            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Honours tryTimes, unlike the RS485 channel getters, which always make three
            // attempts.
            for (int i = 0; i < Math.Max(tryTimes, 1); System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        // Sized for six bytes, so the loop below stops after three registers.
                        byte[] dataBuf = new byte[6];
                        byte[] tResult = tempResult.Content.RemoveBegin(9);

                        // j takes the values 0, 2 and 4, which covers data bytes 0 to 5.
                        for (int j = 0; j < 6; j += 2)
                        {
                            // The same low-byte-first register layout as the IP getters. Example:
                            // data bytes 11 00 33 22 55 44 give "00:11:22:33:44:55".
                            dataBuf[tempDataBufIndex++] = tResult[j + 1];
                            dataBuf[tempDataBufIndex++] = tResult[j];
                        }
                        // X2 gives two uppercase hex digits per byte, so the result is always 17
                        // characters with colons.
                        return string.Join(":", Array.ConvertAll(dataBuf, b => b.ToString("X2")));
                    }
                }
            }

            // Returned when no attempt produced a reply longer than 9 bytes.
            return string.Empty;
        }
        /// <summary>
        /// Reads register 0x2211, the same register GetRS485Channel1Timeout reads. Returns the
        /// empty string only when all three attempts fail or come back too short.
        /// </summary>
        public string GetRS485Channel1Mode()
        {
            // Reads one register, so a complete reply is 9 + 2 = 11 bytes.
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            sendCommand[tIndex++] = 0x11;
            sendCommand[tIndex++] = 0x00;
            // A count of 1 is enough because mode and timeout live together in this single
            // register.
            sendCommand[tIndex++] = 0x01;

            // This getter takes no tryTimes parameter and always allows three attempts, unlike
            // GetIPAddress and its siblings.
            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            // Unlike the address getters, this loop sleeps only when the request fails or the
            // reply is too short. A usable reply always returns a value on the first pass.
            for (int i = 0; i < 3; i++)
            {
                // Each pass sends the same frame. A pass that returns ends the loop early.
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    // Read cursor into the data bytes. It advances once per byte.
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    // The first data byte is the high byte of the register. Data bytes C2 50 give
                    // 0xC250 after the OR on the next line.
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // Only bit 15 decides the mode, so 0xC250 reads as slave and 0x4250 as master.
                    // The mask leaves only 0x0000 or 0x8000, so the first reply longer than 9
                    // bytes always returns one of the two strings.
                    result = (ushort)(result & 0x8000);
                    if (result == 0x0000)
                    {
                        return "Master";
                    }
                    else if (result == 0x8000)
                    {
                        return "Slave";
                    }
                }
                else
                {
                    // The pause is here rather than in the loop header. Three failures still cost
                    // three requests and 300 ms in total, the same as the loops that sleep in the
                    // header.
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            // Reached only when none of the three attempts produced a reply longer than 9 bytes.
            return string.Empty;
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1Mode, on register 0x2212, which GetRS485Channel2Timeout
        /// also reads.
        /// </summary>
        public string GetRS485Channel2Mode()
        {
            // Same frame as GetRS485Channel1Mode except for the start register.
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x12 selects 0x2212, channel 2's mode/timeout register, one register after channel
            // 1's.
            sendCommand[tIndex++] = 0x12;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            // Makes three fixed attempts. A 100 ms pause follows only a failed or too-short reply.
            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    // Assembled high byte first, as for channel 1. Data bytes 42 50 give 0x4250.
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // Keeps only bit 15. 0x4250 masks to 0x0000 and returns "Master".
                    result = (ushort)(result & 0x8000);
                    if (result == 0x0000)
                    {
                        return "Master";
                    }
                    else if (result == 0x8000)
                    {
                        return "Slave";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            // Empty only after three failed or too-short replies.
            return string.Empty;
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1Mode, on register 0x2213, which GetRS485Channel3Timeout
        /// also reads.
        /// </summary>
        public string GetRS485Channel3Mode()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x13 selects 0x2213, channel 3's combined mode/timeout register.
            sendCommand[tIndex++] = 0x13;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            // Three fixed attempts, with no tryTimes parameter.
            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // Bit 15 alone decides the mode. Any register value of 0x8000 or above reads
                    // as "Slave", and anything below it reads as "Master".
                    result = (ushort)(result & 0x8000);
                    if (result == 0x0000)
                    {
                        return "Master";
                    }
                    else if (result == 0x8000)
                    {
                        return "Slave";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1Mode, on register 0x2214, which GetRS485Channel4Timeout
        /// also reads.
        /// </summary>
        public string GetRS485Channel4Mode()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x14 selects 0x2214, the last of the four mode/timeout registers 0x2211–0x2214.
            sendCommand[tIndex++] = 0x14;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            // Three attempts. A usable reply always returns on the pass that received it.
            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // Any register value with bit 15 clear, including 0x0000, reads as "Master".
                    result = (ushort)(result & 0x8000);
                    if (result == 0x0000)
                    {
                        return "Master";
                    }
                    else if (result == 0x8000)
                    {
                        return "Slave";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            // Empty string on total failure. GetRS485ModeAndTimeout turns it into a null mode.
            return string.Empty;
        }

        /// <summary>
        /// Reads register 0x2211, shared with GetRS485Channel1Mode. The value returned is decimal
        /// text decoded from BCD, so the largest value this can produce is 999.
        /// </summary>
        public string GetRS485Channel1Timeout()
        {
            // Reads the same register as GetRS485Channel1Mode but keeps the low twelve bits
            // instead of bit 15.
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            sendCommand[tIndex++] = 0x11;
            sendCommand[tIndex++] = 0x00;
            // A count of 1 is enough because one register carries both the mode flags and the
            // timeout.
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Here the Sleep sits in the loop header, so it runs after every pass that does not
            // return, including the last. A total failure therefore costs 300 ms on top of the
            // three requests.
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        ushort result;
                        byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                        // The first data byte is the high byte, so data bytes 40 05 give 0x4005.
                        result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                        result |= dataBuf[tempDataBufIndex++];
                        // Clears the mode flags in bits 12–15 and keeps the three BCD timeout
                        // digits. For example, 0xC250 becomes 0x250, which BCDToInt turns into
                        // 250.
                        result = (ushort)(result & 0x0FFF);
                        // Continuing the example, 0x4005 masks to 0x005, BCDToInt gives 5, and the
                        // method returns "5" with no padding. A register holding 0x4000 returns
                        // "0".
                        return BCDToInt(result).ToString();
                    }
                }

            }
            // Empty after three failed or short replies. GetRS485ModeAndTimeout treats this as a
            // null timeout.
            return string.Empty;
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1Timeout, on register 0x2212, shared with the channel 2
        /// mode.
        /// </summary>
        public string GetRS485Channel2Timeout()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x12 selects register 0x2212, which GetRS485Channel2Mode also reads. Reading the
            // mode and the timeout of channel 2 therefore fetches the same value twice.
            sendCommand[tIndex++] = 0x12;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        ushort result;
                        byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                        result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                        result |= dataBuf[tempDataBufIndex++];
                        // Drops bits 12–15, where the setters place the mode flags 0x4000 or
                        // 0xC000.
                        result = (ushort)(result & 0x0FFF);
                        // Example: 0x4100 masks to 0x100, and BCDToInt turns that into 100.
                        return BCDToInt(result).ToString();
                    }
                }

            }
            return string.Empty;
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1Timeout, on register 0x2213, shared with the channel 3
        /// mode.
        /// </summary>
        public string GetRS485Channel3Timeout()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x13 selects register 0x2213.
            sendCommand[tIndex++] = 0x13;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        ushort result;
                        byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                        result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                        result |= dataBuf[tempDataBufIndex++];
                        // Example: 0xC999 masks to 0x999, which decodes to 999, the largest
                        // timeout the setters encode without loss.
                        result = (ushort)(result & 0x0FFF);
                        return BCDToInt(result).ToString();
                    }
                }

            }
            return string.Empty;
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1Timeout, on register 0x2214, shared with the channel 4
        /// mode.
        /// </summary>
        public string GetRS485Channel4Timeout()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x14 selects register 0x2214.
            sendCommand[tIndex++] = 0x14;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        ushort result;
                        byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                        result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                        result |= dataBuf[tempDataBufIndex++];
                        // Bits 12–15 never reach BCDToInt, so changing only the mode does not
                        // change the decoded timeout.
                        result = (ushort)(result & 0x0FFF);
                        // Example: 0x4030 masks to 0x030, which decodes to 30.
                        return BCDToInt(result).ToString();
                    }
                }

            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the baud-rate code from register 0x2038, the first of channel 1's four serial
        /// registers, 0x2038–0x203B.
        /// </summary>
        public string GetRS485Channel1BaudRate()
        {
            // One-register FC03 read at 0x2038.
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            sendCommand[tIndex++] = 0x38;
            sendCommand[tIndex++] = 0x00;
            // A count of 1 is enough because each serial parameter has a register of its own.
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            // The Sleep is only in the else branch, so an unrecognised code is retried immediately
            // rather than after 100 ms.
            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    // The setters always write a high byte of 0. A value written by
                    // SetRS485Channel1BaudRate therefore reads back as 0x0001 to 0x000C, for
                    // example bytes 00 04 for "9600".
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // Codes 0x01–0x0C mirror the table in SetRS485Channel1BaudRate. A code outside
                    // the table falls through without sleeping and the request is sent again at
                    // once, so three unknown codes end in an empty string.
                    switch (result)
                    {
                        case 0x01:
                            return "1200";
                        case 0x02:
                            return "2400";
                        case 0x03:
                            return "4800";
                        case 0x04:
                            return "9600";
                        case 0x05:
                            return "14400";
                        case 0x06:
                            return "19200";
                        case 0x07:
                            return "38400";
                        case 0x08:
                            return "57600";
                        case 0x09:
                            return "115200";
                        case 0x0A:
                            return "230400";
                        case 0x0B:
                            return "1228800";
                        case 0x0C:
                            return "1572000";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            // Empty after three failed, short or unrecognised replies. Code 0, which the setter
            // sends for text outside its table, also ends here, because no case matches it.
            return string.Empty;
        }

        /// <summary>
        /// Same table as GetRS485Channel1BaudRate, on register 0x203C, the first of channel 2's
        /// serial registers.
        /// </summary>
        public string GetRS485Channel2BaudRate()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x3C selects 0x203C, which is 0x2038 + 4, channel 2's baud-rate register.
            sendCommand[tIndex++] = 0x3C;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Three fixed attempts. A code outside the table is retried without a pause.
            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    // Assembled high byte first, as in the channel 1 getter.
                    result |= dataBuf[tempDataBufIndex++];
                    // SetRS485Channel2BaudRate writes "19200" as code 0x06, and this switch reads
                    // 0x06 back as "19200".
                    switch (result)
                    {
                        case 0x01:
                            return "1200";
                        case 0x02:
                            return "2400";
                        case 0x03:
                            return "4800";
                        case 0x04:
                            return "9600";
                        case 0x05:
                            return "14400";
                        case 0x06:
                            return "19200";
                        case 0x07:
                            return "38400";
                        case 0x08:
                            return "57600";
                        case 0x09:
                            return "115200";
                        case 0x0A:
                            return "230400";
                        case 0x0B:
                            return "1228800";
                        case 0x0C:
                            return "1572000";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same table as GetRS485Channel1BaudRate, on register 0x2040, the first of channel 3's
        /// serial registers.
        /// </summary>
        public string GetRS485Channel3BaudRate()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x40 selects 0x2040, which is 0x2038 + 8.
            sendCommand[tIndex++] = 0x40;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // These twelve codes, 0x01 to 0x0C, are repeated in all four getters. A new
                    // rate has to be added to each of them, to each setter's switch and to
                    // m_RS485BaudRates, or the text and the codes stop matching.
                    switch (result)
                    {
                        case 0x01:
                            return "1200";
                        case 0x02:
                            return "2400";
                        case 0x03:
                            return "4800";
                        case 0x04:
                            return "9600";
                        case 0x05:
                            return "14400";
                        case 0x06:
                            return "19200";
                        case 0x07:
                            return "38400";
                        case 0x08:
                            return "57600";
                        case 0x09:
                            return "115200";
                        case 0x0A:
                            return "230400";
                        case 0x0B:
                            return "1228800";
                        case 0x0C:
                            return "1572000";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same table as GetRS485Channel1BaudRate, on register 0x2044, the first of channel 4's
        /// serial registers.
        /// </summary>
        public string GetRS485Channel4BaudRate()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x44 selects 0x2044, which is 0x2038 + 12, the last channel's baud-rate register.
            sendCommand[tIndex++] = 0x44;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // A code above 0x0C falls out of the switch, and the loop sends the request
                    // again at once.
                    switch (result)
                    {
                        case 0x01:
                            return "1200";
                        case 0x02:
                            return "2400";
                        case 0x03:
                            return "4800";
                        case 0x04:
                            return "9600";
                        case 0x05:
                            return "14400";
                        case 0x06:
                            return "19200";
                        case 0x07:
                            return "38400";
                        case 0x08:
                            return "57600";
                        case 0x09:
                            return "115200";
                        case 0x0A:
                            return "230400";
                        case 0x0B:
                            return "1228800";
                        case 0x0C:
                            return "1572000";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the data-bits code from register 0x2039, one above channel 1's baud-rate register.
        /// </summary>
        public string GetRS485Channel1DataBits()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x39 selects 0x2039, channel 1's data-bits register.
            sendCommand[tIndex++] = 0x39;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Three fixed attempts, with a pause only after a failed or short reply.
            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // Code 0 is 8 data bits and code 1 is 7. Any other value falls through and is
                    // retried at once, without the 100 ms pause.
                    switch (result)
                    {
                        case 0x00:
                            return "8";
                        case 0x01:
                            return "7";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            // Returns the empty string after three failures, never a default of "8". The setter,
            // by contrast, sends code 0 for text it does not recognise.
            return string.Empty;
        }

        /// <summary>
        /// Same mapping as GetRS485Channel1DataBits, on register 0x203D.
        /// </summary>
        public string GetRS485Channel2DataBits()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x3D is 0x2039 + 4, channel 2's data-bits register.
            sendCommand[tIndex++] = 0x3D;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // Only 0x0000 and 0x0001 are recognised. These are the only two codes the
                    // data-bits setters ever write.
                    switch (result)
                    {
                        case 0x00:
                            return "8";
                        case 0x01:
                            return "7";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            // Empty after three failed, short or unrecognised replies.
            return string.Empty;
        }

        /// <summary>
        /// Same mapping as GetRS485Channel1DataBits, on register 0x2041.
        /// </summary>
        public string GetRS485Channel3DataBits()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x41 is 0x2039 + 8, channel 3's data-bits register.
            sendCommand[tIndex++] = 0x41;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // The setter writes high byte 0, so a channel 3 value stored as 00 01 reads
                    // back as "7".
                    switch (result)
                    {
                        case 0x00:
                            return "8";
                        case 0x01:
                            return "7";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same mapping as GetRS485Channel1DataBits, on register 0x2045.
        /// </summary>
        public string GetRS485Channel4DataBits()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x45 is 0x2039 + 12, channel 4's data-bits register.
            sendCommand[tIndex++] = 0x45;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // The full 16-bit value is compared, so a register holding 0x0100 matches
                    // neither case.
                    switch (result)
                    {
                        case 0x00:
                            return "8";
                        case 0x01:
                            return "7";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the parity code from register 0x203A.
        /// </summary>
        public string GetRS485Channel1Parity()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x3A selects 0x203A, the third of channel 1's serial registers.
            sendCommand[tIndex++] = 0x3A;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    // Assembled high byte first. The setter writes 0x00 and then the code, so
                    // "Odd" is stored as 00 02 and reads back as 0x0002.
                    result |= dataBuf[tempDataBufIndex++];
                    // Code 0 is None, 1 is Even and 2 is Odd. Any other value is retried
                    // immediately and ends in an empty string after three tries.
                    switch (result)
                    {
                        case 0x00:
                            return "None";
                        case 0x01:
                            return "Even";
                        case 0x02:
                            return "Odd";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            // Empty after three failed, short or unrecognised replies.
            return string.Empty;
        }
        /// <summary>
        /// Same mapping as GetRS485Channel1Parity, on register 0x203E.
        /// </summary>
        public string GetRS485Channel2Parity()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x3E is 0x203A + 4, channel 2's parity register.
            sendCommand[tIndex++] = 0x3E;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // The strings returned here are the entries of m_RS485Parities, so
                    // GetRS485Parity can turn them back into codes 0 to 2.
                    switch (result)
                    {
                        case 0x00:
                            return "None";
                        case 0x01:
                            return "Even";
                        case 0x02:
                            return "Odd";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same mapping as GetRS485Channel1Parity, on register 0x2042.
        /// </summary>
        public string GetRS485Channel3Parity()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x42 is 0x203A + 8, channel 3's parity register.
            sendCommand[tIndex++] = 0x42;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // A code above 2 falls out of the switch and is requested again at once, with
                    // no sleep.
                    switch (result)
                    {
                        case 0x00:
                            return "None";
                        case 0x01:
                            return "Even";
                        case 0x02:
                            return "Odd";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same mapping as GetRS485Channel1Parity, on register 0x2046.
        /// </summary>
        public string GetRS485Channel4Parity()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x46 is 0x203A + 12, channel 4's parity register.
            sendCommand[tIndex++] = 0x46;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // The returned text uses the exact case the setter's switch matches, so a
                    // value read here can be written straight back.
                    switch (result)
                    {
                        case 0x00:
                            return "None";
                        case 0x01:
                            return "Even";
                        case 0x02:
                            return "Odd";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the stop-bits code from register 0x203B, the last of channel 1's four serial
        /// registers.
        /// </summary>
        public string GetRS485Channel1StopBits()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x3B selects 0x203B, the fourth of channel 1's serial registers.
            sendCommand[tIndex++] = 0x3B;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    // Example: data bytes 00 01 give 0x0001, which maps to "2".
                    result |= dataBuf[tempDataBufIndex++];
                    // Code 0 is one stop bit and code 1 is two; any other value is retried without
                    // a pause.
                    switch (result)
                    {
                        case 0x00:
                            return "1";
                        case 0x01:
                            return "2";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            // Empty after three failed, short or unrecognised replies.
            return string.Empty;
        }

        /// <summary>
        /// Same mapping as GetRS485Channel1StopBits, on register 0x203F.
        /// </summary>
        public string GetRS485Channel2StopBits()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x3F is 0x203B + 4, channel 2's stop-bits register.
            sendCommand[tIndex++] = 0x3F;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // "1" and "2" are the entries of m_RS485StopBits at indexes 0 and 1, so the
                    // code survives the trip through GetRS485StopBits.
                    switch (result)
                    {
                        case 0x00:
                            return "1";
                        case 0x01:
                            return "2";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same mapping as GetRS485Channel1StopBits, on register 0x2043.
        /// </summary>
        public string GetRS485Channel3StopBits()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x43 is 0x203B + 8, channel 3's stop-bits register.
            sendCommand[tIndex++] = 0x43;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // An unknown value is sent for again at once rather than after 100 ms.
                    switch (result)
                    {
                        case 0x00:
                            return "1";
                        case 0x01:
                            return "2";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same mapping as GetRS485Channel1StopBits, on register 0x2047.
        /// </summary>
        public string GetRS485Channel4StopBits()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x20;
            // 0x47 is 0x203B + 12, the last of the sixteen serial registers 0x2038–0x2047.
            sendCommand[tIndex++] = 0x47;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    ushort result;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    result |= dataBuf[tempDataBufIndex++];
                    // Code 0 maps to "1" and code 1 to "2". Any other value ends in an empty
                    // string after three passes.
                    switch (result)
                    {
                        case 0x00:
                            return "1";
                        case 0x01:
                            return "2";
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads channel 1's target address from the two registers at 0x2204 and undoes the pair
        /// swap the same way GetIPAddress does.
        /// </summary>
        public string GetRS485Channel1IpAddress()
        {
            // Same request shape as GetIPAddress, but it asks for only two registers, exactly the
            // four octets.
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            sendCommand[tIndex++] = 0x04;
            sendCommand[tIndex++] = 0x00;
            // With a count of 2, a complete reply is 9 + 4 = 13 bytes.
            sendCommand[tIndex++] = 0x02;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Three fixed attempts, with a 100 ms pause after each attempt that does not return.
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        byte[] dataBuf = new byte[4];
                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        for (int j = 0; j < 4; j += 2)
                        {
                            // Example: data bytes 00 0A 64 01 become 0A 00 01 64, printed as
                            // 10.0.1.100.
                            dataBuf[tempDataBufIndex++] = tResult[j + 1];
                            dataBuf[tempDataBufIndex++] = tResult[j];
                        }

                        // This is the dotted form SetRS485Channel1IpAddress passes to
                        // IPAddress.Parse, so a value read here can be written back unchanged.
                        return string.Join(".", dataBuf);
                    }
                }

            }

            return string.Empty;
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1IpAddress, on registers 0x2206–0x2207.
        /// </summary>
        public string GetRS485Channel2IpAddress()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x06 selects 0x2206, two registers after channel 1's 0x2204.
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x02;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        byte[] dataBuf = new byte[4];
                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        for (int j = 0; j < 4; j += 2)
                        {
                            // Example: data bytes A8 C0 02 01 become 192.168.1.2.
                            dataBuf[tempDataBufIndex++] = tResult[j + 1];
                            dataBuf[tempDataBufIndex++] = tResult[j];
                        }

                        return string.Join(".", dataBuf);
                    }
                }

            }

            return string.Empty;
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1IpAddress, on registers 0x2208–0x2209.
        /// </summary>
        public string GetRS485Channel3IpAddress()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x08 selects 0x2208, channel 3's two-register target address.
            sendCommand[tIndex++] = 0x08;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x02;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        byte[] dataBuf = new byte[4];
                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        for (int j = 0; j < 4; j += 2)
                        {
                            // Same pair swap: data bytes 00 AC 00 10 give 172.0.16.0.
                            dataBuf[tempDataBufIndex++] = tResult[j + 1];
                            dataBuf[tempDataBufIndex++] = tResult[j];
                        }

                        return string.Join(".", dataBuf);
                    }
                }

            }

            return string.Empty;
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1IpAddress, on registers 0x220A–0x220B.
        /// </summary>
        public string GetRS485Channel4IpAddress()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x0A selects 0x220A, the last of the four two-register target addresses.
            sendCommand[tIndex++] = 0x0A;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x02;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        byte[] dataBuf = new byte[4];
                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        for (int j = 0; j < 4; j += 2)
                        {
                            // Swaps each pair back, as for the other three channels.
                            dataBuf[tempDataBufIndex++] = tResult[j + 1];
                            dataBuf[tempDataBufIndex++] = tResult[j];
                        }

                        return string.Join(".", dataBuf);
                    }
                }

            }

            return string.Empty;
        }

        /// <summary>
        /// Reads channel 1's ID range from register 0x220D as one byte each for the upper and lower
        /// bound.
        /// </summary>
        public string[] GetRS485Channel1IDRange()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            sendCommand[tIndex++] = 0x0D;
            sendCommand[tIndex++] = 0x00;
            // A count of 1 is enough because both IDs share one register.
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Sleeps after each pass that does not return, so three failures take 300 ms.
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        string[] dataBuf = new string[2];

                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        // The register's first byte is the upper ID and its second the lower, so
                        // the array is ordered {min, max}. For example, bytes 20 01 give {"1",
                        // "32"}.
                        dataBuf[1] = tResult[tempDataBufIndex++].ToString();
                        dataBuf[0] = tResult[tempDataBufIndex++].ToString();
                        return dataBuf;
                    }
                }
            }
            // Returns two empty strings on failure, never null, so callers can always index [0]
            // and [1].
            return new string[] { string.Empty, string.Empty };
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1IDRange, on register 0x220E.
        /// </summary>
        public string[] GetRS485Channel2IDRange()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x0E selects 0x220E, channel 2's ID range.
            sendCommand[tIndex++] = 0x0E;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        string[] dataBuf = new string[2];

                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        // Example: data bytes 40 21 give {"33", "64"}. The low byte 0x21 is the
                        // minimum and the high byte 0x40 the maximum.
                        dataBuf[1] = tResult[tempDataBufIndex++].ToString();
                        dataBuf[0] = tResult[tempDataBufIndex++].ToString();
                        return dataBuf;
                    }
                }
            }
            // Two empty strings. GetRS485IDRange tests only index 0 to detect this case.
            return new string[] { string.Empty, string.Empty };
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1IDRange, on register 0x220F.
        /// </summary>
        public string[] GetRS485Channel3IDRange()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x0F selects 0x220F, channel 3's ID range.
            sendCommand[tIndex++] = 0x0F;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        string[] dataBuf = new string[2];

                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        // Each byte prints in decimal without padding, so 0x05 gives "5".
                        dataBuf[1] = tResult[tempDataBufIndex++].ToString();
                        dataBuf[0] = tResult[tempDataBufIndex++].ToString();
                        return dataBuf;
                    }
                }
            }
            return new string[] { string.Empty, string.Empty };
        }

        /// <summary>
        /// Same decoding as GetRS485Channel1IDRange, on register 0x2210.
        /// </summary>
        public string[] GetRS485Channel4IDRange()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x22;
            // 0x10 selects 0x2210, the last of the ID-range registers 0x220D–0x2210.
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        string[] dataBuf = new string[2];

                        byte[] tResult = tempResult.Content.RemoveBegin(9);
                        // The maximum is stored first so that index 0 ends up holding the minimum.
                        dataBuf[1] = tResult[tempDataBufIndex++].ToString();
                        dataBuf[0] = tResult[tempDataBufIndex++].ToString();
                        return dataBuf;
                    }
                }
            }
            return new string[] { string.Empty, string.Empty };
        }


        /// <summary>
        /// Writes the gateway's own IPv4 address into the block at 0x2004, the block GetIPAddress
        /// reads.
        /// </summary>
        public bool SetIP(string IpAddress)
        {
            // 21 bytes: the 13-byte FC16 header up to and including the byte count, then eight
            // value bytes.
            byte[] sendCommand = new byte[21];
            int tIndex = 0;

            // IPAddress.Parse throws FormatException for malformed text and ArgumentNullException
            // for null, before anything is sent. An IPv6 string parses too, but only its first
            // four bytes are used.
            System.Net.IPAddress sip = System.Net.IPAddress.Parse(IpAddress);
            byte[] bytes = sip.GetAddressBytes();

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            // MBAP length 0x0F = 15, the 21-byte frame minus the six bytes up to and including
            // this field. Function 0x10 (write multiple registers) follows the unit id.
            sendCommand[tIndex++] = 0x0F;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            sendCommand[tIndex++] = 0x04;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x08;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = bytes[1];
            sendCommand[tIndex++] = bytes[0];
            sendCommand[tIndex++] = bytes[3];
            sendCommand[tIndex++] = bytes[2];
            // Four zero bytes follow the address and complete the 21-byte frame.
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Makes three attempts, with 100 ms after each failure. Success needs only a reply
            // longer than 9 bytes, which rules out a Modbus exception reply. The echoed address
            // and count are not compared with what was sent.
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            // false only after three attempts without a reply longer than 9 bytes. Text that fails
            // to parse never gets this far, because Parse throws first.
            return false;
        }

        /// <summary>
        /// Writes the subnet mask into the block at 0x200C, with the same frame and octet order as
        /// SetIP.
        /// </summary>
        public bool SetMask(string maskAddress)
        {
            byte[] sendCommand = new byte[21];
            int tIndex = 0;

            System.Net.IPAddress sip = System.Net.IPAddress.Parse(maskAddress);
            byte[] bytes = sip.GetAddressBytes();

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x0F;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            sendCommand[tIndex++] = 0x0C;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x08;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = bytes[1];
            sendCommand[tIndex++] = bytes[0];
            sendCommand[tIndex++] = bytes[3];
            sendCommand[tIndex++] = bytes[2];
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            // false after three attempts with no reply longer than 9 bytes.
            return false;
        }

        /// <summary>
        /// Writes the default gateway into the block at 0x2014, with the same frame and octet order
        /// as SetIP.
        /// </summary>
        public bool SetGateway(string gatewayAddress)
        {
            byte[] sendCommand = new byte[21];
            int tIndex = 0;

            // Throws before anything is sent if IPAddress.Parse rejects the text.
            System.Net.IPAddress sip = System.Net.IPAddress.Parse(gatewayAddress);
            byte[] bytes = sip.GetAddressBytes();

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x0F;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            sendCommand[tIndex++] = 0x14;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x08;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = bytes[1];
            sendCommand[tIndex++] = bytes[0];
            sendCommand[tIndex++] = bytes[3];
            sendCommand[tIndex++] = bytes[2];
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            // false after three attempts with no reply longer than 9 bytes.
            return false;
        }

        /// <summary>
        /// Writes the six MAC bytes into the four registers at 0x2000 that GetMAC reads. Parsing
        /// happens before any request, so malformed text throws and nothing is sent.
        /// </summary>
        public bool SetMacAddress(string MACAddress)
        {
            // Splits only on ':'. Text such as "00-11-22-33-44-55" stays one part and fails in the
            // conversion below with an exception.
            string[] mac = MACAddress.Split(':');

            // Convert.ToByte(s, 16) reads each part as hex, so "1A" gives 26. A part above FF
            // throws OverflowException and a non-hex part throws FormatException. Fewer than six
            // parts throws IndexOutOfRangeException once the frame indexes past the last part.
            // Parts after the sixth are ignored.
            byte[] bytes = Array.ConvertAll(mac, s => Convert.ToByte(s, 16));
            byte[] sendCommand = new byte[21];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            // MBAP length 0x0F is 21 − 6.
            sendCommand[tIndex++] = 0x0F;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x04;
            // Byte count 8 is four registers × 2.
            sendCommand[tIndex++] = 0x08;
            // Example: "00:11:22:33:44:55" goes out as 11 00 33 22 55 44, the layout GetMAC swaps
            // back.
            sendCommand[tIndex++] = bytes[1];
            sendCommand[tIndex++] = bytes[0];
            sendCommand[tIndex++] = bytes[3];
            sendCommand[tIndex++] = bytes[2];
            // bytes[5] and bytes[4] fill the third register. The fourth register's two bytes stay
            // 0 from the array's initialisation.
            sendCommand[tIndex++] = bytes[5];
            sendCommand[tIndex++] = bytes[4];

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes register 0x2211, which GetRS485Channel1Mode and GetRS485Channel1Timeout both
        /// read. tempTimeout round-trips only for 0 to 999. 1000 becomes 0x1000, which lands in bit
        /// 12, and the getter's 0x0FFF mask clears it. From 10000 up, the BCD form needs more than
        /// 16 bits and the ushort cast cuts it.
        /// </summary>
        public bool SetRS485Channel1ModeAndTimeout(string tempMode, ushort tempTimeout)
        {
            // 15 bytes: the 13-byte FC16 header plus one two-byte register value.
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            // MBAP length 9 is 15 − 6.
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            sendCommand[tIndex++] = 0x11;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            // Byte count 2 covers the single register.
            sendCommand[tIndex++] = 0x02;
            ushort temp;
            // Mode and timeout share one register. Bit 15 set means slave, bit 14 is always set on
            // write, and the low 12 bits hold the timeout as three BCD digits. Example: "Slave"
            // with 250 gives IntToBCD 0x0250 | 0xC000 = 0xC250, sent as 0xC2 0x50; any other mode
            // with 250 gives 0x4250.
            temp = (ushort)IntToBCD(tempTimeout);
            // Only the two listed strings select the slave flag. Any other text, including null
            // and different letter case, falls to the master flag 0x4000.
            if (tempMode == "Slave" || tempMode == "從站")
                temp |= 0xC000;
            else
                temp |= 0x4000;
            // Written high byte first, unlike the address registers, which are pair-swapped.
            sendCommand[tIndex++] = (byte)(temp >> 8);
            sendCommand[tIndex++] = (byte)(temp & 0xFF);

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            // Three attempts, with a 100 ms pause after each one that does not return.
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same encoding as SetRS485Channel1ModeAndTimeout, on register 0x2212; only timeouts 0 to
        /// 999 read back unchanged.
        /// </summary>
        public bool SetRS485Channel2ModeAndTimeout(string tempMode, ushort tempTimeout)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            // 0x12 selects 0x2212, channel 2's mode/timeout register.
            sendCommand[tIndex++] = 0x12;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            ushort temp;
            // The timeout becomes BCD: 45 gives 0x45, so "Master" with 45 is sent as 0x4045.
            temp = (ushort)IntToBCD(tempTimeout);
            // The comparison is exact and case-sensitive, so "slave" in lower case selects the
            // master flag.
            if (tempMode == "Slave" || tempMode == "從站")
                temp |= 0xC000;
            else
                temp |= 0x4000;
            // High byte first, the order GetRS485Channel2Mode and GetRS485Channel2Timeout read.
            sendCommand[tIndex++] = (byte)(temp >> 8);
            sendCommand[tIndex++] = (byte)(temp & 0xFF);

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same encoding as SetRS485Channel1ModeAndTimeout, on register 0x2213; only timeouts 0 to
        /// 999 read back unchanged.
        /// </summary>
        public bool SetRS485Channel3ModeAndTimeout(string tempMode, ushort tempTimeout)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            // 0x13 selects 0x2213, channel 3's mode/timeout register.
            sendCommand[tIndex++] = 0x13;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            ushort temp;
            // Example: 999 gives 0x999, and "Slave" turns it into 0xC999.
            temp = (ushort)IntToBCD(tempTimeout);
            if (tempMode == "Slave" || tempMode == "從站")
                temp |= 0xC000;
            else
                temp |= 0x4000;
            sendCommand[tIndex++] = (byte)(temp >> 8);
            sendCommand[tIndex++] = (byte)(temp & 0xFF);

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same encoding as SetRS485Channel1ModeAndTimeout, on register 0x2214; only timeouts 0 to
        /// 999 read back unchanged.
        /// </summary>
        public bool SetRS485Channel4ModeAndTimeout(string tempMode, ushort tempTimeout)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            // 0x14 selects 0x2214, channel 4's mode/timeout register.
            sendCommand[tIndex++] = 0x14;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            ushort temp;
            // Zero encodes as 0, so "Master" with a timeout of 0 writes 0x4000.
            temp = (ushort)IntToBCD(tempTimeout);
            if (tempMode == "Slave" || tempMode == "從站")
                temp |= 0xC000;
            else
                temp |= 0x4000;
            sendCommand[tIndex++] = (byte)(temp >> 8);
            sendCommand[tIndex++] = (byte)(temp & 0xFF);

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the baud-rate code to register 0x2038, the register GetRS485Channel1BaudRate
        /// reads.
        /// </summary>
        public bool SetRS485Channel1BaudRate(string baudRate)
        {
            // 15 bytes: the header through the byte count, then one register value.
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            // MBAP length 0x09 = 15 − 6, covering unit id, function, address, count, byte count
            // 0x02 and one two-byte value.
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            sendCommand[tIndex++] = 0x38;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            // The value's high byte is always 0; the baud code goes in the low byte, so "9600" is
            // sent as 0x00 0x04.
            sendCommand[tIndex++] = 0x00;

            // Starts at code 0. Entry 0 of m_RS485BaudRates is the empty string, and it falls
            // through this switch, so SetRS485BaudRate with code 0 sends this same 0x00.
            byte baudrateIndex = 0x00;

            // A string switch is an ordinal, case-sensitive match. Text outside the table,
            // including null, leaves code 0x00, which the getter does not map to any rate.
            switch (baudRate)
            {
                case "1200":
                    baudrateIndex = 0x01;
                    break;
                case "2400":
                    baudrateIndex = 0x02;
                    break;
                case "4800":
                    baudrateIndex = 0x03;
                    break;
                // Example: "9600" gives code 0x04, which GetRS485Channel1BaudRate maps back to
                // "9600".
                case "9600":
                    baudrateIndex = 0x04;
                    break;
                case "14400":
                    baudrateIndex = 0x05;
                    break;
                case "19200":
                    baudrateIndex = 0x06;
                    break;
                case "38400":
                    baudrateIndex = 0x07;
                    break;
                case "57600":
                    baudrateIndex = 0x08;
                    break;
                case "115200":
                    baudrateIndex = 0x09;
                    break;
                case "230400":
                    baudrateIndex = 0x0A;
                    break;
                case "1228800":
                    baudrateIndex = 0x0B;
                    break;
                case "1572000":
                    baudrateIndex = 0x0C;
                    break;
            }


            // The code goes in the low byte of the value; the high byte 0x00 was written before
            // the switch.
            sendCommand[tIndex++] = baudrateIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            // Three attempts, with a 100 ms pause after each one that does not return.
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1BaudRate, on register 0x203C.
        /// </summary>
        public bool SetRS485Channel2BaudRate(string baudRate)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x3C selects 0x203C, channel 2's baud-rate register.
            sendCommand[tIndex++] = 0x3C;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte baudrateIndex = 0x00;

            // Same twelve-entry table as channel 1. A rate added to one setter has to be added to
            // all four.
            switch (baudRate)
            {
                case "1200":
                    baudrateIndex = 0x01;
                    break;
                case "2400":
                    baudrateIndex = 0x02;
                    break;
                case "4800":
                    baudrateIndex = 0x03;
                    break;
                case "9600":
                    baudrateIndex = 0x04;
                    break;
                case "14400":
                    baudrateIndex = 0x05;
                    break;
                case "19200":
                    baudrateIndex = 0x06;
                    break;
                case "38400":
                    baudrateIndex = 0x07;
                    break;
                case "57600":
                    baudrateIndex = 0x08;
                    break;
                case "115200":
                    baudrateIndex = 0x09;
                    break;
                case "230400":
                    baudrateIndex = 0x0A;
                    break;
                case "1228800":
                    baudrateIndex = 0x0B;
                    break;
                case "1572000":
                    baudrateIndex = 0x0C;
                    break;
            }

            // Example: "38400" gives 0x07, sent as 00 07.
            sendCommand[tIndex++] = baudrateIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1BaudRate, on register 0x2040.
        /// </summary>
        public bool SetRS485Channel3BaudRate(string baudRate)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x40 selects 0x2040, channel 3's baud-rate register.
            sendCommand[tIndex++] = 0x40;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte baudrateIndex = 0x00;

            // The match is ordinal, so " 9600" with a leading space, or "9,600", leaves code 0.
            switch (baudRate)
            {
                case "1200":
                    baudrateIndex = 0x01;
                    break;
                case "2400":
                    baudrateIndex = 0x02;
                    break;
                case "4800":
                    baudrateIndex = 0x03;
                    break;
                case "9600":
                    baudrateIndex = 0x04;
                    break;
                case "14400":
                    baudrateIndex = 0x05;
                    break;
                case "19200":
                    baudrateIndex = 0x06;
                    break;
                case "38400":
                    baudrateIndex = 0x07;
                    break;
                case "57600":
                    baudrateIndex = 0x08;
                    break;
                case "115200":
                    baudrateIndex = 0x09;
                    break;
                case "230400":
                    baudrateIndex = 0x0A;
                    break;
                case "1228800":
                    baudrateIndex = 0x0B;
                    break;
                case "1572000":
                    baudrateIndex = 0x0C;
                    break;
            }

            // The code is the single low byte of the register value.
            sendCommand[tIndex++] = baudrateIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1BaudRate, on register 0x2044.
        /// </summary>
        public bool SetRS485Channel4BaudRate(string baudRate)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x44 selects 0x2044, channel 4's baud-rate register.
            sendCommand[tIndex++] = 0x44;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte baudrateIndex = 0x00;

            // Example: "115200" gives 0x09, sent as 00 09.
            switch (baudRate)
            {
                case "1200":
                    baudrateIndex = 0x01;
                    break;
                case "2400":
                    baudrateIndex = 0x02;
                    break;
                case "4800":
                    baudrateIndex = 0x03;
                    break;
                case "9600":
                    baudrateIndex = 0x04;
                    break;
                case "14400":
                    baudrateIndex = 0x05;
                    break;
                case "19200":
                    baudrateIndex = 0x06;
                    break;
                case "38400":
                    baudrateIndex = 0x07;
                    break;
                case "57600":
                    baudrateIndex = 0x08;
                    break;
                case "115200":
                    baudrateIndex = 0x09;
                    break;
                case "230400":
                    baudrateIndex = 0x0A;
                    break;
                case "1228800":
                    baudrateIndex = 0x0B;
                    break;
                case "1572000":
                    baudrateIndex = 0x0C;
                    break;
            }

            sendCommand[tIndex++] = baudrateIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the data-bits code to register 0x2039.
        /// </summary>
        public bool SetRS485Channel1DataBits(string dataBits)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x39 selects 0x2039, channel 1's data-bits register.
            sendCommand[tIndex++] = 0x39;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;

            byte dataBitsIndex = 0x00;

            // Text other than "8" or "7", including null, leaves code 0x00, the same code "8"
            // produces.
            switch (dataBits)
            {
                case "8":
                    dataBitsIndex = 0x00;
                    break;
                case "7":
                    dataBitsIndex = 0x01;
                    break;
            }

            // High byte 0, then the code, so "7" is sent as 00 01.
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = dataBitsIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            // Three attempts, with a 100 ms pause after each one that does not return.
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1DataBits, on register 0x203D.
        /// </summary>
        public bool SetRS485Channel2DataBits(string dataBits)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x3D is 0x2039 + 4, channel 2's data-bits register.
            sendCommand[tIndex++] = 0x3D;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;

            byte dataBitsIndex = 0x00;

            // The comparison is exact, so "7 " with a trailing space sends code 0, the code for 8
            // data bits.
            switch (dataBits)
            {
                case "8":
                    dataBitsIndex = 0x00;
                    break;
                case "7":
                    dataBitsIndex = 0x01;
                    break;
            }

            // Unlike the baud-rate setters, the zero high byte is written after the switch here.
            // The bytes on the wire are the same either way.
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = dataBitsIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1DataBits, on register 0x2041.
        /// </summary>
        public bool SetRS485Channel3DataBits(string dataBits)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x41 selects channel 3's data-bits register.
            sendCommand[tIndex++] = 0x41;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;

            byte dataBitsIndex = 0x00;

            switch (dataBits)
            {
                case "8":
                    dataBitsIndex = 0x00;
                    break;
                case "7":
                    dataBitsIndex = 0x01;
                    break;
            }

            // Sends 00 00 for "8" and 00 01 for "7".
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = dataBitsIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1DataBits, on register 0x2045.
        /// </summary>
        public bool SetRS485Channel4DataBits(string dataBits)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x45 selects channel 4's data-bits register.
            sendCommand[tIndex++] = 0x45;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;

            byte dataBitsIndex = 0x00;

            switch (dataBits)
            {
                case "8":
                    dataBitsIndex = 0x00;
                    break;
                case "7":
                    dataBitsIndex = 0x01;
                    break;
            }

            // Sends 00 00 for "8" and 00 01 for "7".
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = dataBitsIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the parity code to register 0x203A, high byte 0 and code in the low byte.
        /// </summary>
        public bool SetRS485Channel1Parity(string parity)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x3A selects 0x203A, channel 1's parity register.
            sendCommand[tIndex++] = 0x3A;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte perityIndex = 0x00;

            // The match is case-sensitive, so "none" or null leaves 0x00, the code for "None".
            switch (parity)
            {
                case "None":
                    perityIndex = 0x00;
                    break;
                case "Even":
                    // Example: "Even" gives 0x01, sent as 00 01.
                    perityIndex = 0x01;
                    break;
                case "Odd":
                    perityIndex = 0x02;
                    break;
            }

            // The code is the low byte; the high byte 0x00 was written before the switch.
            sendCommand[tIndex++] = perityIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1Parity, on register 0x203E.
        /// </summary>
        public bool SetRS485Channel2Parity(string parity)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x3E selects channel 2's parity register.
            sendCommand[tIndex++] = 0x3E;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte perityIndex = 0x00;

            switch (parity)
            {
                case "None":
                    perityIndex = 0x00;
                    break;
                case "Even":
                    // "Even" gives 1, the index of "Even" in m_RS485Parities.
                    perityIndex = 0x01;
                    break;
                case "Odd":
                    perityIndex = 0x02;
                    break;
            }

            sendCommand[tIndex++] = perityIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1Parity, on register 0x2042.
        /// </summary>
        public bool SetRS485Channel3Parity(string parity)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x42 selects channel 3's parity register.
            sendCommand[tIndex++] = 0x42;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte perityIndex = 0x00;

            switch (parity)
            {
                case "None":
                    perityIndex = 0x00;
                    break;
                case "Even":
                    perityIndex = 0x01;
                    break;
                case "Odd":
                    // "Odd" gives 2, sent as 00 02.
                    perityIndex = 0x02;
                    break;
            }

            sendCommand[tIndex++] = perityIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1Parity, on register 0x2046.
        /// </summary>
        public bool SetRS485Channel4Parity(string parity)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x46 selects channel 4's parity register.
            sendCommand[tIndex++] = 0x46;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte perityIndex = 0x00;

            switch (parity)
            {
                case "None":
                    perityIndex = 0x00;
                    break;
                case "Even":
                    perityIndex = 0x01;
                    break;
                case "Odd":
                    // "Odd" gives 2, which GetRS485Channel4Parity reads back as "Odd".
                    perityIndex = 0x02;
                    break;
            }

            sendCommand[tIndex++] = perityIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the stop-bits code to register 0x203B, high byte 0 and code in the low byte.
        /// </summary>
        public bool SetRS485Channel1StopBits(string stopBits)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x3B selects 0x203B, channel 1's stop-bits register.
            sendCommand[tIndex++] = 0x3B;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte stopBitsIndex = 0x00;

            // "1" and any unmatched text, including null, both send code 0.
            switch (stopBits)
            {
                case "1":
                    stopBitsIndex = 0x00;
                    break;
                case "2":
                    // "2" gives code 1, sent as 00 01.
                    stopBitsIndex = 0x01;
                    break;
            }

            // Low byte of the value, after the high byte 0x00 written before the switch.
            sendCommand[tIndex++] = stopBitsIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1StopBits, on register 0x203F.
        /// </summary>
        public bool SetRS485Channel2StopBits(string stopBits)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x3F selects channel 2's stop-bits register.
            sendCommand[tIndex++] = 0x3F;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte stopBitsIndex = 0x00;

            switch (stopBits)
            {
                case "1":
                    stopBitsIndex = 0x00;
                    break;
                case "2":
                    // Code 1 is the index of "2" in m_RS485StopBits.
                    stopBitsIndex = 0x01;
                    break;
            }

            sendCommand[tIndex++] = stopBitsIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1StopBits, on register 0x2043.
        /// </summary>
        public bool SetRS485Channel3StopBits(string stopBits)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x43 selects channel 3's stop-bits register.
            sendCommand[tIndex++] = 0x43;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte stopBitsIndex = 0x00;

            switch (stopBits)
            {
                case "1":
                    stopBitsIndex = 0x00;
                    break;
                case "2":
                    // "2" gives code 1, sent as 00 01.
                    stopBitsIndex = 0x01;
                    break;
            }

            sendCommand[tIndex++] = stopBitsIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1StopBits, on register 0x2047.
        /// </summary>
        public bool SetRS485Channel4StopBits(string stopBits)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x20;
            // 0x47 selects channel 4's stop-bits register.
            sendCommand[tIndex++] = 0x47;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;

            byte stopBitsIndex = 0x00;

            switch (stopBits)
            {
                case "1":
                    stopBitsIndex = 0x00;
                    break;
                case "2":
                    // "2" gives code 1, which GetRS485Channel4StopBits maps back to "2".
                    stopBitsIndex = 0x01;
                    break;
            }

            sendCommand[tIndex++] = stopBitsIndex;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes channel 1's target IPv4 address to the two registers at 0x2204, the ones
        /// GetRS485Channel1IpAddress reads. IPAddress.Parse throws on malformed or null text before
        /// anything is sent.
        /// </summary>
        public bool SetRS485Channel1IpAddress(string IpAddress)
        {
            byte[] sendCommand = new byte[21];
            int tIndex = 0;

            System.Net.IPAddress sip = System.Net.IPAddress.Parse(IpAddress);
            byte[] bytes = sip.GetAddressBytes();

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            // MBAP length 0x0B = 11, covering unit id through the four address bytes.
            sendCommand[tIndex++] = 0x0B;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            sendCommand[tIndex++] = 0x04;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x02;
            // Byte count 4 covers the two registers written at 0x2204. The octets that follow are
            // pair-swapped as in SetIP.
            sendCommand[tIndex++] = 0x04;
            sendCommand[tIndex++] = bytes[1];
            sendCommand[tIndex++] = bytes[0];
            sendCommand[tIndex++] = bytes[3];
            sendCommand[tIndex++] = bytes[2];

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Three attempts, with a 100 ms pause after each one that does not return.
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1IpAddress, on registers 0x2206–0x2207.
        /// </summary>
        public bool SetRS485Channel2IpAddress(string IpAddress)
        {
            byte[] sendCommand = new byte[21];
            int tIndex = 0;

            System.Net.IPAddress sip = System.Net.IPAddress.Parse(IpAddress);
            byte[] bytes = sip.GetAddressBytes();

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x0B;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            // 0x06 selects 0x2206, channel 2's target address.
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x04;
            sendCommand[tIndex++] = bytes[1];
            sendCommand[tIndex++] = bytes[0];
            sendCommand[tIndex++] = bytes[3];
            sendCommand[tIndex++] = bytes[2];

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1IpAddress, on registers 0x2208–0x2209.
        /// </summary>
        public bool SetRS485Channel3IpAddress(string IpAddress)
        {
            byte[] sendCommand = new byte[21];
            int tIndex = 0;

            System.Net.IPAddress sip = System.Net.IPAddress.Parse(IpAddress);
            byte[] bytes = sip.GetAddressBytes();

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x0B;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            // 0x08 selects 0x2208, channel 3's target address.
            sendCommand[tIndex++] = 0x08;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x04;
            // Same pair swap as the other channel address setters.
            sendCommand[tIndex++] = bytes[1];
            sendCommand[tIndex++] = bytes[0];
            sendCommand[tIndex++] = bytes[3];
            sendCommand[tIndex++] = bytes[2];

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1IpAddress, on registers 0x220A–0x220B.
        /// </summary>
        public bool SetRS485Channel4IpAddress(string IpAddress)
        {
            byte[] sendCommand = new byte[21];
            int tIndex = 0;

            System.Net.IPAddress sip = System.Net.IPAddress.Parse(IpAddress);
            byte[] bytes = sip.GetAddressBytes();

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x0B;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            // 0x0A selects 0x220A, channel 4's target address.
            sendCommand[tIndex++] = 0x0A;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x04;
            sendCommand[tIndex++] = bytes[1];
            sendCommand[tIndex++] = bytes[0];
            sendCommand[tIndex++] = bytes[3];
            sendCommand[tIndex++] = bytes[2];

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes channel 1's ID range to register 0x220D.
        /// </summary>
        public bool SetRS485Channel1IdRange(byte ID_Min, byte ID_Max)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            sendCommand[tIndex++] = 0x0D;
            sendCommand[tIndex++] = 0x00;
            // Count 1 and byte count 2, because one register holds both IDs.
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            // ID_Max goes in the high byte and ID_Min in the low byte, the order
            // GetRS485Channel1IDRange decodes. The two are not compared, so a minimum above the
            // maximum is written as given.
            sendCommand[tIndex++] = ID_Max;
            // Example: ID_Min 1 and ID_Max 32 give the register value 0x2001.
            sendCommand[tIndex++] = ID_Min;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            // Three attempts, with a 100 ms pause after each one that does not return.
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1IdRange, on register 0x220E.
        /// </summary>
        public bool SetRS485Channel2IdRange(byte ID_Min, byte ID_Max)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            // 0x0E selects 0x220E, channel 2's ID range.
            sendCommand[tIndex++] = 0x0E;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            // Example: ID_Min 33 and ID_Max 64 are sent as 40 21, which GetRS485Channel2IDRange
            // decodes as {"33", "64"}.
            sendCommand[tIndex++] = ID_Max;
            sendCommand[tIndex++] = ID_Min;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1IdRange, on register 0x220F.
        /// </summary>
        public bool SetRS485Channel3IdRange(byte ID_Min, byte ID_Max)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            // 0x0F selects 0x220F, channel 3's ID range.
            sendCommand[tIndex++] = 0x0F;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            // ID_Max occupies the high byte, so 10 and 20 are sent as 14 0A.
            sendCommand[tIndex++] = ID_Max;
            sendCommand[tIndex++] = ID_Min;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as SetRS485Channel1IdRange, on register 0x2210.
        /// </summary>
        public bool SetRS485Channel4IdRange(byte ID_Min, byte ID_Max)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x22;
            // 0x10 selects 0x2210, channel 4's ID range.
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            // Same byte order as the other channels: maximum first, then minimum.
            sendCommand[tIndex++] = ID_Max;
            sendCommand[tIndex++] = ID_Min;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reads two registers from 0x8000 as four ASCII characters.
        /// </summary>
        public string GetSeries(byte modbusID = 0xFA, int tryTimes = 3)
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            // The unit id comes from the caller, unlike the fixed 0xFA in most requests in this
            // class. The default of 0xFA keeps the usual target.
            sendCommand[tIndex++] = modbusID;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x80;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            // Two registers, four ASCII bytes.
            sendCommand[tIndex++] = 0x02;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();
            // Honours tryTimes, with at least one attempt.
            for (int i = 0; i < Math.Max(tryTimes, 1); System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        byte[] dataBuf = tempResult.Content.RemoveBegin(9);

                        // Four bytes: the contents of both registers in the order they arrived.
                        byte[] tempGatewaySeries = new byte[4];
                        System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                        // The bytes are copied in wire order, without the pair swap used for
                        // addresses. ASCIIEncoding turns any byte above 0x7F into '?'.
                        for (int j = 0; j < tempGatewaySeries.Length; j++) (tempGatewaySeries[j]) = dataBuf[tempDataBufIndex++];
                        // A usable reply always yields exactly four characters.
                        return asciiEncoding.GetString(tempGatewaySeries);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the module type code from register 0x8002. With IsResponseProductName false, any
        /// code comes back as four hex digits. With it true, only codes in the table produce text.
        /// </summary>
        public string GetGatewayModuleSN(bool IsResponseProductName)
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x80;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;
            // A count of 1 is enough because the type code is one register.
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Three fixed attempts. An unknown code is requested again at once.
            for (int i = 0; i < 3; i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess && tempResult.Content.Length > 9)
                {
                    int tempDataBufIndex = 0;
                    byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                    // The register is read big-endian here, first byte high, unlike the
                    // pair-swapped address registers.
                    ushort result = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                    // Example: data bytes 01 04 give 0x0104, which maps to "GFGW-RM01N" when names
                    // are requested.
                    result |= dataBuf[tempDataBufIndex++];
                    // A code missing from the table falls through without returning or sleeping,
                    // so an unknown module is queried three times in a row and ends in an empty
                    // string.
                    if (IsResponseProductName)
                    {
                        // X4 gives four uppercase hex digits, so 0x0101 becomes "0101", which is
                        // the form the case labels use.
                        switch (result.ToString("X4"))
                        {
                            case "0104":
                                return "GFGW-RM01N";
                            case "0101":
                                return "GFGW-RM02N";
                            case "0201":
                                return "GFDI-RM01N";
                            case "0202":
                                return "GFDI-RM02N";
                            case "0301":
                                return "GFDO-RM01N";
                            case "0302":
                                return "GFDO-RM02N";
                            case "0401":
                                return "GFAR-RM02";
                            case "0402":
                                return "GFAR-RM02S";
                            case "0410":
                                return "GFAR-RM10";
                            case "0420":
                                return "GFAR-RM20";
                            case "0403":
                                return "GFAR-RM01";
                            case "0404":
                                return "GFAR-RM01S";
                            case "0511":
                                return "GFAI-RM10";
                            case "0512":
                                return "GFAI-RM11";
                            case "0521":
                                return "GFAI-RM20";
                            case "0522":
                                return "GFAI-RM21";
                            case "0611":
                                return "GFAO-RM10";
                            case "0612":
                                return "GFAO-RM11";
                            case "0621":
                                return "GFAO-RM20";
                            case "0622":
                                return "GFAO-RM21";
                            case "0710":
                                return "GFAX-RM10";
                            case "0711":
                                return "GFAX-RM11";
                            case "0720":
                                return "GFAX-RM20";
                            case "0721":
                                return "GFAX-RM21";
                        }
                    }
                    else
                    {
                        // Returns the raw code, for example "0104", with no table lookup.
                        return result.ToString("X4");
                    }
                }
                else
                {
                    // Pauses only after a failed or too-short reply, never after an unknown code.
                    System.Threading.Thread.Sleep(Timeout);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads two registers from 0x8003: a year byte, a week byte and a 16-bit sequence number,
        /// high byte first.
        /// </summary>
        public string GetGatewayYearWeekSN()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x80;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x00;
            // Two registers: 0x8003 holds the year and week bytes, 0x8004 the sequence number.
            sendCommand[tIndex++] = 0x02;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < 3; System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        byte[] dataBuf = tempResult.Content.RemoveBegin(9);
                        byte yy = dataBuf[tempDataBufIndex++];
                        byte ww = dataBuf[tempDataBufIndex++];
                        // High byte first, so data bytes 00 7B give 123.
                        ushort sss = (ushort)(dataBuf[tempDataBufIndex++] << 8);
                        sss |= dataBuf[tempDataBufIndex++];

                        // Builds two digits, two digits and five digits. For example, bytes 05 09
                        // 00 7B give "050900123". PadLeft only pads and never truncates, so a year
                        // or week byte above 99 makes that part three digits and shifts everything
                        // after it.
                        return yy.ToString().PadLeft(2, '0')
                            + ww.ToString().PadLeft(2, '0')
                            + sss.ToString().PadLeft(5, '0');
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Writes 0x0101 to register 0x8002, the code GetGatewayModuleSN reads from that register.
        /// This frame alone carries transaction id 0x0001.
        /// </summary>
        public bool SetModuleType_GWRM02N(int tryTimes = 3)
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0x80;
            sendCommand[tIndex++] = 0x02;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            // Value 0x0101, high byte first.
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            // Honours tryTimes, with at least one attempt, and pauses 100 ms after each attempt
            // that does not return.
            for (int i = 0; i < Math.Max(tryTimes, 1); System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reads two registers from 0x8005 as four version characters.
        /// </summary>
        public string GetFirmwareVer(byte modbusID = 0xFA, int tryTimes = 3)
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            // Caller-supplied unit id, 0xFA by default.
            sendCommand[tIndex++] = modbusID;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x80;
            sendCommand[tIndex++] = 0x05;
            sendCommand[tIndex++] = 0x00;
            // Two registers, four bytes.
            sendCommand[tIndex++] = 0x02;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < Math.Max(tryTimes, 1); System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        byte[] dataBuf = tempResult.Content.RemoveBegin(9);

                        byte[] tempGatewaySeries = new byte[4];

                        // Copied in wire order, with no pair swap.
                        for (uint j = 0; j < tempGatewaySeries.Length; j++) (tempGatewaySeries[j]) = dataBuf[tempDataBufIndex++];
                        string tempFirmwareVersion = ((char)tempGatewaySeries[0]).ToString() + "." +
                                                    ((char)tempGatewaySeries[1]).ToString() + "." +
                                                    ((char)tempGatewaySeries[2]).ToString() + "." +
                                                    ((char)tempGatewaySeries[3]).ToString();

                        return tempFirmwareVersion;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads one register at 0x8007, whose two bytes become the major and minor hardware
        /// characters.
        /// </summary>
        public string GetHardwareVer(byte modbusID = 0xFA, int tryTimes = 3)
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            // Caller-supplied unit id, 0xFA by default.
            sendCommand[tIndex++] = modbusID;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0x80;
            sendCommand[tIndex++] = 0x07;
            sendCommand[tIndex++] = 0x00;
            // One register, two bytes.
            sendCommand[tIndex++] = 0x01;

            OperateResult<byte[]> tempResult = new OperateResult<byte[]>();

            for (int i = 0; i < Math.Max(tryTimes, 1); System.Threading.Thread.Sleep(Timeout), i++)
            {
                tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                if (tempResult.IsSuccess)
                {
                    if (tempResult.Content.Length > 9)
                    {
                        int tempDataBufIndex = 0;
                        byte[] dataBuf = tempResult.Content.RemoveBegin(9);

                        // Two bytes: the major character first, then the minor.
                        byte[] tempGatewaySeries = new byte[2];

                        for (uint j = 0; j < tempGatewaySeries.Length; j++) (tempGatewaySeries[j]) = dataBuf[tempDataBufIndex++];
                        // As with the firmware version, bytes are shown as characters; 0x31 0x32
                        // gives "1.2".
                        string tempHardwareVersion = ((char)tempGatewaySeries[0]).ToString() + "." +
                                                    ((char)tempGatewaySeries[1]).ToString();

                        return tempHardwareVersion;
                    }
                }
            }

            return string.Empty;
        }
        /// <summary>
        /// A single attempt, with no retry; the result reflects only IsSuccess of the TcpWrite
        /// call.
        /// </summary>
        public bool SetFlash_TCP(int tryTimes = 1)
        {
            // Parsing "FA5A" as hex gives 64090, and the address is passed on as the decimal text
            // "64090". This is the same register and value (0x33CC) that GatewayUpdateStep2 writes
            // as a raw frame.
            string Hex = Convert.ToString(int.Parse("FA5A", System.Globalization.NumberStyles.HexNumber));
            var tResult = m_Modbus.TcpWrite(Hex.ToString(), 0x33CC);
            // Only IsSuccess is kept; any message the TcpWrite result carries is dropped.
            if (tResult.IsSuccess)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A single attempt, with no retry; the result reflects only IsSuccess of the TcpWrite
        /// call.
        /// </summary>
        public bool SetNetwork_TCP(int tryTimes = 1)
        {
            // Parsing "FA5B" as hex gives 64091, passed as "64091" with value 0xAA55, the same
            // pair GatewayUpdateStep3 writes as a raw frame.
            string Hex = Convert.ToString(int.Parse("FA5B", System.Globalization.NumberStyles.HexNumber));
            var tResult = m_Modbus.TcpWrite(Hex.ToString(), 0xAA55);
            // Only IsSuccess is kept; any message the TcpWrite result carries is dropped.
            if (tResult.IsSuccess)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Reads one register at 0xFA63 in a single attempt. The reply content is never inspected,
        /// so true means only that the exchange succeeded.
        /// </summary>
        public bool GatewayUpdateStep0()
        {
            byte[] sendCommand = new byte[12];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x03;
            sendCommand[tIndex++] = 0xFA;
            // 0x63 selects register 0xFA63.
            sendCommand[tIndex++] = 0x63;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            // A single request with no retry and no sleep. GetIAPStatus_TCP reads the same
            // register through ReadWord and returns its value.
            OperateResult<byte[]> tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);

            // Content is not examined, not even its length.
            if (tempResult.IsSuccess)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Writes 0x0001 to register 0xFA63, the register GatewayUpdateStep0 reads, in a single
        /// attempt. Success is IsSuccess alone, with no reply length check.
        /// </summary>
        public bool GatewayUpdateStep1()
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            // MBAP length 9 is 15 − 6.
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x63;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            // Value 0x0001, high byte first.
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;

            // A single attempt. SetIAPStatus_TCP writes other values to the same register and
            // retries.
            OperateResult<byte[]> tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);

            if (tempResult.IsSuccess)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Writes 0x33CC to register 0xFA5A in a single attempt, the same pair SetFlash_TCP sends
        /// through TcpWrite.
        /// </summary>
        public bool GatewayUpdateStep2()
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x5A;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            // Value 0x33CC, high byte first.
            sendCommand[tIndex++] = 0x33;
            sendCommand[tIndex++] = 0xCC;

            // A single attempt. SetFlash wraps this method in AnyTry to repeat it.
            OperateResult<byte[]> tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);

            if (tempResult.IsSuccess)
            {
                // RemoveBegin(5) drops everything before the low length byte, so more than 4 bytes
                // left means the reply exceeds 9 bytes. That is the same threshold the retrying
                // setters use, and it rejects a 9-byte exception reply.
                byte[] dataBuf = tempResult.Content.RemoveBegin(5);
                // A normal FC16 reply is 12 bytes, which leaves 7 after RemoveBegin(5) and passes
                // this test.
                if (dataBuf.Length > 4)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Writes 0xAA55 to register 0xFA5B in a single attempt, the same pair SetNetwork_TCP sends
        /// through TcpWrite.
        /// </summary>
        public bool GatewayUpdateStep3()
        {
            byte[] sendCommand = new byte[15];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x09;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x5B;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x01;
            sendCommand[tIndex++] = 0x02;
            // Value 0xAA55, high byte first.
            sendCommand[tIndex++] = 0xAA;
            sendCommand[tIndex++] = 0x55;

            // A single attempt. SetNetwork repeats this step through AnyTry.
            OperateResult<byte[]> tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);

            if (tempResult.IsSuccess)
            {
                // The same reply-length test as step 2: the whole reply must be longer than 9
                // bytes.
                byte[] dataBuf = tempResult.Content.RemoveBegin(5);
                // Five or more bytes after the first five means the whole reply is at least 10
                // bytes.
                if (dataBuf.Length > 4)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Sends the six-word update header to register 0xFA64 in a single attempt, with no retry.
        /// sendHeaderBuff needs at least six entries, or the indexing throws
        /// IndexOutOfRangeException; entries past the sixth are ignored. MBAP length 0x13 = 19 = 25
        /// − 6, and byte count 0x0C = 12 = 6 registers × 2.
        /// </summary>
        public bool GatewayUpdateStep4(int[] sendHeaderBuff)
        {
            // 25 bytes: the 13-byte header plus six registers × 2.
            byte[] sendCommand = new byte[25];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x13;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0xFA;
            // The low address byte is Timeout cast to byte, which is 100 or 0x64, so this write
            // targets register 0xFA64. Changing the retry delay constant also changes the register
            // this step writes to.
            sendCommand[tIndex++] = (byte)Timeout;
            sendCommand[tIndex++] = 0x00;
            // Quantity 6: the six header words.
            sendCommand[tIndex++] = 0x06;
            sendCommand[tIndex++] = 0x0C;
            // Each value is written big-endian, keeping only its low 16 bits. For example, 0x1234
            // becomes 0x12 0x34.
            sendCommand[tIndex++] = (byte)((sendHeaderBuff[0] >> 8) & 0xFF);
            sendCommand[tIndex++] = (byte)(sendHeaderBuff[0] & 0xFF);
            sendCommand[tIndex++] = (byte)((sendHeaderBuff[1] >> 8) & 0xFF);
            sendCommand[tIndex++] = (byte)(sendHeaderBuff[1] & 0xFF);
            sendCommand[tIndex++] = (byte)((sendHeaderBuff[2] >> 8) & 0xFF);
            sendCommand[tIndex++] = (byte)(sendHeaderBuff[2] & 0xFF);
            sendCommand[tIndex++] = (byte)((sendHeaderBuff[3] >> 8) & 0xFF);
            sendCommand[tIndex++] = (byte)(sendHeaderBuff[3] & 0xFF);
            sendCommand[tIndex++] = (byte)((sendHeaderBuff[4] >> 8) & 0xFF);
            sendCommand[tIndex++] = (byte)(sendHeaderBuff[4] & 0xFF);
            sendCommand[tIndex++] = (byte)((sendHeaderBuff[5] >> 8) & 0xFF);
            sendCommand[tIndex++] = (byte)(sendHeaderBuff[5] & 0xFF);

            // A single attempt with no sleep.
            OperateResult<byte[]> tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);

            if (tempResult.IsSuccess)
            {
                // A reply longer than 9 bytes counts as accepted; the echoed address and quantity
                // are not compared.
                byte[] dataBuf = tempResult.Content.RemoveBegin(5);
                if (dataBuf.Length > 4)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Sends one block of firmware data words to register 0xFA64 in a single attempt, with no
        /// retry or delay. A null sendDataBuff throws at the Length read before anything is sent.
        /// </summary>
        public bool GatewayUpdateStep5(int[] sendDataBuff)
        {
            // The header below is fixed for 64 registers: quantity 0x40, byte count 0x80 (128) and
            // MBAP length 0x87 (135 = 7 + 128). The frame agrees with its header only when
            // sendDataBuff holds exactly 64 values, giving 13 + 64 × 2 = 141 bytes, and 141 − 6 =
            // 135 matches the length field.
            ushort sendCommandLength = (ushort)(13 + (sendDataBuff.Length * 2));
            // Sized from the array length, so an empty array still gives a 13-byte frame with no
            // data.
            byte[] sendCommand = new byte[sendCommandLength];
            int tIndex = 0;

            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x87;
            sendCommand[tIndex++] = 0xFA;
            sendCommand[tIndex++] = 0x10;
            sendCommand[tIndex++] = 0xFA;
            // As in step 4, (byte)Timeout makes the start register 0xFA64, so steps 4 and 5 both
            // write from that address and both depend on Timeout staying 100.
            sendCommand[tIndex++] = (byte)Timeout;
            sendCommand[tIndex++] = 0x00;
            sendCommand[tIndex++] = 0x40;
            sendCommand[tIndex++] = 0x80;


            // Each int is sent as one register, high byte first. Bits above 16 are dropped, so
            // 0x12345 goes out as 0x23 0x45.
            for (int i = 0; i < sendDataBuff.Length; i++)
            {
                sendCommand[tIndex++] = (byte)((sendDataBuff[i] >> 8) & 0xFF);
                sendCommand[tIndex++] = (byte)(sendDataBuff[i] & 0xFF);
            }

            // A single attempt. No pause between blocks is added here.
            OperateResult<byte[]> tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);

            if (tempResult.IsSuccess)
            {
                // Only the reply length is checked, as in steps 2 to 4.
                byte[] dataBuf = tempResult.Content.RemoveBegin(5);
                if (dataBuf.Length > 4)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Decodes packed BCD, two decimal digits per byte, with the high nibble the tens digit.
        /// GetBytes yields the machine byte order, and Reverse puts the most significant byte first
        /// when BitConverter.IsLittleEndian is true. Example: 0x0250 gives bytes 00 00 02 50, so v
        /// becomes 0, 0, 2, then 2 × 100 + 50 = 250. Nibbles above 9 are not rejected, so 0x0A
        /// decodes as 10.
        /// </summary>
        public uint BCDToInt(uint bcd)
        {
            // v accumulates two decimal digits per byte; four bytes can reach at most 99999999,
            // which fits in a uint.
            uint v = 0;

            // GetBytes(uint) always yields four bytes, so the loop runs exactly four times.
            foreach (byte number in BitConverter.GetBytes(bcd).Reverse())
            {
                // Moves the digits gathered so far two decimal places left before this byte's pair
                // is added.
                v *= 100;
                // The high nibble is the tens digit: byte 0x25 adds 20 here and 5 on the next
                // line.
                v += (uint)((number >> 4) * 10);
                v += (uint)(number & 0xF);
            }
            // For 0x0999 the four bytes 00 00 09 99 give 0, 0, 9 and then 900 + 99 = 999.
            return v;
        }

        /// <summary>
        /// Packs a decimal value into BCD, one digit per nibble, with the lowest digit in bits 0–3.
        /// Example: 250 becomes 0x250. Zero returns 0 because the loop never runs. Values up to
        /// 99999999 (eight digits) fit in the 32-bit result.
        /// </summary>
        public uint IntToBCD(uint value)
        {
            uint retval = 0;
            byte shift = 0;

            // Stops when no digits remain, so leading zero digits never produce nibbles.
            while (value != 0)
            {
                // Example for 250: the first pass adds 0 at bits 0–3, the second adds 5 at bits
                // 4–7 (0x50), and the third adds 2 at bits 8–11 (0x200), giving 0x250.
                retval |= ((value % 10) << (shift * 4));
                // shift counts the digits written so far and sets the nibble position for the next
                // one.
                ++shift;
                value /= 10;
            }
            // 45 returns 0x45 and 7 returns 0x7. No leading zero nibbles are produced.
            return retval;
        }

        #region 依 unit (0xFA = Gateway 本身，其他 = 經 Gateway 的 Master/Slave) 讀寫暫存器
        /// <summary>
        /// Generic FC03 read used by the base-class helpers ReadWord and ReadShorts. It builds the
        /// same 12-byte frame as the hand-written getters, but with the caller's unit id, address
        /// and count.
        /// </summary>
        protected override byte[] ReadRegisters(byte modbusID, ushort address, ushort count, int tryTimes)
        {
            // Address and count are split high byte first, so address 0xF000 with count 8 gives F0
            // 00 00 08.
            byte[] sendCommand = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x06, modbusID, 0x03, (byte)(address >> 8), (byte)address, (byte)(count >> 8), (byte)count };
            // Retries up to tryTimes, at least once, with a pause of Timeout milliseconds after
            // each pass that does not return.
            for (int i = 0; i < Math.Max(tryTimes, 1); System.Threading.Thread.Sleep(Timeout), i++)
            {
                OperateResult<byte[]> tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                // Index 7 of the reply is the function code. Requiring 0x03 rejects an exception
                // reply, whose function byte has its high bit set.
                if (tempResult.IsSuccess && tempResult.Content.Length > 9 && tempResult.Content[7] == 0x03)
                    return tempResult.Content.RemoveBegin(9);
            }
            // null, not an empty array, signals failure. ReadWord, ReadShorts and the module
            // getters test for it.
            return null;
        }

        /// <summary>
        /// Generic FC16 write used by SetModbusID, the filter setters, the module setters and
        /// SetIAPStatus_TCP.
        /// </summary>
        protected override bool WriteRegisters(byte modbusID, ushort address, ushort[] values, int tryTimes)
        {
            // The MBAP length is 7 for unit id, function, two address bytes, two count bytes and
            // the byte count, plus two per value. Two values give 11.
            int length = 7 + values.Length * 2;
            // The quantity's high byte is fixed at 0 and the byte count is a single byte, so the
            // header describes the values correctly only up to 127 of them.
            byte[] sendCommand = new byte[] { 0x00, 0x00, 0x00, 0x00, (byte)(length >> 8), (byte)length, modbusID, 0x10, (byte)(address >> 8), (byte)address, 0x00, (byte)values.Length, (byte)(values.Length * 2) }
                .Concat(values.SelectMany(v => new[] { (byte)(v >> 8), (byte)v })).ToArray();
            // Retries up to tryTimes, at least once, with a pause of Timeout milliseconds after
            // each pass that does not return.
            for (int i = 0; i < Math.Max(tryTimes, 1); System.Threading.Thread.Sleep(Timeout), i++)
            {
                OperateResult<byte[]> tempResult = m_Modbus.QuaberelDefineTCP_GW_TO_MS(sendCommand);
                // Requires the echoed function code 0x10 at index 7. The echoed address and
                // quantity are not compared with what was sent.
                if (tempResult.IsSuccess && tempResult.Content.Length > 9 && tempResult.Content[7] == 0x10)
                    return true;
            }
            // false after every attempt failed or came back short or with another function code.
            return false;
        }
        #endregion

        #region 經 Gateway 到 Master/Slave 的模組命令 (第一版沒有這條路徑，命令自成一份)
        /// <summary> 模組是否回應 (0x4000) </summary>
        public bool GetSlaveIDAlive(byte modbusID, int tryTimes = 3) => ReadRegisters(modbusID, 0x4000, 1, tryTimes) != null;

        /// <summary> 模組型號代碼 (0x8002)，例如 0x0201 = GFDI-RM01N </summary>
        public ushort? GetModuleType(byte modbusID, int tryTimes = 3) => ReadWord(modbusID, 0x8002, tryTimes);

        /// <summary> 序號 "yywwsssss" (0x8003: 年、週，0x8004: 序號) </summary>
        public string GetSerialNumber(byte modbusID, int tryTimes = 3)
        {
            // Reads 0x8003 and 0x8004 through the generic path, so any unit id can be queried with
            // the caller's tryTimes. GetGatewayYearWeekSN, by contrast, is fixed to 0xFA and three
            // attempts.
            byte[] data = ReadRegisters(modbusID, 0x8003, 2, tryTimes);
            if (data == null || data.Length < 4)
                return string.Empty;
            // Same layout as GetGatewayYearWeekSN. Bytes 18 2A 01 00 give "24", "42" and "00256",
            // joined as "244200256".
            return data[0].ToString().PadLeft(2, '0') + data[1].ToString().PadLeft(2, '0') + (data[2] << 8 | data[3]).ToString().PadLeft(5, '0');
        }

        /// <summary> 資料保護 (0x5000 = 0)，之後的設定寫入暫存 </summary>
        public bool SetDataProtect(byte modbusID = 0, int tryTimes = 3) => WriteRegisters(modbusID, 0x5000, new ushort[] { 0 }, tryTimes);

        /// <summary> 資料生效 (0x5001 = 1) </summary>
        public bool SetDataEffective(byte modbusID = 0, int tryTimes = 3) => WriteRegisters(modbusID, 0x5001, new ushort[] { 1 }, tryTimes);

        /// <summary> 類比/RTD 偏移 (0xD000，4 通道 i16) </summary>
        public List<short?> GetOffset(byte modbusID, int tryTimes = 3) => ReadShorts(modbusID, 0xD000, 4, tryTimes);

        /// <summary>
        /// Each short is cast to ushort as two's complement, so an offset of −5 is written as
        /// 0xFFFB. A null entry throws InvalidOperationException at Value before anything is sent.
        /// The list length sets how many registers from 0xD000 are written.
        /// </summary>
        public bool SetOffset(byte modbusID, List<short?> offset, int tryTimes = 3) => WriteRegisters(modbusID, 0xD000, offset.Select(v => (ushort)v.Value).ToArray(), tryTimes);

        /// <summary> 類比模式 (0xE000，4 通道) </summary>
        public List<byte?> GetAnalogVoltageMode(byte modbusID, int tryTimes = 3) => ReadShorts(modbusID, 0xE000, 4, tryTimes)?.Select(v => (byte?)v.Value).ToList();

        /// <summary>
        /// Each byte code becomes one register with a zero high byte, written to consecutive
        /// registers starting at 0xE000. A null entry throws at Value before sending.
        /// </summary>
        public bool SetAnalogVoltageMode(byte modbusID, List<byte?> voltageMode, int tryTimes = 3) => WriteRegisters(modbusID, 0xE000, voltageMode.Select(v => (ushort)v.Value).ToArray(), tryTimes);

        /// <summary> 類比上下限 (0xF000，每通道 下限、上限 各 i16) </summary>
        public Analog_Model GetLimit(byte modbusID, int tryTimes = 3)
        {
            // Eight registers: a lower and an upper limit for each of four channels.
            List<short?> values = ReadShorts(modbusID, 0xF000, 8, tryTimes);
            // null when the read fails or returns fewer than 16 data bytes, as ReadShorts reports
            // it.
            if (values == null)
                return null;
            // Even indexes are lower limits and odd indexes upper limits. Values −100, 100, 0, 500
            // … give LowerLimit {−100, 0, …} and UpperLimit {100, 500, …}.
            return new Analog_Model() { LowerLimit = values.Where((v, i) => i % 2 == 0).ToList(), UpperLimit = values.Where((v, i) => i % 2 == 1).ToList() };
        }

        /// <summary>
        /// Interleaves the lower and upper limits back into the register order GetLimit reads.
        /// </summary>
        public bool SetLimit(byte modbusID, Analog_Model limit, int tryTimes = 3)
        {
            // Zip stops at the shorter list, so unequal lists write only the matching pairs. A
            // null entry throws at Value, and a negative limit is written as two's complement, so
            // −1 becomes 0xFFFF.
            return WriteRegisters(modbusID, 0xF000, limit.LowerLimit.Zip(limit.UpperLimit, (lo, hi) => new[] { (ushort)lo.Value, (ushort)hi.Value }).SelectMany(v => v).ToArray(), tryTimes);
        }

        /// <summary> RTD 參數 (0xF000: 電阻模式 i16，接線方式/溫度單位各 1 B) </summary>
        public RT_Model GetRTDParam(byte modbusID, int tryTimes = 3)
        {
            // Four registers are requested, and the decoding below uses the first two.
            byte[] data = ReadRegisters(modbusID, 0xF000, 4, tryTimes);
            // null on failure or when fewer than four data bytes arrived.
            if (data == null || data.Length < 4)
                return null;
            // Register 0 is the resistance mode, high byte first. Register 1 carries the wiring
            // mode in its high byte and the temperature unit in its low byte. Bytes 00 02 01 00
            // give mode 2, wiring 1 and unit 0.
            return new RT_Model() { ResistanceMode = (short)(data[0] << 8 | data[1]), WiringMode = data[2], TemperatureUnit = data[3] };
        }

        /// <summary> 與讀取同一格式，寫入 4 組 (8 個暫存器) </summary>
        public bool SetRTDParam(byte modbusID, RT_Model rtModel, int tryTimes = 3)
        {
            // Builds the two registers in read order, with the wiring mode shifted into the high
            // byte and the unit in the low byte. Any null property throws at Value.
            ushort[] pair = { (ushort)rtModel.ResistanceMode.Value, (ushort)(rtModel.WiringMode.Value << 8 | rtModel.TemperatureUnit.Value) };
            // The pair is repeated four times, so the eight registers from 0xF000 receive the same
            // two values in turn.
            return WriteRegisters(modbusID, 0xF000, pair.Concat(pair).Concat(pair).Concat(pair).ToArray(), tryTimes);
        }
        #endregion

        /// <summary> 寫入 Flash (0xFA5A = 0x33CC) / 套用網路設定 (0xFA5B = 0xAA55) </summary>
        public bool SetFlash(int tryTimes = 3) => AnyTry(tryTimes, GatewayUpdateStep2);

        /// <summary>
        /// AnyTry calls GatewayUpdateStep3 up to tryTimes times, at least once, and stops at the
        /// first true. There is no pause between attempts, because step 3 has none.
        /// </summary>
        public bool SetNetwork(int tryTimes = 3) => AnyTry(tryTimes, GatewayUpdateStep3);

        /// <summary> 模組 (經 Gateway) 的鮑率與模式 (0x6001、0x6002) </summary>
        public bool SetBuadRateAndMode(byte modbusID, ushort? baudRate, ushort? mode, int tryTimes = 3) => WriteRegisters(modbusID, 0x6001, new ushort[] { baudRate.Value, mode.Value }, tryTimes);

        #region RS485 通道 (channel 0~3)：依通道交給 GetRS485ChannelN… / SetRS485ChannelN…，程式用的暫存器代碼在此與其文字互換
        /// <summary>
        /// The index is the baud code: index 4 is "9600", code 0x04. Entry 0 is the empty string,
        /// so codes 1 to 12 line up with the getters' switch.
        /// </summary>
        private static readonly string[] m_RS485BaudRates = { "", "1200", "2400", "4800", "9600", "14400", "19200", "38400", "57600", "115200", "230400", "1228800", "1572000" };

        /// <summary>
        /// Indexes 0 to 2 match parity codes 0 to 2 in the per-channel getters and setters.
        /// </summary>
        private static readonly string[] m_RS485Parities = { "None", "Even", "Odd" };

        /// <summary>
        /// Index 0 is "8" and index 1 is "7", the data-bits codes.
        /// </summary>
        private static readonly string[] m_RS485DataBits = { "8", "7" };

        /// <summary>
        /// Index 0 is one stop bit and index 1 is two.
        /// </summary>
        private static readonly string[] m_RS485StopBits = { "1", "2" };

        /// <summary> 文字在表中的位置即暫存器代碼；讀不到 (空字串) 或不在表中為 null </summary>
        private static ushort? RS485Code(string[] table, string text) => text == string.Empty || Array.IndexOf(table, text) < 0 ? (ushort?)null : (ushort)Array.IndexOf(table, text);

        /// <summary> 模式 (0x4000 Master / 0xC000 Slave) 與逾時 </summary>
        public (ushort? mode, ushort? timeout) GetRS485ModeAndTimeout(byte channel)
        {
            // The channel indexes a new four-element delegate array, so 0 is channel 1, and 4 or
            // more throws IndexOutOfRangeException before any request.
            string mode = new Func<string>[] { GetRS485Channel1Mode, GetRS485Channel2Mode, GetRS485Channel3Mode, GetRS485Channel4Mode }[channel]();
            // The timeout getter reads the same register again, so a full call makes at least two
            // requests and up to six.
            string timeout = new Func<string>[] { GetRS485Channel1Timeout, GetRS485Channel2Timeout, GetRS485Channel3Timeout, GetRS485Channel4Timeout }[channel]();
            // Maps the text back to the flags the setters write: "Master" to 0x4000, "Slave" to
            // 0xC000, and the empty string to null. ushort.Parse receives the decimal text
            // BCDToInt produced, for example "250" becomes 250.
            return (mode == "Master" ? (ushort?)0x4000 : mode == "Slave" ? (ushort?)0xC000 : null, timeout == string.Empty ? (ushort?)null : ushort.Parse(timeout));
        }

        /// <summary>
        /// Only a mode equal to 0xC000 selects slave; null, 0x4000 and any other value send
        /// "Master". A null timeout throws InvalidOperationException at Value, so nothing is sent.
        /// </summary>
        public bool SetRS485ModeAndTimeout(byte channel, ushort? mode, ushort? timeout) => new Func<string, ushort, bool>[] { SetRS485Channel1ModeAndTimeout, SetRS485Channel2ModeAndTimeout, SetRS485Channel3ModeAndTimeout, SetRS485Channel4ModeAndTimeout }[channel](mode == 0xC000 ? "Slave" : "Master", timeout.Value);

        /// <summary>
        /// Turns the getter's text into its index in m_RS485BaudRates, so "9600" becomes 4.
        /// RS485Code's empty-string test matters here: entry 0 of this table is also empty, and
        /// without the test a failed read would become code 0.
        /// </summary>
        public ushort? GetRS485BaudRate(byte channel) => RS485Code(m_RS485BaudRates, new Func<string>[] { GetRS485Channel1BaudRate, GetRS485Channel2BaudRate, GetRS485Channel3BaudRate, GetRS485Channel4BaudRate }[channel]());

        /// <summary>
        /// "8" becomes 0 and "7" becomes 1. A failed or unrecognised read gives null.
        /// </summary>
        public ushort? GetRS485DataBits(byte channel) => RS485Code(m_RS485DataBits, new Func<string>[] { GetRS485Channel1DataBits, GetRS485Channel2DataBits, GetRS485Channel3DataBits, GetRS485Channel4DataBits }[channel]());

        /// <summary>
        /// "None" becomes 0, "Even" 1 and "Odd" 2. A failed read gives null.
        /// </summary>
        public ushort? GetRS485Parity(byte channel) => RS485Code(m_RS485Parities, new Func<string>[] { GetRS485Channel1Parity, GetRS485Channel2Parity, GetRS485Channel3Parity, GetRS485Channel4Parity }[channel]());

        /// <summary>
        /// "1" becomes 0 and "2" becomes 1. A failed read gives null.
        /// </summary>
        public ushort? GetRS485StopBits(byte channel) => RS485Code(m_RS485StopBits, new Func<string>[] { GetRS485Channel1StopBits, GetRS485Channel2StopBits, GetRS485Channel3StopBits, GetRS485Channel4StopBits }[channel]());

        /// <summary>
        /// The code indexes m_RS485BaudRates before the setter runs. Code 4 sends "9600", code 0
        /// sends the empty entry, which the setter writes as 0x00, and a code above 12 throws
        /// IndexOutOfRangeException with nothing sent.
        /// </summary>
        public bool SetRS485BaudRate(byte channel, ushort? baudRate) => new Func<string, bool>[] { SetRS485Channel1BaudRate, SetRS485Channel2BaudRate, SetRS485Channel3BaudRate, SetRS485Channel4BaudRate }[channel](m_RS485BaudRates[baudRate.Value]);

        /// <summary>
        /// Code 3 or higher throws IndexOutOfRangeException, and null throws at Value, both before
        /// anything is sent.
        /// </summary>
        public bool SetRS485Parity(byte channel, ushort? parity) => new Func<string, bool>[] { SetRS485Channel1Parity, SetRS485Channel2Parity, SetRS485Channel3Parity, SetRS485Channel4Parity }[channel](m_RS485Parities[parity.Value]);

        /// <summary>
        /// Code 0 sends "1" and code 1 sends "2". Higher codes throw before anything is sent.
        /// </summary>
        public bool SetRS485StopBits(byte channel, ushort? stopBits) => new Func<string, bool>[] { SetRS485Channel1StopBits, SetRS485Channel2StopBits, SetRS485Channel3StopBits, SetRS485Channel4StopBits }[channel](m_RS485StopBits[stopBits.Value]);

        /// <summary>
        /// Returns the getter's text unchanged, including the empty string on failure.
        /// </summary>
        public string GetRS485IP(byte channel) => new Func<string>[] { GetRS485Channel1IpAddress, GetRS485Channel2IpAddress, GetRS485Channel3IpAddress, GetRS485Channel4IpAddress }[channel]();

        /// <summary>
        /// The text goes straight to IPAddress.Parse in the per-channel setter, so bad text throws
        /// there.
        /// </summary>
        public bool SetRS485IP(byte channel, string ip) => new Func<string, bool>[] { SetRS485Channel1IpAddress, SetRS485Channel2IpAddress, SetRS485Channel3IpAddress, SetRS485Channel4IpAddress }[channel](ip);

        /// <summary>
        /// Turns the per-channel getter's two strings into bytes, minimum first.
        /// </summary>
        public (byte? startID, byte? endID) GetRS485IDRange(byte channel)
        {
            // Index 0 holds the minimum and index 1 the maximum, as the per-channel getters fill
            // them.
            string[] range = new Func<string[]>[] { GetRS485Channel1IDRange, GetRS485Channel2IDRange, GetRS485Channel3IDRange, GetRS485Channel4IDRange }[channel]();
            // Only index 0 is tested, because the getters fill both entries or neither. byte.Parse
            // receives decimal text such as "32" from the getter.
            return range[0] == string.Empty ? ((byte?)null, (byte?)null) : ((byte?)byte.Parse(range[0]), (byte?)byte.Parse(range[1]));
        }

        /// <summary>
        /// startID goes to ID_Min and endID to ID_Max, so GetRS485IDRange returns them in the same
        /// order. A null in either throws at Value before sending.
        /// </summary>
        public bool SetRS485IDRange(byte channel, byte? startID, byte? endID) => new Func<byte, byte, bool>[] { SetRS485Channel1IdRange, SetRS485Channel2IdRange, SetRS485Channel3IdRange, SetRS485Channel4IdRange }[channel](startID.Value, endID.Value);
        #endregion

        #region 韌體更新 (IAP) 暫存器
        /// <summary> IAP 狀態 (0xFA63) 的值：0x1 更新模式、0x8000 BootLoader ... (GatewayUpdateStep0 只回報有無回應) </summary>
        public ushort? GetIAPStatus_TCP(int tryTimes = 3) => ReadWord(0xFA, 0xFA63, tryTimes);

        /// <summary> 寫入 1 由 GatewayUpdateStep1 送出；此處留給第一版沒有命令的值 (結束時寫回 0) </summary>
        public bool SetIAPStatus_TCP(ushort status, int tryTimes = 3) => WriteRegisters(0xFA, 0xFA63, new ushort[] { status }, tryTimes);
        #endregion
    }
}
