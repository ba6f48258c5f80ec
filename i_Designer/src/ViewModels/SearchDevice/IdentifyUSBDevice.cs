/*
 * Finds serial ports whose Windows device name marks them as a given kind of device. The port
 * names from SerialPort are matched against WMI Plug and Play entries whose names contain "(COM".
 * A port is kept when its entry's name also holds one of that kind's keywords.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;

namespace i_Designer.ViewModels.SearchDevice
{
    /// <summary>
    /// 依 USB 裝置種類找出已連接的 COM 埠
    /// </summary>
    public static class IdentifyUSBDevice
    {
        /// <summary>
        /// 各種類裝置在系統裝置名稱中的關鍵字
        /// </summary>
        private static readonly Dictionary<USBDevice, string[]> m_Keywords = new Dictionary<USBDevice, string[]>
        {
            { USBDevice.SLAVES, new[] { "SLAVE" } },
            { USBDevice.MS, new[] { "MS30", "GFMS" } },
            { USBDevice.GW, new[] { "GFGW" } },
            { USBDevice.Coupler, new[] { "COUPLER", "GF2-C", "GX-CL" } },
            { USBDevice.Nemo, new[] { "NEMO", "GFN" } },
        };

        /// <summary>
        /// 取得指定種類裝置的 COM 名稱 (例如 "COM3")；系統沒有列出任何埠時回傳空清單
        /// </summary>
        public static List<string> Get(USBDevice device)
        {
            var ports = SerialPort.GetPortNames().ToList();
            var result = new List<string>();
            // With no ports there is nothing to match, so the WMI query is skipped.
            if (ports.Count == 0)
                return result;
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT Name FROM Win32_PnPEntity WHERE Name LIKE '%(COM%'"))
                {
                    foreach (ManagementObject item in searcher.Get())
                    {
                        string name = item["Name"]?.ToString() ?? string.Empty;
                        // Matching on "(" + port + ")" keeps COM1 from matching an entry named
                        // "(COM10)".
                        string com = ports.FirstOrDefault(p => name.Contains("(" + p + ")"));
                        // The name is upper-cased before the test, so keywords must be upper case.
                        // A device kind without an entry throws inside the try and leaves the list
                        // empty.
                        if (com != null && m_Keywords[device].Any(k => name.ToUpper().Contains(k)))
                            result.Add(com);
                    }
                }
            }
            catch (System.Exception)
            {
                // 無 WMI (非 Windows) 時無法辨識裝置種類
            }
            // No de-duplication is done, so a port named by several entries appears several times.
            return result;
        }
    }
}
