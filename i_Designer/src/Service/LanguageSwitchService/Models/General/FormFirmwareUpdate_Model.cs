/*
 * Holds the translatable texts of the firmware update form, one settable string per caption or
 * status text, each null until assigned; the class is internal and implements
 * ILanguageSwitch_Model.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.General

{
    internal class FormFirmwareUpdate_Model : ILanguageSwitch_Model
    {
        public string FormText { get; set; }
        public string ModbusStation { get; set; }
        public string ModbusName { get; set; }  
        public string CurrentFirmwareVer { get; set; }
        public string NewestFirmwareVer { get; set; }
        public string Update { get; set; }
        public string StopUpdate { get; set; }
        /// <summary>
        /// These two names are spelled FirmwreUpdate..., and any code that reads them must use that
        /// exact spelling.
        /// </summary>
        public string FirmwreUpdateCancel { get; set; }    
        public string FirmwreUpdate50upCancel { get; set; }
        public string SystemReset { get; set; }
        public string Waiting { get; set; }
        public string Reloading { get; set; }
        public string UpdateFileDownload { get; set; }


    }
}
