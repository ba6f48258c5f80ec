/*
 * Shows a high-speed counter module's settings as editable rows in one grouped grid, and in
 * monitor mode shows the module's live status and register values in the same grid. Callers hand
 * in the module model, feature result and tag addresses, then a language; IniLanguage translates
 * the combo lists and rebuilds the rows in whichever mode is active. LoadModelDataToGridView and
 * LoadPollingStatusToGridView both refill the shared m_OnlineGridData list, and later steps find
 * rows by their position in it. Edits travel from grid cells through reverse text lookups back
 * into m_HC_Model. LoadPollingStatusInfo overwrites monitor values in place, in exactly the order
 * the rows were added.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Module;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid;
using i_Designer.Service.TagInfoService.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    /// <summary>
    /// Implements IModuleCompareControl by exposing its grid view. Everything shown is read from,
    /// and written to, the single HC_Model held in m_HC_Model. Rows are told apart only by their
    /// HCIndex value, so editor choice, edit blocking and write-back all switch on that same enum.
    /// </summary>
    internal class HC_Plus : XtraUserControl, IModuleCompareControl
    {
        /// <summary>
        /// Backing list for the grid in both modes. Each builder clears and refills it, and its
        /// order is a contract: LoadPollingStatusInfo writes values by counting positions, and
        /// CellValueChanged uses the row handle as its index. Rows must therefore be added in the
        /// order those readers expect.
        /// </summary>
        private List<ModuleGridView_Model<HCIndex>> m_OnlineGridData = new List<ModuleGridView_Model<HCIndex>>();

        /// <summary>
        /// Set to true by LoadPollingStatusToGridView and to false by LoadModelDataToGridView.
        /// IniLanguage reads it to rebuild the grid in the same mode, and to skip committing an
        /// open edit while monitoring.
        /// </summary>
        private bool m_IsPollingMode = false;
        /// <summary>
        /// Edited in place: CellValueChanged and the DI/DO index handlers write straight into this
        /// object. Whoever holds the same instance sees every change without a separate save step.
        /// </summary>
        public HC_Model m_HC_Model;
        private FeatureSupportResult_Model m_FeatureSupportResult_Model = null;
        /// <summary>
        /// Set only through IniModuleImportMode, and it must be set before the control loads. The
        /// Load handler reads it once to decide whether per-row editors and error colouring are
        /// wired at all. It also hides the serial number row and limits editing to the DI and DO
        /// index rows.
        /// </summary>
        private bool ModuleImportMode = false;
        private HCInfo_Model m_LanguageModel = null;
        /// <summary>
        /// Tag addresses looked up by the running register-row count in monitor mode: entry n
        /// serves the nth register row. Input rows use InputWord and output rows use OutputWord. If
        /// the list is shorter than the row count, the later rows get no address.
        /// </summary>
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl ModuleProductInfoGrid;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colSpecificationsType;
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        private DevExpress.XtraGrid.Columns.GridColumn colItemIndex;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        public DevExpress.XtraGrid.Views.Grid.GridView ModuleProductInfoGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colchIndex;

        // Initialize the repository items
        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        /// <summary>
        /// Each combo's item texts must match, character for character, the strings returned by the
        /// matching Convert method and compared by the matching Reverse method. The grid stores
        /// every value as display text and translates it back on edit.
        /// </summary>
        private RepositoryItemComboBox repoSlaveDataModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoInputSignTypeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoCountModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoEncoderMulCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoEncoderFilterTimeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoMeasurementTypeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoSpeedMeasurementUpdateIntervalCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoLinearSpeedUnitCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoMeasureFloatingPointPrecisionCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoDICaptureModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoDIIndexCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoDIFunctionCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoDOIndexCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoControlModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoDOIntSrcCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoDOIntStatusCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoCompareConditionCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoOutputStateCombo = new RepositoryItemComboBox();
        /// <summary>
        /// One spin editor shared by the DefaultCount, EncoderResolution, LinearSpeedRadius,
        /// CompareValue and HoldingTime rows. Its range is rewritten each time one of those rows
        /// asks for an editor, so one row's limits are never carried over to another.
        /// </summary>
        private RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();
        private RepositoryItemSpinEdit repoSinglePulseDistanceSpin = new RepositoryItemSpinEdit();
        #region Initialize

        public HC_Plus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wires the grid events when the control first loads. CellValueChanged and ShowingEditor
        /// are always attached. Per-row editor selection and error-cell colouring are attached only
        /// outside import mode, so in import mode cells use the grid's default editor and
        /// unreadable values are not grayed. The repository items are configured last.
        /// </summary>
        private void GXSeries_HC_Plus_Load(object sender, EventArgs e)
        {
            if (!ModuleImportMode)
            {
                // Without this handler every Value cell would open the grid's default text editor
                // instead of the combo or spin chosen for its row.
                ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            }
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;
            if (!ModuleImportMode)
            {
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;
            }
            InitRepositoryItems();
        }

        /// <summary>
        /// Stores the model only when the argument is an HC_Model; any other object, or null,
        /// leaves the previous model in place. The grid is not refreshed here, so a later
        /// IniLanguage or builder call is needed before the new model appears.
        /// </summary>
        public void InitializeInfo(object model)
        {
            HC_Model tempHC_Model = model as HC_Model;
            if (tempHC_Model != null)
            {
                m_HC_Model = tempHC_Model;
            }
        }

        public void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }

        /// <summary>
        /// Keeps the caller's list by reference. It has to be supplied before
        /// LoadPollingStatusToGridView, because addresses are written into the row captions when
        /// the rows are built and are not looked up again.
        /// </summary>
        public void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model)
        {
            m_TagInfo = tagInfo_Model;
        }

        /// <summary>
        /// A one-way switch: nothing here clears the flag. Call it before the control loads so the
        /// Load handler sees it.
        /// </summary>
        public void IniModuleImportMode()
        {
            ModuleImportMode = true;
        }

        /// <summary>
        /// Switches the display language and rebuilds the grid in the current mode. Order matters:
        /// any pending cell edit is committed first, while m_LanguageModel still holds the old
        /// texts. The Reverse lookups in CellValueChanged compare the edited text with the current
        /// language strings, so committing after the swap would leave most choices unmatched and
        /// written as null.
        /// </summary>
        public void IniLanguage(Language_ENUM language_ENUM)
        {
            if (!m_IsPollingMode)
            {
                if (ModuleProductInfoGridView.ActiveEditor != null)
                {
                    ModuleProductInfoGridView.PostEditor();
                    ModuleProductInfoGridView.UpdateCurrentRow();
                }
            }

            // A new HC_Info is asked for the translated texts each time. If the result is not an
            // HCInfo_Model, m_LanguageModel becomes null, and the combo refresh and both builders
            // then return early.
            m_LanguageModel = new HC_Info().DoLanguage(language_ENUM) as HCInfo_Model;
            UpdateRepositoryItemsText();
            // Without a model there is nothing to list, so the grid is left as it was; otherwise
            // the mode flag picks which builder runs.
            if (m_HC_Model != null)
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
        /// Rebuilds the fixed combo lists in the current language. Each list follows the code order
        /// of its Convert method, so item n is the text for code n. For example, the slave data
        /// mode list is DCBA, ABCD, CDAB, BADC for codes 0 to 3. Lists whose contents depend on the
        /// module are filled when a row asks for its editor instead.
        /// </summary>
        private void UpdateRepositoryItemsText()
        {
            if (m_LanguageModel == null)
            {
                return;
            }

            repoSlaveDataModeCombo.Items.Clear();
            repoSlaveDataModeCombo.Items.Add(m_LanguageModel.DCBA);
            repoSlaveDataModeCombo.Items.Add(m_LanguageModel.ABCD);
            repoSlaveDataModeCombo.Items.Add(m_LanguageModel.CDAB);
            repoSlaveDataModeCombo.Items.Add(m_LanguageModel.BADC);

            repoInputSignTypeCombo.Items.Clear();
            // These four texts are the same in every language and must stay identical to those in
            // InputSignTypeConvert and InputSignTypeReverse.
            repoInputSignTypeCombo.Items.Add("CH1 source & CH2 source");
            repoInputSignTypeCombo.Items.Add("CH1 sink & CH2 source");
            repoInputSignTypeCombo.Items.Add("CH1 source & CH2 sink");
            repoInputSignTypeCombo.Items.Add("CH1 sink & CH2 sink");

            repoCountModeCombo.Items.Clear();
            repoCountModeCombo.Items.Add(m_LanguageModel.Selection_CountMode1);
            repoCountModeCombo.Items.Add(m_LanguageModel.Selection_CountMode2);
            repoCountModeCombo.Items.Add(m_LanguageModel.Selection_CountMode3);
            repoCountModeCombo.Items.Add(m_LanguageModel.Selection_CountMode4);

            repoEncoderMulCombo.Items.Clear();
            repoEncoderMulCombo.Items.Add("1x");
            repoEncoderMulCombo.Items.Add("2x");
            repoEncoderMulCombo.Items.Add("4x");

            repoEncoderFilterTimeCombo.Items.Clear();
            // Code 0 is shown as the translated no-filter text and codes 1 to 15 as their own
            // digits. This lets FilterLevelReverse turn any other entry straight back into a byte
            // with Byte.Parse.
            repoEncoderFilterTimeCombo.Items.Add(m_LanguageModel.Selection_NoFilter);
            repoEncoderFilterTimeCombo.Items.Add("1");
            repoEncoderFilterTimeCombo.Items.Add("2");
            repoEncoderFilterTimeCombo.Items.Add("3");
            repoEncoderFilterTimeCombo.Items.Add("4");
            repoEncoderFilterTimeCombo.Items.Add("5");
            repoEncoderFilterTimeCombo.Items.Add("6");
            repoEncoderFilterTimeCombo.Items.Add("7");
            repoEncoderFilterTimeCombo.Items.Add("8");
            repoEncoderFilterTimeCombo.Items.Add("9");
            repoEncoderFilterTimeCombo.Items.Add("10");
            repoEncoderFilterTimeCombo.Items.Add("11");
            repoEncoderFilterTimeCombo.Items.Add("12");
            repoEncoderFilterTimeCombo.Items.Add("13");
            repoEncoderFilterTimeCombo.Items.Add("14");
            repoEncoderFilterTimeCombo.Items.Add("15");

            repoSpeedMeasurementUpdateIntervalCombo.Items.Clear();
            repoSpeedMeasurementUpdateIntervalCombo.Items.Add("3ms");
            repoSpeedMeasurementUpdateIntervalCombo.Items.Add("10ms");
            repoSpeedMeasurementUpdateIntervalCombo.Items.Add("20ms");
            repoSpeedMeasurementUpdateIntervalCombo.Items.Add("50ms");
            repoSpeedMeasurementUpdateIntervalCombo.Items.Add("100ms");
            repoSpeedMeasurementUpdateIntervalCombo.Items.Add("200ms");
            repoSpeedMeasurementUpdateIntervalCombo.Items.Add("500ms");
            repoSpeedMeasurementUpdateIntervalCombo.Items.Add("1000ms");
            repoSpeedMeasurementUpdateIntervalCombo.Items.Add("2000ms");

            repoLinearSpeedUnitCombo.Items.Clear();
            repoLinearSpeedUnitCombo.Items.Add("mm/ms");
            repoLinearSpeedUnitCombo.Items.Add("mm/s");
            repoLinearSpeedUnitCombo.Items.Add("m/min");

            repoMeasureFloatingPointPrecisionCombo.Items.Clear();
            // Each precision entry is the digit count followed by the translated Digits word, so
            // code 2 shows as "2" plus that word. Code 0 has no entry, and
            // FloatingPointPrecisionConvert reports it as an error.
            repoMeasureFloatingPointPrecisionCombo.Items.Add("1" + m_LanguageModel.Digits);
            repoMeasureFloatingPointPrecisionCombo.Items.Add("2" + m_LanguageModel.Digits);
            repoMeasureFloatingPointPrecisionCombo.Items.Add("3" + m_LanguageModel.Digits);
            repoMeasureFloatingPointPrecisionCombo.Items.Add("4" + m_LanguageModel.Digits);

            repoDICaptureModeCombo.Items.Clear();
            repoDICaptureModeCombo.Items.Add(m_LanguageModel.Selection_DICaptureMode1);
            repoDICaptureModeCombo.Items.Add(m_LanguageModel.Selection_DICaptureMode2);
            repoDICaptureModeCombo.Items.Add(m_LanguageModel.Selection_DICaptureMode3);

            //repoDIIndexCombo 發行時自動生成不需初始化數值

            repoDOIndexCombo.Items.Clear();
            repoDOIndexCombo.Items.Add("DO0");
            repoDOIndexCombo.Items.Add("DO1");
            repoDOIndexCombo.Items.Add("DO2");
            repoDOIndexCombo.Items.Add("DO3");

            repoControlModeCombo.Items.Clear();
            repoControlModeCombo.Items.Add(m_LanguageModel.Selection_DOMode1);
            repoControlModeCombo.Items.Add(m_LanguageModel.Selection_DOMode2);
            repoControlModeCombo.Items.Add(m_LanguageModel.Selection_DOMode3);
            repoControlModeCombo.Items.Add(m_LanguageModel.Selection_DOMode4);

            //repoDOIntSrcCombo 發行時才依照機種自動新增項目

            repoDOIntStatusCombo.Items.Clear();
            repoDOIntStatusCombo.Items.Add(m_LanguageModel.OFF);
            repoDOIntStatusCombo.Items.Add(m_LanguageModel.ON);

            repoCompareConditionCombo.Items.Clear();
            repoCompareConditionCombo.Items.Add(m_LanguageModel.Selection_CompareCondition1);
            repoCompareConditionCombo.Items.Add(m_LanguageModel.Selection_CompareCondition2);
            repoCompareConditionCombo.Items.Add(m_LanguageModel.Selection_CompareCondition3);
            repoCompareConditionCombo.Items.Add(m_LanguageModel.Selection_CompareCondition4);

            repoOutputStateCombo.Items.Clear();
            repoOutputStateCombo.Items.Add(m_LanguageModel.OFF);
            repoOutputStateCombo.Items.Add(m_LanguageModel.ON);
        }
        #endregion
        #region Monitor View

        /// <summary>
        /// Builds the monitor layout: one row per status item or register, with values left empty
        /// until LoadPollingStatusInfo fills them. Groups are numbered as they are added, so the
        /// sorted group captions follow the order shown. The row sequence built here, including the
        /// rows skipped when isModbusTCP is true, must match the sequence LoadPollingStatusInfo
        /// writes, row for row.
        /// </summary>
        public void LoadPollingStatusToGridView()
        {
            // Set before anything else, so that IniLanguage rebuilds in monitor mode even if this
            // method returns early below.
            m_IsPollingMode = true;
            // BeginUpdate, together with the EndUpdate in finally, stops the grid repainting
            // during the rebuild. The finally also keeps the view usable after the early return.
            ModuleProductInfoGridView.BeginUpdate();

            try
            {
                // Grouping by the Group column is applied again on every rebuild, so each row
                // lands under its numbered group caption.
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();

                // Without translated texts no captions can be built, so the grid keeps an empty
                // list.
                if (m_LanguageModel == null)
                {
                    return;
                }

                int tempGroupIndex = 1;
                // isModbusTCP comes from the module name alone. When true, it drops the slave data
                // mode group and several per-channel rows.
                bool isModbusTCP = IsCSeries();
                // isC001T compares the current coupler name by equality when isModbusTCP is true,
                // and by substring otherwise. It is passed on as the flag that makes register
                // captions carry a tag address.
                bool isC001T = isModbusTCP ? FmMain.CurrentOnlineCouplerName == "GF2-C001T" : FmMain.CurrentOnlineCouplerName.Contains("GX-CL140");
                bool isHC100 = m_HC_Model.ModuleName == "GF2-HC01T" || m_HC_Model.ModuleName.Contains("GX-HC100");
                bool isHC110 = m_HC_Model.ModuleName == "GF2-HC02T" || m_HC_Model.ModuleName.Contains("GX-HC110");

                // With no slave data mode row, the monitor byte order is forced to code 0, which
                // ResponseFormatConvert_32bit treats as keeping the register bytes as received.
                if (isModbusTCP)//C-系列無該項
                {
                    m_HC_Model.MonitorModeSlaveDataMode_32bit = 0;//固定DCBA;
                }
                else
                {
                    // In monitor mode this is the only row ShowingEditor lets through. Its combo
                    // handler updates MonitorModeSlaveDataMode_32bit, which decodes every later
                    // 32-bit register value.
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDataModeSettings, Index = HCIndex.MonitorModeSlaveDataMode, Item = m_LanguageModel.SlaveDataShowMode, Value = SlaveDataModeConvert(m_HC_Model.MonitorModeSlaveDataMode_32bit) });
                    tempGroupIndex++;
                }

                // The system status row sits at list position 0 or 1, depending on whether the
                // slave data mode row exists. LoadPollingStatusInfo relies on that same offset.
                m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupSystemInfo, Index = HCIndex.SystemStatus, Item = m_LanguageModel.SystemStatus });
                tempGroupIndex++;
                // tempGroupIndex is not advanced after this row. All register rows added below
                // therefore share this module-info group with the polling status row.
                m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = HCIndex.PollingStatus, Item = m_LanguageModel.PollingStatus });

                // Counts register rows across inputs and outputs alike; each row's number picks
                // its entry in m_TagInfo. Example: in the isHC100 layout with isModbusTCP false,
                // channel 1's eight status bits use entries 0 to 7, and channel 2's start at 8.
                int tempTagIndex = 0;

                // The two-channel layout adds rows in four blocks: the input status bits per
                // channel, the 32-bit input values per channel, the output control bits per
                // channel, and finally the default counts and default pulse numbers. The last
                // block is listed by kind rather than by channel.
                if (isHC100)
                {
                    for (int i = 0; i < 2; i++)//HC100_Channel Loop
                    {
                        string baseText = m_LanguageModel.Channel + (i + 1).ToString();
                        // The last argument is the bit within the status word and appears in the
                        // caption. When isModbusTCP is true, bit 3 is skipped together with its
                        // row, and the remaining rows keep their own bit numbers.
                        AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.A_PhaseInputStatus}", tempTagIndex++, isC001T, true, 0);
                        AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.B_PhaseInputStatus}", tempTagIndex++, isC001T, true, 1);
                        AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.Z_PhaseInputStatus}", tempTagIndex++, isC001T, true, 2);
                        if (!isModbusTCP)//C-系列無該項
                        {
                            AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.DigitalInputSignalStatus}", tempTagIndex++, isC001T, true, 3);
                        }
                        AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.CounterOverflowFlag}", tempTagIndex++, isC001T, true, 4);
                        AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.CounterUnderflowFlag}", tempTagIndex++, isC001T, true, 5);
                        AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.CounterUpFlag}", tempTagIndex++, isC001T, true, 6);
                        AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.CounterDownFlag}", tempTagIndex++, isC001T, true, 7);
                    }

                    for (int i = 0; i < 2; i++)//HC100_Channel Loop
                    {
                        string baseText = m_LanguageModel.Channel + (i + 1).ToString();
                        // These captions carry no bit number, because each row holds a whole
                        // 32-bit value.
                        AddHCItem(tempGroupIndex, $"{baseText} {m_LanguageModel.CounterValue}", tempTagIndex++, isC001T, true);
                        if (!isModbusTCP)//C-系列無該項
                        {
                            AddHCItem(tempGroupIndex, $"{baseText} {m_LanguageModel.CaptureValue}", tempTagIndex++, isC001T, true);
                        }
                        AddHCItem(tempGroupIndex, $"{baseText} {m_LanguageModel.Measurement1}", tempTagIndex++, isC001T, true);
                        AddHCItem(tempGroupIndex, $"{baseText} {m_LanguageModel.Measurement2}", tempTagIndex++, isC001T, true);
                    }

                    for (int i = 0; i < 2; i++)//HC100_Channel Loop
                    {
                        string baseText = m_LanguageModel.Channel + (i + 1).ToString();
                        AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.CounterReset}", tempTagIndex++, isC001T, false, 0);
                        AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.FlowClear}", tempTagIndex++, isC001T, false, 1);
                        AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.PositionClear}", tempTagIndex++, isC001T, false, 2);
                        if (!isModbusTCP)//C-系列無該項
                        {
                            AddHCBitItem(tempGroupIndex, $"{baseText} {m_LanguageModel.DOControl}", tempTagIndex++, isC001T, false, 3);
                        }
                    }

                    AddHCItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.DefaultCount}", tempTagIndex++, isC001T, false);
                    AddHCItem(tempGroupIndex, $"{m_LanguageModel.Channel}2 {m_LanguageModel.DefaultCount}", tempTagIndex++, isC001T, false);
                    AddHCItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.DefaultPulseNumber}", tempTagIndex++, isC001T, false);
                    AddHCItem(tempGroupIndex, $"{m_LanguageModel.Channel}2 {m_LanguageModel.DefaultPulseNumber}", tempTagIndex++, isC001T, false);
                }
                else if (isHC110)
                {
                    // The single-channel layout lists channel bits 0 to 2 and 4 to 7, then the DO
                    // and DI states. Bit numbers restart at 0 for the DO and DI status rows.
                    AddHCBitItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.A_PhaseInputStatus}", tempTagIndex++, isC001T, true, 0);
                    AddHCBitItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.B_PhaseInputStatus}", tempTagIndex++, isC001T, true, 1);
                    AddHCBitItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.Z_PhaseInputStatus}", tempTagIndex++, isC001T, true, 2);
                    AddHCBitItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.CounterOverflowFlag}", tempTagIndex++, isC001T, true, 4);
                    AddHCBitItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.CounterUnderflowFlag}", tempTagIndex++, isC001T, true, 5);
                    AddHCBitItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.CounterUpFlag}", tempTagIndex++, isC001T, true, 6);
                    AddHCBitItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.CounterDownFlag}", tempTagIndex++, isC001T, true, 7);

                    AddHCBitItem(tempGroupIndex, $"DO0 {m_LanguageModel.DO_Status}", tempTagIndex++, isC001T, true, 0);
                    AddHCBitItem(tempGroupIndex, $"DO1 {m_LanguageModel.DO_Status}", tempTagIndex++, isC001T, true, 1);
                    AddHCBitItem(tempGroupIndex, $"DO2 {m_LanguageModel.DO_Status}", tempTagIndex++, isC001T, true, 2);
                    AddHCBitItem(tempGroupIndex, $"DO3 {m_LanguageModel.DO_Status}", tempTagIndex++, isC001T, true, 3);


                    //此處為DI_Status與HC100此項差異
                    AddHCBitItem(tempGroupIndex, $"DI0 {m_LanguageModel.DI_Status}", tempTagIndex++, isC001T, true, 4);
                    // When isModbusTCP is true only the DI0 and DI1 rows exist.
                    // LoadPollingStatusInfo writes DI2 and DI3 under the same condition.
                    AddHCBitItem(tempGroupIndex, $"DI1 {m_LanguageModel.DI_Status}", tempTagIndex++, isC001T, true, 5);
                    if (!isModbusTCP)//C-系列無該項
                    {
                        AddHCBitItem(tempGroupIndex, $"DI2 {m_LanguageModel.DI_Status}", tempTagIndex++, isC001T, true, 6);
                    }
                    if (!isModbusTCP)//C-系列無該項
                    {
                        AddHCBitItem(tempGroupIndex, $"DI3 {m_LanguageModel.DI_Status}", tempTagIndex++, isC001T, true, 7);
                    }

                    AddHCItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.CounterValue}", tempTagIndex++, isC001T, true);
                    AddHCItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.Measurement1}", tempTagIndex++, isC001T, true);
                    AddHCItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.Measurement2}", tempTagIndex++, isC001T, true);

                    // Output rows come next: three channel control bits, then four DO control bits
                    // numbered 0 to 3. Their addresses are read as OutputWord from m_TagInfo.
                    AddHCBitItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.CounterReset}", tempTagIndex++, isC001T, false, 0);
                    AddHCBitItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.FlowClear}", tempTagIndex++, isC001T, false, 1);
                    AddHCBitItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.PositionClear}", tempTagIndex++, isC001T, false, 2);

                    AddHCBitItem(tempGroupIndex, $"DO0 {m_LanguageModel.DOControl}", tempTagIndex++, isC001T, false, 0);
                    AddHCBitItem(tempGroupIndex, $"DO1 {m_LanguageModel.DOControl}", tempTagIndex++, isC001T, false, 1);
                    AddHCBitItem(tempGroupIndex, $"DO2 {m_LanguageModel.DOControl}", tempTagIndex++, isC001T, false, 2);
                    AddHCBitItem(tempGroupIndex, $"DO3 {m_LanguageModel.DOControl}", tempTagIndex++, isC001T, false, 3);

                    AddHCItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.DefaultCount}", tempTagIndex++, isC001T, false);
                    AddHCItem(tempGroupIndex, $"{m_LanguageModel.Channel}1 {m_LanguageModel.DefaultPulseNumber}", tempTagIndex++, isC001T, false);
                }

                // Setting the data source to null first makes the grid re-read the list, even
                // though the same list instance is assigned again.
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        /// <summary>
        /// Adds one bit row to the module-info group. With the flag true the caption becomes, for
        /// example, text(address/Bit4); with it false, just text(Bit4). The address comes from
        /// AppendAddress, so with the flag true but no tag entry the caption reads text(/Bit4).
        /// </summary>
        private void AddHCBitItem(int groupIndex, string baseText, int tagIndex, bool isModbusTCP, bool isInput, int bitIndex)
        {
            string tempAddress = AppendAddress(baseText, tagIndex, isModbusTCP, isInput);
            string tempItemName = string.Empty;
            if (isModbusTCP)
            {
                tempItemName = $"{baseText}({tempAddress}/Bit{bitIndex})";
            }
            else
            {
                tempItemName = $"{baseText}(Bit{bitIndex})";
            }

            m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex> { Group = groupIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = HCIndex.RegisterData, Item = tempItemName });
        }

        /// <summary>
        /// Works like AddHCBitItem but for whole-value rows: the caption is text(address) when the
        /// flag is set and plain text otherwise. Both helpers leave Value empty for
        /// LoadPollingStatusInfo to fill.
        /// </summary>
        private void AddHCItem(int groupIndex, string baseText, int tagIndex, bool isModbusTCP, bool isInput)
        {
            string tempAddress = AppendAddress(baseText, tagIndex, isModbusTCP, isInput);
            string tempItemName = string.Empty;
            if (isModbusTCP)
            {
                tempItemName = baseText + "(" + tempAddress + ")";
            }
            else
            {
                tempItemName = baseText;
            }

            m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex> { Group = groupIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = HCIndex.RegisterData, Item = tempItemName });
        }

        /// <summary>
        /// Returns the tag address for a register row. It returns an empty string when the flag is
        /// false, when no language or text is available, when tagIndex is at or beyond m_TagInfo's
        /// count, or when the chosen word is empty. Example: with three tag entries, tagIndex 3
        /// returns empty.
        /// </summary>
        private string AppendAddress(string baseText, int tagIndex, bool isModbusTCP, bool isInput)
        {
            if (m_LanguageModel == null || string.IsNullOrEmpty(baseText))
            {
                return string.Empty;
            }

            if (isModbusTCP && tagIndex < m_TagInfo.Count)
            {
                string tagAddress = isInput ? m_TagInfo[tagIndex].InputWord : m_TagInfo[tagIndex].OutputWord;
                if (!string.IsNullOrEmpty(tagAddress))
                {
                    return tagAddress;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Writes one round of polled values into the rows built by LoadPollingStatusToGridView.
        /// Calls from other threads go to the UI thread through Invoke, which waits for the update.
        /// Values are written by walking list positions in the order the rows were added. Register
        /// rows are filled only when both state bytes are 4; otherwise only the system status text
        /// changes.
        /// </summary>
        public void LoadPollingStatusInfo(PollingInfo_Model pollingInfo_Model)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => LoadPollingStatusInfo(pollingInfo_Model)));
                return;
            }

            var activeEditor = ModuleProductInfoGridView.ActiveEditor;
            // While a combo dropdown is open, the whole update is skipped so the open pick is not
            // disturbed; the next poll brings the grid up to date.
            if (activeEditor is ComboBoxEdit combo && combo.IsPopupOpen)
            {
                return;
            }

            // Any other open editor is committed first, so its value is not lost when the data
            // update refreshes the rows.
            ModuleProductInfoGridView.PostEditor();
            ModuleProductInfoGridView.BeginDataUpdate();

            try
            {
                bool isModbusTCP = IsCSeries();
                bool isHC100 = m_HC_Model.ModuleName == "GF2-HC01T" || m_HC_Model.ModuleName.Contains("GX-HC100");
                bool isHC110 = m_HC_Model.ModuleName == "GF2-HC02T" || m_HC_Model.ModuleName.Contains("GX-HC110");

                // Here tempGroupIndex is a list position, not a group number. It starts at 1 when
                // the slave data mode row occupies position 0, and at 0 otherwise.
                int tempGroupIndex = 0;
                if (!isModbusTCP)//C-系列無該項
                {
                    tempGroupIndex = 1;
                }
                m_OnlineGridData[tempGroupIndex++].Value = SystemStatusConvert(pollingInfo_Model.ProgramSectorStatus, pollingInfo_Model.FSMStatus);

                // Only the pair 4 and 4 lets register values through. For any other pair, the rows
                // below keep the values from the last poll that passed.
                if ((pollingInfo_Model.ProgramSectorStatus == 4
                        && pollingInfo_Model.FSMStatus == 4))
                {
                    if (isHC100)
                    {
                        // The polling status row follows the system status row. After it come the
                        // register rows, in exactly the order AddHCBitItem and AddHCItem were
                        // called for the isHC100 layout.
                        m_OnlineGridData[tempGroupIndex++].Value = PollingStatusConvert(pollingInfo_Model.PollingStatus);

                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1A_PhaseInputStatus.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1B_PhaseInputStatus.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1Z_PhaseInputStatus.ToString();
                        if (!isModbusTCP)//C-系列無該項
                        {
                            m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1_DigitalInputSignalStatus.ToString();
                        }
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1CounterOverflowFlag.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1CounterUnderflowFlag.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1CounterUpFlag.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1CounterDownFlag.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2A_PhaseInputStatus.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2B_PhaseInputStatus.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2Z_PhaseInputStatus.ToString();
                        if (!isModbusTCP)//C-系列無該項
                        {
                            m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2_DigitalInputSignalStatus.ToString();
                        }
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2CounterOverflowFlag.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2CounterUnderflowFlag.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2CounterUpFlag.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2CounterDownFlag.ToString();

                        // Each 32-bit register is reordered using the byte order chosen in the
                        // monitor slave data mode row, then shown as decimal plus eight hex
                        // digits. For example, -1 shows as -1(0xFFFFFFFF) and 4660 as
                        // 4660(0x00001234).
                        int int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1CounterValue, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        if (!isModbusTCP)//C-系列無該項
                        {
                            int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1CaptureValue, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                            m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        }
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1Measurement1, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1Measurement2, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH2CounterValue, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        if (!isModbusTCP)//C-系列無該項
                        {
                            int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH2CaptureValue, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                            m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        }
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH2Measurement1, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH2Measurement2, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";

                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1CounterReset.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1FlowClear.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1PositionClear.ToString();
                        if (!isModbusTCP)//C-系列無該項
                        {
                            m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1DO.ToString();
                        }
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2CounterReset.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2FlowClear.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2PositionClear.ToString();
                        if (!isModbusTCP)//C-系列無該項
                        {
                            m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH2DO.ToString();
                        }

                        // The default values come after all control bits: channel 1 count, channel
                        // 2 count, channel 1 pulse number, channel 2 pulse number. This matches
                        // the caption order used when the rows were built.
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1CounterDefaultValue, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH2CounterDefaultValue, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1DefaultPulseNumber, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH2DefaultPulseNumber, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                    }
                    else if (isHC110)
                    {
                        // This sequence mirrors the isHC110 block of LoadPollingStatusToGridView,
                        // including writing DI2 and DI3 only when isModbusTCP is false.
                        m_OnlineGridData[tempGroupIndex++].Value = PollingStatusConvert(pollingInfo_Model.PollingStatus);

                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1A_PhaseInputStatus.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1B_PhaseInputStatus.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1Z_PhaseInputStatus.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1CounterOverflowFlag.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1CounterUnderflowFlag.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1CounterUpFlag.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1CounterDownFlag.ToString();

                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DO0.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DO1.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DO2.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DO3.ToString();


                        //此處為DI_Status與HC100此項差異
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DI0.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DI1.ToString();
                        if (!isModbusTCP)//C-系列無該項
                        {
                            m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DI2.ToString();
                            m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DI3.ToString();
                        }

                        int int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1CounterValue, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1Measurement1, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1Measurement2, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";

                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1CounterReset.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1FlowClear.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.CH1PositionClear.ToString();

                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DO0Control.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DO1Control.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DO2Control.ToString();
                        m_OnlineGridData[tempGroupIndex++].Value = pollingInfo_Model.HCRegisterData.DO3Control.ToString();

                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1CounterDefaultValue, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                        int32Value = ResponseFormatConvert_32bit(pollingInfo_Model.HCRegisterData.CH1DefaultPulseNumber, m_HC_Model.MonitorModeSlaveDataMode_32bit);
                        m_OnlineGridData[tempGroupIndex++].Value = int32Value.ToString() + "(0x" + int32Value.ToString("X8") + ")";
                    }
                }
                return;
            }
            catch (Exception)
            {
                // An empty list, a null language model or a throw from ResponseFormatConvert_32bit
                // all end up here. Rows already written in this round keep their new values, and
                // the rest keep their old ones.
                return;
            }
            finally
            {
                // EndDataUpdate runs on every exit path, so the BeginDataUpdate above is always
                // balanced and the grid repaints once.
                ModuleProductInfoGridView.EndDataUpdate();
            }
        }

        /// <summary>
        /// The polled register as its four bytes in wire order, the first the highest.
        /// </summary>
        public int ResponseFormatConvert_32bit(List<byte> value, byte? orderType)
        {
            return ResponseFormatConvert_32bit(value[0] << 24 | value[1] << 16 | value[2] << 8 | value[3], orderType);
        }

        /// <summary>
        /// Reorders the four bytes of a 32-bit register according to orderType, with b1 as the
        /// lowest byte. Worked example for 0x11223344: code 0 returns it unchanged, and code 1
        /// reverses all four bytes to 0x44332211. Code 2 swaps the bytes within each 16-bit half to
        /// give 0x22114433, and code 3 swaps the two halves to give 0x33441122.
        /// </summary>
        public int ResponseFormatConvert_32bit(int value, byte? orderType)
        {
            int tempValue = value;
            // The unsigned shift and the 0xFF mask keep each extracted byte free of sign bits,
            // even when the value is negative.
            byte b1 = (byte)(tempValue & 0xFF);
            byte b2 = (byte)((tempValue >>> 8) & 0xFF);
            byte b3 = (byte)((tempValue >>> 16) & 0xFF);
            byte b4 = (byte)((tempValue >>> 24) & 0xFF);
            byte outB1 = 0, outB2 = 0, outB3 = 0, outB4 = 0;

            switch (orderType)
            {
                case 1:
                    outB1 = b4;
                    outB2 = b3;
                    outB3 = b2;
                    outB4 = b1;
                    break;
                case 0:
                    outB1 = b1;
                    outB2 = b2;
                    outB3 = b3;
                    outB4 = b4;
                    break;
                case 2:
                    outB1 = b2;
                    outB2 = b1;
                    outB3 = b4;
                    outB4 = b3;
                    break;
                case 3:
                    outB1 = b3;
                    outB2 = b4;
                    outB3 = b1;
                    outB4 = b2;
                    break;
                // A null or unknown order code throws here. Inside LoadPollingStatusInfo, its
                // catch then stops the rest of that refresh.
                default:
                    throw new ArgumentException("Unknown order type: " + orderType);
            }

            // Shifting the top byte by 24 can set the sign bit, so a pattern such as 0xFFFFFFFF
            // comes back as -1. The caller prints it both ways.
            return (outB1 | (outB2 << 8) | (outB3 << 16) | (outB4 << 24));
        }
        /// <summary>
        /// Turns the two state bytes into one translated text. With ProgramSectorStatus 4,
        /// FSMStatus 0 maps to FSMStatus1 and 1 to 5 map onto FSMStatus6 to FSMStatus10. With
        /// ProgramSectorStatus 8, FSMStatus 0 to 4 map onto FSMStatus1 to FSMStatus5. Example: 4
        /// and 2 give FSMStatus7. Any other combination gives ResponseError.
        /// </summary>
        private string SystemStatusConvert(byte ProgramSectorStatus, byte FSMStatus)
        {
            if (ProgramSectorStatus == 0x04)
            {
                switch (FSMStatus)
                {
                    case 0x00:
                        return m_LanguageModel.FSMStatus1;
                    case 0x01:
                        return m_LanguageModel.FSMStatus6;
                    case 0x02:
                        return m_LanguageModel.FSMStatus7;
                    case 0x03:
                        return m_LanguageModel.FSMStatus8;
                    case 0x04:
                        return m_LanguageModel.FSMStatus9;
                    case 0x05:
                        return m_LanguageModel.FSMStatus10;
                    default:
                        return m_LanguageModel.ResponseError;
                }
            }
            else if (ProgramSectorStatus == 0x08)
            {
                switch (FSMStatus)
                {
                    case 0x00:
                        return m_LanguageModel.FSMStatus1;
                    case 0x01:
                        return m_LanguageModel.FSMStatus2;
                    case 0x02:
                        return m_LanguageModel.FSMStatus3;
                    case 0x03:
                        return m_LanguageModel.FSMStatus4;
                    case 0x04:
                        return m_LanguageModel.FSMStatus5;
                    default:
                        return m_LanguageModel.ResponseError;
                }
            }

            return m_LanguageModel.ResponseError;
        }
        /// <summary>
        /// Lists, in translated text, the bits set in the polling status byte. Bit 0 maps to
        /// PollingStatus2 up through bit 7 to PollingStatus9, joined in bit order with " &amp; ". A
        /// zero byte gives PollingStatus1. Example: 0x05 sets bits 0 and 2, giving the
        /// PollingStatus2 text, then " &amp; ", then the PollingStatus4 text.
        /// </summary>
        private string PollingStatusConvert(byte status)
        {
            string value = string.Empty;

            int[] values = new int[8];
            for (int i = 0; i < 8; i++)
            {
                values[i] = ((status >> i) & 0x01);
            }
            if (values[0] == 1)
            {
                value += $"{m_LanguageModel.PollingStatus2} & ";
            }
            if (values[1] == 1)
            {
                value += $"{m_LanguageModel.PollingStatus3} & ";
            }
            if (values[2] == 1)
            {
                value += $"{m_LanguageModel.PollingStatus4} & ";
            }
            if (values[3] == 1)
            {
                value += $"{m_LanguageModel.PollingStatus5} & ";
            }
            if (values[4] == 1)
            {
                value += $"{m_LanguageModel.PollingStatus6} & ";
            }
            if (values[5] == 1)
            {
                value += $"{m_LanguageModel.PollingStatus7} & ";
            }
            if (values[6] == 1)
            {
                value += $"{m_LanguageModel.PollingStatus8} & ";
            }
            if (values[7] == 1)
            {
                value += $"{m_LanguageModel.PollingStatus9} & ";
            }
            if (value == string.Empty)
            {
                return m_LanguageModel.PollingStatus1;
            }
            // Every appended part ends with the three characters " & ". Removing the last three
            // characters leaves the list without a trailing separator.
            value = value.Remove(value.Length - 3, 3);
            return value;
        }
        #endregion
        #region Model View

        /// <summary>
        /// Builds the editable settings layout from m_HC_Model. Groups are numbered as they appear,
        /// so the groups present depend on the module: basic, channel, DI, DO (single-channel
        /// layout only) and module information. CellValueChanged uses each row's HCIndex and
        /// ChannelIndex to find the model field to update. The method returns without touching the
        /// grid when the model or language is missing.
        /// </summary>
        public void LoadModelDataToGridView()
        {
            if (m_HC_Model == null || m_LanguageModel == null)
            {
                return;
            }
            m_IsPollingMode = false;
            // Any open editor is closed before the list is cleared, so it does not stay attached
            // to a row that is about to be replaced.
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.HideEditor();
            }

            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();

                int tempGroupIndex = 1;
                bool isModbusTCP = IsCSeries();
                bool isHC100 = m_HC_Model.ModuleName == "GF2-HC01T" || m_HC_Model.ModuleName.Contains("GX-HC100");
                bool isHC110 = m_HC_Model.ModuleName == "GF2-HC02T" || m_HC_Model.ModuleName.Contains("GX-HC110");
                // Two channels for the isHC100 layout and one otherwise; a module matching neither
                // name pattern still gets one channel's rows.
                int max_CH = isHC100 ? 2 : 1;

                // When isModbusTCP is true, the basic group holds only InputSignType, and only for
                // the isHC100 layout. Otherwise no basic group is made, and the channel group
                // becomes group 1.
                if (isModbusTCP)//C-系列無該項
                {
                    if (isHC100) //只有HC100該項
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = HCIndex.InputSignType, Item = m_LanguageModel.InputSignType, Value = InputSignTypeConvert(m_HC_Model.InputSignType) });
                        tempGroupIndex++;
                    }
                }
                else
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = HCIndex.SlaveDataMode, Item = m_LanguageModel.SlaveDataMode_32Bits, Value = SlaveDataModeConvert(m_HC_Model.DataMode_32bits) });
                    if (isHC100) //只有HC100該項
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = HCIndex.InputSignType, Item = m_LanguageModel.InputSignType, Value = InputSignTypeConvert(m_HC_Model.InputSignType) });

                    }
                    tempGroupIndex++;
                }

                string temp_CH_Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupChannelSettings;
                for (int i = 0; i < max_CH; i++)//HC100_Channel Loop
                {
                    // Each setting is read only when ChannelSetting exists and has an entry for
                    // channel i; otherwise it stays null. The converters then show ResponseError,
                    // which makes ShowingEditor refuse that cell. Example: a one-entry list in the
                    // two-channel layout gives channel 2 nothing but error values.
                    byte? tempCountMode = m_HC_Model.ChannelSetting?.Count > i
                        ? m_HC_Model.ChannelSetting[i].CountMode : null;

                    int? tempDefaultCount = m_HC_Model.ChannelSetting?.Count > i
                        ? m_HC_Model.ChannelSetting[i].DefaultCount : null;

                    byte? tempEncoderMul = m_HC_Model.ChannelSetting?.Count > i
                        ? m_HC_Model.ChannelSetting[i].EncoderMul : null;

                    ushort? tempEncoderResolution
                        = m_HC_Model.ChannelSetting?.Count > i
                        ? m_HC_Model.ChannelSetting[i].EncoderResolution : null;

                    byte? tempEncoderFilterLevel
                        = m_HC_Model.ChannelSetting?.Count > i
                        ? m_HC_Model.ChannelSetting[i].EncoderFilterLevel : null;

                    byte? tempMeasurement1Type
                        = (m_HC_Model.ChannelSetting?.Count > i)
                        ? m_HC_Model.ChannelSetting[i].MeasureProty.Measurement1Type : null;

                    byte? tempMeasurement2Type
                        = (m_HC_Model.ChannelSetting?.Count > i)
                        ? m_HC_Model.ChannelSetting[i].MeasureProty.Measurement2Type : null;

                    byte? tempSpeedMeasureUpdateInterval
                        = (m_HC_Model.ChannelSetting?.Count > i)
                        ? m_HC_Model.ChannelSetting[i].MeasureProty.SpeedMeasureUpdateInterval : null;

                    ushort? tempRadius
                        = (m_HC_Model.ChannelSetting?.Count > i)
                        ? m_HC_Model.ChannelSetting[i].MeasureProty.Radius : null;

                    byte? tempVelocity
                        = (m_HC_Model.ChannelSetting?.Count > i)
                        ? m_HC_Model.ChannelSetting[i].MeasureProty.Velocity : null;

                    float? tempSinglePulseDistance
                        = (m_HC_Model.ChannelSetting?.Count > i)
                        ? m_HC_Model.ChannelSetting[i].MeasureProty.SinglePulseDistance : null;

                    byte? tempMeasure1FloatingPointPrecision
                        = (m_HC_Model.ChannelSetting?.Count > i)
                        ? m_HC_Model.ChannelSetting[i].MeasureProty.Measure1FloatingPointPrecision : null;

                    byte? tempMeasure2FloatingPointPrecision
                        = (m_HC_Model.ChannelSetting?.Count > i)
                        ? m_HC_Model.ChannelSetting[i].MeasureProty.Measure2FloatingPointPrecision : null;

                    byte? tempDICaptureMode
                        = (m_HC_Model.ChannelSetting?.Count > i)
                        ? m_HC_Model.ChannelSetting[i].DICaptureMode : null;

                    string baseText = m_LanguageModel.Channel + (i + 1).ToString();
                    // Count mode is listed only for the two-channel layout; the other channel rows
                    // are shared. Every channel row records ChannelIndex i, so an edit reaches
                    // ChannelSetting[i].
                    if (isHC100)
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.CountMode, Item = baseText + " " + m_LanguageModel.CountMode, Value = CountModeConvert(tempCountMode), ChannelIndex = i });
                    }
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.DefaultCount, Item = baseText + " " + m_LanguageModel.DefaultCount, Value = ToStringOrError<int>(tempDefaultCount), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.EncoderMul, Item = baseText + " " + m_LanguageModel.EncoderMul, Value = EncoderMulConvert(tempEncoderMul), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.EncoderResolution, Item = baseText + " " + m_LanguageModel.EncoderResolution, Value = ToStringOrError<ushort>(tempEncoderResolution), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.EncoderFilterTime, Item = baseText + " " + m_LanguageModel.EncoderFilterTime, Value = EncoderFilterLevelConvert(tempEncoderFilterLevel), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.Measurement1Type, Item = baseText + " " + m_LanguageModel.Measurement1Type, Value = MeasurementTypeConvert(tempMeasurement1Type), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.Measurement2Type, Item = baseText + " " + m_LanguageModel.Measurement2Type, Value = MeasurementTypeConvert(tempMeasurement2Type), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.SpeedMeasurementUpdateInterval, Item = baseText + " " + m_LanguageModel.SpeedMeasurementUpdateInterval, Value = SpeedMeasureUpdateIntervalConvert(tempSpeedMeasureUpdateInterval), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.LinearSpeedRadius, Item = baseText + " " + m_LanguageModel.LinearSpeedRadius, Value = ToStringOrError<ushort>(tempRadius), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.LinearSpeedUnit, Item = baseText + " " + m_LanguageModel.LinearSpeedUnit, Value = LinearSpeedUnitConvert(tempVelocity), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.SinglePulseDistance, Item = baseText + " " + m_LanguageModel.SinglePulseDistance, Value = ToStringOrError<float>(tempSinglePulseDistance), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.Measure1FloatingPointPrecision, Item = baseText + " " + m_LanguageModel.Measure1FloatingPointPrecision, Value = FloatingPointPrecisionConvert(tempMeasure1FloatingPointPrecision), ChannelIndex = i });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.Measure2FloatingPointPrecision, Item = baseText + " " + m_LanguageModel.Measure2FloatingPointPrecision, Value = FloatingPointPrecisionConvert(tempMeasure2FloatingPointPrecision), ChannelIndex = i });
                    // DI capture mode appears only for module names containing the pattern tested
                    // here, which is narrower than the isHC100 test.
                    if (m_HC_Model.ModuleName.Contains("GX-HC100"))
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = temp_CH_Group, Index = HCIndex.DICaptureMode, Item = baseText + " " + m_LanguageModel.DICaptureMode, Value = DICaptureModeConvert(tempDICaptureMode), ChannelIndex = i });
                    }
                }
                tempGroupIndex++;

                // The two-channel DI group holds a single DIFunc value. The single-channel group
                // holds a DI selector plus the function stored in DIFuncList at the position
                // DIIndex picks.
                if (m_HC_Model.ModuleName.Contains("GX-HC100"))
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDISettings, Index = HCIndex.DIFunction, Item = m_LanguageModel.DIFunc, Value = HC100DIFunctionConvert(m_HC_Model.DIFunc) });
                    tempGroupIndex++;
                }
                else if (isHC110)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDISettings, Index = HCIndex.DIIndex, Item = m_LanguageModel.DIIndex, Value = DIIndexConvert(m_HC_Model.DIIndex) });
                    // DIFuncList is indexed by DIIndex here, so DIIndex must already be a valid
                    // position in that list.
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDISettings, Index = HCIndex.DIFunction, Item = m_LanguageModel.DIFunc, Value = HC02TAndHC110DIFunctionConvert(m_HC_Model.DIFuncList[m_HC_Model.DIIndex]) });
                    tempGroupIndex++;
                }

                // The DO group shows one output at a time: DOIndex picks both the DOMode entry and
                // the DOCompare list. Changing the DO index row reloads the whole grid through
                // DOOnEditValueChanged.
                if (isHC110)//只有HC110該項
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDOSettings, Index = HCIndex.DOIndex, Item = m_LanguageModel.DOIndex, Value = DOIndexConvert(m_HC_Model.DOIndex) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDOSettings, Index = HCIndex.ControlMode, Item = m_LanguageModel.ControlMode, Value = ControlModeConvert(m_HC_Model.DOMode[m_HC_Model.DOIndex].ControlMode) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDOSettings, Index = HCIndex.DOIntSrc, Item = m_LanguageModel.DOIntSrc, Value = DOIntSrcConvert(m_HC_Model.DOMode[m_HC_Model.DOIndex].DOIntSrc) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDOSettings, Index = HCIndex.DOIntStatus, Item = m_LanguageModel.DOIntStatus, Value = DOIntStatusConvert(m_HC_Model.DOMode[m_HC_Model.DOIndex].DOIntStatus) });
                    // Ten compare sets are always listed, and sets beyond the length of the
                    // selected DOCompare list show ResponseError. ChannelIndex holds the set
                    // number, 0 to 9, which CellValueChanged uses as the index into that list.
                    for (int i = 0; i < 10; i++)
                    {
                        int? tempCompareCondition = m_HC_Model.DOCompare[m_HC_Model.DOIndex]?.Count > i
                            ? m_HC_Model.DOCompare[m_HC_Model.DOIndex][i].CompareValue : null;

                        byte? tempCompareLogic = m_HC_Model.DOCompare[m_HC_Model.DOIndex]?.Count > i
                            ? m_HC_Model.DOCompare[m_HC_Model.DOIndex][i].CompareCondition : null;

                        byte? tempCompareOutputState = m_HC_Model.DOCompare[m_HC_Model.DOIndex]?.Count > i
                            ? m_HC_Model.DOCompare[m_HC_Model.DOIndex][i].OutputState : null;

                        ushort? tempCompareHoldingTime = m_HC_Model.DOCompare[m_HC_Model.DOIndex]?.Count > i
                            ? m_HC_Model.DOCompare[m_HC_Model.DOIndex][i].HoldingTime : null;

                        // The caption puts the translated No and Set words around the one-based
                        // set number, so set index 0 becomes No + "1" + Set.
                        string temp_DO_Index = m_LanguageModel.No + (i + 1).ToString() + m_LanguageModel.Set;
                        m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDOSettings, Index = HCIndex.CompareValue, Item = temp_DO_Index + " " + m_LanguageModel.CompareValue, Value = ToStringOrError<int>(tempCompareCondition), ChannelIndex = i });
                        m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDOSettings, Index = HCIndex.CompareCondition, Item = temp_DO_Index + " " + m_LanguageModel.CompareCondition, Value = CompareConditionConvert(tempCompareLogic), ChannelIndex = i });
                        m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDOSettings, Index = HCIndex.OutputState, Item = temp_DO_Index + " " + m_LanguageModel.OutputState, Value = OutputStateConvert(tempCompareOutputState), ChannelIndex = i });
                        m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupDOSettings, Index = HCIndex.HoldingTime, Item = temp_DO_Index + " " + m_LanguageModel.HoldingTime + "(ms)", Value = HoldingTimeConvert(tempCompareHoldingTime), ChannelIndex = i });
                    }
                    tempGroupIndex++;
                }

                // Version texts pass through ProductionInfoConvert, so a not-supported reply shows
                // as the error text. ShowingEditor never opens these rows.
                m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = HCIndex.FirmwareVersion, Item = m_LanguageModel.FirmwareVersion, Value = ProductionInfoConvert(m_HC_Model.FirmwareVersion) });
                m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = HCIndex.HardwareVersion, Item = m_LanguageModel.HardwareVersion, Value = ProductionInfoConvert(m_HC_Model.HardwareVersion) });
                // The serial number row is left out in import mode.
                if (!ModuleImportMode)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<HCIndex>() { Group = tempGroupIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = HCIndex.SerialNumber, Item = m_LanguageModel.SerialNumber, Value = ProductionInfoConvert(m_HC_Model.SerialNumber) });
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
        /// Shows a nullable number as text, or ResponseError when it is null. ShowingEditor and
        /// RowCellStyle recognise that error text to block editing and gray the cell.
        /// </summary>
        private string ToStringOrError<T>(T? value) where T : struct
        {
            return value?.ToString() ?? m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// Codes 0 to 3 map to the four byte-order names in the same order as the combo list; null
        /// or any other code gives ResponseError. This is the same code ResponseFormatConvert_32bit
        /// takes as orderType.
        /// </summary>
        private string SlaveDataModeConvert(byte? value)
        {
            return value switch
            {
                0 => m_LanguageModel.DCBA,
                1 => m_LanguageModel.ABCD,
                2 => m_LanguageModel.CDAB,
                3 => m_LanguageModel.BADC,
                _ => m_LanguageModel.ResponseError
            };
        }

        private string CountModeConvert(byte? value)
        {
            return value switch
            {
                0 => m_LanguageModel.Selection_CountMode1,
                1 => m_LanguageModel.Selection_CountMode2,
                2 => m_LanguageModel.Selection_CountMode3,
                3 => m_LanguageModel.Selection_CountMode4,
                _ => m_LanguageModel.ResponseError
            };
        }

        public string InputSignTypeConvert(byte? tempInputSignType)
        {
            return tempInputSignType switch
            {
                0 => "CH1 source & CH2 source",
                1 => "CH1 sink & CH2 source",
                2 => "CH1 source & CH2 sink",
                3 => "CH1 sink & CH2 sink",
                _ => m_LanguageModel.ResponseError
            };
        }

        private string DIIndexConvert(int tempDIIndex)
        {
            return tempDIIndex switch
            {
                0 => "DI0",
                1 => "DI1",
                2 => "DI2",
                3 => "DI3",
                _ => m_LanguageModel.ResponseError
            };
        }

        public string HC100DIFunctionConvert(byte? tempDIFunc)
        {
            return tempDIFunc switch
            {
                0 => m_LanguageModel.Selection_HC100_DIFunc1,
                1 => m_LanguageModel.Selection_HC100_DIFunc2,
                2 => m_LanguageModel.Selection_HC100_DIFunc3,
                3 => m_LanguageModel.Selection_HC100_DIFunc4,
                _ => m_LanguageModel.ResponseError
            };
        }

        public string HC02TAndHC110DIFunctionConvert(byte? tempDIFunc)
        {
            return tempDIFunc switch
            {
                0 => m_LanguageModel.Selection_HC02T_HC110_DIFunc1,
                1 => m_LanguageModel.Selection_HC02T_HC110_DIFunc2,
                2 => m_LanguageModel.Selection_HC02T_HC110_DIFunc3,
                3 => m_LanguageModel.Selection_HC02T_HC110_DIFunc4,
                4 => m_LanguageModel.Selection_HC02T_HC110_DIFunc5,
                _ => m_LanguageModel.ResponseError
            };
        }

        public string DICaptureModeConvert(byte? tempDIFunc)
        {
            return tempDIFunc switch
            {
                0 => m_LanguageModel.Selection_DICaptureMode1,
                1 => m_LanguageModel.Selection_DICaptureMode2,
                2 => m_LanguageModel.Selection_DICaptureMode3,
                _ => m_LanguageModel.ResponseError
            };
        }

        private string EncoderMulConvert(byte? tempEncoderMul)
        {
            return tempEncoderMul switch
            {
                0 => "1x",
                1 => "2x",
                2 => "4x",
                _ => m_LanguageModel.ResponseError
            };
        }

        /// <summary>
        /// Zero shows the no-filter text and any other code its own number, with no upper limit;
        /// only null shows ResponseError. Example: 7 shows as "7".
        /// </summary>
        private string EncoderFilterLevelConvert(byte? tempMeasurementType)
        {
            if (tempMeasurementType == 0)
            {
                return m_LanguageModel.Selection_NoFilter;
            }
            else
            {
                return tempMeasurementType?.ToString() ?? m_LanguageModel.ResponseError;
            }
        }

        /// <summary>
        /// Codes 0 to 7 map to the eight measurement texts in the order the measurement combo is
        /// filled. A stored 7 is shown even for modules whose combo offers only seven entries.
        /// </summary>
        private string MeasurementTypeConvert(byte? tempMeasurementType)
        {
            return tempMeasurementType switch
            {
                0 => m_LanguageModel.Selection_MeasurementType1,
                1 => m_LanguageModel.Selection_MeasurementType2,
                2 => m_LanguageModel.Selection_MeasurementType3,
                3 => m_LanguageModel.Selection_MeasurementType4,
                4 => m_LanguageModel.Selection_MeasurementType5,
                5 => m_LanguageModel.Selection_MeasurementType6,
                6 => m_LanguageModel.Selection_MeasurementType7,
                7 => m_LanguageModel.Selection_MeasurementType8,
                _ => m_LanguageModel.ResponseError
            };
        }

        private string SpeedMeasureUpdateIntervalConvert(byte? tempSpeedMeasureUpdateInterval)
        {
            return tempSpeedMeasureUpdateInterval switch
            {
                0 => "3ms",
                1 => "10ms",
                2 => "20ms",
                3 => "50ms",
                4 => "100ms",
                5 => "200ms",
                6 => "500ms",
                7 => "1000ms",
                8 => "2000ms",
                _ => m_LanguageModel.ResponseError
            };
        }

        /// <summary>
        /// Code 0 shows the translated Invalid text rather than an error. LinearSpeedUnitReverse
        /// maps that text back to 0, so the value survives an edit round trip.
        /// </summary>
        private string LinearSpeedUnitConvert(byte? tempLinearSpeedUnit)
        {
            return tempLinearSpeedUnit switch
            {
                0 => m_LanguageModel.Invalid,
                1 => "mm/ms",
                2 => "mm/s",
                3 => "m/min",
                _ => m_LanguageModel.ResponseError
            };
        }

        /// <summary>
        /// Only codes 1 to 4 have a text; 0 or anything else shows ResponseError, which
        /// ShowingEditor then locks.
        /// </summary>
        private string FloatingPointPrecisionConvert(byte? tempFloatingPointPrecision)
        {
            return tempFloatingPointPrecision switch
            {
                1 => "1" + m_LanguageModel.Digits,
                2 => "2" + m_LanguageModel.Digits,
                3 => "3" + m_LanguageModel.Digits,
                4 => "4" + m_LanguageModel.Digits,
                _ => m_LanguageModel.ResponseError
            };
        }

        private string DOIndexConvert(int tempDOIndex)
        {
            return tempDOIndex switch
            {
                0 => "DO0",
                1 => "DO1",
                2 => "DO2",
                3 => "DO3",
                _ => m_LanguageModel.ResponseError
            };
        }

        private string ControlModeConvert(byte? tempDOControlMode)
        {
            return tempDOControlMode switch
            {
                0 => m_LanguageModel.Selection_DOMode1,
                1 => m_LanguageModel.Selection_DOMode2,
                2 => m_LanguageModel.Selection_DOMode3,
                3 => m_LanguageModel.Selection_DOMode4,
                _ => m_LanguageModel.ResponseError
            };
        }

        private string DOIntSrcConvert(byte? tempDOControlMode)
        {
            return tempDOControlMode switch
            {
                0 => "DI0",
                1 => "DI1",
                2 => "DI2",
                3 => "DI3",
                _ => m_LanguageModel.ResponseError
            };
        }

        private string DOIntStatusConvert(byte? tempDOControlMode)
        {
            return tempDOControlMode switch
            {
                0 => m_LanguageModel.OFF,
                1 => m_LanguageModel.ON,
                _ => m_LanguageModel.ResponseError
            };
        }

        private string CompareConditionConvert(byte? tempCompareCondition)
        {
            return tempCompareCondition switch
            {
                0 => m_LanguageModel.Selection_CompareCondition1,
                1 => m_LanguageModel.Selection_CompareCondition2,
                2 => m_LanguageModel.Selection_CompareCondition3,
                3 => m_LanguageModel.Selection_CompareCondition4,
                _ => m_LanguageModel.ResponseError
            };
        }

        /// <summary>
        /// 0 gives OFF and 1 gives ON. The same two texts serve the DO interrupt status, and both
        /// Reverse methods map them back the same way.
        /// </summary>
        private string OutputStateConvert(byte? tempOutputState)
        {
            return tempOutputState switch
            {
                0 => m_LanguageModel.OFF,
                1 => m_LanguageModel.ON,
                _ => m_LanguageModel.ResponseError
            };
        }


        private string HoldingTimeConvert(ushort? tempHoldingTime)
        {
            return tempHoldingTime?.ToString() ?? m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// Replaces the listed not-supported reply texts with ResponseError and passes any other
        /// text through unchanged, including null.
        /// </summary>
        private string ProductionInfoConvert(string tempProductionInfo)
        {
            return tempProductionInfo switch
            {
                "命令不支援" or "命令不支援" or "Command not supported" => m_LanguageModel.ResponseError,
                _ => tempProductionInfo
            };
        }

        /// <summary>
        /// Explicit implementation, so code that works through IModuleCompareControl reaches the
        /// same grid view the public field exposes.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.GridView IModuleCompareControl.ModuleProductInfoGridView => this.ModuleProductInfoGridView;
        #endregion
        #region MonitorSetValueFun

        /// <summary>
        /// Configures every repository item once at load. Text editing is disabled and null input
        /// is not allowed, so the combos accept only list picks. The DI index, DO index and slave
        /// data mode combos get EditValueChanged handlers, so a pick takes effect as soon as it is
        /// made rather than when the cell commits.
        /// </summary>
        private void InitRepositoryItems()
        {
            repoSlaveDataModeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoSlaveDataModeCombo.AllowNullInput = DefaultBoolean.False;
            repoSlaveDataModeCombo.EditValueChanged += MonitorModeSlaveDataMode_32bitOnEditValueChanged;

            repoInputSignTypeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoInputSignTypeCombo.AllowNullInput = DefaultBoolean.False;

            repoCountModeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoCountModeCombo.AllowNullInput = DefaultBoolean.False;

            repoEncoderMulCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoEncoderMulCombo.AllowNullInput = DefaultBoolean.False;

            repoEncoderFilterTimeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoEncoderFilterTimeCombo.AllowNullInput = DefaultBoolean.False;

            repoMeasurementTypeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoMeasurementTypeCombo.AllowNullInput = DefaultBoolean.False;

            repoSpeedMeasurementUpdateIntervalCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoSpeedMeasurementUpdateIntervalCombo.AllowNullInput = DefaultBoolean.False;

            repoLinearSpeedUnitCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoLinearSpeedUnitCombo.AllowNullInput = DefaultBoolean.False;

            repoMeasureFloatingPointPrecisionCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoMeasureFloatingPointPrecisionCombo.AllowNullInput = DefaultBoolean.False;

            repoDICaptureModeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoDICaptureModeCombo.AllowNullInput = DefaultBoolean.False;

            repoDIIndexCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoDIIndexCombo.AllowNullInput = DefaultBoolean.False;
            repoDIIndexCombo.EditValueChanged += DIOnEditValueChanged;

            repoDIFunctionCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoDIFunctionCombo.AllowNullInput = DefaultBoolean.False;

            repoDOIndexCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoDOIndexCombo.AllowNullInput = DefaultBoolean.False;
            repoDOIndexCombo.EditValueChanged += DOOnEditValueChanged;

            repoControlModeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoControlModeCombo.AllowNullInput = DefaultBoolean.False;

            repoDOIntSrcCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoDOIntSrcCombo.AllowNullInput = DefaultBoolean.False;

            repoDOIntStatusCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoDOIntStatusCombo.AllowNullInput = DefaultBoolean.False;

            repoCompareConditionCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoCompareConditionCombo.AllowNullInput = DefaultBoolean.False;

            repoOutputStateCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoOutputStateCombo.AllowNullInput = DefaultBoolean.False;

            // The shared spin shows whole numbers only; CustomRowCellEditForEditing sets its
            // limits per row.
            repoCommonSpin.AllowNullInput = DefaultBoolean.False;
            repoCommonSpin.IsFloatValue = false;
            repoCommonSpin.EditMask = "f0";

            repoSinglePulseDistanceSpin.AllowNullInput = DefaultBoolean.False;
            // The single pulse distance editor accepts fractions and cannot go below zero.
            // CellValueChanged also writes 0 for negative or unreadable input.
            repoSinglePulseDistanceSpin.IsFloatValue = true;
            repoSinglePulseDistanceSpin.MinValue = 0;

            // Fills the combo lists now if IniLanguage already ran before load; otherwise they
            // stay empty until IniLanguage fills them.
            UpdateRepositoryItemsText();
        }

        /// <summary>
        /// Chooses the editor for the Value cell from the row's HCIndex. Several rows share one
        /// repository item, so per-row state such as spin limits and module-dependent item lists is
        /// reset here on every request. Status, register and unlisted rows get no custom editor.
        /// </summary>
        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            switch ((HCIndex)(sender as GridView).GetRowCellValue(e.RowHandle, "Index"))
            {
                case HCIndex.MonitorModeSlaveDataMode:
                case HCIndex.SlaveDataMode:
                    e.RepositoryItem = repoSlaveDataModeCombo;
                    break;
                case HCIndex.InputSignType:
                    // For the module name and hardware version tested here, the input sign list is
                    // cut down to its first entry. It stays that way until
                    // UpdateRepositoryItemsText refills it on the next language change.
                    if (m_HC_Model.ModuleName == "GF2-HC01T" && m_HC_Model.HardwareVersion == "V01")
                    {
                        this.repoInputSignTypeCombo.Items.Clear();
                        this.repoInputSignTypeCombo.Items.Add("CH1 source & CH2 source");
                    }
                    e.RepositoryItem = repoInputSignTypeCombo;
                    break;
                case HCIndex.CountMode:
                    e.RepositoryItem = repoCountModeCombo;
                    break;
                case HCIndex.DefaultCount:
                    // DefaultCount and CompareValue use the full int range. EncoderResolution and
                    // LinearSpeedRadius use 1 to 65535, and HoldingTime uses 0 to 65535, which fit
                    // the ushort fields they are written to.
                    repoCommonSpin.MinValue = int.MinValue;
                    repoCommonSpin.MaxValue = int.MaxValue;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case HCIndex.EncoderMul:
                    e.RepositoryItem = repoEncoderMulCombo;
                    break;
                case HCIndex.EncoderResolution:
                    repoCommonSpin.MinValue = 1;
                    repoCommonSpin.MaxValue = 65535;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case HCIndex.EncoderFilterTime:
                    e.RepositoryItem = repoEncoderFilterTimeCombo;
                    break;
                case HCIndex.Measurement1Type:
                case HCIndex.Measurement2Type:
                    // The measurement type list is rebuilt on every request: seven choices for
                    // every module, plus the eighth only for names matching the pattern tested
                    // here. MeasurementTypeReverse still recognises the eighth text for any
                    // module.
                    this.repoMeasurementTypeCombo.Items.Clear();
                    this.repoMeasurementTypeCombo.Items.Add(m_LanguageModel.Selection_MeasurementType1);
                    this.repoMeasurementTypeCombo.Items.Add(m_LanguageModel.Selection_MeasurementType2);
                    this.repoMeasurementTypeCombo.Items.Add(m_LanguageModel.Selection_MeasurementType3);
                    this.repoMeasurementTypeCombo.Items.Add(m_LanguageModel.Selection_MeasurementType4);
                    this.repoMeasurementTypeCombo.Items.Add(m_LanguageModel.Selection_MeasurementType5);
                    this.repoMeasurementTypeCombo.Items.Add(m_LanguageModel.Selection_MeasurementType6);
                    this.repoMeasurementTypeCombo.Items.Add(m_LanguageModel.Selection_MeasurementType7);
                    if (m_HC_Model.ModuleName.Contains("GX-HC100"))//只有HC100該項
                    {
                        this.repoMeasurementTypeCombo.Items.Add(m_LanguageModel.Selection_MeasurementType8);
                    }
                    e.RepositoryItem = repoMeasurementTypeCombo;
                    break;
                case HCIndex.SpeedMeasurementUpdateInterval:
                    e.RepositoryItem = repoSpeedMeasurementUpdateIntervalCombo;
                    break;
                case HCIndex.LinearSpeedRadius:
                    repoCommonSpin.MinValue = 1;
                    repoCommonSpin.MaxValue = 65535;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case HCIndex.LinearSpeedUnit:
                    e.RepositoryItem = repoLinearSpeedUnitCombo;
                    break;
                case HCIndex.SinglePulseDistance:
                    e.RepositoryItem = repoSinglePulseDistanceSpin;
                    break;
                case HCIndex.Measure1FloatingPointPrecision:
                case HCIndex.Measure2FloatingPointPrecision:
                    e.RepositoryItem = repoMeasureFloatingPointPrecisionCombo;
                    break;
                case HCIndex.DICaptureMode:
                    e.RepositoryItem = repoDICaptureModeCombo;
                    break;
                case HCIndex.DIIndex:
                    // DI0 and DI1 are always offered; DI2 and DI3 only for names matching the
                    // pattern tested here. DIOnEditValueChanged maps each text back to DIIndex 0
                    // to 3.
                    this.repoDIIndexCombo.Items.Clear();
                    this.repoDIIndexCombo.Items.Add("DI0");
                    this.repoDIIndexCombo.Items.Add("DI1");
                    if (m_HC_Model.ModuleName.Contains("GX-HC110"))
                    {
                        this.repoDIIndexCombo.Items.Add("DI2");
                        this.repoDIIndexCombo.Items.Add("DI3");
                    }
                    e.RepositoryItem = repoDIIndexCombo;
                    break;
                case HCIndex.DIFunction:
                    // The DI function list depends on the module: four choices for the two-channel
                    // name pattern, or five for the single-channel patterns. A name matching
                    // neither leaves the list empty.
                    this.repoDIFunctionCombo.Items.Clear();
                    if (m_HC_Model.ModuleName.Contains("GX-HC100"))
                    {
                        this.repoDIFunctionCombo.Items.Add(m_LanguageModel.Selection_HC100_DIFunc1);
                        this.repoDIFunctionCombo.Items.Add(m_LanguageModel.Selection_HC100_DIFunc2);
                        this.repoDIFunctionCombo.Items.Add(m_LanguageModel.Selection_HC100_DIFunc3);
                        this.repoDIFunctionCombo.Items.Add(m_LanguageModel.Selection_HC100_DIFunc4);
                    }
                    else if (m_HC_Model.ModuleName == "GF2-HC02T" || m_HC_Model.ModuleName.Contains("GX-HC110"))
                    {
                        this.repoDIFunctionCombo.Items.Add(m_LanguageModel.Selection_HC02T_HC110_DIFunc1);
                        this.repoDIFunctionCombo.Items.Add(m_LanguageModel.Selection_HC02T_HC110_DIFunc2);
                        this.repoDIFunctionCombo.Items.Add(m_LanguageModel.Selection_HC02T_HC110_DIFunc3);
                        this.repoDIFunctionCombo.Items.Add(m_LanguageModel.Selection_HC02T_HC110_DIFunc4);
                        this.repoDIFunctionCombo.Items.Add(m_LanguageModel.Selection_HC02T_HC110_DIFunc5);
                    }
                    e.RepositoryItem = repoDIFunctionCombo;
                    break;
                case HCIndex.DOIndex:
                    e.RepositoryItem = repoDOIndexCombo;
                    break;
                case HCIndex.ControlMode:
                    e.RepositoryItem = repoControlModeCombo;
                    break;
                case HCIndex.DOIntSrc:
                    this.repoDOIntSrcCombo.Items.Clear();
                    this.repoDOIntSrcCombo.Items.Add("DI0");
                    this.repoDOIntSrcCombo.Items.Add("DI1");
                    if (m_HC_Model.ModuleName.Contains("GX-HC110"))
                    {
                        this.repoDOIntSrcCombo.Items.Add("DI2");
                        this.repoDOIntSrcCombo.Items.Add("DI3");
                    }
                    e.RepositoryItem = repoDOIntSrcCombo;
                    break;
                case HCIndex.DOIntStatus:
                    e.RepositoryItem = repoDOIntStatusCombo;
                    break;
                case HCIndex.CompareValue:
                    repoCommonSpin.MinValue = int.MinValue;
                    repoCommonSpin.MaxValue = int.MaxValue;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case HCIndex.CompareCondition:
                    e.RepositoryItem = repoCompareConditionCombo;
                    break;
                case HCIndex.OutputState:
                    e.RepositoryItem = repoOutputStateCombo;
                    break;
                case HCIndex.HoldingTime:
                    repoCommonSpin.MinValue = 0;
                    repoCommonSpin.MaxValue = 65535;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case HCIndex.FirmwareVersion:
                case HCIndex.HardwareVersion:
                case HCIndex.SerialNumber:
                    e.RepositoryItem = repoCommonText;
                    break;
                case HCIndex.SystemStatus:
                case HCIndex.PollingStatus:
                case HCIndex.RegisterData:
                default:
                    break;

            }
        }

        /// <summary>
        /// Applies a new DO selection at once. The picked text sets m_HC_Model.DOIndex, and the
        /// whole settings grid is rebuilt so the DO group shows that output's mode and compare
        /// sets. Focus and scroll position are saved first, because the rebuild replaces every row,
        /// and are restored only if the old row handle still exists.
        /// </summary>
        private void DOOnEditValueChanged(object sender, EventArgs e)
        {
            // 取得目前選取值
            string tempDOIndex = (string)(sender as ComboBoxEdit).SelectedItem;

            // 先暫存當前在編輯時的各種狀態
            var gridView = this.ModuleProductInfoGridView;

            // 暫存當前 focused cell
            int focusedRowHandle = gridView.FocusedRowHandle;
            GridColumn focusedColumn = gridView.FocusedColumn;

            // 暫存當前捲動位置
            int topRowIndex = gridView.TopRowIndex;

            // A text outside DO0 to DO3 leaves DOIndex unchanged, but the grid is still rebuilt.
            switch (tempDOIndex)
            {
                case "DO0":
                    m_HC_Model.DOIndex = 0;
                    break;
                case "DO1":
                    m_HC_Model.DOIndex = 1;
                    break;
                case "DO2":
                    m_HC_Model.DOIndex = 2;
                    break;
                case "DO3":
                    m_HC_Model.DOIndex = 3;
                    break;
            }

            // 重新載入資料
            LoadModelDataToGridView();

            // --- 資料更新後，試圖還原之前的狀態 ---

            // 還原 FocusedCell (行數要確定不超過 RowCount)
            if (focusedRowHandle >= 0 && focusedRowHandle < gridView.RowCount)
            {
                // 還原焦點所在儲存格
                gridView.FocusedRowHandle = focusedRowHandle;
                if (focusedColumn != null)
                    gridView.FocusedColumn = focusedColumn;

                // 還原捲動位置
                if (topRowIndex >= 0 && topRowIndex < gridView.RowCount)
                {
                    gridView.TopRowIndex = topRowIndex;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as DOOnEditValueChanged for the DI selector. DIIndex decides
        /// which DIFuncList entry the DI function row shows, so the grid is rebuilt and focus and
        /// scroll are restored.
        /// </summary>
        private void DIOnEditValueChanged(object sender, EventArgs e)
        {
            // 取得目前選取值
            string tempDIIndex = (string)(sender as ComboBoxEdit).SelectedItem;

            // 先暫存當前在編輯時的各種狀態
            var gridView = this.ModuleProductInfoGridView;

            // 暫存當前 focused cell
            int focusedRowHandle = gridView.FocusedRowHandle;
            GridColumn focusedColumn = gridView.FocusedColumn;

            // 暫存當前捲動位置
            int topRowIndex = gridView.TopRowIndex;

            // A text outside DI0 to DI3 leaves DIIndex unchanged, while the rebuild below still
            // runs.
            switch (tempDIIndex)
            {
                case "DI0":
                    m_HC_Model.DIIndex = 0;
                    break;
                case "DI1":
                    m_HC_Model.DIIndex = 1;
                    break;
                case "DI2":
                    m_HC_Model.DIIndex = 2;
                    break;
                case "DI3":
                    m_HC_Model.DIIndex = 3;
                    break;
            }

            // 重新載入資料
            LoadModelDataToGridView();

            // --- 資料更新後，試圖還原之前的狀態 ---

            // 還原 FocusedCell (行數要確定不超過 RowCount)
            if (focusedRowHandle >= 0 && focusedRowHandle < gridView.RowCount)
            {
                // 還原焦點所在儲存格
                gridView.FocusedRowHandle = focusedRowHandle;
                if (focusedColumn != null)
                    gridView.FocusedColumn = focusedColumn;

                // 還原捲動位置
                if (topRowIndex >= 0 && topRowIndex < gridView.RowCount)
                {
                    gridView.TopRowIndex = topRowIndex;
                }
            }
        }

        /// <summary>
        /// Writes the monitor byte order into the model as soon as the combo changes.
        /// CellValueChanged has no case for MonitorModeSlaveDataMode, so this handler is the only
        /// path by which that row's choice reaches m_HC_Model. Later polls decode registers with
        /// it.
        /// </summary>
        private void MonitorModeSlaveDataMode_32bitOnEditValueChanged(object sender, EventArgs e)
        {
            string tempSlaveDataMode = (string)(sender as ComboBoxEdit).SelectedItem;
            m_HC_Model.MonitorModeSlaveDataMode_32bit = SlaveDataModeReverse(tempSlaveDataMode);
        }

        /// <summary>
        /// Writes an edited Value cell back into m_HC_Model. The row handle is used directly as the
        /// m_OnlineGridData index; HCIndex picks the field and ChannelIndex picks the channel or
        /// compare set. Text that matches no choice becomes null in the model. Any exception, such
        /// as Byte.Parse failing in FilterLevelReverse, is swallowed, and the change flag is not
        /// set.
        /// </summary>
        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView tempSender = sender as GridView;
            try
            {
                // The cell is read as text because every row stores its value as display text.
                // Null becomes an empty string, which ToNullable turns into null.
                string tempValue = tempSender.GetRowCellValue(e.RowHandle, "Value")?.ToString() ?? "";
                if (tempValue == null)
                {
                    return;
                }

                ModuleGridView_Model<HCIndex> tempModelData = m_OnlineGridData[e.RowHandle];
                int tempChannelIndex = tempModelData.ChannelIndex;
                HCIndex tempGridIndex = tempModelData.Index;

                switch (tempGridIndex)
                {
                    case HCIndex.SlaveDataMode:
                        m_HC_Model.DataMode_32bits = SlaveDataModeReverse(tempValue);
                        break;
                    case HCIndex.InputSignType:
                        m_HC_Model.InputSignType = InputSignTypeReverse(tempValue);
                        break;
                    case HCIndex.CountMode:
                        m_HC_Model.ChannelSetting[tempChannelIndex].CountMode = CountModeReverse(tempValue);
                        break;
                    case HCIndex.DefaultCount:
                        m_HC_Model.ChannelSetting[tempChannelIndex].DefaultCount = ToNullable<int>(tempValue);
                        break;
                    case HCIndex.EncoderMul:
                        m_HC_Model.ChannelSetting[tempChannelIndex].EncoderMul = EncoderMulReverse(tempValue);
                        break;
                    case HCIndex.EncoderResolution:
                        m_HC_Model.ChannelSetting[tempChannelIndex].EncoderResolution = ToNullable<ushort>(tempValue);
                        break;
                    case HCIndex.EncoderFilterTime:
                        m_HC_Model.ChannelSetting[tempChannelIndex].EncoderFilterLevel = FilterLevelReverse(tempValue);
                        break;
                    case HCIndex.Measurement1Type:
                        m_HC_Model.ChannelSetting[tempChannelIndex].MeasureProty.Measurement1Type = MeasurementTypeReverse(tempValue);
                        break;
                    case HCIndex.Measurement2Type:
                        m_HC_Model.ChannelSetting[tempChannelIndex].MeasureProty.Measurement2Type = MeasurementTypeReverse(tempValue);
                        break;
                    case HCIndex.SpeedMeasurementUpdateInterval:
                        m_HC_Model.ChannelSetting[tempChannelIndex].MeasureProty.SpeedMeasureUpdateInterval = SpeedMeasureUpdateIntervalReverse(tempValue);
                        break;
                    case HCIndex.LinearSpeedRadius:
                        m_HC_Model.ChannelSetting[tempChannelIndex].MeasureProty.Radius = ToNullable<ushort>(tempValue);
                        break;
                    case HCIndex.LinearSpeedUnit:
                        m_HC_Model.ChannelSetting[tempChannelIndex].MeasureProty.Velocity = LinearSpeedUnitReverse(tempValue);
                        break;
                    case HCIndex.SinglePulseDistance:
                        // A negative or unparsable distance is stored as 0. For example, "-1.5"
                        // and "abc" both give 0, while "2.5" is kept under a culture that uses a
                        // dot for decimals.
                        float? tempSinglePulseDistance = ToNullable<float>(tempValue);
                        if (tempSinglePulseDistance != null && tempSinglePulseDistance >= 0)
                        {
                            m_HC_Model.ChannelSetting[tempChannelIndex].MeasureProty.SinglePulseDistance = tempSinglePulseDistance.Value;
                        }
                        else
                        {
                            m_HC_Model.ChannelSetting[tempChannelIndex].MeasureProty.SinglePulseDistance = 0;
                        }
                        break;
                    case HCIndex.Measure1FloatingPointPrecision:
                        m_HC_Model.ChannelSetting[tempChannelIndex].MeasureProty.Measure1FloatingPointPrecision = FloatingPointPrecisionReverse(tempValue);
                        break;
                    case HCIndex.Measure2FloatingPointPrecision:
                        m_HC_Model.ChannelSetting[tempChannelIndex].MeasureProty.Measure2FloatingPointPrecision = FloatingPointPrecisionReverse(tempValue);
                        break;
                    case HCIndex.DICaptureMode:
                        m_HC_Model.ChannelSetting[tempChannelIndex].DICaptureMode = DICaptureModeReverse(tempValue);
                        break;
                    // For the two-channel name pattern the DI function goes into the single DIFunc
                    // field. For the single-channel patterns it goes into DIFuncList at the
                    // current DIIndex, so the DI selector row decides which entry changes.
                    case HCIndex.DIFunction:
                        if (m_HC_Model.ModuleName.Contains("GX-HC100"))
                        {
                            m_HC_Model.DIFunc = HC100DIFunctionReverse(tempValue);
                        }
                        else if (m_HC_Model.ModuleName.Contains("GF2-HC02T") || m_HC_Model.ModuleName.Contains("GX-HC110"))
                        {
                            m_HC_Model.DIFuncList[m_HC_Model.DIIndex] = HC02TAndHC110DIFunctionReverse(tempValue);
                        }
                        break;
                    case HCIndex.ControlMode:
                        // DO mode and compare edits go to the output chosen by DOIndex; compare
                        // edits take their set from the row's ChannelIndex.
                        m_HC_Model.DOMode[m_HC_Model.DOIndex].ControlMode = DOControlModeReverse(tempValue);
                        break;
                    case HCIndex.DOIntSrc:
                        m_HC_Model.DOMode[m_HC_Model.DOIndex].DOIntSrc = DOIntSrcReverse(tempValue);
                        break;
                    case HCIndex.DOIntStatus:
                        m_HC_Model.DOMode[m_HC_Model.DOIndex].DOIntStatus = DOIntStatusReverse(tempValue);
                        break;
                    case HCIndex.CompareValue:
                        m_HC_Model.DOCompare[m_HC_Model.DOIndex][tempChannelIndex].CompareValue = ToNullable<int>(tempValue);
                        break;
                    case HCIndex.CompareCondition:
                        m_HC_Model.DOCompare[m_HC_Model.DOIndex][tempChannelIndex].CompareCondition = CompareConditionReverse(tempValue);
                        break;
                    case HCIndex.OutputState:
                        m_HC_Model.DOCompare[m_HC_Model.DOIndex][tempChannelIndex].OutputState = CompareOutputStateReverse(tempValue);
                        break;
                    case HCIndex.HoldingTime:
                        m_HC_Model.DOCompare[m_HC_Model.DOIndex][tempChannelIndex].HoldingTime = ToNullable<ushort>(tempValue);
                        break;
                    case HCIndex.SystemStatus:
                    case HCIndex.PollingStatus:
                    case HCIndex.RegisterData:
                    case HCIndex.FirmwareVersion:
                    case HCIndex.HardwareVersion:
                    case HCIndex.SerialNumber:
                    default:
                        break;

                }
                // The unsaved-change flag is raised only under the two project-setting features.
                // In any other feature, edits still change the model but set no flag.
                if (FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting
                    || FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting)
                {
                    FmMain.IsChangeValue = true;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Parses text into a nullable number with Convert.ChangeType, which uses the current
        /// culture. Blank text and any conversion failure give null. For example, "70000" overflows
        /// a ushort and "1.5" is not a valid int, so both return null.
        /// </summary>
        private T? ToNullable<T>(string? s) where T : struct
        {
            if (string.IsNullOrWhiteSpace(s)) return null;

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
        /// Reverses SlaveDataModeConvert by comparing against the current language texts, so it
        /// matches only text produced under the language still loaded. Anything else, including
        /// ResponseError, returns null.
        /// </summary>
        private byte? SlaveDataModeReverse(string value)
        {
            if (value == m_LanguageModel.DCBA)
                return 0;
            else if (value == m_LanguageModel.ABCD)
                return 1;
            else if (value == m_LanguageModel.CDAB)
                return 2;
            else if (value == m_LanguageModel.BADC)
                return 3;
            else
                return null;
        }

        private byte? InputSignTypeReverse(string tempInputSignType)
        {
            if (tempInputSignType == "CH1 source & CH2 source")
                return 0;
            else if (tempInputSignType == "CH1 sink & CH2 source")
                return 1;
            else if (tempInputSignType == "CH1 source & CH2 sink")
                return 2;
            else if (tempInputSignType == "CH1 sink & CH2 sink")
                return 3;
            else
                return null;
        }

        public byte? HC100DIFunctionReverse(string tempHC100DIFunc)
        {
            if (tempHC100DIFunc == m_LanguageModel.Selection_HC100_DIFunc1)
                return 0;
            else if (tempHC100DIFunc == m_LanguageModel.Selection_HC100_DIFunc2)
                return 1;
            else if (tempHC100DIFunc == m_LanguageModel.Selection_HC100_DIFunc3)
                return 2;
            else if (tempHC100DIFunc == m_LanguageModel.Selection_HC100_DIFunc4)
                return 3;
            else
                return null;
        }

        public byte? HC02TAndHC110DIFunctionReverse(string tempHC110DIFunc)
        {
            if (tempHC110DIFunc == m_LanguageModel.Selection_HC02T_HC110_DIFunc1)
                return 0;
            else if (tempHC110DIFunc == m_LanguageModel.Selection_HC02T_HC110_DIFunc2)
                return 1;
            else if (tempHC110DIFunc == m_LanguageModel.Selection_HC02T_HC110_DIFunc3)
                return 2;
            else if (tempHC110DIFunc == m_LanguageModel.Selection_HC02T_HC110_DIFunc4)
                return 3;
            else if (tempHC110DIFunc == m_LanguageModel.Selection_HC02T_HC110_DIFunc5)
                return 4;
            else
                return null;
        }

        private byte? DICaptureModeReverse(string tempCaptureMode)
        {
            if (tempCaptureMode == m_LanguageModel.Selection_DICaptureMode1)
                return 0;
            else if (tempCaptureMode == m_LanguageModel.Selection_DICaptureMode2)
                return 1;
            else if (tempCaptureMode == m_LanguageModel.Selection_DICaptureMode3)
                return 2;
            else
                return null;
        }

        private byte? CountModeReverse(string value)
        {
            if (value == m_LanguageModel.Selection_CountMode1)
                return 0;
            else if (value == m_LanguageModel.Selection_CountMode2)
                return 1;
            else if (value == m_LanguageModel.Selection_CountMode3)
                return 2;
            else if (value == m_LanguageModel.Selection_CountMode4)
                return 3;
            else
                return null;
        }

        private byte? EncoderMulReverse(string tempEncoderMul)
        {
            return tempEncoderMul switch
            {
                "1x" => 0,
                "2x" => 1,
                "4x" => 2,
                _ => null
            };
        }

        /// <summary>
        /// The no-filter text gives 0 and the error text gives null. Any other text is parsed as a
        /// byte, so the digits 1 to 15 from the combo give their own value. Non-numeric text
        /// throws, and CellValueChanged's catch leaves the model unchanged.
        /// </summary>
        private byte? FilterLevelReverse(string tempFilterLevel)
        {
            if (tempFilterLevel == m_LanguageModel.Selection_NoFilter)
            {
                return 0;
            }
            else if (tempFilterLevel == m_LanguageModel.ResponseError)
            {
                return null;
            }
            else
            {
                return Byte.Parse(tempFilterLevel);
            }
        }

        private byte? MeasurementTypeReverse(string tempMeasurementType)
        {
            if (tempMeasurementType == m_LanguageModel.Selection_MeasurementType1)
                return 0;
            else if (tempMeasurementType == m_LanguageModel.Selection_MeasurementType2)
                return 1;
            else if (tempMeasurementType == m_LanguageModel.Selection_MeasurementType3)
                return 2;
            else if (tempMeasurementType == m_LanguageModel.Selection_MeasurementType4)
                return 3;
            else if (tempMeasurementType == m_LanguageModel.Selection_MeasurementType5)
                return 4;
            else if (tempMeasurementType == m_LanguageModel.Selection_MeasurementType6)
                return 5;
            else if (tempMeasurementType == m_LanguageModel.Selection_MeasurementType7)
                return 6;
            else if (tempMeasurementType == m_LanguageModel.Selection_MeasurementType8)
                return 7;
            else
                return null;
        }

        private byte? SpeedMeasureUpdateIntervalReverse(string tempSpeedMeasureUpdateInterval)
        {
            return tempSpeedMeasureUpdateInterval switch
            {
                "3ms" => 0,
                "10ms" => 1,
                "20ms" => 2,
                "50ms" => 3,
                "100ms" => 4,
                "200ms" => 5,
                "500ms" => 6,
                "1000ms" => 7,
                "2000ms" => 8,
                _ => null,
            };
        }

        /// <summary>
        /// The Invalid text maps back to 0, matching LinearSpeedUnitConvert, so the unit row
        /// round-trips every code from 0 to 3.
        /// </summary>
        private byte? LinearSpeedUnitReverse(string tempLinearSpeedUnit)
        {
            if (tempLinearSpeedUnit == m_LanguageModel.Invalid)
                return 0;
            else if (tempLinearSpeedUnit == "mm/ms")
                return 1;
            else if (tempLinearSpeedUnit == "mm/s")
                return 2;
            else if (tempLinearSpeedUnit == "m/min")
                return 3;
            else
                return null;
        }

        private byte? FloatingPointPrecisionReverse(string tempFloatingPointPrecision)
        {
            if (tempFloatingPointPrecision == $"1" + m_LanguageModel.Digits)
                return 1;
            else if (tempFloatingPointPrecision == $"2" + m_LanguageModel.Digits)
                return 2;
            else if (tempFloatingPointPrecision == $"3" + m_LanguageModel.Digits)
                return 3;
            else if (tempFloatingPointPrecision == $"4" + m_LanguageModel.Digits)
                return 4;
            else
                return null;
        }

        private byte? DOControlModeReverse(string tempDOControlMode)
        {
            if (tempDOControlMode == m_LanguageModel.Selection_DOMode1)
                return 0;
            else if (tempDOControlMode == m_LanguageModel.Selection_DOMode2)
                return 1;
            else if (tempDOControlMode == m_LanguageModel.Selection_DOMode3)
                return 2;
            else if (tempDOControlMode == m_LanguageModel.Selection_DOMode4)
                return 3;
            else
                return null;
        }

        private byte? DOIntSrcReverse(string tempDOIntSrc)
        {
            if (tempDOIntSrc == "DI0")
                return 0;
            else if (tempDOIntSrc == "DI1")
                return 1;
            else if (tempDOIntSrc == "DI2")
                return 2;
            else if (tempDOIntSrc == "DI3")
                return 3;
            else
                return null;
        }

        private byte? DOIntStatusReverse(string tempDOIntStatus)
        {
            if (tempDOIntStatus == m_LanguageModel.OFF)
                return 0;
            else if (tempDOIntStatus == m_LanguageModel.ON)
                return 1;
            else
                return null;
        }
        private byte? CompareConditionReverse(string tempCompareCondition)
        {
            if (tempCompareCondition == m_LanguageModel.Selection_CompareCondition1)
                return 0;
            else if (tempCompareCondition == m_LanguageModel.Selection_CompareCondition2)
                return 1;
            else if (tempCompareCondition == m_LanguageModel.Selection_CompareCondition3)
                return 2;
            else if (tempCompareCondition == m_LanguageModel.Selection_CompareCondition4)
                return 3;
            else
                return null;
        }
        private byte? CompareOutputStateReverse(string tempCompareOutputState)
        {
            if (tempCompareOutputState == m_LanguageModel.OFF)
                return 0;
            else if (tempCompareOutputState == m_LanguageModel.ON)
                return 1;
            else
                return null;
        }

        /// <summary>
        /// Decides whether a Value cell may open an editor. It refuses when the model or language
        /// is missing or the cell is null, and in import mode only the DI and DO index rows stay
        /// editable. Setting rows that show ResponseError are locked, status, register and version
        /// rows are always locked, and the DI and DO index selectors are always allowed.
        /// </summary>
        private void ModuleProductInfoGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (m_LanguageModel == null || m_HC_Model == null)
            {
                e.Cancel = true;
                return;
            }
            GridView tempSender = sender as GridView;
            // Reads the focused row, because the editor is about to open on it.
            string tempResponse = tempSender.GetRowCellValue(tempSender.FocusedRowHandle, "Value")?.ToString();
            if (tempResponse == null)
            {
                e.Cancel = true;
                return;
            }

            string tempErrorValue = m_LanguageModel.ResponseError;

            HCIndex tempIndex = (HCIndex)tempSender.GetRowCellValue(tempSender.FocusedRowHandle, "Index");

            #region 匯入模式
            if (ModuleImportMode)
            {
                if (tempIndex != HCIndex.DOIndex
                    && tempIndex != HCIndex.DIIndex)
                {
                    e.Cancel = true;
                    return;
                }
            }
            #endregion
            switch (tempIndex)
            {
                case HCIndex.SlaveDataMode:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.InputSignType:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.CountMode:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.DefaultCount:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.EncoderMul:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.EncoderResolution:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.EncoderFilterTime:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.Measurement1Type:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.Measurement2Type:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.SpeedMeasurementUpdateInterval:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.LinearSpeedRadius:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.LinearSpeedUnit:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.SinglePulseDistance:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.Measure1FloatingPointPrecision:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.Measure2FloatingPointPrecision:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.DICaptureMode:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.DIFunction:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.ControlMode:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.DOIntSrc:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.DOIntStatus:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.CompareValue:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.CompareCondition:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.OutputState:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.HoldingTime:
                    if (tempResponse == tempErrorValue)
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case HCIndex.FirmwareVersion:
                    e.Cancel = true;
                    break;
                case HCIndex.HardwareVersion:
                    e.Cancel = true;
                    break;
                case HCIndex.SerialNumber:
                    e.Cancel = true;
                    break;
                case HCIndex.SystemStatus:
                    e.Cancel = true;
                    break;
                case HCIndex.PollingStatus:
                    e.Cancel = true;
                    break;
                case HCIndex.RegisterData:
                    e.Cancel = true;
                    break;
                // The selectors stay editable in every mode, since a pick only changes DIIndex or
                // DOIndex and reloads the grid.
                case HCIndex.DOIndex:
                    break;
                case HCIndex.DIIndex:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Grays the Value cell of any row showing ResponseError and leaves the caption column in
        /// its normal colour. It is attached only outside import mode.
        /// </summary>
        private void ModuleProductInfoGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (m_LanguageModel == null)
            {
                return;
            }
            object tempCellValue = (sender as GridView).GetRowCellValue(e.RowHandle, "Value");
            if (tempCellValue == null)
            {
                return;
            }
            if (tempCellValue.ToString() == m_LanguageModel.ResponseError)
            {
                if (e.Column.FieldName == "Value")
                {
                    e.Appearance.ForeColor = Color.DarkGray;
                }
            }
        }

        /// <summary>
        /// True only when the module name contains the prefix tested here; a null model or null
        /// name gives false. Its result becomes the isModbusTCP flag that trims rows in both
        /// builders.
        /// </summary>
        private bool IsCSeries()
        {
            return m_HC_Model?.ModuleName?.Contains("GF2-") ?? false;
        }
        #endregion
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: one grid filling the whole control. The view groups on the hidden Group
        /// column (colID) and sorts it ascending, so the numbered group captions come out in order.
        /// Headers, indicator and group panel are hidden, and Value is the only editable visible
        /// column. The Index column stays hidden, but the event handlers read it to identify each
        /// row.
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
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(582, 363);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ModuleProductInfoGrid
            // 
            this.ModuleProductInfoGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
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
            this.ModuleProductInfoGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colSpecificationsType,
            this.colItem,
            this.colItemIndex,
            this.colchIndex});
            this.ModuleProductInfoGridView.DetailHeight = 391;
            this.ModuleProductInfoGridView.GridControl = this.ModuleProductInfoGrid;
            this.ModuleProductInfoGridView.GroupCount = 1;
            this.ModuleProductInfoGridView.GroupFormat = "[#image]{1} {2}";
            this.ModuleProductInfoGridView.Name = "ModuleProductInfoGridView";
            this.ModuleProductInfoGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowFilter = false;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowSort = false;
            this.ModuleProductInfoGridView.OptionsMenu.EnableColumnMenu = false;
            this.ModuleProductInfoGridView.OptionsView.ShowColumnHeaders = false;
            this.ModuleProductInfoGridView.OptionsView.ShowGroupPanel = false;
            this.ModuleProductInfoGridView.OptionsView.ShowIndicator = false;
            this.ModuleProductInfoGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colID, DevExpress.Data.ColumnSortOrder.Ascending)});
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
            this.colchIndex.Width = 96;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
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
            // HC_Plus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HC_Plus";
            this.Size = new System.Drawing.Size(582, 363);
            this.Load += new System.EventHandler(this.GXSeries_HC_Plus_Load);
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
