/*
 * Holds the translatable texts of the module setting import form, each a settable string that
 * stays null until assigned; the class is internal and implements ILanguageSwitch_Model.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.General
{
    internal class FormModuleSettingImport_Model: ILanguageSwitch_Model
    {
        public string FormText { get; set; }
        public string SelectModule { get; set; }
        public string SelectOriginalModule { get; set; }
        public string SelectUpdateModule { get; set; }
        public string ModbusStation { get; set; }
        public string VirtualModbusStation { get; set; }
        public string ModbusName { get; set; }
        public string cbxSelect { get; set; }
        public string btnConfirm { get; set; }

    }
}
