/*
 * Builds the label set for the sub-module settings page. DoLanguage takes a Language_ENUM value
 * and picks one of three branches, zh_TW, zh_CN or en_US. It returns a newly built
 * SubModuleInfo_Model through the ILanguageSwitch_Model interface, and any other value yields
 * null. Every branch fills the same properties, so a page can bind to one model shape whichever
 * language is chosen. No state is kept between calls and no call has to come first; each call
 * allocates a new object, so changing the returned labels does not affect the next call.
 */
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.ENUMS.LanguageSwitch;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    /// <summary>
    /// Implements ILanguageSwitch_Info and declares no fields, so one instance can serve any number
    /// of calls in any order.
    /// </summary>
    partial class SubModule_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Returns the labels for the given language. The result is typed as the interface, so the
        /// sub-module properties are read through the SubModuleInfo_Model type. Any language other
        /// than the three handled below gets null.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Selection is by exact enum value. There is no fallback from one language to another,
            // so a value without a case gets no labels at all.
            switch (language)
            {
                // The data display mode offers two 16-bit byte orders: AB puts the high byte first
                // and BA the low byte first. A register holding 0x1234 therefore reads as bytes 12
                // 34 under AB and 34 12 under BA. The separate byte swap setting has its own
                // caption with open and close choices.
                case Language_ENUM.zh_TW:
                    // When a property is added to SubModuleInfo_Model, set it in this branch and
                    // in the two below; otherwise the languages whose branch lacks it will not set
                    // it.
                    return new SubModuleInfo_Model()
                    {
                        GroupDataModeSettings = "數據顯示設定",
                        SlaveDataShowMode = "數據顯示形式",
                        BA = "BA（低位在前）",
                        AB = "AB（高位在前）",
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
                        GroupModuleInfo = "模組資訊",
                        PollingStatus = "輪循狀態",
                        PollingStatus1 = "無錯誤",
                        PollingStatus2 = "模組功能未啟用",
                        PollingStatus3 = "沒有設定子模組/超過暫存器大小",
                        PollingStatus4 = "子模組錯誤",
                        SubF_Send_Control_Feedback = "發送控制反饋",
                        SubF_Send_Status_Feedback = "發送狀態反饋",
                        SubF_Send_Length_Feedback = "發送長度反饋",
                        SubF_Receive_Packet_Count = "接收封包計數",
                        SubF_Receive_Packet_Length = "接收封包長度",
                        SubF_Receive_Packet_Error_Count = "接收封包錯誤計數",
                        SubF_Send_Control = "發送控制",
                        SubF_Send_Length = "發送長度",
                        GroupBasicSettings = "基本設定",
                        SubModuleIndex = "模組索引",
                        SubModuleType = "模組類型",
                        SubModuleModbusID = "模組站號(0~247)",
                        SubModuleFunctionCode = "功能碼",
                        SubModuleAddress = "模組地址(十六進制)",
                        SubModuleSize = "長度",
                        SubModuleMode = "模式",
                        SubModulePort = "使用通訊埠",
                        SubModuleSerialMode = "串列模式",
                        SubModuleFormat = "傳輸格式",
                        SubModuleBaudRate = "傳輸速率",
                        SubModuleDelayTime = "命令延遲時間",
                        SubModuleTimeout = "輸出模組賦歸時間",
                        SubModuleByteSwap = "位元反轉",
                        SubModuleByteSwapOpen = "開啟",
                        SubModuleByteSwapClose = "關閉",
                        SubModuleOutputMode = "輸出模式",
                        SubModuleMappingRegisterAddress = "映射暫存器位址",
                        SubModuleSlave = "從站",
                        SubModuleMaster = "主站",
                        SubModuleFreePort = "自由端口模式",
                        ResponseError = "命令不支援"
                    };
                // This branch sets the same properties as the other two. System status labels run
                // from FSMStatus1 to FSMStatus10 and polling labels from PollingStatus1 to
                // PollingStatus4, both numbered from 1, while PollingStatus itself is the caption
                // above them. Keep the numbering aligned across the three branches so that the
                // same number means the same thing in every language.
                case Language_ENUM.zh_CN:
                    // The SubF_ captions come in two sets: send and receive counters shown as
                    // feedback, and the send control and send length fields. Each branch must fill
                    // both sets.
                    return new SubModuleInfo_Model()
                    {
                        GroupDataModeSettings = "数据显示设定",
                        SlaveDataShowMode = "数据显示形式",
                        BA = "BA（低位在前）",
                        AB = "AB（高位在前）",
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
                        GroupModuleInfo = "模组资讯",
                        PollingStatus = "轮循状态",
                        PollingStatus1 = "无错误",
                        PollingStatus2 = "模块功能未启用",
                        PollingStatus3 = "没有设定子模组/超过暂存器大小",
                        PollingStatus4 = "子模组错误",
                        SubF_Send_Control_Feedback = "发送控制反馈",
                        SubF_Send_Status_Feedback = "发送状态反馈",
                        SubF_Send_Length_Feedback = "发送长度反馈",
                        SubF_Receive_Packet_Count = "接收封包计数",
                        SubF_Receive_Packet_Length = "接收封包长度",
                        SubF_Receive_Packet_Error_Count = "接收封包错误计数",
                        SubF_Send_Control = "发送控制",
                        SubF_Send_Length = "发送长度",
                        GroupBasicSettings = "基本设置",
                        SubModuleIndex = "模组索引",
                        SubModuleType = "模组类型",
                        SubModuleModbusID = "模组站号(0~247)",
                        SubModuleFunctionCode = "功能码",
                        SubModuleAddress = "模组地址(十六进制)",
                        SubModuleSize = "长度",
                        SubModuleMode = "模式",
                        SubModulePort = "使用通讯埠",
                        SubModuleSerialMode = "串列模式",
                        SubModuleFormat = "传输格式",
                        SubModuleBaudRate = "传输速率",
                        SubModuleDelayTime = "命令延迟时间",
                        SubModuleTimeout = "输出模组赋归时间",
                        SubModuleByteSwap = "位元反转",
                        SubModuleByteSwapOpen = "开启",
                        SubModuleByteSwapClose = "关闭",
                        SubModuleOutputMode = "输出模式",
                        SubModuleMappingRegisterAddress = "映射暂存器位址",
                        SubModuleSlave = "从站",
                        SubModuleMaster = "主站",
                        SubModuleFreePort = "自由端口模式",
                        ResponseError = "命令不支援"
                    };
                // Some labels carry input rules in their text rather than in code. The station
                // field shows its range 0~247, and the address field is marked as hexadecimal, so
                // an entry of 1F stands for 31. Nothing here checks these ranges; they are only
                // caption text.
                case Language_ENUM.en_US:
                    // The English captions are shorter than the Chinese ones; for example, the
                    // station caption is just "ID(0~247)". The property set is the same as in the
                    // other two branches.
                    return new SubModuleInfo_Model()
                    {
                        GroupDataModeSettings = "Data Display Setting",
                        SlaveDataShowMode = "Data Display Format",
                        BA = "BA (LSB First)",
                        AB = "AB (MSB First)",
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
                        GroupModuleInfo = "Module Information",
                        PollingStatus = "Polling status",
                        PollingStatus1 = "No errors",
                        PollingStatus2 = "Module function not enabled",
                        PollingStatus3 = "Submodule not configured/register size exceeded",
                        PollingStatus4 = "Submodule error",
                        SubF_Send_Control_Feedback = "Send Control Feedback",
                        SubF_Send_Status_Feedback = "Send Status Feedback",
                        SubF_Send_Length_Feedback = "Send Length Feedback",
                        SubF_Receive_Packet_Count = "Receive Packet Count",
                        SubF_Receive_Packet_Length = "Receive Packet Length",
                        SubF_Receive_Packet_Error_Count = "Receive Packet Error Count",
                        SubF_Send_Control = "Send Control",
                        SubF_Send_Length = "Send Length",
                        GroupBasicSettings = "Basic Settings",
                        SubModuleIndex = "Index",
                        SubModuleType = "Type",
                        SubModuleModbusID = "ID(0~247)",
                        SubModuleFunctionCode = "Function Code",
                        SubModuleAddress = "Address(Hex)",
                        SubModuleSize = "Size",
                        SubModuleMode = "Mode",
                        SubModulePort = "Port",
                        SubModuleSerialMode = "Serial Mode",
                        SubModuleFormat = "Format",
                        SubModuleBaudRate = "BaudRate",
                        SubModuleDelayTime = "DelayTime",
                        SubModuleTimeout = "Timeout",
                        SubModuleByteSwap = "Byte Swap",
                        SubModuleByteSwapOpen = "Open",
                        SubModuleByteSwapClose = "Close",
                        SubModuleOutputMode = "Output Mode",
                        SubModuleMappingRegisterAddress = "Mapping Address",
                        SubModuleSlave = "Slave",
                        SubModuleMaster = "Master",
                        SubModuleFreePort = "Free Port",
                        ResponseError = "Command not supported"
                    };
                // Every Language_ENUM value without its own case above ends up here.
                default:
                    // Null is returned instead of throwing, so a caller that asks for an unhandled
                    // language gets no labels and must check for null before reading any of them.
                    return null;
            }
        }
    }
}
