using i_Designer.Service.LanguageSwitchService;

namespace i_Designer.Service.LanguageSwitchService.Models.General
{
    #region 一般介面信息
    /// <summary>
    /// Article UserControl contral
    /// </summary>
    class Article_Model : ILanguageSwitch_Model
    {
        #region 模块列表/组态组件
        /// <summary>
        /// 模块列表
        /// </summary>
        public string ModuleListTitle { get; set; }
        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleListModuleName { get; set; }
        /// <summary>
        /// ModbusID
        /// </summary>
        public string ModuleListModbusID { get; set; }
        /// <summary>
        /// 槽号
        /// </summary>
        public string ModuleListModuleSlot { get; set; }
        /// <summary>
        /// 模块配置
        /// </summary>
        public string ModuleConfigurationTitle { get; set; }
        #endregion

        /// <summary>
        /// 工作日志信息
        /// </summary>
        public string LogInfoTitle { get; set; }
        /// <summary>
        /// 日期时间
        /// </summary>
        public string LogInfoDateTime { get; set; }
        /// <summary>
        /// 动作描述
        /// </summary>
        public string LogInfoDescription { get; set; }
        #region 模块设置
        /// <summary>
        /// 模块设置
        /// </summary>
        public string ModuleSettingsTitle { get; set; }
        /// <summary>
        /// 模块寄存器监控
        /// </summary>
        public string ModuleRegisterTitle { get; set; }
        /// <summary>
        /// 电源信息
        /// </summary>
        public string PowerInfoTitle { get; set; }

        /// <summary>
        /// 请稍后...
        /// </summary>
        public string PleaseWait { get; set; }
        /// <summary>
        /// 连接..
        /// </summary>
        public string Connecting { get; set; }
        /// <summary>
        /// 模块设置中...
        /// </summary>
        public string ModuleSettingsLoading { get; set; }
        /// <summary>
        /// 重启..
        /// </summary>
        public string Rebooting { get; set; }
        /// <summary>
        /// 重载..
        /// </summary>
        public string Reloading { get; set; }
        /// <summary>
        /// 上传..
        /// </summary>
        public string Uploading { get; set; }
        /// <summary>
        /// 正在检验設置...
        /// </summary>
        public string Checking { get; set; }
        #endregion

        #region 离线布局设计界面功能
        /// <summary>
        /// 功能
        /// </summary>
        public string OfflineFunction { get; set; }
        /// <summary>
        /// 往上移动
        /// </summary>
        public string OfflineMoveUp { get; set; }
        /// <summary>
        /// 往下移动
        /// </summary>
        public string OfflineMoveDown { get; set; }
        /// <summary>
        /// 变更
        /// </summary>
        public string OfflineChange { get; set; }
        /// <summary>
        /// 清空
        /// </summary>
        public string OfflineClear { get; set; }
        /// <summary>
        /// 清除
        /// </summary>
        public string OfflineDelete { get; set; }
        /// <summary>
        /// 复制
        /// </summary>
        public string OfflineCopy { get; set; }
        /// <summary>
        /// 贴上
        /// </summary>
        public string OfflinePaste { get; set; }

        /// <summary>
        /// 添加DI
        /// </summary>
        public string OfflineAddDI { get; set; }
        /// <summary>
        /// 添加DO
        /// </summary>
        public string OfflineAddDQ { get; set; }
        /// <summary>
        /// 添加AI
        /// </summary>
        public string OfflineAddAI { get; set; }
        /// <summary>
        /// 添加AO
        /// </summary>
        public string OfflineAddAQ { get; set; }
        /// <summary>
        /// 添加AX
        /// </summary>
        public string OfflineAddAX { get; set; }
        /// <summary>
        /// 添加通讯协定模块
        /// </summary>
        public string OfflineAddMaster { get; set; }
        /// <summary>
        /// 添加通讯模块
        /// </summary>
        public string OfflineAddGateway { get; set; }
        /// <summary>
        /// 添加耦合器
        /// </summary>
        public string OfflineAddCoupler { get; set; }
        /// <summary>
        /// 添加其他模块
        /// </summary>
        public string OfflineAddOther { get; set; }
        /// <summary>
        /// 新增
        /// </summary>
        public string OfflineAdd { get; set; }
        public string OfflineAddPower { get; set; }
        public string OfflineAddTempeature { get; set; }
        public string OfflineAddCount { get; set; }
        public string OfflineAddRelay { get; set; }
        public string OfflineAddSerial { get; set; }
        public string OfflineAddHighSpeedCount { get; set; }
        public string OfflineAddPulse { get; set; }
        #endregion
    }
    /// <summary>
    /// FormConfiguraionFileSelect UserControl contral
    /// </summary>
    class FormConfiguraionFileSelect_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 下载组态文件
        /// </summary>
        public string FormText { get; set; }
        /// <summary>
        /// 下载
        /// </summary>
        public string Btn_Download { get; set; }
        /// <summary>
        /// 选择配置文件
        /// </summary>
        public string Cbx_SelectVersion { get; set; }
    }
    /// <summary>
    /// FormSubModuleManagerInfo UserControl contral
    /// </summary>
    class FormSubModuleManagerInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 子模块管理器
        /// </summary>
        public string FormTitle_1 { get; set; }
        /// <summary>
        /// 通讯埠模块管理器
        /// </summary>
        public string FormTitle_2 { get; set; }
        /// <summary>
        /// 左边标题
        /// </summary>
        public string LeftTitle { get; set; }
        /// <summary>
        /// 右边标题
        /// </summary>
        public string RightTile { get; set; }
        /// <summary>
        /// 添加模块
        /// </summary>
        public string LeftAddModule { get; set; }
        /// <summary>
        /// 上移
        /// </summary>
        public string RightUp { get; set; }
        /// <summary>
        /// 下移
        /// </summary>
        public string RightDown { get; set; }
        /// <summary>
        /// 移除
        /// </summary>
        public string RightRemove { get; set; }
        /// <summary>
        /// 清空
        /// </summary>
        public string RightClear { get; set; }
        /// <summary>
        /// 保存
        /// </summary>
        public string Save { get; set; }
        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// 已设置通讯埠
        /// </summary>
        public string CurrentSettingPort { get; set; }
        /// <summary>
        /// 主站
        /// </summary>
        public string Master { get; set; }
        /// <summary>
        /// 从站
        /// </summary>
        public string Slave { get; set; }
        /// <summary>
        /// 自由口
        /// </summary>
        public string FreePort { get; set; }
        /// <summary>
        /// 功能码
        /// </summary>
        public string FuncCode { get; set; }
    }
    /// <summary>
    /// FormTagInfo UserControl contral
    /// </summary>
    class FormTagInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// This is the tag view title. FormAbout_Model also has a Title property, filled
        /// independently.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// This is the label for the module column or field.
        /// </summary>
        public string Module { get; set; }
        /// <summary>
        /// This is a name label. Being a plain string property, it hides nothing and is set like
        /// the others.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// This is the label for the module station.
        /// </summary>
        public string ModuleStation { get; set; }
        /// <summary>
        /// This is the label for the module name.
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// This is the label for the virtual module station, kept apart from ModuleStation.
        /// </summary>
        public string VirtualModuleStation { get; set; }
        /// <summary>
        /// This is the label for the virtual module name.
        /// </summary>
        public string VirtualModuleName { get; set; }
        /// <summary>
        /// The word and bit counts for input and output are four separate labels.
        /// </summary>
        public string InputWords { get; set; }
        /// <summary>
        /// This is the label for the output word count.
        /// </summary>
        public string OutputWords { get; set; }
        /// <summary>
        /// This is the label for the input bit count.
        /// </summary>
        public string InputBits { get; set; }
        /// <summary>
        /// This is the label for the output bit count.
        /// </summary>
        public string OutputBits { get; set; }
        /// <summary>
        /// This is the label for a value.
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// This is the label for the data length.
        /// </summary>
        public string DataLength { get; set; }
        /// <summary>
        /// This is the label for the action that saves to Excel.
        /// </summary>
        public string SaveToExcel { get; set; }
        /// <summary>
        /// This is the label for the action that saves tag info.
        /// </summary>
        public string SaveTagInfo { get; set; }
        /// <summary>
        /// The A, B and Z phase texts are three separate status labels.
        /// </summary>
        public string A_PhaseInputStatus { get; set; }
        /// <summary>
        /// This is the B phase input status label.
        /// </summary>
        public string B_PhaseInputStatus { get; set; }
        /// <summary>
        /// This is the Z phase input status label.
        /// </summary>
        public string Z_PhaseInputStatus { get; set; }
        /// <summary>
        /// This is the label for the digital input signal status.
        /// </summary>
        public string DigitalInputSignalStatus { get; set; }
        /// <summary>
        /// This is the counter overflow flag label. It pairs with the underflow label below.
        /// </summary>
        public string CounterOverflowFlag { get; set; }
        /// <summary>
        /// This is the counter underflow flag label.
        /// </summary>
        public string CounterUnderflowFlag { get; set; }
        /// <summary>
        /// This is the counter up flag label.
        /// </summary>
        public string CounterUpFlag { get; set; }
        /// <summary>
        /// This is the counter down flag label.
        /// </summary>
        public string CounterDownFlag { get; set; }
        /// <summary>
        /// DO0 to DO3 are per-channel labels, separate from DO0Control to DO3Control further down.
        /// </summary>
        public string DO0 { get; set; }
        /// <summary>
        /// This is the label for output channel 1.
        /// </summary>
        public string DO1 { get; set; }
        /// <summary>
        /// This is the label for output channel 2.
        /// </summary>
        public string DO2 { get; set; }
        /// <summary>
        /// This is the label for output channel 3.
        /// </summary>
        public string DO3 { get; set; }
        /// <summary>
        /// DI0 to DI3 are the per-channel input labels.
        /// </summary>
        public string DI0 { get; set; }
        /// <summary>
        /// This is the label for input channel 1.
        /// </summary>
        public string DI1 { get; set; }
        /// <summary>
        /// This is the label for input channel 2.
        /// </summary>
        public string DI2 { get; set; }
        /// <summary>
        /// This is the label for input channel 3.
        /// </summary>
        public string DI3 { get; set; }
        /// <summary>
        /// 数字输出状态
        /// </summary>
        public string DO_Status { get; set; }
        /// <summary>
        /// 数字输入状态
        /// </summary>
        public string DI_Status { get; set; }
        /// <summary>
        /// 计数器当前值
        /// </summary>
        public string CounterValue { get; set; }
        /// <summary>
        /// 捕获寄存器当前值
        /// </summary>
        public string CaptureValue { get; set; }
        /// <summary>
        /// 测量结果1
        /// </summary>
        public string Measurement1 { get; set; }
        /// <summary>
        /// 测量结果2
        /// </summary>
        public string Measurement2 { get; set; }
        /// <summary>
        /// 计数器复位
        /// </summary>
        public string CounterReset { get; set; }
        /// <summary>
        /// 累积清除
        /// </summary>
        public string FlowClear { get; set; }
        /// <summary>
        /// 位置清除
        /// </summary>
        public string PositionClear { get; set; }
        /// <summary>
        /// 数字输出控制
        /// </summary>
        public string DOControl { get; set; }
        /// <summary>
        /// 数字输出
        /// </summary>
        public string DO0Control { get; set; }
        /// <summary>
        /// This is the control text for output 1. The summary on DO0Control covers the set.
        /// </summary>
        public string DO1Control { get; set; }
        /// <summary>
        /// This is the control text for output 2.
        /// </summary>
        public string DO2Control { get; set; }
        /// <summary>
        /// This is the control text for output 3.
        /// </summary>
        public string DO3Control { get; set; }
        /// <summary>
        /// 默认脉冲数量
        /// </summary>
        public string DefaultPulseNumber { get; set; }
        /// <summary>
        /// 脉冲输出方向
        /// </summary>
        public string PulseOutputDirection { get; set; }
        /// <summary>
        /// 脉冲状态
        /// </summary>
        public string PulseStatus1 { get; set; }
        /// <summary>
        /// This is the second pulse status text, following PulseStatus1.
        /// </summary>
        public string PulseStatus2 { get; set; }
        /// <summary>
        /// 正在按照回零模式(尋原點)移动
        /// </summary>
        public string HomingModeRunning { get; set; }
        /// <summary>
        /// 正在依照位置模式移動
        /// </summary>
        public string PositionModeRunning { get; set; }
        /// <summary>
        /// 正在依照速度模式移動
        /// </summary>
        public string VelocityModeRunning { get; set; }
        /// <summary>
        /// 已尋回原點位置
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
        /// 煞車訊號
        /// </summary>
        public string BrakeSignal { get; set; }
        /// <summary>
        /// 錯誤碼
        /// </summary>
        public string ErrorCode { get; set; }
        /// <summary>
        /// ErrorCode1 to ErrorCode13 repeat the set in PLInfo_Model. They sit next to the
        /// unnumbered ErrorCode label above, and each is filled by its own name.
        /// </summary>
        public string ErrorCode1 { get; set; }
        /// <summary>
        /// This is the second error code text.
        /// </summary>
        public string ErrorCode2 { get; set; }
        /// <summary>
        /// This is the third error code text.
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
        /// This is the thirteenth error code text.
        /// </summary>
        public string ErrorCode13 { get; set; }
        /// <summary>
        /// 當前位置
        /// </summary>
        public string CurrentLocation { get; set; }
        /// <summary>
        /// 當前速度
        /// </summary>
        public string CurrentVelocity { get; set; }
        /// <summary>
        /// 運動方向
        /// </summary>
        public string RunningDirection { get; set; }
        /// <summary>
        /// 絕對/相對位置模式
        /// </summary>
        public string AbsoluteRelativePositionMode { get; set; }
        /// <summary>
        /// 位置/速度模式
        /// </summary>
        public string PositionVelocityMode { get; set; }
        /// <summary>
        /// 重置座標
        /// </summary>
        public string ResetCoordinates { get; set; }
        /// <summary>
        /// 開始
        /// </summary>
        public string Start { get; set; }
        /// <summary>
        /// 煞車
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
    /// Navbar UserControl contral
    /// </summary>
    class Navbar_Model : ILanguageSwitch_Model
    {
        #region GroupCommunication/CommInfo -- 通信
        /// <summary>
        /// This is the communication group caption. The mode texts below belong to it.
        /// </summary>
        public string CommGroup { get; set; }
        /// <summary>
        /// This is the communication mode label. Its two options follow.
        /// </summary>
        public string CommMode { get; set; }
        /// <summary>
        /// This is the automatic option of the communication mode.
        /// </summary>
        public string CommModeAuto { get; set; }
        /// <summary>
        /// This is the custom option of the communication mode.
        /// </summary>
        public string CommModeCustom { get; set; }
        /// <summary>
        /// 通信设置
        /// </summary>
        public string CommInfo { get; set; }
        /// <summary>
        /// 连接
        /// </summary>
        public string Connect { get; set; }
        /// <summary>
        /// 断开连接
        /// </summary>
        public string DisConnect { get; set; }
        #endregion
        #region GroupControl -- 控制区域
        /// <summary>
        /// This is the caption of the control group. The items that follow up to the end of the
        /// region belong to it.
        /// </summary>
        public string ControlGroup { get; set; }
        /// <summary>
        /// 模块启动
        /// </summary>
        public string SystemON { get; set; }
        /// <summary>
        /// 模块关闭
        /// </summary>
        public string SystemOFF { get; set; }
        /// <summary>
        /// 地址设置
        /// </summary>
        public string Addressing { get; set; }
        /// <summary>
        /// 扫描模块
        /// </summary>
        public string Search { get; set; }
        /// <summary>
        /// 单站调试
        /// </summary>
        public string UploadModule { get; set; }
        /// <summary>
        /// 同时调试
        /// </summary>
        public string UploadModuleAll { get; set; }
        /// <summary>
        /// 在线调试
        /// </summary>
        public string OnlineDebuger { get; set; }

        /// <summary>
        /// 固件版本侦测
        /// </summary>
        public string FirmwareDetect { get; set; }
        /// <summary>
        /// 固件版本升级
        /// </summary>
        public string FirmwareUpdate { get; set; }
        /// <summary>
        /// 导出EDS File
        /// </summary>
        public string ExportEDSFile { get; set; }
        /// <summary>
        /// 检视模块讯号
        /// </summary>
        public string TagInfo { get; set; }
        /// <summary>
        /// 子模块管理器
        /// </summary>
        public string SubModuleManager { get; set; }
        /// <summary>
        /// 监视画面
        /// </summary>
        public string Monitor { get; set; }
        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        public string FactoryReset { get; set; }
        /// <summary>
        /// 下载组态文件
        /// </summary>
        public string ConfigurationFileDownload { get; set; }
        /// <summary>
        /// 重置
        /// </summary>
        public string Reload { get; set; }
        #endregion
        #region GroupOffline -- 离线模式
        /// <summary>
        /// 新建项目
        /// </summary>
        public string NewProject { get; set; }
        /// <summary>
        /// 局域端打开
        /// </summary>
        public string OpenProject { get; set; }
        /// <summary>
        /// 保存
        /// </summary>
        public string SaveProject { get; set; }
        /// <summary>
        /// 另存为
        /// </summary>
        public string SaveAsProject { get; set; }
        /// <summary>
        /// 导入
        /// </summary>
        public string ImportProject { get; set; }
        /// <summary>
        /// 导出
        /// </summary>
        public string ExportProject { get; set; }
        /// <summary>
        /// 全部下载
        /// </summary>
        public string DownloadAll { get; set; }
        /// <summary>
        /// 全部上载
        /// </summary>
        public string UploadAll { get; set; }
        /// <summary>
        /// 单站导出
        /// </summary>
        public string DownloadSingle { get; set; }
        /// <summary>
        /// 单站导入
        /// </summary>
        public string UploadSingle { get; set; }
        /// <summary>
        /// 整个导入
        /// </summary>
        public string Import { get; set; }
        /// <summary>
        /// 整个导出
        /// </summary>
        public string Export { get; set; }
        /// <summary>
        /// 导出至一周io对照表excel
        /// </summary>
        public string AllImport { get; set; }
        /// <summary>
        /// 导出至一周寄存器（Modbus）对照表excel
        /// </summary>
        public string AllExport { get; set; }
        #endregion
    }
    /// <summary>
    /// PowerInfoArticle UserControl contral
    /// </summary>
    class PowerInfoArticle_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 总线名称
        /// </summary>
        public string PowerInfoBusName { get; set; }
        /// <summary>
        /// 电源信息
        /// </summary>
        public string PowerInfoTitle { get; set; }
        /// <summary>
        /// 项目
        /// </summary>
        public string PowerInfoItem { get; set; }
        /// <summary>
        /// 电流
        /// </summary>
        public string PowerInfoCurrent { get; set; }
        /// <summary>
        /// 电压
        /// </summary>
        public string PowerInfoVoltage { get; set; }
        /// <summary>
        /// 功率
        /// </summary>
        public string PowerInfoPower { get; set; }
        /// <summary>
        /// 电源模组数量
        /// </summary>
        public string PowerCount { get; set; }
        /// <summary>
        /// 系统(5V)状态
        /// </summary>
        public string SystemCurrentStatus { get; set; }
        /// <summary>
        /// 现场(24V)状态
        /// </summary>
        public string FieldCurrentStatus { get; set; }
        /// <summary>
        /// 不足
        /// </summary>
        public string InsufficientCurrent { get; set; }
        /// <summary>
        /// 自插槽
        /// </summary>
        public string slotStart { get; set; }
        /// <summary>
        /// 起，电流不足
        /// </summary>
        public string InsufficientCurrentStart { get; set; }
        /// <summary>
        /// 插槽
        /// </summary>
        public string slot { get; set; }
        /// <summary>
        /// 前供电不足
        /// </summary>
        public string InsufficientPowerSupply { get; set; }
        /// <summary>
        /// 系统(5V)可用电流
        /// </summary>
        public string SystemCurrentRemainingConsumption { get; set; }
        /// <summary>
        /// 现场(24V)可用电流
        /// </summary>
        public string FieldCurrentRemainingConsumption { get; set; }
        /// <summary>
        /// I/O模组数量
        /// </summary>
        public string ModuleCount { get; set; }
        /// <summary>
        /// 系统(5V)耗电流
        /// </summary>
        public string SystemCurrentConsumption { get; set; }
        /// <summary>
        /// 现场(24V)耗电流
        /// </summary>
        public string FieldCurrentConsumption { get; set; }
    }
    /// <summary>
    /// MessageInfo UserControl contral
    /// </summary>
    class ProjectMessage_Model : ILanguageSwitch_Model
    {

        /// <summary>
        /// 版权声明
        /// </summary>
        public string MessageInfo_1 { get; set; }
        /// <summary>
        /// 设定电脑与i-Designer模块建立连接是失败的。
        /// </summary>
        public string MessageInfo_2 { get; set; }
        /// <summary>
        /// 设定电脑与i-Designer模块建立连接是失败的。\r请检视接线是否正确（通讯模块转接线、i-Designer TXD/RXD/GND）：
        /// </summary>
        public string MessageInfo_3 { get; set; }
        /// <summary>
        /// 设定电脑与i-Designer模块建立连接是失败的。\r请检视IP地址是否正确（是否被占用）：\r
        /// </summary>
        public string MessageInfo_4 { get; set; }
        /// <summary>
        /// 与i-Designer模块连接是失败的。\r请检视i-Designer模块发生什么问题：\r
        /// </summary>
        public string MessageInfo_5 { get; set; }
        /// <summary>
        /// 组态文件尚未下载至模块，无法执行读取操作。
        /// </summary>
        public string MessageInfo_6 { get; set; }
        /// <summary>
        /// 组态文件尚未下载至模块，无法执行读取操作。\r请执行组态文件下载：
        /// </summary>
        public string MessageInfo_7 { get; set; }
        /// <summary>
        /// 無法在离线模式下执行操作。
        /// </summary>
        public string MessageInfo_8 { get; set; }
        /// <summary>
        /// 尚未与i-Designer模块建立连接。
        /// </summary>
        public string MessageInfo_9 { get; set; }
        /// <summary>
        /// 未发现任何扫描到的模块，请问目前i-Designer是否有挂载模块且电源供给稳定?
        /// </summary>
        public string MessageInfo_10 { get; set; }
        /// <summary>
        /// 组态文件尚未从模块上传至软件，请继续进行操作：
        /// </summary>
        public string MessageInfo_11 { get; set; }
        /// <summary>
        /// 是否移除和所有模块的连线间的互动关系？
        /// </summary>
        public string MessageInfo_12 { get; set; }
        /// <summary>
        /// 请问是否要储存目前的架构?
        /// </summary>
        public string MessageInfo_13 { get; set; }
        /// <summary>
        /// 请先将架构设定为不可修改状态。
        /// </summary>
        public string MessageInfo_14 { get; set; }
        /// <summary>
        /// "无法连接i-Designer模块。"
        /// </summary>
        public string MessageInfo_15 { get; set; }
        /// <summary>
        /// 请输入两个字母的站点ID报头：
        /// </summary>
        public string MessageInfo_16 { get; set; }
        /// <summary>
        /// 请确认两个字母的站点ID报头正确。
        /// </summary>
        public string MessageInfo_17 { get; set; }
        /// <summary>
        /// 扫描模组时发生连接问题：
        /// </summary>
        public string MessageInfo_18 { get; set; }
        /// <summary>
        /// 尚未设定好模块架构，
        /// </summary>
        public string MessageInfo_19 { get; set; }
        /// <summary>
        /// 无已连网的模块，请挂载状态为已连网状态。
        /// </summary>
        public string MessageInfo_20 { get; set; }
        /// <summary>
        /// 请确认模块是否有存在耦合器。
        /// </summary>
        public string MessageInfo_21 { get; set; }
        /// <summary>
        /// 请确实连接模块与电脑，并且打开服务器。
        /// </summary>
        public string MessageInfo_22 { get; set; }
        /// <summary>
        /// 已换工作簿，是否要继续？\r换成工作簿后即可查看模块传送上来的资料。"
        /// </summary>
        public string MessageInfo_23 { get; set; }
        /// <summary>
        /// 远端将停止运作并接续设定Orange模式，是否要继续？
        /// </summary>
        public string MessageInfo_24 { get; set; }
        /// <summary>
        /// 远端将进行重置动作，是否要继续？
        /// </summary>
        public string MessageInfo_25 { get; set; }
        /// <summary>
        /// 远端将重新设定成起始状态，是否要继续？
        /// </summary>
        public string MessageInfo_26 { get; set; }
        /// <summary>
        /// 远端将进行重置动作，是否要继续？
        /// </summary>
        public string MessageInfo_27 { get; set; }
        /// <summary>
        /// Cannot create worksheets with duplicate names.
        /// </summary>
        public string MessageInfo_28 { get; set; }
        /// <summary>
        /// Remote module will enter sleep mode and later reboot.
        /// </summary>
        public string MessageInfo_29 { get; set; }
        /// <summary>
        /// 無法连上i-Designer模块。
        /// </summary>
        public string MessageInfo_30 { get; set; }
        /// <summary>
        /// 傳送資料時，遇到不可預期錯誤，請重新設定。
        /// </summary>
        public string MessageInfo_31 { get; set; }
        /// <summary>
        /// "当机命令写入未知错误，请重试。"
        /// </summary>
        public string MessageInfo_32 { get; set; }
        /// <summary>
        /// 与i-Designer模块连接失败。\r模块的IP地址可能错误，请检视模块显示是否正确。
        /// </summary>
        public string MessageInfo_33 { get; set; }
        /// <summary>
        /// 模块遗失。\r请先按下搜寻模块，才能使用此功能。
        /// </summary>
        public string MessageInfo_34 { get; set; }
        /// <summary>
        /// 清除所有模组，即清空所有模块的连线。
        /// </summary>
        public string MessageInfo_35 { get; set; }
        /// <summary>
        /// 当机命令写入未知错误，请重试。
        /// </summary>
        public string MessageInfo_36 { get; set; }
    }
    /// <summary>
    /// About UserControl contral
    /// </summary>
    class FormAbout_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// This is the About window title. It is filled separately from FormTagInfo_Model.Title.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// This is the title content text.
        /// </summary>
        public string TitleContent { get; set; }
        /// <summary>
        /// This is the text beside the version.
        /// </summary>
        public string VersionContent { get; set; }
        /// <summary>
        /// This is the text beside the date.
        /// </summary>
        public string DateContent { get; set; }
        public string CopyrightContent { get; set; }
    }
    /// <summary>
    /// 自动对频扫描 FormCommInfo UserContral contral
    /// </summary>
    class FormCommInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 对频扫描
        /// </summary>
        public string FormText { get; set; }
        #region 共用
        /// <summary>
        /// 耦合模块
        /// </summary>
        public string Title_CouplerModule { get; set; }
        /// <summary>
        /// Nemo模块
        /// </summary>
        public string Title_NemoModule { get; set; }
        /// <summary>
        /// ModbusRTU
        ///  下拉列表选择 -- 串行埠
        /// </summary>
        public string Gp_Select_ModbusRTU { get; set; }
        /// <summary>
        /// ModbusRTU
        ///  下拉列表选择 -- 串行埠
        /// </summary>
        public string Txt_ModbusRTU_ComPort { get; set; }
        /// <summary>
        /// ModbusTCP-Client/SimpleSlave/NemoSlave
        ///  下拉列表选择 -- 网络
        /// </summary>
        public string Gp_Select_TcpClient { get; set; }
        
        /// <summary>
        /// ModbusTCP-Client/SimpleSlave/NemoSlave
        ///  下拉列表选择 -- 网络
        /// TCP-Client IP地址
        /// </summary>
        public string Txt_TCPClient_IPaddress { get; set; }
        /// <summary>
        /// ModbusTCP-Client/SimpleSlave/NemoSlave
        ///  下拉列表选择 -- 网络
        /// TCP-Client 网域
        /// </summary>
        public string Txt_TCPClient_Domain { get; set; }
        /// <summary>
        /// EtherCAT
        ///  边框 -- 传输接口
        /// </summary>
        public string Gp_Select_EtherCAT { get; set; }
        /// <summary>
        /// EtherCAT
        ///  边框 -- 传输接口
        /// EtherCAT 适配器选择
        /// </summary>
        public string Cbx_EtherCAT_Adapter { get; set; }
        /// <summary>
        /// 按钮 -- 搜寻
        /// </summary>
        public string Btn_SearchIPaddress { get; set; }
        /// <summary>
        /// 按钮 -- 搜寻
        /// </summary>
        public string Btn_StopSearchIPaddress { get; set; }
        /// <summary>
        /// 按钮 -- 设定收藏
        /// </summary>
        public string Btn_SaveSettings { get; set; }
        /// <summary>
        /// 连线模式
        /// </summary>
        public string Cbx_CommMode { get; set; }
        #endregion

        #region 耦合器网关模块
        /// <summary>
        /// 通讯模块
        /// </summary>
        public string Title_CommunicationModule { get; set; }
        /// <summary>
        /// Communication IP地址
        /// </summary>
        public string Txt_Communication_IPaddress { get; set; }
        /// <summary>
        /// Communication网域
        /// </summary>
        public string Txt_Communication_Domain { get; set; }
        #endregion

        #region Nemo模块
        /// <summary>
        /// IP地址搜寻模式
        /// </summary>
        public string Gp_IPSearchMode { get; set; }
        /// <summary>
        /// 单独
        /// </summary>
        public string Radio_Independent { get; set; }
        /// <summary>
        /// 全局
        /// </summary>
        public string Radio_Global { get; set; }
        /// <summary>
        /// 控制器模块
        /// </summary>
        public string Title_ControllerModule { get; set; }
        /// <summary>
        /// 串行埠
        /// </summary>
        public string Txt_Controller_ComPort { get; set; }

        /// <summary>
        /// SimpleSlave
        /// </summary>
        public string Title_SimpleSlave { get; set; }
        /// <summary>
        /// 串行埠
        /// </summary>
        public string Txt_SimpleSlave_ComPort { get; set; }

        /// <summary>
        /// 總線埠
        /// </summary>
        public string Title_BusSlave { get; set; }
        /// <summary>
        /// 串行埠
        /// </summary>
        public string Cbx_BusSlave_ComPort { get; set; }
        /// <summary>
        /// 波特率
        /// </summary>
        public string Cbx_BusSlave_BaudRate { get; set; }
        /// <summary>
        /// 校验
        /// </summary>
        public string Cbx_BusSlave_Parity { get; set; }
        /// <summary>
        /// 数据位
        /// </summary>
        public string Cbx_BusSlave_DataBits { get; set; }
        /// <summary>
        /// 停止位
        /// </summary>
        public string Cbx_BusSlave_StopBits { get; set; }
        #endregion
        /// <summary>
        /// 按钮 -- 连接
        /// </summary>
        public string Btn_Connect { get; set; }
    }

    /// <summary>
    /// LocalLog UserControl contral
    /// </summary>
    class LocalLog_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 1. 独立模块IP起始地址设定完成
        /// </summary>
        public string PrintLogInfo_1 { get; set; }
        /// <summary>
        /// 2. 独立模块IP起始地址设定失败
        /// </summary>
        public string PrintLogInfo_2 { get; set; }
        /// <summary>
        /// 3. 全局模块IP起始地址设定完成
        /// </summary>
        public string PrintLogInfo_3 { get; set; }
        /// <summary>
        /// 4. 全局模块IP起始地址设定失败
        /// </summary>
        public string PrintLogInfo_4 { get; set; }
        /// <summary>
        /// 5. 模块IP自动前缀设定完成
        /// </summary>
        public string PrintLogInfo_5 { get; set; }
        /// <summary>
        /// 6. 模块IP自动前缀设定失败
        /// </summary>
        public string PrintLogInfo_6 { get; set; }
        /// <summary>
        /// 7. 模块两个字母ID报头设定完成
        /// </summary>
        public string PrintLogInfo_7 { get; set; }
        /// <summary>
        /// 8. 模块两个字母ID报头设定失败
        /// </summary>
        public string PrintLogInfo_8 { get; set; }
        /// <summary>
        /// 9. 软件两个字母ID报头设定完成
        /// </summary>
        public string PrintLogInfo_9 { get; set; }
        /// <summary>
        /// 10. 软件两个字母ID报头设定失败
        /// </summary>
        public string PrintLogInfo_10 { get; set; }
        /// <summary>
        /// 11. 模块两个字母ID报头清除完成，请重新挂载模块。
        /// </summary>
        public string PrintLogInfo_11 { get; set; }
        /// <summary>
        /// 12. 模块ModbusID设定完成
        /// </summary>
        public string PrintLogInfo_12 { get; set; }
        /// <summary>
        /// 13. 模块ModbusID设定失败
        /// </summary>
        public string PrintLogInfo_13 { get; set; }
        /// <summary>
        /// 14. 已扫描到{0}个i-Designer模块。
        /// </summary>
        public string PrintLogInfo_14 { get; set; }
        /// <summary>
        /// 15. i-Designer架构设定已开启。
        /// </summary>
        public string PrintLogInfo_15 { get; set; }
        /// <summary>
        /// 16. i-Designer架构设定已完成！
        /// </summary>
        public string PrintLogInfo_16 { get; set; }
        /// <summary>
        /// 17. 模块显示更新完成。
        /// </summary>
        public string PrintLogInfo_17 { get; set; }
        /// <summary>
        /// 18. 上传组态文件成功。
        /// </summary>
        public string PrintLogInfo_18 { get; set; }
        /// <summary>
        /// 19. 非i-Designer模块,Product Name获取为空。
        /// </summary>
        public string PrintLogInfo_19 { get; set; }
        /// <summary>
        /// 20. 连线没有站点ID? 请先设定好站点ID。
        /// </summary>
        public string PrintLogInfo_20 { get; set; }
        /// <summary>
        /// 21. 模块单独调试开启.
        /// </summary>
        public string PrintLogInfo_21 { get; set; }
        /// <summary>
        /// 22. 模块所有调试开启.
        /// </summary>
        public string PrintLogInfo_22 { get; set; }
        /// <summary>
        /// 23. 已读取每个模貝的输入／输出字节数
        /// </summary>
        public string PrintLogInfo_23 { get; set; }
        /// <summary>
        /// 24. 尚未读取每个模块的输入／输出字节数。
        /// </summary>
        public string PrintLogInfo_24 { get; set; }
        /// <summary>
        /// 25. 耦合器可使用RX频宽不足。
        /// </summary>
        public string PrintLogInfo_25 { get; set; }
        /// <summary>
        /// 26. 耦合器可使用TX频宽不足。
        /// </summary>
        public string PrintLogInfo_26 { get; set; }
        /// <summary>
        /// 27. 非i-Designer模块也不是耦合器！
        /// </summary>
        public string PrintLogInfo_27 { get; set; }
        /// <summary>
        /// 28. 获取模块电源列表讯息!
        /// </summary>
        public string PrintLogInfo_28 { get; set; }
        /// <summary>
        /// 29. 影像档已存在，已自动读取!
        /// </summary>
        public string PrintLogInfo_29 { get; set; }
        /// <summary>
        /// 30. 影像档已存在，已自动读取!
        /// </summary>
        public string PrintLogInfo_30 { get; set; }
        /// <summary>
        /// 31. 读取模块REV资讯...
        /// </summary>
        public string PrintLogInfo_31 { get; set; }
        /// <summary>
        /// 32. 取得模块REV资讯...
        /// </summary>
        public string PrintLogInfo_32 { get; set; }
        /// <summary>
        /// 33. 开启远端动作.
        /// </summary>
        public string PrintLogInfo_33 { get; set; }
        /// <summary>
        /// 34. 远端动作过程無法被中断.
        /// </summary>
        public string PrintLogInfo_34 { get; set; }
        /// <summary>
        /// 35. 网页传送完毕!
        /// </summary>
        public string PrintLogInfo_35 { get; set; }
        /// <summary>
        /// 36. 请勿碰触本公司搜寻模块功能!
        /// </summary>
        public string PrintLogInfo_36 { get; set; }
        /// <summary>
        /// 37. 尝试开启自动对频扫描
        /// </summary>
        public string PrintLogInfo_37 { get; set; }
        /// <summary>
        /// 38. 尝试开启模块单独调试。
        /// </summary>
        public string PrintLogInfo_38 { get; set; }
        /// <summary>
        /// 39. 已尝试将模块停止单独调试。
        /// </summary>
        public string PrintLogInfo_39 { get; set; }
        /// <summary>
        /// 40. 模块通讯尝试开启
        /// </summary>
        public string PrintLogInfo_40 { get; set; }
        /// <summary>
        /// 41. 模块通讯尝试关闭
        /// </summary>
        public string PrintLogInfo_41 { get; set; }
        /// <summary>
        /// 42. 未处理的异常 {0}
        /// </summary>
        public string PrintLogInfo_42 { get; set; }
        /// <summary>
        /// 43. 新版工具软件有推出，请去官方网址下载最新版
        /// </summary>
        public string PrintLogInfo_43 { get; set; }
        /// <summary>
        /// 44. 本工具软件为内部测试软件，功能亦不完整，请勿转播，下载
        /// </summary>
        public string PrintLogInfo_44 { get; set; }
        /// <summary>
        /// 45. 请联系本公司了解相关注意事项。
        /// </summary>
        public string PrintLogInfo_45 { get; set; }
    }
    /// <summary>
    /// 輸出通道耗電流設定 FmChannelCurrentManager contral
    /// </summary>
    class FormChannelCurrentManager_Model : ILanguageSwitch_Model
    {
        public string FormText { get; set; }
        /// <summary>
        /// 插槽
        /// </summary>
        public string ModbusStation { get; set; }
        public string ModuleName { get; set; }
        public string FieldCurrent { get; set; }
        public string Current { get; set; }
        public string Apply { get; set; }
    }
    /// <summary>
    /// 電源設定 FmPowerCurrentManager contral
    /// </summary>
    class FormPowerCurrentManager_Model : ILanguageSwitch_Model
    {
        public string FormText { get; set; }
        public string Label1 { get; set; }
        public string Current { get; set; }
        public string Apply { get; set; }
    }
    #endregion
}
