/*
 * Supplies the analog module screen's label texts for one chosen language. DoLanguage switches on
 * the language value. For each of the three supported languages it returns a newly built
 * AnalogInfo_Model, with its properties set by an object initializer. No object is cached or
 * shared, so every call yields an independent model. A language value with no case yields null.
 * The class keeps no state, so calls need no particular order.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Stateless implementation of ILanguageSwitch_Info. DoLanguage is its only member and reads
    /// nothing but its argument, so one instance can serve any number of lookups. Two calls with
    /// the same language give equal texts in separate objects.
    /// </summary>
    internal class Analog_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Gets its result by selecting a switch case and returning that case's initializer. For
        /// example, Language_ENUM.en_US reaches the third case and yields a model whose Channel is
        /// "CH" and ON is "ON". zh_TW sets the same two properties to 通道 and 開啟.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Every case ends in a return, so no case can fall through into the next.
            switch (language)
            {
                // Traditional Chinese. All three cases assign the same property set, so a new
                // label has to be added to each of them. A property left out of one case keeps
                // whatever default the model gives it when that language is chosen.
                case Language_ENUM.zh_TW:
                    // FSMStatus1 to FSMStatus10 and PollingStatus1 to PollingStatus9 are separate
                    // numbered properties, not lists. The FSM texts run from initialization, CRC
                    // check and USB wait, through flash handling, module scan and network wait, to
                    // polling and idle. PollingStatus alone is the heading: PollingStatus1 is the
                    // no-error text and 2 to 9 each name one fault. A number has to carry the same
                    // meaning in all three cases, or switching language would change which state
                    // that number's text describes.
                    return new AnalogInfo_Model
                    {
                        GroupDataModeSettings = "數據顯示設定",
                        SlaveDataShowMode     = "數據顯示形式",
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
                        SlaveDataMode_16Bits  = "數據回覆形式(16位元)",
                        BA                    = "BA（低位在前）",
                        AB                    = "AB（高位在前）",

                        SlaveFilterLevel           = "濾波等級",
                        AI_InhibitFrequency        = "抑制頻率",
                        Selection_NoInhibition     = "無抑制",
                        GroupChannelSettings       = "通道設定",
                        SlaveChannelEnable         = "警示啟用狀態",
                        AnalogCurrentMode          = "電流機種模式",
                        AnalogVoltageMode          = "電壓機種模式",
                        Offset                     = "偏移量",
                        UpperLimit                 = "上標",
                        LowerLimit                 = "下標",
                        GroupModuleInfo            = "模組資訊",
                        FirmwareVersion            = "韌體版本",
                        HardwareVersion            = "硬體版本",
                        SerialNumber               = "產品序號",
                        Channel                    = "通道",
                        ON                         = "開啟",
                        OFF                        = "關閉",
                        ResponseError              = "命令不支援",
                    };

                // Simplified Chinese, with the same properties as the zh_TW case. Several texts,
                // such as 初始化 and 偏移量, are identical in both scripts.
                case Language_ENUM.zh_CN:
                    // SlaveDataMode_16Bits captions the 16-bit data response format. The BA and AB
                    // texts describe two byte orders: BA puts the low byte first and AB the high
                    // byte first. The letters stay the same in every language, and only the
                    // bracketed explanation is translated.
                    return new AnalogInfo_Model
                    {
                        GroupDataModeSettings = "数据显示设定",
                        SlaveDataShowMode     = "数据显示形式",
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
                        PollingStatus5        = "通道开回路",
                        PollingStatus6        = "通道超过控制或量测范围",
                        PollingStatus7        = "AI/O模组未写入校正参数",
                        PollingStatus8        = "没有设定控制模组/超过暂存器控制大小",
                        PollingStatus9        = "子模组运行错误",
                        GroupBasicSettings    = "基本设置",
                        ModbusID              = "模块站号",
                        SlaveDataMode_16Bits  = "数据回覆形式(16位)",
                        BA                    = "BA（低位在前）",
                        AB                    = "AB（高位在前）",

                        SlaveFilterLevel       = "滤波等级",
                        AI_InhibitFrequency    = "抑制频率",
                        Selection_NoInhibition = "无抑制",
                        GroupChannelSettings   = "通道设定",
                        SlaveChannelEnable     = "警示启用状态",
                        AnalogCurrentMode      = "电流机种模式",
                        AnalogVoltageMode      = "电压机种模式",
                        Offset                 = "偏移量",
                        UpperLimit             = "上标",
                        LowerLimit             = "下标",
                        GroupModuleInfo        = "模组资讯",
                        FirmwareVersion        = "韧体版本",
                        HardwareVersion        = "硬体版本",
                        SerialNumber           = "产品序号",
                        Channel                = "通道",
                        ON                     = "开启",
                        OFF                    = "关闭",
                        ResponseError          = "命令不支援",
                    };


                // English. Short forms are used where the Chinese cases have full words: Channel
                // is "CH", and ON and OFF stay as they are.
                case Language_ENUM.en_US:
                    // UpperLimit and LowerLimit use the property names themselves as their English
                    // text. SlaveChannelEnable's text in this language is Alarm Enable.
                    return new AnalogInfo_Model
                    {
                        GroupDataModeSettings = "Data Display Setting",
                        SlaveDataShowMode     = "Data Display Format",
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
                        SlaveDataMode_16Bits  = "Data Response Format(16-bit)",
                        BA                    = "BA (LSB First)",
                        AB                    = "AB (MSB First)",

                        SlaveFilterLevel       = "Filter Level",
                        AI_InhibitFrequency    = "Inhibit Frequency",
                        Selection_NoInhibition = "No Inhibition",
                        GroupChannelSettings   = "Channel Settings",
                        SlaveChannelEnable     = "Alarm Enable",
                        AnalogCurrentMode      = "Current Module Mode",
                        AnalogVoltageMode      = "Voltage Module Mode",
                        Offset                 = "Offset",
                        UpperLimit             = "UpperLimit",
                        LowerLimit             = "LowerLimit",
                        GroupModuleInfo        = "Module Information",
                        FirmwareVersion        = "Firmware Version",
                        HardwareVersion        = "Hardware Version",
                        SerialNumber           = "Product Serial Number",
                        Channel                = "CH",
                        ON                     = "ON",
                        OFF                    = "OFF",
                        ResponseError          = "Command not supported",
                    };

                // Reached by any Language_ENUM value without a case above, including an integer
                // cast to the enum that names no member.
                default:
                    // Returns null rather than a model or an exception. A caller that reads a
                    // property from the result without checking would get a
                    // NullReferenceException.
                    return null;
            }
        }
    }
}
