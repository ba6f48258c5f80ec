/*
 * Shows a temperature input module's settings in a grouped DevExpress grid, writes edits back to
 * the shared RT_Model, and turns the same grid into a live status view while the module is polled.
 * The host passes in the model, the tag list, the import flag and the language through the
 * interface methods. IniLanguage then builds the rows with LoadModelDataToGridView, or with
 * LoadPollingStatusToGridView once polling has begun, and LoadPollingStatusInfo fills the live
 * rows on each poll. Each row carries an RTDIndex that picks its editor, decides whether it may be
 * edited and routes a changed value back to a model field. The series (C, M or GX) is read from
 * FmMain.CurrentFeature on every call and decides which rows appear.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Module;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.TagInfoService.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    /// <summary>
    /// RTD & RTD-Plus 的 UI 介面
    /// </summary>
    internal partial class RTD_Plus : DevExpress.XtraEditors.XtraUserControl, IModuleCompareControl
    {
        /// <summary>
        /// 標記目前是否處於即時監控模式
        /// </summary>
        private bool m_IsPollingMode;

        /// <summary>
        /// RT 模組的組態資料模型
        /// </summary>
        private RT_Model m_RTD_Model = null;

        /// <summary>
        /// 模組韌體功能支援結果模型
        /// </summary>
        private FeatureSupportResult_Model m_FeatureSupportResult_Model;

        /// <summary>
        /// 目前語系的文字模型
        /// </summary>
        private RTDInfo_Model m_LanguageModel;

        /// <summary>
        /// 在線掃描的網格數據
        /// </summary>
        private List<ModuleGridView_Model<RTDIndex>> m_OnlineGridData = new List<ModuleGridView_Model<RTDIndex>>();

        /// <summary>
        /// 模組的 TAG 資訊列表
        /// </summary>
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();

        /// <summary>
        /// 標記是否處於模組匯入模式
        /// </summary>
        private bool ModuleImportMode = false;

        #region RepositoryItems
        /// <summary>
        /// 共用的文字編輯器，用於只讀或純文字顯示
        /// </summary>
        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();

        /// <summary>
        /// 從站模式的下拉選單
        /// </summary>
        private RepositoryItemComboBox repoSlaveDataModeCombo = new RepositoryItemComboBox();
        
        /// <summary>
        /// 從站模式過濾等級的下拉選單
        /// </summary>
        private RepositoryItemComboBox repoSlaveFilterLevelCombo = new RepositoryItemComboBox();
        
        /// <summary>
        /// 從站通道啟用狀態的下拉選單
        /// </summary>
        private RepositoryItemComboBox repoSlaveChannelEnableCombo = new RepositoryItemComboBox();
        
        /// <summary>
        /// 電阻模式選擇的下拉選單
        /// </summary>
        private RepositoryItemComboBox repoResistanceModeCombo = new RepositoryItemComboBox();
        
        /// <summary>
        /// 感測器類型選擇的下拉選單
        /// </summary>
        private RepositoryItemComboBox repoSensorTypeCombo = new RepositoryItemComboBox();
        
        /// <summary>
        /// 接線方式選擇的下拉選單
        /// </summary>
        private RepositoryItemComboBox repoWiringModeCombo = new RepositoryItemComboBox();
        
        /// <summary>
        /// 溫度單位選擇的下拉選單
        /// </summary>
        private RepositoryItemComboBox repoTemperatureUnitCombo = new RepositoryItemComboBox();
        
        /// <summary>
        /// 共用的數值輸入旋鈕編輯器
        /// </summary>
        private RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();
        #endregion

        /// <summary>
        /// 建構子，初始化控制項
        /// </summary>
        public RTD_Plus()
        {
            // InitializeComponent only builds the layout and the grid columns. The grid event
            // handlers and custom editors are attached later, in the Load handler.
            InitializeComponent();
        }
        
        /// <summary>
        /// 控制項載入事件
        /// </summary>
        private void GXSeries_RT_Plus_Load(object sender, EventArgs e)
        {
            // Handlers are attached on Load. Grid content built before the control loads has no
            // custom editors, edit locking or model write-back until then.
            ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;

            // 如果不是模組匯入模式，才添加格式化規則
            if (ModuleImportMode == false)
            {
                // The gray error styling is skipped only if IniModuleImportMode was called before
                // Load. Setting the flag afterwards does not detach this handler.
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;
            }

            // Editor setup ends with UpdateRepositoryItemsText, which returns early while no
            // language model exists. In that case the combo lists are filled by the next
            // IniLanguage call.
            InitRepositoryItems();
        }

        #region Interface
        /// <summary>
        /// 初始化模組資訊
        /// </summary>
        /// <param name="model">模組模型</param>
        public void InitializeInfo(object model)
        {
            // Any other model type is ignored and the previously stored model stays. With no model
            // stored, IniLanguage stops after updating the editor texts and builds no rows.
            if (model is RT_Model RT_Model)
            {
                m_RTD_Model = RT_Model;
            }
        }

        /// <summary>
        /// 初始化韌體功能支援狀態
        /// </summary>
        /// <param name="featureSupportResult_Model">功能支援結果模型</param>
        public void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }

        /// <summary>
        /// 初始化 TAG 資訊
        /// </summary>
        /// <param name="tagInfo_Model">TAG 資訊列表</param>
        public void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model)
        {
            // AppendAddress indexes this list by channel position, so entry 0 gives the address
            // for channel 1, entry 1 for channel 2, and so on. It must not be null when the live
            // view is built with tag addresses enabled, because its Count is read then.
            m_TagInfo = tagInfo_Model;
        }

        /// <summary>
        /// 初始化為模組匯入模式
        /// </summary>
        public void IniModuleImportMode()
        {
            // The flag makes ShowingEditor cancel every edit and drops the serial number row. If
            // set before Load, it also skips the gray error styling. No method clears it again.
            ModuleImportMode = true;
        }

        /// <summary>
        /// 初始化多語言文字
        /// </summary>
        /// <param name="language_ENUM">目標語言</param>
        public void IniLanguage(Language_ENUM language_ENUM)
        {
            // 非即時模式下，先提交正在編輯的值再切換語系
            if (!m_IsPollingMode && ModuleProductInfoGridView.ActiveEditor != null)
            {
                // An open edit is committed first because the reverse converters compare the text
                // against the current language model. Posting after the switch would compare
                // old-language text with new-language words and store null.
                ModuleProductInfoGridView.PostEditor();
                // UpdateCurrentRow finishes the row edit, so the committed value has reached the
                // model before the language changes.
                ModuleProductInfoGridView.UpdateCurrentRow();
            }

            // Every converter and combo list reads this field, so it has to be replaced before the
            // lists and rows are rebuilt below.
            m_LanguageModel = new RTD_Info().DoLanguage(language_ENUM) as RTDInfo_Model;
            
            // 更新 Repository 控制項內部選項的語系
            UpdateRepositoryItemsText();
            
            // Without a module model only the editor texts change, and the rows keep their old
            // captions.
            if (m_RTD_Model == null) { return; }
            {
                // The grid is rebuilt in whichever mode is active so captions and converted values
                // appear in the new language. In the live view the values stay empty until the
                // next LoadPollingStatusInfo call.
                if (m_IsPollingMode)
                { LoadPollingStatusToGridView(); }
                else
                { LoadModelDataToGridView(); }
            }
        }

        /// <summary>
        /// 刷新 Repository 控制項內部選項的語系
        /// </summary>
        private void UpdateRepositoryItemsText()
        {
            // Without a language model the lists keep their current items, which are empty on the
            // first call from InitRepositoryItems.
            if (m_LanguageModel == null) return;

            // 判斷目前系列
            bool isCSeries = IsCSeries();
            bool isMSeries = IsMSeries();
            bool isGXSeries = IsGXSeries();

            // Items must match the converter outputs word for word, because the reverse converters
            // map the chosen text back by exact string comparison. Each list is cleared first so
            // repeated language switches don't stack duplicates. Only GX refreshes the data mode,
            // filter level and channel enable lists.
            if (isGXSeries)
            {
                // GX-RTD 相關選項
                repoSlaveDataModeCombo.Items.Clear();
                repoSlaveDataModeCombo.Items.Add(m_LanguageModel.BA);
                repoSlaveDataModeCombo.Items.Add(m_LanguageModel.AB);

                repoSlaveFilterLevelCombo.Items.Clear();
                repoSlaveFilterLevelCombo.Items.Add("Level 0");
                repoSlaveFilterLevelCombo.Items.Add("Level 1");
                repoSlaveFilterLevelCombo.Items.Add("Level 2");
                repoSlaveFilterLevelCombo.Items.Add("Level 3");

                repoSlaveChannelEnableCombo.Items.Clear();
                repoSlaveChannelEnableCombo.Items.Add(m_LanguageModel.OFF);
                repoSlaveChannelEnableCombo.Items.Add(m_LanguageModel.ON);
            }

            // 所有系列都需要 resistance mode
            {
                // The twelve entries follow the byte codes 0x00 to 0x0B of
                // ResistanceModeConvert(byte?), so a list position equals the per-channel code.
                // The short codes used for the M series module-wide value follow another scheme,
                // such as 0x101 for PT100(392).
                repoResistanceModeCombo.Items.Clear();
                repoResistanceModeCombo.Items.Add("PT50(385)");
                repoResistanceModeCombo.Items.Add("PT100(385)");
                repoResistanceModeCombo.Items.Add("PT200(385)");
                repoResistanceModeCombo.Items.Add("PT500(385)");
                repoResistanceModeCombo.Items.Add("PT1000(385)");
                repoResistanceModeCombo.Items.Add("PT50(392)");
                repoResistanceModeCombo.Items.Add("PT100(392)");
                repoResistanceModeCombo.Items.Add("PT200(392)");
                repoResistanceModeCombo.Items.Add("PT500(392)");
                repoResistanceModeCombo.Items.Add("PT1000(392)");
                repoResistanceModeCombo.Items.Add("NI100");
                repoResistanceModeCombo.Items.Add("NI120");
            }

            // Sensor types are listed only for C and GX. In those series a channel shows a sensor
            // type row instead of a resistance row when the module name lacks "RT". The order
            // matches codes 0 to 7 in SensorTypeConvert.
            if (isCSeries || isGXSeries)
            {
                // C 與 GX 系列：Sensor type 初始化
                repoSensorTypeCombo.Items.Clear();
                repoSensorTypeCombo.Items.Add("TYPE_T");
                repoSensorTypeCombo.Items.Add("TYPE_J");
                repoSensorTypeCombo.Items.Add("TYPE_K");
                repoSensorTypeCombo.Items.Add("TYPE_E");
                repoSensorTypeCombo.Items.Add("TYPE_S");
                repoSensorTypeCombo.Items.Add("TYPE_R");
                repoSensorTypeCombo.Items.Add("TYPE_N");
                repoSensorTypeCombo.Items.Add("TYPE_B");
            }

            // 接線方式與溫度單位選項
            repoWiringModeCombo.Items.Clear();
            // Wiring entries are in code order 0, 1, 2, matching WiringModeConvert and
            // WiringModeReverse.
            repoWiringModeCombo.Items.Add(m_LanguageModel.TwoWireType);
            repoWiringModeCombo.Items.Add(m_LanguageModel.ThreeWireType);
            repoWiringModeCombo.Items.Add(m_LanguageModel.FourWireType);

            // The unit symbols must equal those in TemperatureFormatConvert and
            // TemperatureFormatReverse: ℃ for 0 and ℉ for 1.
            repoTemperatureUnitCombo.Items.Clear();
            repoTemperatureUnitCombo.Items.Add("℃");
            repoTemperatureUnitCombo.Items.Add("℉");
        }

        /// <summary>
        /// 加載即時監控的狀態資訊到網格視圖
        /// </summary>
        public void LoadPollingStatusToGridView()
        {
            // The flag is set first, so later language switches rebuild the live view even if this
            // call returns early for lack of a language model.
            m_IsPollingMode = true;
            // BeginUpdate holds repainting while the list is rebuilt. The finally block always
            // pairs it with EndUpdate, including on the early return below.
            ModuleProductInfoGridView.BeginUpdate();

            try
            {
                // Rows are grouped by their Group text. The view sorts that column ascending, so
                // the numeric prefix such as "1-" fixes the order of the groups.
                ModuleProductInfoGridView.Columns["Group"].Group();

                // Both views reuse the same list object, so clearing it removes the configuration
                // rows before the live rows are added.
                m_OnlineGridData.Clear();

                if (m_LanguageModel == null) { return; }

                int groupIndex = 1;
                bool isCSeries = IsCSeries();
                // Decides whether channel captions get tag addresses. C series requires the
                // current coupler name to equal one fixed name; other series require it to contain
                // another fixed name.
                bool isPTModuleFamily = isCSeries
                    ? FmMain.CurrentOnlineCouplerName == "GF2-C001T"
                    : FmMain.CurrentOnlineCouplerName.Contains("GX-CL140");

                if (isCSeries)
                {
                    // C series sets the model's 32-bit monitor data mode to 0 and adds no data
                    // mode row.
                    m_RTD_Model.MonitorModeSlaveDataMode_32bit = (byte)0;
                }
                else
                {
                    // 加入 Data Mode
                    m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                    {
                        Group = groupIndex + "-" + m_LanguageModel.GroupDataModeSettings,
                        Index = RTDIndex.MonitorModeSlaveDataMode,
                        Item = m_LanguageModel.SlaveDataShowMode,
                        Value = SlaveDataModeConvert(m_RTD_Model.MonitorModeSlaveDataMode_16bit),
                    });
                    // Example: outside C series the groups are 1 data mode, 2 system info and 3
                    // module info. In C series, system info becomes group 1 and module info group
                    // 2.
                    groupIndex++;
                }

                // 加入 SystemStatus
                m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupSystemInfo,
                    Index = RTDIndex.SystemStatus,
                    Item = m_LanguageModel.SystemStatus,
                });
                // The polling status row and the four channel rows all use this next index, so
                // they share one module info group.
                groupIndex++;

                // 加入 PollingStatus
                m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = RTDIndex.PollingStatus,
                    Item = m_LanguageModel.PollingStatus,
                });

                // 加入 4 通道的數據
                for (int i = 0; i < 4; i++)
                {
                    // Caption example: with tag addresses off, channel index 0 gives the channel
                    // text, a space and "1".
                    var baseText = m_LanguageModel.Channel + " " + (i + 1).ToString();
                    // Only input word addresses are used here, since isInput is passed as true.
                    baseText = AppendAddress(baseText, i, isPTModuleFamily, isInput: true);

                    // Channel rows carry no ChannelIndex. LoadPollingStatusInfo matches them to
                    // readings purely by their order in the list, channel 1 first.
                    m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                    {
                        Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = RTDIndex.RegisterData,
                        Item = baseText,
                    });
                }

                // Assigning null first makes the grid drop its binding, so the same, now refilled
                // list instance is bound again from scratch.
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        /// <summary>
        /// 附加 Modbus 位址到文本上
        /// </summary>
        private string AppendAddress(string baseText, int tagIndex, bool isModbusTCP, bool isInput)
        {
            // Returns an empty caption when there is no language model or no base text.
            if (m_LanguageModel == null || string.IsNullOrEmpty(baseText))
            {
                return string.Empty;
            }

            // The flag here is isPTModuleFamily from the caller. Example: with the flag true and
            // m_TagInfo holding three entries, channels 1 to 3 get "(address)" appended when their
            // word is non-empty. Channel 4 keeps the plain caption because index 3 is past the
            // end.
            if (isModbusTCP && tagIndex < m_TagInfo.Count)
            {
                // Takes the InputWord or OutputWord of the tag at the channel's position.
                string address = isInput ? m_TagInfo[tagIndex].InputWord : m_TagInfo[tagIndex].OutputWord;
                if (!string.IsNullOrEmpty(address))
                {
                    return baseText + "(" + address + ")";
                }
            }
            return baseText;
        }

        /// <summary>
        /// 加載即時監控的狀態資訊到網格視圖
        /// </summary>
        /// <param name="pollingInfo_Model">輪詢資訊模型</param>
        public void LoadPollingStatusInfo(PollingInfo_Model pollingInfo_Model)
        {
            // Polling data may arrive on another thread. Invoke re-runs this method on the UI
            // thread and blocks the caller until it finishes.
            if (InvokeRequired)
            {
                Invoke(new Action(() => LoadPollingStatusInfo(pollingInfo_Model)));
                return;
            }

            // While a combo dropdown is open, the whole update is skipped so the open list is not
            // disturbed. The values catch up on a later poll.
            if (ModuleProductInfoGridView.ActiveEditor is DevExpress.XtraEditors.ComboBoxEdit comboEdit && comboEdit.IsPopupOpen)
            {
                return;
            }

            // Pending editor text is committed to the model through CellValueChanged before the
            // row values change underneath it.
            ModuleProductInfoGridView.PostEditor();
            // BeginDataUpdate batches the value changes below into one refresh, which
            // EndDataUpdate in the finally block performs.
            ModuleProductInfoGridView.BeginDataUpdate();

            try
            {
                // 找到並更新 SystemStatus
                var systemStatus = m_OnlineGridData.Find(m => m.Index == RTDIndex.SystemStatus);
                if (systemStatus != null)
                {
                    // The system status row is refreshed on every poll, whether or not the module
                    // is ready.
                    systemStatus.Value = SystemStatusConvert(pollingInfo_Model.ProgramSectorStatus, pollingInfo_Model.FSMStatus);
                }

                // 只有在系統就緒時才更新其他數據
                if (pollingInfo_Model.ProgramSectorStatus == 4 && pollingInfo_Model.FSMStatus == 4)
                {
                    // 更新 PollingStatus
                    var pollingStatus = m_OnlineGridData.Find(m => m.Index == RTDIndex.PollingStatus);
                    if (pollingStatus != null)
                    {
                        pollingStatus.Value = PollingStatusConvert(pollingInfo_Model.PollingStatus);
                    }

                    // 更新 RegisterData
                    var registerDataList = m_OnlineGridData.FindAll(m => m.Index == RTDIndex.RegisterData);
                    // Each raw reading is byte-ordered with the current
                    // MonitorModeSlaveDataMode_16bit, so a change of the data mode combo affects
                    // the next poll's display.
                    var convertedRegisterData = pollingInfo_Model.AnalogRegisterData
                        .Select(d => ResponseFormatConvert_16bit(d, m_RTD_Model.MonitorModeSlaveDataMode_16bit))
                        .ToList();

                    // The loop stops at the shorter list. The four channel rows take the first
                    // four readings and extra readings are ignored; with fewer readings, the later
                    // channels keep their old text.
                    for (int i = 0; i < registerDataList.Count && i < convertedRegisterData.Count; i++)
                    {
                        // Shows the signed decimal followed by the raw 16 bits in hex. For
                        // example, 0x3412 shows as "13330(0x3412)" and -2 as "-2(0xFFFE)".
                        registerDataList[i].Value = $"{convertedRegisterData[i]}(0x{convertedRegisterData[i]:X4})";
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // EndDataUpdate runs even when a conversion throws. The exception is dropped, so
                // rows not reached by then keep their previous values.
                ModuleProductInfoGridView.EndDataUpdate();
            }
        }

        /// <summary>
        /// 系統狀態轉換為文字
        /// </summary>
        private string SystemStatusConvert(byte ProgramSectorStatus, byte FSMStatus)
        {
            // ProgramSectorStatus picks one of two tables (4 or 8), and FSMStatus picks the text
            // inside it; FSMStatus 0 gives FSMStatus1 in both. Any other sector value, or an
            // FSMStatus outside the table, returns ResponseError; for example, sector 4 with FSM
            // 6, or sector 8 with FSM 5.
            if (ProgramSectorStatus == 4)
            {
                switch (FSMStatus)
                {
                    case 0: return m_LanguageModel.FSMStatus1; // Waiting for settings
                    case 1: return m_LanguageModel.FSMStatus6; // Board busy
                    case 2: return m_LanguageModel.FSMStatus7; // Board skipped
                    case 3: return m_LanguageModel.FSMStatus8; // Board error
                    case 4: return m_LanguageModel.FSMStatus9; // Board finish
                    case 5: return m_LanguageModel.FSMStatus10; // Board gathering
                    default: return m_LanguageModel.ResponseError;
                }
            }
            else if (ProgramSectorStatus == 8)
            {
                switch (FSMStatus)
                {
                    case 0: return m_LanguageModel.FSMStatus1; // waiting for settings
                    case 1: return m_LanguageModel.FSMStatus2; // backplane busy
                    case 2: return m_LanguageModel.FSMStatus3; // backplane board skipped
                    case 3: return m_LanguageModel.FSMStatus4; // backplane board error.
                    case 4: return m_LanguageModel.FSMStatus5; // backplane board ready
                    default: return m_LanguageModel.ResponseError;
                }
            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// 輪詢狀態轉換為文字
        /// </summary>
        private string PollingStatusConvert(byte status)
        {
            // Each set bit adds one text, joined by " & ": bit 0 gives PollingStatus2, up to bit 7
            // giving PollingStatus9. Example: 0x05 sets bits 0 and 2, giving the PollingStatus2
            // text, " & ", then the PollingStatus4 text.
            string readValue = string.Empty;
            int[] statusArray = new int[8];

            // 將數字轉成數組
            for (int i = 0; i < 8; i++)
            {
                // statusArray[i] holds bit i of the byte, least significant bit first.
                statusArray[i] = (status >> i) & 1;
            }

            if (statusArray[0] == 1)
                readValue += m_LanguageModel.PollingStatus2 + " & ";

            if (statusArray[1] == 1)
                readValue += m_LanguageModel.PollingStatus3 + " & ";

            if (statusArray[2] == 1)
                readValue += m_LanguageModel.PollingStatus4 + " & ";

            if (statusArray[3] == 1)
                readValue += m_LanguageModel.PollingStatus5 + " & ";

            if (statusArray[4] == 1)
                readValue += m_LanguageModel.PollingStatus6 + " & ";

            if (statusArray[5] == 1)
                readValue += m_LanguageModel.PollingStatus7 + " & ";

            if (statusArray[6] == 1)
                readValue += m_LanguageModel.PollingStatus8 + " & ";

            if (statusArray[7] == 1)
                readValue += m_LanguageModel.PollingStatus9 + " & ";

            // When no bit is set (status 0), the result is PollingStatus1 alone.
            if (readValue == string.Empty) { return m_LanguageModel.PollingStatus1; }

            // Removes the three-character " & " left after the last text.
            readValue = readValue.Remove(readValue.Length - 3, 3);

            return readValue;
        }

        /// <summary>
        /// 將 16 位元數值依照從站數據模式轉換（高低位元順序切換）
        /// </summary>
        /// <param name="value">原始數值</param>
        /// <param name="tempSlaveDataMode">模式設定值（0 為 BA，1 為 AB）</param>
        /// <returns>轉換後的數值</returns>
        public short ResponseFormatConvert_16bit(short value, byte? tempSlaveDataMode)
        {
            // Example: 0x1234 splits into low byte 0x34 and high byte 0x12. Mode 1 puts 0x34 in
            // the high byte, giving 0x3412. Mode 0, null or any other value rebuilds 0x1234
            // unchanged. The ushort cast keeps negative inputs from sign-extending during the
            // shift.
            ushort unsignedValue = (ushort)value;
            byte lowByte = (byte)(unsignedValue & 0xFF);
            byte highByte = (byte)((unsignedValue >> 8) & 0xFF);

            byte firstByte, secondByte;

            if (tempSlaveDataMode == 1)
            {
                // AB 模式：高低位元組互換
                firstByte = highByte;
                secondByte = lowByte;
            }
            else
            {
                // BA 模式：維持原本的位元組順序
                firstByte = lowByte;
                secondByte = highByte;
            }

            // firstByte always becomes the low byte of the result and secondByte the high byte.
            return (short)((ushort)(firstByte | (secondByte << 8)));
        }

        /// <summary>
        /// 將設備配置資料加載到網格視圖
        /// </summary>
        public void LoadModelDataToGridView()
        {
            // Both the module and the language model are needed. Otherwise the grid stays as it
            // was and the polling flag is unchanged.
            if (m_RTD_Model == null || m_LanguageModel == null) { return; }

            // Cleared here so later language switches rebuild the configuration view instead of
            // the live view.
            m_IsPollingMode = false;
            // Any open editor is closed first, because its row is about to be replaced.
            if (ModuleProductInfoGridView.ActiveEditor != null) { ModuleProductInfoGridView.HideEditor(); }
            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();

                int groupIndex = 1;
                bool isCSeries = IsCSeries();
                bool isMSeries = IsMSeries();
                bool isGXSeries = IsGXSeries();
                // isRTD is a substring test on the module name. It chooses wiring mode and
                // per-channel resistance rows over per-channel sensor type rows.
                bool isRTD = m_RTD_Model.ModuleName.Contains("RT");

                // The basic group depends on the series. M series gets Modbus ID and a module-wide
                // resistance mode, GX gets data mode and filter level, and C gets neither. Wiring
                // mode (RT modules only) and temperature unit follow in every series.
                if (isCSeries == false)
                {
                    if (isMSeries)
                    {
                        // Modbus ID appears only in M series. Its editor limits the value to 1
                        // through 247, and ShowingEditor locks it unless the module is alive and
                        // of the right type.
                        m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                        {
                            Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = RTDIndex.ModbusID,
                            Item = m_LanguageModel.ModbusID,
                            Value = ToStringOrError(m_RTD_Model.ModbusID),
                        });

                        // In M series the resistance mode is one module-wide value. The change
                        // handler writes it back through ResistanceModeReverse_short, whose codes
                        // differ from the per-channel byte codes.
                        m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                        {
                            Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = RTDIndex.ResistanceMode,
                            Item = m_LanguageModel.ResistanceMode,
                            Value = ResistanceModeConvert(m_RTD_Model.ResistanceMode),
                        });
                    }
                    else if (isGXSeries)
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                        {
                            Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = RTDIndex.SlaveDataMode,
                            Item = m_LanguageModel.SlaveDataMode_16Bits,
                            Value = SlaveDataModeConvert(m_RTD_Model.DataMode_16bits),
                        });

                        m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                        {
                            Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = RTDIndex.SlaveFilterLevel,
                            Item = m_LanguageModel.SlaveFilterLevel,
                            Value = SlaveFilterLevelConvert(m_RTD_Model.FilterLevel),
                        });
                    }
                }

                // 接線模式
                if (isRTD)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                    {
                        Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                        Index = RTDIndex.WiringMode,
                        Item = m_LanguageModel.WiringMode,
                        Value = WiringModeConvert(m_RTD_Model.WiringMode),
                    });
                }

                m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = RTDIndex.TemperatureUnit,
                    Item = m_LanguageModel.TemperatureUnit,
                    Value = TemperatureFormatConvert(m_RTD_Model.TemperatureUnit),
                });
                // Basic settings are always group 1, so channels become group 2 and module info
                // group 3.
                groupIndex++;

                string groupChannelName = groupIndex + "-" + m_LanguageModel.GroupChannelSettings;

                // Four channels are always listed, whatever the lengths of the model lists.
                for (int index = 0; index < 4; index++)
                {
                    // Each per-channel value is read only when its list exists and is long enough.
                    // Otherwise it is null and shows as ResponseError, which ShowingEditor then
                    // refuses to edit. Example: a two-entry SlaveChannelEnable list leaves
                    // channels 3 and 4 at ResponseError.
                    byte? SlaveChannelEnable = m_RTD_Model.SlaveChannelEnable?.Count > index ? m_RTD_Model.SlaveChannelEnable[index] : null;
                    byte? ResistanceMode = m_RTD_Model.ResistanceModeList?.Count > index ? m_RTD_Model.ResistanceModeList[index] : null;
                    byte? SensorType = m_RTD_Model.SensorType?.Count > index ? m_RTD_Model.SensorType[index] : null;
                    short? Offset = m_RTD_Model.Offset?.Count > index ? m_RTD_Model.Offset[index] : null;

                    // The title is the channel text followed by a two-digit number: index 0 gives
                    // "01" and index 3 gives "04".
                    string title = m_LanguageModel.Channel + (index + 1).ToString().PadLeft(2, '0');

                    // GX 系列獨有的 Slave channel enable
                    if (isGXSeries)
                    {
                        // The change handler uses ChannelIndex on each channel row to write into
                        // the matching list slot.
                        m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                        {
                            Group = groupChannelName,
                            Index = RTDIndex.SlaveChannelEnable,
                            Item = title + " " + m_LanguageModel.SlaveChannelEnable,
                            Value = SlaveChannelEnableConvert(SlaveChannelEnable),
                            ChannelIndex = index,
                        });
                    }

                    // Per-channel rows depend on the series. GX gets enable, resistance or sensor
                    // type, and offset; C gets resistance or sensor type, and offset; M gets only
                    // offset.
                    if (isCSeries || isGXSeries)
                    {
                        if (isRTD)
                        {
                            // ResistanceMode is a byte? local here, so the byte overload maps
                            // per-channel codes 0x00 to 0x0B.
                            m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                            {
                                Group = groupChannelName,
                                Index = RTDIndex.ResistanceMode,
                                Item = title + " " + m_LanguageModel.ResistanceMode,
                                Value = ResistanceModeConvert(ResistanceMode),
                                ChannelIndex = index,
                            });
                        }
                        else
                        {
                            m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                            {
                                Group = groupChannelName,
                                Index = RTDIndex.SensorType,
                                Item = title + " " + m_LanguageModel.SensorType,
                                Value = SensorTypeConvert(SensorType),
                                ChannelIndex = index,
                            });
                        }
                    }

                    // 共有 Offset
                    m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                    {
                        Group = groupChannelName,
                        Index = RTDIndex.Offset,
                        Item = title + " " + m_LanguageModel.Offset,
                        Value = ToStringOrError(Offset),
                        ChannelIndex = index,
                    });
                }
                // The module info group follows. Firmware version is shown in every series.
                groupIndex++;

                // Basic 產品基礎資訊
                m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = RTDIndex.FirmwareVersion,
                    Item = m_LanguageModel.FirmwareVersion,
                    Value = ProductionInfoConvert(m_RTD_Model.FirmwareVersion),
                });
                
                // Hardware version is left out in M series.
                if (isMSeries == false)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                    {
                        Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = RTDIndex.HardwareVersion,
                        Item = m_LanguageModel.HardwareVersion,
                        Value = ProductionInfoConvert(m_RTD_Model.HardwareVersion),
                    });
                }

                // Serial number is left out in import mode.
                if (ModuleImportMode == false)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<RTDIndex>()
                    {
                        Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = RTDIndex.SerialNumber,
                        Item = m_LanguageModel.SerialNumber,
                        Value = ProductionInfoConvert(m_RTD_Model.SerialNumber),
                    });
                }

                // The same rebind as in the live view; ExpandAllGroups then opens every group of
                // the new rows.
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
                ModuleProductInfoGridView.ExpandAllGroups();
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        /// <summary>
        /// 將可空數值轉換為字串，為 null 則返回錯誤文字
        /// </summary>
        private string ToStringOrError<T>(T? value) where T : struct => value?.ToString() ?? m_LanguageModel.ResponseError;

        /// <summary>
        /// 從站通道啟用選項轉換為文字
        /// </summary>
        private string SlaveChannelEnableConvert(byte? value)
        {
            // Null, or any code other than 0 and 1, shows ResponseError, and such rows cannot be
            // edited.
            if (value == null) { return m_LanguageModel.ResponseError; }

            switch (value)
            {
                case 0: return m_LanguageModel.OFF;
                case 1: return m_LanguageModel.ON;
                default: return m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// 從站數據模式轉換為文字
        /// </summary>
        private string SlaveDataModeConvert(byte? value)
        {
            // 0 shows BA and 1 shows AB. ResponseFormatConvert_16bit uses the same codes, with 1
            // swapping the two bytes.
            if (value == null) { return m_LanguageModel.ResponseError; }

            switch (value)
            {
                case 0: return m_LanguageModel.BA;
                case 1: return m_LanguageModel.AB;
                default: return m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// 從站濾波等級轉換為文字
        /// </summary>
        private string SlaveFilterLevelConvert(byte? value)
        {
            // Codes 0 to 3 show fixed, untranslated "Level n" text, matching the fixed combo items
            // and SlaveFilterLevelReverse.
            if (value == null) { return m_LanguageModel.ResponseError; }

            switch (value)
            {
                case 0: return "Level 0";
                case 1: return "Level 1";
                case 2: return "Level 2";
                case 3: return "Level 3";
                default: return m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// 電阻模式選項轉換為文字
        /// </summary>
        public string ResistanceModeConvert(short? value)
        {
            // Short codes for the module-wide M series value: for example, 0x401 gives PT1000(392)
            // and 0x502 gives NI100. A code outside the table, such as 0x500, gives ResponseError.
            if (value == null) { return m_LanguageModel.ResponseError; }

            switch (value)
            {
                case 0x0: return "PT50(385)";
                case 0x100: return "PT100(385)";
                case 0x200: return "PT200(385)";
                case 0x300: return "PT500(385)";
                case 0x400: return "PT1000(385)";
                case 0x1: return "PT50(392)";
                case 0x101: return "PT100(392)";
                case 0x201: return "PT200(392)";
                case 0x301: return "PT500(392)";
                case 0x401: return "PT1000(392)";
                case 0x502: return "NI100";
                case 0x603: return "NI120";
                default: return m_LanguageModel.ResponseError;
            }
        }
        
        /// <summary>
        /// 電阻模式選項轉換為文字
        /// </summary>
        private string ResistanceModeConvert(byte? value)
        {
            // Byte codes for per-channel values run 0x00 to 0x0B in combo list order; for example,
            // 0x06 gives PT100(392).
            if (value == null) return m_LanguageModel.ResponseError;

            switch (value)
            {
                case 0x00: return "PT50(385)";
                case 0x01: return "PT100(385)";
                case 0x02: return "PT200(385)";
                case 0x03: return "PT500(385)";
                case 0x04: return "PT1000(385)";
                case 0x05: return "PT50(392)";
                case 0x06: return "PT100(392)";
                case 0x07: return "PT200(392)";
                case 0x08: return "PT500(392)";
                case 0x09: return "PT1000(392)";
                case 0x0A: return "NI100";
                case 0x0B: return "NI120";
                default: return m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// 感測器類型轉換為文字
        /// </summary>
        private string SensorTypeConvert(byte? value)
        {
            // Codes 0 to 7 map to the eight sensor names in combo order. Anything else gives
            // ResponseError.
            if (value == null) { return m_LanguageModel.ResponseError; }

            switch (value)
            {
                case 0: return "TYPE_T"; // TYPE_T
                case 1: return "TYPE_J"; // TYPE_J
                case 2: return "TYPE_K"; // TYPE_K
                case 3: return "TYPE_E"; // TYPE_E
                case 4: return "TYPE_S"; // TYPE_S
                case 5: return "TYPE_R"; // TYPE_R
                case 6: return "TYPE_N"; // TYPE_N
                case 7: return "TYPE_B"; // TYPE_B
                default: return m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// 接線方式選項轉換為文字
        /// </summary>
        private string WiringModeConvert(byte? value)
        {
            // Codes 0 to 2 map to the two-, three- and four-wire texts of the current language.
            if (value == null) { return m_LanguageModel.ResponseError; }

            switch (value)
            {
                case 0: return m_LanguageModel.TwoWireType;
                case 1: return m_LanguageModel.ThreeWireType;
                case 2: return m_LanguageModel.FourWireType;
                default: return m_LanguageModel.ResponseError;
            }
        }
        
        /// <summary>
        /// 溫度單位選項轉換為文字
        /// </summary>
        private string TemperatureFormatConvert(byte? value)
        {
            // Code 0 shows ℃ and 1 shows ℉. Any other code gives ResponseError.
            if (value == null) { return m_LanguageModel.ResponseError; }

            switch (value)
            {
                case 0: return "℃";
                case 1: return "℉";
                default: return m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// 將生產資訊文字轉換為顯示格式
        /// </summary>
        private string ProductionInfoConvert(string value) => value ?? m_LanguageModel.ResponseError;

        /// <summary>
        /// 獲取模組產品信息的 GridView
        /// </summary>
        GridView IModuleCompareControl.ModuleProductInfoGridView => ModuleProductInfoGridView;
        #endregion

        /// <summary>
        /// 初始化自訂 Grid 內的 Repository Item 編輯器控制項
        /// </summary>
        private void InitRepositoryItems()
        {
            // DisableTextEditor makes each combo pick-only, so a cell can only hold list items the
            // reverse converters know. Disallowing null input keeps a cell from being cleared.
            repoSlaveDataModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoSlaveDataModeCombo.AllowNullInput = DefaultBoolean.False;
            // This handler runs for every editor made from the shared data mode combo, both in the
            // live data mode row and in the GX data mode row. It writes the monitor data mode
            // right away, before the cell value is posted.
            repoSlaveDataModeCombo.EditValueChanged += MonitorModeSlaveDataModeOnEditValueChanged;
            
            repoSlaveFilterLevelCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoSlaveFilterLevelCombo.AllowNullInput = DefaultBoolean.False;
            
            repoSlaveChannelEnableCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoSlaveChannelEnableCombo.AllowNullInput = DefaultBoolean.False;
            
            repoResistanceModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoResistanceModeCombo.AllowNullInput = DefaultBoolean.False;
            
            repoSensorTypeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoSensorTypeCombo.AllowNullInput = DefaultBoolean.False;
            
            repoWiringModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoWiringModeCombo.AllowNullInput = DefaultBoolean.False;
            
            repoTemperatureUnitCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoTemperatureUnitCombo.AllowNullInput = DefaultBoolean.False;

            // The spin editor takes whole numbers only. Its limits are set per row each time the
            // editor is requested.
            repoCommonSpin.AllowNullInput = DefaultBoolean.False;
            repoCommonSpin.IsFloatValue = false;
            repoCommonSpin.EditMask = "f0";
            
            // Fills the combo lists now if a language model is already loaded.
            UpdateRepositoryItemsText();
        }

        /// <summary>
        /// 依列的項目設置自訂編輯器
        /// </summary>
        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // The row's RTDIndex picks its editor; rows not handled below keep the grid's default
            // editor.
            RTDIndex rowIndex = (RTDIndex)(sender as GridView).GetRowCellValue(e.RowHandle, "Index");
            switch (rowIndex)
            {
                case RTDIndex.ModbusID:
                    // repoCommonSpin is shared by the Modbus ID and Offset rows, so its limits are
                    // reset every time before it is handed out. Otherwise the range of the last
                    // row edited would stay.
                    repoCommonSpin.MinValue = 1;
                    repoCommonSpin.MaxValue = 247;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case RTDIndex.MonitorModeSlaveDataMode:
                case RTDIndex.SlaveDataMode:
                    e.RepositoryItem = repoSlaveDataModeCombo;
                    break;
                case RTDIndex.SlaveFilterLevel:
                    e.RepositoryItem = repoSlaveFilterLevelCombo;
                    break;
                case RTDIndex.SlaveChannelEnable:
                    e.RepositoryItem = repoSlaveChannelEnableCombo;
                    break;
                case RTDIndex.ResistanceMode:
                    e.RepositoryItem = repoResistanceModeCombo;
                    break;
                case RTDIndex.SensorType:
                    e.RepositoryItem = repoSensorTypeCombo;
                    break;
                case RTDIndex.WiringMode:
                    e.RepositoryItem = repoWiringModeCombo;
                    break;
                case RTDIndex.TemperatureUnit:
                    e.RepositoryItem = repoTemperatureUnitCombo;
                    break;
                case RTDIndex.Offset:
                    // The offset range depends on the module name: ±1000 when it contains "RT",
                    // ±800 otherwise.
                    repoCommonSpin.MinValue = m_RTD_Model.ModuleName.Contains("RT") ? -1000 : -800;
                    repoCommonSpin.MaxValue = m_RTD_Model.ModuleName.Contains("RT") ? 1000 : 800;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case RTDIndex.FirmwareVersion:
                case RTDIndex.HardwareVersion:
                case RTDIndex.SerialNumber:
                    e.RepositoryItem = repoCommonText;
                    break;
                // Status rows get no custom editor; ShowingEditor cancels editing for them anyway.
                case RTDIndex.SystemStatus:
                case RTDIndex.PollingStatus:
                case RTDIndex.RegisterData:
                    break;
            }
        }

        /// <summary>
        /// 螢幕顯示資料模式下拉選單改變事件處理
        /// </summary>
        private void MonitorModeSlaveDataModeOnEditValueChanged(object sender, EventArgs e)
        {
            // SelectedItem is the chosen text. SlaveDataModeReverse maps it to 0 or 1, or to null
            // when it matches neither word of the current language.
            ComboBoxEdit combo = sender as ComboBoxEdit;
            string readValue = (string)combo.SelectedItem;

            m_RTD_Model.MonitorModeSlaveDataMode_16bit = SlaveDataModeReverse(readValue);
        }

        /// <summary>
        /// 儲存格數值修改事件
        /// </summary>
        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView csGridView = sender as GridView;
            try
            {
                // The new cell value is read back as text; a null cell becomes an empty string.
                string readValue = csGridView.GetRowCellValue(e.RowHandle, "Value")?.ToString() ?? "";
                if (readValue == null) { return; }

                // The row model is looked up by using the row handle as a list index, and its
                // RTDIndex picks the model field to write.
                ModuleGridView_Model<RTDIndex> MCUIndex = m_OnlineGridData[e.RowHandle];
                int channelIndex = MCUIndex.ChannelIndex;

                switch (MCUIndex.Index)
                {
                    case RTDIndex.ModbusID:
                        // ToNullable parses the text: "12" stores 12, while text that doesn't fit
                        // a byte stores null.
                        m_RTD_Model.ModbusID = ToNullable<byte>(readValue);
                        break;
                    case RTDIndex.SlaveDataMode:
                        m_RTD_Model.DataMode_16bits = SlaveDataModeReverse(readValue);
                        break;
                    case RTDIndex.SlaveFilterLevel:
                        m_RTD_Model.FilterLevel = SlaveFilterLevelReverse(readValue);
                        break;
                    case RTDIndex.SlaveChannelEnable:
                        // Per-channel fields are written into the slot given by the row's
                        // ChannelIndex.
                        m_RTD_Model.SlaveChannelEnable[channelIndex] = SlaveChannelEnableReverse(readValue);
                        break;
                    case RTDIndex.ResistanceMode:
                        // M series keeps one module-wide short code. Other series write the byte
                        // code into the channel's list slot.
                        if (IsMSeries())
                        { m_RTD_Model.ResistanceMode = ResistanceModeReverse_short(readValue); }
                        else
                        { m_RTD_Model.ResistanceModeList[channelIndex] = ResistanceModeReverse_byte(readValue); }
                        break;
                    case RTDIndex.SensorType:
                        m_RTD_Model.SensorType[channelIndex] = SensorTypeReverse(readValue);
                        break;
                    case RTDIndex.WiringMode:
                        m_RTD_Model.WiringMode = WiringModeReverse(readValue);
                        break;
                    case RTDIndex.TemperatureUnit:
                        m_RTD_Model.TemperatureUnit = TemperatureFormatReverse(readValue);
                        break;
                    case RTDIndex.Offset:
                        // Offset text such as "-15" is stored as the short -15.
                        m_RTD_Model.Offset[channelIndex] = ToNullable<short>(readValue);
                        break;
                    case RTDIndex.SystemStatus:
                    case RTDIndex.PollingStatus:
                    case RTDIndex.RegisterData:
                    case RTDIndex.FirmwareVersion:
                    case RTDIndex.HardwareVersion:
                    case RTDIndex.SerialNumber:
                        break;
                }

                // The unsaved-change flag is raised only in the project-setting features. In the
                // online-setting features, edits change the model without it.
                if (FmMain.CurrentFeature == Feature_ENUM.MSeriesProjectSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting || FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting)
                {
                    FmMain.IsChangeValue = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 將字符串轉換為可空型別，若轉換失敗返回 null
        /// </summary>
        private T? ToNullable<T>(string s) where T : struct
        {
            // Blank text gives null. Otherwise Convert.ChangeType parses the text, and any
            // failure, such as non-numeric text or a value out of range for T, also gives null.
            if (string.IsNullOrWhiteSpace(s))
                return null;

            try
            {
                return (T)Convert.ChangeType(s, typeof(T));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 從站啟用選項反轉換（轉回指令碼）
        /// </summary>
        private byte? SlaveChannelEnableReverse(string value)
        {
            // Matches the exact text of the current language model; unknown text returns null.
            if (value == m_LanguageModel.OFF) return 0;
            if (value == m_LanguageModel.ON) return 1;
            return null;
        }
        
        /// <summary>
        /// 從站數據模式反轉換（轉回指令碼）
        /// </summary>
        private byte? SlaveDataModeReverse(string value)
        {
            if (value == m_LanguageModel.BA) return 0;
            if (value == m_LanguageModel.AB) return 1;
            return null;
        }

        /// <summary>
        /// 從站濾波等級反轉換（轉回指令碼）
        /// </summary>
        private byte? SlaveFilterLevelReverse(string value)
        {
            // Only the exact strings "Level 0" to "Level 3" map back, the same texts
            // SlaveFilterLevelConvert produces.
            switch (value)
            {
                case "Level 0": return 0;
                case "Level 1": return 1;
                case "Level 2": return 2;
                case "Level 3": return 3;
                default: return null;
            }
        }

        /// <summary>
        /// 電阻模式反轉換（轉短整型指令碼）
        /// </summary>
        private short? ResistanceModeReverse_short(string value)
        {
            // Inverse of ResistanceModeConvert(short?). Each name maps to the same code, so a
            // round trip keeps the value; for example, "NI120" gives 0x603 and back.
            switch (value)
            {
                case "PT50(385)": return 0x0;
                case "PT100(385)": return 0x100;
                case "PT200(385)": return 0x200;
                case "PT500(385)": return 0x300;
                case "PT1000(385)": return 0x400;
                case "PT50(392)": return 0x1;
                case "PT100(392)": return 0x101;
                case "PT200(392)": return 0x201;
                case "PT500(392)": return 0x301;
                case "PT1000(392)": return 0x401;
                case "NI100": return 0x502;
                case "NI120": return 0x603;
                default: return null;
            }
        }
        
        /// <summary>
        /// 電阻模式反轉換（轉位元組指令碼）
        /// </summary>
        private byte? ResistanceModeReverse_byte(string value)
        {
            // Inverse of ResistanceModeConvert(byte?): for example, "NI120" gives 0x0B and
            // "PT50(392)" gives 0x05.
            switch (value)
            {
                case "PT50(385)": return 0x00;
                case "PT100(385)": return 0x01;
                case "PT200(385)": return 0x02;
                case "PT500(385)": return 0x03;
                case "PT1000(385)": return 0x04;
                case "PT50(392)": return 0x05;
                case "PT100(392)": return 0x06;
                case "PT200(392)": return 0x07;
                case "PT500(392)": return 0x08;
                case "PT1000(392)": return 0x09;
                case "NI100": return 0x0A;
                case "NI120": return 0x0B;
                default: return null;
            }
        }

        /// <summary>
        /// 感測器類型反轉換（轉回指令碼）
        /// </summary>
        private byte? SensorTypeReverse(string value)
        {
            // Inverse of SensorTypeConvert; names outside the eight listed give null.
            switch (value)
            {
                case "TYPE_T": return 0x0;
                case "TYPE_J": return 0x1;
                case "TYPE_K": return 0x2;
                case "TYPE_E": return 0x3;
                case "TYPE_S": return 0x4;
                case "TYPE_R": return 0x5;
                case "TYPE_N": return 0x6;
                case "TYPE_B": return 0x7;
                default: return null;
            }
        }
        
        /// <summary>
        /// 接線方式反轉換（轉回指令碼）
        /// </summary>
        private byte? WiringModeReverse(string value)
        {
            // Compared with the wiring texts of the current language, so a value posted after a
            // language switch must already use the new words.
            if (value == m_LanguageModel.TwoWireType) return 0;
            if (value == m_LanguageModel.ThreeWireType) return 1;
            if (value == m_LanguageModel.FourWireType) return 2;
            return null;
        }

        /// <summary>
        /// 溫度單位反轉換（轉回指令碼）
        /// </summary>
        private byte? TemperatureFormatReverse(string data)
        {
            // Inverse of TemperatureFormatConvert; only the two unit symbols map back.
            switch (data)
            {
                case "℃": return 0x0;
                case "℉": return 0x1;
                default: return null;
            }
        }

        /// <summary>
        /// 呈現網格單元格編輯器之前事件，控制各項目是否可編輯
        /// </summary>
        private void ModuleProductInfoGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Import mode locks the whole grid. Editing is also blocked while either model is
            // missing, because the converters and the change handler rely on both.
            if (ModuleImportMode || m_LanguageModel == null || m_RTD_Model == null)
            {
                e.Cancel = true;
                return;
            }

            GridView csGridView = sender as GridView;
            // The decision uses the focused row, the one whose editor is about to open.
            object readValueObj = csGridView.GetRowCellValue(csGridView.FocusedRowHandle, "Value");

            if (readValueObj == null)
            {
                e.Cancel = true;
                return;
            }

            string value = readValueObj.ToString();
            string errorText = m_LanguageModel.ResponseError;
            // Rows showing ResponseError stay read-only, since a value the module didn't supply
            // has no code to convert back. M series adds the module alive and type checks for
            // resistance mode, wiring mode, temperature unit and offset.
            RTDIndex rowIndex = (RTDIndex)csGridView.GetRowCellValue(csGridView.FocusedRowHandle, "Index");

            switch (rowIndex)
            {
                // 模組不存活及模組型號不正確時無法更改 ID
                case RTDIndex.ModbusID:
                    // Modbus ID is editable only when the module is alive and of the expected
                    // type, whatever its current text.
                    e.Cancel = !m_RTD_Model.isModuleAlive || !m_RTD_Model.IsModuleTypeCorrect;
                    break;
                case RTDIndex.SlaveDataMode:
                case RTDIndex.SlaveFilterLevel:
                case RTDIndex.SlaveChannelEnable:
                    e.Cancel = value == errorText;
                    break;
                case RTDIndex.ResistanceMode:
                    if (IsMSeries())
                    { e.Cancel = !m_RTD_Model.isModuleAlive || !m_RTD_Model.IsModuleTypeCorrect || value == errorText; }
                    else
                    { e.Cancel = value == errorText; }
                    break;
                case RTDIndex.SensorType:
                    e.Cancel = value == errorText;
                    break;
                case RTDIndex.WiringMode:
                case RTDIndex.TemperatureUnit:
                    if (IsMSeries())
                    { e.Cancel = !m_RTD_Model.isModuleAlive || !m_RTD_Model.IsModuleTypeCorrect || value == errorText; }
                    else
                    { e.Cancel = value == errorText; }
                    break;
                case RTDIndex.Offset:
                    if (IsMSeries())
                    { e.Cancel = !m_RTD_Model.isModuleAlive || !m_RTD_Model.IsModuleTypeCorrect || value == errorText; }
                    else
                    { e.Cancel = value == errorText; }
                    break;
                case RTDIndex.FirmwareVersion:
                case RTDIndex.HardwareVersion:
                case RTDIndex.SerialNumber:
                case RTDIndex.SystemStatus:
                case RTDIndex.PollingStatus:
                case RTDIndex.RegisterData:
                    // Product information and live status rows are display-only.
                    e.Cancel = true;
                    break;

                // Any other RTDIndex value leaves editing allowed.
                default:
                    break;
            }
        }

        /// <summary>
        /// 格式化網格單元格顯示的文字顏色
        /// </summary>
        private void ModuleProductInfoGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only cells in the Value column that show ResponseError turn dark gray; the captions
            // keep their normal color.
            if (m_LanguageModel == null) { return; }

            var readValueObj = (sender as GridView).GetRowCellValue(e.RowHandle, "Value");
            if (readValueObj == null) { return; }

            if (readValueObj.ToString() == m_LanguageModel.ResponseError && e.Column.FieldName == "Value")
            {
                e.Appearance.ForeColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// The series comes from the global current feature, and each series covers both its online
        /// and its project setting. With any other feature all three are false, and only the rows
        /// common to every series are built.
        /// </summary>
        private bool IsCSeries() => FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting;
        private bool IsMSeries() => FmMain.CurrentFeature == Feature_ENUM.MSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.MSeriesProjectSetting;
        private bool IsGXSeries() => FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting;
    }
}
