/*
 * Firmware module type for this series; it inherits IFirmware's behaviour and keeps the shared
 * connection context.
 */
using HslCommunication;
using HslCommunication.BasicFramework;

namespace Fentavex.idesigner.FENTAVEXLib.NemoSeries {
    public class Nemo_Firmware : IFirmware {
        public Nemo_Firmware(ModbusRTUCtx modbus) : base(modbus) {
            m_Modbus = modbus;
        }
    }
}
