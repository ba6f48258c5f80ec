namespace Fentavex.idesigner.FENTAVEXLib.CSeries
{
    public class C_RT : IRT
    {
        /// <summary>
        /// This type adds nothing to its base except storing the connection in m_Modbus.
        /// </summary>
        public C_RT(ModbusRTUCtx modbus) : base(modbus)
        {
            m_Modbus = modbus;
        }
    }
}
