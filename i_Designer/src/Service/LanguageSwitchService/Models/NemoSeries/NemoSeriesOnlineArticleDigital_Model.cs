/*
 * Defines the caption set for the digital article page of the Nemo series online settings. It
 * covers module slot and name, system hold time, recover enable and EDS mode, and the network
 * group with IP address, mask, gateway and MAC. It also covers the dynamic and static EDS choices
 * and the register data group with vendor, product, revision, alias and configuration identifiers.
 * It adds only string properties to the base model, which still supplies shared labels such as the
 * basic settings group.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.NemoSeries
{
    /// <summary>
    /// Only this assembly can build or read it. Its fields mirror those of the coupler model, with
    /// TimeLock and Recover in place of the coupler's SystemStayTime and RecoverEnable, whose
    /// summaries match.
    /// </summary>
    internal class NemoSeriesOnlineArticleDigital_Model : ILanguageSwitch_Model
    {
        #region Page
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
        public string TimeLock { get; set; }
        /// <summary>
        /// 復歸致能
        /// </summary>
        public string Recover { get; set; }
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
        /// 暫存器資料
        /// </summary>
        public string GroupRegisterData { get; set; }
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
        #endregion
    }
}
