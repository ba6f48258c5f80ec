/*
 * Holds the splash screen's translatable title and loading texts as settable strings that stay
 * null until assigned.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.General
{
    internal class LocalSplashScreen_Model : ILanguageSwitch_Model
    {

        public string Title { get; set; }
        public string Loading { get; set; }
        
    }
}
