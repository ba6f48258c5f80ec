/*
 * Maps a chosen display language to a new splash-screen text model holding the title line and the
 * loading caption, so the splash screen can be relabelled in Traditional Chinese, Simplified
 * Chinese or English.
 */
namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    internal class LocalSplashScreen_Info :ILanguageSwitch_Info
    {
        public Models.ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            switch (language)
            {
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    return new Models.General.LocalSplashScreen_Model
                    {
                        Title = "設計成就數位轉型的里程碑",
                        Loading = "加載中",
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    return new Models.General.LocalSplashScreen_Model
                    {
                        Title = "设计成就数位转型的里程碑",
                        Loading = "加载中",
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    return new Models.General.LocalSplashScreen_Model
                    {
                        Title = "Design Milestone for Digital Transformation",
                        Loading = "Loading",
                    };
                // Any other enum value yields null rather than a fallback language, so a caller
                // that reads Title or Loading must check for null first.
                default: return null;
            }
        }
    }
}
