/*
 * Indexes analog module fields by declaration order, giving ordinals 0 to 15, so inserting or
 * reordering members shifts every later value.
 */
namespace i_Designer.ENUMS.Module
{
    public enum AnalogIndex
    {
        ModbusID,
        MonitorModeSlaveDataMode,
        SlaveDataMode,
        SlaveFilterLevel,
        SlaveChannelEnable,
        AnalogCurrentMode,
        AnalogVoltageMode,
        Offset,
        UpperLimit,
        LowerLimit,
        SystemStatus,
        PollingStatus,
        RegisterData,
        FirmwareVersion,
        HardwareVersion,
        SerialNumber
    }
}
