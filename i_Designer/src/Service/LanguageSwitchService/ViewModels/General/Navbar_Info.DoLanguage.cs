/*
 * Maps a language value to a new Navbar_Model that carries every caption of the navigation bar,
 * from the communication and control groups through the firmware, project and upload or download
 * commands. The only logic is one switch over three languages. Each case fills the same
 * thirty-eight properties through an object initializer, and any other value gets null. Nothing is
 * stored between calls, so every call returns an independent model that the caller may apply or
 * discard.
 */
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    /// <summary>
    /// Supplies the text for the main navigation bar. This covers the communication and control
    /// groups, firmware and project commands, and the single or all upload and download actions.
    /// </summary>
    partial class Navbar_Info : ILanguageSwitch_Info
    {
        #region 實作語言切換類別
        /// <summary>
        /// Builds a new navigation model on each call for the three supported languages. Any other
        /// value returns null, so a caller that applies the result straight to the bar must check
        /// it first.
        /// </summary>
        public Models.ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            // No case falls through to another. Each one ends in its own return, so adding a
            // language means adding a case with its own full initializer.
            switch (language)
            {
                // The three cases must set the same property list. A property left out of one case
                // keeps its default in that language only, and the mismatch shows up only when
                // switching to that language.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    // The properties appear in the same order in all three cases, which makes it
                    // practical to compare the cases line by line. The order has no effect on the
                    // result, since each property is assigned by name. Pairs such as UploadModule
                    // and UploadModuleAll, or Import and AllImport, are separate captions, so
                    // editing one does not change its partner.
                    return new Navbar_Model()
                    {
                        CommGroup="通訊",
                        CommMode="連線模式",
                        CommModeAuto="自動搜尋模式",
                        CommModeCustom="自定義模式",
                        CommInfo="連線資訊",
                        Connect = "連線",
                        DisConnect = "斷線",
                        ControlGroup = "調校",
                        SystemON="系統運行",
                        SystemOFF="系統停止",
                        Search="搜尋",
                        Addressing="自動配站",
                        UploadModule= "上傳參數",
                        UploadModuleAll = "上傳全部參數",
                        OnlineDebuger = "線上 I/O",
                        FirmwareDetect="檢查更新",
                        FirmwareUpdate="韌體更新",
                        ExportEDSFile="裝置描述檔下載",
                        TagInfo="點位資訊總覽",
                        SubModuleManager="虛擬模組管理",
                        Monitor="模組監控",
                        FactoryReset="恢復出廠設定",
                        ConfigurationFileDownload="組態檔下載",
                        Reload="重新載入",
                        NewProject="新專案",
                        OpenProject="開啟專案",
                        SaveProject="儲存專案",
                        SaveAsProject="另存專案",
                        ImportProject="匯入專案",
                        ExportProject="匯出專案",
                        DownloadAll="全部下載",
                        UploadAll="全部上傳",
                        DownloadSingle = "單片下載",
                        UploadSingle = "單片上傳",
                        Import="單片參數匯入",
                        Export="單片參數匯出",
                        AllImport="全部參數匯入",
                        AllExport="全部參數匯出"
                    };
                // The simplified case is written out in full rather than converted from the
                // traditional one. Some captions use different words, not only different character
                // forms, for example Search and the four import and export entries.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    // ConfigurationFileDownload here has the same text that
                    // FormConfiguraionFileSelect_Info sets as FormText for zh_CN, and the zh_TW
                    // values match as well. Keep the two in step when editing either, or the menu
                    // entry and that form text will read differently.
                    return new Navbar_Model()
                    {
                        CommGroup = "通讯",
                        CommMode = "连线模式",
                        CommModeAuto = "自动搜寻模式",
                        CommModeCustom = "自定义模式",
                        CommInfo = "连线资讯",
                        Connect = "连线",
                        DisConnect = "断线",
                        ControlGroup = "调校",
                        SystemON = "系统运行",
                        SystemOFF = "系统停止",
                        Search = "搜索",
                        Addressing = "自动配站",
                        UploadModule = "上传参数",
                        UploadModuleAll = "上传全部参数",
                        OnlineDebuger = "在线 I/O",
                        FirmwareDetect = "检查更新",
                        FirmwareUpdate = "韧体更新",
                        ExportEDSFile = "装置描述档下载",
                        TagInfo = "点位资讯总览",
                        SubModuleManager = "虚拟模组管理",
                        Monitor = "模组监控",
                        FactoryReset = "恢复出厂设定",
                        ConfigurationFileDownload = "配置文件下载",
                        Reload = "重新载入",
                        NewProject = "新专案",
                        OpenProject = "开启专案",
                        SaveProject = "储存专案",
                        SaveAsProject = "另存专案",
                        ImportProject = "汇入专案",
                        ExportProject = "汇出专案",
                        DownloadAll = "全部下载",
                        UploadAll = "全部上传",
                        DownloadSingle = "单片下载",
                        UploadSingle = "单片上传",
                        Import = "单片参数导入",
                        Export = "单片参数导出",
                        AllImport = "全部参数导入",
                        AllExport = "全部参数导出"
                    };
                // CommInfo here has the same text that FormCommInfo_Info sets as FormText for
                // en_US, and the two also match in both Chinese cases. Changing one without the
                // other makes this caption and that form text disagree.
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    // In this case ConfigurationFileDownload and the en_US FormText of
                    // FormConfiguraionFileSelect_Info use the same words in a different order, so
                    // they do not match the way the Chinese pairs do.
                    return new Navbar_Model()
                    {
                        CommGroup = "Communication",
                        CommMode = "Communication Mode",
                        CommModeAuto = "Auto Mode",
                        CommModeCustom = "Custom Mode",
                        CommInfo = "Communication Information",
                        Connect = "Connect",
                        DisConnect = "DisConnect",
                        ControlGroup = "Control",
                        SystemON = "System ON",
                        SystemOFF = "System OFF",
                        Search = "Search",
                        Addressing = "Addressing",
                        UploadModule = "Upload Parameters",
                        UploadModuleAll = "Upload All Parameters",
                        OnlineDebuger = "Online I/O",
                        FirmwareDetect = "Updates Check",
                        FirmwareUpdate = "Firmware Update",
                        ExportEDSFile = "Export exclusive EDS",
                        TagInfo = "Location Information Overview",
                        SubModuleManager = "Virtual Module Manager",
                        Monitor = "Module Monitor",
                        FactoryReset = "Factory Reset",
                        ConfigurationFileDownload = "Download Configuration File",
                        Reload = "Reload",
                        NewProject = "New Project",
                        OpenProject = "Open Project",
                        SaveProject = "Save Project",
                        SaveAsProject = "Save As Project",
                        ImportProject = "Import Project",
                        ExportProject = "Export Project",
                        DownloadAll = "Download All",
                        UploadAll = "Upload All",
                        DownloadSingle = "Download Single",
                        UploadSingle = "Upload Single",
                        Import = "Import One",
                        Export = "Export One",
                        AllImport = "Import All",
                        AllExport = "Export All"
                    };
                // No English fallback is returned for an unsupported value. The bar gets no model
                // at all.
                default:
                    // Returning null rather than throwing means the failure appears only where the
                    // caller first reads a caption. If it reads one without a check, C# raises a
                    // NullReferenceException there.
                    return null;
            }
        }
        #endregion
    }
}
