/*
 * Supplies every caption of the main menu bar in three languages. DoLanguage returns a new
 * Navbar_Model whose properties form a communication group (auto or custom connection mode,
 * connection info, connect and disconnect) and a group headed by ControlGroup. That group covers
 * system run and stop, search, addressing, parameter upload, online I/O, firmware check and
 * update, device description export, tag overview, virtual module manager, monitor, factory reset,
 * configuration download, power and channel current settings, and reload. The remaining properties
 * are project file commands and the download, upload, import and export commands for one module or
 * for all of them.
 */
namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    using System;
    using System.Runtime.ExceptionServices;

    using i_Designer.ENUMS.LanguageSwitch;
    using i_Designer.Service.LanguageSwitchService.Models;
    using i_Designer.Service.LanguageSwitchService.Models.General;
    using i_Designer.Service.LanguageSwitchService.ViewModels;


    partial class Navbar_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Every case builds its model with one object initializer, so the texts for a language
            // are fixed when the call is made and each call returns a distinct object; nothing is
            // cached between calls.
            switch (language)
            {
                // The zh_TW, zh_CN and en_US blocks set the same forty properties in the same
                // order; when a property is added to Navbar_Model it has to be set in all three,
                // since a block that omits it leaves that menu caption at its default value for
                // that language.
                case Language_ENUM.zh_TW:
                    // CommInfo and PowerCurrentSettings repeat, word for word in all three
                    // languages, the FormText titles of the connection information and power
                    // current dialogs, and ConfigurationFileDownload does the same in the two
                    // Chinese blocks; a renamed dialog title should be changed here as well to
                    // keep menu entry and window title alike.
                    return new Navbar_Model
                    {
                        //通訊
                        CommGroup = "通訊",

                        //連線模式
                        CommMode = "連線模式",

                        // 自動搜尋模式
                        CommModeAuto = "自動搜尋模式",

                        //自定義模式
                        CommModeCustom = "自定義模式",

                        //連線資訊
                        CommInfo = "連線資訊",

                        //連線
                        Connect = "連線",

                        //斷線
                        DisConnect = "斷線",

                        // 調校
                        ControlGroup = "調校",

                        //系統運行
                        SystemON = "系統運行",

                        //系統停止 
                        SystemOFF = "系統停止",

                        // 搜尋
                        Search = "搜尋",

                        //自動配站 
                        Addressing = "自動配站",

                        //上傳參數 
                        UploadModule = "上傳參數",

                        //上傳全部參數 
                        UploadModuleAll = "上傳全部參數",

                        //線上I/O 
                        OnlineDebuger = "線上 I/O",

                        // 檢查更新 
                        FirmwareDetect = "檢查更新",

                        //韌體更新 
                        FirmwareUpdate = "韌體更新",

                        // 產品描述文件下載 
                        ExportEDSFile = "裝置描述檔下載",

                        //全部的點位資訊 
                        TagInfo = "點位資訊總覽",

                        //虛擬模組管理 
                        SubModuleManager = "虛擬模組管理",

                        //模組監控 
                        Monitor = "模組監控",

                        //恢复出厂设置 
                        FactoryReset = "恢復出廠設定",

                        //下载组态文件 
                        ConfigurationFileDownload = "組態檔下載",

                        // 电源设置 
                        PowerCurrentSettings = "電源設定",

                        // 通道耗电流设置 
                        ChannelCurrentSettings = "通道電流設定",

                        //重新载入
                        Reload = "重新載入",

                        // 新专案
                        NewProject = "新專案",

                        // 開啟專案 
                        OpenProject = "開啟專案",

                        // 儲存專案 
                        SaveProject = "儲存專案",

                        // 另存專案 
                        SaveAsProject = "另存專案",

                        //匯入專案
                        ImportProject = "匯入專案",

                        // 匯出專案 
                        ExportProject = "匯出專案",

                        // 全部下載 
                        DownloadAll = "全部下載",

                        // 全部上傳 
                        UploadAll = "全部上傳",

                        // 單片下載 
                        DownloadSingle = "單片下載",

                        // 單片上傳 
                        UploadSingle = "單片上傳",

                        // 單片匯入
                        Import = "單片參數匯入",

                        // 單片匯出
                        Export = "單片參數匯出",

                        // 全部匯入
                        AllImport = "全部參數匯入",

                        // 全部匯出
                        AllExport = "全部參數匯出"
                    };


                // The zh_CN captions mostly mirror zh_TW in simplified characters, but some use
                // different terms, such as 搜索 for search, 配置文件下载 for the configuration download
                // and 导入 and 导出 for parameter import and export, so this block cannot be produced
                // from zh_TW by character conversion alone.
                case Language_ENUM.zh_CN:

                    // Assignment order inside the initializer has no effect on the result, because
                    // each line sets a separate property from a constant; the order shared across
                    // blocks only makes them easier to compare.
                    return new Navbar_Model
                    {
                        // 通讯 
                        CommGroup = "通讯",

                        //连线模式 
                        CommMode = "连线模式",

                        // 自动搜寻模式 
                        CommModeAuto = "自动搜寻模式",

                        // 自定义模式 
                        CommModeCustom = "自定义模式",

                        // 连线资讯 
                        CommInfo = "连线资讯",

                        // 连线 
                        Connect = "连线",

                        // 断线 
                        DisConnect = "断线",

                        // 调校 
                        ControlGroup = "调校",

                        // 系统运行 
                        SystemON = "系统运行",

                        // 系统停止 
                        SystemOFF = "系统停止",

                        //搜索 
                        Search = "搜索",

                        // 自动配站 
                        Addressing = "自动配站",

                        //上传参数 
                        UploadModule = "上传参数",

                        // 上传全部参数 
                        UploadModuleAll = "上传全部参数",

                        // 在线I/O 
                        OnlineDebuger = "在线 I/O",

                        // 检查更新 
                        FirmwareDetect = "检查更新",

                        // 韧体更新 
                        FirmwareUpdate = "韧体更新",

                        // 产品描述文件下载 
                        ExportEDSFile = "装置描述档下载",

                        // 全部的点位资讯 
                        TagInfo = "点位资讯总览",

                        //虚拟模组管理 
                        SubModuleManager = "虚拟模组管理",

                        // 模组监控 
                        Monitor = "模组监控",

                        // 恢复出厂设置 
                        FactoryReset = "恢复出厂设定",

                        // 下载组态文件 
                        ConfigurationFileDownload = "配置文件下载",

                        // 电源设置 
                        PowerCurrentSettings = "电源设置",

                        // 通道电流设置 
                        ChannelCurrentSettings = "通道电流设置",

                        // 重新载入 
                        Reload = "重新载入",

                        // 新专案 
                        NewProject = "新专案",

                        // 开启专案 
                        OpenProject = "开启专案",

                        // 储存专案 
                        SaveProject = "储存专案",

                        // 另存专案 
                        SaveAsProject = "另存专案",

                        // 汇入专案 
                        ImportProject = "汇入专案",

                        // 汇出专案 
                        ExportProject = "汇出专案",

                        // 全部下载 
                        DownloadAll = "全部下载", 

                        // 全部上传 
                        UploadAll = "全部上传",

                        // 单片下载 
                        DownloadSingle = "单片下载",

                        // 单片上传 
                        UploadSingle = "单片上传",

                        // 单片汇入
                        Import = "单片参数导入",

                        // 单片汇出
                        Export = "单片参数导出",

                        // 全部导入
                        AllImport = "全部参数导入",

                        // 全部汇出
                        AllExport = "全部参数导出"
                    };

                    // In English the single-module import and export entries read Import One and
                    // Export One, while AllImport and AllExport read Import All and Export All, so
                    // only the words One and All tell these entries apart; the download and upload
                    // pairs use Single and All instead.
                    case Language_ENUM.en_US:

                    return new Navbar_Model
                    {
                        // Communication
                        CommGroup = "Communication",

                        // Communication Mode
                        CommMode = "Communication Mode",

                        // Auto Mode
                        CommModeAuto = "Auto Mode",

                        // Custom Mode
                        CommModeCustom = "Custom Mode",

                        // Communication Information
                        CommInfo = "Communication Information",

                        // Connect
                        Connect = "Connect",

                        // DisConnect
                        DisConnect = "DisConnect",

                        // Control
                        ControlGroup = "Control",

                        // System ON
                        SystemON = "System ON",

                        // System OFF
                        SystemOFF = "System OFF",

                        // Search
                        Search = "Search",

                        // Addressing
                        Addressing = "Addressing",

                        // Upload Parameters
                        UploadModule = "Upload Parameters",

                        // Upload All Parameters
                        UploadModuleAll = "Upload All Parameters",

                        // Online I/O
                        OnlineDebuger = "Online I/O",

                        // Updates Check
                        FirmwareDetect = "Updates Check",

                        // Firmware Update
                        FirmwareUpdate = "Firmware Update",

                        // Export exclusive EDS
                        ExportEDSFile = "Export exclusive EDS",

                        // Location Information Overview
                        TagInfo = "Location Information Overview",

                        // Virtual Module Manager
                        SubModuleManager = "Virtual Module Manager",

                        // Module Monitor
                        Monitor = "Module Monitor",

                        // Factory Reset
                        FactoryReset = "Factory Reset",

                        // Download Configuration File
                        ConfigurationFileDownload = "Download Configuration File",

                        // Power Settings
                        PowerCurrentSettings = "Power Settings",

                        // Channel Current Settings
                        ChannelCurrentSettings = "Channel Current Settings",

                        // Reload
                        Reload = "Reload",

                        // New Project
                        NewProject = "New Project",

                        // Open Project
                        OpenProject = "Open Project",

                        // Save Project
                        SaveProject = "Save Project",

                        // Save As Project
                        SaveAsProject = "Save As Project",

                        // Import Project
                        ImportProject = "Import Project",

                        // Export Project
                        ExportProject = "Export Project",

                        // Download All
                        DownloadAll = "Download All",

                        // Upload All
                        UploadAll = "Upload All", 

                        // Download Single
                        DownloadSingle = "Download Single",

                        // Upload Single
                        UploadSingle = "Upload Single",

                        // Import One
                        Import = "Import One",

                        // Export One
                        Export = "Export One",

                        // Import All
                        AllImport = "Import All",

                        // Export All
                        AllExport = "Export All"

                    };

                // A language outside the three cases gets null instead of a default menu, so the
                // caller must check the result before it applies captions.
                default:
                    return null;
            }
        }
    }
}
