using System.Collections.Generic;

namespace Fentavex.idesigner.Models
{
    /// <summary>
    /// One polled snapshot of a module: three header status bytes, then the register data of
    /// whichever module kind was polled.
    /// </summary>
    public class PollingInfo_Model
    {
        //Header Information
        public byte ProgramSectorStatus { get; set; }

        public byte FSMStatus { get; set; }

        public byte PollingStatus { get; set; }

        //Polling Data
        public List<byte> DigitalRegisterData { get; set; }

        /// <summary>
        /// Analog registers are signed 16-bit values, unlike the byte lists beside it.
        /// </summary>
        public List<short> AnalogRegisterData { get; set; }

        public List<byte> ModbusRTURegisterData { get; set; }

        /// <summary>
        /// Holds the counter module's polled state; stays null unless it is assigned.
        /// </summary>
        public HCRegisterData_Model HCRegisterData { get; set; }
    }

    /// <summary>
    /// Polled state of a two-channel counter module: per-channel status flags, raw counter bytes,
    /// and command bytes written back.
    /// </summary>
    public class HCRegisterData_Model
    {
        //General Information
        public byte CH1A_PhaseInputStatus { get; set; }

        public byte CH1B_PhaseInputStatus { get; set; }

        public byte CH1Z_PhaseInputStatus { get; set; }

        public byte CH1_DigitalInputSignalStatus { get; set; }

        public byte CH1CounterOverflowFlag { get; set; }

        public byte CH1CounterUnderflowFlag { get; set; }

        public byte CH1CounterUpFlag { get; set; }

        public byte CH1CounterDownFlag { get; set; }

        public byte CH2A_PhaseInputStatus { get; set; }

        public byte CH2B_PhaseInputStatus { get; set; }

        public byte CH2Z_PhaseInputStatus { get; set; }

        public byte CH2_DigitalInputSignalStatus { get; set; }

        public byte CH2CounterOverflowFlag { get; set; }

        public byte CH2CounterUnderflowFlag { get; set; }

        public byte CH2CounterUpFlag { get; set; }

        public byte CH2CounterDownFlag { get; set; }

        /// <summary>
        /// DO0 to DO3 and DI0 to DI3 hold the state of the four outputs and four inputs, one byte
        /// per point.
        /// </summary>
        public byte DO0 { get; set; }

        public byte DO1 { get; set; }

        public byte DO2 { get; set; }

        public byte DO3 { get; set; }

        public byte DI0 { get; set; }

        public byte DI1 { get; set; }

        public byte DI2 { get; set; }

        public byte DI3 { get; set; }

        //Counter Value
        public List<byte> CH1CounterValue { get; set; }

        public List<byte> CH1CaptureValue { get; set; }

        public List<byte> CH1Measurement1 { get; set; }

        public List<byte> CH1Measurement2 { get; set; }

        public List<byte> CH2CounterValue { get; set; }

        public List<byte> CH2CaptureValue { get; set; }

        public List<byte> CH2Measurement1 { get; set; }

        public List<byte> CH2Measurement2 { get; set; }

        //Command

        public byte CH1CounterReset { get; set; }

        public byte CH1FlowClear { get; set; }

        public byte CH1PositionClear { get; set; }

        public byte CH1DO { get; set; }

        public byte CH2CounterReset { get; set; }

        public byte CH2FlowClear { get; set; }

        public byte CH2PositionClear { get; set; }

        public byte CH2DO { get; set; }

        public byte DO0Control { get; set; }

        public byte DO1Control { get; set; }

        public byte DO2Control { get; set; }

        public byte DO3Control { get; set; }

        /// <summary>
        /// Default counts and pulse numbers are also kept as raw bytes, so their length must match
        /// what the device expects.
        /// </summary>
        public List<byte> CH1CounterDefaultValue { get; set; }

        public List<byte> CH2CounterDefaultValue { get; set; }

        public List<byte> CH1DefaultPulseNumber { get; set; }

        public List<byte> CH2DefaultPulseNumber { get; set; }
    }
}
