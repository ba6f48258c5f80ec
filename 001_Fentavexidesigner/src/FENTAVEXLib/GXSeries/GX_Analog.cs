using HslCommunication;

namespace Fentavex.idesigner.FENTAVEXLib.GXSeries
{
    /// <summary>
    /// Adds only the constructor; behaviour comes from IAnalog.
    /// </summary>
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
            // Stores the context in the base class field as well.
            m_Modbus = modbus;
        }
        #endregion
    }
}
