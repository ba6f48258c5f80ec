/*
 * Passes the Modbus RTU context to the base constructor and also stores it in m_Modbus.
 */
namespace Fentavex.idesigner.FENTAVEXLib.GXSeries
{
    public class GX_RT : IRT
    {
        public GX_RT(ModbusRTUCtx modbus) : base(modbus)
        {
            m_Modbus = modbus;
        }
    }
}
