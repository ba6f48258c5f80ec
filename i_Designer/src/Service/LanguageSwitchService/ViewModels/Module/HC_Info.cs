/*
 * Turns a Language_ENUM value into a new HCInfo_Model whose string properties hold every caption
 * used by the high-speed counter module's control page and settings page. The single method
 * switches on the language, and each of the three handled cases builds the whole model with one
 * object initializer made only of string literals, so no lookup tables, resource files or shared
 * state are involved. Any other language value yields null rather than a model. The three
 * initializers set the same properties in the same order, so adding, renaming or removing a label
 * means editing all three blocks together.
 */
namespace i_Designer.Service.LanguageSwitchService.ViewModels.Module
{
    using System;
    using System.Text;
    using i_Designer.ENUMS.LanguageSwitch;
    using i_Designer.Service.LanguageSwitchService.Models.Module;
    /// <summary>
    /// Implements ILanguageSwitch_Info for this module type. The class has no fields and no
    /// constructor logic, so an instance carries nothing between calls: every result is rebuilt
    /// from the literals in DoLanguage, and two calls with the same language return two distinct
    /// objects with equal text. Being internal, it can only be reached from inside this assembly,
    /// so outside code sees these captions only through whatever in the assembly calls DoLanguage
    /// and passes the model on.
    /// </summary>
    internal class HC_Info: ILanguageSwitch_Info
    {
        /// <summary>
        /// Returns the captions for one language as the shared ILanguageSwitch_Model type; the
        /// concrete object is always an HCInfo_Model for the three handled languages, and null
        /// otherwise. A new model is allocated on every call, so a caller may keep or change the
        /// returned object without affecting later results, and each language switch produces a
        /// fresh object rather than reusing the previous one. For an unknown language the method
        /// returns null instead of throwing. For example, passing en_US gives an object whose
        /// CounterValue is "Counter Value", while zh_TW gives "計數值".
        /// </summary>
        public Models.ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // The switch compares the enum value exactly; there is no fallback from one regional
            // variant to a related one, so zh_CN does not reuse the zh_TW strings or the other way
            // round, and each case must be complete on its own. Every case ends in a return, which
            // is why no break statements appear and no case can fall through into another. The
            // order of the cases has no effect on the result.
            switch (language)
            {
                // Traditional Chinese captions. This block sets the layout the other two follow:
                // regions group the properties by page (controlPage, setPage) and then by panel
                // group, and the same regions appear in the same order in the zh_CN and en_US
                // blocks. The regions only fold code in the editor and do not affect the built
                // object. Technical tokens such as DO0, DI0, CRC, USB, Flag and Hi/Lo are kept
                // untranslated inside the Chinese captions, so those parts read the same as in the
                // English block.
                case Language_ENUM.zh_TW:
                    // Object initializer syntax assigns each property right after construction; a
                    // property of HCInfo_Model that is not named here keeps whatever value its
                    // declaration gives it, so a label left out of one block quietly differs from
                    // the other languages instead of causing a compile error. Some labels work as
                    // fragments around a number: placing group number 1 between No ("第") and Set
                    // ("組") gives "第1組", and Digits ("位") follows a count such as 3 to read "3位"
                    // with no space in between.
                    return new HCInfo_Model
                    {
                        #region controlPage 
                        #region GroupDataModeSettings
                        GroupDataModeSettings = "數據顯示設定",
                        SlaveDataShowMode = "數據顯示形式(DWORD)",
                        #endregion
                        #region GroupSystemInfo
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
                        A_PhaseInputStatus = "相位A輸入訊號",
                        B_PhaseInputStatus = "相位B輸入訊號",
                        Z_PhaseInputStatus = "相位Z輸入訊號",
                        DigitalInputSignalStatus = "數位輸入信號狀態",
                        CounterOverflowFlag = "計數器上溢位Flag",
                        CounterUnderflowFlag = "計數器下溢位Flag",
                        CounterUpFlag = "計數器上數Flag",
                        CounterDownFlag = "計數器下數Flag",
                        DO0 = "DO0 Hi/Lo狀態",
                        DO1 = "DO1 Hi/Lo狀態",
                        DO2 = "DO2 Hi/Lo狀態",
                        DO3 = "DO3 Hi/Lo狀態",
                        DI0 = "DI0 Hi/Lo狀態",
                        DI1 = "DI1 Hi/Lo狀態",
                        DI2 = "DI2 Hi/Lo狀態",
                        DI3 = "DI3 Hi/Lo狀態",
                        CounterValue = "計數值",
                        CaptureValue = "脈衝計數值",
                        Measurement1 = "第1組量測值",
                        Measurement2 = "第2組量測值",
                        CounterReset = "計數器重置",
                        FlowClear = "溢位清除Flag",
                        PositionClear = "位置清除Flag",
                        DO0Control = "上位機控制DO0 Hi/Lo",
                        DO1Control = "上位機控制DO1 Hi/Lo",
                        DO2Control = "上位機控制DO2 Hi/Lo",
                        DO3Control = "上位機控制DO3 Hi/Lo",
                        DOControl = "數位輸出通道控制",
                        DefaultPulseNumber = "累積脈衝數預設值",
                        #endregion
                        #endregion  

                        #region setPage
                        #region GroupBasicSettings
                        GroupBasicSettings = "基本設定",
                        SlaveDataMode_32Bits = "數據回覆形式(32位元)",
                        DCBA = "DCBA（小端）",
                        ABCD = "ABCD（大端）",
                        CDAB = "CDAB（字對調）",
                        BADC = "BADC（字節對調）",
                        InputSignType = "各通道輸入型態",
                        #endregion

                        #region GroupChannelSettings
                        GroupChannelSettings = "通道設定",
                        CountMode = "計數模式",
                        Selection_CountMode1 = "增量式編碼器模式",
                        Selection_CountMode2 = "計數方向模式",
                        Selection_CountMode3 = "向上計數模式",
                        Selection_CountMode4 = "向下計數模式",
                        DefaultCount = "計數預設值",
                        EncoderMul = "編碼器倍率",
                        EncoderResolution = "編碼器分辨率",
                        EncoderFilterTime = "編碼器過濾時間（過濾等級）",
                        Selection_NoFilter = "無濾波",
                        Measurement1Type = "測量1類型",
                        Measurement2Type = "測量2類型",
                        Selection_MeasurementType1 = "無量測",
                        Selection_MeasurementType2 = "測量速度 (轉/分)",
                        Selection_MeasurementType3 = "測量頻率",
                        Selection_MeasurementType4 = "角速度 (角度/毫秒)",
                        Selection_MeasurementType5 = "線速度",
                        Selection_MeasurementType6 = "實際位置",
                        Selection_MeasurementType7 = "累積脈衝數",
                        Selection_MeasurementType8 = "累積計數值",
                        SpeedMeasurementUpdateInterval = "速度測量更新間隔",
                        LinearSpeedRadius = "線速度半徑(mm)",
                        LinearSpeedUnit = "線速度單位",
                        Invalid = "無效",
                        SinglePulseDistance = "單脈衝距離(mm)",
                        Measure1FloatingPointPrecision = "測量1浮點精度",
                        Measure2FloatingPointPrecision = "測量2浮點精度",
                        Digits = "位",
                        DICaptureMode = "DI脈沖計數模式",
                        Selection_DICaptureMode1 = "上緣觸發",
                        Selection_DICaptureMode2 = "下緣觸發",
                        Selection_DICaptureMode3 = "雙向觸發",
                        #endregion

                        #region GroupDISettings
                        GroupDISettings = "DI設定",
                        DIFunc = "各通道DI功能",
                        Selection_HC100_DIFunc1 = "CH1 DI=正常DI功能 & CH2 DI=正常DI功能",
                        Selection_HC100_DIFunc2 = "CH1 DI=脈衝計數功能 & CH2 DI=正常DI功能",
                        Selection_HC100_DIFunc3 = "CH1 DI=正常DI功能 & CH2 DI=脈衝計數功能",
                        Selection_HC100_DIFunc4 = "CH1 DI=脈衝計數功能 & CH2 DI=脈衝計數功能",
                        DIIndex = "DI指定",
                        Selection_HC02T_HC110_DIFunc1 = "中斷DQ比較且輸出復歸",
                        Selection_HC02T_HC110_DIFunc2 = "清零編碼器計數值",
                        Selection_HC02T_HC110_DIFunc3 = "清零編碼器累積脈衝數",
                        Selection_HC02T_HC110_DIFunc4 = "中斷DQ比較且輸出復歸並將計數與累積脈衝數清零",
                        Selection_HC02T_HC110_DIFunc5 = "中斷DQ比較且保持計數值與累積脈衝數值為不變",
                        #endregion

                        #region GroupDOSettings
                        GroupDOSettings = "DO設定",
                        DOIndex = "DO指定",
                        ControlMode = "DO控制模式",
                        Selection_DOMode1 = "由上位機控制",
                        Selection_DOMode2 = "比較控制_上數",
                        Selection_DOMode3 = "比較控制_下數",
                        Selection_DOMode4 = "比較控制_雙向",
                        DOIntSrc = "DI中斷源",
                        DOIntStatus = "DO中斷時狀態",
                        No = "第",
                        Set = "組",
                        CompareValue = "比較值",
                        CompareCondition = "比較條件",
                        Selection_CompareCondition1 = "關閉",
                        Selection_CompareCondition2 = "大於",
                        Selection_CompareCondition3 = "小於",
                        Selection_CompareCondition4 = "等於",
                        OutputState = "條件到達DO輸出狀態",
                        HoldingTime = "等於條件的輸出脈衝寬度",
                        #endregion

                        #region GroupModuleInfo
                        GroupModuleInfo = "模組資訊",
                        FirmwareVersion = "韌體版本",
                        HardwareVersion = "硬體版本",
                        SerialNumber = "產品序號",
                        Channel = "通道",
                        ResponseError = "命令不支援",
                        #endregion
                        #endregion

                        ON = "開啟",
                        OFF = "關閉",
                    };
                // Simplified Chinese captions. The block sets the same properties as the
                // Traditional Chinese one, mostly as simplified forms of the same wording, but a
                // few captions use different terms rather than a direct conversion: the DI capture
                // options are worded as rising-edge, falling-edge and both-edge capture instead of
                // the upper-edge, lower-edge and two-way trigger wording of the zh_TW block, and
                // GroupBasicSettings uses 设置 where the other groups use 设定. When a zh_TW caption
                // changes, the matching zh_CN caption has to be checked by hand, because nothing
                // derives one from the other.
                case Language_ENUM.zh_CN:
                    // A second, independent HCInfo_Model is built here, so nothing assigned in the
                    // zh_TW block carries over and every caption is written out again. The
                    // numbered families keep the same numbering as in the other two blocks, for
                    // example Selection_CountMode1 to Selection_CountMode4,
                    // Selection_MeasurementType1 to Selection_MeasurementType8 and PollingStatus1
                    // to PollingStatus9, so entry N names the same choice in each language. The No
                    // and Set fragments behave as in the zh_TW block: group 2 placed between them
                    // reads "第2组", with the simplified form of the measure word.
                    return new HCInfo_Model
                    {
                        #region controlPage 
                        #region GroupDataModeSettings
                        GroupDataModeSettings = "数据显示设定",
                        SlaveDataShowMode = "数据显示形式",
                        #endregion
                        #region GroupSystemInfo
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
                        PollingStatus5 = "通道開迴路",
                        PollingStatus6 = "通道超过控制或量测范围",
                        PollingStatus7 = "AI/O模组未写入校正参数",
                        PollingStatus8 = "没有设定控制模组/超过暂存器控制大小",
                        PollingStatus9 = "子模组运行错误",
                        A_PhaseInputStatus = "相位A输入讯号",
                        B_PhaseInputStatus = "相位B输入讯号",
                        Z_PhaseInputStatus = "相位Z输入讯号",
                        DigitalInputSignalStatus = "数位输入信号状态",
                        CounterOverflowFlag = "计数器上溢位Flag",
                        CounterUnderflowFlag = "计数器下溢位Flag",
                        CounterUpFlag = "计数器上数Flag",
                        CounterDownFlag = "计数器下数Flag",
                        DO0 = "DO0 Hi/Lo状态",
                        DO1 = "DO1 Hi/Lo状态",
                        DO2 = "DO2 Hi/Lo状态",
                        DO3 = "DO3 Hi/Lo状态",
                        DI0 = "DI0 Hi/Lo状态",
                        DI1 = "DI1 Hi/Lo状态",
                        DI2 = "DI2 Hi/Lo状态",
                        DI3 = "DI3 Hi/Lo状态",
                        CounterValue = "计数值",
                        CaptureValue = "脉冲计数值",
                        Measurement1 = "第1组量测值",
                        Measurement2 = "第2组量测值",
                        CounterReset = "计数器重置",
                        FlowClear = "溢位清除Flag",
                        PositionClear = "位置清除Flag",
                        DO0Control = "上位机控制DO0 Hi/Lo",
                        DO1Control = "上位机控制DO1 Hi/Lo",
                        DO2Control = "上位机控制DO2 Hi/Lo",
                        DO3Control = "上位机控制DO3 Hi/Lo",
                        DOControl = "数位输出通道控制",
                        DefaultPulseNumber = "累积脉冲数预设值",
                        #endregion
                        #endregion

                        #region setPage
                        #region GroupBasicSettings
                        GroupBasicSettings = "基本设置",
                        SlaveDataMode_32Bits = "数据回覆形式(32位)",
                        DCBA = "DCBA（小端）",
                        ABCD = "ABCD（大端）",
                        CDAB = "CDAB（字对调）",
                        BADC = "BADC（字节对调）",
                        InputSignType = "各通道输入型态",
                        #endregion

                        #region GroupChannelSettings
                        GroupChannelSettings = "通道设定",
                        CountMode = "计数模式",
                        Selection_CountMode1 = "增量式编码器模式",
                        Selection_CountMode2 = "计数方向模式",
                        Selection_CountMode3 = "向上计数模式",
                        Selection_CountMode4 = "向下计数模式",
                        DefaultCount = "计数预设值",
                        EncoderMul = "编码器倍率",
                        EncoderResolution = "编码器分辨率",
                        EncoderFilterTime = "编码器过滤时间（过滤等级）",
                        Selection_NoFilter = "无滤波",
                        Measurement1Type = "测量1类型",
                        Measurement2Type = "测量2类型",
                        Selection_MeasurementType1 = "无量测",
                        Selection_MeasurementType2 = "测量速度 (转/分)",
                        Selection_MeasurementType3 = "测量频率",
                        Selection_MeasurementType4 = "角速度 (角度/毫秒)",
                        Selection_MeasurementType5 = "线速度",
                        Selection_MeasurementType6 = "实际位置",
                        Selection_MeasurementType7 = "累积脉冲数",
                        Selection_MeasurementType8 = "累积计数值",
                        SpeedMeasurementUpdateInterval = "速度测量更新间隔",
                        LinearSpeedRadius = "线速度半径(mm)",
                        LinearSpeedUnit = "线速度单位",
                        Invalid = "无效",
                        SinglePulseDistance = "单脉冲距离(mm)",
                        Measure1FloatingPointPrecision = "测量1浮点精度",
                        Measure2FloatingPointPrecision = "测量2浮点精度",
                        Digits = "位",
                        DICaptureMode = "DI脉冲计数模式",
                        Selection_DICaptureMode1 = "上升沿捕获",
                        Selection_DICaptureMode2 = "下降沿捕获",
                        Selection_DICaptureMode3 = "双边沿捕获",
                        #endregion

                        #region GroupDISettings
                        GroupDISettings = "DI设定",
                        DIFunc = "各通道DI功能",
                        Selection_HC100_DIFunc1 = "CH1 DI=正常DI功能 & CH2 DI=正常DI功能",
                        Selection_HC100_DIFunc2 = "CH1 DI=脉冲计数功能 & CH2 DI=正常DI功能",
                        Selection_HC100_DIFunc3 = "CH1 DI=正常DI功能 & CH2 DI=脉冲计数功能",
                        Selection_HC100_DIFunc4 = "CH1 DI=脉冲计数功能 & CH2 DI=脉冲计数功能",
                        DIIndex = "DI指定",
                        Selection_HC02T_HC110_DIFunc1 = "中断DQ比较且输出复归",
                        Selection_HC02T_HC110_DIFunc2 = "清零编码器计数值",
                        Selection_HC02T_HC110_DIFunc3 = "清零编码器累积脉冲数",
                        Selection_HC02T_HC110_DIFunc4 = "中断DQ比较且输出复归并将计数与累积脉冲数清零",
                        Selection_HC02T_HC110_DIFunc5 = "中断DQ比较且保持计数值与累积脉冲数值为不变",
                        #endregion

                        #region GroupDOSettings
                        GroupDOSettings = "DO设定",
                        DOIndex = "DO指定",
                        ControlMode = "DO控制模式",
                        Selection_DOMode1 = "由上位机控制",
                        Selection_DOMode2 = "比较控制_上数",
                        Selection_DOMode3 = "比较控制_下数",
                        Selection_DOMode4 = "比较控制_双向",
                        DOIntSrc = "DI中断源",
                        DOIntStatus = "DO中断时状态",
                        No = "第",
                        Set = "组",
                        CompareValue = "比较值",
                        CompareCondition = "比较条件",
                        Selection_CompareCondition1 = "关闭",
                        Selection_CompareCondition2 = "大于",
                        Selection_CompareCondition3 = "小于",
                        Selection_CompareCondition4 = "等于",
                        OutputState = "条件到达DO输出状态",
                        HoldingTime = "等于条件的输出脉冲宽度",
                        #endregion

                        #region GroupModuleInfo
                        GroupModuleInfo = "模组资讯",
                        FirmwareVersion = "韧体版本",
                        HardwareVersion = "硬体版本",
                        SerialNumber = "产品序号",
                        Channel = "通道",
                        ResponseError = "命令不支援",
                        #endregion
                        #endregion
                        ON = "开启",
                        OFF = "关闭",
                    };
                // English captions. Several of them are shorter than a literal rendering of the
                // Chinese text: Channel is the abbreviation "CH", DOIndex is just "DO", and the
                // three comparison conditions after OFF are the symbols ">", "<" and "=" instead
                // of words. The digital input and output status labels drop the word for status
                // and read only, for example, "DO0 Hi/Lo", while the Chinese blocks append 狀態 or
                // 状态.
                case Language_ENUM.en_US:
                    // English word order puts the word before the group number, so No carries the
                    // whole word with a trailing space, "Set ", and group number 1 placed after it
                    // reads "Set 1" where the Chinese blocks read "第1組". Digits starts with a
                    // space, so a count of 3 followed by it reads "3 Digits", whereas the Chinese
                    // "位" attaches directly to the number. Code that joins these pieces gives
                    // correct text in all three languages only if it adds no separators of its own
                    // between the number and the fragments.
                    return new HCInfo_Model
                    {
                        #region controlPage 
                        #region GroupDataModeSettings
                        GroupDataModeSettings = "Data Display Setting",
                        SlaveDataShowMode = "Data Display Format",
                        #endregion
                        #region GroupSystemInfo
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
                        A_PhaseInputStatus = "Phase_A Input Status",
                        B_PhaseInputStatus = "Phase_B Input Status",
                        Z_PhaseInputStatus = "Phase_Z Input Status",
                        DigitalInputSignalStatus = "Digital Input Signal Status",
                        CounterOverflowFlag = "Counter Overflow Flag",
                        CounterUnderflowFlag = "Counter Underflow Flag",
                        CounterUpFlag = "Counter Up Flag",
                        CounterDownFlag = "Counter Down Flag",
                        DO0 = "DO0 Hi/Lo",
                        DO1 = "DO1 Hi/Lo",
                        DO2 = "DO2 Hi/Lo",
                        DO3 = "DO3 Hi/Lo",
                        DI0 = "DI0 Hi/Lo",
                        DI1 = "DI1 Hi/Lo",
                        DI2 = "DI2 Hi/Lo",
                        DI3 = "DI3 Hi/Lo",
                        CounterValue = "Counter Value",
                        CaptureValue = "Pulse Count Value",
                        Measurement1 = "Measurement 1 Values",
                        Measurement2 = "Measurement 2 Values",
                        CounterReset = "Counter Reset",
                        FlowClear = "Flow Clear Flag",
                        PositionClear = "Position Clear Flag",
                        DO0Control = "Host Control DO0 Hi/Lo",
                        DO1Control = "Host Control DO1 Hi/Lo",
                        DO2Control = "Host Control DO2 Hi/Lo",
                        DO3Control = "Host Control DO3 Hi/Lo",
                        DOControl = "Digital Output Channel Control",
                        DefaultPulseNumber = "Default Pulse Number",
                        #endregion
                        #endregion

                        #region setPage
                        #region GroupBasicSettings
                        GroupBasicSettings = "Basic Settings",
                        SlaveDataMode_32Bits = "Data Response Format(32-bit)",
                        DCBA = "DCBA (Little-Endian)",
                        ABCD = "ABCD (Big-Endian)",
                        CDAB = "CDAB (Word Swap)",
                        BADC = "BADC (Byte-Swap In Words)",
                        InputSignType = "Input Sign Type",
                        #endregion

                        #region GroupChannelSettings
                        GroupChannelSettings = "Channel Settings",
                        CountMode = "Count Mode",
                        Selection_CountMode1 = "Incremental Encoder Mode",
                        Selection_CountMode2 = "Count Direction Mode",
                        Selection_CountMode3 = "Count Up Mode",
                        Selection_CountMode4 = "Count Down Mode",
                        DefaultCount = "Default Count",
                        EncoderMul = "Encoder Magnification",
                        EncoderResolution = "Encoder Resolution",
                        EncoderFilterTime = "Encoder Filter Time(Filter Level)",
                        Selection_NoFilter = "No Filter",
                        Measurement1Type = "Measurement 1 Type",
                        Measurement2Type = "Measurement 2 Type",
                        Selection_MeasurementType1 = "No measurement",
                        Selection_MeasurementType2 = "Measuring speed (rev/min)",
                        Selection_MeasurementType3 = "Measurement frequency",
                        Selection_MeasurementType4 = "Angular velocity (deg/ms)",
                        Selection_MeasurementType5 = "Linear velocity",
                        Selection_MeasurementType6 = "Actual location",
                        Selection_MeasurementType7 = "Cumulative number of pulses",
                        Selection_MeasurementType8 = "Cumulative count value",
                        SpeedMeasurementUpdateInterval = "Speed Measurement Update Interval",
                        LinearSpeedRadius = "Linear Speed Radius(mm)",
                        LinearSpeedUnit = "Linear Speed Unit",
                        Invalid = "Invalid",
                        SinglePulseDistance = "Single Pulse Distance(mm)",
                        Measure1FloatingPointPrecision = "Measurement 1 Floating Point Precision",
                        Measure2FloatingPointPrecision = "Measurement 2 Floating Point Precision",
                        Digits = " Digits",
                        DICaptureMode = "DI Capture Mode",
                        Selection_DICaptureMode1 = "Rising Capture",
                        Selection_DICaptureMode2 = "Falling Capture",
                        Selection_DICaptureMode3 = "Both Edge Capture",
                        #endregion

                        #region GroupDISettings
                        GroupDISettings = "DI Settings",
                        DIFunc = "DI Function",
                        Selection_HC100_DIFunc1 = "CH1 DI=Normal DI Function & CH2 DI=Normal DI Function",
                        Selection_HC100_DIFunc2 = "CH1 DI=Pulse Counting Function & CH2 DI=Normal DI Function",
                        Selection_HC100_DIFunc3 = "CH1 DI=Normal DI Function & CH2 DI=Pulse Counting Function",
                        Selection_HC100_DIFunc4 = "CH1 DI=Pulse Counting Function & CH2 DI=Pulse Counting Function",
                        DIIndex = "DI Index",
                        Selection_HC02T_HC110_DIFunc1 = "Interrupt DQ Comparison and Output Reset",
                        Selection_HC02T_HC110_DIFunc2 = "Reset Encoder Count",
                        Selection_HC02T_HC110_DIFunc3 = "Reset Encoder Accumulated Pulse Count",
                        Selection_HC02T_HC110_DIFunc4 = "Interrupt DQ Comparison, Reset Output, and Clear Encoder Count & Accumulated Pulses",
                        Selection_HC02T_HC110_DIFunc5 = "Interrupt DQ Comparison, Keep Count & Accumulated Pulses",
                        #endregion

                        #region GroupDOSettings
                        GroupDOSettings = "DO Settings",
                        DOIndex = "DO",
                        ControlMode = "DO Control Mode",
                        Selection_DOMode1 = "Controlled By Host",
                        Selection_DOMode2 = "Comparison Control Up",
                        Selection_DOMode3 = "Comparison Control Down",
                        Selection_DOMode4 = "Comparison Control Two-way",
                        DOIntSrc = "DI interrupt source",
                        DOIntStatus = "DO interrupt status",
                        No = "Set ",
                        Set = "",
                        CompareValue = "Compare Value",
                        CompareCondition = "Compare Condition",
                        Selection_CompareCondition1 = "OFF",
                        Selection_CompareCondition2 = ">",
                        Selection_CompareCondition3 = "<",
                        Selection_CompareCondition4 = "=",
                        OutputState = "Condition reaches DO output state",
                        HoldingTime = "Output pulse width equal to condition",
                        #endregion

                        #region GroupModuleInfo
                        GroupModuleInfo = "Module Information",
                        FirmwareVersion = "Firmware Version",
                        HardwareVersion = "Hardware Version",
                        SerialNumber = "Product Serial Number",
                        Channel = "CH",
                        ResponseError = "Command not supported",
                        #endregion
                        #endregion
                        ON = "ON",
                        OFF = "OFF",
                    };
                // Reached for any Language_ENUM member other than the three above, and also for an
                // integer cast to the enum type that names no member, since C# enums accept such
                // values without checking. Adding a member to Language_ENUM does not make this
                // method fail to compile, so a new language ends up here until a case with a full
                // initializer is written for it.
                default:
                    // Null is the only result that is not an HCInfo_Model, so a caller that reads
                    // properties from the return value without checking it first gets a
                    // NullReferenceException for an unhandled language. No default captions, such
                    // as the English set, are substituted.
                    return null;
            }
        }
    }
}
