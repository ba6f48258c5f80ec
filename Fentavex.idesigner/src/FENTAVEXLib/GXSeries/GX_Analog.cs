/*
 * Gets and sets the AI inhibit frequency of a GX analog module as the one-byte register 0xA7
 * through WriteFrame and ReadFrame; a read returns null unless exactly one byte comes back, and a
 * null value to set throws at .Value.
 */
using HslCommunication;

namespace Fentavex.idesigner.FENTAVEXLib.GXSeries
{
    public class GX_Analog : IAnalog
    {
        #region 建構式
        /// <summary>
        /// 建構式
        /// </summary>
        /// <param name="modbus">MODBUS 物件</param>
        public GX_Analog(ModbusRTUCtx modbus)
            : base(modbus)
        {
            m_Modbus = modbus;
        }
        #endregion

        /// <summary>
        /// 設定/取得 AI 抑制頻率 (0xA7, 1 B)
        /// </summary>
        public bool SetAIInhibitFrequency(byte slotID, byte? inhibitFrequency, int tryTimes = 3) => WriteFrame(slotID, 0xA7, new byte[] { inhibitFrequency.Value }, tryTimes);
        public byte? GetAIInhibitFrequency(byte slotID, int tryTimes = 3) { byte[] data = ReadFrame(slotID, 0xA7, new byte[0], tryTimes); return data?.Length == 1 ? data[0] : (byte?)null; }
    }
}
