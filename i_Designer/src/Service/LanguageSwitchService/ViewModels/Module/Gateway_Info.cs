/*
 * Supplies the captions for the gateway settings page. DoLanguage maps zh_TW, zh_CN or en_US to a
 * new GatewayInfo_Model and returns null for any other language. The model covers the operating
 * mode, network, serial port, station mapping and module information groups. Each call builds a
 * new object, and the class keeps no state.
 */
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.ENUMS.LanguageSwitch;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Stateless implementation of ILanguageSwitch_Info; one instance can serve any number of
    /// calls.
    /// </summary>
    partial class Gateway_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Returns the gateway captions typed as the interface. Only the three handled languages
        /// produce a model.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Only the three listed enum values produce labels; every other value reaches the
            // default case.
            switch (language)
            {
                // The timeout caption gives its unit as multiples of 10 ms, so a stored value of 5
                // means 50 ms. No conversion is done here; the unit appears only in the caption
                // text.
                case Language_ENUM.zh_TW:
                    return new GatewayInfo_Model()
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
                // This branch sets the same properties as the zh_TW branch. A property added to
                // GatewayInfo_Model must be assigned in all three branches to appear in every
                // language.
                case Language_ENUM.zh_CN:
                    return new GatewayInfo_Model()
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
                // The station mapping group pairs a port number caption with start and end station
                // captions, which label the two ends of a single station range.
                case Language_ENUM.en_US:
                    // In this branch the Channel caption is "CH " with a trailing space, unlike
                    // the Chinese captions and the "CH" used for the tag overview. Keep the space
                    // when editing this caption.
                    return new GatewayInfo_Model()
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
                // Every enum value without its own case above falls through to here.
                default:
                    // Null tells the caller that this language has no gateway captions. Reading a
                    // property from the result without a null check throws a
                    // NullReferenceException.
                    return null;
            }
        }
    }
}
