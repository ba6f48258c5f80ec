namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// Members are positional indexes and are grouped into encoder and measurement settings, DO
    /// compare settings, DI settings, then status and version entries. A new member must go into
    /// the right group, because every later index shifts.
    /// </summary>
    public enum HCIndex
    {
        MonitorModeSlaveDataMode,               // Monitor Mode 資料模式
        SlaveDataMode,                          // Slave 資料模式
        InputSignType,                          // 輸入訊號類型
        CountMode,                              // 計數模式
        DefaultCount,                           // 預設計數器值
        EncoderMul,                             // 編碼器倍頻
        EncoderResolution,                      // 編碼器驅動解析度
        EncoderFilterTime,                      // 編碼器濾波時間
        Measurement1Type,                       // 測量1類型
        Measurement2Type,                       // 測量2類型
        SpeedMeasurementUpdateInterval,         // 速度測量更新間隔時間
        LinearSpeedRadius,                      // 線速度測量滾輪半徑
        LinearSpeedUnit,                        // 線速度測量單位
        SinglePulseDistance,                    // 單脈衝測量距離
        Measure1FloatingPointPrecision,         // 測量1浮點數精度
        Measure2FloatingPointPrecision,         // 測量2浮點數精度
        DICaptureMode,                          // DI捕捉模式

        /// <summary>
        /// These entries describe one DO channel at a time, and DOIndex selects which channel.
        /// </summary>
        DOIndex,                                // DO Index
        ControlMode,                            // 控制模式
        DOIntSrc,                               // DO中斷源
        DOIntStatus,                            // DO中斷狀態
        CompareValue,                           // 比較值
        CompareCondition,                       // 比較條件
        OutputState,                            // 輸出狀態
        HoldingTime,                            // 保持時間

        /// <summary>
        /// DIIndex selects the DI channel that DIFunction applies to.
        /// </summary>
        DIIndex,                                // DI Index
        DIFunction,                             // DI功能

        SystemStatus,                           // 系統狀態 資料來源:Master PLC設定
        PollingStatus,                          // Polling 輪詢開啟/停止狀態 資料來源:Master PLC設定
        RegisterData,                           // 上線下線狀態 資料來源:Master PLC設定
        FirmwareVersion,                        // 韌體版本
        HardwareVersion,                        // 硬體版本
        SerialNumber                            // 序號
    }
}
