using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;

namespace i_Designer.Service.LanguageSwitchService.ViewModels
{
    /// <summary>
    /// 語系切換 Interface
    /// </summary>
    public interface ILanguageSwitch_Info
    {
        /// <summary>
        /// 語系切換
        /// </summary>
        /// <param name="language">語系列舉</param>
        /// <returns>語系切換 Model</returns>
        ILanguageSwitch_Model DoLanguage(Language_ENUM language);
    }
}
