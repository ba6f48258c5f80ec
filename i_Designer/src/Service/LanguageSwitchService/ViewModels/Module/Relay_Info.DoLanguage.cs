/*
 * Maps a Language_ENUM value to a newly built RelayInfo_Model holding the relay page captions,
 * returned as ILanguageSwitch_Model. The switch matches the exact enum value. Each handled case
 * fills seven caption properties and returns at once, and any other value yields null. No fields
 * are declared, so nothing carries over between calls and calls may come in any order.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Supplies the relay page text: settings, module information and the unsupported-command
    /// message. It returns null for any other language.
    /// </summary>
    partial class Relay_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Each call builds a new RelayInfo_Model, so a caller can change its copy without
        /// affecting later calls.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // There is no fallback language, so a value without its own case below gets nothing
            // from the other cases.
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    {
                        // This initializer sets all seven captions. A RelayInfo_Model property
                        // left out here keeps its default value in Traditional Chinese only.
                        RelayInfo_Model model = new RelayInfo_Model
                        {
                            GroupBasicSettings = "基本設定",
                            ModbusID = "模組站號",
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
                        RelayInfo_Model model = new RelayInfo_Model
                        {
                            GroupBasicSettings = "基本设置",
                            ModbusID = "模块站号",
                            GroupModuleInfo = "模组资讯",
                            FirmwareVersion = "韧体版本",
                            HardwareVersion = "硬体版本",
                            SerialNumber = "产品序号",
                            ResponseError = "命令不支援"
                        };
                        return model;
                    }
                case Language_ENUM.en_US:
                    {
                        // The ModbusID property holds the caption Module Station, so the property
                        // name and the shown text differ; search by property name when changing
                        // it.
                        RelayInfo_Model model = new RelayInfo_Model
                        {
                            GroupBasicSettings = "Basic Settings",
                            ModbusID = "Module Station",
                            GroupModuleInfo = "Module Information",
                            FirmwareVersion = "Firmware Version",
                            HardwareVersion = "Hardware Version",
                            SerialNumber = "Product Serial Number",
                            ResponseError = "Command not supported"
                        };
                        // Returning inside the case block ends the switch, so no case runs on into
                        // the next language.
                        return model;
                    }
                // Without a case for a language, callers get null and no text.
                default:
                    {
                        return null;
                    }
            }
        }
    }
}
