/*
 * Picks the interface language once at startup, then uses it for the DevExpress splash screen
 * before the main form opens. The stored language name is checked first. Only when it is empty
 * does the installed Windows UI culture decide, and the matching display name is written back into
 * the setting. The language enum then builds the splash text model, the splash is shown, and the
 * main form runs last.
 */
using DevExpress.XtraSplashScreen;
using HslCommunication;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace i_Designer
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Authorization.SetAuthorizationCode("YOUR_HSL_AUTHORIZATION_CODE");

            Language_ENUM lang = Language_ENUM.zh_TW;

            // A null setting is not equal to string.Empty, so it skips this branch and falls
            // through to English at the end.
            if (Settings.Default.SoftwareLang == string.Empty)
            {
                string lanName = CultureInfo.InstalledUICulture.Name;
                // Hong Kong also gets Traditional Chinese; other Chinese cultures such as zh-SG
                // end up in the English branch.
                if (lanName == "zh-TW" || lanName == "zh-HK")
                {
                    lang = Language_ENUM.zh_TW;
                    Settings.Default.SoftwareLang = "繁體中文";
                }
                else if (lanName == "zh-CN")
                {
                    lang = Language_ENUM.zh_CN;
                    Settings.Default.SoftwareLang = "简体中文";
                }
                else
                {
                    lang = Language_ENUM.en_US;
                    Settings.Default.SoftwareLang = "English";
                }
            }
            else if (Settings.Default.SoftwareLang == "繁體中文")
            {
                lang = Language_ENUM.zh_TW;
            }
            else if (Settings.Default.SoftwareLang == "简体中文")
            {
                lang = Language_ENUM.zh_CN;
            }
            else
            {
                // Any unrecognised stored name gives English, including an edited or misspelt
                // value.
                lang = Language_ENUM.en_US;
            }

            //介面載入訊息內容，語系切換
            LocalSplashScreen_Info localInfo = new LocalSplashScreen_Info();
            LocalSplashScreen_Model model = localInfo.DoLanguage(lang) as LocalSplashScreen_Model;

            //Splash Screen
            SplashScreenManager.ShowSkinSplashScreen(
                Resources.Fentavex_Logo,
                new System.Drawing.Size(48, 48),
                model.Title,
                "i-Designer",
                "Copyright © 2022 FENTAVEX Co Inc." + Environment.NewLine + "All Rights reserved.",
                model.Loading);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks in the message loop until the main form closes.
            Application.Run(new FmMain());
        }
    }
}
