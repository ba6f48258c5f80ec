/*
 * Provides the label text for a master module's settings and information panel, choosing a
 * MasterInfo_Model in traditional Chinese, simplified Chinese or English from a Language_ENUM. The
 * labels cover basic settings, two RS485 ports, a local port, serial parameters, error handling
 * and firmware, hardware and serial number details. DoLanguage is the ILanguageSwitch_Info member
 * of the Master_Info partial class and returns the model as ILanguageSwitch_Model, or null for any
 * other language.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    partial class Master_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Creates a new model on each call and never caches it; only the three listed languages
        /// produce a model.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // No lookup table is used, so supporting another language takes a new case that fills
            // every property of MasterInfo_Model.
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    {
                        // Properties named Group* hold section headings, the rest hold field
                        // labels and option texts; KeepRunning and StopRunnung read as the two
                        // choices under ErrorHandling, and ErrorReport and ErrorNotReport as the
                        // two under ErrorFeedback.
                        MasterInfo_Model model = new MasterInfo_Model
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
                        return model;
                    }
                // Values in this case are chosen separately from the traditional ones rather than
                // converted character by character.
                case Language_ENUM.zh_CN:
                    {
                        // Several fields use different terms from the traditional case, such as
                        // BaudRate, DataBits and Stopbits and the word for module, so each
                        // language must be edited on its own.
                        MasterInfo_Model model = new MasterInfo_Model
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
                        return model;
                    }
                // English text often differs from the property name, so a displayed label should
                // be traced through its property.
                case Language_ENUM.en_US:
                    {
                        // ModbusID shows "Module Station" and ErrorFeedback shows "Error Report",
                        // while the property ErrorReport holds the option text "Report", so the
                        // property name and the displayed wording do not line up.
                        MasterInfo_Model model = new MasterInfo_Model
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
                        return model;
                    }
                // Any Language_ENUM value without a case here, including an integer cast to the
                // enum, gives no model.
                default:
                    {
                        // Callers receive null instead of English text and must test for it before
                        // reading properties.
                        return null;
                    }
            }
        }
    }
}
