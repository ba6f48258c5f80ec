/*
 * Turns a language value into a new label model for the Nemo online digital article screen. An
 * if/else-if chain compares the value with zh_TW, zh_CN and en_US in turn, and the first match
 * returns a freshly built model. No state is kept between calls, and the calls need no set order,
 * so each caller gets its own object. The result is typed as the shared language-switch interface,
 * so a caller must cast it to NemoSeriesOnlineArticleDigital_Model before it can read labels such
 * as FSMStatus3 or ResponseError.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.NemoSeries;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.NemoSeries
{
    /// <summary>
    /// Gives the labels of the Nemo online digital article screen in the chosen language.
    /// </summary>
    partial class NemoSeriesOnlineArticleDigital_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Traditional Chinese, Simplified Chinese and English are covered. Any other language
        /// gives null, so callers must handle a null result.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Each branch sets the same set of properties. When a label property is added to the
            // model, every branch needs a value or it stays unset in that language.
            if (language == Language_ENUM.zh_TW)
            {
                // Each call returns a new object here, so the later branches are never reached for
                // zh_TW and a caller may change this model without affecting later calls.
                // FSMStatus1 to FSMStatus6 keep the same running-state order in all three
                // branches. For example, a screen that shows state 3 reads FSMStatus3 and gets
                // "系統運行" here, "系统运行" in Simplified Chinese and "system running" in English. The
                // TimeLock label carries the millisecond unit in every language.
                return new NemoSeriesOnlineArticleDigital_Model
                {
                    GroupSystemInfo = "系統資訊",
                    SystemStatus = "系統運行狀態",
                    FSMStatus1 = "初始化",
                    FSMStatus2 = "等待網路連線",
                    FSMStatus3 = "系統運行",
                    FSMStatus4 = "執行Flash相關控制",
                    FSMStatus5 = "IDLE 空閒",
                    FSMStatus6 = "在 Bootloader 磁區運作",
                    GroupRegisterData = "暫存器資料",
                    GroupBasicSettings = "基本設定",
                    ModuleSlot = "模組插槽",
                    ModuleName = "裝置名稱",
                    TimeLock = "復歸時間(毫秒)",
                    Recover = "熱插拔",
                    EDSMode = "I/O組態資料大小模式",
                    GroupInternetSettings = "網路設定",
                    IPAddress = "IP位址",
                    Mask = "網路遮罩",
                    Gateway = "預設閘道",
                    MAC = "實體位址",
                    EDSDynamic = "動態",
                    EDSStatic = "靜態",
                    VendorID = "製造商識別碼",
                    ProductCode = "產品代碼",
                    Revision = "硬體/軟體版本號",
                    AliasAddress = "別名地址",
                    ConfigureAddress = "配置位址",
                    GroupModuleInfo = "模組資訊",
                    FirmwareVersion = "韌體版本",
                    HardwareVersion = "硬體版本",
                    SerialNumber = "產品序號",
                    Channel = "通道",
                    ON = "開啟",
                    OFF = "關閉",
                    ResponseError = "命令不支援",
                };
            }           
            else if (language == Language_ENUM.zh_CN)
            {
                // Several strings here differ from a word-by-word match of the Traditional branch,
                // for example the EDS mode label and the FSMStatus5 text.
                return new NemoSeriesOnlineArticleDigital_Model
                {
                    GroupSystemInfo = "系统资讯",
                    SystemStatus = "系统运行状态",
                    FSMStatus1 = "初始化",
                    FSMStatus2 = "等待网路连线",
                    FSMStatus3 = "系统运行",
                    FSMStatus4 = "执行Flash相关控制",
                    FSMStatus5 = "IDLE 空閒",
                    FSMStatus6 = "在 Bootloader 磁区运作",
                    GroupRegisterData = "暂存器资料",
                    GroupBasicSettings = "基本设置",
                    ModuleSlot = "模组插槽",
                    ModuleName = "装置名称",
                    TimeLock = "復归时间(毫秒)",
                    Recover = "热插拔",
                    EDSMode = "EDS模式",
                    GroupInternetSettings = "网路设定",
                    IPAddress = "IP位址",
                    Mask = "网路遮罩",
                    Gateway = "预设闸道",
                    MAC = "实体位址",
                    EDSDynamic = "动态",
                    EDSStatic = "静态",
                    VendorID = "制造商标识码",
                    ProductCode = "产品代号",
                    Revision = "硬件/软件版本号",
                    AliasAddress = "别名地址",
                    ConfigureAddress = "配置地址",
                    GroupModuleInfo = "模组资讯",
                    FirmwareVersion = "韧体版本",
                    HardwareVersion = "硬体版本",
                    SerialNumber = "产品序号",
                    Channel = "通道",
                    ON = "开启",
                    OFF = "关闭",
                    ResponseError = "命令不支援",
                };
            }
            else if (language == Language_ENUM.en_US)
            {
                // English labels are shorter, such as Channel shown as "CH"; this matters where
                // they are shown in narrow grid columns.
                return new NemoSeriesOnlineArticleDigital_Model
                {
                    GroupSystemInfo = "System Information",
                    SystemStatus = "System Running Status",
                    FSMStatus1 = "Initialization",
                    FSMStatus2 = "Waiting for network connection",
                    FSMStatus3 = "system running",
                    FSMStatus4 = "Execute Flash related controls",
                    FSMStatus5 = "IDLE",
                    FSMStatus6 = "Operates in the Bootloader sector",
                    GroupRegisterData = "Register Data",
                    GroupBasicSettings = "Basic Settings",
                    ModuleSlot = "Module Slot",
                    ModuleName = "Device Name",
                    TimeLock = "Time Lock(ms)",
                    Recover = "Recover",
                    EDSMode = "EDS Mode",
                    GroupInternetSettings = "Internet Settings",
                    IPAddress = "IP Address",
                    Mask = "Mask",
                    Gateway = "Gateway",
                    MAC = "MAC",
                    EDSDynamic = "Dynamic",
                    EDSStatic = "Static",
                    VendorID = "Vendor ID",
                    ProductCode = "Product Code",
                    Revision = "Revision",
                    AliasAddress = "Alias Address",
                    ConfigureAddress = "Configure Address",
                    GroupModuleInfo = "Module Information",
                    FirmwareVersion = "Firmware Version",
                    HardwareVersion = "Hardware Version",
                    SerialNumber = "Product Serial Number",
                    Channel = "CH",
                    ON = "ON",
                    OFF = "OFF",
                    ResponseError = "Command not supported",
                };
            }
            // Reached when no branch matched, which includes an integer cast to the enum that
            // names no defined member. No exception is thrown and no other language is used in its
            // place, so the missing language appears only as a null model at the caller.
            return null;
        }
    }
}
