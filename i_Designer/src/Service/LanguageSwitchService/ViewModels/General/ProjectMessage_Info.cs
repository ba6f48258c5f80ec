/*
 * Supplies the project message texts in three languages. They cover result notices for opening,
 * saving, uploading and downloading projects and single modules, confirmation questions, placement
 * rules for the coupler and virtual modules, and current check reports for the 5V system and 24V
 * field supplies. DoLanguage switches on the requested language and returns a new
 * ProjectMessage_Model whose properties MessageInfo_1 to MessageInfo_34 are told apart only by
 * number, so that number is the sole link between a text and the place that shows it.
 */
namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    using System;
    using System.Runtime.ExceptionServices;

    using i_Designer.ENUMS.LanguageSwitch;
    using i_Designer.Service.LanguageSwitchService.Models;
    using i_Designer.Service.LanguageSwitchService.Models.General;
    using i_Designer.Service.LanguageSwitchService.ViewModels;

    partial class ProjectMessage_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Because the property names carry no meaning, each number must hold the same message
            // in every language; moving a text to another number in one block alone would change
            // the message for that language only. MessageInfo_6, 8, 22, 23, the 28 and 29 pair,
            // and 31 are worded as yes-or-no questions, while the others are plain statements.
            switch (language)
            {
                // Several entries read as fragments to be joined around a number: MessageInfo_2
                // opens a sentence that MessageInfo_3, 4, 32 or 33 finishes after a slot number,
                // and MessageInfo_28 ends with an open parenthesis and station label that
                // MessageInfo_29 closes after the station number.
                case Language_ENUM.zh_TW:
                    // The four shortage endings each end in a newline, so several reports placed
                    // one after another fall on separate lines; with slot 5, MessageInfo_2, 5 and
                    // MessageInfo_4 read 自插槽5起，系統 5V 供電不足，請將電源模組調整至此插槽前。 followed by a line break.
                    return new ProjectMessage_Model
                    {
                        //電流檢查正常
                        MessageInfo_1 = "電流檢查正常",

                        //自插槽
                        MessageInfo_2 = "自插槽",

                        //起，系統 5V 總電流不足，請新增電源模組或至「電源電流設定」確認供應電流。\n
                        MessageInfo_3 = "起，系統 5V 總電流不足，請新增電源模組或至「電源電流設定」確認供應電流。\n",

                        //起，系統 5V 供電不足，請將電源模組調整至此插槽前。\n
                        MessageInfo_4 = "起，系統 5V 供電不足，請將電源模組調整至此插槽前。\n",

                        //提示訊息：「請先放置Coupler」。
                        MessageInfo_5 = "請先放置Coupler",

                        //提示訊息：「此操作將會關閉目前離線專案，是否要進行儲存？」。
                        MessageInfo_6 = "此操作將會關閉目前離線專案，是否要進行儲存？",

                        // 提示訊息：「不支援放置兩個或以上Coupler」。
                        MessageInfo_7 = "不支援放置兩個或以上Coupler",

                        //「此操作將會中斷目前連線，是否繼續？」。
                        MessageInfo_8 = "此操作將會中斷目前連線，是否繼續？",

                        //可用電流不足，請添加電源模組
                        MessageInfo_9 = "",

                        //選取移動模組有誤
                        MessageInfo_10 = "選取移動模組有誤",

                        //不可單獨複製虛擬模組
                        MessageInfo_11 = "不可單獨複製虛擬模組",

                        //"專案儲存失敗"
                        MessageInfo_12 = "專案儲存失敗",

                        //請新增電源模組或調整模組順序。
                        MessageInfo_13 = "",

                        //開啟專案成功
                        MessageInfo_14 = "開啟專案成功",

                        //已開啟新專案
                        MessageInfo_15 = "已開啟新專案",

                        //請先點選左上方下拉清單選擇系列別
                        MessageInfo_16 = "請先點選左上方下拉清單選擇系列別",

                        //專案上傳成功
                        MessageInfo_17 = "專案上傳成功",

                        //專案上傳失敗
                        MessageInfo_18 = "專案上傳失敗",

                        //專案下載成功
                        MessageInfo_19 = "專案下載成功",

                        //專案下載失敗
                        MessageInfo_20 = "專案下載失敗",

                        //專案儲存完畢
                        MessageInfo_21 = "專案儲存完畢",

                        //模組比對成功，是否要將專案上傳至線上模組？
                        MessageInfo_22 = "模組比對成功，是否要將專案上傳至線上模組？",

                        //檢測到線上模組正在運行，是否要將系統停止並繼續？
                        MessageInfo_23 = "檢測到線上模組正在運行，是否要將系統停止並繼續？",

                        //專案模組與實際模組與不匹配
                        MessageInfo_24 = "專案模組與實際模組與不匹配",

                        //已新增 Coupler。可依實際環境至「電源設定」調整現場 24V 供應電流。
                        MessageInfo_25 = "已新增 Coupler。可依實際環境至「電源設定」調整現場 24V 供應電流。",

                        //單片模組上傳成功
                        MessageInfo_26 = "單片模組上傳成功",

                        //單片模組上傳失敗
                        MessageInfo_27 = "單片模組上傳失敗",

                        //模組比對成功，是否要將模組(站號：
                        MessageInfo_28 = "模組比對成功，是否要將模組(站號：",

                        //)參數寫入線上模組？
                        MessageInfo_29 = ")參數寫入線上模組？",

                        //模組上傳失敗，請檢查模組配置及參數是否正確
                        MessageInfo_30 = "模組上傳失敗，請檢查模組配置及參數是否正確",

                        //確定要清除模組嗎？
                        MessageInfo_31 = "確定要清除模組嗎？",

                        //起，現場 24V 總電流不足，請新增電源模組或至「電源電流設定」確認供應電流。\n
                        MessageInfo_32 = "起，現場 24V 總電流不足，請新增電源模組或至「電源電流設定」確認供應電流。\n",

                        //起，現場 24V 供電不足，請將電源模組調整至此插槽前。
                        MessageInfo_33 = "起，現場 24V 供電不足，請將電源模組調整至此插槽前。\n",

                        //電源模組已自動插入至電流不足位置
                        MessageInfo_34 = "電源模組已自動插入至電流不足位置"
                    };
                // The zh_CN block quotes dialog names with “ ” marks where zh_TW uses 「 」, and its
                // shortage messages point to 电源设置, the same text the power dialog uses as its
                // title in this language.
                case Language_ENUM.zh_CN:
                    // MessageInfo_25 names the power dialog by the title its FormText has in each
                    // language, 電源設定, 电源设置 and Power Settings, so renaming that dialog means
                    // editing this message in all three blocks too.
                    return new ProjectMessage_Model
                    {
                        //電流檢查正常
                        MessageInfo_1 = "电流检查正常",

                        //自插槽
                        MessageInfo_2 = "自插槽",

                        //起，系統 5V 總電流不足，請新增電源模組或至「電源電流設定」確認供應電流。\n
                        MessageInfo_3 = "起，系统 5V 总电流不足，请新增电源模块或至“电源设置”确认供应电流。\n",

                        //起，系統 5V 供電不足，請將電源模組調整至此插槽前。\n
                        MessageInfo_4 = "起，系统 5V 供电不足，请将电源模块调整至此插槽前。\n",

                        //提示訊息：「請先放置Coupler」。
                        MessageInfo_5 = "请先放置Coupler",

                        //提示訊息：「此操作將會關閉目前離線專案，是否要進行儲存？」。
                        MessageInfo_6 = "此操作将会关闭目前离线专案，是否要进行储存？",

                        // 提示訊息：「不支援放置兩個或以上Coupler」。
                        MessageInfo_7 = "不支援放置两个或以上Coupler",

                        //「此操作將會中斷目前連線，是否繼續？」。
                        MessageInfo_8 = "此操作将会中断目前连线，是否继续？",

                        //可用電流不足，請添加電源模組
                        MessageInfo_9 = "可用电流不足，请添加电源模块",

                        //選取移動模組有誤
                        MessageInfo_10 = "选取移动模组有误",

                        //不可單獨複製虛擬模組
                        MessageInfo_11 = "不可单独複製虚拟模组",

                        //"專案儲存失敗"
                        MessageInfo_12 = "专案储存失败",

                        //請新增電源模組或調整模組順序。
                        MessageInfo_13 = "请新增电源模块或调整模块顺序。",

                        //開啟專案成功
                        MessageInfo_14 = "开启专案成功",

                        //已開啟新專案
                        MessageInfo_15 = "已开启新专案",

                        //請先點選左上方下拉清單選擇系列別
                        MessageInfo_16 = "请先点选左上方下拉清单选择系列别",

                        //專案上傳成功
                        MessageInfo_17 = "专案上传成功",

                        //專案上傳失敗
                        MessageInfo_18 = "专案上传失败",

                        //專案下載成功
                        MessageInfo_19 = "专案下载成功",

                        //專案下載失敗
                        MessageInfo_20 = "专案下载失败",

                        //專案儲存完畢
                        MessageInfo_21 = "专案储存完毕",

                        //模組比對成功，是否要將專案上傳至線上模組？
                        MessageInfo_22 = "模组比对成功，是否要将专案上传至线上模组？",

                        //檢測到線上模組正在運行，是否要將系統停止並繼續？
                        MessageInfo_23 = "检测到线上模组正在运行，是否要将系统停止并继续？",

                        //專案模組與實際模組與不匹配
                        MessageInfo_24 = "专案模组与实际模组与不匹配",

                        //已新增 Coupler。可依實際環境至「電源設定」調整現場 24V 供應電流。
                        MessageInfo_25 = "已新增 Coupler。可依实际环境至“电源设置”调整现场 24V 供应电流。",

                        //單片模組上傳成功
                        MessageInfo_26 = "单片模组上传成功",

                        //單片模組上傳失敗
                        MessageInfo_27 = "单片模组上传失败",

                        //模組比對成功，是否要將模組(站號：
                        MessageInfo_28 = "模组比对成功，是否要将模组(站号：",

                        //)參數寫入線上模組？
                        MessageInfo_29 = ")参数写入线上模组？",

                        //模組上傳失敗，請檢查模組配置及參數是否正確
                        MessageInfo_30 = "模组上传失败，请检查模组配置及参数是否正确",

                        //確定要清除模組嗎？
                        MessageInfo_31 = "确定要清除模块吗？",

                        //起，現場 24V 總電流不足，請新增電源模組或至「電源電流設定」確認供應電流。\n
                        MessageInfo_32 = "起，现场 24V 总电流不足，请新增电源模块或至“电源设置”确认供应电流。\n",

                        //起，現場 24V 供電不足，請將電源模組調整至此插槽前。
                        MessageInfo_33 = "起，现场 24V 供电不足，请将电源模块调整至此插槽前。\n",

                        //電源模組已自動插入至電流不足位置
                        MessageInfo_34 = "电源模块已自动插入至电流不足位置"
                    };

                    // In English the shortage endings start with a space and the word onward, so
                    // MessageInfo_2, slot 5 and MessageInfo_33 read From slot 5 onward:
                    // Insufficient field power supply (24V). Please move a power module before
                    // this slot. followed by a line break; the leading space is what keeps the
                    // number apart from onward.
                    case Language_ENUM.en_US:
                    // The double quotes around Power Settings are escaped as \" inside the C#
                    // literals and appear in the message as plain quote marks; MessageInfo_28 ends
                    // in (ID: with no space, so with station 3 the pair reads
                    // ...upload(ID:3)Parameter writing to online module?
                    return new ProjectMessage_Model
                    {
                        // Current check passed.
                        MessageInfo_1 = "Current check passed.",

                        // From slot
                        MessageInfo_2 = "From slot ",

                        // Insufficient total system current (5V). Please add a power module or verify supply current in "Power Settings".
                        MessageInfo_3 = " onward: Insufficient total system current (5V). Please add a power module or verify supply current in \"Power Settings\".\n",

                        // Insufficient system power supply (5V). Please move a power module before this slot.
                        MessageInfo_4 = " onward: Insufficient system power supply (5V). Please move a power module before this slot.\n",

                        // Please place the Coupler first
                        MessageInfo_5 = "Please place the Coupler first",

                        // This operation will close the current offline project. Do you want to save it?
                        MessageInfo_6 = "This operation will close the current offline project. Do you want to save it?",

                        // Placing two or more Couplers is not supported
                        MessageInfo_7 = "Placing two or more Couplers is not supported",

                        // This operation will interrupt the current connection. Do you want to continue?
                        MessageInfo_8 = "This operation will interrupt the current connection. Do you want to continue?",

                        // Insufficient current available. Please add a power module.
                        MessageInfo_9 = "Insufficient current available. Please add a power module.",

                        // Wrong selection of move module
                        MessageInfo_10 = "Wrong selection of move module",

                        // Virtual modules cannot be copied individually
                        MessageInfo_11 = "Virtual modules cannot be copied individually",

                        // Project save failed
                        MessageInfo_12 = "Project save failed",

                        // Please add a power module or adjust the module order.
                        MessageInfo_13 = "Please add a power module or adjust the module order.",

                        // Project opened successfully
                        MessageInfo_14 = "Project opened successfully",

                        //已開啟新專案
                        MessageInfo_15 = "New project opened",

                        // Please first click the drop-down list on the upper left to select the series
                        MessageInfo_16 = "Please first click the drop-down list on the upper left to select the series",

                        // Project upload successful
                        MessageInfo_17 = "Project upload successful",

                        // Project upload failed
                        MessageInfo_18 = "Project upload failed",

                        // Project download successful
                        MessageInfo_19 = "Project download successful",

                        // Project download failed
                        MessageInfo_20 = "Project download failed",

                        // Project saved successfully
                        MessageInfo_21 = "Project saved successfully",

                        // Module comparison successful, do you want to upload the project to the online modules?
                        MessageInfo_22 = "Module comparison successful, do you want to upload the project to the online modules?",

                        // The online modules is detected to be running, do you want to stop the system and continue?
                        MessageInfo_23 = "The online modules is detected to be running, do you want to stop the system and continue?",

                        // The project module does not match the actual module
                        MessageInfo_24 = "The project module does not match the actual module",

                        // Coupler added. Go to "Power Settings" to adjust the 24V field supply current based on your setup.
                        MessageInfo_25 = "Coupler added. Go to \"Power Settings\" to adjust the 24V field supply current based on your setup.",

                        // Single module upload successful
                        MessageInfo_26 = "Single module upload successful",

                        // Single module upload failed
                        MessageInfo_27 = "Single module upload failed",

                        // The module comparison is successful. Do you want to upload(ID:
                        MessageInfo_28 = "The module comparison is successful. Do you want to upload(ID:",

                        // )Parameter writing to online module?
                        MessageInfo_29 = ")Parameter writing to online module?",

                        // Module upload failed, please check the module configuration and parameters are correct
                        MessageInfo_30 = "Module upload failed, please check the module configuration and parameters are correct",

                        // Are you sure you want to clear the module?
                        MessageInfo_31 = "Are you sure you want to clear the module?",

                        // Insufficient total field current (24V). Please add a power module or verify supply current in "Power Settings".
                        MessageInfo_32 = " onward: Insufficient total field current (24V). Please add a power module or verify supply current in \"Power Settings\".\n",

                        // Insufficient field power supply (24V). Please move a power module before this slot.
                        MessageInfo_33 = " onward: Insufficient field power supply (24V). Please move a power module before this slot.\n",

                        // Power module automatically inserted where current is insufficient.
                        MessageInfo_34 = "Power module automatically inserted where current is insufficient."
                    };
                // Languages outside the three cases return null, so no message text is available
                // and the caller must check for it.
                default: return null;
            }
        }
    }
}
