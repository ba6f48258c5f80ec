/*
 * Builds the complete set of screen label strings for the pulse motor module in the language the
 * caller asks for. PL_Info implements ILanguageSwitch_Info with a single method, DoLanguage. That
 * method picks one of three object initializers by the language value and returns a new
 * PLInfo_Model filled with that language's texts. No state is kept between calls, so the method
 * can be called any number of times in any order, and each call yields a separate object. A
 * language outside the three handled cases produces null instead of a model.
 */
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using System;
using System.Windows.Forms;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    //PL馬達模組
    class PL_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// The result is declared as ILanguageSwitch_Model, but when it is not null its runtime
        /// type is always PLInfo_Model, so a caller that wants the pulse-module labels set below
        /// must work with it as PLInfo_Model. A fresh instance is built on every call. Changing a
        /// property on one returned model therefore never alters labels handed out earlier or
        /// later, and two windows asking for the same language each get their own copy of every
        /// string.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            // The switch has no default branch. Any Language_ENUM value other than zh_TW, zh_CN
            // and en_US, including an integer cast to the enum that names no member, leaves the
            // switch without returning and reaches the null return at the end. Each branch returns
            // directly, so control never falls through from one language to another.
            switch (language)
            {
                // Traditional Chinese branch. Its set of assigned properties matches the zh_CN and
                // en_US branches. A property added to the model but set in only one branch keeps
                // the model's own default value in the other languages, so every new label has to
                // be written into all three initializers.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    // Each object initializer entry is a separate assignment made after
                    // construction, so the order of entries has no effect; the en_US branch lists
                    // the module information group before the basic settings and still yields the
                    // same properties. Group-prefixed entries carry section headings and
                    // FSMStatus1 to FSMStatus10 the system state names. PollingStatus is the
                    // heading, with PollingStatus1 as the no-error text and 2 to 9 as the fault
                    // texts. Units such as Hz and milliseconds are part of the text itself, so
                    // changing a unit on screen means editing the string in every branch.
                    return new PLInfo_Model()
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
                        PulseOutputDirection = "脈沖輸出方向",
                        PulseStatus1 = "脈沖狀態旗標1",
                        PulseStatus2 = "脈沖狀態旗標2",
                        HomingModeRunning = "回零運行狀態",
                        PositionModeRunning = "位置模式運行狀態",
                        VelocityModeRunning = "速度模式運行狀態",
                        Homed = "回零完成",
                        LocationArrival = "位置到達",
                        VelocityArrival = "速度到達",
                        PositiveLimitSignal = "正限位信號",
                        NegativeLimitSignal = "負限位信號",
                        HomeSignal = "原點信號",
                        BrakeSignal = "剎車信號",
                        ErrorCode1 = "啟動速度 > 運行速度",
                        ErrorCode2 = "啟動速度 > 回零速度",
                        ErrorCode3 = "啟動速度 > 回零接近速度",
                        ErrorCode4 = "回零接近速度 > 回零速度",
                        ErrorCode5 = "運行速度越界",
                        ErrorCode6 = "運行步數越界",
                        ErrorCode7 = "啟動速度越界",
                        ErrorCode8 = "回零速度越界",
                        ErrorCode9 = "回零接近速度越界",
                        ErrorCode10 = "加速時間越界",
                        ErrorCode11 = "減速時間越界",
                        ErrorCode12 = "正限位觸發",
                        ErrorCode13 = "負限位觸發",
                        CurrentLocation = "當前位置",
                        CurrentVelocity = "當前速度",
                        RunningDirection = "運動方向",
                        AbsoluteRelativePositionMode = "絕對/相對位置模式",
                        PositionVelocityMode = "位置/速度模式",
                        ResetCoordinates = "當前位置歸零",
                        Start = "啟動控制",
                        Brake = "剎車控制",
                        Home = "回零控制",
                        AccelerationTime = "加速時間",
                        DecelerationTime = "減速時間",
                        RunningVelocity = "運行速度",
                        RunningPosition = "運行位置",
                        GroupBasicSettings = "基本設定",
                        SlaveDataMode_16Bits = "數據回覆形式(16位元)",
                        BA = "BA（低位在前）",
                        AB = "AB（高位在前）",
                        SlaveDataMode_32Bits = "數據回覆形式(32位元)",
                        DCBA = "DCBA（小端）",
                        ABCD = "ABCD（大端）",
                        CDAB = "CDAB（字對調）",
                        BADC = "BADC（字節對調）",
                        PulseMode = "Pulse輸出模式",
                        Selection_PulseMode1 = "脈沖 + 方向",
                        Selection_PulseMode2 = "雙脈沖",
                        BrakeTime = "煞車時間(毫秒)",
                        GroupChannelSettings = "通道設定",
                        StartupSpeed = "啟動速度(Hz)",
                        HomingMode = "回零模式",
                        HomingSpeed = "回零速度(Hz)",
                        HomingApprochSpeed = "回零接近速度(Hz)",
                        InputLogic = "輸入信號邏輯",
                        Selection_InputLogic1 = "限位常開，原點剎車常開",
                        Selection_InputLogic2 = "限位常開，原點剎車常閉",
                        Selection_InputLogic3 = "限位常閉，原點剎車常開",
                        Selection_InputLogic4 = "限位常閉，原點剎車常閉",
                        Scaling = "標度",
                        GroupModuleInfo = "模組資訊",
                        FirmwareVersion = "韌體版本",
                        HardwareVersion = "硬體版本",
                        SerialNumber = "產品序號",
                        Channel = "通道",
                        ON = "開啟",
                        OFF = "關閉",
                        ResponseError = "命令不支援",
                    };
                // Simplified Chinese branch. It sets the same properties as the other two; the
                // blank lines inside the initializer only group the entries.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    // The byte-order option texts name where each byte of a value travels. For a
                    // 32-bit value 0x11223344 with bytes A=11, B=22, C=33, D=44: ABCD sends 11 22
                    // 33 44 (big-endian), DCBA sends 44 33 22 11 (little-endian), CDAB swaps the
                    // two 16-bit words to 33 44 11 22, and BADC swaps the bytes inside each word
                    // to 22 11 44 33. The 16-bit pair works the same way on two bytes: for 0x1122,
                    // AB sends 11 22 and BA sends 22 11.
                    return new PLInfo_Model()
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
                        PulseOutputDirection = "脉冲输出方向",
                        PulseStatus1 = "脉冲状态标志1",
                        PulseStatus2 = "脉冲状态标志2",
                        HomingModeRunning = "回零运行状态",
                        PositionModeRunning = "位置模式运行状态",
                        VelocityModeRunning = "速度模式运行状态",
                        Homed = "回零完成",
                        LocationArrival = "位置到达",
                        VelocityArrival = "速度到达",
                        PositiveLimitSignal = "正限位信号",
                        NegativeLimitSignal = "负限位信号",
                        HomeSignal = "原点信号",
                        BrakeSignal = "刹车信号",
                        ErrorCode1 = "启动速度 > 运行速度",
                        ErrorCode2 = "启动速度 > 回零速度",
                        ErrorCode3 = "启动速度 > 回零接近速度",
                        ErrorCode4 = "回零接近速度 > 回零速度",
                        ErrorCode5 = "运行速度越界",
                        ErrorCode6 = "运行步数越界",
                        ErrorCode7 = "启动速度越界",
                        ErrorCode8 = "回零速度越界",
                        ErrorCode9 = "回零接近速度越界",
                        ErrorCode10 = "加速时间越界",
                        ErrorCode11 = "减速时间越界",
                        ErrorCode12 = "正限位触发",
                        ErrorCode13 = "负限位触发",
                        CurrentLocation = "当前位置",
                        CurrentVelocity = "当前速度",
                        RunningDirection = "运动方向",
                        AbsoluteRelativePositionMode = "绝对/相对位置模式",
                        PositionVelocityMode = "位置/速度模式",
                        ResetCoordinates = "当前位置归零",
                        Start = "启动控制",
                        Brake = "刹车控制",
                        Home = "回零控制",
                        AccelerationTime = "加速时间",
                        DecelerationTime = "减速时间",
                        RunningVelocity = "运行速度",
                        RunningPosition = "运行位置",
                        GroupBasicSettings = "基本设置",
                        SlaveDataMode_16Bits = "数据回覆形式(16位)",
                        BA = "BA（低位在前）",
                        AB = "AB（高位在前）",
                        SlaveDataMode_32Bits = "数据回覆形式(32位)",
                        DCBA = "DCBA（小端）",
                        ABCD = "ABCD（大端）",
                        CDAB = "CDAB（字对调）",
                        BADC = "BADC（字节对调）",
                        PulseMode = "Pulse输出模式",
                        Selection_PulseMode1 = "脉冲 + 方向",
                        Selection_PulseMode2 = "双脉冲",
                        BrakeTime = "刹车时间(毫秒)",

                        GroupChannelSettings = "通道设定",
                        StartupSpeed = "启动速度(Hz)",
                        HomingMode = "回零模式",
                        HomingSpeed = "回零速度(Hz)",
                        HomingApprochSpeed = "回零接近速度(Hz)",
                        InputLogic = "输入信号逻辑",
                        Selection_InputLogic1 = "限位常开，原点刹车常开",
                        Selection_InputLogic2 = "限位常开，原点刹车常闭",
                        Selection_InputLogic3 = "限位常闭，原点刹车常开",
                        Selection_InputLogic4 = "限位常闭，原点刹车常闭",
                        Scaling = "标度",

                        GroupModuleInfo = "模组资讯",
                        FirmwareVersion = "韧体版本",
                        HardwareVersion = "硬体版本",
                        SerialNumber = "产品序号",
                        Channel = "通道",
                        ON = "开启",
                        OFF = "关闭",
                        ResponseError = "命令不支援",
                    };
                // English branch. The Chinese branches use their own word for channel, while this
                // one uses the short form CH, and ON and OFF stay in capitals. Any width a layout
                // reserves for these labels must therefore fit the longest of the three languages.
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    // Options appear as Selection_ entries next to the field they belong to.
                    // PulseMode names the field, while Selection_PulseMode1 and
                    // Selection_PulseMode2 give pulse plus direction and double pulse. InputLogic
                    // has four Selection_InputLogic texts covering every pairing of normally open
                    // or normally closed for the limit inputs and for the home and brake inputs.
                    // ErrorCode1 to ErrorCode4 state speed ordering conflicts: startup speed above
                    // running, homing or homing approach speed, and homing approach speed above
                    // homing speed. ErrorCode5 to ErrorCode11 state single values out of range,
                    // and ErrorCode12 and ErrorCode13 state limit triggers.
                    return new PLInfo_Model()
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
                        PulseOutputDirection = "Pulse output direction",
                        PulseStatus1 = "Pulse status flag 1",
                        PulseStatus2 = "Pulse status flag 2",
                        HomingModeRunning = "Homing operation status",
                        PositionModeRunning = "Position mode running status",
                        VelocityModeRunning = "Speed mode running status",
                        Homed = "Homing completed",
                        LocationArrival = "Position reached",
                        VelocityArrival = "Speed reached",
                        PositiveLimitSignal = "Positive limit signal",
                        NegativeLimitSignal = "Negative limit signal",
                        HomeSignal = "Home signal",
                        BrakeSignal = "Brake signal",
                        ErrorCode1 = "Starting speed > running speed",
                        ErrorCode2 = "Starting speed > homing speed",
                        ErrorCode3 = "Starting speed > homing approach speed",
                        ErrorCode4 = "Homing approach speed > homing speed",
                        ErrorCode5 = "Running speed out of range",
                        ErrorCode6 = "Running step count out of range",
                        ErrorCode7 = "Starting speed out of range",
                        ErrorCode8 = "Homing speed out of range",
                        ErrorCode9 = "Homing approach speed out of range",
                        ErrorCode10 = "Acceleration time out of range",
                        ErrorCode11 = "Deceleration time out of range",
                        ErrorCode12 = "Positive limit triggered",
                        ErrorCode13 = "Negative limit triggered",
                        CurrentLocation = "Current position",
                        CurrentVelocity = "Current speed",
                        RunningDirection = "Motion direction",
                        AbsoluteRelativePositionMode = "Absolute/Relative position mode",
                        PositionVelocityMode = "Position/Velocity mode",
                        ResetCoordinates = "Zero current position",
                        Start = "Start control",
                        Brake = "Brake control",
                        Home = "Homing control",
                        AccelerationTime = "Acceleration time",
                        DecelerationTime = "Deceleration time",
                        RunningVelocity = "Running speed",
                        RunningPosition = "Running position",
                        GroupModuleInfo = "Module Information",
                        FirmwareVersion = "Firmware Version",
                        HardwareVersion = "Hardware Version",
                        SerialNumber = "Product Serial Number",
                        GroupBasicSettings = "Basic Settings",
                        SlaveDataMode_16Bits = "Data Response Format(16-bit)",
                        BA = "BA (LSB First)",
                        AB = "AB (MSB First)",
                        SlaveDataMode_32Bits = "Data Response Format(32-bit)",
                        DCBA = "DCBA (Little-Endian)",
                        ABCD = "ABCD (Big-Endian)",
                        CDAB = "CDAB (Word Swap)",
                        BADC = "BADC (Byte-Swap In Words)",
                        PulseMode = "Pulse Output Mode",
                        Selection_PulseMode1 = "Pulse + Direction",
                        Selection_PulseMode2 = "Double Pulse",
                        BrakeTime = "Brake Time(ms)",

                        GroupChannelSettings = "Channel Settings",
                        StartupSpeed = "Startup Speed(Hz)",
                        HomingMode = "Homing Mode",
                        HomingSpeed = "Homing Speed(Hz)",
                        HomingApprochSpeed = "Homing Approach Speed(Hz)",
                        InputLogic = "Input Signal Logic",
                        Selection_InputLogic1 = "Limit Normally Open, Home Brake Normally Open",
                        Selection_InputLogic2 = "Limit Normally Open, Home Brake Normally Closed",
                        Selection_InputLogic3 = "Limit Normally Closed, Home Brake Normally Open",
                        Selection_InputLogic4 = "Limit Normally Closed, Home Brake Normally Closed",
                        Scaling = "Scaling",
                        Channel = "CH",
                        ON = "ON",
                        OFF = "OFF",
                        ResponseError = "Command not supported"
                    };
            }
            // Reached only when the language matched none of the cases. An unrecognized language
            // never throws here; the failure appears later, when a caller reads a label from the
            // null result without checking it first.
            return null;
        }
    }
}
