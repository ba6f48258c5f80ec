/*
 * Supplies the captions for the main workspace. DoLanguage returns a new Article_Model for zh_TW,
 * zh_CN or en_US, and null for any other language. One model covers the titles and column headers
 * of the module list, configuration, log, settings, register and power panels. It also holds the
 * waiting messages shown during connection and loading work, and the offline editing menu with its
 * commands and the module kinds that can be added. Each call builds a fresh object, and nothing is
 * shared between calls.
 */
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.ENUMS.LanguageSwitch;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    /// <summary>
    /// Declares no fields, so the same instance can be asked for captions at any time and in any
    /// language.
    /// </summary>
    partial class Article_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Returns the workspace captions typed as the interface. Every caption is set when the
        /// object is built, with nothing looked up later.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Only exact matches on the three handled enum values produce a model.
            switch (language)
            {
                // The offline captions fall into two sets. The edit commands (add, move up and
                // down, delete, copy, paste, clear) sit under the OfflineFunction caption. The
                // OfflineAdd captions name each module kind offered for adding, from control and
                // gateway modules to pulse output modules.
                case Language_ENUM.zh_TW:
                    // The module list captions pair a panel title with three column headers for
                    // module, station and slot. The log panel likewise pairs its title with time
                    // and description headers.
                    return new Article_Model()
                    {
                        ModuleListTitle = "模組列表",
                        ModuleListModuleName = "模組",
                        ModuleListModbusID = "站號",
                        ModuleListModuleSlot = "插槽",
                        ModuleConfigurationTitle = "模組規劃",
                        LogInfoTitle = "日誌資訊",
                        LogInfoDateTime = "時間",
                        LogInfoDescription = "描述",
                        ModuleSettingsTitle = "模組參數設定",
                        ModuleRegisterTitle = "模組暫存器",
                        PowerInfoTitle = "模组功耗",
                        LimitChannel = "上下標通道",
                        Channel = "通道",
                        PleaseWait = "請稍等",
                        Connecting = "連線中...",
                        ModuleSettingsLoading = "載入模組資訊中...",
                        Reloading = "重新載入模組資訊中...",
                        Rebooting = "系統重啟中...",
                        Checking = "檢查更新中...",
                        Uploading = "上傳模組參數中...",
                        OfflineFunction = "功能",
                        OfflineAdd = "新增",
                        OfflineMoveUp = "上移",
                        OfflineMoveDown = "下移",
                        OfflineDelete = "刪除",
                        OfflineCopy = "複製",
                        OfflinePaste = "貼上",
                        OfflineClear = "清除",
                        OfflineAddMaster = "控制模組",
                        OfflineAddGateway = "閘道器模組",
                        OfflineAddCoupler = "耦合器模組",
                        OfflineAddDI = "數位輸入模組",
                        OfflineAddDQ = "數位輸出模組",
                        OfflineAddAI = "類比輸入模組",
                        OfflineAddAQ = "類比輸出模組",
                        OfflineAddAX = "類比輸入/輸出模組",
                        OfflineAddPower = "電源模組",
                        OfflineAddTempeature = "溫度模組",
                        OfflineAddCount = "計數模組",
                        OfflineAddRelay = "繼電器模組",
                        OfflineAddSerial = "串列通訊模組",
                        OfflineAddHighSpeedCount = "高速計數模組",
                        OfflineAddPulse = "脈衝輸出模組"
                    };
                // This branch sets the same 43 properties as the other two. OfflineAddTempeature
                // and the other names must be referenced exactly as spelled, and a property added
                // to Article_Model needs a value in all three branches.
                case Language_ENUM.zh_CN:
                    return new Article_Model()
                    {
                        ModuleListTitle = "模块列表",
                        ModuleListModuleName = "模块",
                        ModuleListModbusID = "站号",
                        ModuleListModuleSlot = "插槽",
                        ModuleConfigurationTitle = "模块规划",
                        LogInfoTitle = "日誌资讯",
                        LogInfoDateTime = "时间",
                        LogInfoDescription = "描述",
                        ModuleSettingsTitle = "模块参数设定",
                        ModuleRegisterTitle = "模块暂存器",
                        PowerInfoTitle = "模块功耗",
                        LimitChannel = "上下标通道",
                        Channel = "通道",
                        PleaseWait = "请稍等",
                        Connecting = "连线中...",
                        ModuleSettingsLoading = "载入模块资讯中...",
                        Reloading = "重新载入模块资讯中...",
                        Rebooting = "系统重启中...",
                        Checking = "检查更新中...",
                        Uploading = "上传模组参数中...",
                        OfflineFunction = "功能",
                        OfflineAdd = "新增",
                        OfflineMoveUp = "上移",
                        OfflineMoveDown = "下移",
                        OfflineDelete = "删除",
                        OfflineCopy = "複製",
                        OfflinePaste = "贴上",
                        OfflineClear = "清除",
                        OfflineAddMaster = "控制模块",
                        OfflineAddGateway = "网关模块",
                        OfflineAddCoupler = "耦合器模块",
                        OfflineAddDI = "数字输入模块",
                        OfflineAddDQ = "数字输出模块",
                        OfflineAddAI = "模拟输入模块",
                        OfflineAddAQ = "模拟输出模块",
                        OfflineAddAX = "模拟输入/输出模块",
                        OfflineAddPower = "电源模块",
                        OfflineAddTempeature = "温度模块",
                        OfflineAddCount = "计数模块",
                        OfflineAddRelay = "继电器模块",
                        OfflineAddSerial = "串行通讯模块",
                        OfflineAddHighSpeedCount = "高速计数模块",
                        OfflineAddPulse = "脉冲输出模块"
                    };
                // The progress messages Connecting, ModuleSettingsLoading, Reloading, Rebooting,
                // Checking and Uploading end in an ellipsis in every language, while PleaseWait
                // does not.
                case Language_ENUM.en_US:
                    // LimitChannel and Channel also appear in the tag overview captions with the
                    // same English text, except that Channel here is "CH " with a trailing space.
                    return new Article_Model()
                    {
                        ModuleListTitle = "Module List",
                        ModuleListModuleName = "Module Name",
                        ModuleListModbusID = "Module Station",
                        ModuleListModuleSlot = "Module Slot",
                        ModuleConfigurationTitle = "Module Configuration",
                        LogInfoTitle = "Log Information",
                        LogInfoDateTime = "DateTime",
                        LogInfoDescription = "Description",
                        ModuleSettingsTitle = "Module Settings",
                        ModuleRegisterTitle = "Module Register",
                        PowerInfoTitle = "Module Power Infomation",
                        LimitChannel = "Max/MinLimit CH",
                        Channel = "CH ",
                        PleaseWait = "Please Wait",
                        Connecting = "Connecting...",
                        ModuleSettingsLoading = "Loading Module Infomation...",
                        Reloading = "Reloading Module Information...",
                        Rebooting = "System Rebooting...",
                        Checking = "Checking For Updates...",
                        Uploading = "Upload module parameters...",
                        OfflineFunction = "Function",
                        OfflineAdd = "Add",
                        OfflineMoveUp = "Move Up",
                        OfflineMoveDown = "Move Down",
                        OfflineDelete = "Delete",
                        OfflineCopy = "Copy",
                        OfflinePaste = "Paste",
                        OfflineClear = "Clear",
                        OfflineAddMaster = "Control Module",
                        OfflineAddGateway = "Gateway Module",
                        OfflineAddCoupler = "Coupler Module",
                        OfflineAddDI = "Digital Input Module",
                        OfflineAddDQ = "Digital Output Module",
                        OfflineAddAI = "Analog Input Module",
                        OfflineAddAQ = "Analog Output Module",
                        OfflineAddAX = "Analog Input/Output Module",
                        OfflineAddPower = "Power Module",
                        OfflineAddTempeature = "Temperature Module",
                        OfflineAddCount = "Counter Module",
                        OfflineAddRelay = "Relay Module",
                        OfflineAddSerial = "Serial Communication Module",
                        OfflineAddHighSpeedCount = "High-Speed Counter Module",
                        OfflineAddPulse = "Pulse Output Module"
                    };
                // Every language value without its own case above arrives here.
                default:
                    // The workspace gets no captions for such a language unless the caller checks
                    // for null and handles that case.
                    return null;
            }
        }
    }
}
