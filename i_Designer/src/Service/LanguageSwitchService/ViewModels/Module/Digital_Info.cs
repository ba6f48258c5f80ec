/*
 * Supplies the digital module screen's label texts for one chosen language. DoLanguage switches on
 * the language value and returns a newly built DigitalInfo_Model, or null when the language has no
 * case. The model is set through an object initializer with status, polling, filter, output hold,
 * overcurrent and module information texts. Its FSMStatus and PollingStatus properties use the
 * same numbering as the analog set, with the same meaning for each number. No state is shared
 * between calls, and each call returns its own object.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Stateless implementation of ILanguageSwitch_Info; one instance can answer any number of
    /// lookups in any order.
    /// </summary>
    internal class Digital_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Picks a case and returns its initializer. For example, zh_CN yields PleaseReSet "请重新设定"
        /// and en_US yields "Please Reset". An unnamed integer cast to Language_ENUM reaches no
        /// case and yields null.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // All three cases end in a return, so none falls through into the next.
            switch (language)
            {
                // Traditional Chinese. The same property list appears in all three cases, so a
                // label added to only one case stays at the model's default whenever another
                // language is chosen. Unlike the analog set, there are no BA/AB, filter level or
                // channel limit texts here. PleaseReSet appears only in this set.
                case Language_ENUM.zh_TW:
                    // Numbered choices start at 1 and follow the order of their captions.
                    // FilterStayTimeMode has two: 1 is filter time and 2 is hold time.
                    // GroupDO_StayMode has three: 1 is low/off, 2 is high/on and 3 keeps the
                    // earlier control setting. Units live in the texts. FilterTime is in
                    // milliseconds and DO_OCPTime, the overcurrent automatic restart time, is in
                    // seconds, so a unit change needs all three cases updated.
                    return new DigitalInfo_Model
                    {
                        GroupSystemInfo       = "系統資訊",
                        SystemStatus          = "系統運行狀態",
                        FSMStatus1            = "初始化",
                        FSMStatus2            = "確認 CRC 資訊",
                        FSMStatus3            = "等待 USB 指令",
                        FSMStatus4            = "準備跳轉 APP1 磁區",
                        FSMStatus5            = "處理 Flash 操作",
                        FSMStatus6            = "開機掃描模組",
                        FSMStatus7            = "分配模組位置",
                        FSMStatus8            = "等待網路連線",
                        FSMStatus9            = "輪詢",
                        FSMStatus10           = "IDLE 空閒",
                        PollingStatus         = "輪循狀態",
                        PollingStatus1        = "無錯誤",
                        PollingStatus2        = "模組二次側電源未供電",
                        PollingStatus3        = "DI模組過電壓/DQ模組過電流",
                        PollingStatus4        = "AI/O模組初始化失敗",
                        PollingStatus5        = "通道開迴路",
                        PollingStatus6        = "通道超過控制或量測範圍",
                        PollingStatus7        = "AI/O模組未寫入校正參數",
                        PollingStatus8        = "沒有設定控制模組/超過暫存器控制大小",
                        PollingStatus9        = "子模組運行錯誤",
                        GroupBasicSettings    = "基本設定",
                        ModbusID              = "模組站號",
                        FilterEnable          = "濾波功能開關",
                        FilterTime            = "濾波時間(毫秒)",
                        GroupDI_FilterStayTime       = "濾波時間/保持時間設定",
                        FilterStayTimeMode           = "模式",
                        Selection_FilterStayTimeMode1 = "濾波時間",
                        Selection_FilterStayTimeMode2 = "保持時間",
                        GroupDO_StayMode             = "復歸輸出保持狀態",
                        Selection_DOStayMode1 = "低態(關閉)",
                        Selection_DOStayMode2 = "高態(開啟)",
                        Selection_DOStayMode3 = "保持原先控制設定",
                        GroupDO_StayTime             = "復歸響應時間",
                        GroupOCPSettings              = "過電流設定",
                        DO_OCPEnable          = "過電流",
                        DO_OCPTime            = "過電流自動重啟時間(秒)",
                        GroupModuleInfo       = "模組資訊",
                        FirmwareVersion       = "韌體版本",
                        HardwareVersion       = "硬體版本",
                        SerialNumber          = "產品序號",
                        Channel               = "通道",
                        ON                    = "開啟",
                        OFF                   = "關閉",
                        ResponseError         = "命令不支援",
                        PleaseReSet           = "請重新設定"
                    };

                // Simplified Chinese, with the same properties as the zh_TW case.
                case Language_ENUM.zh_CN:

                    // Keeps the CRC, USB, APP1 and Flash terms in Latin letters as the zh_TW case
                    // does, so those tokens read the same in both scripts.
                    return new DigitalInfo_Model
                    {
                        GroupSystemInfo       = "系统资讯",
                        SystemStatus          = "系统运行状态",
                        FSMStatus1            = "初始化",
                        FSMStatus2            = "确认 CRC 资讯",
                        FSMStatus3            = "等待 USB 指令",
                        FSMStatus4            = "准备跳转 APP1 磁区",
                        FSMStatus5            = "处理 Flash 操作",
                        FSMStatus6            = "开机扫描模组",
                        FSMStatus7            = "分配模组位置",
                        FSMStatus8            = "等待网路连线",
                        FSMStatus9            = "轮询",
                        FSMStatus10           = "IDLE 空閒",
                        PollingStatus         = "轮循状态",
                        PollingStatus1        = "无错误",
                        PollingStatus2        = "模组二次侧电源未供电",
                        PollingStatus3        = "DI模组过电压/DQ模组过电流",
                        PollingStatus4        = "AI/O模组初始化失败",
                        PollingStatus5        = "通道開迴路",
                        PollingStatus6        = "通道超过控制或量测范围",
                        PollingStatus7        = "AI/O模组未写入校正参数",
                        PollingStatus8        = "没有设定控制模组/超过暂存器控制大小",
                        PollingStatus9        = "子模组运行错误",
                        GroupBasicSettings    = "基本设置",
                        ModbusID              = "模块站号",
                        FilterEnable          = "滤波功能开关",
                        FilterTime            = "滤波时间(毫秒)",
                        GroupDI_FilterStayTime       = "滤波时间/保持时间设定",
                        FilterStayTimeMode           = "模式",
                        Selection_FilterStayTimeMode1 = "滤波时间",
                        Selection_FilterStayTimeMode2 = "保持时间",
                        GroupDO_StayMode             = "复归输出保持状态",
                        Selection_DOStayMode1 = "低态(关闭)",
                        Selection_DOStayMode2 = "高态(开启)",
                        Selection_DOStayMode3 = "保持原先控制设定",
                        GroupDO_StayTime             = "复归响应时间",
                        GroupOCPSettings              = "过电流设定",
                        DO_OCPEnable          = "过电流",
                        DO_OCPTime            = "过电流自动重启时间(秒)",
                        GroupModuleInfo       = "模组资讯",
                        FirmwareVersion       = "韧体版本",
                        HardwareVersion       = "硬体版本",
                        SerialNumber          = "产品序号",
                        Channel               = "通道",
                        ON                    = "开启",
                        OFF                   = "关闭",
                        ResponseError         = "命令不支援",
                        PleaseReSet           = "请重新设定"
                    };


                // English. The numbered choices keep the same order as in the Chinese cases. They
                // read Filter Time and Hold Time, then Low State (off), High State (on) and Keep
                // Original Control Settings.
                case Language_ENUM.en_US:
                    // DO_OCPTime spells its unit as Second and FilterTime as ms, matching the
                    // seconds and milliseconds of the Chinese texts.
                    return new DigitalInfo_Model
                    {
                        GroupSystemInfo       = "System Information",
                        SystemStatus          = "System Running Status",
                        FSMStatus1            = "Initialization",
                        FSMStatus2            = "Check CRC information",
                        FSMStatus3            = "Waiting for USB command",
                        FSMStatus4            = "Prepare to jump to the APP1 sector",
                        FSMStatus5            = "Handling Flash Operation",
                        FSMStatus6            = "Boot scanning module",
                        FSMStatus7            = "Assign module location",
                        FSMStatus8            = "Waiting for network connection",
                        FSMStatus9            = "Polling",
                        FSMStatus10           = "IDLE",
                        PollingStatus         = "Polling Status",
                        PollingStatus1        = "No Error",
                        PollingStatus2        = "Module secondary side power supply is not powered",
                        PollingStatus3        = "DI module overvoltage/DQ module overcurrent",
                        PollingStatus4        = "AI/O module initialization failed",
                        PollingStatus5        = "Channel open loop",
                        PollingStatus6        = "Channel exceeds control or measurement range",
                        PollingStatus7        = "AI/O module has not written correction parameters",
                        PollingStatus8        = "Control module not set/register control size exceeded",
                        PollingStatus9        = "Submodule operation error",
                        GroupBasicSettings    = "Basic Settings",
                        ModbusID              = "Module Station",
                        FilterEnable          = "Filter Enable",
                        FilterTime            = "Filter Time(ms)",
                        GroupDI_FilterStayTime       = "Filter/Hold Time Setting",
                        FilterStayTimeMode           = "Mode",
                        Selection_FilterStayTimeMode1 = "Filter Time",
                        Selection_FilterStayTimeMode2 = "Hold Time",
                        GroupDO_StayMode             = "Reset Output Hold State Setting",
                        Selection_DOStayMode1        = "Low State (off)",
                        Selection_DOStayMode2        = "High State (on)",
                        Selection_DOStayMode3        = "Keep Original Control Settings",
                        GroupDO_StayTime             = "Reset Output Response Time",
                        GroupOCPSettings              = "Overcurrent Setting",
                        DO_OCPEnable                 = "Overcurrent",
                        DO_OCPTime                   = "Overcurrent Automatic Restart Time(Second)",
                        GroupModuleInfo              = "Module Information",
                        FirmwareVersion              = "Firmware Version",
                        HardwareVersion              = "Hardware Version",
                        SerialNumber                 = "Product Serial Number",
                        Channel                      = "CH ",
                        ON                           = "ON",
                        OFF                          = "OFF",
                        ResponseError                = "Command not supported",
                        PleaseReSet                  = "Please Reset"
                    };

                // Any Language_ENUM value without a case above reaches this branch.
                default:
                    // Returns null instead of a model; reading a property from that result without
                    // a null check throws a NullReferenceException.
                    return null;
            }
        }
    }
}
