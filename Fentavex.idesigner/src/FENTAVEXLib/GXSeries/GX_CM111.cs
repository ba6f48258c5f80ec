using HslCommunication;

namespace Fentavex.idesigner.FENTAVEXLib.GXSeries
{
    /// <summary>
    /// GX 9010N MODBUS RTU 功能
    /// </summary>
    public class GX_CM111 : IModbusRTU
    {
        #region 建構式
        /// <summary>
        /// 建構式
        /// </summary>
        /// <param name="modbus">MODBUS 物件</param>
        public GX_CM111(ModbusRTUCtx modbus)
            : base(modbus)
        {
            // Adds only the constructor; all Modbus RTU behaviour comes from IModbusRTU.
            m_Modbus = modbus;
        }
        #endregion

        /// <summary>
        /// 設定/取得 Modbus RTU 模式致能 (0xC9, 1 B)
        /// </summary>
        public bool SetModeEnable(byte slotID, byte? modeEnable, int tryTimes = 3) => WriteFrame(slotID, 0xC9, new byte[] { modeEnable.Value }, tryTimes);
        public byte? GetModeEnable(byte slotID, int tryTimes = 3) { byte[] data = ReadFrame(slotID, 0xC9, new byte[0], tryTimes); return data?.Length == 1 ? data[0] : (byte?)null; }
    }
}
