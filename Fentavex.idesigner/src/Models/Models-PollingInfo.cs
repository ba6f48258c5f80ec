/*
 * Containers for one poll of a module's runtime data: a header of three status bytes, raw register
 * lists for digital, analog and Modbus RTU data, and nested HC and PL blocks. No list or nested
 * block has an initializer, so each is null until assigned and must be checked before use. The
 * classes hold values as polled; they do no conversion or validation of their own.
 */
using System.Collections.Generic;

namespace Fentavex.idesigner.Models
{
    /// <summary>
    /// One poll result; the header bytes are non-nullable, so a header that was never filled reads
    /// as 0 rather than null.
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
        /// Analog values are signed 16-bit, -32768 to 32767, whereas the digital and Modbus RTU
        /// data are kept as bytes, one list entry per byte.
        /// </summary>
        public List<short> AnalogRegisterData { get; set; }

        public List<byte> ModbusRTURegisterData { get; set; }

        /// <summary>
        /// The HC and PL blocks are null unless assigned.
        /// </summary>
        public HCRegisterData_Model HCRegisterData { get; set; }

        public PLRegisterData_Model PLRegisterData { get; set; }
    }

    /// <summary>
    /// Polled state of a two-channel pulse output module: status flags as bytes, positions,
    /// velocities and times as raw register values, before byte order conversion.
    /// </summary>
    public class PLRegisterData_Model
    {
        //CH1 status
        public byte CH1PulseOutputDirection { get; set; }
        /// <summary>
        /// Each channel 1 status flag is a separate byte; the channel 2 block below repeats every
        /// CH1 member with the same name and type in the same order.
        /// </summary>
        public byte CH1PulseStatus1 { get; set; }
        public byte CH1PulseStatus2 { get; set; }
        public byte CH1HomingModeRunning { get; set; }
        public byte CH1PositionModeRunning { get; set; }
        public byte CH1VelocityModeRunning { get; set; }
        public byte CH1Homed { get; set; }
        public byte CH1LocationArrival { get; set; }
        public byte CH1VelocityArrival { get; set; }
        public byte CH1RunningDirection { get; set; }
        public byte CH1HomeSignal { get; set; }
        public byte CH1BrakeSignal { get; set; }
        public byte CH1PositiveLimitSignal { get; set; }
        public byte CH1NegativeLimitSignal { get; set; }
        public byte CH1IsPositiveLimitTriggered { get; set; }
        public byte CH1IsNegativeLimitTriggered { get; set; }
        public byte CH1IsPositionOverflow { get; set; }
        public byte CH1IsStartSpeedOverflow { get; set; }
        public byte CH1IsRunSpeedOverflow { get; set; }
        public byte CH1IsHomeSpeedOverflow { get; set; }
        public byte CH1IsApproachSpeedOverflow { get; set; }
        public byte CH1IsStartSpeedExceedsRun { get; set; }
        public byte CH1IsStartSpeedExceedsHome { get; set; }
        public byte CH1IsStartSpeedExceedsApproach { get; set; }
        public byte CH1IsApproachSpeedExceedsHome { get; set; }
        public byte CH1IsAccelTimeOutOfRange { get; set; }
        public byte CH1IsDecelTimeOutOfRange { get; set; }
        //CH1 control
        public byte CH1Start { get; set; }
        /// <summary>
        /// Control bytes such as Start, Brake and Home are stored in the polled block alongside the
        /// status bytes.
        /// </summary>
        public byte CH1Brake { get; set; }
        public byte CH1Home { get; set; }
        public byte CH1ResetCoordinates { get; set; }
        public byte CH1PositionVelocityMode { get; set; }
        public byte CH1AbsoluteRelativePositionMode { get; set; }
        //CH1 registers
        public int CH1CurrentLocation { get; set; }
        public int CH1CurrentVelocity { get; set; }
        /// <summary>
        /// Location and running position are signed 32-bit, so coordinates on either side of zero
        /// fit.
        /// </summary>
        public int CH1RunningPosition { get; set; }
        /// <summary>
        /// RunningVelocity is unsigned, 0 to 4294967295, unlike the signed CurrentVelocity, so it
        /// carries no sign; direction is held in separate bytes such as CH1RunningDirection.
        /// </summary>
        public uint CH1RunningVelocity { get; set; }
        /// <summary>
        /// Acceleration and deceleration times are ushort, so each lies between 0 and 65535.
        /// </summary>
        public ushort CH1AccelerationTime { get; set; }
        public ushort CH1DecelerationTime { get; set; }
        //CH2 status
        public byte CH2PulseOutputDirection { get; set; }
        public byte CH2PulseStatus1 { get; set; }
        public byte CH2PulseStatus2 { get; set; }
        public byte CH2HomingModeRunning { get; set; }
        public byte CH2PositionModeRunning { get; set; }
        public byte CH2VelocityModeRunning { get; set; }
        public byte CH2Homed { get; set; }
        public byte CH2LocationArrival { get; set; }
        public byte CH2VelocityArrival { get; set; }
        public byte CH2RunningDirection { get; set; }
        public byte CH2HomeSignal { get; set; }
        public byte CH2BrakeSignal { get; set; }
        public byte CH2PositiveLimitSignal { get; set; }
        public byte CH2NegativeLimitSignal { get; set; }
        public byte CH2IsPositiveLimitTriggered { get; set; }
        public byte CH2IsNegativeLimitTriggered { get; set; }
        public byte CH2IsPositionOverflow { get; set; }
        public byte CH2IsStartSpeedOverflow { get; set; }
        public byte CH2IsRunSpeedOverflow { get; set; }
        public byte CH2IsHomeSpeedOverflow { get; set; }
        public byte CH2IsApproachSpeedOverflow { get; set; }
        public byte CH2IsStartSpeedExceedsRun { get; set; }
        public byte CH2IsStartSpeedExceedsHome { get; set; }
        public byte CH2IsStartSpeedExceedsApproach { get; set; }
        public byte CH2IsApproachSpeedExceedsHome { get; set; }
        public byte CH2IsAccelTimeOutOfRange { get; set; }
        public byte CH2IsDecelTimeOutOfRange { get; set; }
        //CH2 control
        public byte CH2Start { get; set; }
        public byte CH2Brake { get; set; }
        public byte CH2Home { get; set; }
        public byte CH2ResetCoordinates { get; set; }
        public byte CH2PositionVelocityMode { get; set; }
        public byte CH2AbsoluteRelativePositionMode { get; set; }
        //CH2 registers
        public int CH2CurrentLocation { get; set; }
        public int CH2CurrentVelocity { get; set; }
        public int CH2RunningPosition { get; set; }
        /// <summary>
        /// Same ranges as channel 1: unsigned running velocity and ushort times.
        /// </summary>
        public uint CH2RunningVelocity { get; set; }
        public ushort CH2AccelerationTime { get; set; }
        public ushort CH2DecelerationTime { get; set; }
    }

    /// <summary>
    /// Polled state of the HC block: per-channel phase input, signal and counter flag bytes, four
    /// DO and four DI bytes, multi-byte values kept as byte lists, and command bytes.
    /// </summary>
    public class HCRegisterData_Model
    {
        //General Information
        public byte CH1A_PhaseInputStatus { get; set; }

        public byte CH1B_PhaseInputStatus { get; set; }

        public byte CH1Z_PhaseInputStatus { get; set; }

        public byte CH1_DigitalInputSignalStatus { get; set; }

        /// <summary>
        /// Overflow, underflow, up and down flags are separate bytes for each channel.
        /// </summary>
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
        /// DO0 to DO3 and DI0 to DI3 belong to neither channel; the DO0Control to DO3Control
        /// command bytes further down are separate properties from these.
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

        /// <summary>
        /// Counter, capture and measurement values are byte lists of no fixed length, so their byte
        /// count and order depend on what fills them; each is null until assigned.
        /// </summary>
        public List<byte> CH1CaptureValue { get; set; }

        public List<byte> CH1Measurement1 { get; set; }

        public List<byte> CH1Measurement2 { get; set; }

        public List<byte> CH2CounterValue { get; set; }

        public List<byte> CH2CaptureValue { get; set; }

        public List<byte> CH2Measurement1 { get; set; }

        public List<byte> CH2Measurement2 { get; set; }

        //Command

        public byte CH1CounterReset { get; set; }

        /// <summary>
        /// Command bytes follow the same CH1-then-CH2 layout as the status bytes.
        /// </summary>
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
        /// Default counter values and pulse numbers are raw byte lists too, one per channel, null
        /// until assigned.
        /// </summary>
        public List<byte> CH1CounterDefaultValue { get; set; }

        public List<byte> CH2CounterDefaultValue { get; set; }

        public List<byte> CH1DefaultPulseNumber { get; set; }

        public List<byte> CH2DefaultPulseNumber { get; set; }
    }
}
