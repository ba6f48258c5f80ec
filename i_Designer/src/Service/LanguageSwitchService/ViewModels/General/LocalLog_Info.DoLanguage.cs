/*
 * Turns a language value into a new LocalLog_Model whose forty-five numbered properties hold the
 * status messages for connecting, running and stopping the system, addressing, firmware updates
 * and module loading. The whole method is one switch. Each of the three supported values builds
 * and fills a model through an object initializer, and every other value yields null. The method
 * reads no fields and keeps nothing between calls, so it can be called in any order, as often as
 * the language changes, and each caller owns the model it receives.
 */
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    /// <summary>
    /// Supplies the status log lines for connection, system run and stop, addressing, firmware
    /// update and module loading. Each line is looked up by its number.
    /// </summary>
    partial class LocalLog_Info : ILanguageSwitch_Info
    {
        #region 實作語言切換類別
        /// <summary>
        /// Returns a new log model for a supported language, and null otherwise. The logger must
        /// check for null before printing.
        /// </summary>
        public Models.ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            // The switch compares the enum value directly. An integer cast to Language_ENUM that
            // matches none of the three named members therefore lands in the default case, the
            // same as any other unsupported language.
            switch (language)
            {
                // All forty-five numbers are assigned in every case, including the numbers given
                // an empty string. This keeps the numbering aligned across languages, so the same
                // number always refers to the same event.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    // Seven numbers, 20, 21, 34, 37, 41, 44 and 45, hold an empty string here and
                    // in both other cases, so printing one of them yields empty text. Give such a
                    // number real text in all three cases before any code uses it. The comma after
                    // the last entry is legal in a C# object initializer, so a new number can be
                    // appended below it without touching the line above.
                    return new LocalLog_Model()
                    {
                        PrintLogInfo_1 = "未偵測到耦合器模組或耦合器模組無回應",
                        PrintLogInfo_2 = "初始化IAP狀態失敗",
                        PrintLogInfo_3 = "載入模組資訊成功",
                        PrintLogInfo_4 = "讀取模組資訊中...",
                        PrintLogInfo_5 = "載入模組資訊失敗",
                        PrintLogInfo_6 = "系統運行成功",
                        PrintLogInfo_7 = "系統停止成功",
                        PrintLogInfo_8 = "與裝置斷線",
                        PrintLogInfo_9 = "系統運行失敗",
                        PrintLogInfo_10 = "選取更新Bin檔與模組匹配錯誤",
                        PrintLogInfo_11 = "系統停止失敗",
                        PrintLogInfo_12 = "更新完畢",
                        PrintLogInfo_13 = "上傳參數成功",
                        PrintLogInfo_14 = "配站成功",
                        PrintLogInfo_15 = "與裝置連線連線成功",
                        PrintLogInfo_16 = "與裝置連線錯誤",
                        PrintLogInfo_17 = "讀取配站成功",
                        PrintLogInfo_18 = "韌體更新中，請稍後...",
                        PrintLogInfo_19 = "開啟檔案成功",
                        PrintLogInfo_20 = "",
                        PrintLogInfo_21 = "",
                        PrintLogInfo_22 = "連線成功",
                        PrintLogInfo_23 = "連線錯誤",
                        PrintLogInfo_24 = "更新錯誤",
                        PrintLogInfo_25 = "讀取配站失敗",
                        PrintLogInfo_26 = "連線到耦合器成功",
                        PrintLogInfo_27 = "讀取系統狀態失敗",
                        PrintLogInfo_28 = "搜尋模組成功",
                        PrintLogInfo_29 = "搜尋模組...",
                        PrintLogInfo_30 = "上傳參數失敗",
                        PrintLogInfo_31 = "配站中...",
                        PrintLogInfo_32 = "配站失敗",
                        PrintLogInfo_33 = "系統重啟中...",
                        PrintLogInfo_34 = "",
                        PrintLogInfo_35 = "更新失敗",
                        PrintLogInfo_36 = "系統重啟完成",
                        PrintLogInfo_37 = "",
                        PrintLogInfo_38 = "系統重啟失敗",
                        PrintLogInfo_39 = "操作失敗",
                        PrintLogInfo_40 = "搜尋失敗",
                        PrintLogInfo_41 = "",
                        PrintLogInfo_42 = "重新載入模組資訊成功",
                        PrintLogInfo_43 = "重新載入模組資訊失敗",
                        PrintLogInfo_44 = "",
                        PrintLogInfo_45 = "",
                    };
                // The simplified Chinese entries keep the same numbering, including the empty
                // ones.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    // No entry is derived from another language. Each case holds its own literal
                    // text, so changing what a message says means editing the same number in this
                    // case, in the one above and in the one below. The simplified case is more
                    // than a character conversion of the traditional one: some entries use
                    // different words, for example number 4, where the two cases use different
                    // verbs for the same in-progress read.
                    return new LocalLog_Model()
                    {
                        PrintLogInfo_1 = "未检测到耦合器模块或耦合器模块无响应",
                        PrintLogInfo_2 = "初始化IAP状态失败" ,
                        PrintLogInfo_3 = "加载模块信息成功",
                        PrintLogInfo_4 = "加载模块信息中...",
                        PrintLogInfo_5 = "加载模块信息失败",
                        PrintLogInfo_6 = "系统运行成功",
                        PrintLogInfo_7 = "系统停止成功",
                        PrintLogInfo_8 = "与装置断线",
                        PrintLogInfo_9 = "系统运行失败",
                        PrintLogInfo_10 = "选取更新Bin档与模组匹配错误",
                        PrintLogInfo_11 = "系统停止失败" ,
                        PrintLogInfo_12 = "更新完毕",
                        PrintLogInfo_13 = "上传参数成功",
                        PrintLogInfo_14 = "配站成功",
                        PrintLogInfo_15 = "与装置连线连线成功",
                        PrintLogInfo_16 = "与装置连线错误",
                        PrintLogInfo_17 = "读取配站成功",
                        PrintLogInfo_18 = "韧体更新中，请稍后...",
                        PrintLogInfo_19 = "开启档案成功",
                        PrintLogInfo_20 = "",
                        PrintLogInfo_21 = "",
                        PrintLogInfo_22 = "连线成功",
                        PrintLogInfo_23 = "连线错误",
                        PrintLogInfo_24 = "更新错误",
                        PrintLogInfo_25 = "读取配站失败",
                        PrintLogInfo_26 = "连接到耦合器成功",
                        PrintLogInfo_27 = "读取系统状态失败",
                        PrintLogInfo_28 = "搜寻模组成功",
                        PrintLogInfo_29 = "搜寻模组...",
                        PrintLogInfo_30 = "上传参数失败",
                        PrintLogInfo_31 = "配站中...",
                        PrintLogInfo_32 = "配站失败",
                        PrintLogInfo_33 = "系统重启中...",
                        PrintLogInfo_34 = "",
                        PrintLogInfo_35 = "更新失败",
                        PrintLogInfo_36 = "系统重启完成",
                        PrintLogInfo_37 = "",
                        PrintLogInfo_38 = "系统重启失败",
                        PrintLogInfo_39 = "操作失败",
                        PrintLogInfo_40 = "搜寻失败",
                        PrintLogInfo_41 = "",
                        PrintLogInfo_42 = "重新加载模块信息成功",
                        PrintLogInfo_43 = "重新加载模块信息失败",
                        PrintLogInfo_44 = "",
                        PrintLogInfo_45 = "",
                    };
                // The English entries keep the same numbering. Some of them differ in wording or
                // punctuation from the Chinese ones, so compare by number, never by text.
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    // In every language, the in-progress messages 4, 18, 29, 31 and 33 end with an
                    // ellipsis, while the result messages do not. Among the English results some
                    // end with a full stop and some do not: 6 ends with one and 7 does not. Code
                    // that appends text to a message should not assume a trailing period or a
                    // fixed ending.
                    return new LocalLog_Model()
                    {
                        PrintLogInfo_1 = "Coupler module not detected or coupler module not responding.",
                        PrintLogInfo_2 = "Initialize IAP status failed",
                        PrintLogInfo_3 = "Module information loaded successfully.",
                        PrintLogInfo_4 = "Reading module information...",
                        PrintLogInfo_5 = "Failed to load module information.",
                        PrintLogInfo_6 = "System run successful.",
                        PrintLogInfo_7 = "System stop successful",
                        PrintLogInfo_8 = "Disconnect",
                        PrintLogInfo_9 = "System run failed.",
                        PrintLogInfo_10 = ".Bin file failed",
                        PrintLogInfo_11 = "System stop failed",
                        PrintLogInfo_12 = "Update successfully",
                        PrintLogInfo_13 = "Upload parameters successfully",
                        PrintLogInfo_14 = "Pair successfully",
                        PrintLogInfo_15 = "Connect successfully",
                        PrintLogInfo_16 = "Connect  failed",
                        PrintLogInfo_17 = "Read addressing successfully",
                        PrintLogInfo_18 = "Updating...",
                        PrintLogInfo_19 = "Open file successfully",
                        PrintLogInfo_20 = "",
                        PrintLogInfo_21 = "",
                        PrintLogInfo_22 = "Connect successfully",
                        PrintLogInfo_23 = "Connect failed",
                        PrintLogInfo_24 = "Update failed",
                        PrintLogInfo_25 = "Read addressing failed",
                        PrintLogInfo_26 = "Successfully connected to coupler.",
                        PrintLogInfo_27 = "Read system status failed",
                        PrintLogInfo_28 = "Search module successfully",
                        PrintLogInfo_29 = "Searching module...",
                        PrintLogInfo_30 = "Failed to upload parameters",
                        PrintLogInfo_31 = "Addressing...",
                        PrintLogInfo_32 = "Addressing failed",
                        PrintLogInfo_33 = "System Reset...",
                        PrintLogInfo_34 = "",
                        PrintLogInfo_35 = "Update failed",
                        PrintLogInfo_36 = "System reset successfully",
                        PrintLogInfo_37 = "",
                        PrintLogInfo_38 = "System reset failed.",
                        PrintLogInfo_39 = "operation failed",
                        PrintLogInfo_40 = "Search failed",
                        PrintLogInfo_41 = "",
                        PrintLogInfo_42 = "Reloaded module information successfully",
                        PrintLogInfo_43 = "Failed to reload module information",
                        PrintLogInfo_44 = "",
                        PrintLogInfo_45 = "",
                    };
                // No fallback language is chosen here. An unsupported value does not get English
                // or any other text; it gets no model at all.
                default:
                    // Returning null rather than throwing means a bad value surfaces only where
                    // the caller first reads a message. If the caller reads a property without
                    // checking, C# raises NullReferenceException at that point, away from this
                    // switch.
                    return null;
            }
        }
        #endregion
    }
}
