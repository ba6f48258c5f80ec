using Fentavex.idesigner.Models.Modules;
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

        /// <summary> 模組是否回應 (0x4000) </summary>
        public bool GetSlaveIDAlive(byte modbusID, int tryTimes = 3) => ReadRegisters(modbusID, 0x4000, 1, tryTimes) != null;

        /// <summary> 模組型號代碼 (0x8002)，例如 0x0201 = GFDI-RM01N </summary>
        public ushort? GetModuleType(byte modbusID, int tryTimes = 3) => ReadWord(modbusID, 0x8002, tryTimes);

        /// <summary> 序號 "yywwsssss" (0x8003: 年、週，0x8004: 序號) </summary>
        public string GetSerialNumber(byte modbusID, int tryTimes = 3)
        {
            byte[] data = ReadRegisters(modbusID, 0x8003, 2, tryTimes);
            if (data == null || data.Length < 4)
                return string.Empty;
            return data[0].ToString().PadLeft(2, '0') + data[1].ToString().PadLeft(2, '0') + (data[2] << 8 | data[3]).ToString().PadLeft(5, '0');
        }

        /// <summary> 資料保護 (0x5000 = 0)，之後的設定寫入暫存 </summary>
        public bool SetDataProtect(byte modbusID = 0, int tryTimes = 3) => WriteRegisters(modbusID, 0x5000, new ushort[] { 0 }, tryTimes);

        /// <summary> 資料生效 (0x5001 = 1) </summary>
        public bool SetDataEffective(byte modbusID = 0, int tryTimes = 3) => WriteRegisters(modbusID, 0x5001, new ushort[] { 1 }, tryTimes);

        /// <summary> 設定新的 ModbusID (0x6000) </summary>
        public bool SetModbusID(byte modbusID, byte? newModbusID, int tryTimes = 3) => WriteRegisters(modbusID, 0x6000, new ushort[] { newModbusID.Value }, tryTimes);

        /// <summary> 類比/RTD 偏移 (0xD000，4 通道 i16) </summary>
        public List<short?> GetOffset(byte modbusID, int tryTimes = 3) => ReadShorts(modbusID, 0xD000, 4, tryTimes);

        public bool SetOffset(byte modbusID, List<short?> offset, int tryTimes = 3) => WriteRegisters(modbusID, 0xD000, offset.Select(v => (ushort)v.Value).ToArray(), tryTimes);

        /// <summary> 類比模式 (0xE000，4 通道) </summary>
        public List<byte?> GetAnalogVoltageMode(byte modbusID, int tryTimes = 3) => ReadShorts(modbusID, 0xE000, 4, tryTimes)?.Select(v => (byte?)v.Value).ToList();

        public bool SetAnalogVoltageMode(byte modbusID, List<byte?> voltageMode, int tryTimes = 3) => WriteRegisters(modbusID, 0xE000, voltageMode.Select(v => (ushort)v.Value).ToArray(), tryTimes);

        /// <summary> 類比上下限 (0xF000，每通道 下限、上限 各 i16) </summary>
        public Analog_Model GetLimit(byte modbusID, int tryTimes = 3)
        {
            List<short?> values = ReadShorts(modbusID, 0xF000, 8, tryTimes);
            if (values == null)
                return null;
            return new Analog_Model() { LowerLimit = values.Where((v, i) => i % 2 == 0).ToList(), UpperLimit = values.Where((v, i) => i % 2 == 1).ToList() };
        }

        public bool SetLimit(byte modbusID, Analog_Model limit, int tryTimes = 3)
        {
            return WriteRegisters(modbusID, 0xF000, limit.LowerLimit.Zip(limit.UpperLimit, (lo, hi) => new[] { (ushort)lo.Value, (ushort)hi.Value }).SelectMany(v => v).ToArray(), tryTimes);
        }

        /// <summary> DI 濾波致能 (0xC000) 與濾波時間 (0xC001) </summary>
        public FeatureState GetFilterEnable(byte modbusID, int tryTimes = 3)
        {
            ushort? value = ReadWord(modbusID, 0xC000, tryTimes);
            return value == null ? FeatureState.Error : (value == 0 ? FeatureState.OFF : FeatureState.ON);
        }

        public bool SetFilterEnable(byte modbusID, FeatureState filterEnable, int tryTimes = 3) => WriteRegisters(modbusID, 0xC000, new ushort[] { (ushort)(filterEnable == FeatureState.ON ? 1 : 0) }, tryTimes);

        public ushort? GetFilterTime(byte modbusID, int tryTimes = 3) => ReadWord(modbusID, 0xC001, tryTimes);

        public bool SetFilterTime(byte modbusID, ushort? filterTime, int tryTimes = 3) => WriteRegisters(modbusID, 0xC001, new ushort[] { filterTime.Value }, tryTimes);

        /// <summary> RTD 參數 (0xF000: 電阻模式 i16，接線方式/溫度單位各 1 B) </summary>
        public RT_Model GetRTDParam(byte modbusID, int tryTimes = 3)
        {
            byte[] data = ReadRegisters(modbusID, 0xF000, 4, tryTimes);
            if (data == null || data.Length < 4)
                return null;
            return new RT_Model() { ResistanceMode = (short)(data[0] << 8 | data[1]), WiringMode = data[2], TemperatureUnit = data[3] };
        }

        /// <summary> 與讀取同一格式，寫入 4 組 (8 個暫存器) </summary>
        public bool SetRTDParam(byte modbusID, RT_Model rtModel, int tryTimes = 3)
        {
            ushort[] pair = { (ushort)rtModel.ResistanceMode.Value, (ushort)(rtModel.WiringMode.Value << 8 | rtModel.TemperatureUnit.Value) };
            return WriteRegisters(modbusID, 0xF000, pair.Concat(pair).Concat(pair).Concat(pair).ToArray(), tryTimes);
        }
    }
}
