namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// Members are positional indexes running from the station ID through the serial settings to
    /// the version entries.
    /// </summary>
    public enum SimpleSlaveIndex
    {
        ModbusID,           // 站號-Modbus ID
        BaudRate,           // 鮑率
        Parity,             // 校驗
        DataBits,           // 資料位
        Stopbits,           // 中止位
        FirmwareVersion,    // 韌體版本
        HardwareVersion,    // 硬體版本
        SerialNumber        // 序號
    }
}
