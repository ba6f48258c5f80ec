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
    }
}
