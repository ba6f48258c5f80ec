/*
 * Declares the shared base type of every caption model. Each page model derives from it and the
 * DoLanguage methods return this type, so one return slot can carry any page's texts. It holds
 * captions common to module pages: the basic settings and module information groups, slave channel
 * and data mode options, the letter-sequence order choices, the on and off words, and the station,
 * firmware, hardware and serial number labels. It also holds the system and polling status lines.
 * Every member is a plain settable string with no logic.
 */
namespace i_Designer.Service.LanguageSwitchService.Models
{
    /// <summary>
    /// Being a class, it passes these properties to every derived model, and a caller holding only
    /// the base type can read them without a cast.
    /// </summary>
    public class ILanguageSwitch_Model
    {
        /// <summary>
        /// 基本設定
        /// </summary>
        public string GroupBasicSettings { get; set; }
        /// <summary>
        /// 從站參數啟用通道數
        /// </summary>
        public string SlaveChannelEnable { get; set; }
        /// <summary>
        /// 16位元
        /// </summary>
        public string SlaveDataMode_16Bits { get; set; }
        /// <summary>
        /// 32位元
        /// </summary>
        public string SlaveDataMode_32Bits { get; set; }
        /// <summary>
        /// B->A
        /// </summary>
        public string BA { get; set; }
        /// <summary>
        /// A->B
        /// </summary>
        public string AB { get; set; }
        /// <summary>
        /// D->C->B->A
        /// </summary>
        public string DCBA { get; set; }
        /// <summary>
        /// A->B->C->D
        /// </summary>
        public string ABCD { get; set; }
        /// <summary>
        /// C->D->A->B
        /// </summary>
        public string CDAB { get; set; }
        /// <summary>
        /// B->A->D->C
        /// </summary>
        public string BADC { get; set; }
        /// <summary>
        /// 從站值顯示模式
        /// </summary>
        public string SlaveDataShowMode { get; set; }
        /// <summary>
        /// 從站濾波等級
        /// </summary>
        public string SlaveFilterLevel { get; set; }
        /// <summary>
        /// 站號
        /// </summary>
        public string ModbusID { get; set; }
        /// <summary>
        /// 命令不支援
        /// </summary>
        public string ResponseError { get; set; }
        /// <summary>
        /// 開
        /// </summary>
        public string ON { get; set; }
        /// <summary>
        /// 關
        /// </summary>
        public string OFF { get; set; }
        /// <summary>
        /// LimitChannel and Channel carry the channel column words, and the online debugging texts
        /// assign properties with these names too.
        /// </summary>
        public string LimitChannel { get; set; }
        public string Channel { get; set; }
        /// <summary>
        /// 模組資訊
        /// </summary>
        public string GroupModuleInfo { get; set; }
        /// <summary>
        /// 韌體版本
        /// </summary>
        public string FirmwareVersion { get; set; }
        /// <summary>
        /// 硬體版本
        /// </summary>
        public string HardwareVersion { get; set; }
        /// <summary>
        /// 序號
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// 模組參數 
        /// </summary>
        public string GroupDataModeSettings {get;set;}
        /// <summary>
        /// 系統資訊
        /// </summary>
        public string GroupSystemInfo { get; set; }
        /// <summary>
        /// 系統狀態
        /// </summary>
        public string SystemStatus { get; set; }
        /// <summary>
        /// Ten numbered captions sit under SystemStatus. They are separate properties, not a list,
        /// so a longer status set needs new properties and matching assignments in every language.
        /// </summary>
        public string FSMStatus1 { get; set; }
        public string FSMStatus2 { get; set; }
        public string FSMStatus3 { get; set; }
        public string FSMStatus4 { get; set; }
        public string FSMStatus5 { get; set; }
        public string FSMStatus6 { get; set; }
        public string FSMStatus7 { get; set; }
        public string FSMStatus8 { get; set; }
        public string FSMStatus9 { get; set; }
        public string FSMStatus10 { get; set; }
        /// <summary>
        /// 輪詢狀態狀態
        /// </summary>
        public string PollingStatus { get; set; }
        /// <summary>
        /// PollingStatus1 to PollingStatus9 follow the same numbered pattern under the
        /// PollingStatus heading.
        /// </summary>
        public string PollingStatus1 { get; set; }
        public string PollingStatus2 { get; set; }
        public string PollingStatus3 { get; set; }
        public string PollingStatus4 { get; set; }
        public string PollingStatus5 { get; set; }
        public string PollingStatus6 { get; set; }
        public string PollingStatus7 { get; set; }
        public string PollingStatus8 { get; set; }
        public string PollingStatus9 { get; set; }
    }
}
