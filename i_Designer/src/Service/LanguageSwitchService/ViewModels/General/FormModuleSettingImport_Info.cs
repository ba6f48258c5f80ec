/*
 * Builds the text set for the module parameter import dialog in the selected language. It covers
 * the window title, the section labels for the original and the imported module settings, the
 * station, module and virtual station captions, the combo box placeholder and the confirm button.
 * DoLanguage returns a new model on each call, and null for any language other than the three
 * handled.
 */
namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    internal class FormModuleSettingImport_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Callers get the base model type back and must cast to FormModuleSettingImport_Model to
        /// read FormText, cbxSelect or btnConfirm.
        /// </summary>
        public Models.ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            switch (language)
            {
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    // Each language case fills the same ten properties. A property added to the
                    // model has to be set in all three cases, or it keeps whatever default the
                    // model gives it in the language that skips it.
                    return new Models.General.FormModuleSettingImport_Model
                    {
                        FormText = "模組參數匯入",
                        SelectModule = "選擇模組",
                        SelectOriginalModule = "原始模組參數設定",
                        SelectUpdateModule = "匯入模組參數設定",
                        ModbusStation = "站號",
                        ModbusName = "模組",
                        VirtualModbusStation = "虛擬模組站號",
                        cbxSelect = "--請選擇--",
                        btnConfirm = "確定",
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    return new Models.General.FormModuleSettingImport_Model
                    {
                        FormText = "模块参数导入",
                        SelectModule = "选择模块",
                        SelectOriginalModule = "原始模块参数设置",
                        SelectUpdateModule = "导入模块参数设置",
                        ModbusStation = "站号",
                        ModbusName = "模组",
                        VirtualModbusStation = "虚拟模组站号",
                        cbxSelect = "--请选择--",
                        btnConfirm = "确定",
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    return new Models.General.FormModuleSettingImport_Model
                    {
                        FormText = "Module Parameter Import",
                        SelectModule = "Select Module",
                        SelectOriginalModule = "Original Module Parameter Settings",
                        SelectUpdateModule = "Import Module Parameter Settings",
                        ModbusStation = "Station",
                        ModbusName = "Module",
                        VirtualModbusStation = "VirtualStation",
                        cbxSelect = "--Select--",
                        btnConfirm = "Confirm",
                    };
                default: return null;
            }
        }
    }
}
