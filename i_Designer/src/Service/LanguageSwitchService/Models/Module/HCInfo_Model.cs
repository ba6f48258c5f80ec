/*
 * Defines the caption set for the HC module pages. It covers DI input type, function and capture
 * mode choices, and channel settings with count mode, default count, encoder multiplier,
 * resolution and filter. It also covers two measurement types with their update interval, linear
 * speed, pulse distance and precision, and DO settings with control mode, compare value, compare
 * condition, output state and hold time. Live status, counter, capture and control texts complete
 * the set. Each drop-down choice is its own numbered Selection property, and HC100 and HC02T_HC110
 * get separate DI function lists whose summaries order clear and freeze differently.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.Module
{
    /// <summary>
    /// Derives from the base model, so a page holding it also reaches shared captions such as
    /// GroupBasicSettings, ON and OFF. Group names are section headings, and Selection names are
    /// single drop-down entries whose prefix before the number names their list. The remaining
    /// names label single fields or status lines.
    /// </summary>
    internal class HCInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// DI輸入類型
        /// </summary>
        public string InputSignType { get; set; }
        /// <summary>
        /// DI訊號指標
        /// </summary>
        public string DIIndex { get; set; }
        /// <summary>
        /// DI功能
        /// </summary>
        public string DIFunc { get; set; }
        /// <summary>
        /// 無功能
        /// </summary>
        public string Selection_HC100_DIFunc1 { get; set; }
        /// <summary>
        /// 計數器清除/捕獲清除
        /// </summary>
        public string Selection_HC100_DIFunc2 { get; set; }
        /// <summary>
        /// 計數器凍結
        /// </summary>
        public string Selection_HC100_DIFunc3 { get; set; }
        /// <summary>
        /// 開始捕獲
        /// </summary>
        public string Selection_HC100_DIFunc4 { get; set; }
        /// <summary>
        /// 無功能
        /// </summary>
        public string Selection_HC02T_HC110_DIFunc1 { get; set; }
        /// <summary>
        /// 計數器凍結
        /// </summary>
        public string Selection_HC02T_HC110_DIFunc2 { get; set; }
        /// <summary>
        /// 計數器清除/捕獲清除
        /// </summary>
        public string Selection_HC02T_HC110_DIFunc3 { get; set; }
        /// <summary>
        /// 計數器開始/捕獲模式
        /// </summary>
        public string Selection_HC02T_HC110_DIFunc4 {get;set;}
        /// <summary>
        /// 脈波輸出
        /// </summary>
        public string Selection_HC02T_HC110_DIFunc5 {get;set;}
        /// <summary>
        /// DI 捕獲模式
        /// </summary>
        public string DICaptureMode { get; set; }
        /// <summary>
        /// 無功能
        /// </summary>
        public string Selection_DICaptureMode1 { get; set; }
        /// <summary>
        /// 上升邊
        /// </summary>
        public string Selection_DICaptureMode2 { get; set; }
        /// <summary>
        /// 下降邊
        /// </summary>
        public string Selection_DICaptureMode3 { get; set; }
        /// <summary>
        /// 通道設定
        /// </summary>
        public string GroupChannelSettings { get; set; }
        /// <summary>
        /// 計數模式
        /// </summary>
        public string CountMode { get; set; }
        /// <summary>
        /// 增減計數
        /// </summary>
        public string Selection_CountMode1 { get; set; }
        /// <summary>
        /// 雙計數輸入
        /// </summary>
        public string Selection_CountMode2 {get;set;}
        /// <summary>
        /// 方向/脈波
        /// </summary>
        public string Selection_CountMode3 {get;set;}
        /// <summary>
        /// 是旋轉編碼器 - 相位差訊號
        /// </summary>
        public string Selection_CountMode4 {get;set;}
        /// <summary>
        /// 預設計數值
        /// </summary>
        public string DefaultCount { get; set; }
        /// <summary>
        /// 時脈倍數
        /// </summary>
        public string EncoderMul { get; set; }
        /// <summary>
        /// 編碼器解析度
        /// </summary>
        public string EncoderResolution { get; set; }
        /// <summary>
        /// 模式3或4脈波濾波器設定
        /// </summary>
        public string EncoderFilterTime { get; set; }
        /// <summary>
        /// 不濾波
        /// </summary>
        public string Selection_NoFilter { get; set; }
        /// <summary>
        /// 量測1類型
        /// </summary>
        public string Measurement1Type { get; set; }
        /// <summary>
        /// 量測2類型
        /// </summary>

        public string Measurement2Type { get; set; }
        /// <summary>
        /// 無量測
        /// </summary>
        public string Selection_MeasurementType1 { get; set; }
        /// <summary>
        /// 流量
        /// </summary>
        public string Selection_MeasurementType2 { get; set; }
        /// <summary>
        /// 偏心流量
        /// </summary>
        public string Selection_MeasurementType3 { get; set; }
        /// <summary>
        /// 繼電器#1 脈波終端
        /// </summary>
        public string Selection_MeasurementType4 {get;set;}
        /// <summary>
        /// 繼電器#2 脈波終端
        /// </summary>
        public string Selection_MeasurementType5 { get; set; }
        /// <summary>
        /// 繼電器#3 脈波終端
        /// </summary>
        public string Selection_MeasurementType6 { get; set; }
        /// <summary>
        /// 繼電器#4 脈波終端
        /// </summary>
        public string Selection_MeasurementType7 { get; set; }
        /// <summary>
        /// 角距測量
        /// </summary>
        public string Selection_MeasurementType8 {get;set;}
        /// <summary>
        /// 計數值更新頻率
        /// </summary>
        public string SpeedMeasurementUpdateInterval { get; set; }
        /// <summary>
        /// 線性速度半徑
        /// </summary>
        public string LinearSpeedRadius { get; set; }
        /// <summary>
        /// 線性速度單位
        /// </summary>
        public string LinearSpeedUnit { get; set; }
        /// <summary>
        /// 捕獲無效
        /// </summary>
        public string Invalid { get; set; }
        /// <summary>
        /// 單一計數脈波距離
        /// </summary>
        public string SinglePulseDistance { get; set; }
        /// <summary>
        /// 量測值1浮點精度設定
        /// </summary>
        public string Measure1FloatingPointPrecision { get; set; }
        /// <summary>
        /// 量測值2浮點精度設定
        /// </summary>
        public string Measure2FloatingPointPrecision { get; set; }
        /// <summary>
        /// 浮點精度設定
        /// </summary>
        public string Digits {get;set;}
        /// <summary>
        /// DO設定
        /// </summary>
        public string GroupDOSettings { get; set; }
        /// <summary>
        /// DO訊號指標
        /// </summary>
        public string DOIndex { get; set; }
        /// <summary>
        /// 控制模式
        /// </summary>
        public string ControlMode { get; set; }
        /// <summary>
        /// 內部DO來源
        /// </summary>
        public string DOIntSrc { get; set; }
        /// <summary>
        /// 內部DO狀態
        /// </summary>
        public string DOIntStatus { get; set; }
        /// <summary>
        /// 任何比較條件成立則輸出DO
        /// </summary>
        public string Selection_DOMode1 { get; set; }
        /// <summary>
        /// 比較條件1成立則輸出DO
        /// </summary>
        public string Selection_DOMode2 { get; set; }
        /// <summary>
        /// 比較條件2成立則輸出DO
        /// </summary>
        public string Selection_DOMode3 { get; set; }
        /// <summary>
        /// 所有比較條件均成立則輸出DO
        /// </summary>
        public string Selection_DOMode4 {get;set;}
        /// <summary>
        /// 設定比較條件No.
        /// </summary>
        public string No {get;set;}
        /// <summary>
        /// 設為比較條件
        /// </summary>
        public string Set { get; set; }
        /// <summary>
        /// 比較值
        /// </summary>
        public string CompareValue { get; set; }
        /// <summary>
        /// 比較條件
        /// </summary>
        public string CompareCondition { get; set; }
        /// <summary>
        /// = (等於)
        /// </summary>
        public string Selection_CompareCondition1 { get; set; }
        /// <summary>
        /// > (大於)
        /// </summary>
        public string Selection_CompareCondition2 { get; set; }
        /// <summary>
        /// < (小於)
        /// </summary>
        public string Selection_CompareCondition3 { get; set; }
        /// <summary>
        /// >= (大於等於)
        /// </summary>
        public string Selection_CompareCondition4 {get;set;}
        /// <summary>
        /// 輸出狀態
        /// </summary>
        public string OutputState { get; set; }
        /// <summary>
        /// 保持時間
        /// </summary>
        public string HoldingTime { get; set; }
        /// <summary>
        /// DI設定
        /// </summary>
        public string GroupDISettings { get; set; }
        /// <summary>
        /// A相輸入狀態
        /// </summary>
        public string A_PhaseInputStatus { get; set; }
        /// <summary>
        /// B相輸入狀態
        /// </summary>
        public string B_PhaseInputStatus { get; set; }
        /// <summary>
        /// Z相輸入狀態
        /// </summary>
        public string Z_PhaseInputStatus { get; set; }
        /// <summary>
        /// 數位輸入訊號狀態
        /// </summary>
        public string DigitalInputSignalStatus { get; set; }
        /// <summary>
        /// 計數器Overflow旗標
        /// </summary>
        public string CounterOverflowFlag { get; set; }
        /// <summary>
        /// 計數器Underflow旗標
        /// </summary>
        public string CounterUnderflowFlag { get; set; }
        /// <summary>
        /// 計數器上數旗標
        /// </summary>
        public string CounterUpFlag { get; set; }
        /// <summary>
        /// 計數器下數旗標
        /// </summary>
        public string CounterDownFlag {get;set;}
        /// <summary>
        /// DO狀態
        /// </summary>
        public string DO_Status {get;set;}
        /// <summary>
        /// Four numbered output captions sit under the DO_Status heading. The model fixes the count
        /// at four, the same as DO0Control to DO3Control and the four relay pulse end choices in
        /// the measurement types, so more outputs would need more properties.
        /// </summary>
        public string DO0 { get; set; }
        public string DO1 { get; set; }
        public string DO2 { get; set; }
        /// <summary>
        /// DO_Status lists exactly these four outputs. Per their summaries, the DO mode captions
        /// above choose when an output switches: on any compare condition, on condition 1, on
        /// condition 2, or on all conditions, each tested with =, &gt;, &lt; or &gt;= against the
        /// compare value.
        /// </summary>
        public string DO3 { get; set; }
        /// <summary>
        /// DI狀態
        /// </summary>
        public string DI_Status {get;set;}
        /// <summary>
        /// DI0 to DI3 are the matching four input captions under DI_Status, numbered from 0 like
        /// the outputs.
        /// </summary>
        public string DI0 { get; set; }
        public string DI1 { get; set; }
        public string DI2 { get; set; }
        /// <summary>
        /// DI_Status likewise stops at DI3. The A, B and Z phase, overflow, underflow and count
        /// direction flags above are separate status captions, not part of this numbered set.
        /// </summary>
        public string DI3 { get; set; }
        /// <summary>
        /// 計數值
        /// </summary>
        public string CounterValue { get; set; }
        /// <summary>
        /// 捕獲值
        /// </summary>
        public string CaptureValue { get; set; }
        /// <summary>
        /// Measurement1 and Measurement2 carry no summary, but they share their numbering with
        /// Measurement1Type, Measurement2Type and the two FloatingPointPrecision captions. The
        /// measurement type list runs from no measurement through flow, eccentric flow and four
        /// relay pulse ends to angular distance, eight entries in all.
        /// </summary>
        public string Measurement1 { get; set; }
        /// <summary>
        /// The encoder filter caption above is tied by its summary to count modes 3 and 4, the
        /// direction/pulse and phase-difference encoder entries of the count mode list.
        /// </summary>
        public string Measurement2 { get; set; }
        /// <summary>
        /// 計數器重置
        /// </summary>
        public string CounterReset { get; set; }
        /// <summary>
        /// 流量清除
        /// </summary>
        public string FlowClear { get; set; }
        /// <summary>
        /// 相位角清除
        /// </summary>
        public string PositionClear { get; set; }
        /// <summary>
        /// DO控制
        /// </summary>
        public string DOControl { get; set; }
        /// <summary>
        /// DO0Control to DO3Control sit under the DOControl heading and use the same zero-based
        /// numbering as DO0 to DO3, so another output would need a new property in both groups.
        /// </summary>
        public string DO0Control { get; set; }
        public string DO1Control { get; set; }
        public string DO2Control { get; set; }
        public string DO3Control { get; set; }
        /// <summary>
        /// 預設脈波個數
        /// </summary>
        public string DefaultPulseNumber { get; set; }
    }
}
