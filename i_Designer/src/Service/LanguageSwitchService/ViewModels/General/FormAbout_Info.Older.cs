using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    /// <summary>
    /// FormAbout_Info 類別，實作ILanguageSwitch_Info介面
    /// </summary>
    partial class FormAbout_Info : ILanguageSwitch_Info
    {
        #region 實作語言切換類別
        /// <summary>
        /// 實作DoLanguage，執行語言切換之結果
        /// </summary>
        /// <param name="language">ENUM裡的語言類別</param>
        /// <returns>回傳語言切換之結果</returns>
        public Models.ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            // Only zh_TW, zh_CN and en_US have text. The version and date strings are repeated in
            // every branch, so changing a release means editing all three.
            switch (language)
            {
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    return new FormAbout_Model()
                    {
                        Title = "關於i-Designer",
                        TitleContent = "關於i-Designer",
                        VersionContent = "版本 : v2.4.04.r",
                        DateContent = "發行時間 : 2026-04-24",
                        CopyrightContent = "著作權所有，保留一切權利。"
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    return new FormAbout_Model()
                    {
                        Title = "关于i-Designer",
                        TitleContent = "关于i-Designer",
                        VersionContent = "版本 : v2.4.04.r",
                        DateContent = "发行时间 : 2026-04-24",
                        CopyrightContent = "着作权所有，保留一切权利。"
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    return new FormAbout_Model()
                    {
                        Title = "About i-Designer",
                        TitleContent = "About i-Designer",
                        VersionContent = "Software Version : v2.4.04.r",
                        DateContent = "Date : 2026-04-24",
                        CopyrightContent = "© 2022 Fentavex Co., LTD。"
                    };
                // Any other enum value yields null rather than falling back to another language,
                // so callers must check for null before reading the model's properties.
                default:
                    return null;
            }
        }
        #endregion
    }
}
