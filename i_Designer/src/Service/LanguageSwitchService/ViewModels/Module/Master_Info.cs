/*
 * Provides the captions for the controller settings page. DoLanguage returns a new
 * MasterInfo_Model for zh_TW, zh_CN or en_US, and null for any other language. The model covers
 * the station number, two RS485 port groups and a local port group, the error handling options,
 * and the module information group. Each call builds a separate object, and the class holds no
 * state.
 */
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.ENUMS.LanguageSwitch;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Declares no fields, so one instance can be reused for every language request.
    /// </summary>
    partial class Master_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Returns the controller captions typed as the interface; unhandled languages give null.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            switch (language)
            {
                // The two RS485 groups and the local port group each have their own group caption.
                // They share one property each for baud rate, parity, data bits, stop bits and
                // timeout, with no per-group copy of these captions.
                case Language_ENUM.zh_TW:
                    return new MasterInfo_Model()
                    {
                        GroupBasicSettings = "基本設定",
                        ModbusID = "模組站號",
                        GroupRS485Port1Settings = "RS485#1通訊埠設定",
                        GroupRS485Port2Settings = "RS485#2通訊埠設定",
                        GroupLocalPortSettings = "本地端通訊",
                        BaudRate = "通訊速率",
                        Parity = "奇偶校驗位",
                        DataBits = "字元長度",
                        Stopbits = "停止位元",
                        Timeout = "超時",
                        ErrorRetries = "錯誤重發(次)",
                        ErrorHandling = "錯誤處理",
                        KeepRunning = "繼續運行",
                        StopRunnung = "停止運行",
                        ErrorFeedback = "錯誤回報",
                        ErrorReport = "回報",
                        ErrorNotReport = "不回報",
                        GroupModuleInfo = "模組資訊",
                        FirmwareVersion = "韌體版本",
                        InitalVersion = "初始版本",
                        HardwareVersion = "硬體版本",
                        SerialNumber = "產品序號"

                    };
                // Error handling offers KeepRunning and StopRunnung as its two choices, and the
                // error report setting offers ErrorReport and ErrorNotReport. Each pair names the
                // two choices of one setting, and the properties must be referenced exactly as
                // spelled.
                case Language_ENUM.zh_CN:
                    return new MasterInfo_Model()
                    {
                        GroupBasicSettings = "基本设置",
                        ModbusID = "模块站号",
                        GroupRS485Port1Settings = "RS485#1通讯埠设定",
                        GroupRS485Port2Settings = "RS485#2通讯埠设定",
                        GroupLocalPortSettings = "本地端通讯",
                        BaudRate = "波特率",
                        Parity = "奇偶校验位",
                        DataBits = "数据位",
                        Stopbits = "停止位",
                        Timeout = "超时",
                        ErrorRetries = "错误重发(次)",
                        ErrorHandling = "错误处理",
                        KeepRunning = "继续运行",
                        StopRunnung = "停止运行",
                        ErrorFeedback = "错误回报",
                        ErrorReport = "回报",
                        ErrorNotReport = "不回报",
                        GroupModuleInfo = "模块资讯",
                        FirmwareVersion = "韧体版本",
                        InitalVersion = "初始版本",
                        HardwareVersion = "硬体版本",
                        SerialNumber = "产品序号"
                    };
                // In English the error retries caption says the value is a count of times, so 3
                // means three resends. InitalVersion appears only in this model among the module
                // caption sets.
                case Language_ENUM.en_US:
                    return new MasterInfo_Model()
                    {
                        GroupBasicSettings = "Basic Settings",
                        ModbusID = "Module Station",
                        GroupRS485Port1Settings = "RS485#1 Port Settings",
                        GroupRS485Port2Settings = "RS485#2 Port Settings",
                        GroupLocalPortSettings = "Local Port Settings",
                        BaudRate = "BaudRate",
                        Parity = "Parity",
                        DataBits = "DataBits",
                        Stopbits = "Stopbits",
                        Timeout = "Timeout",
                        ErrorRetries = "Error Retries (Times)",
                        ErrorHandling = "Error Handling",
                        KeepRunning = "Keep Running",
                        StopRunnung = "Stop Running",
                        ErrorFeedback = "Error Report",
                        ErrorReport = "Report",
                        ErrorNotReport = "Not Report",
                        GroupModuleInfo = "Module Information",
                        FirmwareVersion = "Firmware Version",
                        InitalVersion = "Initial Version",
                        HardwareVersion = "Hardware Version",
                        SerialNumber = "Product Serial Number"
                    };
                // Every enum value without its own case above lands here.
                default:
                    // Callers receive null and must handle it before reading captions.
                    return null;
            }
        }
    }
}
