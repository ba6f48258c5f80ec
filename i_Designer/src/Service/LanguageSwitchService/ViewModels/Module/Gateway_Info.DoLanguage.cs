/*
 * Maps a language value to a new GatewayInfo_Model that holds the gateway page captions. These
 * cover the operating mode with its master and slave choices and timeout, network address
 * settings, serial port settings, station number mapping and module information. The model also
 * holds a channel label and a command-not-supported message. Each of the three handled cases
 * builds its own model in a braced block and returns it at once, and any other language returns
 * null. No fields are read or written, so calls need no particular order and one instance can be
 * shared.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Supplies the gateway page text. It follows the same pattern as the other _Info classes: one
    /// new model per call, and null for any language not handled.
    /// </summary>
    partial class Gateway_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// The result is a GatewayInfo_Model behind the interface. Any language except zh_TW, zh_CN
        /// and en_US gives null.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // The switch is the whole method body. Every path ends in a return inside it, so no
            // code follows it.
            switch (language)
            {
                // Timeout keeps the "(x10ms)" unit in every language. The entered value counts 10
                // ms steps, so 5 is shown as 50 ms, and the label should keep that unit.
                case Language_ENUM.zh_TW:
                    {
                        // The braces around each case give it its own scope. That lets each case
                        // declare a local named model without clashing with the locals in the
                        // other cases.
                        GatewayInfo_Model model = new GatewayInfo_Model
                        {
                            GroupOperatingSettings = "操作模式",
                            ModeType = "模式",
                            Selection_Master = "主站",
                            Selection_Slave = "從站",
                            Timeout = "超時(x10ms)",
                            GroupInternetSettings = "網路設定",
                            IPAddress = "IP位址",
                            Mask = "網路遮罩",
                            Gateway = "預設閘道",
                            MAC = "實體位址",
                            GroupPortSettings = "串列通訊埠設定",
                            BaudRate = "通訊速率",
                            Parity = "奇偶校驗位",
                            DataBits = "字元長度",
                            Stopbits = "停止位元",
                            GroupMappingSettings = "站號映射",
                            PortNumber = "埠號",
                            StartID = "起始站號",
                            EndID = "結束站號",
                            GroupModuleInfo = "模組資訊",
                            FirmwareVersion = "韌體版本",
                            HardwareVersion = "硬體版本",
                            SerialNumber = "產品序號",
                            Channel = "通道",
                            ResponseError = "命令不支援"
                        };
                        // The local is returned right away, so each call hands its caller a
                        // separate instance. A second call builds another model.
                        return model;
                    }
                // This case lists the properties in the same order as zh_TW, so comparing the two
                // cases line by line shows which captions differ.
                case Language_ENUM.zh_CN:
                    {
                        // Some captions here have exactly the same text as in zh_TW, such as the
                        // operating mode, master and channel captions. A change to one of them in
                        // zh_TW does not carry over and has to be repeated here.
                        GatewayInfo_Model model = new GatewayInfo_Model
                        {
                            GroupOperatingSettings = "操作模式",
                            ModeType = "模式",
                            Selection_Master = "主站",
                            Selection_Slave = "从站",
                            Timeout = "超时(x10ms)",
                            GroupInternetSettings = "网路设定",
                            IPAddress = "IP位址",
                            Mask = "网路遮罩",
                            Gateway = "预设闸道",
                            MAC = "实体位址",
                            GroupPortSettings = "串列通讯埠设定",
                            BaudRate = "通讯速率",
                            Parity = "奇偶校验位",
                            DataBits = "字元长度",
                            Stopbits = "停止位元",
                            GroupMappingSettings = "站号映射",
                            PortNumber = "埠号",
                            StartID = "起始站号",
                            EndID = "结束站号",
                            GroupModuleInfo = "模块资讯",
                            FirmwareVersion = "韧体版本",
                            HardwareVersion = "硬体版本",
                            SerialNumber = "產品序號",
                            Channel = "通道",
                            ResponseError = "命令不支援"
                        };
                        return model;
                    }
                // Channel is "CH " with a trailing space, which suggests a number is appended
                // straight after it. Keep the space when editing.
                case Language_ENUM.en_US:
                    {
                        // ModeType, BaudRate, DataBits and Stopbits are written without spaces,
                        // while other multi-word captions such as "Port Number" and "Start ID"
                        // have spaces. Captions are shown exactly as written.
                        GatewayInfo_Model model = new GatewayInfo_Model
                        {
                            GroupOperatingSettings = "Operating Settings",
                            ModeType = "ModeType",
                            Selection_Master = "Master",
                            Selection_Slave = "Slave",
                            Timeout = "Timeout(x10ms)",
                            GroupInternetSettings = "Internet Settings",
                            IPAddress = "IP Address",
                            Mask = "Mask",
                            Gateway = "Gateway",
                            MAC = "MAC",
                            GroupPortSettings = "Port Settings",
                            BaudRate = "BaudRate",
                            Parity = "Parity",
                            DataBits = "DataBits",
                            Stopbits = "Stopbits",
                            GroupMappingSettings = "Station Mapping",
                            PortNumber = "Port Number",
                            StartID = "Start ID",
                            EndID = "End ID",
                            GroupModuleInfo = "Module Information",
                            FirmwareVersion = "Firmware Version",
                            HardwareVersion = "Hardware Version",
                            SerialNumber = "Product Serial Number",
                            Channel = "CH ",
                            ResponseError = "Command not supported"
                        };
                        // This class fills no caption in later, so the model returned here is all
                        // the gateway text the caller gets for English.
                        return model;
                    }
                // A language without a case lands here and gets no text.
                default:
                    {
                        // Nothing in this class logs or throws for an unhandled language. Null is
                        // its only signal.
                        return null;
                    }
            }
        }
    }
}
