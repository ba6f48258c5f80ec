using i_Designer.Service.LanguageSwitchService;

namespace i_Designer.Service.LanguageSwitchService.Models.Module
{
    #region 模块信息
    /// <summary>
    /// PLInfo UserControl contral
    /// </summary>
    class PLInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 脈衝方式
        /// </summary>
        public string PulseMode { get; set; }
        /// <summary>
        /// Each numbered selection text is filled by its exact property name, so renaming or
        /// renumbering one leaves its option without text. Keep the number in step with the option
        /// it labels in the pulse mode list.
        /// </summary>
        public string Selection_PulseMode1 { get; set; }
        /// <summary>
        /// This is the second pulse mode option, paired with Selection_PulseMode1. Adding an option
        /// means adding a new numbered property here, not reusing a name.
        /// </summary>
        public string Selection_PulseMode2 { get; set; }
        /// <summary>
        /// 剎車時間
        /// </summary>
        public string BrakeTime { get; set; }
        /// <summary>
        /// 通道設置
        /// </summary>
        public string GroupChannelSettings { get; set; }
        /// <summary>
        /// 啟動速度
        /// </summary>
        public string StartupSpeed { get; set; }
        /// <summary>
        /// 尋原點方式
        /// </summary>
        public string HomingMode { get; set; }
        /// <summary>
        /// 尋原點速度
        /// </summary>
        public string HomingSpeed { get; set; }
        /// <summary>
        /// 尋原點接近速度
        /// </summary>
        public string HomingApprochSpeed { get; set; }
        /// <summary>
        /// 端口邏輯
        /// </summary>
        public string InputLogic { get; set; }
        /// <summary>
        /// The four InputLogic selections form one option set under the InputLogic label. The digit
        /// at the end keeps them apart, so each one needs its own text in every language.
        /// </summary>
        public string Selection_InputLogic1 { get; set; }
        /// <summary>
        /// This is the second port logic option. Its order among the four numbered properties
        /// matches only by name, not by declaration order.
        /// </summary>
        public string Selection_InputLogic2 { get; set; }
        /// <summary>
        /// This is the third port logic option. It is looked up by the full name, so the digit is
        /// part of the key.
        /// </summary>
        public string Selection_InputLogic3 { get; set; }
        /// <summary>
        /// This is the fourth and last port logic option declared. A fifth option would need a new
        /// property before it could get text.
        /// </summary>
        public string Selection_InputLogic4 { get; set; }
        /// <summary>
        /// 比例因子
        /// </summary>
        public string Scaling { get; set; }
        /// <summary>
        /// 脈衝輸出方向
        /// </summary>
        public string PulseOutputDirection { get; set; }
        /// <summary>
        /// 脈衝狀態
        /// </summary>
        public string PulseStatus1 { get; set; }
        /// <summary>
        /// This is the second pulse status text after PulseStatus1. The shared summary above
        /// PulseStatus1 covers both.
        /// </summary>
        public string PulseStatus2 { get; set; }
        /// <summary>
        /// 正在按照尋原點模式移動
        /// </summary>
        public string HomingModeRunning { get; set; }
        /// <summary>
        /// 正在按照位置模式移動
        /// </summary>
        public string PositionModeRunning { get; set; }
        /// <summary>
        /// 正在按照速度模式移動
        /// </summary>
        public string VelocityModeRunning { get; set; }
        /// <summary>
        /// 已尋得原點位置
        /// </summary>
        public string Homed { get; set; }
        /// <summary>
        /// 已經到達指定位置
        /// </summary>
        public string LocationArrival { get; set; }
        /// <summary>
        /// 已到達指定速度
        /// </summary>
        public string VelocityArrival { get; set; }
        /// <summary>
        /// 正極限訊號
        /// </summary>
        public string PositiveLimitSignal { get; set; }
        /// <summary>
        /// 負極限訊號
        /// </summary>
        public string NegativeLimitSignal { get; set; }
        /// <summary>
        /// 原點訊號
        /// </summary>
        public string HomeSignal { get; set; }
        /// <summary>
        /// 剎車訊號
        /// </summary>
        public string BrakeSignal { get; set; }
        /// <summary>
        /// 錯誤碼
        /// </summary>
        public string ErrorCode1 { get; set; }
        /// <summary>
        /// ErrorCode1 to ErrorCode13 are thirteen separate texts under the one error code summary.
        /// Each is matched by its own name, so a gap in the numbering just leaves that text unset.
        /// </summary>
        public string ErrorCode2 { get; set; }
        /// <summary>
        /// This is the third error code text. It is filled independently of its neighbours.
        /// </summary>
        public string ErrorCode3 { get; set; }
        /// <summary>
        /// This is the fourth error code text.
        /// </summary>
        public string ErrorCode4 { get; set; }
        /// <summary>
        /// This is the fifth error code text.
        /// </summary>
        public string ErrorCode5 { get; set; }
        /// <summary>
        /// This is the sixth error code text.
        /// </summary>
        public string ErrorCode6 { get; set; }
        /// <summary>
        /// This is the seventh error code text.
        /// </summary>
        public string ErrorCode7 { get; set; }
        /// <summary>
        /// This is the eighth error code text.
        /// </summary>
        public string ErrorCode8 { get; set; }
        /// <summary>
        /// This is the ninth error code text.
        /// </summary>
        public string ErrorCode9 { get; set; }
        /// <summary>
        /// This is the tenth error code text.
        /// </summary>
        public string ErrorCode10 { get; set; }
        /// <summary>
        /// This is the eleventh error code text.
        /// </summary>
        public string ErrorCode11 { get; set; }
        /// <summary>
        /// This is the twelfth error code text.
        /// </summary>
        public string ErrorCode12 { get; set; }
        /// <summary>
        /// This is the thirteenth and last error code text. FormTagInfo_Model repeats this same set
        /// of thirteen, plus an unnumbered ErrorCode.
        /// </summary>
        public string ErrorCode13 { get; set; }
        /// <summary>
        /// This is the label for the current position readout. The same property name also appears
        /// in FormTagInfo_Model, where it is filled separately.
        /// </summary>
        public string CurrentLocation { get; set; }
        /// <summary>
        /// This is the label for the current velocity readout, filled by name like the rest.
        /// </summary>
        public string CurrentVelocity { get; set; }
        /// <summary>
        /// 運動方向
        /// </summary>
        public string RunningDirection { get; set; }
        /// <summary>
        /// 眏對/相對位置模式
        /// </summary>
        public string AbsoluteRelativePositionMode { get; set; }
        /// <summary>
        /// 位置/速度模式
        /// </summary>
        public string PositionVelocityMode { get; set; }
        /// <summary>
        /// 重置坐標
        /// </summary>
        public string ResetCoordinates { get; set; }
        /// <summary>
        /// 開始
        /// </summary>
        public string Start { get; set; }
        /// <summary>
        /// 剎車
        /// </summary>
        public string Brake { get; set; }
        /// <summary>
        /// 尋原點
        /// </summary>
        public string Home { get; set; }
        /// <summary>
        /// 加速時間
        /// </summary>
        public string AccelerationTime { get; set; }
        /// <summary>
        /// 減速時間
        /// </summary>
        public string DecelerationTime { get; set; }
        /// <summary>
        /// 運動速度
        /// </summary>
        public string RunningVelocity { get; set; }
        /// <summary>
        /// 運動位置
        /// </summary>
        public string RunningPosition { get; set; }

    }
    /// <summary>
    /// RTD -> Resistance Temperature Detector
    /// </summary>
    class RTDInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// This group caption has the same name as the one in PLInfo_Model. Each model is its own
        /// class, so the two texts are set independently.
        /// </summary>
        public string GroupChannelSettings { get; set; }
        /// <summary>
        /// 二线制
        /// </summary>
        public string TwoWireType { get; set; }
        /// <summary>
        /// 三线制
        /// </summary>
        public string ThreeWireType { get; set; }
        /// <summary>
        /// 四线制
        /// </summary>
        public string FourWireType { get; set; }
        /// <summary>
        /// 失调
        /// </summary>
        public string Offset { get; set; }
        /// <summary>
        /// 阻值模式
        /// </summary>
        public string ResistanceMode { get; set; }
        /// <summary>
        /// 传感器类型
        /// </summary>
        public string SensorType { get; set; }
        /// <summary>
        /// 接线模式
        /// </summary>
        public string WiringMode { get; set; }
        /// <summary>
        /// 温度单位
        /// </summary>
        public string TemperatureUnit { get; set; }
    }
    /// <summary>
    /// Modbus RTU Master UserControl contral
    /// </summary>
    class ModbusRTUInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 模式选择
        /// </summary>
        public string ModeEnable { get; set; }
        /// <summary>
        /// This is the first option under ModeEnable. Options are told apart only by the trailing
        /// digit.
        /// </summary>
        public string Selection_ModeEnable1 { get; set; }
        /// <summary>
        /// This is the second ModeEnable option.
        /// </summary>
        public string Selection_ModeEnable2 { get; set; }
        /// <summary>
        /// 模块端口设置
        /// </summary>
        public string Port { get; set; }
        /// <summary>
        /// 模式设置
        /// </summary>
        public string Mode { get; set; }
        /// <summary>
        /// The Slave, Master and FreePort option texts belong to the Mode setting.
        /// SubModuleInfo_Model and FormSubModuleManagerInfo_Model hold their own copies under
        /// different names.
        /// </summary>
        public string Selection_Slave { get; set; }
        /// <summary>
        /// This is the Master option of the Mode selection. GatewayInfo_Model has a property with
        /// the same name, filled separately.
        /// </summary>
        public string Selection_Master { get; set; }
        /// <summary>
        /// This is the FreePort option of the Mode selection.
        /// </summary>
        public string Selection_FreePort { get; set; }
        /// <summary>
        /// 串口模式设置
        /// </summary>
        public string SerialMode { get; set; }
        /// <summary>
        /// 通信参数
        /// </summary>
        public string Format { get; set; }
        /// <summary>
        /// 通信波特率
        /// </summary>
        public string BaudRate { get; set; }
        /// <summary>
        /// 自定义波特率选项
        /// </summary>
        public string CustomBaudRateEnable { get; set; }
        /// <summary>
        /// This is the label for the custom baud rate value. It is shown alongside the
        /// CustomBaudRateEnable option above.
        /// </summary>
        public string CustomBaudRate { get; set; }
        /// <summary>
        /// 模式3的端口对接模式
        /// </summary>
        public string DataInputHandleMode { get; set; }
        /// <summary>
        /// This is the first DataInputHandleMode option.
        /// </summary>
        public string Selection_DataInputHandleMode1 { get; set; }
        /// <summary>
        /// This is the second DataInputHandleMode option.
        /// </summary>
        public string Selection_DataInputHandleMode2 { get; set; }
        /// <summary>
        /// 输出模式
        /// </summary>
        public string DataOutputMode { get; set; }
        /// <summary>
        /// This is the first DataOutputMode option.
        /// </summary>
        public string Selection_DataOutputMode1 { get; set; }
        /// <summary>
        /// This is the second DataOutputMode option.
        /// </summary>
        public string Selection_DataOutputMode2 { get; set; }
        /// <summary>
        /// 字符间距
        /// </summary>
        public string CharPitch { get; set; }
        /// <summary>
        /// Modbus RTU命令传输延时时间
        /// </summary>
        public string CMDDelayTime { get; set; }
        /// <summary>
        /// 输出模块返回时间
        /// </summary>
        public string OutputModuleReturnTime { get; set; }
        /// <summary>
        /// 输出模块当机由主机控制进入安全模式设置
        /// </summary>
        public string OutputModuleControlEnable { get; set; }
        /// <summary>
        /// 输出模块当机由主机控制进入安全模式设置2
        /// </summary>
        public string OutputModuleControlMode { get; set; }
        /// <summary>
        /// This is the first OutputModuleControlMode option.
        /// </summary>
        public string Selection_OutputModuleControlMode1 { get; set; }
        /// <summary>
        /// This is the second OutputModuleControlMode option.
        /// </summary>
        public string Selection_OutputModuleControlMode2 { get; set; }
        /// <summary>
        /// This is a separate label from OutputModuleControlMode, so it is filled under its own
        /// name.
        /// </summary>
        public string PowerOnOutputModuleControlMode { get; set; }
        /// <summary>
        /// Modbus RTU 指令响应超时设置
        /// </summary>
        public string CMDResponseTimeout { get; set; }
        /// <summary>
        /// 本站地址codeID
        /// </summary>
        public string SlaveID { get; set; }
        /// <summary>
        /// 串口数据发送响应延时时间
        /// </summary>
        public string ResponseTime { get; set; }
        /// <summary>
        /// 串口通信异常返回设置
        /// </summary>
        public string CommunicationReturnMode { get; set; }
        /// <summary>
        /// This is the first CommunicationReturnMode option.
        /// </summary>
        public string Selection_CommunicationReturnMode1 { get; set; }
        /// <summary>
        /// This is the second CommunicationReturnMode option.
        /// </summary>
        public string Selection_CommunicationReturnMode2 { get; set; }

        /// <summary>
        /// This is the group caption for the sub module summary. The four labels after it belong
        /// under it.
        /// </summary>
        public string GroupSubModuleModuleInfo { get; set; }
        /// <summary>
        /// This is the label for the number of sub module inputs.
        /// </summary>
        public string SubModuleInputCount { get; set; }
        /// <summary>
        /// This is the label for the number of sub module outputs.
        /// </summary>
        public string SubModuleOutputCount { get; set; }
        /// <summary>
        /// This is the label for the sub module input size, as distinct from the count above.
        /// </summary>
        public string SubModuleInputSize { get; set; }
        /// <summary>
        /// This is the label for the sub module output size.
        /// </summary>
        public string SubModuleOutputSize { get; set; }
    }

    /// <summary>
    /// 模块配置里的Sub Module UserControl contral
    /// </summary>
    class SubModuleInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 模块索引编号
        /// </summary>
        public string SubModuleIndex { get; set; }  
        /// <summary>
        /// 模块类型
        /// </summary>
        public string SubModuleType { get; set; }
        /// <summary>
        /// ModbusID
        /// </summary>
        public string SubModuleModbusID { get; set; }
        /// <summary>
        /// Function Code
        /// </summary>
        public string SubModuleFunctionCode { get; set; }
        /// <summary>
        /// Modbus数据地址
        /// </summary>
        public string SubModuleAddress { get; set; }
        /// <summary>
        /// 大小
        /// </summary>
        public string SubModuleSize { get; set; }
        /// <summary>
        /// 模式
        /// </summary>
        public string SubModuleMode { get; set; }
        /// <summary>
        /// 选择端口
        /// </summary>
        public string SubModulePort { get; set; }
        /// <summary>
        /// 模式设置
        /// </summary>
        public string SubModuleSerialMode { get; set; }
        /// <summary>
        /// 通信参数
        /// </summary>
        public string SubModuleFormat { get; set; }
        /// <summary>
        /// 通信波特率
        /// </summary>
        public string SubModuleBaudRate { get; set; }
        /// <summary>
        /// 传输延时
        /// </summary>
        public string SubModuleDelayTime { get; set; }
        /// <summary>
        /// 响应超时
        /// </summary>
        public string SubModuleTimeout { get; set; }
        /// <summary>
        /// 字节交换
        /// </summary>
        public string SubModuleByteSwap { get; set; }
        /// <summary>
        /// 开启
        /// </summary>
        public string SubModuleByteSwapOpen { get; set; }
        /// <summary>
        /// 关闭
        /// </summary>
        public string SubModuleByteSwapClose { get; set; }
        /// <summary>
        /// Output Mode
        /// </summary>
        public string SubModuleOutputMode { get; set; }
        /// <summary>
        /// Mapping Register Address
        /// </summary>
        public string SubModuleMappingRegisterAddress { get; set; }
        /// <summary>
        /// Slave
        /// </summary>
        public string SubModuleSlave { get; set; }
        /// <summary>
        /// Master
        /// </summary>
        public string SubModuleMaster { get; set; }
        /// <summary>
        /// Free port
        /// </summary>
        public string SubModuleFreePort { get; set; }

        /// <summary>
        /// The SubF_ texts label feedback and counters on the sub module page. Each one is filled
        /// by its exact name, underscores included.
        /// </summary>
        public string SubF_Send_Control_Feedback { get; set; }
        /// <summary>
        /// This is the label for send status feedback.
        /// </summary>
        public string SubF_Send_Status_Feedback { get; set; }
        /// <summary>
        /// This is the label for send length feedback.
        /// </summary>
        public string SubF_Send_Length_Feedback { get; set; }
        /// <summary>
        /// This is the label for the receive packet count.
        /// </summary>
        public string SubF_Receive_Packet_Count { get; set; }
        /// <summary>
        /// This is the label for the receive packet length.
        /// </summary>
        public string SubF_Receive_Packet_Length { get; set; }
        /// <summary>
        /// This is the label for the receive packet error count.
        /// </summary>
        public string SubF_Receive_Packet_Error_Count { get; set; }

        /// <summary>
        /// This is the label for the send control value. It is separate from the feedback text of
        /// the same kind above.
        /// </summary>
        public string SubF_Send_Control { get; set; }
        /// <summary>
        /// This is the label for the send length value. It is separate from
        /// SubF_Send_Length_Feedback.
        /// </summary>
        public string SubF_Send_Length { get; set; }
    }
    /// <summary>
    /// Relay UserControl contral
    /// </summary>
    class RelayInfo_Model : ILanguageSwitch_Model
    {

    }
    /// <summary>
    /// Gateway UserControl contral
    /// </summary>
    class GatewayInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 通讯操作设置
        /// </summary>
        public string GroupOperatingSettings { get; set; }
        /// <summary>
        /// 模式类型
        /// </summary>
        public string ModeType { get; set; }
        /// <summary>
        /// 超时时间(ms)
        /// </summary>
        public string Timeout { get; set; }
        /// <summary>
        /// 互联网设置
        /// </summary>
        public string GroupInternetSettings { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string IPAddress { get; set; }
        /// <summary>
        /// 遮罩
        /// </summary>
        public string Mask { get; set; }
        /// <summary>
        /// 网关
        /// </summary>
        public string Gateway { get; set; }
        /// <summary>
        /// MAC地址
        /// </summary>
        public string MAC { get; set; }
        /// <summary>
        /// 端口设置
        /// </summary>
        public string GroupPortSettings { get; set; }
        /// <summary>
        /// 波特率
        /// </summary>
        public string BaudRate { get; set; }
        /// <summary>
        /// 校验
        /// </summary>
        public string Parity { get; set; }
        /// <summary>
        /// 数据位
        /// </summary>
        public string DataBits { get; set; }
        /// <summary>
        /// 停止位
        /// </summary>
        public string Stopbits { get; set; }
        /// <summary>
        /// 映射设置
        /// </summary>
        public string GroupMappingSettings { get; set; }
        /// <summary>
        /// 端口号
        /// </summary>
        public string PortNumber { get; set; }
        /// <summary>
        /// 设备ID起始范围
        /// </summary>
        public string StartID { get; set; }
        /// <summary>
        /// 设备ID结束范围
        /// </summary>
        public string EndID { get; set; }
        /// <summary>
        /// 主机模式（UDP/TCP）
        /// </summary>
        public string Selection_Master { get; set; }
        /// <summary>
        /// 从机模式（TCP）
        /// </summary>
        public string Selection_Slave { get; set; }


    }
    /// <summary>
    /// Master UserControl contral
    /// </summary>
    class MasterInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// RS-485 Port1设置
        /// </summary>
        public string GroupRS485Port1Settings { get; set; }
        /// <summary>
        /// RS-485 Port2设置
        /// </summary>
        public string GroupRS485Port2Settings { get; set; }
        /// <summary>
        /// Local 编程口设置
        /// </summary>
        public string GroupLocalPortSettings { get; set; }
        /// <summary>
        /// 波特率
        /// </summary>
        public string BaudRate { get; set; }
        /// <summary>
        /// 校验
        /// </summary>
        public string Parity { get; set; }
        /// <summary>
        /// 数据位
        /// </summary>
        public string DataBits { get; set; }
        /// <summary>
        /// 停止位
        /// </summary>
        public string Stopbits { get; set; }
        /// <summary>
        /// 超时
        /// </summary>
        public string Timeout { get; set; }
        /// <summary>
        /// 异常重试次数
        /// </summary>
        public string ErrorRetries { get; set; }
        /// <summary>
        /// 通訊異常選項
        /// </summary>
        public string ErrorHandling { get; set; }
        /// <summary>
        /// 异常时控制模块动作
        /// </summary>
        public string ErrorFeedback { get; set; }
        /// <summary>
        /// 持续运行
        /// </summary>
        public string KeepRunning { get; set; }
        /// <summary>
        /// 停止运行
        /// </summary>
        public string StopRunnung { get; set; }
        /// <summary>
        /// 立即故障
        /// </summary>
        public string ErrorReport { get; set; }
        /// <summary>
        /// 不进行故障诊断
        /// </summary>
        public string ErrorNotReport { get; set; }
        /// <summary>
        /// 启始版本
        /// </summary>
        public string InitalVersion { get; set; }



    }
    /// <summary>
    /// SimpleSlave UserControl contral
    /// </summary>
    class SimpleSlaveInfo_Model : ILanguageSwitch_Model
    {

        /// <summary>
        /// 波特率
        /// </summary>
        public string BaudRate { get; set; }
        /// <summary>
        /// 校验
        /// </summary>
        public string Parity { get; set; }
        /// <summary>
        /// 数据位
        /// </summary>
        public string DataBits { get; set; }
        /// <summary>
        /// 停止位
        /// </summary>
        public string Stopbits { get; set; }
    }
    #endregion
}
