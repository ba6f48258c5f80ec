/*
 * Defines the coupler page captions: module slot and name, system stay time, recover enable and
 * EDS mode, the network group with IP address, mask, gateway and MAC, the dynamic and static EDS
 * choices, and the vendor, product code, revision, alias and configuration identifiers.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.Module
{
    /// <summary>
    /// By summary it holds the same captions as the Nemo series digital article model, except that
    /// it names the hold time and recover captions SystemStayTime and RecoverEnable and has no
    /// register data heading. Text set on one of these models does not reach the other, since they
    /// are separate types.
    /// </summary>
    internal class CouplerInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 模組插槽
        /// </summary>
        public string ModuleSlot { get; set; }
        /// <summary>
        /// 模組名稱
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// 系統保持時間
        /// </summary>
        public string SystemStayTime { get; set; }
        /// <summary>
        /// 復歸致能
        /// </summary>
        public string RecoverEnable { get; set; }
        /// <summary>
        /// EDS模式
        /// </summary>
        public string EDSMode { get; set; }
        /// <summary>
        /// 網路設定
        /// </summary>
        public string GroupInternetSettings { get; set; }
        /// <summary>
        /// IP位址
        /// </summary>
        public string IPAddress { get; set; }
        /// <summary>
        /// Mask
        /// </summary>
        public string Mask { get; set; }
        /// <summary>
        /// 閘道
        /// </summary>
        public string Gateway { get; set; }
        /// <summary>
        /// MAC位址
        /// </summary>
        public string MAC { get; set; }
        /// <summary>
        /// 動態
        /// </summary>
        public string EDSDynamic { get; set; }
        /// <summary>
        /// 靜態
        /// </summary>
        public string EDSStatic { get; set; }
        /// <summary>
        /// 製造商標識码
        /// </summary>
        public string VendorID { get; set; }
        /// <summary>
        /// 產品代碼
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 產品修訂
        /// </summary>
        public string Revision { get; set; }
        /// <summary>
        /// 設備識別码
        /// </summary>
        public string AliasAddress { get; set; }
        /// <summary>
        /// 配置識別码
        /// </summary>
        public string ConfigureAddress { get; set; }
    }
}
