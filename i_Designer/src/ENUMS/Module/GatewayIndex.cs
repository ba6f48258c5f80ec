namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// Members are positional indexes. The mapping entries come after the serial settings, so their
    /// order must match the grid or register layout that uses them.
    /// </summary>
    public enum GatewayIndex
    {
        ModeType,              // 模式類型
        TimeOut,               // 超時
        IPAddress,             // IP位置
        IPSubnetMask,          // IP子網掩碼
        IPDefaultGateway,      // IP默認閘道
        MAC,                   // MAC位置
        BaudRate,              // 鮑率
        Parity,                // 校驗
        DataBits,              // 資料位
        StopBits,              // 中止位元
        MappingModeType,       // Mapping模式類型
        MappingIPAddress,      // Mapping IP位置
        MappingPort,           // Mapping連接埠
        MappingStartID,        // 起始位置
        MappingEndID,          // 結束位置
        FirmwareVersion,       // 韌體版本
        HardwareVersion,       // 硬體版本
        SerialNumber           // 序號
    }
}
