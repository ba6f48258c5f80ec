namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// Only ModbusID is a holding-register setting; the remaining members come from input
    /// registers.
    /// </summary>
    public enum RelayIndex
    {
        // 設定Holding Register 對應的Index列舉
        ModbusID,

        // Input Register 對應的Index列舉
        FirmwareVersion,
        HardwareVersion,
        SerialNumber
    }
}
