/*
 * Shows one digital module's settings, or its live polling data, as rows in a grouped DevExpress
 * grid, and writes cell edits back into the module model. The host passes in the model, the
 * feature-support result, the tag list and optionally import mode; IniLanguage then loads the
 * texts and builds rows through LoadModelDataToGridView or LoadPollingStatusToGridView, depending
 * on m_IsPollingMode. Each row is a ModuleGridView_Model in m_OnlineGridData, the list bound to
 * the grid, and its Index picks the editor, whether editing is allowed and how an edited text is
 * converted back. Display converters turn raw model values into translated text, and reverse
 * converters in CellValueChanged turn that text back into raw values, so both directions must use
 * the same language texts and the same tables. The validity flags set while rows are built decide
 * whether a missing value shows as ResponseError or PleaseReSet, and whether that row can still be
 * edited.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using HslCommunication;
using i_Designer.ENUMS;
using i_Designer.ENUMS.Module;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.TagInfoService.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;

#nullable disable

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    internal partial class Digital_Plus : DevExpress.XtraEditors.XtraUserControl, IModuleCompareControl
    {
        //==========[Form_Variable]==========
        #region Form_Variable
        List<ModuleGridView_Model<DigitalIndex>> m_OnlineGridData = new List<ModuleGridView_Model<DigitalIndex>>();
        /// <summary>
        /// Text editor given to the firmware, hardware and serial number rows, although
        /// ShowingEditor cancels editing on those rows.
        /// </summary>
        RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        /// <summary>
        /// OFF/ON list for the FilterEnable row. UpdateRepositoryItemsText fills it only for the M
        /// series.
        /// </summary>
        RepositoryItemComboBox repoFilterEnableCombo = new RepositoryItemComboBox();
        /// <summary>
        /// Two-entry mode list for the DI filter/stay-time mode row. Its EditValueChanged handler
        /// stores the new mode and rebuilds the grid.
        /// </summary>
        RepositoryItemComboBox repoDIFilterStayTimeModeCombo = new RepositoryItemComboBox();
        /// <summary>
        /// List for the DI filter/stay-time channel rows while the mode is 0 (1 ms steps).
        /// </summary>
        RepositoryItemComboBox repoDIFilterTimeCombo = new RepositoryItemComboBox();
        /// <summary>
        /// List for the DI filter/stay-time channel rows in any mode other than 0 (10 ms steps).
        /// </summary>
        RepositoryItemComboBox repoDIStayTimeCombo = new RepositoryItemComboBox();

        /// <summary>
        /// Three DO stay-mode texts. Item order matches raw values 0, 1 and 2 in DO_StayModeConvert
        /// and DO_StayModeReverse.
        /// </summary>
        RepositoryItemComboBox repoDOStayModeCombo = new RepositoryItemComboBox();

        /// <summary>
        /// Spin editor shared by the Modbus ID, FilterTime and DO_StayTime rows.
        /// CustomRowCellEditForEditing rewrites its range before handing it out, so the range
        /// belongs to whichever row opened it last.
        /// </summary>
        RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();

        /// <summary>
        /// Set during a settings rebuild when any DI filter/stay-time or DO stay-mode channel holds
        /// a value. The converters read it to show PleaseReSet instead of ResponseError, and
        /// ShowingEditor reads it to keep such rows editable.
        /// </summary>
        bool IsValueValid_1 = false;
        /// <summary>
        /// Set when any DO_StayTime channel holds a value. Only ShowingEditor reads it, to decide
        /// whether a ResponseError stay-time row may be edited.
        /// </summary>
        bool IsValueValid_2 = false;
        /// <summary>
        /// Records which layout was built last. IniLanguage uses it to pick the layout to rebuild
        /// and to skip posting an editor while polling rows are shown.
        /// </summary>
        bool m_IsPollingMode = false;
        /// <summary>
        /// Tag entries matched to channel rows by position. AppendAddress takes the input or output
        /// bit address of entry i for channel row i.
        /// </summary>
        List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();
        #endregion

        /// <summary>
        /// The model being shown. CellValueChanged writes edits into it directly, and it stays null
        /// until InitializeInfo receives an object of this type.
        /// </summary>
        Fentavex.idesigner.Models.Modules.Digital_Model m_Digital_Model = null;

        /// <summary>
        /// Read only when the settings layout is built, to decide whether the DO stay-time group
        /// appears.
        /// </summary>
        ModuleFeatureManagerService.Models.FeatureSupportResult_Model m_FeatureSupportResult_Model = null;

        /// <summary>
        /// Set only by IniModuleImportMode and never cleared in this class. It hides the serial
        /// number row, blocks every editor, and skips the error dimming if set before the control
        /// loads.
        /// </summary>
        bool ModuleImportMode = false;

        /// <summary>
        /// Current language texts. Cell values are compared against these strings, so the
        /// converters, reverse converters and combo items all need the same instance.
        /// </summary>
        DigitalInfo_Model m_LanguageModel = null;

        public Digital_Plus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the control's Load event. The grid handlers are attached here, so the
        /// import-mode check below only sees a mode set before loading.
        /// </summary>
        private void GXSeries_Digital_Plus_Load(object sender, EventArgs e)
        {
            // Three handlers work together: this one picks the editor for each row, ShowingEditor
            // decides whether it may open, and CellValueChanged writes the result back to the
            // model.
            ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;
            if (!ModuleImportMode)
            {
                // Error dimming is not wired up in import mode.
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;
            }
            // Fills the combo items, so IniLanguage must already have set the language model or
            // the lists stay empty.
            InitRepositoryItems();
        }

        //==========[Interface_Function]==========
        #region Interface_Function
        //----------[IModuleCompareControl_Method]----------
        #region IModuleCompareControl_Method

        public void InitializeInfo(object model)
        {
            // Any other object type is ignored, and the previously stored model, or null, stays in
            // place.
            if (model is Fentavex.idesigner.Models.Modules.Digital_Model Model)
            {
                m_Digital_Model = Model;
            }
        }

        /// <summary>
        /// Stored only. It has to be set before IniLanguage or a later rebuild for the DO stay-time
        /// rows to be considered.
        /// </summary>
        public void InitializeFeatureSupportStatus(ModuleFeatureManagerService.Models.FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }

        /// <summary>
        /// Stored only. AppendAddress reads it while the polling layout is built, so it has to be
        /// set before that layout is loaded.
        /// </summary>
        public void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model)
        {
            m_TagInfo = tagInfo_Model;
        }

        /// <summary>
        /// One-way switch. There is no call here that turns import mode off again.
        /// </summary>
        public void IniModuleImportMode()
        {
            ModuleImportMode = true;
        }

        /// <summary>
        /// Main refresh entry. It swaps the texts, refills the combo lists and, when a model
        /// exists, rebuilds whichever layout was shown last.
        /// </summary>
        public void IniLanguage(ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            // Commits any open edit before the rebuild below, so the edit is written to the model
            // and not lost.
            if (!m_IsPollingMode && ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.PostEditor();
                ModuleProductInfoGridView.UpdateCurrentRow();
            }
            // The language model has to be set before the rebuild, because every row label and
            // value text comes from it.
            m_LanguageModel = new Digital_Info().DoLanguage(language_ENUM) as DigitalInfo_Model;

            // Combo items hold translated text, and the reverse converters compare against that
            // text, so the items must be rebuilt whenever the language changes.
            UpdateRepositoryItemsText();

            // Without a model, only the texts and combo lists change and the grid keeps its
            // current rows.
            if (m_Digital_Model != null)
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
        /// Refills the combo editors from the current texts. The C series gets no items, the M
        /// series gets only the filter-enable list, and the GX series gets the mode, time and DO
        /// stay-mode lists.
        /// </summary>
        private void UpdateRepositoryItemsText()
        {
            if (m_LanguageModel == null)
                return;

            // Each check reads the current feature at call time, so the lists follow whatever
            // feature is active when the language is switched.
            bool isCSeries = IsCSeries();
            bool isMSeries = IsMSeries();
            bool isGXSeries = IsGXSeries();

            if (!isCSeries)
            {
                if (isMSeries)
                {
                    // Each list is cleared before it is refilled, so repeated language switches do
                    // not stack duplicate entries.
                    repoFilterEnableCombo.Items.Clear();
                    repoFilterEnableCombo.Items.Add(m_LanguageModel.OFF);
                    repoFilterEnableCombo.Items.Add(m_LanguageModel.ON);
                }
                else if (isGXSeries)
                {
                    repoDIFilterStayTimeModeCombo.Items.Clear();
                    repoDIFilterStayTimeModeCombo.Items.Add(m_LanguageModel.Selection_FilterStayTimeMode1);
                    repoDIFilterStayTimeModeCombo.Items.Add(m_LanguageModel.Selection_FilterStayTimeMode2);                 
                    

                    repoDIFilterTimeCombo.Items.Clear();
                    repoDIFilterTimeCombo.Items.Add(m_LanguageModel.OFF);
                    // Offers OFF and then 1..20. These strings must match the ones
                    // FilterStayTimeConvert returns for mode 0.
                    for (int i = 1; i <= 20; i++)
                    {
                        repoDIFilterTimeCombo.Items.Add(i.ToString());
                    }
                    repoDIStayTimeCombo.Items.Clear();
                    repoDIStayTimeCombo.Items.Add(m_LanguageModel.OFF);
                    // Offers OFF and then 10..200 in steps of 10, matching the strings shown for
                    // every mode other than 0.
                    for (int i = 10; i <= 200; i += 10)
                    {
                        repoDIStayTimeCombo.Items.Add(i.ToString());
                    }

                    // Three DO stay-mode entries, one for each raw mode value the converters know.
                    repoDOStayModeCombo.Items.Clear();
                    repoDOStayModeCombo.Items.Add(m_LanguageModel.Selection_DOStayMode1);
                    repoDOStayModeCombo.Items.Add(m_LanguageModel.Selection_DOStayMode2);
                    repoDOStayModeCombo.Items.Add(m_LanguageModel.Selection_DOStayMode3);
                }
            }
        }

        /// <summary>
        /// Builds the read-only polling layout with empty values. LoadPollingStatusInfo fills them
        /// in later. The polling flag is set first, so it stays set even if the method returns
        /// early for lack of texts.
        /// </summary>
        public void LoadPollingStatusToGridView()
        {
            m_IsPollingMode = true;
            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                // Rows are grouped by the Group text. Each group caption starts with a running
                // number, such as "1-" and "2-", so the groups appear in the order they are built.
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();

                // Without language texts, this leaves an empty, grouped grid and does not rebind
                // the data source.
                if (m_LanguageModel == null) return;

                int groupID = 1;

                bool isCSeries = IsCSeries();
                bool isMSeries = IsMSeries();
                bool isGXSeries = IsGXSeries();
                // Any module name containing "DI" counts as an input device. AppendAddress then
                // uses the tag's input bit address instead of the output bit address.
                bool isDDevice = m_Digital_Model.ModuleName.Contains("DI");
                // The C series matches the coupler name exactly, while other series match it as a
                // substring.
                bool isWindowModbusTcp = isCSeries ? FmMain.CurrentOnlineCouplerName == "GF2-C001T" : FmMain.CurrentOnlineCouplerName.Contains("GX-CL140");
                // The C series always has 16 channels. Otherwise a name containing "40" gives 16
                // and any other name gives 32.
                int tagIndex = isCSeries ? 16 : m_Digital_Model.ModuleName.Contains("40") ? 16 : 32;

                m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                {
                    Group = groupID + "-" + m_LanguageModel.GroupSystemInfo,
                    Index = DigitalIndex.SystemStatus,
                    Item = m_LanguageModel.SystemStatus
                });
                groupID++;

                // groupID is not increased after this row, so the polling status row and every
                // channel row share group 2.
                m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                {
                    Group = groupID + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = DigitalIndex.PollingStatus,
                    Item = m_LanguageModel.PollingStatus
                });

                if (isCSeries)
                {
                    // The C series labels its 16 channels as two-digit pairs 11..44 instead of a
                    // running number; the address comes from the same position i in m_TagInfo.
                    string[] channels = { "11", "12", "13", "14", "21", "22", "23", "24", "31", "32", "33", "34", "41", "42", "43", "44" };
                    for (int i = 0; i < channels.Length; i++)
                    {
                        string item = m_LanguageModel.Channel + channels[i];
                        item = AppendAddress(item, i, isWindowModbusTcp, isDDevice);

                        m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                        {
                            Group = groupID + "-" + m_LanguageModel.GroupModuleInfo,
                            Index = DigitalIndex.RegisterData,
                            Item = item
                        });
                    }
                }
                else if (isGXSeries)
                {
                    // Numbers GX channels from 01 with two-digit padding: i = 0 gives the Channel
                    // text plus "01", and i = 31 gives "32". The M series matches neither branch
                    // and shows only the system and polling status rows.
                    for (int i = 0; i < tagIndex; i++)
                    {
                        string item = m_LanguageModel.Channel + (i + 1).ToString().PadLeft(2, '0');
                        item = AppendAddress(item, i, isWindowModbusTcp, isDDevice);

                        m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                        {
                            Group = groupID + "-" + m_LanguageModel.GroupModuleInfo,
                            Index = DigitalIndex.RegisterData,
                            Item = item
                        });
                    }
                }

                // Unlike the settings layout, groups are not expanded here after binding.
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the label with the tag address in parentheses. For example, a base "Channel05"
        /// and an address A give "Channel05(A)". It returns an empty string when there are no texts
        /// or no base.
        /// </summary>
        private string AppendAddress(string baseText, int tagIndex, bool isModbusTCP, bool isInput)
        {
            if (m_LanguageModel == null || string.IsNullOrEmpty(baseText)) return string.Empty;

            // An address is only appended for the Modbus TCP coupler and when the tag list is long
            // enough; otherwise the plain label is kept.
            if (isModbusTCP && tagIndex < m_TagInfo.Count )
            {

                // Input modules show the input bit address and all others the output bit address.
                string address = isInput ? m_TagInfo[tagIndex].InputBit : m_TagInfo[tagIndex].OutputBit;
                if (!string.IsNullOrEmpty(address))
                {
                    return baseText + "(" + address + ")";
                }
            }

            return baseText;
        }

        /// <summary>
        /// Updates the Value of rows already built by LoadPollingStatusToGridView. When the
        /// settings layout is bound, none of these Index values are found, so nothing changes.
        /// </summary>
        public void LoadPollingStatusInfo(Fentavex.idesigner.Models.PollingInfo_Model pollingInfo_Model)
        {
            if (InvokeRequired)
            {
                // Polling data can arrive off the UI thread, so the call is marshalled back
                // through Invoke before the grid or its rows are touched.
                Invoke(new Action(() => LoadPollingStatusInfo(pollingInfo_Model)));
                return;
            }
            // Batches the value changes so the view refreshes once, in the finally block.
            ModuleProductInfoGridView.BeginDataUpdate();
            try
            {
                // Find returns the first row with this Index, or null if the polling layout has
                // not been built.
                var systemStatus = m_OnlineGridData.Find(m => m.Index == DigitalIndex.SystemStatus);
                if (systemStatus != null)
                {
                    // The system status row is refreshed for every sector and FSM state, unlike
                    // the rows below.
                    systemStatus.Value = SystemStatusConvert(pollingInfo_Model.ProgramSectorStatus, pollingInfo_Model.FSMStatus);
                }

                // Polling status and channel data are only filled when both the program sector and
                // FSM status are 4; in any other state those rows keep their previous values.
                if (pollingInfo_Model.ProgramSectorStatus == 4 && pollingInfo_Model.FSMStatus == 4)
                {
                    var pollingStatus = m_OnlineGridData.Find(m => m.Index == DigitalIndex.PollingStatus);
                    if (pollingStatus != null)
                    {
                        pollingStatus.Value = PollingStatusConvert(pollingInfo_Model.PollingStatus);
                    }

                    // FindAll keeps list order, which is channel order as built.
                    var registerDataItems = m_OnlineGridData.FindAll(m => m.Index == DigitalIndex.RegisterData);
                    // Pairs polling register values to RegisterData rows by position, so row order
                    // must match the order of DigitalRegisterData; extra entries on either side
                    // are ignored.
                    for (int i = 0; i < registerDataItems.Count && i < pollingInfo_Model.DigitalRegisterData.Count; i++)
                    {
                        registerDataItems[i].Value = pollingInfo_Model.DigitalRegisterData[i].ToString();
                    }
                }
            }
            catch (Exception)
            {
                // Any exception ends the update early. The finally block still runs EndDataUpdate,
                // so the view does not stay in update mode.
                return;
            }
            finally
            {
                ModuleProductInfoGridView.EndDataUpdate();
            }
        }

        /// <summary>
        /// Sector status 4 maps FSM 0..5 to one set of texts, and sector status 8 maps FSM 0..4 to
        /// another; any other combination shows ResponseError.
        /// </summary>
        private string SystemStatusConvert(byte ProgramSectorStatus, byte FSMStatus)
        {
            if (ProgramSectorStatus == 4)
            {
                // For example, sector 4 with FSM 1 shows FSMStatus6, while sector 8 with FSM 1
                // shows FSMStatus2. FSM 0 shows FSMStatus1 in both sectors.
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

        private string PollingStatusConvert(byte status)
        {
            string strPollingStatus = string.Empty;
            // Each of the 8 set bits adds one text, and the texts are joined with " & ". For
            // example, 0x05 shows PollingStatus2 & PollingStatus4, and 0 shows PollingStatus1.
            int[] bits = new int[8];
            for (int i = 0; i < 8; i++)
            {
                // bits[i] holds bit i of the status byte. For example, 0x82 sets bits[1] and
                // bits[7], so the result is PollingStatus3 & PollingStatus9.
                bits[i] = (status >> i) & 0x01;
            }

            if (bits[0] == 1)
            {
                strPollingStatus += m_LanguageModel.PollingStatus2 + " & ";
            }
            if (bits[1] == 1)
            {
                strPollingStatus += m_LanguageModel.PollingStatus3 + " & ";
            }
            if (bits[2] == 1)
            {
                strPollingStatus += m_LanguageModel.PollingStatus4 + " & ";
            }
            if (bits[3] == 1)
            {
                strPollingStatus += m_LanguageModel.PollingStatus5 + " & ";
            }
            if (bits[4] == 1)
            {
                strPollingStatus += m_LanguageModel.PollingStatus6 + " & ";
            }
            if (bits[5] == 1)
            {
                strPollingStatus += m_LanguageModel.PollingStatus7 + " & ";
            }
            if (bits[6] == 1)
            {
                strPollingStatus += m_LanguageModel.PollingStatus8 + " & ";
            }
            if (bits[7] == 1)
            {
                strPollingStatus += m_LanguageModel.PollingStatus9 + " & ";
            }
            if (strPollingStatus == string.Empty)
            {
                return m_LanguageModel.PollingStatus1;
            }
            // Removes the trailing " & " left by the last set bit.
            strPollingStatus = strPollingStatus.Remove(strPollingStatus.Length - 3, 3);
            return strPollingStatus;
        }

        /// <summary>
        /// Builds the editable settings layout. Without a model or texts it returns before anything
        /// changes, and m_IsPollingMode keeps its old value.
        /// </summary>
        public void LoadModelDataToGridView()
        {

            if (m_Digital_Model == null || m_LanguageModel == null) return;
            m_IsPollingMode = false;

            // Both flags are reset before every rebuild, because the converters below read
            // IsValueValid_1 while rows are being added.
            IsValueValid_1 = false;
            IsValueValid_2 = false;

            // Closes any open editor before the rows it belongs to are replaced.
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.HideEditor();
            }

            ModuleProductInfoGridView.BeginUpdate();

            try
            {
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();
                int groupID = 1;

                bool isCSeries = IsCSeries();
                bool isMSeries = IsMSeries();
                bool isGXSeries = IsGXSeries();
                // GX module names containing "5" get 32 channel rows, and all others get 16.
                int rowCount = isGXSeries && m_Digital_Model.ModuleName.Contains("5") ? 32 : 16;
                // A name containing "GX-DI" selects the DI filter/stay-time groups. Any other GX
                // name gets the DO stay-mode groups.
                bool IsDSeries = !isCSeries && m_Digital_Model.ModuleName.Contains("GX-DI");

                if (!isCSeries)
                {
                    if (isMSeries)
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                        {
                            Group = groupID + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = DigitalIndex.ModbusID,
                            Item = m_LanguageModel.ModbusID,
                            Value = ToStringOrError<byte>(m_Digital_Model.ModbusID)
                        });

                        // The filter rows appear only for this exact module name. Other M-series
                        // modules show just the Modbus ID in the basic group.
                        if (m_Digital_Model.ModuleName == "GFDI-RM02N")
                        {
                            m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                            {
                                Group = groupID + "-" + m_LanguageModel.GroupBasicSettings,
                                Index = DigitalIndex.FilterEnable,
                                Item = m_LanguageModel.FilterEnable,
                                Value = FilterEnableConvert(m_Digital_Model.FilterEnable)
                            });

                            m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                            {
                                Group = groupID + "-" + m_LanguageModel.GroupBasicSettings,
                                Index = DigitalIndex.FilterTime,
                                Item = m_LanguageModel.FilterTime,
                                Value = ToStringOrError<ushort>(m_Digital_Model.FilterTime)
                            });
                        }

                        // The M series adds one settings group, so module info becomes group 2.
                        groupID++;
                    }
                    else if (isGXSeries) 
                    {                        
                        if (IsDSeries)
                        {
                            m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                            {
                                Group = groupID + "-" + m_LanguageModel.GroupDI_FilterStayTime,
                                Index = DigitalIndex.DI_FilterStayTimeMode,
                                Item = m_LanguageModel.FilterStayTimeMode,
                                Value = FilterStayTimeModeConvert(m_Digital_Model.DI_FilterStayTimeMode)
                            });
                            //FilterStayTime
                            IsValueValid_1 = m_Digital_Model.DI_FilterStayTime?.Take(rowCount).Any(v => v.HasValue) == true;
                            // The flag is computed before this loop from the first rowCount
                            // entries. For example, if only channel 3 of 32 was read, every other
                            // channel converts to PleaseReSet instead of ResponseError.
                            for (int i = 0; i < rowCount; i++)
                            {
                                // A missing or short list gives null for that channel, which then
                                // shows as ResponseError or PleaseReSet instead of throwing.
                                byte? filterStayTimeValue = m_Digital_Model.DI_FilterStayTime?.Count > i ? m_Digital_Model.DI_FilterStayTime[i] : null;
                                // The label carries a millisecond suffix. For example, i = 4 gives
                                // the Channel text plus "05(ms)".
                                string Item = m_LanguageModel.Channel + (i + 1).ToString().PadLeft(2, '0')+"(ms)";

                                m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                                {
                                    Group = groupID + "-" + m_LanguageModel.GroupDI_FilterStayTime,
                                    Index = DigitalIndex.DI_FilterStayTime,
                                    Item = Item,
                                    Value = FilterStayTimeConvert(filterStayTimeValue),
                                    ChannelIndex = i
                                });
                            }
                            groupID++;
                        }
                        else
                        {
                            #region group1 ，通道工作模式原始
                            // This first pass only sets IsValueValid_1 before any DO_StayMode row
                            // is converted, so an invalid early channel shows PleaseReSet when a
                            // later channel holds a valid mode.
                            for (int i = 0; i < rowCount; i++)
                            {
                                if (m_Digital_Model.DO_StayMode?.Count > i)
                                {
                                    byte? Mode = m_Digital_Model.DO_StayMode[i];
                                    if (Mode.HasValue)
                                    {
                                        IsValueValid_1 = true;
                                        break;
                                    }
                                }
                            }

                            for (int i = 0; i < rowCount; i++)
                            {
                                // A missing list or a short list gives null here.
                                // DO_StayModeConvert then shows PleaseReSet or ResponseError,
                                // depending on IsValueValid_1.
                                byte? Mode = m_Digital_Model.DO_StayMode?.Count > i ? m_Digital_Model.DO_StayMode[i] : null;
                                if (Mode.HasValue)
                                {
                                    IsValueValid_1 = true;
                                }
                                // The label has no unit, because the value is a mode text, not a
                                // time.
                                string Item = m_LanguageModel.Channel + (i + 1).ToString().PadLeft(2, '0');
                                m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                                {
                                    Group = groupID + "-" + m_LanguageModel.GroupDO_StayMode,
                                    Index = DigitalIndex.DO_StayMode,
                                    Item = Item,
                                    Value = DO_StayModeConvert(Mode),
                                    ChannelIndex = i
                                });
                            } 
                            #endregion
                           

                            groupID++;
                            // The DO stay-time group is only shown when the feature is listed and
                            // the coupler is fully supported or has passed as a test version.
                            if (m_FeatureSupportResult_Model != null && m_FeatureSupportResult_Model.SupportedFeatures.Contains("DQ_StayTime"))
                                if (m_FeatureSupportResult_Model.Status == FeatureSupportStatus_ENUM.FullySupported || m_FeatureSupportResult_Model.Status == FeatureSupportStatus_ENUM.CouplerTestVersion_Pass)
                                {
                                    // DO stay times are shown as raw numbers without scaling, so
                                    // 500 shows as "500". IsValueValid_2 only affects editability,
                                    // because no converter reads it.
                                    for (int i = 0; i < rowCount; i++)
                                    {
                                        ushort? DO_StayTime = m_Digital_Model.DO_StayTime?.Count > i ? m_Digital_Model.DO_StayTime[i] : null;
                                        if (DO_StayTime.HasValue)
                                        {
                                            IsValueValid_2 = true;
                                        }
                                        string Item = m_LanguageModel.Channel + (i + 1).ToString().PadLeft(2, '0') + "(ms)";
                                        m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                                        {
                                            Group = groupID + "-" + m_LanguageModel.GroupDO_StayTime,
                                            Index = DigitalIndex.DO_StayTime,
                                            Item = Item,
                                            Value = ToStringOrError(DO_StayTime),
                                            ChannelIndex = i
                                        });
                                    }
                                    groupID++;
                                }
                        }
                    }
                }

                // Module info is always the last group, and its number depends on the groups
                // before it. For example, a GX DO module with stay time uses 1 for the mode, 2 for
                // the stay time and 3 for module info, while the C series stays at 1.
                m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                {
                    Group = groupID + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = DigitalIndex.FirmwareVersion,
                    Item = m_LanguageModel.FirmwareVersion,
                    Value = ProductionInfoConvert(m_Digital_Model.FirmwareVersion)
                });
                if (!isMSeries)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                    {
                        Group = groupID + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = DigitalIndex.HardwareVersion,
                        Item = m_LanguageModel.HardwareVersion,
                        Value = ProductionInfoConvert(m_Digital_Model.HardwareVersion)
                    });
                }
                // The serial number is left out in import mode. The hardware version is left out
                // for the M series.
                if (!ModuleImportMode)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<DigitalIndex>
                    {
                        Group = groupID + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = DigitalIndex.SerialNumber,
                        Item = m_LanguageModel.SerialNumber,
                        Value = ProductionInfoConvert(m_Digital_Model.SerialNumber)
                    });
                }
                // Setting the source to null first makes the grid bind again even though the same
                // list instance is reused.
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;

                // Every group is opened after the rebind, so all settings rows are visible.
                ModuleProductInfoGridView.ExpandAllGroups();
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        /// <summary>
        /// A null value is shown as ResponseError instead of an empty cell.
        /// </summary>
        private string ToStringOrError<T>(T? value) where T : struct
        {
            // For example, a null ushort shows ResponseError and 500 shows "500".
            return value?.ToString() ?? m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// Any value other than Off or On, including the 255 that FilterEnableReverse stores for
        /// unknown text, shows ResponseError.
        /// </summary>
        private string FilterEnableConvert(FeatureState value)
        {
            switch (value)
            {
                case FeatureState.Off:
                    return m_LanguageModel.OFF;
                case FeatureState.On:
                    return m_LanguageModel.ON;
                default:
                    return m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// A null mode or any value above 1 shows ResponseError. Unlike the channel converters,
        /// there is no PleaseReSet fallback here.
        /// </summary>
        private string FilterStayTimeModeConvert(byte? value)
        {
            switch (value)
            {
                case (byte)0:
                    return m_LanguageModel.Selection_FilterStayTimeMode1;
                case (byte)1:
                    return m_LanguageModel.Selection_FilterStayTimeMode2;
            }
            return m_LanguageModel.ResponseError;
        }

        private string FilterStayTimeConvert(byte? value)
        {
            // The same raw byte 0..20 shows in 1 ms steps in mode 0 and in 10 ms steps in any
            // other mode. For example, byte 5 shows as "5" in mode 0 and as "50" otherwise.
            if ((int?)m_Digital_Model.DI_FilterStayTimeMode == 0)
            {
                switch (value)
                {
                    case (byte)0:
                        return m_LanguageModel.OFF;
                    case (byte)1:
                        return "1";
                    case (byte)2:
                        return "2";
                    case (byte)3:
                        return "3";
                    case (byte)4:
                        return "4";
                    case (byte)5:
                        return "5";
                    case (byte)6:
                        return "6";
                    case (byte)7:
                        return "7";
                    case (byte)8:
                        return "8";
                    case (byte)9:
                        return "9";
                    case (byte)10:
                        return "10";
                    case (byte)11:
                        return "11";
                    case (byte)12:
                        return "12";
                    case (byte)13:
                        return "13";
                    case (byte)14:
                        return "14";
                    case (byte)15:
                        return "15";
                    case (byte)16:
                        return "16";
                    case (byte)17:
                        return "17";
                    case (byte)18:
                        return "18";
                    case (byte)19:
                        return "19";
                    case (byte)20:
                        return "20";
                }
                // Reached for null or any byte above 20.
                if (IsValueValid_1)
                {
                    return m_LanguageModel.PleaseReSet;
                }
                return m_LanguageModel.ResponseError;
            }
            else
            {
                switch (value)
                {
                    case (byte)0:
                        return m_LanguageModel.OFF;
                    case (byte)1:
                        return "10";
                    case (byte)2:
                        return "20";
                    case (byte)3:
                        return "30";
                    case (byte)4:
                        return "40";
                    case (byte)5:
                        return "50";
                    case (byte)6:
                        return "60";
                    case (byte)7:
                        return "70";
                    case (byte)8:
                        return "80";
                    case (byte)9:
                        return "90";
                    case (byte)10:
                        return "100";
                    case (byte)11:
                        return "110";
                    case (byte)12:
                        return "120";
                    case (byte)13:
                        return "130";
                    case (byte)14:
                        return "140";
                    case (byte)15:
                        return "150";
                    case (byte)16:
                        return "160";
                    case (byte)17:
                        return "170";
                    case (byte)18:
                        return "180";
                    case (byte)19:
                        return "190";
                    case (byte)20:
                        return "200";
                }
                if (IsValueValid_1)
                {
                    return m_LanguageModel.PleaseReSet;
                }
                return m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// Raw values 0..2 map to the three combo entries. Null or any other value falls back to
        /// PleaseReSet or ResponseError.
        /// </summary>
        private string DO_StayModeConvert(byte? value)
        {
            switch (value)
            {
                case (byte)0:
                    return m_LanguageModel.Selection_DOStayMode1;
                case (byte)1:
                    return m_LanguageModel.Selection_DOStayMode2;
                case (byte)2:
                    return m_LanguageModel.Selection_DOStayMode3;
            }
            if (IsValueValid_1)
            {
                return m_LanguageModel.PleaseReSet;
            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// Only null is replaced with ResponseError. Any other string, including an empty one, is
        /// shown as it is.
        /// </summary>
        private string ProductionInfoConvert(string value)
        {
            return value ?? m_LanguageModel.ResponseError;
        }

        #endregion
        #endregion

        //==========[Property]==========
        #region Property

        DevExpress.XtraGrid.Views.Grid.GridView IModuleCompareControl.ModuleProductInfoGridView => ModuleProductInfoGridView;

        #endregion

        //==========[Function]==========
        #region Function

        //----------[Change_Event],[ValueChanged_Event]----------
        #region Change_Event & ValueChanged_Event        
        private void InitRepositoryItems()
        {
            // With the text editor disabled, the user can only pick listed entries, so edited text
            // always matches a string the reverse converters know.
            repoFilterEnableCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoFilterEnableCombo.AllowNullInput = DefaultBoolean.False;

            repoDIFilterStayTimeModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoDIFilterStayTimeModeCombo.AllowNullInput = DefaultBoolean.False;
            // Changing the mode fires this handler, which stores the mode and rebuilds the grid.
            repoDIFilterStayTimeModeCombo.EditValueChanged += DIFilterStayTimeModeOnEditValueChanged;


            repoDIFilterTimeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoDIFilterTimeCombo.AllowNullInput = DefaultBoolean.False;

            repoDIStayTimeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoDIStayTimeCombo.AllowNullInput = DefaultBoolean.False;


            repoDOStayModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoDOStayModeCombo.AllowNullInput = DefaultBoolean.False;


            repoCommonSpin.AllowNullInput = DefaultBoolean.False;
            // The "f0" mask and whole-number setting keep the spin value integral, so the text
            // parses with byte or ushort TryParse in CellValueChanged.
            repoCommonSpin.EditMask = "f0";
            repoCommonSpin.IsFloatValue = false;

            // Fills the lists once at load. IniLanguage refills them on every language change.
            UpdateRepositoryItemsText();
        }
        /// <summary>
        /// Chooses the editor from the row's Index cell. Rows with no case here keep the column's
        /// default editor, and ShowingEditor cancels editing on those rows.
        /// </summary>
        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // The Index cell holds the row's enum value, so this cast depends on every row having
            // Index set.
            DigitalIndex Index = (DigitalIndex)(sender as GridView).GetRowCellValue(e.RowHandle, "Index");
            switch (Index)
            {
                case DigitalIndex.ModbusID:
                    // The spin editor is shared, so its range has to be set each time it is handed
                    // out. The Modbus ID is limited to 1..247, and the filter and stay times to
                    // 0..65535.
                    repoCommonSpin.MinValue = 1M;
                    repoCommonSpin.MaxValue = 247M;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case DigitalIndex.FilterEnable:
                    e.RepositoryItem = repoFilterEnableCombo;
                    break;
                case DigitalIndex.FilterTime:
                    repoCommonSpin.MinValue = 0M;
                    repoCommonSpin.MaxValue = 65535M;
                    e.RepositoryItem = repoCommonSpin;
                    break;

                case DigitalIndex.DI_FilterStayTimeMode:
                    e.RepositoryItem = repoDIFilterStayTimeModeCombo;
                    break;
                case DigitalIndex.DI_FilterStayTime:
                    // The editor list must follow the current mode, because the same stored byte
                    // is read in 1 ms steps in mode 0 and in 10 ms steps otherwise.
                    if ((int?)m_Digital_Model.DI_FilterStayTimeMode == 0)
                    {
                        e.RepositoryItem = repoDIFilterTimeCombo;
                    }
                    else
                    {
                        e.RepositoryItem = repoDIStayTimeCombo;
                    }
                    break;
                case DigitalIndex.DO_StayMode:               
                    e.RepositoryItem = repoDOStayModeCombo;
                    break;
                case DigitalIndex.DO_StayTime:
                    repoCommonSpin.MinValue = 0M;
                    repoCommonSpin.MaxValue = 65535M;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                // The text editor is assigned here, but ShowingEditor cancels editing on these
                // rows.
                case DigitalIndex.FirmwareVersion:
                case DigitalIndex.HardwareVersion:
                case DigitalIndex.SerialNumber:
                    e.RepositoryItem = repoCommonText;
                    break;
                case DigitalIndex.SystemStatus:
                case DigitalIndex.PollingStatus:
                case DigitalIndex.RegisterData:
                default:
                    break;

            }
        }

        /// <summary>
        /// The mode is set from the selected text. Text that matches neither mode leaves the model
        /// unchanged but still triggers the rebuild.
        /// </summary>
        private void DIFilterStayTimeModeOnEditValueChanged(object sender, EventArgs e)
        {
            string value = (string)(sender as ComboBoxEdit).SelectedItem;
            var gridView = ModuleProductInfoGridView;
            // Focus and scroll position are saved before the rebuild replaces every row.
            int currentRowHandle = gridView.FocusedRowHandle;
            var currentColumn = gridView.FocusedColumn;
            int topRowIndex = gridView.TopRowIndex; // 记录顶部行索引

            if (value == m_LanguageModel.Selection_FilterStayTimeMode1)
            {
                m_Digital_Model.DI_FilterStayTimeMode = 0;
            }
            else if (value == m_LanguageModel.Selection_FilterStayTimeMode2)
            {
                m_Digital_Model.DI_FilterStayTimeMode = 1;
            }

            // Changing the mode rebuilds the whole grid, because the meaning of each stay-time
            // byte and the editor chosen for it depend on the mode.
            LoadModelDataToGridView();

            // The rebuild resets focus and scroll, so the row, column and top row are put back
            // afterwards, but only if they still fit within the new row count.
            if (currentRowHandle >= 0 && currentRowHandle < gridView.RowCount)
            {
                // 恢复焦点框
                gridView.FocusedRowHandle = currentRowHandle;
                if (currentColumn != null)
                {
                    gridView.FocusedColumn = currentColumn;
                }
                // 恢复折叠栏位置
                if (topRowIndex >= 0 && topRowIndex < gridView.RowCount)
                {
                    gridView.TopRowIndex = topRowIndex;
                }
            }
        }

        /// <summary>
        /// Converts the edited cell text back into the model value for the row's Index. Rows
        /// without a case are ignored.
        /// </summary>
        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            try
            {
                // Rows are looked up by handle in m_OnlineGridData, which assumes the handle
                // equals the list index. Grouping keeps the list order here only because the sort
                // key is the group prefix.
                if (e.RowHandle < 0 || e.RowHandle >= m_OnlineGridData.Count)
                {
                    return;
                }

                // A null cell becomes an empty string, which the parsers and reverse converters
                // turn into null or an unknown value.
                string newValue = view.GetRowCellValue(e.RowHandle, "Value")?.ToString() ?? "";
                if (newValue == null) return;

                // The row object comes from the list by row handle. Its ChannelIndex selects the
                // list slot to write for per-channel rows.
                ModuleGridView_Model<DigitalIndex> item = m_OnlineGridData[e.RowHandle];
                int channelIndex = item.ChannelIndex;

                switch (item.Index)
                {
                    case DigitalIndex.ModbusID:
                        // Unparsable text stores null. For example, "300" overflows a byte, so
                        // TryParse fails and ModbusID becomes null.
                        m_Digital_Model.ModbusID = ToNullable<byte>(newValue);
                        break;
                    case DigitalIndex.FilterEnable:
                        m_Digital_Model.FilterEnable = FilterEnableReverse(newValue);
                        break;
                    case DigitalIndex.FilterTime:
                        m_Digital_Model.FilterTime = ToNullable<ushort>(newValue);
                        break;
                    case DigitalIndex.DI_FilterStayTime:
                        // Writes by index into the model's lists. If a list is null or shorter
                        // than the channel, the exception is swallowed by the empty catch below,
                        // and the edit is neither stored nor marked as changed.
                        m_Digital_Model.DI_FilterStayTime[channelIndex] = DI_FilterStayTimeReverse(newValue);
                        break;
                    case DigitalIndex.DO_StayMode:
                        // Text that is not one of the three mode entries stores null in that
                        // channel.
                        m_Digital_Model.DO_StayMode[channelIndex] = DO_StayModeReverse(newValue);
                        break;
                    case DigitalIndex.DO_StayTime:
                        // The stay time is stored as the plain parsed number, with no step
                        // scaling.
                        m_Digital_Model.DO_StayTime[channelIndex] = ToNullable<ushort>(newValue);
                        break;
                }

                // The unsaved-change flag is only raised in the project-setting features, not in
                // the online-setting ones.
                if (FmMain.CurrentFeature == Feature_ENUM.MSeriesProjectSetting ||
                    FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting ||
                    FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting)
                {
                    FmMain.IsChangeValue = true;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Calls the static TryParse(string, out T) through reflection. Invoke writes the out value
        /// back into parameters[1], and any type without this method, or a failed parse, gives
        /// null.
        /// </summary>
        private T? ToNullable<T>(string s) where T : struct
        {
            T result = default(T);
            // Looks up TryParse(string, out T), for example Byte.TryParse for T = byte.
            MethodInfo parseMethod = typeof(T).GetMethod(
                "TryParse",
                new Type[] { typeof(string), typeof(T).MakeByRefType() });
            if (parseMethod != null)
            {
                // The second slot holds the boxed default, so Invoke has a place to write the out
                // value. Parsing "12" as byte returns true and slot 1 holds 12.
                object[] parameters = new object[] { s, result };
                if ((bool)parseMethod.Invoke(null, parameters))
                {
                    return (T)parameters[1];
                }
            }
            return null;
        }

        private FeatureState FilterEnableReverse(string value)
        {
            if (value == m_LanguageModel.OFF)
            {
                return FeatureState.Off;
            }
            else if (value == m_LanguageModel.ON)
            {
                return FeatureState.On;
            }
            // Text that is neither ON nor OFF is stored as 255, which FilterEnableConvert shows as
            // ResponseError.
            return (FeatureState)255;
        }

        /// <summary>
        /// This is the inverse of FilterStayTimeConvert and must stay in step with it. For example,
        /// "50" stores 5 in mode 1 and null in mode 0; text that matches nothing also gives null.
        /// </summary>
        private byte? DI_FilterStayTimeReverse(string value)
        {
            // The mode is read when the edit is converted, so the table chosen here matches the
            // editor list that was shown for the current mode.
            if ((int?)m_Digital_Model.DI_FilterStayTimeMode == 0)
            {
                if (value == m_LanguageModel.OFF) return 0;
                if (value == "1") return 1;
                if (value == "2") return 2;
                if (value == "3") return 3;
                if (value == "4") return 4;
                if (value == "5") return 5;
                if (value == "6") return 6;
                if (value == "7") return 7;
                if (value == "8") return 8;
                if (value == "9") return 9;
                if (value == "10") return 10;
                if (value == "11") return 11;
                if (value == "12") return 12;
                if (value == "13") return 13;
                if (value == "14") return 14;
                if (value == "15") return 15;
                if (value == "16") return 16;
                if (value == "17") return 17;
                if (value == "18") return 18;
                if (value == "19") return 19;
                if (value == "20") return 20;
            }
            else
            {
                if (value == m_LanguageModel.OFF) return 0;
                if (value == "10") return 1;
                if (value == "20") return 2;
                if (value == "30") return 3;
                if (value == "40") return 4;
                if (value == "50") return 5;
                if (value == "60") return 6;
                if (value == "70") return 7;
                if (value == "80") return 8;
                if (value == "90") return 9;
                if (value == "100") return 10;
                if (value == "110") return 11;
                if (value == "120") return 12;
                if (value == "130") return 13;
                if (value == "140") return 14;
                if (value == "150") return 15;
                if (value == "160") return 16;
                if (value == "170") return 17;
                if (value == "180") return 18;
                if (value == "190") return 19;
                if (value == "200") return 20;
            }
            return null;
        }

        /// <summary>
        /// Compares against the current language texts. IniLanguage rebuilds both the combo items
        /// and the grid text, so an edit is always compared in the same language.
        /// </summary>
        private byte? DO_StayModeReverse(string value)
        {
            if (value == m_LanguageModel.Selection_DOStayMode1) return 0;
            if (value == m_LanguageModel.Selection_DOStayMode2) return 1;
            if (value == m_LanguageModel.Selection_DOStayMode3) return 2;
            return null;
        }

        private void ModuleProductInfoGridView_ShowingEditor(object sender, CancelEventArgs e)
        {            
            // No cell can be edited in import mode or before both the model and the language texts
            // are set.
            if (ModuleImportMode || m_LanguageModel == null || m_Digital_Model == null)
            {
                // With e.Cancel set, the editor is not opened for any row.
                e.Cancel = true;
                return;
            }

            GridView view = sender as GridView;
            // The check applies to the focused row, which is the cell about to open.
            var currentValueObj = view.GetRowCellValue(view.FocusedRowHandle, "Value");
            // A row with no value cannot be edited.
            if (currentValueObj == null)
            {
                e.Cancel = true;
                return;
            }

            string Value = currentValueObj.ToString();
            string ResponseError = m_LanguageModel.ResponseError;

            var Index = (DigitalIndex)view.GetRowCellValue(view.FocusedRowHandle, "Index");

            switch (Index)
            {
                case DigitalIndex.FirmwareVersion:
                case DigitalIndex.HardwareVersion:
                case DigitalIndex.SerialNumber:
                    e.Cancel = true;
                    break;
                case DigitalIndex.ModbusID:
                    // The Modbus ID is blocked when the module is reported not alive or of the
                    // wrong type, even if it shows a valid value.
                    e.Cancel = (m_Digital_Model.isModuleAlive == false) || (m_Digital_Model.IsModuleTypeCorrect == false);
                    break;
                case DigitalIndex.FilterEnable:
                case DigitalIndex.FilterTime:
                    e.Cancel = (m_Digital_Model.isModuleAlive == false) || (m_Digital_Model.IsModuleTypeCorrect == false) || (Value == ResponseError);
                    break;
                case DigitalIndex.DI_FilterStayTimeMode:
                    // The mode row ignores the alive and type flags and is blocked only while it
                    // shows ResponseError.
                    e.Cancel = Value == ResponseError;
                    break;
                case DigitalIndex.DI_FilterStayTime:
                    // A row showing ResponseError can still be edited when IsValueValid_1 is set,
                    // so that one channel that failed to read can be set again.
                    e.Cancel = (Value == ResponseError && !IsValueValid_1);
                    break;
                case DigitalIndex.DO_StayMode:
                    e.Cancel = (Value == ResponseError && !IsValueValid_1);
                    break;
                case DigitalIndex.DO_StayTime:
                    // The stay-time rows use IsValueValid_2, which is only set while the
                    // DO_StayTime rows are being built.
                    e.Cancel = (Value == ResponseError && !IsValueValid_2);
                    break;                
                case DigitalIndex.SystemStatus:
                case DigitalIndex.PollingStatus:
                case DigitalIndex.RegisterData:
                    // Polling rows are display-only.
                    e.Cancel = true;
                    break;
                default:
                    break;
            }
        }       

        /// <summary>
        /// Runs for every cell while painting. It returns early when there are no texts or the cell
        /// has no value.
        /// </summary>
        private void ModuleProductInfoGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (m_LanguageModel == null) return;
            var valueObj = (sender as GridView).GetRowCellValue(e.RowHandle, "Value");
            if (valueObj == null) return;
            string Value = valueObj.ToString();
            // Dims values that failed to read or need to be set again, but only in the Value
            // column.
            if (Value == m_LanguageModel.ResponseError || Value == m_LanguageModel.PleaseReSet)
            {
                if (e.Column.FieldName == "Value")
                {
                    // Only the text color changes, and the other cell appearance is kept.
                    e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                }
            }
        }       

        #endregion

        //-----[Feature_Automatic_check_Function]-----
        #region Feature_Automatic_check_Function
        bool IsCSeries() => FmMain.CurrentFeature == Feature_ENUM.CSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting;

        /// <summary>
        /// Each check covers the online and project variants of one series. The three checks test
        /// different feature values, so at most one of them is true at a time.
        /// </summary>
        bool IsMSeries() => FmMain.CurrentFeature == Feature_ENUM.MSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.MSeriesProjectSetting;

        bool IsGXSeries() => FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting || FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting;
        #endregion


        #endregion
    }
}
