/*
 * Maps a language value to a new ProjectMessage_Model filled with thirty-one numbered prompt and
 * result strings. They cover export, import, project save, open, upload and download, coupler
 * placement, virtual and moved modules, and module comparison. DoLanguage is the only member. It
 * reads and writes no fields, so it needs no call order and every call gives its own object.
 * Messages 28 and 29 are two halves of one sentence. The first ends with an opening parenthesis
 * and the second starts with the closing one, so a value placed between them sits inside the
 * brackets.
 */
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    /// <summary>
    /// Supplies the prompts and result messages for project operations. Messages are addressed by
    /// number rather than by meaning, so the number is the contract with the callers.
    /// </summary>
    partial class ProjectMessage_Info : ILanguageSwitch_Info
    {
        #region 實作語言切換類別
        /// <summary>
        /// Creates a new message model for zh_TW, zh_CN or en_US, and returns null for any other
        /// language. A caller must check for null before showing any message.
        /// </summary>
        public Models.ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            // Selection is by exact enum value. There is no fallback from zh_CN to zh_TW or to
            // English, so a language added to the enum shows no project messages until it gets its
            // own case here.
            switch (language)
            {
                // Each case must fill all thirty-one numbered messages with the same meaning at
                // the same number. A caller uses the same number whatever the language, so a
                // shifted or missing entry shows the wrong text.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    // Each case returns from inside the object initializer, so no case falls
                    // through and nothing after the switch runs. Messages 6, 8, 22, 23, 25 and 31,
                    // and the joined 28 and 29, are phrased as questions for the user to confirm,
                    // while the rest only report a result.
                    return new ProjectMessage_Model()
                    {
                        MessageInfo_1 = "匯出成功",
                        MessageInfo_2 = "匯出失敗",
                        MessageInfo_3 = "匯入成功",
                        MessageInfo_4 = "匯入失敗",
                        MessageInfo_5 = "請先放置Coupler",
                        MessageInfo_6 = "此操作將會關閉目前離線專案，是否要進行儲存？",
                        MessageInfo_7 = "不支援放置兩個或以上Coupler",
                        MessageInfo_8 = "此操作將會中斷目前連線，是否繼續？",
                        MessageInfo_9 = "專案虛擬模組設定有誤",
                        MessageInfo_10 = "選取移動模組有誤",
                        MessageInfo_11 = "不可單獨複製虛擬模組",
                        MessageInfo_12 = "專案儲存失敗",
                        MessageInfo_13 = "專案讀取失敗",
                        MessageInfo_14 = "開啟專案成功",
                        MessageInfo_15 = "已開啟新專案",
                        MessageInfo_16 = "請先點選左上方下拉清單選擇系列別",
                        MessageInfo_17 = "專案上傳成功",
                        MessageInfo_18 = "專案上傳失敗",
                        MessageInfo_19 = "專案下載成功",
                        MessageInfo_20 = "專案下載失敗",
                        MessageInfo_21 = "專案儲存完畢",
                        MessageInfo_22 = "模組比對成功，是否要將專案上傳至線上模組？",
                        MessageInfo_23 = "檢測到線上模組正在運行，是否要將系統停止並繼續？",
                        MessageInfo_24 = "專案模組與實際模組與不匹配",
                        MessageInfo_25 = "此操作將會關閉目前專案，是否繼續？",
                        MessageInfo_26 = "單片模組上傳成功",
                        MessageInfo_27 = "單片模組上傳失敗",
                        MessageInfo_28 = "模組比對成功，是否要將模組(站號：",
                        MessageInfo_29 = ")參數寫入線上模組？",
                        MessageInfo_30 = "模組上傳失敗，請檢查模組配置及參數是否正確",
                        MessageInfo_31 = "確定要清除模組嗎？"
                    };
                // The simplified Chinese entries follow the same numbering and the same split at
                // messages 28 and 29.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    // As in zh_TW, the word Coupler stays in Latin letters in messages 5 and 7, so
                    // it reads the same in all three languages. If message 28 and then message 29
                    // were joined around a station number of 3, the text here would read
                    // "模组比对成功，是否要将模组(站号：3)参数写入线上模组？".
                    return new ProjectMessage_Model()
                    {
                        MessageInfo_1 = "汇出成功",
                        MessageInfo_2 = "汇出失败",
                        MessageInfo_3 = "汇入成功",
                        MessageInfo_4 = "汇入失败",
                        MessageInfo_5 = "请先放置Coupler",
                        MessageInfo_6 = "此操作将会关闭目前离线专案，是否要进行储存？",
                        MessageInfo_7 = "不支援放置两个或以上Coupler",
                        MessageInfo_8 = "此操作将会中断目前连线，是否继续？",
                        MessageInfo_9 = "专案虚拟模组设定有误",
                        MessageInfo_10 = "选取移动模组有误",
                        MessageInfo_11 = "不可单独複製虚拟模组",
                        MessageInfo_12 = "专案储存失败",
                        MessageInfo_13 = "专案读取失败",
                        MessageInfo_14 = "开启专案成功",
                        MessageInfo_15 = "已开启新专案",
                        MessageInfo_16 = "请先点选左上方下拉清单选择系列别",
                        MessageInfo_17 = "专案上传成功",
                        MessageInfo_18 = "专案上传失败",
                        MessageInfo_19 = "专案下载成功",
                        MessageInfo_20 = "专案下载失败",
                        MessageInfo_21 = "专案储存完毕",
                        MessageInfo_22 = "模组比对成功，是否要将专案上传至线上模组？",
                        MessageInfo_23 = "检测到线上模组正在运行，是否要将系统停止并继续？",
                        MessageInfo_24 = "专案模组与实际模组与不匹配",
                        MessageInfo_25 = "此操作将会关闭目前专案，是否继续？",
                        MessageInfo_26 = "单片模组上传成功",
                        MessageInfo_27 = "单片模组上传失败",
                        MessageInfo_28 = "模组比对成功，是否要将模组(站号：",
                        MessageInfo_29 = ")参数写入线上模组？",
                        MessageInfo_30 = "模组上传失败，请检查模组配置及参数是否正确",
                        MessageInfo_31 = "确定要清除模块吗？"
                    };
                // The English halves of 28 and 29 also rely on the caller inserting the station
                // number between them.
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    // Joined the same way around 3, messages 28 and 29 read "The module comparison
                    // is successful. Do you want to upload(ID:3)Parameter writing to online
                    // module?". Nothing is added between the halves except the inserted value, so
                    // any spacing has to be in the strings themselves.
                    return new ProjectMessage_Model()
                    {
                        MessageInfo_1 = "Export successfully",
                        MessageInfo_2 = "Export failed",
                        MessageInfo_3 = "Import successfully",
                        MessageInfo_4 = "Import failed",
                        MessageInfo_5 = "Please place the Coupler first",
                        MessageInfo_6 = "This operation will close the current offline project. Do you want to save it?",
                        MessageInfo_7 = "Placing two or more Couplers is not supported",
                        MessageInfo_8 = "This operation will interrupt the current connection. Do you want to continue?",
                        MessageInfo_9 = "The project virtual module setting is incorrect",
                        MessageInfo_10 = "Wrong selection of move module",
                        MessageInfo_11 = "Virtual modules cannot be copied individually",
                        MessageInfo_12 = "Project save failed",
                        MessageInfo_13 = "Project read failed",
                        MessageInfo_14 = "Project opened successfully",
                        MessageInfo_15 = "A new project has been opened",
                        MessageInfo_16 = "Please first click the drop-down list on the upper left to select the series",
                        MessageInfo_17 = "Project upload successful",
                        MessageInfo_18 = "Project upload failed",
                        MessageInfo_19 = "Project download successful",
                        MessageInfo_20 = "Project download failed",
                        MessageInfo_21 = "Project saved successfully",
                        MessageInfo_22 = "Module comparison successful, do you want to upload the project to the online modules?",
                        MessageInfo_23 = "The online modules is detected to be running, do you want to stop the system and continue?",
                        MessageInfo_24 = "The project module does not match the actual module",
                        MessageInfo_25 = "This operation will close the current project. Do you want to continue?",
                        MessageInfo_26 = "Single module upload successful",
                        MessageInfo_27 = "Single module upload failed",
                        MessageInfo_28 = "The module comparison is successful. Do you want to upload(ID:",
                        MessageInfo_29 = ")Parameter writing to online module?",
                        MessageInfo_30 = "Module upload failed, please check the module configuration and parameters are correct",
                        MessageInfo_31 = "Are you sure you want to clear the module?"
                    };
                // This case is reached by every enum value other than the three above. That
                // includes an integer cast to the enum type that matches no named value.
                default:
                    // The method returns null here instead of falling back to a default set, so
                    // the caller alone decides what to show when a language has no messages.
                    return null;
            }
        }
        #endregion
    }
}
