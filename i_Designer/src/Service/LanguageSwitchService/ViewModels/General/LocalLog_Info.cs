/*
 * Maps a Language_ENUM value to a newly built LocalLog_Model whose numbered PrintLogInfo
 * properties hold the log and status texts for that language. LocalLog_Info implements
 * ILanguageSwitch_Info, so DoLanguage is called through that interface and returns the model typed
 * as ILanguageSwitch_Model. Every call builds a new object, so no state is shared between calls or
 * between languages. A message's meaning is carried by its slot number, and that number is the
 * same in all three language blocks. Only three enum values produce a model; any other value
 * yields null.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    /// <summary>
    /// Has no fields, and all text is written as literals in DoLanguage, so supporting another
    /// language means adding a case to the switch below.
    /// </summary>
    internal partial class LocalLog_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// 執行語系表
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Each case returns directly, so no break is needed and no case falls through. This
            // switch is the only lookup the method does.
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    // All 45 slots are set explicitly, including those given empty strings (2, 20,
                    // 21, 24, 34, 37, 41, 44, 45). The same slots are empty in the other two
                    // blocks. Filling or adding a slot here therefore needs the same edit in the
                    // zh_CN and en_US blocks, or the numbers stop lining up across languages.
                    return new Models.General.LocalLog_Model()
                    {
                        PrintLogInfo_1 = "未偵測到耦合器模組或耦合器模組無回應",
                        PrintLogInfo_2 = "",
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
                        PrintLogInfo_24 = "",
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
                // Repeats the zh_TW slot layout one for one. For example, slot 12 holds the
                // update-complete message in both blocks, so a caller reading slot 12 gets the
                // matching text whichever of the two languages is active.
                case Language_ENUM.zh_CN:
                    return new Models.General.LocalLog_Model()
                    {
                        PrintLogInfo_1 = "未检测到耦合器模块或耦合器模块无响应",
                        PrintLogInfo_2 = "",
                        PrintLogInfo_3 = "加载模块信息成功",
                        PrintLogInfo_4 = "加载模块信息中...",
                        PrintLogInfo_5 = "加载模块信息失败",
                        PrintLogInfo_6 = "系统运行成功",
                        PrintLogInfo_7 = "系统停止成功",
                        PrintLogInfo_8 = "与装置断线",
                        PrintLogInfo_9 = "系统运行失败",
                        PrintLogInfo_10 = "选取更新Bin档与模组匹配错误",
                        PrintLogInfo_11 = "系统停止失败",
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
                        PrintLogInfo_24 = "",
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
                // Some English slots share wording even though their Chinese counterparts differ.
                // Slots 15 and 22 both read "Connect successfully", and slots 16 and 23 both
                // report a failed connection. Callers should therefore pick a message by its slot
                // number, never by comparing text.
                case Language_ENUM.en_US:
                    // None of these literals contains a format placeholder, so each one is shown
                    // exactly as written and takes no arguments. Punctuation and capitalization
                    // differ from slot to slot and are kept as given.
                    return new Models.General.LocalLog_Model()
                    {
                        PrintLogInfo_1 = "Coupler module not detected or coupler module not responding.",
                        PrintLogInfo_2 = "",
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
                        PrintLogInfo_24 = "",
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

                // Reached for any Language_ENUM value that has no case here, including an integer
                // cast to the enum outside its declared members. The caller then gets null instead
                // of a fallback language, so it must check for null before reading any
                // PrintLogInfo property.
                default:
                    return null;
            }
        }
    }
}
