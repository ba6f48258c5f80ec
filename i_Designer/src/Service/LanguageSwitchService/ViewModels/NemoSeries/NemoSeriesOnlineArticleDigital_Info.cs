/*
 * Supply the text shown for a Nemo-series online digital module in Traditional Chinese, Simplified
 * Chinese or English, by building a new model filled with every label for the chosen language. The
 * labels fall into four regions. System information has six running-state names, and register data
 * covers basic and network settings plus identification fields. Module information holds firmware
 * version, hardware version and serial number, and the detail region holds the channel, on, off
 * and unsupported-command words. All three languages set the same 35 properties, so a label added
 * to the model must be set in each branch or that language leaves it unset.
 */
using i_Designer.ENUMS;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.NemoSeries {
    /// <summary>
    /// Implements ILanguageSwitch_Info and returns its result typed as ILanguageSwitch_Model, so a
    /// caller needs a cast to NemoSeriesOnlineArticleDigital_Model to read the named labels.
    /// </summary>
    internal partial class NemoSeriesOnlineArticleDigital_Info : ILanguageSwitch_Info {
        /// <summary>
        /// Every call builds a new object, so a caller may keep or change the returned model
        /// without affecting the labels handed to other callers or to later calls.
        /// </summary>
        public Models.ILanguageSwitch_Model DoLanguage(LanguageSwitch.Language_ENUM language) {
            // Only the three listed language values are handled; any other value reaches the
            // default branch and yields null, so callers must check the result before reading
            // labels.
            switch(language) {
                // Traditional Chinese labels; the TimeLock label carries a millisecond unit, as it
                // does in the other two languages.
                case LanguageSwitch.Language_ENUM.zh_TW:
                    // FSMStatus1 to FSMStatus6 name the same six running states in every branch,
                    // in this order: initialization, waiting for network, running, flash control,
                    // idle and bootloader.
                    return new Models.NemoSeries.NemoSeriesOnlineArticleDigital_Model {

                        #region Info

                        // 群組: 系統資訊
                        GroupSystemInfo = "系統資訊",

                        // 名稱: 系統運行狀態
                        SystemStatus = "系統運行狀態",

                        // 項目: 初始化
                        FSMStatus1 = "初始化",

                        // 項目:　等待網路連線
                        FSMStatus2 = "等待網路連線",

                        // 項目:　系統運行
                        FSMStatus3 = "系統運行",

                        // 項目:　執行Flash相關控制
                        FSMStatus4 = "執行Flash相關控制",

                        // 項目:　IDLE 空閒
                        FSMStatus5 = "IDLE 空閒",

                        // 項目:　在 Bootloader 磁區運作
                        FSMStatus6 = "在 Bootloader 磁區運作",
                        #endregion

                        #region Register_Data
                        GroupRegisterData = "暫存器資料",

                        // 群組: 基礎設定
                        GroupBasicSettings = "基本設定",

                        // 名稱:　模組插槽
                        ModuleSlot = "模組插槽",

                        // 名稱:　裝置名稱
                        ModuleName = "裝置名稱",

                        // 名稱:　Time Lock
                        TimeLock = "復歸時間(毫秒)",

                        // 名稱:　Recover
                        Recover = "熱插拔",

                        // 名稱:　EDS Mode
                        EDSMode = "I/O組態資料大小模式",

                        // 群組:　網路設定
                        GroupInternetSettings = "網路設定",

                        // 名稱:　IP Address
                        IPAddress = "IP位址",

                        // 名稱:　Mask
                        Mask = "網路遮罩",

                        // 名稱:　Gateway
                        Gateway = "預設閘道",

                        // 名稱:　MAC
                        MAC = "實體位址",

                        // 名稱:　Dynamic
                        EDSDynamic = "動態",

                        // 名稱:　Static
                        EDSStatic = "靜態",

                        // 名稱:　Vendor ID
                        VendorID = "製造商識別碼",

                        // 名稱:　Product Code
                        ProductCode = "產品代碼",

                        // 名稱:　Revision
                        Revision = "硬體/軟體版本號",

                        // 名稱:　Alias Address
                        AliasAddress = "別名地址",

                        // 名稱:　Configure Address
                        ConfigureAddress = "配置位址",
                        #endregion

                        #region ModuleInfo

                        // 群組:　模組資訊
                        GroupModuleInfo = "模組資訊",

                        // 名稱:　Firmware Version
                        FirmwareVersion = "韌體版本",

                        // 名稱:　Hardware Version
                        HardwareVersion = "硬體版本",

                        // 名稱:　Serial Number
                        SerialNumber = "產品序號",
                        #endregion

                        #region Detail
                        // 通道
                        Channel = "通道",

                        // 開啟
                        ON = "開啟",

                        // 關閉
                        OFF = "關閉",

                        // 未知 / 命令不支援
                        ResponseError = "命令不支援",
                        #endregion
                    };

                // Simplified Chinese labels; this branch assigns the same properties in the same
                // order as the Traditional Chinese one, so only the strings differ.
                case LanguageSwitch.Language_ENUM.zh_CN:
                    // Register data groups basic settings (slot, device name, TimeLock, Recover,
                    // EDSMode with its dynamic and static choices), network settings (IP address,
                    // mask, gateway, MAC) and identification fields (vendor ID, product code,
                    // revision, alias and configure address).
                    return new Models.NemoSeries.NemoSeriesOnlineArticleDigital_Model {

                        #region Info

                        // 群组: 系统资讯
                        GroupSystemInfo = "系统资讯",

                        // 名称: System Running Status
                        SystemStatus = "系统运行状态",

                        // 项目: 初始化
                        FSMStatus1 = "初始化",

                        // 项目:　等待网路连线
                        FSMStatus2 = "等待网路连线",

                        // 项目:　系统运行
                        FSMStatus3 = "系统运行",

                        // 项目:　执行Flash相关控制
                        FSMStatus4 = "执行Flash相关控制",

                        // 项目:　IDLE 空閒
                        FSMStatus5 = "IDLE 空閒",

                        // 项目:　在 Bootloader 磁区运作
                        FSMStatus6 = "在 Bootloader 磁区运作",
                        #endregion

                        #region Register_Data
                        GroupRegisterData = "暂存器资料",

                        // 群组: 基础设定
                        GroupBasicSettings = "基本设置",

                        // 名称:　模组插槽
                        ModuleSlot = "模组插槽",

                        // 名称:　装置名称
                        ModuleName = "装置名称",

                        // 名称:　Time Lock
                        TimeLock = "復归时间(毫秒)",

                        // 名称:　热插拔
                        Recover = "热插拔",

                        // 名称:　EDS Mode
                        EDSMode = "EDS模式",

                        // 群组:　网路设定
                        GroupInternetSettings = "网路设定",

                        // 名称:　IP Address
                        IPAddress = "IP位址",

                        // 名称:　Mask
                        Mask = "网路遮罩",

                        // 名称:　Gateway
                        Gateway = "预设闸道",

                        // 名称:　MAC
                        MAC = "实体位址",

                        // 名称:　EDS Dynamic
                        EDSDynamic = "动态",

                        // 名称:　EDS Static
                        EDSStatic = "静态",

                        // 名称:　Vendor ID
                        VendorID = "制造商标识码",

                        // 名称:　Product Code
                        ProductCode = "产品代号",

                        // 名称:　Revision
                        Revision = "硬件/软件版本号",

                        // 名称:　Alias Address
                        AliasAddress = "别名地址",

                        // 名称:　Configure Address
                        ConfigureAddress = "配置地址",
                        #endregion

                        #region ModuleInfo

                        // 群組:　模組资讯
                        GroupModuleInfo = "模组资讯",

                        // 名称:　Firmware Version
                        FirmwareVersion = "韧体版本",

                        // 名称:　Hardware Version
                        HardwareVersion = "硬体版本",

                        // 名称:　Serial Number
                        SerialNumber = "产品序号",
                        #endregion

                        #region Detail
                        // 通道
                        Channel = "通道",

                        // 开启
                        ON = "开启",

                        // 关闭
                        OFF = "关闭",

                        // 未知 / 命令不支援
                        ResponseError = "命令不支援",
                        #endregion
                    };

                // English labels; each string is used exactly as written, and no property falls
                // back to another language.
                case LanguageSwitch.Language_ENUM.en_US:
                    // In English the Channel label is the abbreviation CH and the switch words are
                    // upper-case ON and OFF; ResponseError is the text for a reply that is unknown
                    // or a command that is not supported.
                    return new Models.NemoSeries.NemoSeriesOnlineArticleDigital_Model {

                        #region Info

                        // 群组: 系統資訊
                        GroupSystemInfo = "System Information",

                        // 名稱: 系統運行狀態
                        SystemStatus = "System Running Status",

                        // 項目: 初始化
                        FSMStatus1 = "Initialization",

                        // 項目:　等待網路連線
                        FSMStatus2 = "Waiting for network connection",

                        // 項目:　系統運行
                        FSMStatus3 = "system running",

                        // 項目:　執行Flash相關控制
                        FSMStatus4 = "Execute Flash related controls",

                        // 項目:　IDLE 空閒
                        FSMStatus5 = "IDLE",

                        // 項目:　在 Bootloader 磁區運作
                        FSMStatus6 = "Operates in the Bootloader sector",
                        #endregion

                        #region Register_Data
                        GroupRegisterData = "Register Data",

                        // 群組: 基礎設定
                        GroupBasicSettings = "Basic Settings",

                        // 名稱:　模組插槽
                        ModuleSlot = "Module Slot",

                        // 名稱:　裝置名稱
                        ModuleName = "Device Name",

                        // 名稱:　Time Lock
                        TimeLock = "Time Lock(ms)",

                        // 名稱:　Recover
                        Recover = "Recover",

                        // 名稱:　EDS Mode
                        EDSMode = "EDS Mode",

                        // 群組:　網路設定
                        GroupInternetSettings = "Internet Settings",

                        // 名稱:　IP Address
                        IPAddress = "IP Address",

                        // 名稱:　Mask
                        Mask = "Mask",

                        // 名稱:　Gateway
                        Gateway = "Gateway",

                        // 名稱:　MAC
                        MAC = "MAC",

                        // 名稱:　Dynamic
                        EDSDynamic = "Dynamic",

                        // 名稱:　Static
                        EDSStatic = "Static",

                        // 名稱:　Vendor ID
                        VendorID = "Vendor ID",

                        // 名稱:　Product Code
                        ProductCode = "Product Code",

                        // 名稱:　Revision
                        Revision = "Revision",

                        // 名稱:　Alias Address
                        AliasAddress = "Alias Address",

                        // 名稱:　Configure Address
                        ConfigureAddress = "Configure Address",
                        #endregion

                        #region ModuleInfo

                        // 群組:　模組資訊
                        GroupModuleInfo = "Module Information",

                        // 名稱:　Firmware Version
                        FirmwareVersion = "Firmware Version",

                        // 名稱:　Hardware Version
                        HardwareVersion = "Hardware Version",

                        // 名稱:　Serial Number
                        SerialNumber = "Product Serial Number",
                        #endregion

                        #region Detail
                        // 通道
                        Channel = "CH",

                        // 開啟
                        ON = "ON",

                        // 關閉
                        OFF = "OFF",

                        // 未知 / 命令不支援
                        ResponseError = "Command not supported",
                        #endregion
                    };

                // Reached by any value outside the three handled languages.
                default:
                    // Returns null rather than a fallback model, so an unhandled language shows up
                    // at the caller as a null reference, not as text in another language.
                    return null;
            }
        }
    }
}
