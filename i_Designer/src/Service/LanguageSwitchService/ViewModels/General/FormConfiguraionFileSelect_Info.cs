/*
 * Supplies the captions of the configuration file download dialog: its window title, the label of
 * the firmware version selector and the download button text. DoLanguage switches on the requested
 * language and returns a new FormConfiguraionFileSelect_Model holding those three texts.
 */
namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    using System;
    using System.Runtime.ExceptionServices;

    using i_Designer.ENUMS.LanguageSwitch;
    using i_Designer.Service.LanguageSwitchService.Models;
    using i_Designer.Service.LanguageSwitchService.Models.General;
    using i_Designer.Service.LanguageSwitchService.ViewModels;

    partial class FormConfiguraionFileSelect_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Each case is wrapped in braces only as a scope; every case ends in a return, so none
            // falls through, and each call yields a separate model object.
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    {
                        return new FormConfiguraionFileSelect_Model
                        {
                            // 組態檔下載 
                            FormText = "組態檔下載",

                            // 韌體版本選擇 
                            Cbx_SelectVersion = "韌體版本選擇",

                            //下載 
                            Btn_Download = "下載"
                        };
                    }
                case Language_ENUM.zh_CN:
                    {
                        return new FormConfiguraionFileSelect_Model
                        {
                            // 配置文件下载 
                            FormText = "配置文件下载",

                            // 固件版本选择 
                            Cbx_SelectVersion = "固件版本选择",

                            // 下载 
                            Btn_Download = "下载"
                        };
                    }
                case Language_ENUM.en_US:
                    {
                        return new FormConfiguraionFileSelect_Model
                        {
                            // Configuration File Download
                            FormText = "Configuration File Download",

                            // Firmware Version Selection
                            Cbx_SelectVersion = "Firmware Version Selection",

                            // Download
                            Btn_Download = "Download"
                        };

                    }
                // Languages outside zh_TW, zh_CN and en_US get null rather than a fallback, so a
                // caller must handle a missing model.
                default:
                    return null;
            }
        }
    }
}
