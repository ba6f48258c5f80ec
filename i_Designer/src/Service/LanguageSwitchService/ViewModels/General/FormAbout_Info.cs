namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    using System;
    using System.Runtime.ExceptionServices;

    using i_Designer.ENUMS.LanguageSwitch;
    using i_Designer.Service.LanguageSwitchService.Models;
    using i_Designer.Service.LanguageSwitchService.Models.General;
    using i_Designer.Service.LanguageSwitchService.ViewModels;

    partial class FormAbout_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // The version and release values are written as literals inside each language's
            // strings, so a new release must be entered in all three cases; only the label words
            // before the colon differ between languages.
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    {
                        return new FormAbout_Model
                        {
                            Title = "關於i-Designer",
                            TitleContent = "關於i-Designer",
                            VersionContent = "版本 : v2.4.05.r",
                            DateContent = "發行時間 : 2026-09-03",
                            CopyrightContent = "著作權所有，保留一切權利。"
                        };
                    }
                case Language_ENUM.zh_CN:
                    {
                        return new FormAbout_Model
                        {
                            Title = "关于i-Designer",
                            TitleContent = "关于i-Designer",
                            VersionContent = "版本 : v2.4.05.r",
                            DateContent = "发行时间 : 2026-09-03",
                            CopyrightContent = "着作权所有，保留一切权利。"
                        };

                    }
                case Language_ENUM.en_US:
                    {
                        return new FormAbout_Model
                        {
                            Title = "About i-Designer",
                            TitleContent = "About i-Designer",
                            VersionContent = "Software Version : v2.4.05.r",
                            DateContent = "Date : 2026-09-03",
                            CopyrightContent = "© 2022 Fentavex Co., LTD。"
                        }; 
                    }
                // Any other language gets null, which leaves the about texts for the caller to
                // handle.
                default: return null;
            }
            
        }
    }
}
