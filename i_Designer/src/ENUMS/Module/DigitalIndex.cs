namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// Members are positional indexes; the last three are read-only information that follows the
    /// editable settings.
    /// </summary>
    public enum DigitalIndex
    {
        ModbusID,          // Modbus ID
        FilterEnable,      // Filter Enable
        FilterTime,        // Filter Time
        DI_FilterStayTimeMode,     // DI 濾波停留時間(模式)
        DI_FilterStayTime,     // DI 濾波停留時間
        DO_StayMode,           // DO 停留模式 / 脈衝時間(模式)
        DO_StayTime,           // DO 停留時間 / 脈衝時間
        SystemStatus,      // 系統狀態 資料來源:Master PLC設定
        PollingStatus,     // Polling 輪詢開啟/停止狀態 資料來源:Master PLC設定
        RegisterData,       // 上線下線狀態 資料來源:Master PLC設定
        FirmwareVersion,    // 韌體版本
        HardwareVersion,    // 硬體版本
        SerialNumber        // 序號
    }
}
