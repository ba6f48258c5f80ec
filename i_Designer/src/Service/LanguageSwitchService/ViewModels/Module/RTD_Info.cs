/*
 * Builds the label strings for the resistance temperature input module in the requested language.
 * RTD_Info implements ILanguageSwitch_Info through DoLanguage, which switches on the language
 * value and returns a new RTDInfo_Model filled by an object initializer with that language's
 * texts. Nothing is stored between calls, so every call gives an independent object, and an
 * unhandled language yields null. The system state and polling texts repeat those of the pulse
 * motor module word for word, so rewording one means rewording both.
 */
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;
using System.Windows.Forms;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    //RTD模組
    class RTD_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// The result is declared as ILanguageSwitch_Model, but it is always an RTDInfo_Model when
        /// not null, so code that needs the temperature-specific labels works with it as that type.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            // Exactly three languages are handled. Each case returns at once, so control leaves
            // the switch only for values outside them.
            switch (language)
            {
                // Traditional Chinese branch. The three branches assign the same properties; a
                // property set in fewer branches keeps the model's own default in the others.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    // Unlike the pulse motor model, this one offers only the 16-bit response
                    // format. AB sends the high byte first and BA the low byte first, so 0x1122
                    // goes out as 11 22 or as 22 11. WiringMode names the field, and TwoWireType,
                    // ThreeWireType and FourWireType give its choices. SlaveChannelEnable carries
                    // the alarm enable label and ModbusID the station label.
                    return new RTDInfo_Model()
                    {
                        GroupDataModeSettings = "數據顯示設定",
                        SlaveDataShowMode = "數據顯示形式",
                        GroupSystemInfo = "系統資訊",
                        SystemStatus = "系統運行狀態",
                        FSMStatus1 = "初始化",
                        FSMStatus2 = "確認 CRC 資訊",
                        FSMStatus3 = "等待 USB 指令",
                        FSMStatus4 = "準備跳轉 APP1 磁區",
                        FSMStatus5 = "處理 Flash 操作",
                        FSMStatus6 = "開機掃描模組",
                        FSMStatus7 = "分配模組位置",
                        FSMStatus8 = "等待網路連線",
                        FSMStatus9 = "輪詢",
                        FSMStatus10 = "IDLE 空閒",
                        PollingStatus = "輪循狀態",
                        PollingStatus1 = "無錯誤",
                        PollingStatus2 = "模組二次側電源未供電",
                        PollingStatus3 = "DI模組過電壓/DQ模組過電流",
                        PollingStatus4 = "AI/O模組初始化失敗",
                        PollingStatus5 = "通道開迴路",
                        PollingStatus6 = "通道超過控制或量測範圍",
                        PollingStatus7 = "AI/O模組未寫入校正參數",
                        PollingStatus8 = "沒有設定控制模組/超過暫存器控制大小",
                        PollingStatus9 = "子模組運行錯誤",
                        GroupBasicSettings = "基本設定",
                        ModbusID = "模組站號",
                        SlaveDataMode_16Bits = "數據回覆形式(16位元)",
                        BA = "BA（低位在前）",
                        AB = "AB（高位在前）",
                        SlaveFilterLevel = "濾波等級",

                        GroupChannelSettings = "通道設定",
                        SlaveChannelEnable = "警示啟用狀態",
                        ResistanceMode = "阻值模式",
                        SensorType = "感測器類型",
                        WiringMode = "接線模式",
                        TwoWireType = "二線式",
                        ThreeWireType = "三線式",
                        FourWireType = "四線式",
                        TemperatureUnit = "溫度單位",
                        Offset = "偏移量",
                        GroupModuleInfo = "模組資訊",
                        FirmwareVersion = "韌體版本",
                        HardwareVersion = "硬體版本",
                        SerialNumber = "產品序號",
                        Channel = "通道",
                        ON = "開啟",
                        OFF = "關閉",
                        ResponseError = "命令不支援",
                    };
                // Simplified Chinese branch with the same properties as the others.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    // Entry order in the initializer has no effect, since each entry is a separate
                    // assignment after the model is constructed. The blank lines only separate the
                    // basic, channel and module information groups.
                    return new RTDInfo_Model()
                    {
                        GroupDataModeSettings = "数据显示设定",
                        SlaveDataShowMode = "数据显示形式",
                        GroupSystemInfo = "系统资讯",
                        SystemStatus = "系统运行状态",
                        FSMStatus1 = "初始化",
                        FSMStatus2 = "确认 CRC 资讯",
                        FSMStatus3 = "等待 USB 指令",
                        FSMStatus4 = "准备跳转 APP1 磁区",
                        FSMStatus5 = "处理 Flash 操作",
                        FSMStatus6 = "开机扫描模组",
                        FSMStatus7 = "分配模组位置",
                        FSMStatus8 = "等待网路连线",
                        FSMStatus9 = "轮询",
                        FSMStatus10 = "IDLE 空閒",
                        PollingStatus = "轮循状态",
                        PollingStatus1 = "无错误",
                        PollingStatus2 = "模组二次侧电源未供电",
                        PollingStatus3 = "DI模组过电压/DQ模组过电流",
                        PollingStatus4 = "AI/O模组初始化失败",
                        PollingStatus5 = "通道开回路",
                        PollingStatus6 = "通道超过控制或量测范围",
                        PollingStatus7 = "AI/O模组未写入校正参数",
                        PollingStatus8 = "没有设定控制模组/超过暂存器控制大小",
                        PollingStatus9 = "子模组运行错误",
                        GroupBasicSettings = "基本设置",
                        ModbusID = "模块站号",
                        SlaveDataMode_16Bits = "数据回覆形式(16位)",
                        BA = "BA（低位在前）",
                        AB = "AB（高位在前）",
                        SlaveFilterLevel = "滤波等级",

                        GroupChannelSettings = "通道设定",
                        SlaveChannelEnable = "警示启用状态",
                        ResistanceMode = "阻值模式",
                        SensorType = "感测器类型",
                        WiringMode = "接线模式",
                        TwoWireType = "二线式",
                        ThreeWireType = "三线式",
                        FourWireType = "四线式",
                        TemperatureUnit = "温度单位",
                        Offset = "偏移量",

                        GroupModuleInfo = "模组资讯",
                        FirmwareVersion = "韧体版本",
                        HardwareVersion = "硬体版本",
                        SerialNumber = "产品序号",
                        Channel = "通道",
                        ON = "开启",
                        OFF = "关闭",
                        ResponseError = "命令不支援",
                    };
                // English branch; channel is shortened to CH here.
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    // ResistanceMode, SensorType, TemperatureUnit and Offset are field labels with
                    // no option texts in this model, so any choices shown for them are not
                    // supplied by this method.
                    return new RTDInfo_Model()
                    {
                        GroupDataModeSettings = "Data Display Setting",
                        SlaveDataShowMode = "Data Display Format",
                        GroupSystemInfo = "System Information",
                        SystemStatus = "System Running Status",
                        FSMStatus1 = "Initialization",
                        FSMStatus2 = "Check CRC information",
                        FSMStatus3 = "Waiting for USB command",
                        FSMStatus4 = "Prepare to jump to the APP1 sector",
                        FSMStatus5 = "Handling Flash Operation",
                        FSMStatus6 = "Boot scanning module",
                        FSMStatus7 = "Assign module location",
                        FSMStatus8 = "Waiting for network connection",
                        FSMStatus9 = "Polling",
                        FSMStatus10 = "IDLE",
                        PollingStatus = "Polling Status",
                        PollingStatus1 = "No Error",
                        PollingStatus2 = "Module secondary side power supply is not powered",
                        PollingStatus3 = "DI module overvoltage/DQ module overcurrent",
                        PollingStatus4 = "AI/O module initialization failed",
                        PollingStatus5 = "Channel open loop",
                        PollingStatus6 = "Channel exceeds control or measurement range",
                        PollingStatus7 = "AI/O module has not written correction parameters",
                        PollingStatus8 = "Control module not set/register control size exceeded",
                        PollingStatus9 = "Submodule operation error",
                        GroupBasicSettings = "Basic Settings",
                        ModbusID = "Module Station",
                        SlaveDataMode_16Bits = "Data Response Format(16-bit)",
                        BA = "BA (LSB First)",
                        AB = "AB (MSB First)",
                        SlaveFilterLevel = "Filter Level",

                        GroupChannelSettings = "Channel Settings",
                        SlaveChannelEnable = "Alarm Enable",
                        ResistanceMode = "Resistance Mode",
                        SensorType = "Sensor Type",
                        WiringMode = "Wiring Mode",
                        TwoWireType = "Two-Wire Type",
                        ThreeWireType = "Three-Wire Type",
                        FourWireType = "Four-Wire Type",
                        TemperatureUnit = "Temperature Unit",
                        Offset = "Offset",
                        GroupModuleInfo = "Module Information",
                        FirmwareVersion = "Firmware Version",
                        HardwareVersion = "Hardware Version",
                        SerialNumber = "Product Serial Number",
                        Channel = "CH",
                        ON = "ON",
                        OFF = "OFF",
                        ResponseError = "Command not supported",
                    };
                // Any other Language_ENUM value, including an integer cast to the enum that names
                // no member, lands here and breaks out of the switch.
                default:
                    break;
            }
            // Null is the only result for an unhandled language, so callers have to test for it
            // before reading labels.
            return null;
        }
    }
}
