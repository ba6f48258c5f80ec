/*
 * Shows one analog I/O module as a grouped DevExpress grid, either as editable settings or as live
 * polling status, and writes user edits back into the bound Analog_Model. The host passes in the
 * model, tag info and import mode, then calls IniLanguage, which loads language strings, refills
 * the combo item texts and rebuilds whichever layout m_IsPollingMode selects. Both layouts fill
 * m_OnlineGridData with rows keyed by AnalogIndex; the editor-choice, editor-showing and
 * cell-changed handlers switch on that Index to pick an editor, block editing, or turn display
 * text back into model bytes and shorts. LoadPollingStatusInfo only rewrites the Value of rows the
 * polling layout already built. The module series is read from FmMain.CurrentFeature each time it
 * is needed.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using i_Designer.Service.LanguageSwitchService;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.ModuleSettingService.Models.General;
using System;
using System.Collections.Generic;
using System.Linq;
using static DevExpress.XtraEditors.Mask.MaskSettings;
using Fentavex.idesigner.Models.Modules;
using DevExpress.Utils;
using i_Designer.ENUMS;
using i_Designer.ENUMS.Module;
using static DevExpress.XtraGrid.ColumnFilterInfo;
using i_Designer.Service.TagInfoService.Models;
using System.ComponentModel;
using Fentavex.idesigner.Models;
using HslCommunication.Profinet.Panasonic;
using i_Designer.Service.ModuleFeatureManagerService;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    internal partial class Analog_Plus : DevExpress.XtraEditors.XtraUserControl,
        IModuleCompareControl
    {
        #region Initialize
        /// <summary>
        /// Set to true by LoadPollingStatusToGridView and to false by LoadModelDataToGridView.
        /// IniLanguage uses it to rebuild the same layout that was last shown.
        /// </summary>
        private bool m_IsPollingMode;
        /// <summary>
        /// Null until InitializeInfo receives an Analog_Model. LoadPollingStatusToGridView,
        /// LoadPollingStatusInfo and the grid handlers read its members directly, so a model must
        /// be supplied before they run.
        /// </summary>
        private Analog_Model? m_Analog_Model;
        private FeatureSupportResult_Model? m_FeatureSupportResult_Model;
        /// <summary>
        /// Set only by IniModuleImportMode. While set, ShowingEditor cancels every edit and the
        /// settings layout leaves out the serial-number row. The error-styling handler is attached
        /// only if this is false when Load runs.
        /// </summary>
        private bool ModuleImportMode = false;

        /// <summary>
        /// The grid's data source. Both layout methods clear and refill this same list.
        /// LoadPollingStatusInfo finds rows in it by Index, and CellValueChanged indexes it by
        /// e.RowHandle.
        /// </summary>
        private List<ModuleGridView_Model<AnalogIndex>> m_OnlineGridData = new List<ModuleGridView_Model<AnalogIndex>>();
        /// <summary>
        /// Per-channel tag entries, indexed by channel number. AppendAddress reads them for Modbus
        /// TCP labels. The list starts empty, so no address is appended until InitializeTagInfo
        /// supplies one.
        /// </summary>
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();
        /// <summary>
        /// Null until IniLanguage succeeds. Both layout methods return early while it is null, and
        /// most converters return one of its strings, with ResponseError used for unknown or
        /// missing values.
        /// </summary>
        private AnalogInfo_Model? m_LanguageModel;
        /// <summary>
        /// Each repository item below is created once and shared by every row that uses it.
        /// CustomRowCellEditForEditing hands them out row by row.
        /// </summary>
        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        private RepositoryItemComboBox repoSlaveDataModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoSlaveFilterLevelCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoAnalogCurrentModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoAnalogVoltageModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoSlaveChannelEnableCombo = new RepositoryItemComboBox();
        /// <summary>
        /// The single spin editor serves ModbusID, Offset and the limit rows. Its MinValue and
        /// MaxValue are rewritten each time it is assigned, so the range always belongs to the row
        /// being edited.
        /// </summary>
        private RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();
        public Analog_Plus()
        {
            // Grid events are wired in the Load handler, not here, so events raised before Load
            // reach no handler in this class.
            InitializeComponent();
        }

        /// <summary>
        /// Attaches the grid handlers and configures the repository items once. The RowCellStyle
        /// check reads ModuleImportMode at this moment, so IniModuleImportMode must run before Load
        /// for it to suppress the grey error styling.
        /// </summary>
        private void GXSeries_Analog_Plus_Load(object sender, EventArgs e)
        {
            ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;
            if (!ModuleImportMode)
            {
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;
            }

            // If no language has been loaded yet, the UpdateRepositoryItemsText call inside this
            // does nothing; the combo items are filled on the next IniLanguage call.
            InitRepositoryItems();
        }

        public void InitializeInfo(object model)
        {
            // Any argument that is not an Analog_Model is ignored, and the previous model stays in
            // place.
            if (model is Analog_Model analog_Model)
            {
                m_Analog_Model = analog_Model;
            }
        }
        public void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }

        public void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model)
        {
            m_TagInfo = tagInfo_Model;
        }

        public void IniModuleImportMode()
        {
            ModuleImportMode = true;
        }
        /// <summary>
        /// Switches display language and rebuilds the current layout. In settings mode, a pending
        /// edit is first posted into its row so CellValueChanged stores it in the model. The
        /// rebuild then reads the model, so the typed value is not lost.
        /// </summary>
        public void IniLanguage(i_Designer.ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            if (!m_IsPollingMode && ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.PostEditor(); 
                ModuleProductInfoGridView.UpdateCurrentRow();
            }

            // If DoLanguage returns something other than an AnalogInfo_Model, m_LanguageModel
            // becomes null and the rebuilds below return without adding rows.
            var languageObj = new LanguageSwitchService.ViewModels.Module.Analog_Info().DoLanguage(language_ENUM);
            m_LanguageModel = languageObj as AnalogInfo_Model;

            // The combo item texts must match the new language before rows are rebuilt, because
            // the reverse converters compare the chosen text with m_LanguageModel strings such as
            // BA, AB, ON and OFF.
            UpdateRepositoryItemsText();

            // Without a model the grid keeps whatever rows it had.
            if (m_Analog_Model != null)
            {
                if (m_IsPollingMode)
                {
                    LoadPollingStatusToGridView();
                }
                else
                {
                    LoadModelDataToGridView();
                }
            }
        }


        /// <summary>
        /// Refills the combo item lists for the current series. Only GX gets the data-mode,
        /// filter-level and channel-enable lists, C and GX get current modes, and every series gets
        /// voltage modes. Each list is cleared first so repeated calls do not add duplicates. The
        /// literal range strings must stay identical to those in the Convert and Reverse methods.
        /// </summary>
        private void UpdateRepositoryItemsText()
        {
            if (m_LanguageModel == null)
                return;

            bool IsCSeries = this.IsCSeries();
            bool IsMSeries = this.IsMSeries();
            bool IsGXSeries = this.IsGXSeries();

            if (IsGXSeries)
            {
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

            if (IsCSeries || IsGXSeries)
            {
                repoAnalogCurrentModeCombo.Items.Clear();
                repoAnalogCurrentModeCombo.Items.Add("0…20mA");
                repoAnalogCurrentModeCombo.Items.Add("4…20mA");
            }

            repoAnalogVoltageModeCombo.Items.Clear();
            repoAnalogVoltageModeCombo.Items.Add("-10V…10V");
            repoAnalogVoltageModeCombo.Items.Add("0V…10V");
            repoAnalogVoltageModeCombo.Items.Add("0V…5V");
            repoAnalogVoltageModeCombo.Items.Add("1V…5V");
        }

        /// <summary>
        /// Builds the polling layout: an optional data-mode row, a system-status row, a
        /// polling-status row and one register row per channel. All of these except the data-mode
        /// row start without a Value, and LoadPollingStatusInfo fills them in later. The mode flag
        /// is set before the language check, so a missing language still leaves the control in
        /// polling mode with an emptied list.
        /// </summary>
        public void LoadPollingStatusToGridView()
        {
            m_IsPollingMode = true;
            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                // Grouping uses the Group text. Each group caption starts with groupOrder and a
                // dash, for example "1-…" and "2-…", so the ascending sort on that column keeps
                // the groups in the order they were added.
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();

                if (m_LanguageModel == null)
                    return;

                int groupOrder = 1;
                bool IsCSeries = this.IsCSeries();
                bool IsMSeries = this.IsMSeries();
                bool IsGXSeries = this.IsGXSeries();
                // Input modules are those whose name contains "AI". This choice decides whether
                // AppendAddress shows a tag's InputWord or its OutputWord.
                bool IsInput = m_Analog_Model.ModuleName.Contains("AI");
                // For the C series the current online coupler name must match one name exactly.
                // For other series a substring match on the coupler name is enough.
                bool IsModbusTCP = IsCSeries ? FmMain.CurrentOnlineCouplerName == "GF2-C001T" : FmMain.CurrentOnlineCouplerName.Contains("GX-CL140");
                // The C series always has 4 channels. Other series have 8 channels when the module
                // name contains AI3 or AQ3, and 4 otherwise. For example, a GX name containing
                // "AQ3" gets 8 register rows.
                int ChannelCount = IsCSeries ? 4 : (m_Analog_Model.ModuleName.Contains("AI3") || m_Analog_Model.ModuleName.Contains("AQ3")) ? 8 : 4; // CSeriesやAI2TAQ2Tモジュール以外→4, AI3AQ3→8

                // Reset to 0 so that on non-GX series register data is always decoded with mode 0,
                // the BA text. On GX it is replaced by the stored data mode, which is first
                // defaulted to 0 when it has no value.
                m_Analog_Model.MonitorModeSlaveDataMode_16bit = 0;
                if (!IsCSeries && IsGXSeries)
                {
                    if (!m_Analog_Model.DataMode_16bits.HasValue)
                    {
                        m_Analog_Model.DataMode_16bits = 0;
                    }
                    m_Analog_Model.MonitorModeSlaveDataMode_16bit = m_Analog_Model.DataMode_16bits;
                    // This row uses the data-mode combo. Changing it runs
                    // MonitorModeSlaveDataModeOnEditValueChanged, which alters how later polls
                    // decode register bytes without touching DataMode_16bits.
                    m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupDataModeSettings, Index = AnalogIndex.MonitorModeSlaveDataMode, Item = m_LanguageModel.SlaveDataShowMode, Value = SlaveDataModeConvert(m_Analog_Model.MonitorModeSlaveDataMode_16bit) });
                    groupOrder++;
                }

                // System status gets its own group. groupOrder then advances, so the
                // polling-status row and all register rows share the next module-info group.
                m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupSystemInfo, Index = AnalogIndex.SystemStatus, Item = m_LanguageModel.SystemStatus });
                groupOrder++;
                m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = AnalogIndex.PollingStatus, Item = m_LanguageModel.PollingStatus });

                if (IsCSeries)
                {
                    // C-series labels put a space before an unpadded number, for example
                    // "<Channel> 1".
                    for (int i = 0; i < ChannelCount; i++)
                    {
                        var text = m_LanguageModel.Channel + " " + (i + 1).ToString();
                        text = AppendAddress(text, i, IsModbusTCP, IsInput);
                        m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = AnalogIndex.RegisterData, Item = text });
                    }
                }
                else
                {
                    // Other series use a two-digit, zero-padded number with no space, for example
                    // "<Channel>01" and "<Channel>08".
                    for (int i = 0; i < ChannelCount; i++)
                    {
                        var text = m_LanguageModel.Channel + (i + 1).ToString().PadLeft(2, '0');
                        text = AppendAddress(text, i, IsModbusTCP, IsInput);
                        m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = AnalogIndex.RegisterData, Item = text });
                    }
                }

                // 設定GridControl的資料來源
                this.ModuleProductInfoGrid.DataSource = null;
                // The source is first set to null, which makes the grid rebind even though the
                // same list instance is assigned again.
                this.ModuleProductInfoGrid.DataSource = m_OnlineGridData;
            }
            finally
            {
                // Placed in finally so that the early return for a missing language still ends the
                // update.
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        /// <summary>
        /// 用於把IO/INPUT/OUTPUT等補的到顯示項目
        /// </summary>
        private string AppendAddress(string baseText, int tagIndex, bool isModbusTCP, bool isInput)
        {
            // Returns an empty string, not the base text, when the language is missing or the base
            // text is empty.
            if (m_LanguageModel == null || string.IsNullOrEmpty(baseText))
                return string.Empty;

            // An address is appended only for Modbus TCP and only when a tag exists at that
            // channel position; with 4 tags, channel index 5 keeps its plain label. A matching tag
            // with an empty word also leaves the label unchanged.
            if (isModbusTCP && tagIndex < m_TagInfo.Count)
            {
                string tagText = isInput ? m_TagInfo[tagIndex].InputWord : m_TagInfo[tagIndex].OutputWord;
                if (!string.IsNullOrEmpty(tagText))
                {
                    return baseText + "(" + tagText + ")";
                }
            }
            return baseText;
        }

        /// <summary>
        /// Fills the polling rows with one response. When called off the UI thread it re-enters
        /// itself through a blocking Invoke. It skips the whole update while a combo popup is open,
        /// so an open dropdown is not disturbed. It changes only Values of existing rows, so if
        /// LoadPollingStatusToGridView has not built them, nothing is shown.
        /// </summary>
        public void LoadPollingStatusInfo(PollingInfo_Model pollingInfo_Model)
        {
            if (this.InvokeRequired) // 如果不是在UI線程上
            {
                this.Invoke(new Action(() => LoadPollingStatusInfo(pollingInfo_Model))); // 在UI線程上執行
                return;
            }

            // gridview正在編輯modbus ID 下線校驗時，下一刷新值，正在編輯的不會刷新
            DevExpress.XtraEditors.ComboBoxEdit? editor = ModuleProductInfoGridView.ActiveEditor as DevExpress.XtraEditors.ComboBoxEdit;
            if (editor != null && editor.IsPopupOpen)
            {
                return;  // 正在編輯modbus ID 下線校驗時，下一刷新值，正在編輯的不會刷新
            }

            // Commits any pending cell edit before Values are rewritten underneath the editor.
            ModuleProductInfoGridView.PostEditor(); //userscontrol在gridview種，正在編輯狀態，設寄存器時加進來， post edit
            // Data updates are batched so the grid repaints once. The finally block always ends
            // the batch, including after the catch returns.
            ModuleProductInfoGridView.BeginDataUpdate();
            try
            {
                ModuleGridView_Model<AnalogIndex>? systemStatusModel = m_OnlineGridData.Find(m => m.Index == AnalogIndex.SystemStatus);
                if (systemStatusModel != null)
                {
                    // System status is refreshed on every call. The polling status and register
                    // rows below change only when both status bytes are 4, the case
                    // SystemStatusConvert shows as FSMStatus9, and otherwise they keep their last
                    // values.
                    systemStatusModel.Value = SystemStatusConvert(pollingInfo_Model.ProgramSectorStatus, pollingInfo_Model.FSMStatus);
                }

                if (pollingInfo_Model.ProgramSectorStatus == 4 &&
                    pollingInfo_Model.FSMStatus == 4)
                {
                    ModuleGridView_Model<AnalogIndex>? pollingStatusModel = m_OnlineGridData.Find(m => m.Index == AnalogIndex.PollingStatus);
                    if (pollingStatusModel != null)
                    {
                        pollingStatusModel.Value = PollingStatusConvert(pollingInfo_Model.PollingStatus);
                    }

                    List<ModuleGridView_Model<AnalogIndex>> registerSettingModel = m_OnlineGridData.FindAll(m => m.Index == AnalogIndex.RegisterData);
                    // Each raw register is decoded with the current monitor data mode. Registers
                    // and rows are then paired by position, and any surplus on either side is
                    // ignored.
                    List<short> tempModel = pollingInfo_Model.AnalogRegisterData.Select(d => ResponseFormatConvert_16bit(d, SlaveDataModeConvert(m_Analog_Model.MonitorModeSlaveDataMode_16bit))).ToList();

                    for (int i = 0; i < registerSettingModel.Count && i < tempModel.Count; i++)
                    {
                        // Shows the decimal value and then four hex digits. Raw 0x1234 under the
                        // AB mode becomes 0x3412 and is shown as "13330(0x3412)". A short of -2 is
                        // shown as "-2(0xFFFE)".
                        registerSettingModel[i].Value = tempModel[i].ToString() + "(0x" + tempModel[i].ToString("X4") + ")";
                    }
                }
            }
            catch (Exception)
            {
                // Any exception ends this refresh silently, leaving the rows that were already
                // updated in place.
                return;
            }
            finally
            {
                ModuleProductInfoGridView.EndDataUpdate();
            }
        }

        /// <summary>
        /// Splits the 16-bit value into its low and high bytes and swaps them only when the mode
        /// text contains "AB". Any other text returns the value unchanged. For example, 0x1234
        /// becomes 0x3412.
        /// </summary>
        public short ResponseFormatConvert_16bit(short value, string tempSlaveDataMode)
        {
            ushort uvalue = (ushort)value;
            byte low = (byte)(uvalue & 0xFF);         // 低字節
            byte high = (byte)((uvalue >> 8) & 0xFF); // 高字節
            byte convertLow;
            byte convertHigh;

            if (tempSlaveDataMode.Contains("AB"))
            {
                // 將低字節和高字節交換
                convertLow = high;
                convertHigh = low;
            }
            else
            {
                convertLow = low;
                convertHigh = high;
            }
            ushort convertedValue = (ushort)((convertLow) | (convertHigh << 8));
            return (short)convertedValue;
        }

        /// <summary>
        /// Two lookup tables chosen by ProgramSectorStatus. Sector 4 maps FSM codes 0–5, and sector
        /// 8 maps codes 0–4. Any other sector or code gives ResponseError. For example, (8, 2)
        /// returns FSMStatus3, and (4, 4) returns FSMStatus9.
        /// </summary>
        private string SystemStatusConvert(byte ProgramSectorStatus, byte FSMStatus)
        {
            if (ProgramSectorStatus == 4)
            {
                switch (FSMStatus)
                {
                    case 0:
                        return m_LanguageModel.FSMStatus1; // 項目提示：啟動中
                    case 1:
                        return m_LanguageModel.FSMStatus6; // 項目提示：接收下面節點資料超時異常
                    case 2:
                        return m_LanguageModel.FSMStatus7; // 項目提示：接收設定資訊超時
                    case 3:
                        return m_LanguageModel.FSMStatus8; // 項目提示：控制主站下線
                    case 4:
                        return m_LanguageModel.FSMStatus9; // 項目提示：正常工作
                    case 5:
                        return m_LanguageModel.FSMStatus10; // 項目提示：主站下線停機異常
                    default:
                        return m_LanguageModel.ResponseError; //Unknown
                }
            }
            else if (ProgramSectorStatus == 8)
            {
                switch (FSMStatus)
                {
                    case 0:
                        return m_LanguageModel.FSMStatus1; //項目提示 啟動中
                    case 1:
                        return m_LanguageModel.FSMStatus2; //項目提示  早期掉電，故障恢復
                    case 2:
                        return m_LanguageModel.FSMStatus3; //項目提示  等待上位程式引導
                    case 3:
                        return m_LanguageModel.FSMStatus4; //項目提示  正在引導更新中
                    case 4:
                        return m_LanguageModel.FSMStatus5; //項目提示  程式更新完畢
                    default:
                        return m_LanguageModel.ResponseError; //Unknown
                }
            }
            else
            {
                return m_LanguageModel.ResponseError; //Unknown
            }
        }

        /// <summary>
        /// Treats each of the 8 bits as a separate flag and joins the texts of all set bits with "
        /// &amp; ". For example, 0x05 (bits 0 and 2) gives "PollingStatus2 &amp; PollingStatus4",
        /// and 0 gives PollingStatus1.
        /// </summary>
        private string PollingStatusConvert(byte status)
        {
            string output = string.Empty;

            // 创建一个数组来保存每个 bit 的值
            int[] statusBits = new int[8];

            // 从最低位开始遍历 byte 的每一位，并将它们存储到 statusBits 数组中
            for (int i = 0; i < 8; i++)
            {
                statusBits[i] = (status >> i) & 1;
            }

            // 檢查每個 bit 的值，並根據不同的 bit 值進行相應的操作
            if (statusBits[0] == 1)
            {
                output += m_LanguageModel.PollingStatus2 + " & ";  // 項目提示：緩存數據溢出，數據丟失
            }

            if (statusBits[1] == 1)
            {
                output += m_LanguageModel.PollingStatus3 + " & ";  // 項目提示：RJ45 1 連接斷開
            }

            if (statusBits[2] == 1)
            {
                output += m_LanguageModel.PollingStatus4 + " & "; // 項目提示：RJ45 2 連接斷開
            }

            if (statusBits[3] == 1)
            {
                output += m_LanguageModel.PollingStatus5 + " & "; // 項目提示：通信速率異常
            }

            if (statusBits[4] == 1)
            {
                output += m_LanguageModel.PollingStatus6 + " & "; // 項目提示：含通道故障
            }

            if (statusBits[5] == 1)
            {
                output += m_LanguageModel.PollingStatus7 + " & ";
            }

            if (statusBits[6] == 1)
            {
                output += m_LanguageModel.PollingStatus8 + " & ";
            }

            if (statusBits[7] == 1)
            {
                output += m_LanguageModel.PollingStatus9 + " & ";
            }

            if (output == string.Empty)
            {
                return m_LanguageModel.PollingStatus1; // 項目提示：未發生異常
            }

            // Removes the trailing " & " left by the last set bit. This is reached only when at
            // least one bit was set.
            output = output.Remove(output.Length - 3, 3);
            return output;
        }

        #region 每个刷新线程都要LOAD的模块信息，故障信息，通道信息
        /// <summary>
        /// Builds the settings layout from the model in this order: basic settings, channel
        /// settings, then module info. Any open editor is hidden, which drops its pending text.
        /// IniLanguage posts the edit before calling this, so in that path nothing is lost.
        /// </summary>
        public void LoadModelDataToGridView()
        {
            if (m_Analog_Model == null || m_LanguageModel == null)
            {
                return;
            }

            m_IsPollingMode = false;

            // 编辑时不刷新, LoadModelDataToGridView内有多处地方不能直接读取gridview的value，我写的所有绑定model都是widows forms，不存在可能存在的异常
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.HideEditor();
            }

            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();

                int groupOrder = 1;
                bool IsCSeries = this.IsCSeries();
                bool IsMSeries = this.IsMSeries();
                bool IsGXSeries = this.IsGXSeries();
                // Here only GX modules whose name contains "3" get 8 channels. C and M modules
                // always get 4.
                int ChannelCount = IsGXSeries && m_Analog_Model.ModuleName.Contains("3") ? 8 : 4; // CSeriesやAI2TAQ2Tモジュール以外→4, AI3AQ3→8
                // Chooses between one module-wide current-mode row and per-channel voltage-mode
                // rows. For C the name must contain "2T", for M the name must not contain "RM10",
                // and for GX the name must contain "C".
                bool IsAI2TAQ2T = false;
                if (IsCSeries)
                {
                    IsAI2TAQ2T = m_Analog_Model.ModuleName.Contains("2T");
                }
                else if (IsMSeries)
                {
                    IsAI2TAQ2T = !m_Analog_Model.ModuleName.Contains("RM10");
                }
                else if (IsGXSeries)
                {
                    IsAI2TAQ2T = m_Analog_Model.ModuleName.Contains("C") ? true : false;
                }

                // M adds a ModbusID row. GX adds a data-mode row, plus a filter-level row for
                // names containing "GX-AI". C adds no basic group, so its channel group is
                // numbered "1-".
                if (!IsCSeries)
                {
                    if (IsMSeries)
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = AnalogIndex.ModbusID, Item = m_LanguageModel.ModbusID, Value = this.ToStringOrError(m_Analog_Model.ModbusID) });
                        groupOrder++;
                    }
                    else if (IsGXSeries)
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = AnalogIndex.SlaveDataMode, Item = m_LanguageModel.SlaveDataMode_16Bits, Value = SlaveDataModeConvert(m_Analog_Model.DataMode_16bits) });
                        if (m_Analog_Model.ModuleName.Contains("GX-AI"))
                        {
                            m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = AnalogIndex.SlaveFilterLevel, Item = m_LanguageModel.SlaveFilterLevel, Value = SlaveFilterLevelConvert(m_Analog_Model.FilterLevel) });
                        }
                        groupOrder++;
                    }
                }

                // Computed once so every channel row lands in the same group.
                string channelGroup = groupOrder.ToString() + "-" + m_LanguageModel.GroupChannelSettings;
                // On M this stays false even when IsAI2TAQ2T is true, so such M modules show
                // neither a current-mode row nor per-channel voltage rows.
                if ((IsCSeries || IsGXSeries) && IsAI2TAQ2T)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = channelGroup, Index = AnalogIndex.AnalogCurrentMode, Item = m_LanguageModel.AnalogCurrentMode, Value = AnalogCurrentModeConvert(m_Analog_Model.AnalogCurrentMode) });
                }
                for (int i = 0; i < ChannelCount; i++)
                {
                    // 使用類別特定的欄位
                    byte? tempchSlaveChannelEnable = (m_Analog_Model.SlaveChannelEnable?.Count > i) ? m_Analog_Model.SlaveChannelEnable[i] : null;
                    byte? tempAnalogVoltageMode = (m_Analog_Model.AnalogVoltageMode?.Count > i) ? m_Analog_Model.AnalogVoltageMode[i] : null;
                    short? tempOffset = (m_Analog_Model.Offset?.Count > i) ? m_Analog_Model.Offset[i] : null;
                    short? tempUpperLimit = (m_Analog_Model.UpperLimit?.Count > i) ? m_Analog_Model.UpperLimit[i] : null;
                    short? tempLowerLimit = (m_Analog_Model.LowerLimit?.Count > i) ? m_Analog_Model.LowerLimit[i] : null;
                    string channelText = IsCSeries ? m_LanguageModel.Channel + (i + 1).ToString() : m_LanguageModel.Channel + (i + 1).ToString().PadLeft(2, '0');
                    if (IsGXSeries)
                    {
                        // ChannelIndex records which list element the row came from.
                        // CellValueChanged uses it to write the edit back to the same position.
                        m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = channelGroup, Index = AnalogIndex.SlaveChannelEnable, Item = channelText + " " + m_LanguageModel.SlaveChannelEnable, Value = SlaveChannelEnableConvert(tempchSlaveChannelEnable), ChannelIndex = i });
                    }

                    if (!IsAI2TAQ2T)
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = channelGroup, Index = AnalogIndex.AnalogVoltageMode, Item = channelText + " " + m_LanguageModel.AnalogVoltageMode, Value = AnalogVoltageModeConvert(tempAnalogVoltageMode), ChannelIndex = i });
                    }

                    m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = channelGroup, Index = AnalogIndex.Offset, Item = channelText + " " + m_LanguageModel.Offset, Value = this.ToStringOrError(tempOffset), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = channelGroup, Index = AnalogIndex.UpperLimit, Item = channelText + " " + m_LanguageModel.UpperLimit, Value = this.ToStringOrError(tempUpperLimit), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = channelGroup, Index = AnalogIndex.LowerLimit, Item = channelText + " " + m_LanguageModel.LowerLimit, Value = this.ToStringOrError(tempLowerLimit), ChannelIndex = i });
                }
                groupOrder++;

                // Firmware is always listed. Hardware is skipped on M, and the serial number is
                // skipped in import mode.
                m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = AnalogIndex.FirmwareVersion, Item = m_LanguageModel.FirmwareVersion, Value = ProductionInfoConvert(m_Analog_Model.FirmwareVersion) });
                if (!IsMSeries)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = AnalogIndex.HardwareVersion, Item = m_LanguageModel.HardwareVersion, Value = ProductionInfoConvert(m_Analog_Model.HardwareVersion) });
                }
                if (!ModuleImportMode)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<AnalogIndex>() { Group = groupOrder.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = AnalogIndex.SerialNumber, Item = m_LanguageModel.SerialNumber, Value = ProductionInfoConvert(m_Analog_Model.SerialNumber) });
                }

                // 設定GridControl的資料來源
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;

                // Groups are expanded explicitly after rebinding. The polling layout relies on the
                // designer's AutoExpandAllGroups setting instead.
                ModuleProductInfoGridView.ExpandAllGroups();
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }
        // 為不同類型添加專用的方法
        private string ToStringOrError<T>(T? value) where T : struct
        {
            // A null value becomes the ResponseError text. For example, (short?)12 gives "12".
            return value?.ToString() ?? m_LanguageModel!.ResponseError;
        }
        /// <summary>
        /// Each Convert method below maps a stored code to its display text and returns
        /// ResponseError for null or unknown codes. The matching Reverse method must use exactly
        /// the same texts, or edits will store null.
        /// </summary>
        private string SlaveChannelEnableConvert(byte? value)
        {
            switch (value)
            {
                case 0: return m_LanguageModel.OFF;
                case 1: return m_LanguageModel.ON;
                default: return m_LanguageModel.ResponseError;
            }
        }
        private string SlaveDataModeConvert(byte? value)
        {
            switch (value)
            {
                case 0: return m_LanguageModel.BA;
                case 1: return m_LanguageModel.AB;
                default: return m_LanguageModel.ResponseError;
            }
        }
        private string SlaveFilterLevelConvert(byte? value)
        {
            switch (value)
            {
                case 0: return "Level 0";
                case 1: return "Level 1";
                case 2: return "Level 2";
                case 3: return "Level 3";
                default: return m_LanguageModel.ResponseError;
            }
        }
        private string AnalogCurrentModeConvert(byte? value)
        {
            switch (value)
            {
                case 0: return "0…20mA";
                case 1: return "4…20mA";
                default: return m_LanguageModel.ResponseError;
            }
        }
        private string AnalogVoltageModeConvert(byte? value)
        {
            switch (value)
            {
                case 0: return "-10V…10V";
                case 1: return "0V…10V";
                case 2: return "0V…5V";
                case 3: return "1V…5V";
                default: return m_LanguageModel.ResponseError;
            }
        }
        private string ProductionInfoConvert(string? value)
        {
            return value ?? m_LanguageModel!.ResponseError;
        }
        #endregion

        /// <summary>
        /// Explicit implementation that exposes the grid view to callers that use the control
        /// through IModuleCompareControl.
        /// </summary>
        GridView IModuleCompareControl.ModuleProductInfoGridView => this.ModuleProductInfoGridView;

        #endregion Initialize
        #region Function
        /// <summary>
        /// The combos use DisableTextEditor, so the user can only pick listed items and the Reverse
        /// methods only see known texts. Only the data-mode combo gets a value-changed handler. The
        /// spin editor accepts whole numbers only ("f0") and never null.
        /// </summary>
        private void InitRepositoryItems()
        {
            // 初始化下拉框控件（只调用一次)
            repoSlaveDataModeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoSlaveDataModeCombo.AllowNullInput = DefaultBoolean.False;
            repoSlaveDataModeCombo.EditValueChanged += MonitorModeSlaveDataModeOnEditValueChanged;

            repoSlaveFilterLevelCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoSlaveFilterLevelCombo.AllowNullInput = DefaultBoolean.False;

            repoAnalogCurrentModeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoAnalogCurrentModeCombo.AllowNullInput = DefaultBoolean.False;

            repoAnalogVoltageModeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoAnalogVoltageModeCombo.AllowNullInput = DefaultBoolean.False;

            repoSlaveChannelEnableCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoSlaveChannelEnableCombo.AllowNullInput = DefaultBoolean.False;

            repoCommonSpin.AllowNullInput = DefaultBoolean.False;
            repoCommonSpin.IsFloatValue = false;
            repoCommonSpin.EditMask = "f0";

            UpdateRepositoryItemsText();
        }
        /// <summary>
        /// Picks the editor from the row's Index. Status, register and unknown rows keep the
        /// column's default editor, and ShowingEditor blocks those rows anyway.
        /// </summary>
        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object? sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            AnalogIndex index = (AnalogIndex)(((GridView)sender).GetRowCellValue(e.RowHandle, "Index"));

            switch (index)
            {
                case AnalogIndex.ModbusID:
                    // 1–247 is the Modbus unicast slave-address range.
                    repoCommonSpin.MinValue = 1;
                    repoCommonSpin.MaxValue = 247;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case AnalogIndex.MonitorModeSlaveDataMode:
                case AnalogIndex.SlaveDataMode:
                    e.RepositoryItem = repoSlaveDataModeCombo;
                    break;
                case AnalogIndex.SlaveFilterLevel:
                    e.RepositoryItem = repoSlaveFilterLevelCombo;
                    break;
                case AnalogIndex.AnalogCurrentMode:
                    e.RepositoryItem = repoAnalogCurrentModeCombo;
                    break;
                case AnalogIndex.SlaveChannelEnable:
                    e.RepositoryItem = repoSlaveChannelEnableCombo;
                    break;
                case AnalogIndex.AnalogVoltageMode:
                    e.RepositoryItem = repoAnalogVoltageModeCombo;
                    break;
                case AnalogIndex.Offset:
                    // Offset ranges: on C, four named modules get ±200 and the rest ±1500. On M,
                    // four named modules get ±750 and the rest ±100. On GX, names containing "21"
                    // or "31" get ±200 and the rest ±1500.
                    if (IsCSeries())
                    {
                        if (m_Analog_Model.ModuleName == "GF2-AI11T" || m_Analog_Model.ModuleName == "GF2-AI12T" || m_Analog_Model.ModuleName == "GF2-AQ11T" || m_Analog_Model.ModuleName == "GF2-AQ12T")
                        {
                            repoCommonSpin.MinValue = -200;
                            repoCommonSpin.MaxValue = 200;
                        }
                        else
                        {
                            repoCommonSpin.MinValue = -1500;
                            repoCommonSpin.MaxValue = 1500;
                        }
                    }
                    else if (IsMSeries())
                    {
                        if (m_Analog_Model.ModuleName == "GFAI-RM10N" || m_Analog_Model.ModuleName == "GFAI-RM11N" || m_Analog_Model.ModuleName == "GFAI-RM20N" || m_Analog_Model.ModuleName == "GFAI-RM21N")
                        {
                            repoCommonSpin.MinValue = -750;
                            repoCommonSpin.MaxValue = 750;
                        }
                        else
                        {
                            repoCommonSpin.MinValue = -100;
                            repoCommonSpin.MaxValue = 100;
                        }
                    }
                    else if (IsGXSeries())
                    {
                        repoCommonSpin.MinValue = m_Analog_Model.ModuleName.Contains("21") || m_Analog_Model.ModuleName.Contains("31") ? -200 : -1500;
                        repoCommonSpin.MaxValue = m_Analog_Model.ModuleName.Contains("21") || m_Analog_Model.ModuleName.Contains("31") ? 200 : 1500;
                    }

                    e.RepositoryItem = repoCommonSpin;
                    break;
                case AnalogIndex.UpperLimit:
                case AnalogIndex.LowerLimit:
                    // Limit ranges: on C, the same four named modules get ±4000 and the rest
                    // ±30000. M always gets ±32000. On GX, names containing "21" or "31" get ±4000
                    // and the rest ±30000.
                    if (IsCSeries())
                    {
                        if (m_Analog_Model.ModuleName == "GF2-AI11T" || m_Analog_Model.ModuleName == "GF2-AI12T" || m_Analog_Model.ModuleName == "GF2-AQ11T" || m_Analog_Model.ModuleName == "GF2-AQ12T")
                        {
                            repoCommonSpin.MinValue = -4000;
                            repoCommonSpin.MaxValue = 4000;
                        }
                        else
                        {
                            repoCommonSpin.MinValue = -30000;
                            repoCommonSpin.MaxValue = 30000;
                        }
                    }
                    else if (IsMSeries())
                    {
                        repoCommonSpin.MinValue = -32000;
                        repoCommonSpin.MaxValue = 32000;
                    }
                    else if (IsGXSeries())
                    {
                        repoCommonSpin.MinValue = m_Analog_Model.ModuleName.Contains("21") || m_Analog_Model.ModuleName.Contains("31") ? -4000 : -30000;
                        repoCommonSpin.MaxValue = m_Analog_Model.ModuleName.Contains("21") || m_Analog_Model.ModuleName.Contains("31") ? 4000 : 30000;
                    }

                    e.RepositoryItem = repoCommonSpin;
                    break;
                case AnalogIndex.FirmwareVersion:
                case AnalogIndex.HardwareVersion:
                case AnalogIndex.SerialNumber:
                    e.RepositoryItem = repoCommonText;
                    break;
                case AnalogIndex.SystemStatus:
                case AnalogIndex.PollingStatus:
                case AnalogIndex.RegisterData:
                default:
                    break;
            }
        }
        /// <summary>
        /// Runs whenever the shared data-mode combo's value changes. Since that combo serves both
        /// the SlaveDataMode and MonitorModeSlaveDataMode rows, a choice in either row updates the
        /// mode used to decode polled registers. Unmatched text stores null.
        /// </summary>
        private void MonitorModeSlaveDataModeOnEditValueChanged(object? sender, EventArgs e)
        {
            ComboBoxEdit editor = (ComboBoxEdit)sender;
            string selectedValue = (string)editor.SelectedItem; // 獲取選中的值

            m_Analog_Model.MonitorModeSlaveDataMode_16bit = SlaveDataModeReverse(selectedValue);
        }
        /// <summary>
        /// Writes an edited Value back into the model field chosen by the row's Index, using
        /// ChannelIndex for per-channel lists. In project-setting features it then marks the
        /// project as changed. Any exception, such as a per-channel list too short for the index,
        /// ends the handler before that flag is set.
        /// </summary>
        private void ModuleProductInfoGridView_CellValueChanged(object? sender, CellValueChangedEventArgs e)
        {
            GridView gridView = sender as GridView;

            try
            {
                string value = gridView.GetRowCellValue(e.RowHandle, "Value")?.ToString() ?? ""; //Textboxedit，Spinedit和comboboxedit,都可以这么取值
                if (value == null)
                    return;

                var model = m_OnlineGridData[e.RowHandle];
                int i = model.ChannelIndex;

                switch ((AnalogIndex)model.Index)
                {
                    case AnalogIndex.ModbusID:
                        m_Analog_Model.ModbusID = ToNullable<byte>(value);
                        break;
                    case AnalogIndex.SlaveDataMode:
                        m_Analog_Model.DataMode_16bits = SlaveDataModeReverse(value);
                        break;
                    case AnalogIndex.SlaveFilterLevel:
                        m_Analog_Model.FilterLevel = SlaveFilterLevelReverse(value);
                        break;
                    case AnalogIndex.AnalogCurrentMode:
                        m_Analog_Model.AnalogCurrentMode = AnalogCurrentModeReverse(value);
                        break;
                    case AnalogIndex.SlaveChannelEnable:
                        m_Analog_Model.SlaveChannelEnable[i] = SlaveChannelEnableReverse(value);
                        break;
                    case AnalogIndex.AnalogVoltageMode:
                        m_Analog_Model.AnalogVoltageMode[i] = AnalogVoltageModeReverse(value);
                        break;
                    case AnalogIndex.Offset:
                        m_Analog_Model.Offset[i] = ToNullable<short>(value);
                        break;
                    case AnalogIndex.UpperLimit:
                        m_Analog_Model.UpperLimit[i] = ToNullable<short>(value);
                        break;
                    case AnalogIndex.LowerLimit:
                        m_Analog_Model.LowerLimit[i] = ToNullable<short>(value);
                        break;
                    case AnalogIndex.SystemStatus:
                    case AnalogIndex.PollingStatus:
                    case AnalogIndex.RegisterData:
                    case AnalogIndex.FirmwareVersion:
                    case AnalogIndex.HardwareVersion:
                    case AnalogIndex.SerialNumber:
                    default:
                        break;
                }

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
        /// Uses reflection to find a static TryParse(string, out T) on T. The parsed value is read
        /// back from the argument array, because out values come back there. For example, "-150" as
        /// short gives -150, while "abc" or "40000" gives null.
        /// </summary>
        private Nullable<T> ToNullable<T>(string s) where T : struct //這里的方法，直接cancel會報錯，因為沒有按下enter
        {
            T result = default;

            // 使用反射尝试解析
            var method = typeof(T).GetMethod("TryParse", new Type[] { typeof(string), typeof(T).MakeByRefType() });
            if (method != null)
            {
                var parameters = new object[] { s, result };
                if ((bool)method.Invoke(null, parameters))
                {
                    return (T)parameters[1];
                }
            }
            return null;
        }
        /// <summary>
        /// Each Reverse method below matches the display text exactly and returns null for anything
        /// else. The language-based ones depend on m_LanguageModel holding the same strings that
        /// filled the rows.
        /// </summary>
        private byte? SlaveChannelEnableReverse(string value)
        {
            if (value == m_LanguageModel.OFF)
            {
                return 0;
            }
            else if (value == m_LanguageModel.ON)
            {
                return 1;
            }
            return null;
        }
        private byte? SlaveDataModeReverse(string value)
        {
            if (value == m_LanguageModel.BA)
            {
                return 0;
            }
            else if (value == m_LanguageModel.AB)
            {
                return 1;
            }
            return null;
        }
        private byte? SlaveFilterLevelReverse(string value)
        {
            switch (value)
            {
                case "Level 0":
                    return 0;
                case "Level 1":
                    return 1;
                case "Level 2":
                    return 2;
                case "Level 3":
                    return 3;
                default:
                    return null;
            }
        }
        private byte? AnalogCurrentModeReverse(string value)
        {
            switch (value)
            {
                case "0…20mA":
                    return 0;
                case "4…20mA":
                    return 1;
                default:
                    return null;
            }
        }
        private byte? AnalogVoltageModeReverse(string value)
        {
            switch (value)
            {
                case "-10V…10V":
                    return 0;
                case "0V…10V":
                    return 1;
                case "0V…5V":
                    return 2;
                case "1V…5V":
                    return 3;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Cancels editing in import mode, before a language and model exist, or when the cell has
        /// no value. It then decides per Index: ModbusID needs a live module of the correct type,
        /// the monitor data-mode row is always editable, and settings rows showing ResponseError
        /// are locked. On M, voltage, offset and limit rows also need a live, correctly typed
        /// module. Version, serial, status and register rows are always read-only.
        /// </summary>
        private void ModuleProductInfoGridView_ShowingEditor(object? sender, CancelEventArgs e)
        {
            if (ModuleImportMode || m_LanguageModel == null || m_Analog_Model == null)
            {
                e.Cancel = true;
                return;
            }

            GridView gridView = sender as GridView;
            object tempObj = gridView.GetRowCellValue(gridView.FocusedRowHandle, "Value");
            if (tempObj == null)
            {
                e.Cancel = true;
                return;
            }
            var strValue = tempObj.ToString();
            var Error = m_LanguageModel.ResponseError;

            AnalogIndex index = (AnalogIndex)(gridView.GetRowCellValue(gridView.FocusedRowHandle, "Index"));

            switch (index)
            {
                case AnalogIndex.ModbusID:
                    e.Cancel = !m_Analog_Model.isModuleAlive || !(bool)m_Analog_Model.IsModuleTypeCorrect;
                    break;
                case AnalogIndex.MonitorModeSlaveDataMode:
                    break;
                case AnalogIndex.SlaveDataMode:
                case AnalogIndex.SlaveFilterLevel:
                case AnalogIndex.AnalogCurrentMode:
                    e.Cancel = strValue == Error;
                    break;
                case AnalogIndex.SlaveChannelEnable:
                    e.Cancel = strValue == Error;
                    break;
                case AnalogIndex.AnalogVoltageMode:
                case AnalogIndex.Offset:
                case AnalogIndex.UpperLimit:
                case AnalogIndex.LowerLimit:
                    if (IsMSeries())
                    {
                        e.Cancel = !m_Analog_Model.isModuleAlive || !(bool)m_Analog_Model.IsModuleTypeCorrect || strValue == Error;
                    }
                    else
                    {
                        e.Cancel = strValue == Error;
                    }
                    break;
                case AnalogIndex.FirmwareVersion:
                case AnalogIndex.HardwareVersion:
                case AnalogIndex.SerialNumber:
                case AnalogIndex.SystemStatus:
                case AnalogIndex.PollingStatus:
                case AnalogIndex.RegisterData:
                    e.Cancel = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Greys only the Value cell of rows whose value equals the ResponseError text, so
        /// unreadable settings stand out.
        /// </summary>
        private void ModuleProductInfoGridView_RowCellStyle(object? sender, RowCellStyleEventArgs e)
        {
            if (m_LanguageModel == null)
            {
                return;
            }
            GridView gridView = sender as GridView;
            object value = gridView.GetRowCellValue(e.RowHandle, "Value");

            // Check if the value is null
            if (value == null)
                return;

            if (value.ToString() == m_LanguageModel.ResponseError)
            {
                // Check if the column is the specific column you want to style
                if (e.Column.FieldName == "Value")
                {
                    // Change the font color
                    e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                }
            }
        }
        /// <summary>
        /// Each series check accepts both the online and project variants of the feature. It is
        /// evaluated at call time, so results follow feature switches without reloading the
        /// control.
        /// </summary>
        private bool IsCSeries()
        {
            return FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting;
        }
        private bool IsMSeries()
        {
            return FmMain.CurrentFeature == Feature_ENUM.MSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.MSeriesProjectSetting;
        }
        private bool IsGXSeries()
        {
            return FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting;
        }
        #endregion Function
    }
}
