namespace Fentavex.idesigner.FENTAVEXLib.CSeries
{
    public class C_Firmware : IFirmware
    {
        /// <summary>
        /// Passes the Modbus RTU context to the base constructor and also stores it in m_Modbus.
        /// </summary>
        public C_Firmware(ModbusRTUCtx modbus) : base(modbus)
        {
            m_Modbus = modbus;
        }
    }
}
