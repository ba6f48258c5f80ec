/*
 * Provides the four headings used to show power information: bus name, total current, voltage and
 * total power. DoLanguage selects the strings for the requested language and returns them in a new
 * PowerInfoArticle_Model typed as ILanguageSwitch_Model.
 */
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    partial class PowerInfoArticle_Info : ILanguageSwitch_Info
    {
        #region 實作語言切換類別
        public Models.ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            switch (language)
            {
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    return new PowerInfoArticle_Model()
                    {
                        PowerInfoBusName = "線板",
                        PowerInfoCurrent = "總電流",
                        PowerInfoVoltage = "電壓",
                        PowerInfoPower = "總功率",
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    return new PowerInfoArticle_Model()
                    {
                        PowerInfoBusName = "线板",
                        PowerInfoCurrent = "总电流",
                        PowerInfoVoltage = "电压",
                        PowerInfoPower = "总功率",
                    };
                // The English headings leave out the word "total" that the Chinese current and
                // power headings contain, so the two languages do not match word for word.
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    return new PowerInfoArticle_Model()
                    {
                        PowerInfoBusName = "Bus Name",
                        PowerInfoCurrent = "Current",
                        PowerInfoVoltage = "Voltage",
                        PowerInfoPower = "Power",
                    };
                // Languages outside these three cases return null.
                default:
                    return null;
            }
        }
        #endregion
    }
}
