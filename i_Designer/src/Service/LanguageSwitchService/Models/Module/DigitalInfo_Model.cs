/*
 * Defines the digital module page captions: DI filter enable and hold time, and the DI filter stay
 * time group with its two mode choices. It also covers the DO stay mode group with three choices,
 * the DO stay time and OCP settings groups, the PleaseReSet prompt, and the DO OCP enable and time
 * fields.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.Module
{
    internal class DigitalInfo_Model : ILanguageSwitch_Model
    {
        public string FilterEnable{get;set;}
        /// <summary>
        /// DI保持時間
        /// </summary>
        public string FilterTime { get; set; }
        public string GroupDI_FilterStayTime {get;set;}
        public string FilterStayTimeMode {get;set;}
        public string Selection_FilterStayTimeMode1 {get;set;}
        public string Selection_FilterStayTimeMode2 {get;set;}
        public string GroupDO_StayMode {get;set;}
        public string Selection_DOStayMode1 {get;set;}
        public string Selection_DOStayMode2 {get;set;}
        public string Selection_DOStayMode3 {get;set;}
        public string GroupDO_StayTime {get;set;}
        public string GroupOCPSettings {get;set;}
        public string PleaseReSet {get;set;}
        public string DO_OCPEnable {get;set;}
        public string DO_OCPTime {get;set;}
    }
}
