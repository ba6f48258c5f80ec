/*
 * Indexes sub-module fields by declaration order, giving ordinals 0 to 18, so adding or moving a
 * member renumbers every later one. The first four entries are shared fields; the remaining ones,
 * all prefixed SubModule, cover one sub-module's index, type, Modbus ID, function code, address,
 * size, mode, port, serial settings, baud rate, delay time, byte swap, output mode and mapping
 * register address.
 */
namespace i_Designer.ENUMS.Module
{
    public enum SubModuleIndex
    {
        MonitorModeSlaveDataMode,                   // 作為主站輪詢模式時，設為Master
        SystemStatus,                               // 系統狀態
        PollingStatus,                              // PollingStatus
        RegisterData,                               // 註冊資訊
        SubModuleIndex,                             // 子模塊Index
        SubModuleType,                              // 子模塊類型
        SubModuleModbusID,                          // 子模塊ModbusID
        SubModuleFunctionCode,                      // 子模塊Modbus功能碼
        SubModuleAddress,                           // 子模塊地址
        SubModuleSize,                              // 子模塊數量
        SubModuleMode,                              // 子模塊模式
        SubModulePort,                              // 子模塊埠號
        SubModuleSerialMode,                        // 子模塊串列模式
        SubModuleFormat,                            // 子模塊格式
        SubModuleBaudRate,                          // 子模塊鮑率
        SubModuleDelayTime,                         // 子模塊回應延遲時間
        SubModuleByteSwap,                          // 子模塊資料字節Swap
        SubModuleOutputMode,                        // 子模塊輸出模式
        SubModuleMappingRegisterAddress,            // 子模塊映射暫存器地址
    }


}
