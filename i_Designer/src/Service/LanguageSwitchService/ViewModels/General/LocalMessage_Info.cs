/*
 * Maps an interface language to a complete set of dialog and status texts. A caller passes a
 * Language_ENUM value to DoLanguage, which builds a new LocalMessage_Model with every numbered
 * MessageInfo property filled in that language. Any value other than the three handled cases
 * returns null. The class keeps no state, so each call returns a separate object. The same numbers
 * appear in every branch, so calling code reads one property name and gets the text for whichever
 * language was chosen. Many entries are fragments that begin or end with punctuation, so a station
 * number, version, count or error code can be joined between them.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using System;
using System.Linq;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    /// <summary>
    /// Implements ILanguageSwitch_Info with one method and no fields, so an instance carries
    /// nothing between calls and one instance can serve any number of language changes. With no
    /// access modifier the class is internal to its assembly. All texts sit inline in DoLanguage,
    /// so changing a wording means editing the matching entry in each of the three branches. This
    /// keeps a given MessageInfo number pointing at the same message in every language.
    /// </summary>
    class LocalMessage_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Selects a branch by the given language, constructs a fresh LocalMessage_Model with an
        /// object initializer that assigns MessageInfo_1 through MessageInfo_136, and returns it
        /// typed as ILanguageSwitch_Model. A new object is allocated on every call, so a caller
        /// that edits a returned text does not change what later calls return. It also means two
        /// screens asking for the same language hold separate objects. The method reads no outside
        /// state, so the result depends only on the argument. Only zh_TW, zh_CN and en_US produce a
        /// non-null result; any other enum value falls to the default case.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Every case section ends in a return, which is what lets the sections end without a
            // break. C# forbids falling from one section into the next, so a new language added
            // here must also end in a return or break before the following label. Case order has
            // no effect on the result because each label matches exactly one enum value. An
            // unhandled value, including one cast from an integer outside the declared members,
            // goes to default.
            switch (language)
            {
                // Traditional Chinese branch. The texts read as sentences or as fragments, and the
                // fragments are shaped to sit around a value. For example, MessageInfo_63 ends
                // with an open parenthesis and a station label, and MessageInfo_64 begins with the
                // closing parenthesis. Joining MessageInfo_63, the station "3" and MessageInfo_64
                // reads "恢復出廠設定將會把該模組(站號 : 3)所有設定清除，請問是否確定要執行?". MessageInfo_111 and
                // MessageInfo_112 form a similar pair around a duplicated alias address.
                case Language_ENUM.zh_TW:
                    // In the object initializer, the constructor runs first and then each listed
                    // property is assigned in the order written. A property left out keeps
                    // whatever LocalMessage_Model gives it by default. Every number from 1 to 136
                    // is listed here and in the other two branches, so a caller using one of the
                    // three languages never meets an unassigned entry. Adding MessageInfo_137 to
                    // the model therefore means adding it to all three initializers.
                    return new LocalMessage_Model()
                    {
                        MessageInfo_1 = "提示",
                        MessageInfo_2 = "更新檔版本比目前系統版本舊,是否繼續執行更新?",
                        MessageInfo_3 = "步驟1: 請確認GFMS-RM01N的RUN電源指示燈已熄滅後拔除USB線再重新接上USB線。步驟2: 按下OK",
                        MessageInfo_4 = "請重新連接USB再連線",
                        MessageInfo_5 = "模組站號重複設定",
                        MessageInfo_6 = "警告",
                        MessageInfo_7 = "通道",
                        MessageInfo_8 = "錯誤",
                        MessageInfo_9 = "訊息",
                        MessageInfo_10 = "注意!參數匯入功能不支援修改站號功能",
                        MessageInfo_11 = "連接控制模組失敗",
                        MessageInfo_12 = "連接通訊模組失敗",
                        MessageInfo_13 = "系統將依通道 1 站號區間自動搜尋模組",
                        MessageInfo_14 = "Slave 模組不支援鮑率 1228800。若將 Gateway 設為此鮑率，將無法與 Slave 模組通訊。",
                        MessageInfo_15 = "離線專案不支援單片Slave模組參數設定編輯",
                        MessageInfo_16 = "請修正完成後再繼續。",
                        MessageInfo_17 = "模組參數寫入失敗",
                        MessageInfo_18 = "上傳參數失敗，原因如下:\r\n",
                        MessageInfo_19 = "切換至「主站模式」後，系統將無法對從站 (Slave) 模組進行讀寫操作。\r\n是否確認要變更模式？",
                        MessageInfo_20 = "當前模組尚未提供組態檔",
                        MessageInfo_21 = "請問是否要將軟體設置重置?",
                        MessageInfo_22 = "模組站號 : ",
                        MessageInfo_23 = "目前通道 1 為「主站模式」，不支援從站模組讀寫功能。若要進行搜尋，請依序執行以下步驟：\r\n1. 將通道 1 模式切換成「從站模式」。\r\n2. 設定「起始站號」與「結束站號」決定搜尋範圍。\r\n3. 完成上傳重新執行搜尋。",
                        MessageInfo_24 = "IP網域格式錯誤(正確範例:192.168.1)",
                        MessageInfo_25 = "無法找到對應的實體模組。",
                        MessageInfo_26 = "目前耦合器韌體版本小於1.1.1.r版本，請先更新版本",
                        MessageInfo_27 = "IP格式錯誤",
                        MessageInfo_28 = "子網路遮罩格式錯誤",
                        MessageInfo_29 = "閘道器格式錯誤",
                        MessageInfo_30 = "讀取Coupler模組資訊失敗",
                        MessageInfo_31 = "讀取Slave模組(站號 : ",
                        MessageInfo_32 = "搜尋IP失敗",
                        MessageInfo_33 = "使用者選擇的 Bin 檔，與模組型號不同，請重試一次。",
                        MessageInfo_34 = "選擇更新檔",
                        MessageInfo_35 = "更新失敗",
                        MessageInfo_36 = "為了偵測模組是否有新的韌體版本，請問是否要將系統停止?",
                        MessageInfo_37 = "韌體版本已為最新版本，無需進行更新",
                        MessageInfo_38 = "更新完畢",
                        MessageInfo_39 = "模組列表中有模組尚未進行韌體的重大更新，如未更新可能將造成使用上發生問題，請問您是否要繼續更新?",
                        MessageInfo_40 = "目前仍在更新當中，請問是否要終止更新?",
                        MessageInfo_41 = "請選擇至少一個模組",
                        MessageInfo_42 = "同步通訊方式失敗",
                        MessageInfo_43 = ")資訊不完整，請確認模組是否正確連接並點擊[自動配站]或[重新載入]重新讀取模組資訊，或確認模組韌體版本是否為最新版並進行更新。如上述方法皆無法解決問題時，請聯絡原廠",
                        MessageInfo_44 = "更新檔的硬體版本與模組的硬體版本不相同",
                        MessageInfo_45 = "更新檔有錯誤",
                        MessageInfo_46 = "偵測到同時連接2個Coupler，i-Designer只能連接1個Coupler",
                        MessageInfo_47 = "設置完成，請拔除USB線再重新接上USB線再重新連線",
                        MessageInfo_48 = "請問是否要將系統停止以讀取Slave模組參數設定?",
                        MessageInfo_49 = "請勿同時刪除一般模組與未選取父模組的子模組!",
                        MessageInfo_50 = "目前離線專案規劃數據超出範圍將導致系統運行時模組無法進行正常輪詢動作，仍要儲存此離線專案規劃嗎？",
                        MessageInfo_51 = "提示：匯入功能不會變更『站號』設定。執行前請確認專案檔案與實際模組之站號一致。",
                        MessageInfo_52 = "請檢查以下設定是否為空值：\n",
                        MessageInfo_53 = "偵測到以下模組有無效設定，請將模組設定修正為有效參數後再上傳參數 : ",
                        MessageInfo_54 = "上下標設定範圍錯誤",
                        MessageInfo_55 = "診斷模組同類型只允許加入一個",
                        MessageInfo_56 = "診斷模組順序為固定，無法更動",
                        MessageInfo_57 = "模組數量上限為 30 片。請移除多餘模組後再重新儲存專案。",
                        MessageInfo_58 = "請確認以下站號不重複後，再儲存專案：",
                        MessageInfo_59 = "修改此設定將造成虛擬模組Port與Mode不匹配，請問是否繼續設定?",
                        MessageInfo_60 = "虛擬模組通訊埠與所屬串口模式不匹配或錯誤",
                        MessageInfo_61 = "通道",
                        MessageInfo_62 = "，請將模組設定修正為有效參數後再上傳參數",
                        MessageInfo_63 = "恢復出廠設定將會把該模組(站號 : ",
                        MessageInfo_64 = ")所有設定清除，請問是否確定要執行?",
                        MessageInfo_65 = "模組名稱 : ",
                        MessageInfo_66 = "IP位址與閘道器網域不相同",
                        MessageInfo_67 = "下載完成",
                        MessageInfo_68 = "進行此更新系統會將模組回復至出廠設定。\n請問是否確定要繼續更新？",
                        MessageInfo_69 = "下載失敗",
                        MessageInfo_70 = "偵測到模組GX-CM111需要更新至 1.0.10 以上版本，",
                        MessageInfo_71 = "偵測到新版GW韌體版本，請問是否要更新?",
                        MessageInfo_72 = "Coupler無回應",
                        MessageInfo_73 = "自動更新更新檔已毀損或已遺失",
                        MessageInfo_74 = "每一個Port只允許有一個SubF_Control_Status虛擬模組",
                        MessageInfo_75 = "有Port同時存在2個以上SubF_Control_Status虛擬模組，請將設定修正後再上傳參數。",
                        MessageInfo_76 = "類比模組修改偏移量或上下標後，在上傳參數後需重新送電才能將設定寫入模組。",
                        MessageInfo_77 = "不要再顯示此訊息。",
                        MessageInfo_78 = "溫度模組修改設定後，在上傳參數後需重新送電才能將設定寫入模組。",
                        MessageInfo_79 = "偵測到GFTL模組，請問是否要以底板模式連線? 如果是的話，請設定底板模式的通訊方式; 否的話，將以單片模式連線。",
                        MessageInfo_80 = "虛擬模組已超過上限（32片），請重新調整設定。",
                        MessageInfo_81 = "輸入/出數據總量已超過 1024 Bytes 限制，請調整配置。",
                        MessageInfo_82 = "超過實體模組數量上限30片，目前片數 : ",
                        MessageInfo_83 = "超過實體模組+虛擬模組數量上限64片，目前片數 : ",
                        MessageInfo_84 = "目前總計輸入數據 : ",
                        MessageInfo_85 = "目前總計輸出數據 : ",
                        MessageInfo_86 = "(正常)",
                        MessageInfo_87 = "(超出範圍)",
                        MessageInfo_88 = "超出範圍會導致模組無法進行正常輪詢動作。",
                        MessageInfo_89 = "您是否要忽略此警告並繼續運行？",
                        MessageInfo_90 = "一個Port不可同時存在2個以上SubF_Control_Status虛擬模組",
                        MessageInfo_91 = "韌體版本格式錯誤",
                        MessageInfo_92 = "專案檔與系列別不相符。",
                        MessageInfo_93 = "讀取專案模組與實際模組數量不相符。",
                        MessageInfo_94 = "儲存成功",
                        MessageInfo_95 = "無法讀取該模組型號，此模組可能已損毀。",
                        MessageInfo_96 = "讀取參數之模組與實際匯入實際模組不相符。",
                        MessageInfo_97 = "開啟模組參數檔案失敗，可能是設定檔錯誤或損毀。",
                        MessageInfo_98 = "匯入與實際模組參數設定結構不相同，故無法匯入參數，匯入參數設定檔韌體版本: ",
                        MessageInfo_99 = "選擇匯入設定檔",
                        MessageInfo_100 = "，當前模組韌體版本: ",
                        MessageInfo_101 = "，\r\n您可以嘗試使用以下2種方法排除狀況:\r\n(1)請確認參數設定檔與實際模組韌體版本相通後再次嘗試匯入參數\r\n(2)請聯絡原廠技術人員以解決問題",
                        MessageInfo_102 = "匯出設定檔",
                        MessageInfo_103 = "重新載入模組參數設定失敗",
                        MessageInfo_104 = "偵測到 Master 模組目前為更新狀態，請繼續進行更新",
                        MessageInfo_105 = "偵測到 Master 模組目前為初始版本，i-Designer目前不支援該韌體版本。\r\n建議您立即進行更新以獲得最新功能與安全性修正。\r\n是否要立即進行更新？\r\n若選擇不更新，將自動中斷斷線。",
                        MessageInfo_106 = "讀取模組(站號 : ",
                        MessageInfo_107 = "請嘗試斷電後重新上電後再重新連線。",
                        MessageInfo_108 = "韌體更新失敗",
                        MessageInfo_109 = "系統重啟失敗",
                        MessageInfo_110 = "，錯誤碼 : ",
                        MessageInfo_111 = "發現有重複的別名地址 : ",
                        MessageInfo_112 = "，請修正後再寫入！",
                        MessageInfo_113 = "設定已完成，請斷電後重新上電，使新設定生效，再按「OK」，系統將自動重新載入設定。",
                        MessageInfo_114 = "偵測到可用電流不足，請問是否要繼續儲存?",
                        MessageInfo_115 = "",
                        MessageInfo_116 = "",
                        MessageInfo_117 = "找不到任何可用網卡。",
                        MessageInfo_118 = "請選擇網卡!",
                        MessageInfo_119 = "請輸入正確的序列埠名稱（格式：COM+數字，例如 COM1、COM5）",
                        MessageInfo_120 = ")，當您遇到模組(無回應)或(模組資訊異常)時您可以嘗試使用以下2種方法排除狀況:\r\n(1)請確認模組是否正確連接且modbus站號不重複後，點擊[搜尋]使控制模組重新取得正確的模組資訊\r\n(2)如上述方法皆無法解決問題時，請聯絡原廠。",
                        MessageInfo_121 = "(無回應)",
                        MessageInfo_122 = "(模組資訊異常)",
                        MessageInfo_123 = "(讀取參數失敗)",
                        MessageInfo_124 = ")，當您遇到模組(讀取參數失敗)時您可以嘗試使用以下3種方法排除狀況:\r\n(1)請確認模組是否正確連接並點擊[搜尋]或[重新載入]重新讀取模組資訊\r\n(2)確認模組韌體版本是否為最新版並進行更新\r\n(3)如上述方法皆無法解決問題時，請聯絡原廠。",
                        MessageInfo_125 = "目前為系統運行狀態，預設採 (BA / DCBA) 格式解析數據。\r\n若需套用各模組特定的數據回覆型式，請先停止系統以利自動讀取設定；讀取完成後，再次系統運行即可自動套用各模組之專屬解析配置。",
                        MessageInfo_126 = "若繼續操作，目前的變更將被捨棄並還原為原始設定。\r\n[是]：捨棄變更並還原，直接執行動作。\r\n[否]：取消動作，請在上傳參數後再繼續。\r\n是否確定要繼續執行？",
                        MessageInfo_127 = "超過實體模組數量上限30片，目前片數 : ",
                        MessageInfo_128 = "偵測到參數已修改但尚未上傳。",
                        MessageInfo_129 = "為了使用 EtherCAT 通訊功能的驅動，程式需要安裝 Microsoft Visual C++ Redistributable 2015-2022 (x64)。\n\n是否要安裝？\n\n",
                        MessageInfo_130 = "安裝失敗。請嘗試重新安裝 Microsoft Visual C++ Redistributable 2015-2022 (x64)。\n" ,
                        MessageInfo_131 = "已取消安裝。EtherCAT 通訊功能目前無法使用。",
                        MessageInfo_132 = "EtherCAT 通訊功能需要安裝\"Npcap\"驅動程式。\n\n是否要安裝 Npcap？\n\n安裝時請務必勾選「Install Npcap in WinPcap API-compatible Mode」\n",
                        MessageInfo_133 = "Npcap 安裝失敗或未正確完成。請嘗試重新安裝 Npcap 驅動程式。\n安裝時請務必勾選「Install Npcap in WinPcap API-compatible Mode」。",
                        MessageInfo_134 = "Npcap 安裝成功！\n\n\"重新開啟本視窗\"後，再勾選 EtherCAT 模式即可使用。",
                        MessageInfo_135 = "已取消安裝。EtherCAT 通訊功能目前無法使用。",
                        MessageInfo_136= "此型號模組恢復出廠設定將清空虛擬模組。完成後系統將自動重新配站以同步配站資訊，是否繼續？"
                    };

                // Simplified Chinese branch. It uses the same numbering as zh_TW, so a dialog that
                // reads MessageInfo_31 shows the matching text after a language switch with no
                // change on the calling side. The fragment pairs line up the same way. Joining
                // MessageInfo_31, the station "2" and MessageInfo_43 reads "读取Slave模块(站号 :
                // 2)信息不完整，请确认模块是否正确连接…". The result closes the parenthesis and continues with the
                // troubleshooting advice.
                case Language_ENUM.zh_CN:
                    // Because callers look texts up by property name, a text placed under the
                    // wrong number would show up in the wrong dialog without any error. Entries
                    // that end with a colon and a space expect a number appended. For example,
                    // MessageInfo_82 followed by "31" gives "超过实体模块数量上限（30片），当前片数 : 31".
                    // MessageInfo_86 or MessageInfo_87 can then tag that count as normal or out of
                    // range.
                    return new LocalMessage_Model()
                    {
                        MessageInfo_1 = "提示",
                        MessageInfo_2 = "更新档版本比目前系统版本旧，是否继续执行更新？",
                        MessageInfo_3 = "步骤1: 请确认GFMS-RM01N的RUN电源指示灯已熄灭后拔除USB线再重新接上USB线。步骤2: 按下OK",
                        MessageInfo_4 = "请重新连接USB再连线",
                        MessageInfo_5 = "模块站号重複设定",
                        MessageInfo_6 = "警告",
                        MessageInfo_7 = "通道",
                        MessageInfo_8 = "错误",
                        MessageInfo_9 = "讯息",
                        MessageInfo_10 = "注意！参数导入功能不支持修改站号功能",
                        MessageInfo_11 = "连接控制模块失败",
                        MessageInfo_12 = "连接通讯模块失败",
                        MessageInfo_13 = "系统将根据通道 1 的站号区间自动搜索模块",
                        MessageInfo_14 = "从站模块不支持 1228800 的波特率。若将网关设为此波特率，将无法与从站模块通信。",
                        MessageInfo_15 = "离线功能不支持单片Slave模块参数设定编辑",
                        MessageInfo_16 = "请修正完成后再继续。",
                        MessageInfo_17 = "模块参数写入失败",
                        MessageInfo_18 = "上传参数失败，原因如下:\r\n",
                        MessageInfo_19 = "切换至「主站模式」后，系统将无法对从站 (Slave) 模块进行读写操作。\r\n是否确认要变更模式？",
                        MessageInfo_20 = "当前模块尚未提供配置文件",
                        MessageInfo_21 = "确定要重置软件设置吗？",
                        MessageInfo_22 = "站号 : ",
                        MessageInfo_23 = "目前通道 1 为「主站模式」，不支持从站模块读写功能。若要进行搜索，请依序执行以下步骤：\r\n1. 将通道 1 模式切换成「从站模式」。\r\n2. 设定「起始站号」与「结束站号」决定搜索范围。\r\n3. 完成上传重新执行搜索。",
                        MessageInfo_24 = "IP网域格式错误(正确范例:192.168.1)",
                        MessageInfo_25 = "无法找到对应的实体模块。",
                        MessageInfo_26 = "目前耦合器固件版本小于1.1.1.r版本，请先更新版本",
                        MessageInfo_27 = "IP格式错误",
                        MessageInfo_28 = "子网路遮罩格式错误",
                        MessageInfo_29 = "闸道器格式错误",
                        MessageInfo_30 = "读取Coupler模块资讯失败",
                        MessageInfo_31 = "读取Slave模块(站号 : ",
                        MessageInfo_32 = "搜寻IP失败",
                        MessageInfo_33 = "使用者选择的 Bin 档，与模块型号不同，请重试一次",
                        MessageInfo_34 = "选择更新档",
                        MessageInfo_35 = "更新失败",
                        MessageInfo_36 = "为了侦测模块是否有新的固件版本，请问是否要将系统停止?",
                        MessageInfo_37 = "固件版本已为最新版本，无需进行更新",
                        MessageInfo_38 = "更新完毕",
                        MessageInfo_39 = "模块列表中有模块尚未进行固件的重大更新，如未更新可能将造成使用上发生问题，请问您是否要继续更新?",
                        MessageInfo_40 = "目前仍在更新当中，请问是否要终止更新?",
                        MessageInfo_41 = "请选择至少一个模块",
                        MessageInfo_42 = "同步通讯方式失败",
                        MessageInfo_43 = ")信息不完整，请确认模块是否正确连接并点击 [自动配站] 或 [重新加载] 重新读取模块信息，或确认模块固件版本是否为最新版并进行更新。如上述方法皆无法解决问题时，请联系原厂。",
                        MessageInfo_44 = "更新档的硬体版本与模块的硬体版本不相同",
                        MessageInfo_45 = "更新档有错误",
                        MessageInfo_46 = "侦测到同时连接2个Coupler，i-Designer只能连接1个Coupler",
                        MessageInfo_47 = "设置完成，请拔除USB线再重新接上USB线再重新连线",
                        MessageInfo_48 = "請問是否要將系統停止以讀取Slave模組參數設定?",
                        MessageInfo_49 = "请勿同时删除一般模块与未选取父模块的子模块！",
                        MessageInfo_50 = "目前离线项目规划数据超出范围将导致系统运行时模块无法进行正常轮询动作，仍要保存此离线项目规划吗？",
                        MessageInfo_51 = "提示：导入功能不会变更『站号』设定。执行前请确认项目文件与实际模块之站号一致。",
                        MessageInfo_52 = "请检查以下设定是否为空值：\n",
                        MessageInfo_53 = "侦测到以下模块有无效设定，请将模块设定修正为有效参数后再上传参数 : ",
                        MessageInfo_54 = "上下标设定范围错误",
                        MessageInfo_55 = "诊断模块同类型只允许加入一个",
                        MessageInfo_56 = "诊断模块顺序为固定，无法更动",
                        MessageInfo_57 = "模块数量上限为 30 片。请移除多余模块后再重新保存项目。",
                        MessageInfo_58 = "请确认以下站号不重复后，再保存专案 : ",
                        MessageInfo_59 = "修改此设定将造成虚拟模块Port与Mode不匹配，请问是否继续设定?",
                        MessageInfo_60 = "虚拟模块通讯端口与所属串口模式不匹配或错误",
                        MessageInfo_61 = "通道",
                        MessageInfo_62 = "，请将模块设定修正为有效参数后再上传参数",
                        MessageInfo_63 = "恢复出厂设定将会把该模块(站号 : ",
                        MessageInfo_64 = ")所有设定清除，请问是否确定要执行?",
                        MessageInfo_65 = "模块名稱 : ",
                        MessageInfo_66 = "IP位址与闸道器网域不相同",
                        MessageInfo_67 = "下载完成",
                        MessageInfo_68 = "进行此更新系统会将模块恢复至出厂设定。\n请问是否确定要继续更新？",
                        MessageInfo_69 = "下载失败",
                        MessageInfo_70 = "侦测到模块GX-CM111需要更新至 1.0.10 以上版本，",
                        MessageInfo_71 = "侦测到新版GW模块固件版本，请问是否要更新?",
                        MessageInfo_72 = "Coupler无回应",
                        MessageInfo_73 = "自动更新更新档已毁损或已遗失",
                        MessageInfo_74 = "每一个Port只允许有一个SubF_Control_Status虚拟模块",
                        MessageInfo_75 = "有Port同时存在2个以上SubF_Control_Status虚拟模块，请将设定修正后再上传参数",
                        MessageInfo_76 = "类比模块修改偏移量或上下标后，在上传参数后需重新送电才能将设定写入模块",
                        MessageInfo_77 = "不要再显示此讯息",
                        MessageInfo_78 = "温度模块修改设定后，在上传参数后需重新送电才能将设定写入模块",
                        MessageInfo_79 = "侦测到GFTL模块，请问是否要以底板模式连线?  \r\n如果是的话，请设定底板模式的通讯方式;  \r\n否的話，將以單片模式連線",
                        MessageInfo_80 = "虚拟模块已超过上限（32片），请重新调整配置。",
                        MessageInfo_81 = "输入/出数据总量已超过 1024 Bytes 限制，请重新调整配置。",
                        MessageInfo_82 = "超过实体模块数量上限（30片），当前片数 : ",
                        MessageInfo_83 = "超过实体模块+虚拟模块数量上限64片，目前片数 : ",
                        MessageInfo_84 = "目前总计输入数据 : ",
                        MessageInfo_85 = "目前总计输出数据 : ",
                        MessageInfo_86 = "(正常)",
                        MessageInfo_87 = "(超出范围)",
                        MessageInfo_88 = "超出范围会导致模块无法进行正常轮询动作。",
                        MessageInfo_89 = "您是否要忽略此警告并继续运行？",
                        MessageInfo_90 = "单个Port不可同时存在2个或以上SubF_Control_Status虚拟模块",
                        MessageInfo_91 = "固件版本格式错误",
                        MessageInfo_92 = "专案文件与系列不符。",
                        MessageInfo_93 = "读取专案模块与实际模块数量不相符",
                        MessageInfo_94 = "储存成功",
                        MessageInfo_95 = "无法读取该模块型号，此模块可能已损毁。",
                        MessageInfo_96 = "读取参数之模块与实际选择模块不相符",
                        MessageInfo_97 = "开启模块参数档案失败，可能是设定档错误或损毁",
                        MessageInfo_98 = "汇入与实际模块参数设定结构不相同，故无法汇入参数，汇入参数设定档固件版本: ",
                        MessageInfo_99 = "选择汇入设定档",
                        MessageInfo_100 = "，当前模块固件版本: ",
                        MessageInfo_101 = "，\r\n您可以尝试使用以下2种方法排除状况:\r\n(1)请确认参数设定档与实际模块固件版本相通后再次尝试汇入参数\r\n(2)请联络原厂技术人员以解决问题",
                        MessageInfo_102 = "汇出设定档",
                        MessageInfo_103 = "重新载入模块参数设定失败",
                        MessageInfo_104 = "侦测到 Master模块目前为更新状态，请继续进行更新",
                        MessageInfo_105 = "侦测到 Master 模块目前为初始版本，i-Designer目前不支援该固件版本。\r\n建议您立即进行更新以获得最新功能与安全性修正。\r\n是否要立即进行更新？\r\n若选择不更新，将自动中断断线。",
                        MessageInfo_106 = "读取模块(站号 : ",
                        MessageInfo_107 = "请尝试断电后重新上电后再重新连线",
                        MessageInfo_108 = "固件更新失败",
                        MessageInfo_109 = "系统重启失败",
                        MessageInfo_110 = "，错误码 : ",
                        MessageInfo_111 = "发现有重复的别名地址：",
                        MessageInfo_112 = "，请修正后再写入！",
                        MessageInfo_113 = "设置已完成，请断电后重新上电，使新设置生效，再按“OK”，系统将自动重新载入设定。",
                        MessageInfo_114 = "检测到可用电流不足，是否继续保存？",
                        MessageInfo_115 = "",
                        MessageInfo_116 = "",
                        MessageInfo_117 = "找不到任何可用网卡。",
                        MessageInfo_118 = "请选择网卡!",
                        MessageInfo_119 = "请输入正确的序列埠名稱（格式：COM+数字，例如 COM1、COM5）",
                        MessageInfo_120 = ")，当您遇到模块(无回应)或(模块信息异常)时，您可以尝试使用以下2种方法排除状况:\r\n(1)请确认模块是否正确连接且modbus站号不重复后，点击[搜索]使控制模块重新获取正确的模块信息\r\n(2)如上述方法均无法解决问题时，请联系原厂。",
                        MessageInfo_121 = "(无回应)",
                        MessageInfo_122 = "(模块信息异常)",
                        MessageInfo_123 = "(读取参数失败)",
                        MessageInfo_124 = ")，当您遇到模块(读取参数失败)时您可以尝试使用以下3种方法排除状况:\r\n(1)请确认模块是否正确连接并点击[搜寻]或[重新载入]重新读取模块资讯\r\n(2)确认模块固件版本是否为最新版并进行更新\r\n(3)如上述方法皆无法解决问题时，请联络原厂。",
                        MessageInfo_125 = "目前为系统运行状态，默认采用 (BA / DCBA) 格式解析数据。\r\n若需套用各模块特定的数据回复型式，请先停止系统以利自动读取设定；读取完成后，再次系统运行即可自动套用各模块之专属解析配置。",
                        MessageInfo_126 = "若继续操作，目前的变更将被舍弃并还原为原始设定。\n\n[是]：舍弃变更并还原，直接执行动作。\n[否]：取消动作，请在上传参数后再继续。\n\n是否确定要继续执行？",
                        MessageInfo_127 = "超过实体模块数量上限30片，目前片数 : ",
                        MessageInfo_128 = "检测到参数已修改但尚未上传。",
                        MessageInfo_129 = "为了使用 EtherCAT 通讯功能的驱动，程序需要安装 Microsoft Visual C++ Redistributable 2015-2022 (x64)。\n\n是否要安装？\n\n",
                        MessageInfo_130 = "安装失败。请尝试重新安装 Microsoft Visual C++ Redistributable 2015-2022 (x64)。\n",
                        MessageInfo_131 = "已取消安装。EtherCAT 通讯功能目前无法使用。",
                        MessageInfo_132 = "EtherCAT 通讯功能需要安装 \"Npcap\" 驱动程序。\n\n是否要安装 Npcap？\n\n安装时请务必勾选「Install Npcap in WinPcap API-compatible Mode」\n",
                        MessageInfo_133 = "Npcap 安装失败或未正确完成。请尝试重新安装 Npcap 驱动程序。\n安装时请务必勾选「Install Npcap in WinPcap API-compatible Mode」。",
                        MessageInfo_134 = "Npcap 安装成功！\n\n\"重新开启本窗口\"后，再勾选 EtherCAT 模式即可使用。",
                        MessageInfo_135 = "已取消安装。EtherCAT 通讯功能目前无法使用。",
                        MessageInfo_136= "此型号模块恢复出厂设置将清空虚拟模块。完成后系统将自动重新配站以同步配站信息，是否继续？"
                    };

                // English branch, numbered like the Chinese branches. The import-mismatch message
                // is built from three pieces with a value between each. MessageInfo_98 ends with
                // "firmware version:", MessageInfo_100 wraps the module's version, and
                // MessageInfo_101 opens with a comma and the troubleshooting steps. Joining
                // MessageInfo_98, "1.0.2", MessageInfo_100, "1.0.3" and MessageInfo_101 yields
                // "...configuration file firmware version:1.0.2,Current module firmware version:
                // 1.0.3,", followed by the two numbered remedies. MessageInfo_106, a station
                // number and MessageInfo_120 or MessageInfo_124 form the same kind of sandwich.
                case Language_ENUM.en_US:
                    // Spacing lives inside the fragments rather than in the calling code.
                    // MessageInfo_110 starts with ", " and ends with " : ", so appending "-5"
                    // reads ", Error code : -5". MessageInfo_61 is "CH " with a trailing space, so
                    // "CH " plus "1" gives "CH 1". MessageInfo_7 is "CH" with no space, so
                    // choosing between the two changes how a channel number is spaced.
                    return new LocalMessage_Model()
                    {
                        MessageInfo_1 = "Note",
                        MessageInfo_2 = "The update file version is older than the current system version. Do you want to proceed with the update?",
                        MessageInfo_3 = "Step 1: Please confirm that the run power indicator of GFMS-RM01N is off,  \r\nthen unplug the USB cable and then reconnect the USB cable. Step 2: Press OK",
                        MessageInfo_4 = "Please reconnect the USB",
                        MessageInfo_5 = "Duplicate setting of module station number",
                        MessageInfo_6 = "Warning",
                        MessageInfo_7 = "CH",
                        MessageInfo_8 = "Error",
                        MessageInfo_9 = "Message",
                        MessageInfo_10 = "Notice! The parameter import function does not support modifying the station address.",
                        MessageInfo_11 = "Failed to connect to control module",
                        MessageInfo_12 = "Failed to connect to communication module",
                        MessageInfo_13 = "The system will automatically search for modules based on the station address range of CH 1.",
                        MessageInfo_14 = "Slave modules do not support the baud rates 1228800. If the gateway is set to these baud rates, it will be unable to communicate with the slave modules.",
                        MessageInfo_15 = "Offline projects do not support parameter configuration editing for individual Slave modules.",
                        MessageInfo_16 = "Please complete the corrections before proceeding.",
                        MessageInfo_17 = "Module writing failed",
                        MessageInfo_18 = "Uploading parameters failed due to the following reasons:\r\n",
                        MessageInfo_19 = "After switching to \"Master Mode,\" the system will not be able to perform read/write operations on Slave modules.\r\nAre you sure you want to change the mode?",
                        MessageInfo_20 = "The current module does not provide a configuration file.",
                        MessageInfo_21 = "Are you sure you want to reset the software settings?",
                        MessageInfo_22 = "station No. : ",
                        MessageInfo_23 = "Channel 1 is currently in \"Master Mode,\" which does not support read/write functions for Slave modules. To perform a search, please follow these steps:\r\n1. Switch Channel 1 to \"Slave Mode.\"\r\n2. Set the \"Start Station No.\" and \"End Station No.\" to determine the search range.\r\n3. Complete the upload and then restart the search.",
                        MessageInfo_24 = "IP domain format error(Correct Example:192.168.1)",
                        MessageInfo_25 = "Could not find the corresponding physical module.",
                        MessageInfo_26 = "Please update coupler module firmware version to v1.1.1.r or more than the v1.1.1.r",
                        MessageInfo_27 = "IP format error!",
                        MessageInfo_28 = "SubMask format error!",
                        MessageInfo_29 = "Gateway format error!",
                        MessageInfo_30 = "Reading the Information of Coupler module,",
                        MessageInfo_31 = "Reading the Information of Slave module(Station No. :  ",
                        MessageInfo_32 = "IP search failed",
                        MessageInfo_33 = "The Bin file selected by the user is different from the module model, please try again",
                        MessageInfo_34 = "Select update file",
                        MessageInfo_35 = "Update failed",
                        MessageInfo_36 = "In order to detect whether there is a new firmware version for the module, do you want to stop the system?",
                        MessageInfo_37 = "The firmware version is the latest version, no need to update",
                        MessageInfo_38 = "Update successfully!",
                        MessageInfo_39 = "There are modules in the module list that have not undergone a major firmware update.  \r\nIf it is not updated, it may cause problems in use. Do you want to continue to update?",
                        MessageInfo_40 = "It is still updateing, do you want to terminate the update?",
                        MessageInfo_41 = "Please select at least one module",
                        MessageInfo_42 = "Synchronous communication mode failed",
                        MessageInfo_43 = ") Information incomplete. Please ensure the module is properly connected and click [Addressing] or [Reload] to retrieve module information. Alternatively, verify that the module firmware is up to date. If the issue persists, please contact the manufacturer.",
                        MessageInfo_44 = "The hardware version of the update file is different from the hardware version of the module",
                        MessageInfo_45 = "There is an error in the update file",
                        MessageInfo_46 = "Detected that 2 Couplers are connected at the same time, i-Designer can only connect 1 Coupler",
                        MessageInfo_47 = "After the setting is complete, please unplug the USB cable and reconnect the USB cable and reconnect",
                        MessageInfo_48 = "Would you like to stop the system to read the Slave module parameter settings?",
                        MessageInfo_49 = "Do not delete standard modules and sub-modules without their parent modules selected at the same time!",
                        MessageInfo_50 = "The current offline project planning data is out of range, which will cause modules to fail normal polling operations during system runtime. Do you still want to save this offline project planning?",
                        MessageInfo_51 = "Note: The import function will not change the 'Station ID' settings. Please ensure that the station IDs in the project file match the actual modules before proceeding.",
                        MessageInfo_52 = "Please check if the following settings are empty:\n",
                        MessageInfo_53 = "Detected invalid settings in the following modules. Please correct the module settings to valid parameters before uploading parameters: ",
                        MessageInfo_54 = "Invalid upper/lower limit range setting",
                        MessageInfo_55 = "Diagnostic modules of the same type are only allowed to add one",
                        MessageInfo_56 = "The order of diagnostic modules is fixed and cannot be changed.",
                        MessageInfo_57 = "The maximum number of modules is 30. Please remove the excess modules before resaving the project.",
                        MessageInfo_58 = "Please make sure the station addresses below are not duplicated before saving the project:",
                        MessageInfo_59 = "Modifying this setting will cause a mismatch between the virtual module Port and Mode. Do you want to continue setting?",
                        MessageInfo_60 = "a mismatch or error between the virtual module's port and its assigned serial port mode",
                        MessageInfo_61 = "CH ",
                        MessageInfo_62 = ", please correct the module settings to valid parameters before uploading parameters",
                        MessageInfo_63 = "Restoring factory settings will clear all settings of this module(ID : ",
                        MessageInfo_64 = "), are you sure you want to execute it?",
                        MessageInfo_65 = "Module Name : ",
                        MessageInfo_66 = "The IP address is not the same as the gateway domain",
                        MessageInfo_67 = "Download completed",
                        MessageInfo_68 = "Performing this update will restore the module to factory defaults.\nAre you sure you want to continue with the update?",
                        MessageInfo_69 = "download failed",
                        MessageInfo_70 = "Detected that the module GX-CM111 needs to be updated to version 1.0.10 or higher, ",
                        MessageInfo_71 = "A new Gateway firmware version has been detected, do you want to update?",
                        MessageInfo_72 = "Coupler no response",
                        MessageInfo_73 = "The auto-update update file is corrupted or missing",
                        MessageInfo_74 = "Only one SubF_Control_Status virtual module is allowed per Port",
                        MessageInfo_75 = "There are more than 2 SubF_Control_Status virtual modules at the same time, please correct the settings before uploading the parameters.",
                        MessageInfo_76 = "After modifying the offset or max and min limit of the analog module,  \r\nneed to power on again after uploading the parameters to write the settings to the module.",
                        MessageInfo_77 = "Do not show this message again",
                        MessageInfo_78 = "After modifying the settings of the temperature module, need to power on again after uploading the parameters to write the settings into the module.",
                        MessageInfo_79 = "The GFTL module has been detected. Do you want to connect in backplane mode?  \r\nIf yes, please set the communication method in backplane mode;  \r\nif not, the connection will be in single-chip mode. \r\n",
                        MessageInfo_80 = "The number of virtual modules configured for a single module has exceeded the limit (32). Please readjust your settings.",
                        MessageInfo_81 = "Total input/output data has exceeded the 1024 Bytes limit. Please adjust the configuration.",
                        MessageInfo_82 = "Physical module limit (30) exceeded. Current count : ",
                        MessageInfo_83 = "The upper limit of the number of physical modules + virtual modules is exceeded by 64 pieces. Current count : ",
                        MessageInfo_84 = "Total input data: ",
                        MessageInfo_85 = "Total output data: ",
                        MessageInfo_86 = "(Normal)",
                        MessageInfo_87 = "(Out of Range)",
                        MessageInfo_88 = "Exceeding the range will cause the module to fail normal polling operations. ",
                        MessageInfo_89 = "Do you want to ignore this warning and continue running?",
                        MessageInfo_90 = "A single port cannot contain 2 or more SubF_Control_Status virtual modules",
                        MessageInfo_91 = "Firmware version format error",
                        MessageInfo_92 = "The project file does not match the series.",
                        MessageInfo_93 = "The number of read project modules does not match the actual number of modules",
                        MessageInfo_94 = "Saved successfully",
                        MessageInfo_95 = "The module model cannot be read. The module may be damaged.",
                        MessageInfo_96 = "The module read from the parameters does not match the actually selected module.",
                        MessageInfo_97 = "Failed to open the module parameter file. The configuration file may be incorrect or corrupted.",
                        MessageInfo_98 = "The imported module parameter settings do not match the actual module structure, so the parameters cannot be imported.  \r\nImported parameter configuration file firmware version:",
                        MessageInfo_99 = "Select Import Configuration File",
                        MessageInfo_100 = ",Current module firmware version: ",
                        MessageInfo_101 = ",\r\nYou can try troubleshooting the issue using the following two methods:\r\n(1)Please confirm that the parameter configuration file matches the actual module firmware version before attempting to import the parameters again.\r\n(2)Please contact the original manufacturer’s technical support to resolve the issue.",
                        MessageInfo_102 = "Export Configuration File",
                        MessageInfo_103 = "Failed to reload module parameter settings.",
                        MessageInfo_104 = "The Master module is currently detected in an update state. Please proceed with the update.",
                        MessageInfo_105 = "The Master module is currently detected as running the initial firmware version, which is not supported by i-Designer.\r\nIt is strongly recommended to update now to access the latest features and security improvements.\r\nWould you like to proceed with the update?\r\nIf you choose not to update, the connection will be automatically terminated.",
                        MessageInfo_106 = "Read Module (Station No.:",
                        MessageInfo_107 = "Please try powering off and on again before reconnecting.",
                        MessageInfo_108 = "Firmware update failed",
                        MessageInfo_109 = "System restart failed",
                        MessageInfo_110 = ", Error code : ",
                        MessageInfo_111 = "Found duplicate Alias Address:",
                        MessageInfo_112 = " Please correct and try again!",
                        MessageInfo_113 = "Setup complete. Please power off and then power on to apply the new settings. Then press “OK,” and the system will automatically reload the settings.",
                        MessageInfo_114 = "Insufficient current detected. Do you want to continue saving?",
                        MessageInfo_115 = "",
                        MessageInfo_116 = "",
                        MessageInfo_117 = "No available network cards found.",
                        MessageInfo_118 = "Please select a network card!",
                        MessageInfo_119 = "Please enter the correct serial port name (format: COM+number, e.g., COM1, COM5).",
                        MessageInfo_120 = "), when you encounter a module (No Response) or (Module Information  Error), you may try the following two methods to resolve the issue:\r\n(1) Ensure the module is properly connected and that the Modbus station IDs are not duplicated,  \r\nthen click [Search] to allow the control module to retrieve the correct module information again.\r\n(2) If the above methods cannot solve the problem, please contact the manufacturer.",
                        MessageInfo_121 = "(No Response)",
                        MessageInfo_122 = "(Module Information Error)",
                        MessageInfo_123 = "(Failed to read parameters)",
                        MessageInfo_124 = "), when you encounter a module (parameter read failure), you may try the following three methods to resolve the issue:\r\n(1) Ensure the module is properly connected and click [Search] or [Reload] to read the module information again.\r\n(2) Check whether the module firmware version is up to date and perform an update.\r\n(3) If the above methods cannot solve the problem, please contact the manufacturer.",
                        MessageInfo_125 = "The system is currently running, using the default (BA / DCBA) format to parse data.\r\nTo apply module-specific data response formats, please stop the system first to allow automatic reading of settings; once completed, restart the system to automatically apply the exclusive parsing configurations for each module.",
                        MessageInfo_126 = " If you continue, the current changes will be discarded and restored to the original settings.\n\n[Yes]: Discard changes and restore, then proceed with the action.\n[No]: Cancel the action; please proceed after uploading the parameters.\n\nAre you sure you want to continue?",
                        MessageInfo_127 = "The upper limit of the number of physical modules is exceeded by 30 pieces. The current number of pieces is : ",
                        MessageInfo_128 = " Parameters have been modified but not yet uploaded.",
                        MessageInfo_129 = "To use the drivers for EtherCAT communication, the program needs to install Microsoft Visual C++ Redistributable 2015-2022 (x64).\n\nDo you want to install it?\n\n",
                        MessageInfo_130 = "Installation failed. Please try reinstalling Microsoft Visual C++ Redistributable 2015-2022 (x64).\n",
                        MessageInfo_131 = "Installation cancelled. EtherCAT communication is currently unavailable.",
                        MessageInfo_132 = "EtherCAT communication requires the \"Npcap\" driver to be installed.\n\nDo you want to install Npcap?\n\nWhen installing, please make sure to check \"Install Npcap in WinPcap API-compatible Mode\"\n",
                        MessageInfo_133 = "Npcap installation failed or did not complete correctly. Please try reinstalling the Npcap driver.\nWhen installing, please make sure to check \"Install Npcap in WinPcap API-compatible Mode\".",
                        MessageInfo_134 = "Npcap installed successfully!\n\n\"Restart this window\", then check the EtherCAT mode to use it.",
                        MessageInfo_135 = "Installation cancelled. EtherCAT communication is currently unavailable.",
                        MessageInfo_136 = "Factory resetting this module model will clear the virtual modules. Upon completion, the system will automatically re-assign stations to synchronize station information. Do you want to continue?"

                    };
                // Any language not matched above, such as an enum member added later or an integer
                // cast to Language_ENUM, returns null instead of a model. A caller that reads a
                // MessageInfo property from the result without checking it would throw a
                // NullReferenceException. A new language therefore needs its own case here before
                // the interface can switch to it.
                default:
                    // No exception is raised on this path, so wrapping a call to DoLanguage in
                    // try/catch will not catch an unsupported language; the null reference is the
                    // only signal. A caller can compare the result with null before casting it or
                    // reading any text from it. Because the method keeps no state, calling it
                    // again with the same unhandled value returns null again. It never falls back
                    // to a model built by an earlier call. A language that worked before therefore
                    // does not carry its texts over to a value that has no case.
                    return null;
            }
        }  
    }
}
