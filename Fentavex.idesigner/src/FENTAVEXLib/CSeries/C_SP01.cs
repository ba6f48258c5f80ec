/*
 * Passes the Modbus RTU context to the base constructor and also stores it in m_Modbus.
 */
namespace Fentavex.idesigner.FENTAVEXLib.CSeries
{
    public class C_SP01 : IModbusRTU
    {
        public C_SP01(ModbusRTUCtx modbus) : base(modbus)
        {
            m_Modbus = modbus;
        }
    }
}
