using Fentavex.idesigner.Models.Modules;
using HslCommunication;
using HslCommunication.BasicFramework;
using HslCommunication.Core;
using HslCommunication.Core.Net;
using HslCommunication.ModBus;
using System;
using System.Net;

namespace Fentavex.idesigner.FENTAVEXLib
{
    /// <summary>
    /// PM-A7000
    /// <para>https://www.icpdas.com/web/product/download/atw/pm-a7000/document/manual/tw/pm-a7000_manual_v100.pdf</para>
    /// </summary>
    public abstract class IEthernet : IGeneral
    {
        public IEthernet(ModbusRTUCtx modbus) : base(modbus)
        { m_Modbus = modbus; }

        /// <summary>
        /// 設定裝置IP
        /// </summary>
        /// <param name="tempIP"></param>
        /// <returns></returns>
        public bool SetIP(string tempIP)
        {
            // ModbusTCP的站號寫0
            byte[] writeData = new byte[9];
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x10;    // Function
            writeData[idx++] = 0x81;    // 129
            writeData[idx++] = 0x04;    // Length
            writeData[idx++] = 0x00;    // I/O TE
            byte[] byteIP = IPAddress.Parse(tempIP).GetAddressBytes();
            writeData[idx++] = byteIP[0];
            writeData[idx++] = byteIP[1];
            writeData[idx++] = byteIP[2];
            writeData[idx++] = byteIP[3];

            // 試3次
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    byte[] resultData = content.Content.RemoveBegin(5).RemoveLast(2);   // 去掉頭尾 5+2 bytes, 取出中間的值
                    // As with the analog writes, success needs 0x81 as the first byte after the
                    // 5-byte header.
                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {   //成功回應
                        return true;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 取得裝置IP
        /// </summary>
        /// <returns></returns>
        public string GetIP()
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x03;    // Function
            writeData[idx++] = 0x81;    // 129
            writeData[idx++] = 0x00;    // address high
            writeData[idx++] = 0x00;    // address low

            // 試3次
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2).SelectMiddle(0, 4); // 去掉頭尾 5+2 bytes, 取出中間的值
                    string result = $"{data[offset++]}.{data[offset++]}.{data[offset++]}.{data[offset++]}";
                    return result;
                }
                System.Threading.Thread.Sleep(100);
            }
            return string.Empty;
        }

        /// <summary>
        /// 設定裝置子網路遮罩
        /// </summary>
        /// <param name="tempMask"></param>
        /// <returns></returns>
        public bool SetMask(string tempMask)
        {
            // ModbusTCP的站號寫0
            byte[] writeData = new byte[9];
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x10;    // Function
            writeData[idx++] = 0x82;    // 130
            writeData[idx++] = 0x04;    // Length
            writeData[idx++] = 0x00;    // I/O TE
            byte[] byteMask = IPAddress.Parse(tempMask).GetAddressBytes();
            writeData[idx++] = byteMask[0];
            writeData[idx++] = byteMask[1];
            writeData[idx++] = byteMask[2];
            writeData[idx++] = byteMask[3];

            // 試3次
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    byte[] resultData = content.Content.RemoveBegin(5).RemoveLast(2);   // 去掉頭尾 5+2 bytes, 取出中間的值
                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {   //成功回應
                        return true;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 取得裝置子網路遮罩
        /// </summary>
        /// <returns></returns>
        public string GetMask()
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x03;    // Function
            writeData[idx++] = 0x82;    // 130
            writeData[idx++] = 0x00;    // address high
            writeData[idx++] = 0x00;    // address low

            // 試3次
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2).SelectMiddle(0, 4); // 去掉頭尾 5+2 bytes, 取出中間的值
                    string result = $"{data[offset++]}.{data[offset++]}.{data[offset++]}.{data[offset++]}";
                    return result;
                }
                System.Threading.Thread.Sleep(100);
            }
            return string.Empty;
        }

        /// <summary>
        /// 設定裝置閘道器
        /// </summary>
        /// <param name="tempGateway"></param>
        /// <returns></returns>
        public bool SetGateway(string tempGateway)
        {
            // ModbusTCP的站號寫0
            byte[] writeData = new byte[9];
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x10;    // Function
            writeData[idx++] = 0x83;    // 131
            writeData[idx++] = 0x04;    // Length
            writeData[idx++] = 0x00;    // I/O TE
            byte[] byteGateway = IPAddress.Parse(tempGateway).GetAddressBytes();
            writeData[idx++] = byteGateway[0];
            writeData[idx++] = byteGateway[1];
            writeData[idx++] = byteGateway[2];
            writeData[idx++] = byteGateway[3];

            // 試3次
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    byte[] resultData = content.Content.RemoveBegin(5).RemoveLast(2);   // 去掉頭尾 5+2 bytes, 取出中間的值
                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {   //成功回應
                        return true;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 取得裝置閘道器
        /// </summary>
        /// <returns></returns>
        public string GetGateway()
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x03;    // Function
            writeData[idx++] = 0x83;    // 131
            writeData[idx++] = 0x00;    // address high
            writeData[idx++] = 0x00;    // address low

            // 試3次
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2).SelectMiddle(0, 4); // 去掉頭尾 5+2 bytes, 取出中間的值
                    string result = $"{data[offset++]}.{data[offset++]}.{data[offset++]}.{data[offset++]}";
                    return result;
                }
                System.Threading.Thread.Sleep(100);
            }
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
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x10;    // Function
            writeData[idx++] = 0x84;    // 132
            // Six payload bytes follow, so the whole frame is 5 + 6 = 11 bytes.
            writeData[idx++] = 0x06;    // Length
            writeData[idx++] = 0x00;    // I/O TE
            writeData[idx++] = tempMAC[0];
            writeData[idx++] = tempMAC[1];
            writeData[idx++] = tempMAC[2];
            writeData[idx++] = tempMAC[3];
            writeData[idx++] = tempMAC[4];
            writeData[idx++] = tempMAC[5];

            // 試3次
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    byte[] resultData = content.Content.RemoveBegin(5).RemoveLast(2);   // 去掉頭尾 5+2 bytes, 取出中間的值
                    if (resultData.Length > 0 && resultData[0] == 0x81)
                    {   //成功回應
                        return true;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 取得裝置MAC位址
        /// </summary>
        /// <returns></returns>
        public string GetMAC()
        {
            //此函式的 I/O Cards 型號至少需為 V2.0.29.1301.
            // 1) 指令長度固定 5 bytes
            byte[] writeData = new byte[5];
            int idx = 0;
            writeData[idx++] = 0x00;    // Slot
            writeData[idx++] = 0x03;    // Function
            writeData[idx++] = 0x84;    // 132
            writeData[idx++] = 0x00;    // address high
            writeData[idx++] = 0x00;    // address low

            // 試3次
            for (int i = 0; i < 3; i++)
            {
                OperateResult<byte[]> content = m_Modbus.FentavexDefine2(writeData);
                // 2) 回應長度至少 7 bytes：站號/功能/長度/暫存器Hi/Lo/值碼
                if (content.IsSuccess && content.Content.Length >= 7)
                {
                    int offset = 0;
                    /* 回應格式：
                     * slot | 0x81 | storage | 00 | 00 | 譯碼 | value | I/Otag */
                    byte[] data = content.Content.RemoveBegin(5).RemoveLast(2).SelectMiddle(0, 6); // 去掉頭尾 5+2 bytes, 取出中間的值
                    string result = string.Empty;
                    // The loop counts with o, but offset picks the byte. Both advance by one, so
                    // they stay the same.
                    for (int o = 0; o < data.Length; o++)
                    {
                        result += $"{data[offset++]:X2}:";
                    }
                    // This removes the colon left after the last pair.
                    result = result.TrimEnd(':');
                    return result;
                }
                System.Threading.Thread.Sleep(100);
            }
            return string.Empty;
        }
    }
}
