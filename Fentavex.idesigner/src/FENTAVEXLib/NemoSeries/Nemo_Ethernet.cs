/*
 * Ethernet module type for this series; it takes all its behaviour from IEthernet and keeps the
 * shared connection context.
 */
using HslCommunication;
using HslCommunication.BasicFramework;
using HslCommunication.Core;
using HslCommunication.Serial;

namespace Fentavex.idesigner.FENTAVEXLib.NemoSeries {
    public class Nemo_Ethernet : IEthernet {
        public Nemo_Ethernet(ModbusRTUCtx modbus) : base(modbus) {
            m_Modbus = modbus;
        }
    }
}
