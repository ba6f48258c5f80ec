/*
 * Returns the small caption set for the relay module page, covering the station number and the
 * module information fields. The result is a new RelayInfo_Model for zh_TW, zh_CN or en_US, or
 * null for any other language.
 */
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.ENUMS.LanguageSwitch;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Stateless implementation of ILanguageSwitch_Info.
    /// </summary>
    partial class Relay_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            switch (language)
            {
                // Each branch sets the same seven properties; a property added to RelayInfo_Model
                // has to be set in all three branches.
                case Language_ENUM.zh_TW:
                    return new RelayInfo_Model()
                    {
                        GroupBasicSettings = "基本設定",
                        ModbusID = "模組站號",
                        GroupModuleInfo = "模組資訊",
                        FirmwareVersion = "韌體版本",
                        HardwareVersion = "硬體版本",
                        SerialNumber = "產品序號",
                        ResponseError = "命令不支援"
                    };
                case Language_ENUM.zh_CN:
                    return new RelayInfo_Model()
                    {
                        GroupBasicSettings = "基本设置",
                        ModbusID = "模块站号",
                        GroupModuleInfo = "模组资讯",
                        FirmwareVersion = "韧体版本",
                        HardwareVersion = "硬体版本",
                        SerialNumber = "产品序号",
                        ResponseError = "命令不支援"
                    };
                case Language_ENUM.en_US:
                    return new RelayInfo_Model()
                    {
                        GroupBasicSettings = "Basic Settings",
                        ModbusID = "Module Station",
                        GroupModuleInfo = "Module Information",
                        FirmwareVersion = "Firmware Version",
                        HardwareVersion = "Hardware Version",
                        SerialNumber = "Product Serial Number",
                        ResponseError = "Command not supported"
                    };
                // Every other language value reaches here.
                default:
                    // The result is null rather than an empty model, so a caller must check it
                    // before reading captions.
                    return null;
            }
        }
    }
}
