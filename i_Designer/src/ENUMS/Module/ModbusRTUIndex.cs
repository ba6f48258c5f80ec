namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// The first seven members are bit fields packed into the single Main Mode Selector register.
    /// For example, ModeEnable is bit 14 and BaudRate is bits 2 to 0, so their widths must not
    /// overlap when the register is combined.
    /// </summary>
    public enum ModbusRTUIndex
    {
        ModeEnable,                     // RTU 模式啟用/Enable modes  (0) Main Mode Selector(Bit-14)
        Port,                           // COM 連接埠(埠號) / COM Port (0) Main Mode Selector(Bit-13~Bit-10)
        Mode,                           // 模式/Mode (0) Main Mode Selector(Bit-9~Bit-6)
        ModePlus,                       // 儲存格式/(0)Main MODE Selector(Bit-5) 
        SerialMode,                     // 串列模式/SerialMode (0)Main MODE Selector(Bit-4)
        Format,                         // 格式/Format (0)Main MODE Selector(Bit-3)
        BaudRate,                       // 鮑率(傳輸速率)/Band (0)Main MODE Selector(Bit-2~Bit-0)

        /// <summary>
        /// From here on each member is a separate setting rather than part of the packed selector
        /// register.
        /// </summary>
        DataInputHandleMode,            // 輸入資料字組處理模式/Input function: _word/_byte handle mode

        DataOutputMode,                 // 輸出資料字組處理模式/Output function: _word/_byte handle mode
        CharPitch,                      // 字元間隔時間/Characgter pitch time
        CMDDelayTime,                   // 通訊指令延遲時間/Command delay time

        OutputModuleReturnTime,         // 輸出模塊復位指令延遲時間/Output module reset command delay time

        OutputModuleControlEnable,      // 輸出模塊異常時輸出啟用狀況/Output Module output control condition enable
        OutputModuleControlMode,        // 輸出模塊異常時輸出啟用狀況(模式)
        PowerOnOutputModuleControlMode, // 輸出模塊異常時啟動時輸出啟用狀況(模式)

        SlaveID,                        // RTU 通訊從站端裝置搜尋 ID
        ResponseTime,                   // 回應延遲時間(接收完Response資料後，延遲恢復FALSE時間)
        CMDResponseTimeout,             // 指令回應逾時時間
        CommunicationReturnMode,        // 通訊回復功能啟用模式

        /// <summary>
        /// The input and output counts here are separate from the data sizes set two entries later.
        /// </summary>
        SubModuleInputCount,            // 子模塊數量(DI-Slave)/Sub-module Number(DI-Slave)
        SubModuleOutputCount,           // 子模塊數量(DO-Slave)/Sub-module Number(DO-Slave)
        SubModuleInputSize,             // Input資料數量設定
        SubModuleOutputSize,            // Output資料數量設定
        SubModuleType,                  // 子模塊類型
        SubModuleFunctionCode,          // 子模塊ModbusRTU功能碼
        FirmwareVersion,                // 韌體版本
        HardwareVersion,                // 硬體版本
        SerialNumber                    // 序號
    }
}
