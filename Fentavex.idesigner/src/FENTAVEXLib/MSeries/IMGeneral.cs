using i_Designer.ENUMS;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.idesigner.FENTAVEXLib.MSeries
{
    /// <summary>
    /// M 系列模組共用的暫存器命令 (Master 與 Slave 同一張暫存器表)；
    /// 傳輸方式 (序列 Modbus RTU 或經 Gateway 的 Modbus TCP) 由子類別實作
    /// </summary>
    public abstract class IMGeneral
    {
        /// <summary>
        /// FC03 讀取 count 個暫存器，回傳資料位元組 (每個暫存器 Big-Endian)；全部失敗回傳 null
        /// </summary>
        protected abstract byte[] ReadRegisters(byte modbusID, ushort address, ushort count, int tryTimes);

        /// <summary>
        /// FC16 寫入多個暫存器
        /// </summary>
        protected abstract bool WriteRegisters(byte modbusID, ushort address, ushort[] values, int tryTimes);

        protected ushort? ReadWord(byte modbusID, ushort address, int tryTimes)
        {
            byte[] data = ReadRegisters(modbusID, address, 1, tryTimes);
            return data?.Length >= 2 ? (ushort)(data[0] << 8 | data[1]) : (ushort?)null;
        }

        protected List<short?> ReadShorts(byte modbusID, ushort address, ushort count, int tryTimes)
        {
            byte[] data = ReadRegisters(modbusID, address, count, tryTimes);
            if (data == null || data.Length < count * 2)
                return null;
            return Enumerable.Range(0, count).Select(i => (short?)(short)(data[i * 2] << 8 | data[i * 2 + 1])).ToList();
        }

        /// <summary> 以單次送出的命令重試 tryTimes 次 (至少一次)，有一次成功即 true </summary>
        protected static bool AnyTry(int tryTimes, Func<bool> send) => Enumerable.Range(0, Math.Max(tryTimes, 1)).Any(i => send());

        /// <summary> 設定新的 ModbusID (0x6000) </summary>
        public bool SetModbusID(byte modbusID, byte? newModbusID, int tryTimes = 3) => WriteRegisters(modbusID, 0x6000, new ushort[] { newModbusID.Value }, tryTimes);

        /// <summary> DI 濾波致能 (0xC000) 與濾波時間 (0xC001) </summary>
        public FeatureState GetFilterEnable(byte modbusID, int tryTimes = 3)
        {
            ushort? value = ReadWord(modbusID, 0xC000, tryTimes);
            return value == null ? FeatureState.Error : (value == 0 ? FeatureState.OFF : FeatureState.ON);
        }

        public bool SetFilterEnable(byte modbusID, FeatureState filterEnable, int tryTimes = 3) => WriteRegisters(modbusID, 0xC000, new ushort[] { (ushort)(filterEnable == FeatureState.ON ? 1 : 0) }, tryTimes);

        public ushort? GetFilterTime(byte modbusID, int tryTimes = 3) => ReadWord(modbusID, 0xC001, tryTimes);

        public bool SetFilterTime(byte modbusID, ushort? filterTime, int tryTimes = 3) => WriteRegisters(modbusID, 0xC001, new ushort[] { filterTime.Value }, tryTimes);
    }
}
