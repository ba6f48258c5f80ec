/*
 * Shows one module's stored settings and its live register values in a single grouped two-column
 * grid, using one row list, m_OnlineGridData, for two layouts. LoadModelDataToGridView builds
 * editable setting rows from a PL_Model, and cell edits flow back into that model through
 * CellValueChanged and the Reverse methods. LoadPollingStatusToGridView builds read-only monitor
 * rows, and LoadPollingStatusInfo later overwrites their Value cells strictly by position. Labels,
 * group names and combo choices come from m_LanguageModel, so IniLanguage has to run before either
 * layout can be built. Raw 16- and 32-bit register values are reordered by the monitor data-mode
 * selection before they are displayed.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS.Module;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using System;
using System.Collections.Generic;
using i_Designer.Service.TagInfoService.Models;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    /// <summary>
    /// Implements IModuleCompareControl so a host can reach the grid view through the interface.
    /// The host supplies the model, tag list, feature status, import mode and language through the
    /// public Initialize and Ini methods.
    /// </summary>
    internal class PL_Plus : DevExpress.XtraEditors.XtraUserControl, IModuleCompareControl
    {
        /// <summary>
        /// Backing list bound to the grid in both layouts, and each build method clears and refills
        /// it. In the polling layout its row order is the contract that LoadPollingStatusInfo
        /// depends on, because values are written by position and not looked up by Index.
        /// </summary>
        private List<ModuleGridView_Model<i_Designer.ENUMS.Module.PLIndex>> m_OnlineGridData = new List<ModuleGridView_Model<i_Designer.ENUMS.Module.PLIndex>>();
        /// <summary>
        /// Per-row address table for the polling layout. AppendAddress reads it at position
        /// tagIndex, and rows past its Count get no address suffix.
        /// </summary>
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();
        /// <summary>
        /// Set to true by LoadPollingStatusToGridView and to false by LoadModelDataToGridView.
        /// IniLanguage reads it to decide which layout to rebuild and whether an open editor must
        /// be committed first.
        /// </summary>
        private bool m_IsPollingMode = false;
        /// <summary>
        /// Model that is both displayed and written back by cell edits. Its monitor data-mode
        /// fields also decide how polled register bytes are reordered.
        /// </summary>
        private PL_Model m_PL_Model = null;
        private FeatureSupportResult_Model m_FeatureSupportResult_Model = null;
        /// <summary>
        /// When true, every editor is cancelled and the serial number row is left out. If it is set
        /// before Load, the gray styling handler is also never attached.
        /// </summary>
        private bool ModuleImportMode = false;
        /// <summary>
        /// Localized text set by IniLanguage. Display strings come from it, the Reverse lookups
        /// compare against it, and most methods dereference it without a null check.
        /// </summary>
        private PLInfo_Model m_LanguageModel = null;
        /// <summary>
        /// Editors handed out per row by the CustomRowCellEditForEditing handler. The spin editor
        /// is shared by every numeric row, so its range is reset each time a row asks for it.
        /// </summary>
        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        private RepositoryItemComboBox repoSlaveDataMode16bitsCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoSlaveDataMode32bitsCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoPulseModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoHomingModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoInputLogicCombo = new RepositoryItemComboBox();
        private RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl ModuleProductInfoGrid;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colSpecificationsType;
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        private DevExpress.XtraGrid.Columns.GridColumn colItemIndex;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Public so callers can reach the view directly; the explicit IModuleCompareControl
        /// property returns this same instance.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView ModuleProductInfoGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colchIndex;

        /// <summary>
        /// Only creates the controls. Grid handlers and editors are attached in the Load handler,
        /// so IniModuleImportMode must be called before the control loads for the styling rule to
        /// be skipped.
        /// </summary>
        public PL_Plus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the control loads. Whether the RowCellStyle hook is attached depends on
        /// ModuleImportMode at this moment, and a later IniModuleImportMode call does not remove
        /// it. InitRepositoryItems fills the combo items only if the language model is already set.
        /// </summary>
        private void GXSeries_PL_Plus_Load(object sender, EventArgs e)
        {
            ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;
            if (ModuleImportMode == false)
            {
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;
            }

            InitRepositoryItems();
        }

        /// <summary>
        /// Accepts the argument only when it is a PL_Model. Any other object, or null, leaves the
        /// previous model in place. Nothing is redrawn here; the grid refreshes on the next
        /// IniLanguage call or layout build.
        /// </summary>
        public void InitializeInfo(object model)
        {
            if (model is PL_Model PL_Model)
                m_PL_Model = PL_Model;
        }

        public void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }

        /// <summary>
        /// Keeps the caller's list reference, so later changes to that list appear the next time
        /// the polling layout is built. The list must not be null while the Modbus TCP coupler is
        /// connected, because AppendAddress reads its Count.
        /// </summary>
        public void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model)
        {
            m_TagInfo = tagInfo_Model;
        }

        /// <summary>
        /// One-way switch: nothing here sets it back to false. It has to be called before
        /// LoadModelDataToGridView for the serial number row to be omitted.
        /// </summary>
        public void IniModuleImportMode()
        {
            ModuleImportMode = true;
        }

        /// <summary>
        /// Switches the language and redraws. In settings mode an open editor is committed first,
        /// so CellValueChanged writes the edit back while the old language's strings still match in
        /// the Reverse lookups; after the switch those strings would no longer match.
        /// </summary>
        public void IniLanguage(ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            if (m_IsPollingMode == false && ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.PostEditor();
                ModuleProductInfoGridView.UpdateCurrentRow();
            }

            // The language service returns an object; if it is not a PLInfo_Model the cast yields
            // null, after which UpdateRepositoryItemsText does nothing and LoadModelDataToGridView
            // returns early.
            m_LanguageModel = new LanguageSwitchService.ViewModels.Module.PL_Info().DoLanguage(language_ENUM) as PLInfo_Model;

            UpdateRepositoryItemsText();

            // Without a model nothing is rebuilt. Otherwise the layout currently shown is rebuilt,
            // so every label, group name and converted value uses the new language.
            if (m_PL_Model != null)
            {
                if (m_IsPollingMode)
                    LoadPollingStatusToGridView();
                else
                    LoadModelDataToGridView();
            }
        }
        /// <summary>
        /// Refills each combo from the current language so the listed choices match the strings the
        /// Reverse methods compare against. Items are cleared first, so repeated calls do not
        /// duplicate them.
        /// </summary>
        private void UpdateRepositoryItemsText()
        {
            if (m_LanguageModel == null) return;

            // Item order does not affect the stored code, because the Reverse methods match by
            // text and not by position in the list.
            repoSlaveDataMode16bitsCombo.Items.Clear();
            repoSlaveDataMode16bitsCombo.Items.Add(m_LanguageModel.BA);
            repoSlaveDataMode16bitsCombo.Items.Add(m_LanguageModel.AB);

            repoSlaveDataMode32bitsCombo.Items.Clear();
            repoSlaveDataMode32bitsCombo.Items.Add(m_LanguageModel.DCBA);
            repoSlaveDataMode32bitsCombo.Items.Add(m_LanguageModel.ABCD);
            repoSlaveDataMode32bitsCombo.Items.Add(m_LanguageModel.CDAB);
            repoSlaveDataMode32bitsCombo.Items.Add(m_LanguageModel.BADC);

            repoPulseModeCombo.Items.Clear();
            repoPulseModeCombo.Items.Add(m_LanguageModel.Selection_PulseMode1);
            repoPulseModeCombo.Items.Add(m_LanguageModel.Selection_PulseMode2);

            repoHomingModeCombo.Items.Clear();
            // Homing mode choices are fixed, unlocalized text. They must stay identical to the
            // strings in HomingModeConvert and HomingModeReverse, or a selection maps to null.
            repoHomingModeCombo.Items.Add("Mode 19"); // 原點復歸方式 19
            repoHomingModeCombo.Items.Add("Mode 21"); // 原點復歸方式 21
            repoHomingModeCombo.Items.Add("Mode 24"); // 原點復歸方式 24
            repoHomingModeCombo.Items.Add("Mode 28"); // 原點復歸方式 28

            repoInputLogicCombo.Items.Clear();
            repoInputLogicCombo.Items.Add(m_LanguageModel.Selection_InputLogic1);
            repoInputLogicCombo.Items.Add(m_LanguageModel.Selection_InputLogic2);
            repoInputLogicCombo.Items.Add(m_LanguageModel.Selection_InputLogic3);
            repoInputLogicCombo.Items.Add(m_LanguageModel.Selection_InputLogic4);
        }

        /// <summary>
        /// Builds the monitor layout with 82 rows in all: two editable data-mode rows, a system
        /// status row, a polling status row, 56 input rows (28 per channel) and 22 output rows (11
        /// per channel). Only the data-mode rows get a value here. LoadPollingStatusInfo fills the
        /// rest by position from row 2, so any row added, removed or moved here must be mirrored
        /// there.
        /// </summary>
        public void LoadPollingStatusToGridView()
        {
            // Set before building so IniLanguage rebuilds this layout afterwards.
            m_IsPollingMode = true;

            ModuleProductInfoGridView.BeginUpdate();

            try
            {
                // Groups rows by the Group field. Group captions carry a numeric prefix, so the
                // ascending sort on that column keeps the groups in build order.
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();
                int groupIndex = 1;
                // Word addresses are appended to row labels only when the connected coupler's name
                // contains this model string; otherwise labels stay plain.
                bool isModbusTCP = FmMain.CurrentOnlineCouplerName.Contains("GX-CL140");

                // The monitor 16-bit order starts from the stored setting. A null setting is first
                // replaced with 0 in the model itself, so building this layout changes
                // DataMode_16bits as a side effect.
                m_PL_Model.MonitorModeSlaveDataMode_16bit = 0;
                if (m_PL_Model.DataMode_16bits == null)
                {
                    m_PL_Model.DataMode_16bits = 0;
                }
                m_PL_Model.MonitorModeSlaveDataMode_16bit = m_PL_Model.DataMode_16bits;
                // This value is combo display text. Editing it goes through the 16-bit combo
                // handler, not through CellValueChanged.
                m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>()
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupDataModeSettings,
                    Index = ENUMS.Module.PLIndex.MonitorModeSlaveDataMode_16bits,
                    Item = m_LanguageModel.SlaveDataShowMode,
                    Value = SlaveDataMode_16bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_16bit),
                });

                // Same seeding for the 32-bit order, which decides how 32-bit registers are
                // decoded in LoadPollingStatusInfo.
                m_PL_Model.MonitorModeSlaveDataMode_32bit = 0;
                if (m_PL_Model.DataMode_32bits == null)
                {
                    m_PL_Model.DataMode_32bits = 0;
                }
                m_PL_Model.MonitorModeSlaveDataMode_32bit = m_PL_Model.DataMode_32bits;
                m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>()
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupDataModeSettings,
                    Index = ENUMS.Module.PLIndex.MonitorModeSlaveDataMode_32bits,
                    Item = m_LanguageModel.SlaveDataShowMode,
                    Value = SlaveDataMode_32bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_32bit),
                });

                // groupIndex is increased before each new group so captions read 1-, 2-, 3-. All
                // register rows below share group 3.
                groupIndex++;
                m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>()
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupSystemInfo,
                    Index = ENUMS.Module.PLIndex.SystemStatus,
                    Item = m_LanguageModel.SystemStatus,
                });

                groupIndex++;
                m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>()
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = ENUMS.Module.PLIndex.PollingStatus,
                    Item = m_LanguageModel.PollingStatus,
                });

                // tagIndex runs across both loops without being reset: input rows take 0 to 55 and
                // output rows take 56 to 77, so m_TagInfo entries must follow the same order.
                int tagIndex = 0;
                for (int i = 0; i < 2; i++)
                {
                    string tempCH = m_LanguageModel.Channel + (i + 1) + " ";

                    // The last argument is the bit number printed in the label. It restarts at 0
                    // for each run of bits; for example, the first two rows of a channel read bit
                    // 0 and bit 1, and the ninth row reads bit 0 again.
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.PulseOutputDirection, tagIndex++, isModbusTCP, true, 0);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.PulseStatus1, tagIndex++, isModbusTCP, true, 1);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.PulseStatus2, tagIndex++, isModbusTCP, true, 2);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.HomingModeRunning, tagIndex++, isModbusTCP, true, 3);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.PositionModeRunning, tagIndex++, isModbusTCP, true, 4);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.VelocityModeRunning, tagIndex++, isModbusTCP, true, 5);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.Homed, tagIndex++, isModbusTCP, true, 6);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.LocationArrival, tagIndex++, isModbusTCP, true, 7);

                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.VelocityArrival, tagIndex++, isModbusTCP, true, 0);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.PositiveLimitSignal, tagIndex++, isModbusTCP, true, 1);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.NegativeLimitSignal, tagIndex++, isModbusTCP, true, 2);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.HomeSignal, tagIndex++, isModbusTCP, true, 3);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.BrakeSignal, tagIndex++, isModbusTCP, true, 4);

                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode1, tagIndex++, isModbusTCP, true, 0);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode2, tagIndex++, isModbusTCP, true, 1);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode3, tagIndex++, isModbusTCP, true, 2);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode4, tagIndex++, isModbusTCP, true, 3);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode5, tagIndex++, isModbusTCP, true, 4);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode6, tagIndex++, isModbusTCP, true, 5);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode7, tagIndex++, isModbusTCP, true, 6);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode8, tagIndex++, isModbusTCP, true, 7);

                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode9, tagIndex++, isModbusTCP, true, 0);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode10, tagIndex++, isModbusTCP, true, 1);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode11, tagIndex++, isModbusTCP, true, 2);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode12, tagIndex++, isModbusTCP, true, 3);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ErrorCode13, tagIndex++, isModbusTCP, true, 4);

                    // Whole-register rows get an address suffix without a bit number.
                    AddPLItem(groupIndex, tempCH + m_LanguageModel.CurrentLocation, tagIndex++, isModbusTCP, true);
                    AddPLItem(groupIndex, tempCH + m_LanguageModel.CurrentVelocity, tagIndex++, isModbusTCP, true);
                }

                for (int i = 0; i < 2; i++)
                {
                    string tempCH = m_LanguageModel.Channel + (i + 1) + " ";

                    // Output rows pass isInput as false, so AppendAddress reads the OutputWord of
                    // the tag entry instead of InputWord.
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.RunningDirection, tagIndex++, isModbusTCP, false, 0);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.AbsoluteRelativePositionMode, tagIndex++, isModbusTCP, false, 1);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.PositionVelocityMode, tagIndex++, isModbusTCP, false, 2);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.ResetCoordinates, tagIndex++, isModbusTCP, false, 3);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.Start, tagIndex++, isModbusTCP, false, 4);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.Brake, tagIndex++, isModbusTCP, false, 5);
                    AddPLBitItem(groupIndex, tempCH + m_LanguageModel.Home, tagIndex++, isModbusTCP, false, 6);

                    AddPLItem(groupIndex, tempCH + m_LanguageModel.AccelerationTime, tagIndex++, isModbusTCP, false);
                    AddPLItem(groupIndex, tempCH + m_LanguageModel.DecelerationTime, tagIndex++, isModbusTCP, false);
                    AddPLItem(groupIndex, tempCH + m_LanguageModel.RunningVelocity, tagIndex++, isModbusTCP, false);
                    AddPLItem(groupIndex, tempCH + m_LanguageModel.RunningPosition, tagIndex++, isModbusTCP, false);
                }

                // Clearing the source before assigning the same list instance again forces the
                // grid to rebind and pick up the rebuilt rows.
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
            }
            finally
            {
                // EndUpdate sits in finally so the view is not left locked when building a row
                // throws, for example when m_LanguageModel is null.
                ModuleProductInfoGridView.EndUpdate();
            }
        }
        /// <summary>
        /// Adds one bit row. With an address the label gets the address, /Bit and the bit number in
        /// parentheses, so label L with address 100 and bit 6 becomes L(100/Bit6); without an
        /// address the label is unchanged. Every register row gets Index RegisterData, which
        /// ShowingEditor treats as read-only.
        /// </summary>
        private void AddPLBitItem(int groupIndex, string baseText, int tagIndex, bool isModbusTCP, bool isInput, int bitIndex)
        {
            string address = AppendAddress(baseText, tagIndex, isModbusTCP, isInput);
            string itemDisplayText = baseText + (string.IsNullOrEmpty(address) ? string.Empty : address + "/Bit" + bitIndex + ")");
            m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>()
            {
                Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                Index = ENUMS.Module.PLIndex.RegisterData,
                Item = itemDisplayText,
            });
        }

        /// <summary>
        /// Same as AddPLBitItem for a whole register value: with address 100, label L becomes
        /// L(100).
        /// </summary>
        private void AddPLItem(int groupIndex, string baseText, int tagIndex, bool isModbusTCP, bool isInput)
        {
            string address = AppendAddress(baseText, tagIndex, isModbusTCP, isInput);
            string itemDisplayText = baseText + (string.IsNullOrEmpty(address) ? string.Empty : address + ")");
            m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>()
            {
                Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                Index = ENUMS.Module.PLIndex.RegisterData,
                Item = itemDisplayText,
            });
        }

        /// <summary>
        /// Returns the opening parenthesis plus the word address and leaves the closing part to the
        /// caller. It returns empty when no language is loaded, the label is empty, the coupler is
        /// not the Modbus TCP one, tagIndex is past the end of m_TagInfo, or the selected word is
        /// empty.
        /// </summary>
        private string AppendAddress(string baseText, int tagIndex, bool isModbusTCP, bool isInput)
        {
            if (m_LanguageModel == null || string.IsNullOrEmpty(baseText))
                return string.Empty;
            if (isModbusTCP)
            {
                if(tagIndex < m_TagInfo.Count)
                {
                    string wordAddress = isInput ? m_TagInfo[tagIndex].InputWord : m_TagInfo[tagIndex].OutputWord;
                    if (!string.IsNullOrEmpty(wordAddress))
                        return "(" + wordAddress;
                }                
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes one polling snapshot into the Value cells built by LoadPollingStatusToGridView,
        /// by position only. A call from another thread is re-issued on the UI thread through
        /// Invoke, which blocks the caller until the update has finished.
        /// </summary>
        public void LoadPollingStatusInfo(Fentavex.idesigner.Models.PollingInfo_Model pollingInfo_Model)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => LoadPollingStatusInfo(pollingInfo_Model)));
                return;
            }

            // While a combo dropdown is open the whole snapshot is skipped, so the refresh does
            // not disturb the list the user is choosing from; the next snapshot updates the rows.
            if (ModuleProductInfoGridView.ActiveEditor is DevExpress.XtraEditors.ComboBoxEdit combo && combo.IsPopupOpen)
                return;

            // Commits any pending editor value to its row before the rows are rewritten.
            ModuleProductInfoGridView.PostEditor();
            ModuleProductInfoGridView.BeginDataUpdate();

            try
            {
                // Rows 0 and 1 are the monitor data-mode selectors and are never overwritten here,
                // so writing starts at the system status row.
                int index = 2;

                // 系統狀態
                string SystemStatus = SystemStatusConvert(pollingInfo_Model.ProgramSectorStatus, pollingInfo_Model.FSMStatus);
                m_OnlineGridData[index++].Value = SystemStatus;
                // Register rows are updated only when both status bytes equal 4. Otherwise only
                // the system status row changes and every other row keeps its last value. The
                // early return still runs the finally block, which ends the data update.
                if (pollingInfo_Model.ProgramSectorStatus != 4
                    || pollingInfo_Model.FSMStatus != 4)
                {
                    return;
                }

                // 模組監控
                m_OnlineGridData[index++].Value = PollingStatusConvert(pollingInfo_Model.PollingStatus);


                // Channel 1
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1PulseOutputDirection.ToString();
                // Each flag is written as its ToString text, in the same order as the labels built
                // for channel 1.
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1PulseStatus1.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1PulseStatus2.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1HomingModeRunning.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1PositionModeRunning.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1VelocityModeRunning.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1Homed.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1LocationArrival.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1VelocityArrival.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1PositiveLimitSignal.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1NegativeLimitSignal.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1HomeSignal.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1BrakeSignal.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsStartSpeedExceedsRun.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsStartSpeedExceedsHome.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsStartSpeedExceedsApproach.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsApproachSpeedExceedsHome.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsRunSpeedOverflow.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsPositionOverflow.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsStartSpeedOverflow.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsHomeSpeedOverflow.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsApproachSpeedOverflow.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsAccelTimeOutOfRange.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsDecelTimeOutOfRange.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsPositiveLimitTriggered.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1IsNegativeLimitTriggered.ToString();

                // 32-bit values are reordered according to the monitor 32-bit data mode, which is
                // passed in as its localized display text. The result is shown as signed decimal
                // plus 8-digit hex, so -1 shows as -1(0xFFFFFFFF).
                int IntTemp = IntConvert_32bit(pollingInfo_Model.PLRegisterData.CH1CurrentLocation, SlaveDataMode_32bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_32bit));
                m_OnlineGridData[index++].Value = IntTemp + "(0x" + IntTemp.ToString("X8") + ")";
                IntTemp = IntConvert_32bit(pollingInfo_Model.PLRegisterData.CH1CurrentVelocity, SlaveDataMode_32bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_32bit));
                m_OnlineGridData[index++].Value = IntTemp + "(0x" + IntTemp.ToString("X8") + ")";


                // Channel 2
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2PulseOutputDirection.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2PulseStatus1.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2PulseStatus2.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2HomingModeRunning.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2PositionModeRunning.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2VelocityModeRunning.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2Homed.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2LocationArrival.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2VelocityArrival.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2PositiveLimitSignal.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2NegativeLimitSignal.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2HomeSignal.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2BrakeSignal.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsStartSpeedExceedsRun.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsStartSpeedExceedsHome.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsStartSpeedExceedsApproach.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsApproachSpeedExceedsHome.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsRunSpeedOverflow.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsPositionOverflow.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsStartSpeedOverflow.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsHomeSpeedOverflow.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsApproachSpeedOverflow.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsAccelTimeOutOfRange.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsDecelTimeOutOfRange.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsPositiveLimitTriggered.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2IsNegativeLimitTriggered.ToString();

                IntTemp = IntConvert_32bit(pollingInfo_Model.PLRegisterData.CH2CurrentLocation, SlaveDataMode_32bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_32bit));
                m_OnlineGridData[index++].Value = IntTemp + "(0x" + IntTemp.ToString("X8") + ")";
                IntTemp = IntConvert_32bit(pollingInfo_Model.PLRegisterData.CH2CurrentVelocity, SlaveDataMode_32bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_32bit));
                m_OnlineGridData[index++].Value = IntTemp + "(0x" + IntTemp.ToString("X8") + ")";


                // Output rows for channel 1 start here, after all 56 input rows of both channels,
                // matching the order in which the two loops built them.
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1RunningDirection.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1AbsoluteRelativePositionMode.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1PositionVelocityMode.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1ResetCoordinates.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1Start.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1Brake.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH1Home.ToString();

                // Acceleration and deceleration times are 16-bit, reordered by the monitor 16-bit
                // mode, and shown unsigned with 4 hex digits, for example 300(0x012C).
                ushort UShortTemp = UShortConvert_16bit(pollingInfo_Model.PLRegisterData.CH1AccelerationTime, SlaveDataMode_16bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_16bit));
                m_OnlineGridData[index++].Value = UShortTemp + "(0x" + UShortTemp.ToString("X4") + ")";
                UShortTemp = UShortConvert_16bit(pollingInfo_Model.PLRegisterData.CH1DecelerationTime, SlaveDataMode_16bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_16bit));
                m_OnlineGridData[index++].Value = UShortTemp + "(0x" + UShortTemp.ToString("X4") + ")";
                // Running velocity is decoded as unsigned while positions stay signed: the bit
                // pattern 0xFFFFFFFF shows as 4294967295 here but as -1 for a position.
                uint UIntTemp = UIntConvert_32bit(pollingInfo_Model.PLRegisterData.CH1RunningVelocity, SlaveDataMode_32bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_32bit));
                m_OnlineGridData[index++].Value = UIntTemp + "(0x" + UIntTemp.ToString("X8") + ")";

                IntTemp = IntConvert_32bit(pollingInfo_Model.PLRegisterData.CH1RunningPosition, SlaveDataMode_32bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_32bit));
                m_OnlineGridData[index++].Value = IntTemp + "(0x" + IntTemp.ToString("X8") + ")";


                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2RunningDirection.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2AbsoluteRelativePositionMode.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2PositionVelocityMode.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2ResetCoordinates.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2Start.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2Brake.ToString();
                m_OnlineGridData[index++].Value = pollingInfo_Model.PLRegisterData.CH2Home.ToString();

                UShortTemp = UShortConvert_16bit(pollingInfo_Model.PLRegisterData.CH2AccelerationTime, SlaveDataMode_16bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_16bit));
                m_OnlineGridData[index++].Value = UShortTemp + "(0x" + UShortTemp.ToString("X4") + ")";
                UShortTemp = UShortConvert_16bit(pollingInfo_Model.PLRegisterData.CH2DecelerationTime, SlaveDataMode_16bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_16bit));
                m_OnlineGridData[index++].Value = UShortTemp + "(0x" + UShortTemp.ToString("X4") + ")";
                UIntTemp = UIntConvert_32bit(pollingInfo_Model.PLRegisterData.CH2RunningVelocity, SlaveDataMode_32bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_32bit));
                m_OnlineGridData[index++].Value = UIntTemp + "(0x" + UIntTemp.ToString("X8") + ")";

                IntTemp = IntConvert_32bit(pollingInfo_Model.PLRegisterData.CH2RunningPosition, SlaveDataMode_32bitsConvert(m_PL_Model.MonitorModeSlaveDataMode_32bit));
                m_OnlineGridData[index++].Value = IntTemp + "(0x" + IntTemp.ToString("X8") + ")";
            }
            catch (Exception)
            {
            }
            finally
            {
                // EndDataUpdate runs on every path, including the early return and a caught
                // exception, so the grid resumes drawing.
                ModuleProductInfoGridView.EndDataUpdate();
            }
        }

        /// <summary>
        /// 系統狀態轉換
        /// </summary>
        /// <param name="ProgramSectorStatus"></param>
        /// <param name="FSMStatus"></param>
        private string SystemStatusConvert(byte ProgramSectorStatus, byte FSMStatus)
        {
            // Maps the two status bytes to localized text, and which table applies depends on the
            // program sector byte. With 4, FSM codes 0 to 5 map to FSMStatus1 and then FSMStatus6
            // to FSMStatus10. With 8, codes 0 to 4 map to FSMStatus1 to FSMStatus5. Any other
            // sector byte or code gives ResponseError.
            if (ProgramSectorStatus == 4)
            {
                switch (FSMStatus)
                {
                    case 0:
                        return m_LanguageModel.FSMStatus1;
                    case 1:
                        return m_LanguageModel.FSMStatus6;
                    case 2:
                        return m_LanguageModel.FSMStatus7;
                    case 3:
                        return m_LanguageModel.FSMStatus8;
                    case 4:
                        return m_LanguageModel.FSMStatus9;
                    case 5:
                        return m_LanguageModel.FSMStatus10;
                    default:
                        return m_LanguageModel.ResponseError;
                }
            }
            else if (ProgramSectorStatus == 8)
            {
                switch (FSMStatus)
                {
                    case 0:
                        return m_LanguageModel.FSMStatus1;
                    case 1:
                        return m_LanguageModel.FSMStatus2;
                    case 2:
                        return m_LanguageModel.FSMStatus3;
                    case 3:
                        return m_LanguageModel.FSMStatus4;
                    case 4:
                        return m_LanguageModel.FSMStatus5;
                    default:
                        return m_LanguageModel.ResponseError;
                }
            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// 模组状态转换
        /// </summary>
        /// <returns>反馈值</returns>
        /// <param name="status">模组状态</param>
        private string PollingStatusConvert(byte status)
        {
            // Builds the text from the set bits of the status byte, lowest bit first: bit 0 adds
            // PollingStatus2 and so on up to bit 7, which adds PollingStatus9, each followed by '
            // & '. For status 0x05 the result is the PollingStatus2 text and the PollingStatus4
            // text joined by ' & '. For 0 it is PollingStatus1.
            string convertString = string.Empty;

            int[] convertStatus = new int[8];

            for (int i = 0; i < 8; i++)
            {
                convertStatus[i] = (status >> i) & 1;
            }

            if (convertStatus[0] == 1)
            {
                convertString += m_LanguageModel.PollingStatus2 + " & ";
            }

            if (convertStatus[1] == 1)
            {
                convertString += m_LanguageModel.PollingStatus3 + " & ";
            }

            if (convertStatus[2] == 1)
            {
                convertString += m_LanguageModel.PollingStatus4 + " & ";
            }

            if (convertStatus[3] == 1)
            {
                convertString += m_LanguageModel.PollingStatus5 + " & ";
            }

            if (convertStatus[4] == 1)
            {
                convertString += m_LanguageModel.PollingStatus6 + " & ";
            }

            if (convertStatus[5] == 1)
            {
                convertString += m_LanguageModel.PollingStatus7 + " & ";
            }

            if (convertStatus[6] == 1)
            {
                convertString += m_LanguageModel.PollingStatus8 + " & ";
            }

            if (convertStatus[7] == 1)
            {
                convertString += m_LanguageModel.PollingStatus9 + " & ";
            }

            if (convertString == string.Empty)
            {
                return m_LanguageModel.PollingStatus1;
            }

            // Drops the trailing ' & ' (three characters) left by the last part that was appended.
            convertString = convertString.Remove(convertString.Length - 3, 3);
            return convertString;
        }

        #region 数值转换
        /// <summary>
        /// 数据模式 short类型转换 (16位)
        /// </summary>
        public short ShortConvert_16bit(short value, string tempSlaveDataMode)
        {
            // Reinterprets the signed value's bits as unsigned so masking and shifting work on the
            // raw pattern; -2 becomes 0xFFFE.
            ushort u16 = (ushort)value;
            byte byte1 = (byte)(u16 & 0xFF); // AB
            byte byte2 = (byte)((u16 >> 8) & 0xFF); // CD
            byte tempA;
            byte tempB;

            // The byte order arrives as display text and is tested by substring. Any text that
            // contains AB swaps the two bytes, so 0x1234 becomes 0x3412. Any other text returns
            // the value unchanged.
            if (tempSlaveDataMode.Contains(("AB")))
            {
                // 转换成 CD AB
                tempA = byte2;
                tempB = byte1;
            }
            else
            {
                // 转换成 AB CD
                tempA = byte1;
                tempB = byte2;
            }
            // Casting back to short restores the sign, so a swapped result of 0xFEFF reads as
            // -257.
            return (short)((tempA) | (tempB << 8));
        }

        /// <summary>
        /// 数据模式 ushort类型转换 (16位)
        /// </summary>
        public ushort UShortConvert_16bit(ushort value, string tempSlaveDataMode)
        {
            // Same swap as ShortConvert_16bit but without sign handling. LoadPollingStatusInfo
            // uses it for acceleration and deceleration times.
            ushort u16 = value;
            byte byte1 = (byte)(u16 & 0xFF); // AB
            byte byte2 = (byte)((u16 >> 8) & 0xFF); // CD
            byte tempA;
            byte tempB;

            if (tempSlaveDataMode.Contains(("AB")))
            {
                // 转换成 CD AB
                tempA = byte2;
                tempB = byte1;
            }
            else
            {
                // 转换成 AB CD
                tempA = byte1;
                tempB = byte2;
            }
            return (ushort)((tempA) | (tempB << 8));
        }

        /// <summary>
        /// 数据模式 int类型转换 (32位)
        /// </summary>
        public int IntConvert_32bit(int value, string orderType)
        {
            // Splits the value into bytes from least significant (byte1) to most significant
            // (byte4) and reassembles them in the order named by orderType. The text is matched by
            // substring and tested in the order ABCD, DCBA, CDAB, BADC, and text that matches none
            // of them throws ArgumentException.
            int u32 = value;
            byte byte1 = (byte)(u32 & 0xFF); // AB
            byte byte2 = (byte)((u32 >>> 8) & 0xFF); // CD
            byte byte3 = (byte)((u32 >>> 16) & 0xFF); // EF
            byte byte4 = (byte)((u32 >>> 24) & 0xFF); // GH
            byte tempA = 0;
            byte tempB = 0;
            byte tempC = 0;
            byte tempD = 0;

            // ABCD reverses all four bytes, so 0x11223344 becomes 0x44332211. DCBA, the next
            // branch, puts every byte back in its place and returns the value unchanged.
            if (orderType.Contains(("ABCD")))
            {
                // ABCD 转换成 GH EF CD AB
                tempA = byte4;
                tempB = byte3;
                tempC = byte2;
                tempD = byte1;
            }
            else if (orderType.Contains(("DCBA")))
            {
                // ABCD 转换成 AB CD EF GH
                tempA = byte1;
                tempB = byte2;
                tempC = byte3;
                tempD = byte4;
            }
            else if (orderType.Contains(("CDAB")))
            {
                // CDAB swaps the bytes inside each 16-bit half: 0x11223344 becomes 0x22114433.
                tempA = byte2;
                tempB = byte1;
                tempC = byte4;
                tempD = byte3;
            }
            else if (orderType.Contains(("BADC")))
            {
                // BADC swaps the two 16-bit halves: 0x11223344 becomes 0x33441122.
                tempA = byte3;
                tempB = byte4;
                tempC = byte1;
                tempD = byte2;
            }
            else
            {
                throw new ArgumentException("Unknown order type: " + orderType);
            }

            // Shifting a byte into bits 24 to 31 can set the sign bit, so a result such as
            // 0xFF000000 comes out negative; shifts are never overflow-checked.
            return (tempA) | (tempB << 8) | (tempC << 16) | (tempD << 24);
        }

        /// <summary>
        /// 数据模式 uint类型转换 (32位)
        /// </summary>
        public uint UIntConvert_32bit(uint value, string orderType)
        {
            // Same byte reordering as IntConvert_32bit on an unsigned value, so the top byte never
            // affects the sign. The uint casts keep each shift unsigned.
            uint u32 = value;
            byte byte1 = (byte)(u32 & 0xFF); // AB
            byte byte2 = (byte)((u32 >> 8) & 0xFF); // CD
            byte byte3 = (byte)((u32 >> 16) & 0xFF); // EF
            byte byte4 = (byte)((u32 >> 24) & 0xFF); // GH
            byte tempA = 0;
            byte tempB = 0;
            byte tempC = 0;
            byte tempD = 0;

            if (orderType.Contains(("ABCD")))
            {
                // ABCD 转换成 GH EF CD AB
                tempA = byte4;
                tempB = byte3;
                tempC = byte2;
                tempD = byte1;
            }
            else if (orderType.Contains(("DCBA")))
            {
                // ABCD 转换成 AB CD EF GH
                tempA = byte1;
                tempB = byte2;
                tempC = byte3;
                tempD = byte4;
            }
            else if (orderType.Contains(("CDAB")))
            {
                tempA = byte2;
                tempB = byte1;
                tempC = byte4;
                tempD = byte3;
            }
            else if (orderType.Contains(("BADC")))
            {
                tempA = byte3;
                tempB = byte4;
                tempC = byte1;
                tempD = byte2;
            }
            else
            {
                throw new ArgumentException("Unknown order type: " + orderType);
            }

            return tempA | ((uint)tempB << 8) | ((uint)tempC << 16) | ((uint)tempD << 24);
        }
        #endregion

        /// <summary>
        /// 載入保存的模組預設值
        /// </summary>
        public void LoadModelDataToGridView()
        {
            // Builds the settings layout: four basic rows, six rows for each of the two channels,
            // then firmware and hardware version rows and, outside import mode, the serial number
            // row. It returns without touching the grid when the model or language is missing, so
            // the grid stays empty until both have been provided.
            if (m_PL_Model == null || m_LanguageModel == null) return;
            m_IsPollingMode = false;
            // Any open editor is closed without saving, because the rows it belongs to are about
            // to be replaced. Unlike IniLanguage, this path discards the pending value.
            if (ModuleProductInfoGridView.ActiveEditor != null) ModuleProductInfoGridView.HideEditor();

            ModuleProductInfoGridView.BeginUpdate();

            try
            {
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();
                int groupIndex = 1;

                m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = ENUMS.Module.PLIndex.SlaveDataMode_16bits,
                    Item = m_LanguageModel.SlaveDataMode_16Bits,
                    Value = SlaveDataMode_16bitsConvert(m_PL_Model.DataMode_16bits),
                });

                m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = ENUMS.Module.PLIndex.SlaveDataMode_32bits,
                    Item = m_LanguageModel.SlaveDataMode_32Bits,
                    Value = SlaveDataMode_32bitsConvert(m_PL_Model.DataMode_32bits),
                });

                m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = ENUMS.Module.PLIndex.PulseMode,
                    Item = m_LanguageModel.PulseMode,
                    Value = PulseModeConvert(m_PL_Model.PulseMode),
                });

                m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = ENUMS.Module.PLIndex.BrakeTime,
                    Item = m_LanguageModel.BrakeTime,
                    Value = BrakeTimeConvert(m_PL_Model.BrakeTime),
                });

                groupIndex++;
                string tempCHGroup = groupIndex + "-" + m_LanguageModel.GroupChannelSettings;
                for (int i = 0; i < 2; i++)
                {
                    // A missing or short ChannelSetting list gives null for that channel, and the
                    // converters show null as ResponseError. ShowingEditor then refuses to open
                    // those cells, so they cannot be edited.
                    int? tempStartupSpeed = m_PL_Model.ChannelSetting?.Count > i ? m_PL_Model.ChannelSetting[i].StartupSpeed : null;
                    byte? tempHomingMode = m_PL_Model.ChannelSetting?.Count > i ? m_PL_Model.ChannelSetting[i].HomingMode : null;
                    int? tempHomingSpeed = m_PL_Model.ChannelSetting?.Count > i ? m_PL_Model.ChannelSetting[i].HomingSpeed : null;
                    int? tempHomingApprochSpeed = m_PL_Model.ChannelSetting?.Count > i ? m_PL_Model.ChannelSetting[i].HomingApprochSpeed : null;
                    byte? tempInputLogic = m_PL_Model.ChannelSetting?.Count > i ? m_PL_Model.ChannelSetting[i].InputLogic : null;
                    int? tempScaling = m_PL_Model.ChannelSetting?.Count > i ? m_PL_Model.ChannelSetting[i].Scaling : null;

                    string tempCH = m_LanguageModel.Channel + (i + 1).ToString();
                    // ChannelIndex records which ChannelSetting entry this row writes back to in
                    // CellValueChanged. Rows built outside this loop keep the default value.
                    m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                    {
                        Group = tempCHGroup,
                        Index = ENUMS.Module.PLIndex.StartupSpeed,
                        Item = tempCH + " " + m_LanguageModel.StartupSpeed,
                        Value = StartupSpeedConvert(tempStartupSpeed),
                        ChannelIndex = i,
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                    {
                        Group = tempCHGroup,
                        Index = ENUMS.Module.PLIndex.HomingMode,
                        Item = tempCH + " " + m_LanguageModel.HomingMode,
                        Value = HomingModeConvert(tempHomingMode),
                        ChannelIndex = i,
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                    {
                        Group = tempCHGroup,
                        Index = ENUMS.Module.PLIndex.HomingSpeed,
                        Item = tempCH + " " + m_LanguageModel.HomingSpeed,
                        Value = HomingSpeedConvert(tempHomingSpeed),
                        ChannelIndex = i,
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                    {
                        Group = tempCHGroup,
                        Index = ENUMS.Module.PLIndex.HomingApprochSpeed,
                        Item = tempCH + " " + m_LanguageModel.HomingApprochSpeed,
                        Value = HomingApprochSpeedConvert(tempHomingApprochSpeed),
                        ChannelIndex = i,
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                    {
                        Group = tempCHGroup,
                        Index = ENUMS.Module.PLIndex.InputLogic,
                        Item = tempCH + " " + m_LanguageModel.InputLogic,
                        Value = InputLogicConvert(tempInputLogic),
                        ChannelIndex = i,
                    });

                    m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                    {
                        Group = tempCHGroup,
                        Index = ENUMS.Module.PLIndex.Scaling,
                        Item = tempCH + " " + m_LanguageModel.Scaling,
                        Value = ScalingConvert(tempScaling),
                        ChannelIndex = i,
                    });
                }

                groupIndex++;
                m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = ENUMS.Module.PLIndex.FirmwareVersion,
                    Item = m_LanguageModel.FirmwareVersion,
                    Value = ProductionInfoConvert(m_PL_Model.FirmwareVersion),
                });
                m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = ENUMS.Module.PLIndex.HardwareVersion,
                    Item = m_LanguageModel.HardwareVersion,
                    Value = ProductionInfoConvert(m_PL_Model.HardwareVersion),
                });
                // Checked at build time, so calling IniModuleImportMode before this rebuild is
                // enough to hide the serial number.
                if (ModuleImportMode == false)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<ENUMS.Module.PLIndex>
                    {
                        Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = ENUMS.Module.PLIndex.SerialNumber,
                        Item = m_LanguageModel.SerialNumber,
                        Value = ProductionInfoConvert(m_PL_Model.SerialNumber),
                    });
                }

                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        /// <summary>
        /// Turns a stored code into combo text. Null or an unlisted code gives ResponseError, which
        /// grays the cell and blocks editing. This text is also the byte-order string the 16-bit
        /// converters test by substring.
        /// </summary>
        private string SlaveDataMode_16bitsConvert(byte? tempSlaveDataMode)
        {
            if (tempSlaveDataMode.HasValue == true)
            {
                switch ((SlaveDataMode_16bits_ENUM)tempSlaveDataMode)
                {
                    case SlaveDataMode_16bits_ENUM.BA:
                        return m_LanguageModel.BA;
                    case SlaveDataMode_16bits_ENUM.AB:
                        return m_LanguageModel.AB;
                    default:
                        break;
                }
            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// Same mapping for the four 32-bit byte orders. IntConvert_32bit and UIntConvert_32bit
        /// receive this text, so if it does not name an order they throw ArgumentException, which
        /// LoadPollingStatusInfo catches.
        /// </summary>
        private string SlaveDataMode_32bitsConvert(byte? tempSlaveDataMode)
        {
            if (tempSlaveDataMode.HasValue == true)
            {
                switch ((SlaveDataMode_32bits_ENUM)tempSlaveDataMode)
                {
                    case SlaveDataMode_32bits_ENUM.DCBA:
                        return m_LanguageModel.DCBA;
                    case SlaveDataMode_32bits_ENUM.ABCD:
                        return m_LanguageModel.ABCD;
                    case SlaveDataMode_32bits_ENUM.CDAB:
                        return m_LanguageModel.CDAB;
                    case SlaveDataMode_32bits_ENUM.BADC:
                        return m_LanguageModel.BADC;
                    default:
                        break;
                }
            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// Maps the pulse mode code to one of the two localized choices; PulseModeReverse does the
        /// reverse mapping.
        /// </summary>
        private string PulseModeConvert(byte? tempPulseMode)
        {
            if (tempPulseMode.HasValue == true)
            {
                switch ((PulseMode_ENUM)tempPulseMode)
                {
                    case PulseMode_ENUM.PulsePlusReverse:
                        return m_LanguageModel.Selection_PulseMode1;
                    case PulseMode_ENUM.PTO:
                        return m_LanguageModel.Selection_PulseMode2;
                    default:
                        break;
                }
            }
            return m_LanguageModel.ResponseError;
        }
        /// <summary>
        /// Clamps the stored value to the 20 to 5000 range that the spin editor enforces, so 10
        /// shows as 20 and 6000 as 5000. The model keeps the raw value until the user edits the
        /// cell.
        /// </summary>
        public string BrakeTimeConvert(int? tempBrakeTime)
        {
            if (tempBrakeTime.HasValue == true)
            {
                if (tempBrakeTime < 20)
                {
                    tempBrakeTime = 20;
                }
                else if (tempBrakeTime > 5000)
                {
                    tempBrakeTime = 5000;
                }
                return tempBrakeTime.ToString();
            }
            return m_LanguageModel.ResponseError;
        }
        /// <summary>
        /// Clamps to 0 to 200000 for display only, matching the spin range set for this row.
        /// </summary>
        public string StartupSpeedConvert(int? tempStartupSpeed)
        {
            if (tempStartupSpeed.HasValue == true)
            {
                if (tempStartupSpeed < 0)
                {
                    tempStartupSpeed = 0;
                }
                else if (tempStartupSpeed > 200000)
                {
                    tempStartupSpeed = 200000;
                }
                return tempStartupSpeed.ToString();
            }
            return m_LanguageModel.ResponseError;
        }
        /// <summary>
        /// Codes other than the four known homing modes show ResponseError.
        /// </summary>
        public string HomingModeConvert(byte? tempHomingMode)
        {
            if (tempHomingMode.HasValue == true)
            {
                switch ((HomingMode_ENUM)tempHomingMode)
                {
                    case HomingMode_ENUM.Mode19:
                        return "Mode 19";
                    case HomingMode_ENUM.Mode21:
                        return "Mode 21";
                    case HomingMode_ENUM.Mode24:
                        return "Mode 24";
                    case HomingMode_ENUM.Mode28:
                        return "Mode 28";
                    default:
                        break;
                }
            }
            return m_LanguageModel.ResponseError;
        }
        /// <summary>
        /// Clamps to 1 to 200000 for display, so a stored 0 shows as 1.
        /// </summary>
        public string HomingSpeedConvert(int? tempHomingSpeed)
        {
            if (tempHomingSpeed.HasValue == true)
            {
                if (tempHomingSpeed < 1)
                {
                    tempHomingSpeed = 1;
                }
                else if (tempHomingSpeed > 200000)
                {
                    tempHomingSpeed = 200000;
                }
                return tempHomingSpeed.ToString();
            }
            return m_LanguageModel.ResponseError;
        }
        /// <summary>
        /// Same 1 to 200000 display clamp as HomingSpeedConvert.
        /// </summary>
        public string HomingApprochSpeedConvert(int? tempHomingApprochSpeed)
        {
            if (tempHomingApprochSpeed.HasValue == true)
            {
                if (tempHomingApprochSpeed < 1)
                {
                    tempHomingApprochSpeed = 1;
                }
                else if (tempHomingApprochSpeed > 200000)
                {
                    tempHomingApprochSpeed = 200000;
                }
                return tempHomingApprochSpeed.ToString();
            }
            return m_LanguageModel.ResponseError;
        }
        /// <summary>
        /// Maps the four input logic codes to localized choices; InputLogicReverse does the reverse
        /// mapping.
        /// </summary>
        private string InputLogicConvert(byte? tempPulseMode)
        {
            if (tempPulseMode.HasValue == true)
            {
                switch ((InputLogic_ENUM)tempPulseMode)
                {
                    case InputLogic_ENUM.Normal_HOMIO_SON:
                        return m_LanguageModel.Selection_InputLogic1;
                    case InputLogic_ENUM.Normal_HOMIO_SONinvert:
                        return m_LanguageModel.Selection_InputLogic2;
                    case InputLogic_ENUM.Inverted_HOMIO_SON:
                        return m_LanguageModel.Selection_InputLogic3;
                    case InputLogic_ENUM.Inverted_HOMIO_SONinvert:
                        return m_LanguageModel.Selection_InputLogic4;
                    default:
                        break;
                }
            }
            return m_LanguageModel.ResponseError;
        }
        /// <summary>
        /// 定标检查值转换
        /// </summary>
        public string ScalingConvert(int? tempScaling)
        {
            // Any integer is shown as it is, matching the full int range given to the spin editor
            // for this row.
            if (tempScaling.HasValue == true)
            {
                return tempScaling.ToString();
            }
            return m_LanguageModel.ResponseError;
        }
        private string ProductionInfoConvert(string tempProductionInfo)
        {
            // Replaces the device's not-supported reply texts with the localized ResponseError so
            // those rows gray out. Any other text, including null, passes through unchanged.
            if (tempProductionInfo == "命令不支援" ||
                tempProductionInfo == "命令不支援" ||
                tempProductionInfo == "Command not supported")
            {
                return m_LanguageModel.ResponseError;
            }
            return tempProductionInfo;
        }

        /// <summary>
        /// Explicit interface member that returns the same public view, so code reaching the
        /// control through IModuleCompareControl works on the grid shown here.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.GridView IModuleCompareControl.ModuleProductInfoGridView { get { return ModuleProductInfoGridView; } }

        #region RepositoryItems
        /// <summary>
        /// Configures editors once on load. HideTextEditor makes the combos pick-only, so typed
        /// text cannot produce strings the Reverse methods do not recognize, and AllowNullInput set
        /// to false stops cells from being cleared. The spin editor works in whole numbers only.
        /// Only the two data-mode combos get EditValueChanged handlers.
        /// </summary>
        private void InitRepositoryItems()
        {
            repoSlaveDataMode16bitsCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoSlaveDataMode16bitsCombo.AllowNullInput = DefaultBoolean.False;
            // Fires for both the monitor row and the stored setting row, because both rows use
            // this combo.
            repoSlaveDataMode16bitsCombo.EditValueChanged += MonitorModeSlaveDataMode_16bitsOnEditValueChanged;

            repoSlaveDataMode32bitsCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoSlaveDataMode32bitsCombo.AllowNullInput = DefaultBoolean.False;
            repoSlaveDataMode32bitsCombo.EditValueChanged += MonitorModeSlaveDataMode_32bitsOnEditValueChanged;

            repoPulseModeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoPulseModeCombo.AllowNullInput = DefaultBoolean.False;

            repoHomingModeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoHomingModeCombo.AllowNullInput = DefaultBoolean.False;

            repoInputLogicCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repoInputLogicCombo.AllowNullInput = DefaultBoolean.False;

            repoCommonSpin.AllowNullInput = DefaultBoolean.False;
            repoCommonSpin.IsFloatValue = false;
            repoCommonSpin.EditMask = "f0";

            UpdateRepositoryItemsText();
        }

        /// <summary>
        /// Chooses the editor for a row from its Index value. Rows not listed here, such as status
        /// and register rows, keep the column default, and ShowingEditor cancels editing for them
        /// anyway.
        /// </summary>
        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // The Index cell holds the enum value boxed; it is unboxed as int and cast back to
            // PLIndex.
            ENUMS.Module.PLIndex sectionIndex = (ENUMS.Module.PLIndex)(int)((sender as GridView).GetRowCellValue(e.RowHandle, "Index"));
            switch (sectionIndex)
            {
                case ENUMS.Module.PLIndex.MonitorModeSlaveDataMode_16bits:
                case ENUMS.Module.PLIndex.SlaveDataMode_16bits:
                    e.RepositoryItem = repoSlaveDataMode16bitsCombo;
                    break;
                case ENUMS.Module.PLIndex.MonitorModeSlaveDataMode_32bits:
                case ENUMS.Module.PLIndex.SlaveDataMode_32bits:
                    e.RepositoryItem = repoSlaveDataMode32bitsCombo;
                    break;
                case ENUMS.Module.PLIndex.PulseMode:
                    e.RepositoryItem = repoPulseModeCombo;
                    break;
                case ENUMS.Module.PLIndex.BrakeTime:
                    // The shared spin editor gets this row's range every time. Without the reset,
                    // the previous row's limits would stay, so a homing speed cell could keep the
                    // 20 to 5000 brake range.
                    repoCommonSpin.MinValue = 20;
                    repoCommonSpin.MaxValue = 5000;
                    e.RepositoryItem = repoCommonSpin;
                    break;

                case ENUMS.Module.PLIndex.StartupSpeed:
                    repoCommonSpin.MinValue = 0;
                    repoCommonSpin.MaxValue = 200000;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case ENUMS.Module.PLIndex.HomingMode:
                    e.RepositoryItem = repoHomingModeCombo;
                    break;
                case ENUMS.Module.PLIndex.HomingSpeed:
                    repoCommonSpin.MinValue = 1;
                    repoCommonSpin.MaxValue = 200000;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case ENUMS.Module.PLIndex.HomingApprochSpeed:
                    repoCommonSpin.MinValue = 1;
                    repoCommonSpin.MaxValue = 200000;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case ENUMS.Module.PLIndex.InputLogic:
                    e.RepositoryItem = repoInputLogicCombo;
                    break;
                case ENUMS.Module.PLIndex.Scaling:
                    // Scaling accepts the full int range.
                    repoCommonSpin.MinValue = int.MinValue;
                    repoCommonSpin.MaxValue = int.MaxValue;
                    e.RepositoryItem = repoCommonSpin;
                    break;

                case ENUMS.Module.PLIndex.FirmwareVersion:
                case ENUMS.Module.PLIndex.HardwareVersion:
                case ENUMS.Module.PLIndex.SerialNumber:
                    // Version and serial rows get a plain text editor, but ShowingEditor stops
                    // them from opening.
                    e.RepositoryItem = repoCommonText;
                    break;

                case ENUMS.Module.PLIndex.SystemStatus:
                case ENUMS.Module.PLIndex.PollingStatus:
                case ENUMS.Module.PLIndex.RegisterData:
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs when the selection changes, before the cell value is posted. It sets both the
        /// monitor order used to decode polled registers and the stored setting, so picking an
        /// order on the monitor layout also changes DataMode_16bits in the model. Unknown text maps
        /// to null.
        /// </summary>
        private void MonitorModeSlaveDataMode_16bitsOnEditValueChanged(object sender, EventArgs e)
        {
            // The sender is the in-cell editor created from the repository combo, so its selected
            // item is the localized text the user chose.
            string tempMonitorModeSlaveDataMode16Bits = (string)(sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedItem;

            m_PL_Model.MonitorModeSlaveDataMode_16bit = SlaveDataMode_16bitReverse(tempMonitorModeSlaveDataMode16Bits);
            m_PL_Model.DataMode_16bits = (byte?)SlaveDataMode_16bitReverse(tempMonitorModeSlaveDataMode16Bits);
        }

        /// <summary>
        /// Same for the 32-bit order; the next LoadPollingStatusInfo call decodes 32-bit registers
        /// with the new order.
        /// </summary>
        private void MonitorModeSlaveDataMode_32bitsOnEditValueChanged(object sender, EventArgs e)
        {
            string tempMonitorModeSlaveDataMode32Bits = (string)(sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedItem;

            m_PL_Model.MonitorModeSlaveDataMode_32bit = SlaveDataMode_32bitReverse(tempMonitorModeSlaveDataMode32Bits);
            m_PL_Model.DataMode_32bits = (byte?)SlaveDataMode_32bitReverse(tempMonitorModeSlaveDataMode32Bits);
        }

        /// <summary>
        /// Writes an edited setting back to m_PL_Model. The row is found by using e.RowHandle as a
        /// position in m_OnlineGridData and is then handled according to its Index, and channel
        /// rows pick their ChannelSetting entry by ChannelIndex. Status, register and monitor rows
        /// reach default and change nothing here.
        /// </summary>
        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView View = sender as GridView;

            try
            {
                // A null cell becomes an empty string, which the parsers and Reverse lookups turn
                // into null.
                string tempText = (View.GetRowCellValue(e.RowHandle, "Value")?.ToString()) ?? "";
                if (tempText == null) return;

                ModuleGridView_Model<ENUMS.Module.PLIndex> tempLDIndex = m_OnlineGridData[e.RowHandle];
                int ch = tempLDIndex.ChannelIndex;

                switch (tempLDIndex.Index)
                {
                    case ENUMS.Module.PLIndex.SlaveDataMode_16bits:
                        // Stores the setting only; the monitor order is changed by the combo
                        // handler, which also runs for this row.
                        m_PL_Model.DataMode_16bits = SlaveDataMode_16bitReverse(tempText);
                        break;

                    case ENUMS.Module.PLIndex.SlaveDataMode_32bits:
                        m_PL_Model.DataMode_32bits = SlaveDataMode_32bitReverse(tempText);
                        break;

                    case ENUMS.Module.PLIndex.PulseMode:
                        m_PL_Model.PulseMode = PulseModeReverse(tempText);
                        break;

                    case ENUMS.Module.PLIndex.BrakeTime:
                        // Numbers are stored as parsed, without the clamps the display methods
                        // apply. Text that does not parse as an int stores null.
                        m_PL_Model.BrakeTime = ToNullable<int>(tempText);
                        break;

                    case ENUMS.Module.PLIndex.StartupSpeed:
                        // Channel rows index ChannelSetting with the row's ChannelIndex, which is
                        // 0 or 1.
                        m_PL_Model.ChannelSetting[ch].StartupSpeed = ToNullable<int>(tempText);
                        break;

                    case ENUMS.Module.PLIndex.HomingMode:
                        m_PL_Model.ChannelSetting[ch].HomingMode = HomingModeReverse(tempText);
                        break;

                    case ENUMS.Module.PLIndex.HomingSpeed:
                        m_PL_Model.ChannelSetting[ch].HomingSpeed = ToNullable<int>(tempText);
                        break;

                    case ENUMS.Module.PLIndex.HomingApprochSpeed:
                        m_PL_Model.ChannelSetting[ch].HomingApprochSpeed = ToNullable<int>(tempText);
                        break;

                    case ENUMS.Module.PLIndex.InputLogic:
                        m_PL_Model.ChannelSetting[ch].InputLogic = InputLogicReverse(tempText);
                        break;

                    case ENUMS.Module.PLIndex.Scaling:
                        m_PL_Model.ChannelSetting[ch].Scaling = ToNullable<int>(tempText);
                        break;

                    default:
                        break;
                }

                // Flags unsaved changes for the main form only under the project setting feature;
                // in other features an edit changes the model without setting this flag.
                if (FmMain.CurrentFeature == ENUMS.Feature_ENUM.GXSeriesProjectSetting)
                {
                    FmMain.IsChangeValue = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Parses through reflection: it looks up a public static TryParse(string, out T) on T and
        /// calls it. For int, '150' gives 150 and 'abc' gives null. A T without such a method
        /// always gives null.
        /// </summary>
        private Nullable<T> ToNullable<T>(string s) where T : struct
        {
            T result;
            result = default(T);
            MethodInfo _tryParseMethod = typeof(T).GetMethod(
              "TryParse",
              new Type[] { typeof(string), typeof(T).MakeByRefType() }
            );

            //byte, sbyte, int, uint, long, ulong, bool, or char
            if (_tryParseMethod != null)
            {
                // The default result only fills the out slot. Invoke writes the parsed value back
                // into the array, which is why it is read from paras[1] and not from result.
                object[] paras = new object[] { s, result };
                if ((bool)_tryParseMethod.Invoke(null, paras))
                {
                    return new Nullable<T>((T)paras[1]);
                }
            }
            return default(Nullable<T>);
        }
        /// <summary>
        /// Reverses PulseModeConvert by exact comparison with the current language's strings, so it
        /// works only on text produced in the same language; anything else gives null.
        /// </summary>
        private byte? PulseModeReverse(string tempPulseMode)
        {
            if (tempPulseMode == m_LanguageModel.Selection_PulseMode1)  //脉冲+方向
            {
                return (byte)PulseMode_ENUM.PulsePlusReverse;
            }
            else if (tempPulseMode == m_LanguageModel.Selection_PulseMode2)  //PTO
            {
                return (byte)PulseMode_ENUM.PTO;
            }
            return default(byte?);
        }
        /// <summary>
        /// Reverses SlaveDataMode_16bitsConvert by exact match on the current language's text;
        /// ResponseError or unknown text gives null.
        /// </summary>
        private byte? SlaveDataMode_16bitReverse(string tempSlaveDataMode)
        {
            if (tempSlaveDataMode == m_LanguageModel.BA)
            {
                return (byte)SlaveDataMode_16bits_ENUM.BA;
            }
            else if (tempSlaveDataMode == m_LanguageModel.AB)
            {
                return (byte)SlaveDataMode_16bits_ENUM.AB;
            }
            return default(byte?);
        }
        /// <summary>
        /// Reverses SlaveDataMode_32bitsConvert in the same way, checking all four orders; no match
        /// gives null.
        /// </summary>
        private byte? SlaveDataMode_32bitReverse(string tempSlaveDataMode)
        {
            if (tempSlaveDataMode == m_LanguageModel.DCBA)
            {
                return (byte)SlaveDataMode_32bits_ENUM.DCBA;
            }
            else if (tempSlaveDataMode == m_LanguageModel.ABCD)
            {
                return (byte)SlaveDataMode_32bits_ENUM.ABCD;
            }
            else if (tempSlaveDataMode == m_LanguageModel.CDAB)
            {
                return (byte)SlaveDataMode_32bits_ENUM.CDAB;
            }
            else if (tempSlaveDataMode == m_LanguageModel.BADC)
            {
                return (byte)SlaveDataMode_32bits_ENUM.BADC;
            }
            return default(byte?);
        }
        /// <summary>
        /// Reverses HomingModeConvert using the fixed mode strings; unknown text gives null.
        /// </summary>
        public byte? HomingModeReverse(string tempHomingMode)
        {
            switch (tempHomingMode)
            {
                case "Mode 19":
                    return (byte)HomingMode_ENUM.Mode19;
                case "Mode 21":
                    return (byte)HomingMode_ENUM.Mode21;
                case "Mode 24":
                    return (byte)HomingMode_ENUM.Mode24;
                case "Mode 28":
                    return (byte)HomingMode_ENUM.Mode28;
            }
            return default(byte?);
        }
        /// <summary>
        /// Reverses InputLogicConvert by exact match on the current language's four choices; no
        /// match gives null.
        /// </summary>
        private byte? InputLogicReverse(string tempInputLogic)
        {
            if (tempInputLogic == m_LanguageModel.Selection_InputLogic1)
            {
                return (byte)InputLogic_ENUM.Normal_HOMIO_SON;
            }
            else if (tempInputLogic == m_LanguageModel.Selection_InputLogic2)
            {
                return (byte)InputLogic_ENUM.Normal_HOMIO_SONinvert;
            }
            else if (tempInputLogic == m_LanguageModel.Selection_InputLogic3)
            {
                return (byte)InputLogic_ENUM.Inverted_HOMIO_SON;
            }
            else if (tempInputLogic == m_LanguageModel.Selection_InputLogic4)
            {
                return (byte)InputLogic_ENUM.Inverted_HOMIO_SONinvert;
            }
            return default(byte?);
        }
        /// <summary>
        /// Decides whether a cell may open an editor. Import mode blocks everything, and a null
        /// value blocks the row. Setting rows are blocked while they show ResponseError, and
        /// status, register and info rows are always blocked. Rows that reach default, such as the
        /// two monitor data-mode rows, stay editable.
        /// </summary>
        private void ModuleProductInfoGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ModuleImportMode == true)
            {
                e.Cancel = true;
                return;
            }

            GridView currentView = sender as GridView;
            // Uses the focused row, because this event's arguments carry no row handle.
            object tempView = currentView.GetRowCellValue(currentView.FocusedRowHandle, "Value");
            if (tempView == null)
            {
                e.Cancel = true;
                return;
            }

            string tempText = tempView.ToString();
            ENUMS.Module.PLIndex sectionIndex = (ENUMS.Module.PLIndex)(int)currentView.GetRowCellValue(currentView.FocusedRowHandle, "Index");

            switch (sectionIndex)
            {
                // 可修改
                case ENUMS.Module.PLIndex.SlaveDataMode_16bits:
                case ENUMS.Module.PLIndex.SlaveDataMode_32bits:
                case ENUMS.Module.PLIndex.PulseMode:
                case ENUMS.Module.PLIndex.BrakeTime:
                case ENUMS.Module.PLIndex.StartupSpeed:
                case ENUMS.Module.PLIndex.HomingMode:
                case ENUMS.Module.PLIndex.HomingSpeed:
                case ENUMS.Module.PLIndex.HomingApprochSpeed:
                case ENUMS.Module.PLIndex.InputLogic:
                case ENUMS.Module.PLIndex.Scaling:
                    // Blocking ResponseError cells stops an editor from opening on a value that
                    // has no matching model code.
                    if (tempText == m_LanguageModel.ResponseError)
                    {
                        e.Cancel = true;
                        return;
                    }
                    break;
                // 不可修改
                case ENUMS.Module.PLIndex.SystemStatus:
                case ENUMS.Module.PLIndex.PollingStatus:
                case ENUMS.Module.PLIndex.RegisterData:
                case ENUMS.Module.PLIndex.FirmwareVersion:
                case ENUMS.Module.PLIndex.HardwareVersion:
                case ENUMS.Module.PLIndex.SerialNumber:
                    e.Cancel = true;
                    return;
                default:
                    break;
            }
        }

        /// <summary>
        /// Grays the Value cell of any row that shows ResponseError; other columns keep the default
        /// styling.
        /// </summary>
        private void ModuleProductInfoGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (m_LanguageModel == null) return;

            object view = (sender as GridView).GetRowCellValue(e.RowHandle, "Value");
            if (view == null) return;

            if (view.ToString() == m_LanguageModel.ResponseError &&
                (e.Column).FieldName == "Value")
            {
                e.Appearance.ForeColor = Color.DarkGray;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the component container when disposing, then lets the base control release
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Lays out one grid that fills the control. Item and Value are the only visible columns,
        /// Group (colID) drives the single grouping level and the ascending sort, and Index stays
        /// hidden for lookups. Headers, group panel, indicator, sorting and filtering are off, and
        /// the Load event is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ModuleProductInfoGrid = new DevExpress.XtraGrid.GridControl();
            this.ModuleProductInfoGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpecificationsType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colchIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ModuleProductInfoGrid);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2073, 0, 1625, 1000);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(582, 363);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ModuleProductInfoGrid
            // 
            this.ModuleProductInfoGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.ModuleProductInfoGrid.Location = new System.Drawing.Point(0, 0);
            this.ModuleProductInfoGrid.MainView = this.ModuleProductInfoGridView;
            this.ModuleProductInfoGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ModuleProductInfoGrid.Name = "ModuleProductInfoGrid";
            this.ModuleProductInfoGrid.Size = new System.Drawing.Size(582, 363);
            this.ModuleProductInfoGrid.TabIndex = 12;
            this.ModuleProductInfoGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ModuleProductInfoGridView});
            // 
            // ModuleProductInfoGridView
            // 
            this.ModuleProductInfoGridView.ColumnPanelRowHeight = 0;
            this.ModuleProductInfoGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colSpecificationsType,
            this.colItem,
            this.colItemIndex,
            this.colchIndex});
            this.ModuleProductInfoGridView.DetailHeight = 391;
            this.ModuleProductInfoGridView.FooterPanelHeight = 0;
            this.ModuleProductInfoGridView.GridControl = this.ModuleProductInfoGrid;
            this.ModuleProductInfoGridView.GroupCount = 1;
            this.ModuleProductInfoGridView.GroupFormat = "[#image]{1} {2}";
            this.ModuleProductInfoGridView.GroupRowHeight = 0;
            this.ModuleProductInfoGridView.LevelIndent = 0;
            this.ModuleProductInfoGridView.Name = "ModuleProductInfoGridView";
            this.ModuleProductInfoGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowFilter = false;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowSort = false;
            this.ModuleProductInfoGridView.OptionsMenu.EnableColumnMenu = false;
            this.ModuleProductInfoGridView.OptionsView.ShowColumnHeaders = false;
            this.ModuleProductInfoGridView.OptionsView.ShowGroupPanel = false;
            this.ModuleProductInfoGridView.OptionsView.ShowIndicator = false;
            this.ModuleProductInfoGridView.PreviewIndent = 0;
            this.ModuleProductInfoGridView.RowHeight = 0;
            this.ModuleProductInfoGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colID, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.ModuleProductInfoGridView.ViewCaptionHeight = 0;
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "Group";
            this.colID.MinWidth = 22;
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.OptionsColumn.ReadOnly = true;
            this.colID.Width = 84;
            // 
            // colSpecificationsType
            // 
            this.colSpecificationsType.Caption = "SpecificationsType";
            this.colSpecificationsType.FieldName = "Item";
            this.colSpecificationsType.MinWidth = 22;
            this.colSpecificationsType.Name = "colSpecificationsType";
            this.colSpecificationsType.OptionsColumn.AllowEdit = false;
            this.colSpecificationsType.OptionsColumn.ReadOnly = true;
            this.colSpecificationsType.Visible = true;
            this.colSpecificationsType.VisibleIndex = 0;
            this.colSpecificationsType.Width = 260;
            // 
            // colItem
            // 
            this.colItem.Caption = "colItem";
            this.colItem.FieldName = "Value";
            this.colItem.MinWidth = 22;
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 1;
            this.colItem.Width = 320;
            // 
            // colItemIndex
            // 
            this.colItemIndex.Caption = "gridColumn1";
            this.colItemIndex.FieldName = "Index";
            this.colItemIndex.MinWidth = 22;
            this.colItemIndex.Name = "colItemIndex";
            this.colItemIndex.OptionsColumn.AllowEdit = false;
            this.colItemIndex.OptionsColumn.ReadOnly = true;
            this.colItemIndex.Width = 85;
            // 
            // colchIndex
            // 
            this.colchIndex.Caption = "gridColumn1";
            this.colchIndex.FieldName = "channelIndex";
            this.colchIndex.MinWidth = 26;
            this.colchIndex.Name = "colchIndex";
            this.colchIndex.Width = 37;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(582, 363);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ModuleProductInfoGrid;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(582, 363);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // PL_Plus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PL_Plus";
            this.Size = new System.Drawing.Size(582, 363);
            this.Load += new System.EventHandler(this.GXSeries_PL_Plus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
