/*
 * Adds nothing to IFirmware beyond a constructor that hands the ModbusRTUCtx to the base and also
 * stores it in m_Modbus.
 */
using HslCommunication;

namespace Fentavex.idesigner.FENTAVEXLib.GXSeries
{
    public class GX_Firmware : IFirmware
    {
        #region 建構式
        /// <summary>
        /// 建構式
        /// </summary>
        /// <param name="modbus">MODBUS 物件</param>
        public GX_Firmware(ModbusRTUCtx modbus)
            : base(modbus)
        {
            m_Modbus = modbus;
        }
        #endregion
    }
}
