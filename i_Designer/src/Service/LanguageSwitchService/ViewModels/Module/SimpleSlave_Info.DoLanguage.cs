/*
 * Maps a Language_ENUM value to a newly built SimpleSlaveInfo_Model carrying the simple slave page
 * captions, returned as ILanguageSwitch_Model. Each of the three handled cases sets eleven
 * properties: the station number, four serial line fields, the module information fields and the
 * unsupported-command message. Any other enum value falls to the default and returns null. The
 * class holds no state, so one instance can answer repeated calls in any order.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Supplies the simple slave page text, including the serial line fields. It returns a new
    /// model per call, or null for any other language.
    /// </summary>
    partial class SimpleSlave_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// The serial labels BaudRate, Parity, DataBits and Stopbits match the gateway set. Keep
        /// them worded the same so the same settings read alike on both pages.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Selection is by exact enum value. Adding a language needs a new case here, or
            // callers keep receiving null for it.
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    {
                        // The four serial captions sit between ModbusID and GroupModuleInfo, in
                        // the same order in each case, so the three blocks can be compared line by
                        // line.
                        SimpleSlaveInfo_Model model = new SimpleSlaveInfo_Model
                        {
                            GroupBasicSettings = "基本設定",
                            ModbusID = "模組站號",
                            BaudRate = "通訊速率",
                            Parity = "奇偶校驗位",
                            DataBits = "字元長度",
                            Stopbits = "停止位元",
                            GroupModuleInfo = "模組資訊",
                            FirmwareVersion = "韌體版本",
                            HardwareVersion = "硬體版本",
                            SerialNumber = "產品序號",
                            ResponseError = "命令不支援"
                        };
                        return model;
                    }
                case Language_ENUM.zh_CN:
                    {
                        // A property missing from this initializer would keep its default value in
                        // Simplified Chinese only, while the other two languages still show it.
                        SimpleSlaveInfo_Model model = new SimpleSlaveInfo_Model
                        {
                            GroupBasicSettings = "基本设置",
                            ModbusID = "模块站号",
                            BaudRate = "通讯速率",
                            Parity = "奇偶校验位",
                            DataBits = "字元长度",
                            Stopbits = "停止位元",
                            GroupModuleInfo = "模块资讯",
                            FirmwareVersion = "韧体版本",
                            HardwareVersion = "硬体版本",
                            SerialNumber = "产品序号",
                            ResponseError = "命令不支援"
                        };
                        return model;
                    }
                case Language_ENUM.en_US:
                    {
                        // In English the serial captions reuse the property names as their text,
                        // such as BaudRate and DataBits, unlike the Chinese cases.
                        SimpleSlaveInfo_Model model = new SimpleSlaveInfo_Model
                        {
                            GroupBasicSettings = "Basic Settings",
                            ModbusID = "Module Station",
                            BaudRate = "BaudRate",
                            Parity = "Parity",
                            DataBits = "DataBits",
                            Stopbits = "Stopbits",
                            GroupModuleInfo = "Module Information",
                            FirmwareVersion = "Firmware Version",
                            HardwareVersion = "Hardware Version",
                            SerialNumber = "Product Serial Number",
                            ResponseError = "Command not supported"
                        };
                        // Each case returns its own new model directly, so no case reaches the
                        // next one.
                        return model;
                    }
                // Any other language returns null.
                default:
                    {
                        return null;
                    }
            }
        }
    }
}
