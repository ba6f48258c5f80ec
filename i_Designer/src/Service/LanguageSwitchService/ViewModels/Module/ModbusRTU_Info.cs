/*
 * Builds the label strings for the serial-bus coupler's settings pages in the requested language.
 * ModbusRTU_Info implements ILanguageSwitch_Info through DoLanguage, which switches on the
 * language value and returns a new ModbusRTUInfo_Model whose properties an object initializer
 * fills with that language's texts. Nothing is shared between calls, each call returns its own
 * object, and a language outside the three cases gives null. This model carries coupler and
 * serial-port settings plus virtual submodule sizes rather than channel status texts.
 */
using DevExpress.XtraEditors;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;
using System.CodeDom;
using System.Windows.Forms;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    // 模組列表
    class ModbusRTU_Info : ILanguageSwitch_Info
    {

        /// <summary>
        /// The return type is declared as ILanguageSwitch_Model, yet the object is always a
        /// ModbusRTUInfo_Model when not null, so the labels set here are reached through that type.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // There is no default branch. A value other than zh_TW, zh_CN or en_US passes through
            // the switch untouched and reaches the null return.
            switch (language)
            {
                // Traditional Chinese branch. The three initializers set the same properties; a
                // property added to only some branches stays at the model's default in the rest.
                case Language_ENUM.zh_TW:
                    // Field labels sit next to their choice texts. ModeEnable pairs with
                    // Selection_ModeEnable1 and 2 for stopping or running the coupler when the
                    // network drops. Mode pairs with Selection_Slave, Selection_Master and
                    // Selection_FreePort. DataInputHandleMode pairs with holding the last input or
                    // clearing it, and CommunicationReturnMode with automatic reporting or answer
                    // mode. CustomBaudRateEnable labels the switch and CustomBaudRate the value in
                    // bps. Time settings carry ms in the text and submodule sizes carry Bytes, so
                    // a unit changes only by editing every branch.
                    return new ModbusRTUInfo_Model()
                    {
                        GroupBasicSettings = "基本設定",
                        ModeEnable = "通訊復歸功能",
                        Selection_ModeEnable1 = "耦合器斷網停止",
                        Selection_ModeEnable2 = "耦合器斷網運行",
                        Port = "通訊埠",
                        Mode = "串口模式",
                        Selection_Slave = "從站",
                        Selection_Master = "主站",
                        Selection_FreePort = "自由端口模式",
                        SerialMode = "串列模式",
                        Format = "傳輸格式",
                        BaudRate = "鮑率",
                        CustomBaudRateEnable = "自定義鮑率",
                        CustomBaudRate = "自定義鮑率(bps)",
                        CharPitch = "字元間隔",
                        DataInputHandleMode = "數據輸入處理模式",
                        Selection_DataInputHandleMode1 = "保持最後一次輸入值",
                        Selection_DataInputHandleMode2 = "清零輸入值",

                        DataOutputMode = "數據輸出模式",
                        Selection_DataOutputMode1 = "輪循",
                        Selection_DataOutputMode2 = "數據改變",

                        CMDDelayTime = "命令延遲時間(ms)",
                        OutputModuleReturnTime = "輸出模組復歸時間(ms)",
                        OutputModuleControlEnable = "輸出模組控制",
                        OutputModuleControlMode = "輸出模組控制模式",
                        Selection_OutputModuleControlMode1 = "輪循(持續有效)",
                        Selection_OutputModuleControlMode2 = "上升緣觸發(單次有效)",
                        PowerOnOutputModuleControlMode = "上電輸出模組控制模式",
                        CMDResponseTimeout = "命令回覆超時時間(ms)",
                        SlaveID = "從站站號",
                        ResponseTime = "響應回覆時間(ms)",
                        CommunicationReturnMode = "通訊回傳模式",
                        Selection_CommunicationReturnMode1 = "自動上報",
                        Selection_CommunicationReturnMode2 = "應答模式",

                        GroupSubModuleModuleInfo = "虛擬模組資訊",
                        SubModuleInputCount = "虛擬輸入模組數量",
                        SubModuleOutputCount = "虛擬輸出模組數量",
                        SubModuleInputSize = "虛擬輸入模組長度(Bytes)",
                        SubModuleOutputSize = "虛擬輸出模組長度(Bytes)",

                        GroupModuleInfo = "模組資訊",
                        FirmwareVersion = "韌體版本",
                        HardwareVersion = "硬體版本",
                        SerialNumber = "產品序號",

                        ON = "開啟",
                        OFF = "關閉",
                        ResponseError = "命令不支援",
                    };
                // Simplified Chinese branch with the same properties as the others.
                case Language_ENUM.zh_CN:
                    // Entries may appear in any order, since each is assigned separately after
                    // construction. Here CharPitch comes after the data output texts, while the
                    // zh_TW branch lists it before them, and the resulting model is the same.
                    return new ModbusRTUInfo_Model()
                    {
                        GroupBasicSettings = "基本设置",
                        ModeEnable = "通信复归功能",
                        Selection_ModeEnable1 = "耦合器断网停止",
                        Selection_ModeEnable2 = "耦合器断网运行",
                        Port = "通讯埠",
                        Mode = "串口模式",
                        Selection_Slave = "从站",
                        Selection_Master = "主站",
                        Selection_FreePort = "自由端口模式",
                        SerialMode = "串列模式",
                        Format = "传输格式",
                        BaudRate = "鲍率",
                        CustomBaudRateEnable = "自定义鲍率",
                        CustomBaudRate = "自定义鲍率(bps)",
                        DataInputHandleMode = "数据输入处理模式",
                        Selection_DataInputHandleMode1 = "保持最后一次输入值",
                        Selection_DataInputHandleMode2 = "清零输入值",

                        DataOutputMode = "數據輸出模式",
                        Selection_DataOutputMode1 = "輪循",
                        Selection_DataOutputMode2 = "數據改變",

                        CharPitch = "字元间隔",
                        CMDDelayTime = "命令延迟时间(ms)",
                        OutputModuleReturnTime = "输出模组復归时间(ms)",
                        OutputModuleControlEnable = "输出模组控制",
                        OutputModuleControlMode = "输出模组控制模式",
                        Selection_OutputModuleControlMode1 = "轮循(持续有效)",
                        Selection_OutputModuleControlMode2 = "上升缘触发(单次有效)",
                        PowerOnOutputModuleControlMode = "上电输出模组控制模式",
                        CMDResponseTimeout = "命令回复超时时间(ms)",
                        SlaveID = "从站站号",
                        ResponseTime = "响应回复时间(ms)",
                        CommunicationReturnMode = "通讯回传模式",
                        Selection_CommunicationReturnMode1 = "自动上报",
                        Selection_CommunicationReturnMode2 = "应答模式",

                        GroupSubModuleModuleInfo = "虚拟模组资讯",

                        SubModuleInputCount = "虚拟输入模组数量",
                        SubModuleOutputCount = "虚拟输出模组数量",
                        SubModuleInputSize = "虚拟输入模组长度(Bytes)",
                        SubModuleOutputSize = "虚拟输出模组长度(Bytes)",

                        GroupModuleInfo = "模组资讯",
                        FirmwareVersion = "韧体版本",
                        HardwareVersion = "硬体版本",
                        SerialNumber = "产品序号",
                        ON = "开启",
                        OFF = "关闭",
                        ResponseError = "命令不支援",
                    };
                // English branch. Unlike the two Chinese branches, no blank lines separate the
                // basic settings entries.
                case Language_ENUM.en_US:
                    // The submodule group is worded as SubModule in English and as virtual modules
                    // in both Chinese branches. SubModuleInputCount and SubModuleOutputCount label
                    // module counts, while the two Size entries label lengths in bytes. No Channel
                    // label is set in any branch of this model, unlike the pulse motor and
                    // temperature models.
                    return new ModbusRTUInfo_Model()
                    {
                        GroupBasicSettings = "Basic Settings",
                        ModeEnable = "Communication Recovery",
                        Selection_ModeEnable1 = "Coupler Stop on Disconnection",
                        Selection_ModeEnable2 = "Coupler Run on Disconnection",
                        Port = "Port",
                        Mode = "Serial Port Mode",
                        Selection_Slave = "Slave",
                        Selection_Master = "Master",
                        Selection_FreePort = "Free Port",
                        SerialMode = "Serial Mode",
                        Format = "Format",
                        BaudRate = "BaudRate",
                        CustomBaudRateEnable = "Custom BaudRate Enable",
                        CustomBaudRate = "Custom BaudRate(bps)",
                        DataInputHandleMode = "Input Data Processing Mode",
                        Selection_DataInputHandleMode1 = "Hold Last Input",
                        Selection_DataInputHandleMode2 = "Clean Input Value",
                        DataOutputMode = "Data Output Mode",
                        Selection_DataOutputMode1 = "Polling",
                        Selection_DataOutputMode2 = "Data Change",
                        CharPitch = "Char Pitch",
                        CMDDelayTime = "Command Delay Time(ms)",
                        OutputModuleReturnTime = "Output Module Reset Time(ms)",
                        OutputModuleControlEnable = "Output Module Control Enable",
                        OutputModuleControlMode = "Output Module Control Mode",
                        Selection_OutputModuleControlMode1 = "Polling(Continuously Valid)",
                        Selection_OutputModuleControlMode2 = "Rising edge trigger(Valid for one time)",
                        PowerOnOutputModuleControlMode = "Power-on Output Module Control Mode",
                        CMDResponseTimeout = "Command Response Timeout(ms)",
                        SlaveID = "Slave ID",
                        ResponseTime = "Response Time(ms)",
                        CommunicationReturnMode = "Communication Response Mode",
                        Selection_CommunicationReturnMode1 = "Automatic Reporting",
                        Selection_CommunicationReturnMode2 = "Answer Mode",

                        GroupSubModuleModuleInfo = "SubModule Module Information",
                        SubModuleInputCount = "SubModule Input Module Count",
                        SubModuleOutputCount = "SubModule Output Module Count",
                        SubModuleInputSize = "SubModule Input Module Size(Bytes)",
                        SubModuleOutputSize = "SubModule Output Module Size(Bytes)",

                        GroupModuleInfo = "Module Information",
                        FirmwareVersion = "Firmware Version",
                        HardwareVersion = "Hardware Version",
                        SerialNumber = "Product Serial Number",
                        ON = "ON",
                        OFF = "OFF",
                        ResponseError = "Command not supported",
                    };
            }
            // Returned only when no case matched. A caller that reads labels without testing for
            // null fails there rather than here.
            return null;
        }
    }
}
