/*
 * Supplies the bus coupler screen's label texts for one chosen language. DoLanguage switches on
 * the language value and returns a newly built CouplerInfo_Model. The model is filled with system
 * status, basic, network, EDS and module information texts, or the method returns null when the
 * language has no case. Nothing is kept between calls, so each call gives an independent object.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Stateless; the result depends only on the language passed to DoLanguage.
    /// </summary>
    internal class Coupler_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Picks a case and returns its initializer. For example, zh_TW yields SystemStayTime
        /// "復歸時間(毫秒)", and en_US yields "Time Lock(ms)" for the same property.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Each case returns directly, so none falls through.
            switch (language)
            {
                // Traditional Chinese. This set has no PollingStatus or ModbusID texts, and its
                // FSMStatus runs only from 1 to 6. The numbers also mean other things than in the
                // analog and digital sets. FSMStatus2 here is the network wait, while the analog
                // set uses it for the CRC check, so the same property name does not describe the
                // same state across module types.
                case Language_ENUM.zh_TW:
                    // The SystemStayTime text states milliseconds in every case. EDSMode is
                    // followed later by the EDSDynamic and EDSStatic choice texts. A unit or
                    // wording change must be made in all three cases to keep the languages
                    // matching.
                    return new CouplerInfo_Model
                    {
                        GroupSystemInfo    = "系統資訊",
                        SystemStatus       = "系統運行狀態",
                        FSMStatus1         = "初始化",
                        FSMStatus2         = "等待網路連線",
                        FSMStatus3         = "系統運行",
                        FSMStatus4         = "執行Flash相關控制",
                        FSMStatus5         = "IDLE 空閒",
                        FSMStatus6         = "在 Bootloader 磁區運作",
                        GroupBasicSettings = "基本設定",
                        ModuleSlot         = "模組插槽",
                        ModuleName         = "裝置名稱",
                        SystemStayTime     = "復歸時間(毫秒)",
                        RecoverEnable      = "熱插拔",
                        EDSMode            = "I/O組態資料大小模式",

                        GroupInternetSettings = "網路設定",
                        IPAddress             = "IP位址",
                        Mask                  = "網路遮罩",
                        Gateway               = "預設閘道",
                        MAC                   = "實體位址",
                        EDSDynamic            = "動態",
                        EDSStatic             = "靜態",
                        VendorID              = "製造商識別碼",
                        ProductCode           = "產品代碼",
                        Revision              = "硬體/軟體版本號",
                        AliasAddress          = "別名地址",
                        ConfigureAddress      = "配置位址",
                        GroupModuleInfo       = "模組資訊",

                        FirmwareVersion = "韌體版本",
                        HardwareVersion = "硬體版本",
                        SerialNumber    = "產品序號",
                        Channel         = "通道",
                        ON              = "開啟",
                        OFF             = "關閉",
                        ResponseError   = "命令不支援",
                    };

                // Simplified Chinese, with the same properties as the zh_TW case.
                case Language_ENUM.zh_CN:
                    // IPAddress keeps the letters IP inside the Chinese text. The I/O, Flash and
                    // Bootloader terms are likewise kept in Latin letters.
                    return new CouplerInfo_Model
                    {
                        GroupSystemInfo  = "系统资讯",
                        SystemStatus     = "系统运行状态",
                        FSMStatus1       = "初始化",
                        FSMStatus2       = "等待网路连线",
                        FSMStatus3       = "系统运行",
                        FSMStatus4       = "执行Flash相关控制",
                        FSMStatus5       = "IDLE 空閒",
                        FSMStatus6       = "在 Bootloader 磁区运作",
                        GroupBasicSettings = "基本设置",
                        ModuleSlot       = "模组插槽",
                        ModuleName       = "装置名称",
                        SystemStayTime   = "復归时间(毫秒)",
                        RecoverEnable    = "热插拔",
                        EDSMode          = "I/O组态资料大小模式",

                        GroupInternetSettings = "网路设定",
                        IPAddress             = "IP位址",
                        Mask                  = "网路遮罩",
                        Gateway               = "预设闸道",
                        MAC                   = "实体位址",
                        EDSDynamic            = "动态",
                        EDSStatic             = "静态",
                        VendorID              = "制造商标识码",
                        ProductCode           = "产品代号",
                        Revision              = "硬件/软件版本号",
                        AliasAddress          = "别名地址",
                        ConfigureAddress      = "配置地址",
                        GroupModuleInfo       = "模组资讯",

                        FirmwareVersion     = "韧体版本",
                        HardwareVersion     = "硬体版本",
                        SerialNumber        = "产品序号",
                        Channel             = "通道",
                        ON                  = "开启",
                        OFF                 = "关闭",
                        ResponseError       = "命令不支援",
                    };


                // English. Where no phrase is given, the property name itself is the text, as with
                // RecoverEnable. The network texts are short forms such as Mask and MAC.
                case Language_ENUM.en_US:
                    // Channel is "CH" and ON/OFF stay uppercase, the same short forms the analog
                    // set uses.
                    return new CouplerInfo_Model
                    {
                        GroupSystemInfo    = "System Information",
                        SystemStatus       = "System Running Status",
                        FSMStatus1         = "Initialization",
                        FSMStatus2         = "Waiting for network connection",
                        FSMStatus3         = "system running",
                        FSMStatus4         = "Execute Flash related controls",
                        FSMStatus5         = "IDLE",
                        FSMStatus6         = "Operates in the Bootloader sector",
                        GroupBasicSettings = "Basic Settings",
                        ModuleSlot         = "Module Slot",
                        ModuleName         = "Device Name",
                        SystemStayTime     = "Time Lock(ms)",
                        RecoverEnable      = "RecoverEnable",
                        EDSMode            = "I/O Assembly Data Size Mode",

                        GroupInternetSettings = "Internet Settings",
                        IPAddress             = "IP Address",
                        Mask                  = "Mask",
                        Gateway               = "Gateway",
                        MAC                   = "MAC",
                        EDSDynamic            = "Dynamic",
                        EDSStatic             = "Static",
                        VendorID              = "Vendor ID",
                        ProductCode           = "Product Code",
                        Revision              = "Revision",
                        AliasAddress          = "Alias Address",
                        ConfigureAddress      = "Configure Address",
                        GroupModuleInfo       = "Module Information",

                        FirmwareVersion = "Firmware Version",
                        HardwareVersion = "Hardware Version",
                        SerialNumber    = "Product Serial Number",
                        Channel         = "CH",
                        ON              = "ON",
                        OFF             = "OFF",
                        ResponseError   = "Command not supported",
                    };

                // Any Language_ENUM value without a case, including an unnamed integer cast to the
                // enum, lands here.
                default:
                    // Returns null instead of a model, so reading a property from the result
                    // without a null check would throw a NullReferenceException.
                    return null;
            }
        }
    }
}
