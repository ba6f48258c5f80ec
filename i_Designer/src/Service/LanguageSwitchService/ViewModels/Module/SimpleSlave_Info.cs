/*
 * Builds the captions for the simple slave page, covering the station number, the serial port
 * fields and the module information fields. DoLanguage returns a new SimpleSlaveInfo_Model for
 * zh_TW, zh_CN or en_US and null for any other value. No state is kept between calls.
 */
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.ENUMS.LanguageSwitch;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Declares no fields, so calls can be made in any order and any number of times.
    /// </summary>
    partial class SimpleSlave_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            switch (language)
            {
                // All three branches set the same eleven properties. A new caption on the model
                // must be added to each branch to appear in that language.
                case Language_ENUM.zh_TW:
                    return new SimpleSlaveInfo_Model()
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
                case Language_ENUM.zh_CN:
                    return new SimpleSlaveInfo_Model()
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
                // Unlike the other captions, which name fields, ResponseError is a message shown
                // when a command is not supported.
                case Language_ENUM.en_US:
                    return new SimpleSlaveInfo_Model()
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
                // Every enum value without its own case above falls through to here.
                default:
                    // Null means no captions exist for this language; check for it before use.
                    return null;
            }
        }
    }
}
