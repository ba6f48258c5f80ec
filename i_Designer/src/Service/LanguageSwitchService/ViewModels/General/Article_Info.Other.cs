/*
 * Maps a Language_ENUM value to a newly built Article_Model holding the main window captions,
 * returned as ILanguageSwitch_Model. For zh_TW, zh_CN and en_US, a case block fills every property
 * in one object initializer, keeps the object in a local and returns it. Any other value yields
 * null. The captions cover the module list column headers, the panel titles, the progress messages
 * and an offline menu. Its entries are whole phrases, such as "Add DI Module", plus OfflineChange
 * for changing a station number. No fields are read or written, so calls can come in any order and
 * from any caller.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using System;
using System.Collections.Generic;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    /// <summary>
    /// Supplies the shared main window text: the module list, the log, progress messages and the
    /// offline editing menu.
    /// </summary>
    partial class Article_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Each call builds a new Article_Model. Any language other than the three handled returns
        /// null, so the main window has no text for it.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Only exact enum values are matched. No language falls back to another, so a value
            // with no case gets no English or Chinese substitute.
            switch (language)
            {
                // Strings ending in "..." are progress messages shown while a task runs. Keep the
                // ellipsis in each language so they all look the same.
                case Language_ENUM.zh_TW:
                    {
                        // The Offline entries are menu items for editing modules while offline.
                        // OfflineAddMaster through OfflineAddOther each add one module type, so a
                        // new type needs a key in all three cases.
                        Article_Model model = new Article_Model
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
                            OfflineChange = "修改站號",
                            OfflineMoveUp = "上移",
                            OfflineMoveDown = "下移",
                            OfflineDelete = "刪除",
                            OfflineCopy = "複製",
                            OfflinePaste = "貼上",
                            OfflineClear = "清除",
                            OfflineAddMaster = "新增控制模組",
                            OfflineAddGateway = "新增閘道器模組",
                            OfflineAddCoupler = "新增耦合器模組",
                            OfflineAddDI = "新增DI模組",
                            OfflineAddDQ = "新增DQ模組",
                            OfflineAddAI = "新增AI模組",
                            OfflineAddAQ = "新增AQ模組",
                            OfflineAddAX = "新增AX模組",
                            OfflineAddOther = "新增其他模組",
                        };
                        // The model is built in a local and then returned. Because every call
                        // creates a new object, a caller that edits one caption changes only its
                        // own copy, not what later calls return.
                        return model;
                    }
                // The Simplified Chinese case sets the same 37 properties, in the same order, as
                // the other two cases. The braces around each case body give it its own scope,
                // which is what lets all three cases declare a local named model.
                case Language_ENUM.zh_CN:
                    {
                        // The wording here differs from zh_TW, not just the character forms.
                        // OfflineAddGateway uses 网关 where zh_TW uses 閘道器, so edit each Chinese
                        // branch on its own rather than converting one into the other.
                        Article_Model model = new Article_Model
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
                            OfflineChange = "修改站号",
                            OfflineMoveUp = "上移",
                            OfflineMoveDown = "下移",
                            OfflineDelete = "删除",
                            OfflineCopy = "複製",
                            OfflinePaste = "贴上",
                            OfflineClear = "清除",
                            OfflineAddMaster = "新增控制模块",
                            OfflineAddGateway = "新增网关模块",
                            OfflineAddCoupler = "新增耦合器模块",
                            OfflineAddDI = "新增DI模块",
                            OfflineAddDQ = "新增DQ模块",
                            OfflineAddAI = "新增AI模块",
                            OfflineAddAQ = "新增AQ模块",
                            OfflineAddAX = "新增AX模块",
                            OfflineAddOther = "新增其他模块",
                        };
                        // Every caption set above is a fixed string literal. Asking for the same
                        // language twice gives models with equal values, but never the same
                        // object.
                        return model;
                    }
                // Channel is "CH " with a trailing space, the same as in Gateway_Info, so a
                // channel number can follow it directly. FormTagInfo_Info uses "CH" with no space,
                // which suggests it is combined with other text in a different way.
                case Language_ENUM.en_US:
                    {
                        // The English column headers are fuller than the Chinese ones.
                        // ModuleListModuleName reads "Module Name" and ModuleListModbusID reads
                        // "Module Station", where the Chinese cases use the single words for
                        // module and station. The offline add entries are complete phrases, so the
                        // menu can show each one as written without adding a verb.
                        Article_Model model = new Article_Model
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
                            OfflineChange = "Change Station",
                            OfflineMoveUp = "Move Up",
                            OfflineMoveDown = "Move Down",
                            OfflineDelete = "Delete",
                            OfflineCopy = "Copy",
                            OfflinePaste = "Paste",
                            OfflineClear = "Clear",
                            OfflineAddMaster = "Add Master Module",
                            OfflineAddGateway = "Add Gateway Module",
                            OfflineAddCoupler = "Add Coupler Module",
                            OfflineAddDI = "Add DI Module",
                            OfflineAddDQ = "Add DQ Module",
                            OfflineAddAI = "Add AI Module",
                            OfflineAddAQ = "Add AQ Module",
                            OfflineAddAX = "Add AX Module",
                            OfflineAddOther = "Add Other Module",
                        };
                        // Like the two Chinese branches, this returns a new model. Switching
                        // between languages rebuilds all 37 captions each time instead of reusing
                        // an earlier object.
                        return model;
                    }
                // Without a case for a language, no main window text is available.
                default:
                    {
                        // The null goes back to the caller unchanged. Reading any caption from it
                        // without checking first throws a NullReferenceException.
                        return null;
                    }
            }
        }
    }
}
