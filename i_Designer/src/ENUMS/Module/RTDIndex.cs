namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// Members are positional indexes; the settings come before the three Master PLC entries, which
    /// come before the version information.
    /// </summary>
    public enum RTDIndex
    {
        ModbusID,                       // 站號-Modbus ID
        MonitorModeSlaveDataMode,       // 監看模式(預設)
        SlaveDataMode,                  // 資料長度(預設)
        SlaveFilterLevel,               // 濾波係數
        SlaveChannelEnable,             // 通道啟用
        ResistanceMode,                 // 阻值模式
        SensorType,                     // 感測器
        WiringMode,                     // 接線方式
        TemperatureUnit,                // 取樣單位
        Offset,                         // 溫度補償 Offset
        SystemStatus,                   // 系統狀態 資料來源:Master PLC設定
        PollingStatus,                  // Polling 輪詢開啟/停止狀態 資料來源:Master PLC設定
        RegisterData,                   // 上線下線狀態 資料來源:Master PLC設定
        FirmwareVersion,                // 韌體版本
        HardwareVersion,                // 硬體版本
        SerialNumber                    // 序號
    }
}
