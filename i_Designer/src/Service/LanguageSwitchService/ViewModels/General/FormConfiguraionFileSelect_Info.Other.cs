/*
 * Returns the caption, the firmware-version selector label and the download button text for the
 * configuration file download form, chosen by language. Each call to DoLanguage builds a new
 * FormConfiguraionFileSelect_Model and passes it back as an ILanguageSwitch_Model.
 */
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    partial class FormConfiguraionFileSelect_Info : ILanguageSwitch_Info
    {
        #region 實作語言切換類別
        public Models.ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            // Each of the three supported languages sets all three properties. Any other value
            // falls through to default and returns null, so callers need a null check.
            switch (language)
            {
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    return new FormConfiguraionFileSelect_Model()
                        {
                            FormText = "組態檔下載",
                            Cbx_SelectVersion = "韌體版本選擇",
                            Btn_Download="下載"
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    return new FormConfiguraionFileSelect_Model()
                    {
                        FormText = "配置文件下载",
                        Cbx_SelectVersion = "固件版本选择",
                        Btn_Download = "下载"
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    return new FormConfiguraionFileSelect_Model()
                    {
                        FormText = "Configuration File Download",
                        Cbx_SelectVersion = "Firmware Version Selection",
                        Btn_Download = "Download"
                    };
                default:
                    return null;
            }
        }
        #endregion
    }
}
