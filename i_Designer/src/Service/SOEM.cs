/*
 * Declares P/Invoke bindings to a native EtherCAT master library and adds static helpers that read
 * slave SII EEPROM words, turn a block into printable ASCII, and compute the CRC-8 of its settings
 * area. All master state sits behind the handle that soem_create returns, and every other import
 * takes that handle as its first argument. An empty subclass in a second namespace exposes the
 * same static members under another name.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace i_Designer.Service
{
    /// <summary>
    /// EtherCAT 主站 (SOEM) 原生函式庫 (libsoem) 的呼叫介面
    /// </summary>
    public class SOEM
    {
        private const string DLL = "soem";

        [DllImport(DLL)] public static extern IntPtr soem_create(string ifname);
        [DllImport(DLL)] public static extern int soem_configure(IntPtr handle);
        [DllImport(DLL)] public static extern bool soem_reinit(IntPtr handle, string ifname);
        [DllImport(DLL)] public static extern void soem_destroy(IntPtr handle);
        [DllImport(DLL)] public static extern int soem_slave_count(IntPtr handle);
        [DllImport(DLL)] public static extern IntPtr soem_slave_name(IntPtr handle, int slave);
        [DllImport(DLL)] public static extern uint soem_slave_vendor_Id(IntPtr handle, int slave);
        [DllImport(DLL)] public static extern uint soem_get_slave_product_code(IntPtr handle, int slave);
        [DllImport(DLL)] public static extern uint soem_get_slave_revision(IntPtr handle, int slave);
        [DllImport(DLL)] public static extern uint soem_get_slave_serial(IntPtr handle, int slave);
        [DllImport(DLL)] public static extern ushort soem_get_slave_alias_address(IntPtr handle, int slave);
        [DllImport(DLL)] public static extern ushort soem_get_slave_station_address(IntPtr handle, int slave);
        [DllImport(DLL)] public static extern bool soem_fpwr_write(IntPtr handle, ushort station, ushort register, int length, byte[] data);
        /// <summary>
        /// [Out] copies what the native side writes back into buffer, so the caller must allocate
        /// at least length bytes.
        /// </summary>
        [DllImport(DLL)] public static extern bool soem_fprd_read(IntPtr handle, ushort station, ushort register, int length, [Out] byte[] buffer);
        [DllImport(DLL)] public static extern bool soem_write_eeprom(IntPtr handle, int slave, ushort address, ushort value);
        [DllImport(DLL)] public static extern int soem_read_eeprom(IntPtr handle, int slave, ushort address);

        /// <summary>
        /// 讀取 SII EEPROM 連續 count 個 word；讀不到的 word 為 0
        /// </summary>
        public static ushort[] ReadEepromBlock(IntPtr handle, int slave, ushort start, int count)
        {
            // Each address costs one native call. A negative result is clamped to 0 before the
            // cast, so a failed read gives 0 instead of wrapping to a large ushort.
            return Enumerable.Range(start, count).Select(a => (ushort)Math.Max(soem_read_eeprom(handle, slave, (ushort)a), 0)).ToArray();
        }

        /// <summary>
        /// 讀取 SII EEPROM 區塊並轉為 ASCII (只保留可列印字元)
        /// </summary>
        public static string ReadAsciiBlock(IntPtr handle, int slave, ushort start, int count)
        {
            // Each word is split low byte first, so the word 0x4241 becomes 0x41, 0x42 and reads
            // as "AB". A block of count words gives at most 2 × count characters.
            byte[] raw = ReadEepromBlock(handle, slave, start, count).SelectMany(w => new[] { (byte)w, (byte)(w >> 8) }).ToArray();
            // Control bytes, zero padding and any byte at 0x7F or above are dropped, so the string
            // can be shorter than the block.
            return new string(Encoding.ASCII.GetString(raw).Where(c => c >= 0x20 && c < 0x7F).ToArray());
        }

        /// <summary>
        /// SII 設定區 (word 0-6) 的 CRC-8：多項式 0x07，初值 0xFF
        /// </summary>
        public static byte SIIcrc(byte[] data)
        {
            byte crc = 0xFF;
            foreach (byte b in data)
            {
                crc ^= b;
                // For data {0xFF}, the xor turns the start value into 0x00, and all eight shifts
                // keep it at 0, so the CRC is 0x00.
                for (int i = 0; i < 8; i++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            return crc;
        }
    }
}

namespace i_Designer.Service.SOEMHelper
{
    /// <summary>
    /// 同一介面 (供 using SOEM = i_Designer.Service.SOEMHelper.SOEM)
    /// </summary>
    public class SOEM : Service.SOEM { }
}
