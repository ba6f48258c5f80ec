/*
 * Indexes PL module fields by declaration order, ordinals 0 to 17; data-mode entries come in
 * _16bits and _32bits pairs, and inserting members renumbers everything after.
 */
namespace i_Designer.ENUMS.Module
{
    public enum PLIndex
    {
        MonitorModeSlaveDataMode_16bits,
        MonitorModeSlaveDataMode_32bits,
        SlaveDataMode_16bits,
        SlaveDataMode_32bits,
        PulseMode,
        BrakeTime,
        StartupSpeed,
        HomingMode,
        HomingSpeed,
        HomingApprochSpeed,
        InputLogic,
        Scaling,
        SystemStatus,
        PollingStatus,
        RegisterData,
        FirmwareVersion,
        HardwareVersion,
        SerialNumber
    }
}
