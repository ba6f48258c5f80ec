/*
 * Gives the label text for a sub-module panel in traditional Chinese, simplified Chinese or
 * English, returning a SubModuleInfo_Model chosen by Language_ENUM. The text spans data display
 * format, numbered system state-machine stages, numbered polling results, send and receive
 * counters, basic sub-module settings such as station, function code, address, size, port and
 * serial format, and a response error message. DoLanguage is the ILanguageSwitch_Info member of
 * the SubModule_Info partial class, returning ILanguageSwitch_Model, with null for any language
 * not handled.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    partial class SubModule_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Every call builds a separate model, so a caller may keep or change the returned strings
        /// without affecting later calls; the only result besides a model is null.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // The switch is the only lookup: nothing is read from resources, so adding a language
            // means a new case that sets every property of SubModuleInfo_Model, or the missing
            // ones keep their defaults for that language.
            switch (language)
            {
                // Traditional Chinese labels; the same property set appears in each of the three
                // cases.
                case Language_ENUM.zh_TW:
                    {
                        // FSMStatus1 to FSMStatus10 and PollingStatus1 to PollingStatus4 are plain
                        // numbered texts, with PollingStatus itself as the heading; no device
                        // state is read here, so any mapping from a status value to one of these
                        // labels happens in the caller. The "(0~247)" in SubModuleModbusID and
                        // "hexadecimal" in SubModuleAddress are only displayed text and no range
                        // or format is checked. BA and AB are the two byte orders of a 16-bit
                        // word: 0x1234 is 12 34 under AB (most significant byte first) and 34 12
                        // under BA.
                        SubModuleInfo_Model model = new SubModuleInfo_Model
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
                        // Handed back as ILanguageSwitch_Model; a caller casts to
                        // SubModuleInfo_Model to reach the labels.
                        return model;
                    }
                // Simplified Chinese case, kept in step with the traditional one property by
                // property.
                case Language_ENUM.zh_CN:
                    {
                        // Most values here follow the traditional texts line for line, so a change
                        // to one Chinese case usually needs the matching change in the other.
                        SubModuleInfo_Model model = new SubModuleInfo_Model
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
                        // Same return path as the other cases, with a new instance per call.
                        return model;
                    }
                // English case, whose values are shorter than the Chinese ones.
                case Language_ENUM.en_US:
                    {
                        // English labels drop the module word that the Chinese text carries, e.g.
                        // SubModuleIndex is "Index" and SubModuleModbusID is "ID(0~247)", which
                        // keeps them shorter; the numbered FSMStatus and PollingStatus texts keep
                        // the same numbering as the Chinese cases.
                        SubModuleInfo_Model model = new SubModuleInfo_Model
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
                        // Returned through the interface type like the two Chinese cases.
                        return model;
                    }
                // Any other Language_ENUM value, or an integer cast to the enum that matches no
                // case, ends here.
                default:
                    {
                        // No fallback to English is made; the caller gets null and must check it
                        // before reading any label.
                        return null;
                    }
            }
        }
    }
}
