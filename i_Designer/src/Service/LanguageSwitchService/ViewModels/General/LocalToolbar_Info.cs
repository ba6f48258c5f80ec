/*
 * Supplies the toolbar captions in three languages. DoLanguage picks a case by the enum value and
 * builds a fresh model holding the home, settings, help, about, license, language, status, online,
 * offline, file, project and series labels, plus the hint shown before a series is chosen. Every
 * call allocates a new object, so a caller may keep or alter the returned captions without
 * affecting later calls.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    internal class LocalToolbar_Info: ILanguageSwitch_Info
    {
        /// <summary>
        /// The declared return type is the base model, so toolbar-only properties such as MainPage
        /// or SelectSeriesHint are reachable only after casting the result to LocalToolbar_Model.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    return new Models.General.LocalToolbar_Model
                    {
                        MainPage = "首頁",
                        Setting = "設定",
                        Help = "說明",
                        About = "關於i-Desinger",
                        Key = "管理授權",
                        ChangeLang = "切換語系",
                        Status = "狀態",
                        OnlineModeSettings = "線上設置",
                        OfflineProject = "離線專案",
                        FileManager = "檔案管理",
                        ProjectManager = "專案管理",
                        Series = "系列",
                        SelectSeriesHint = "請先選擇系列別"
                    };
                case Language_ENUM.zh_CN:
                    return new Models.General.LocalToolbar_Model
                    {
                        MainPage = "首页",
                        Setting = "设定",
                        Help = "说明",
                        About = "关于i-Desinger",
                        Key = "管理授权",
                        ChangeLang = "切换语系",
                        Status = "状态",
                        OnlineModeSettings = "线上设置",
                        OfflineProject = "离线专案",
                        FileManager = "档案管理",
                        ProjectManager = "专案管理",
                        Series = "系列",
                        SelectSeriesHint = "请先选择系列"
                    };
                case Language_ENUM.en_US:
                    // For example, DoLanguage(Language_ENUM.en_US) lands here and returns captions
                    // such as MainPage "Homepage" and Key "Manage Authorization".
                    return new Models.General.LocalToolbar_Model
                    {
                        MainPage = "Homepage",
                        Setting = "Setting",
                        Help = "Help",
                        About = "About i-Designer",
                        Key = "Manage Authorization",
                        ChangeLang = "Switch Language",
                        Status = "Status",
                        OnlineModeSettings = "Online Settings",
                        OfflineProject = "Offline Project",
                        FileManager = "File Manager",
                        ProjectManager = "Project Manager",
                        Series = "Series",
                        SelectSeriesHint = "Please select series first"
                    };
                // Unlisted enum values return null, with no fallback to another language.
                default: return null;
            }
        }
    }
}
