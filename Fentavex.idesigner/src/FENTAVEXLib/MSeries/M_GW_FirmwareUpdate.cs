/*
 * Reads a gateway's firmware version and IAP status and writes its IAP mode and update-step data,
 * all through the one ModbusRTUCtx given to the constructor. Reads use DauddinDefineTCP or
 * DauddinDefineTCP2, and writes use TcpWrite with the register address passed as decimal text. The
 * register byte order is swapped depending on the context's IsRegisterReverse flag: the version
 * read swaps when the flag is clear, and the IAP read swaps when it is set. Each write method
 * reduces its OperateResult to a bool.
 */
using HslCommunication;
using Fentavex.idesigner.Models.MSeries;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.idesigner.FENTAVEXLib.MSeries
{
    public class M_GW_FirmwareUpdate
    {
        /// <summary>
        /// Shared connection that every read and write in this class goes through; it is set only
        /// by the constructor.
        /// </summary>
        private ModbusRTUCtx m_Modbus = null;
        protected const int Timeout = 100;

        public M_GW_FirmwareUpdate(ModbusRTUCtx modbus)
        {
            m_Modbus = modbus;
        }
        public string GetFirmwareVersion_Command()
        {
            string tempString = string.Empty;
            // Reads two registers at offset 0 of address 8005, which supply the four bytes of the
            // version string.
            var content = m_Modbus.DauddinDefineTCP("8005", 0, 2);
            #region content error handle
            if (content.IsSuccess == false)
            {
                // A failed read with no content gets two zero registers, so the byte loop below
                // still runs and yields four NUL characters joined by dots instead of throwing.
                if (content.Content == null)
                {
                    content.Content = new ushort[2];
                }
            }
            else
            {
                if (!m_Modbus.IsRegisterReverse)
                {
                    for (uint i = 0; i < content.Content.Length; i++)
                    {
                        // Swaps the two bytes of each register, e.g. 0x1234 becomes 0x3412.
                        content.Content[i] = (ushort)(content.Content[i] << 8 | content.Content[i] >> 8);
                    }
                }

            }          
            #endregion
            var bytes = new byte[4];
            ushort[] u8 = content.Content;
            int u8Index = 0;
            // Takes the low byte of each register first, e.g. registers 0x3130 and 0x3332 give
            // bytes 0x30, 0x31, 0x32, 0x33.
            for (var i = 0; i < 2; i++)
            {
                bytes[u8Index++] = (byte)(u8[i] & 0xff);
                bytes[u8Index++] = (byte)((u8[i] >> 8) & 0xff);
            }

            tempString = String.Join(".", Array.ConvertAll(bytes, b => ((char)b).ToString()));

            return tempString;
        }


        public List<string> GetIAPMode()
        {
            List<string> IAPModeList = new List<string>();

            // Reads the single status register at FA63.
            var content = m_Modbus.DauddinDefineTCP2("FA63", 0);

            if (content.IsSuccess)
            {
                if (m_Modbus.IsRegisterReverse)
                {
                    content.Content = (ushort)(content.Content << 8 | content.Content >> 8);
                }

                // Each bit is tested on its own, so several labels can appear together; bit 0x0010
                // and bits 0x0100 to 0x4000 are not examined.
                if ((ushort)(content.Content & 0x0001) == 0x0001)
                {
                    IAPModeList.Add("更新模式");
                }

                if ((ushort)(content.Content & 0x0002) == 0x0002)
                {
                    IAPModeList.Add("Image Code 正在燒錄中");
                }

                if ((ushort)(content.Content & 0x0004) == 0x0004)
                {
                    IAPModeList.Add("Image Code 燒錄完成");
                }

                if ((ushort)(content.Content & 0x0008) == 0x0008)
                {
                    IAPModeList.Add("Image CodeChksum 有 Error 狀態");
                }

                if ((ushort)(content.Content & 0x0020) == 0x0020)
                {
                    IAPModeList.Add("AP Code 正在燒錄中");
                }

                if ((ushort)(content.Content & 0x0040) == 0x0040)
                {
                    IAPModeList.Add("AP Code 燒錄完成");
                }

                if ((ushort)(content.Content & 0x0080) == 0x0080)
                {
                    IAPModeList.Add("AP Code Chksum 有 Error 狀態");
                }

                // Bit 15 always adds exactly one of the two mode labels, so a successful read
                // returns at least one entry, while a failed read returns an empty list.
                if ((ushort)(content.Content & 0x8000) == 0x8000)
                {
                    IAPModeList.Add("BootLoader Mode");
                }
                else
                {
                    IAPModeList.Add("AP Mode");
                }
                string tempIndex = string.Empty;

                for (int i = 0; i < IAPModeList.Count; i++)
                {
                    tempIndex = tempIndex + $"[{i}]"+ IAPModeList[i];
                }

                return IAPModeList;
            }
            else
                return IAPModeList;
        }

        public bool SetIAPMode(ushort tempIAPMode)
        {
            // Hex FA63 parses to 64099, and its decimal text is the address handed to TcpWrite.
            string tempIAPModeAddr = Convert.ToString(ushort.Parse("FA63", System.Globalization.NumberStyles.HexNumber));

            OperateResult content = m_Modbus.TcpWrite(tempIAPModeAddr, tempIAPMode);

            if (content.IsSuccess)
            {
                return true;
            }
            else
            {
                return false;
            }


        }
        public bool SetUpdateStep4_Command(ushort[] sendHeaderBuff)
        {
            // Hex FA64 is 64100; the whole buffer is written starting at that register.
            string tempIAPModeAddr = Convert.ToString(ushort.Parse("FA64", System.Globalization.NumberStyles.HexNumber));

            OperateResult content = m_Modbus.TcpWrite(tempIAPModeAddr, sendHeaderBuff);

            if (content.IsSuccess)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool SetUpdateStep5_Command(ushort[] sendHeaderBuff)
        {
            // Hex FA62 is 64098; the buffer is written starting there, with the same bool result
            // as the other setters.
            string tempIAPModeAddr = Convert.ToString(ushort.Parse("FA62", System.Globalization.NumberStyles.HexNumber));

            OperateResult content = m_Modbus.TcpWrite(tempIAPModeAddr, sendHeaderBuff);

            if (content.IsSuccess)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



    }
}
