// Stand-in for HslCommunication written for this project from its calls: hex text and the Modbus CRC-16.
using System;
using System.Linq;

namespace HslCommunication.BasicFramework {
    public static class SoftBasic {
        /// <summary>
        /// This stub puts a space between the bytes. The library's one-argument form joins them
        /// with no separator.
        /// </summary>
        public static string ByteToHexString(byte[] value) => value == null ? "" : BitConverter.ToString(value).Replace("-", " ");
        public static byte[] HexStringToBytes(string hex) {
            string s = new string(hex.Where(Uri.IsHexDigit).ToArray());
            return Enumerable.Range(0, s.Length / 2).Select(i => Convert.ToByte(s.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}

namespace HslCommunication.Serial {
    public static class SoftCRC16 {
        // Standard Modbus CRC-16 (init 0xFFFF, reflected poly 0xA001), low byte first.
        public static ushort Compute(byte[] data, int length) {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++) {
                crc ^= data[i];
                for (int b = 0; b < 8; b++) crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
        public static byte[] CRC16(byte[] data) {
            ushort crc = Compute(data, data.Length);
            byte[] r = new byte[data.Length + 2];
            data.CopyTo(r, 0);
            r[data.Length] = (byte)crc;
            r[data.Length + 1] = (byte)(crc >> 8);
            return r;
        }
        public static bool CheckCRC16(byte[] frame) =>
            frame != null && frame.Length > 2 && Compute(frame, frame.Length - 2) == (frame[frame.Length - 2] | frame[frame.Length - 1] << 8);
    }
}
