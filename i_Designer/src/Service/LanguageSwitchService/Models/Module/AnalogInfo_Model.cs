/*
 * Defines the analog module page captions: the AI inhibit frequency setting and its no-inhibition
 * choice, the channel settings heading, the two analog input mode labels, and the offset, upper
 * limit and lower limit fields. It adds these strings to the shared base captions.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.Module
{
    internal class AnalogInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// AI_抑制頻率
        /// </summary>
        public string AI_InhibitFrequency {get;set;}
        /// <summary>
        /// 請勿設定任何抑制頻率
        /// </summary>
        public string Selection_NoInhibition {get;set;}
        /// <summary>
        /// 通道設定
        /// </summary>
        public string GroupChannelSettings {get;set;}
        /// <summary>
        /// 類比輸入
        /// </summary>
        public string AnalogCurrentMode {get;set;}
        /// <summary>
        /// 類比輸入 - 電壓
        /// </summary>
        public string AnalogVoltageMode {get;set;}
        /// <summary>
        /// 偏移量
        /// </summary>
        public string Offset {get;set;}
        /// <summary>
        /// 上限
        /// </summary>
        public string UpperLimit { get; set; }
        /// <summary>
        /// 下限
        /// </summary>
        public string LowerLimit { get; set; }
    }
}
