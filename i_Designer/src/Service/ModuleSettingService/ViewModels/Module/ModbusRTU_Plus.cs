/*
 * Shows the serial-port settings of one Modbus RTU module in a grouped DevExpress grid, one row
 * per setting, and writes the user's edits back into the module model. The host hands over the
 * model and sub-module lists, then calls IniLanguage, which fills the combo labels and builds the
 * rows through LoadModelDataToGridView by turning each raw byte of the current port's config into
 * text. Most edits return through CellValueChanged, which maps the text back to bytes with the
 * Reverse methods. The Port, Mode and BaudRate combos write the model as soon as a choice is made
 * and rebuild the grid. The model's m_CurrentPortIndex and CurrentPortMode are state shared by
 * every step, and import mode must be set before Load to restrict editing to the Port row.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Module;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleSettingService.Models.General;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Reflection;
using HslCommunication;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Fentavex.idesigner.ENUMS;
using i_Designer.Service.ModuleFeatureManagerService.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    /// <summary>
    /// Each instance edits one module; the model and its port list come from the host, and the grid
    /// rows in m_OnlineGridData are always rebuilt from them rather than kept as a separate copy.
    /// </summary>
    internal class ModbusRTU_Plus : XtraUserControl , IModuleCompareControl
    {
        /// <summary>
        /// Set by InitializeInfo and holds m_CurrentPortIndex and CurrentPortMode, which select the
        /// port config that every row and handler reads. While it is null, LoadModelDataToGridView
        /// and ShowingEditor return early.
        /// </summary>
        public Fentavex.idesigner.Models.Modules.ModbusRTU_Model m_ModbusRTU_Model = null;
        /// <summary>
        /// Indexed by m_CurrentPortIndex everywhere in this class, so it must hold an entry for
        /// each index the Port combo can select: 0 to 2 for Port 1 to Port 3.
        /// </summary>
        public List<ModbusRTUPortConfig_Model> m_ModbusRTUPortConfigList = null;
        private FeatureSupportResult_Model m_FeatureSupportResult_Model = null;
        /// <summary>
        /// Read by ModeOnEditValueChanged to find sub-modules bound to the current port. IsCSeries
        /// decides which of the two lists is read, so the matching one must be set before a mode is
        /// changed.
        /// </summary>
        private List<GXSeriesBusChild> m_CM111PlusSubModuleList = null;//目前的GXSeriesBus子節點
        private List<CSeriesBusChild> m_SP01TPlusSubModuleList = null;//目前的CSeriesBus子節點
        /// <summary>
        /// Read in the Load handler to choose which grid handlers are attached, and read again on
        /// each reload and editor opening. IniModuleImportMode must therefore run before the
        /// control loads for the handler choice to take effect.
        /// </summary>
        private bool ModuleImportMode = false;
        #region DataGrid資料
        /// <summary>
        /// One entry per shown row, cleared and refilled by LoadModelDataToGridView and bound as
        /// the grid's data source. CellValueChanged reads it by row handle to learn which setting
        /// changed.
        /// </summary>
        private List<ModuleGridView_Model<ModbusRTUIndex>> m_OnlineGridData = new List<ModuleGridView_Model<ModbusRTUIndex>>();//DataGrid在線資料

        /// <summary>
        /// Plain text editor for the info rows. ShowingEditor cancels editing on those rows, so it
        /// is used for display only.
        /// </summary>
        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        /// <summary>
        /// Each combo is created once and reused for every row of its kind. InitRepositoryItems
        /// sets how it behaves, and UpdateRepositoryItemsText refills its items whenever the
        /// language changes.
        /// </summary>
        private RepositoryItemComboBox repoModeEnableCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoPortCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoSerialModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoFormatCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoBaudRateCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoDataInputHandleModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoDataOutputModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoCharPitchCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoOutputModuleControlEnableCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoOutputModuleControlModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoPowerOnOutputModuleControlModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoCommunicationReturnModeCombo = new RepositoryItemComboBox();
        /// <summary>
        /// A single spin editor shared by every numeric row. CustomRowCellEditForEditing rewrites
        /// its bounds each time it assigns it to a row.
        /// </summary>
        private RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();

        #endregion
        /// <summary>
        /// Supplies the warning text shown when a mode change conflicts with bound sub-modules. Set
        /// by IniLanguage.
        /// </summary>
        LocalMessage_Model m_LocalMessageLangModel = null;//顯示語言包
        /// <summary>
        /// Source of every row label, localized combo item and the ResponseError text. It is null
        /// until IniLanguage runs, and LoadModelDataToGridView, UpdateRepositoryItemsText,
        /// ShowingEditor and RowCellStyle return early while it is null.
        /// </summary>
        private ModbusRTUInfo_Model m_LanguageModel = null;//顯示語言包
        public ModbusRTU_Plus()
        {
            // Only builds the designer controls. Grid handlers and editor setup are attached
            // later, in the Load handler.
            InitializeComponent();
        }
        /// <summary>
        /// 載入事件
        /// </summary> 
        private void ModbusRTU_Plus_Load(object sender, EventArgs e)
        {
            // In import mode no error styling is attached, and only the Port row gets its combo
            // editor. Only Port can be opened, as ShowingEditor allows.
            if (ModuleImportMode == false)
            {
                // The full handler maps each row's Index to its editor, including the spin bounds
                // for the numeric rows.
                ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;//單元格客制化選項
            }
            else
            {
                ModuleProductInfoGridView.CustomRowCellEditForEditing += (s, ev) =>
                {
                    // The as cast turns a cell that is not a ModbusRTUIndex into null, so the
                    // comparison is false and no editor is set instead of the cast throwing.
                    if ((s as GridView).GetRowCellValue(ev.RowHandle, "Index") as ModbusRTUIndex? == ModbusRTUIndex.Port)
                    {
                        ev.RepositoryItem = repoPortCombo;
                    }
                };
            }
            // Attached in both modes, because edits to combos other than Port are written back
            // only through this event.
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;//單元格值改變事件
            // Decides per row whether an editor may open at all. In import mode it blocks every
            // row but Port.
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;//顯示編輯器前事件
            if (ModuleImportMode == false)
            {
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;//單元格樣式事件
            }
            //創建時先將選項都先加進去
            InitRepositoryItems();
        }

        /// <summary>
        /// Models of any other type are ignored, and the previous model is kept.
        /// </summary>
        public void InitializeInfo(object model)
        {
            // A null argument also casts to null, so the stored model and port list are left as
            // they were.
            Fentavex.idesigner.Models.Modules.ModbusRTU_Model modbusRTU_Model = model as Fentavex.idesigner.Models.Modules.ModbusRTU_Model;
            if (modbusRTU_Model != null)
            {
                // Storing the model does not rebuild the grid. The rows refresh on the next
                // IniLanguage or LoadModelDataToGridView call.
                m_ModbusRTU_Model = modbusRTU_Model;
                // The port list is shared with the model, not copied. Edits made here go straight
                // into the module's per-port configs.
                m_ModbusRTUPortConfigList = modbusRTU_Model.ModbusRTUPortConfigList;
            }
        }
        /// <summary>
        /// 初始化模塊功能支援
        /// </summary>
        /// <param name="featureSupportResult_Model"></param>
        public void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }
        /// <summary>
        /// 初始化TagInfo
        /// </summary>
        /// <param name="tagInfo_Model"></param>
        public void InitializeTagInfo(List<TagInfoService.Models.TagInfo_Model> tagInfo_Model)
        {
        }
        /// <summary>
        /// 初始化子模塊列表
        /// </summary>       
        /// <param name="gxSeriesBusChildList"></param>
        public void InitializeSubModuleList(List<GXSeriesBusChild> gxSeriesBusChildList)
        {
            // Kept by reference. For modules that IsCSeries does not match, ModeOnEditValueChanged
            // reads this list to compare each sub-module's port and mode.
            m_CM111PlusSubModuleList = gxSeriesBusChildList;
        }
        public void InitializeSubModuleList(List<CSeriesBusChild> cSeriesBusChildList)
        {
            // Used instead of the GXSeries list whenever IsCSeries is true.
            m_SP01TPlusSubModuleList = cSeriesBusChildList;
        }

        /// <summary>
        /// 是否為模塊導入模式
        /// </summary>
        public void IniModuleImportMode()
        {
            // No code in this class sets the flag back to false, so once set it holds for the life
            // of the control.
            ModuleImportMode = true;
        }

        /// <summary>
        /// 初始化選項列表
        /// </summary>
        public void IniLanguage(Language_ENUM language_ENUM)
        {
            // A pending edit is committed under the old language first. The Reverse methods
            // compare against the current labels, so committing after the switch would fail to
            // match and store null.
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.PostEditor();
                // UpdateCurrentRow pushes the posted value into the row, which raises
                // CellValueChanged while the old labels are still the ones being matched.
                ModuleProductInfoGridView.UpdateCurrentRow();
            }

            // Both language packs are created again on each call. If a pack's type does not match
            // the cast, the field becomes null, and the later load and refill steps return early.
            m_LocalMessageLangModel = new LocalMessage_Info().DoLanguage(language_ENUM) as LocalMessage_Model;
            m_LanguageModel = new ModbusRTU_Info().DoLanguage(language_ENUM) as ModbusRTUInfo_Model;
            // The combo items are refilled before the grid reloads. This keeps the shown values
            // and the choices in the same language.
            UpdateRepositoryItemsText();            
            // Without a model only the combo items are refilled, and the grid keeps its current
            // rows.
            if (m_ModbusRTU_Model != null)
            {
                LoadModelDataToGridView();
            }
        }

        /// <summary>
        /// 更新選項文字
        /// </summary>
        private void UpdateRepositoryItemsText()
        {
            // InitRepositoryItems also calls this from Load. If no language is set yet, it does
            // nothing and the combos stay empty until IniLanguage.
            if (m_LanguageModel == null)
                return;
            // Each combo is cleared first, so a language switch replaces its labels instead of
            // adding a second set.
            repoModeEnableCombo.Items.Clear();
            repoModeEnableCombo.Items.Add(m_LanguageModel.Selection_ModeEnable1);
            repoModeEnableCombo.Items.Add(m_LanguageModel.Selection_ModeEnable2);
            repoPortCombo.Items.Clear();
            // Port labels are the same fixed text in every language. PortOnEditValueChanged and
            // PortConvert compare against these exact strings.
            repoPortCombo.Items.Add("Port 1");
            repoPortCombo.Items.Add("Port 2");
            repoPortCombo.Items.Add("Port 3");
            repoModeCombo.Items.Clear();
            repoModeCombo.Items.Add(m_LanguageModel.Selection_Slave);
            repoModeCombo.Items.Add(m_LanguageModel.Selection_Master);
            repoModeCombo.Items.Add(m_LanguageModel.Selection_FreePort);
            repoSerialModeCombo.Items.Clear();
            // Serial mode labels are not localized. SerialModeConvert and SerialModeReverse use
            // the same two strings: RTU for 0 and ASCII for 1.
            repoSerialModeCombo.Items.Add("RTU");
            repoSerialModeCombo.Items.Add("ASCII");
            repoFormatCombo.Items.Clear();
            // The list position of each format equals its raw code in FormatConvert and
            // FormatReverse. For example, N,8,1 is code 0 and O,7,2 is code 7.
            repoFormatCombo.Items.Add("N,8,1");
            repoFormatCombo.Items.Add("N,8,2");
            repoFormatCombo.Items.Add("E,8,1");
            repoFormatCombo.Items.Add("O,8,1");
            repoFormatCombo.Items.Add("E,7,1");
            repoFormatCombo.Items.Add("E,7,2");
            repoFormatCombo.Items.Add("O,7,1");
            repoFormatCombo.Items.Add("O,7,2");
            // The list order matches the raw baud codes used by BaudrateConvert and the timeout
            // tables, so 115200 (code 7) comes before 57600 (code 8). If the list were sorted by
            // speed, the combo order would no longer follow the codes.
            repoBaudRateCombo.Items.Clear();
            repoBaudRateCombo.Items.Add("1200");
            repoBaudRateCombo.Items.Add("2400");
            repoBaudRateCombo.Items.Add("4800");
            repoBaudRateCombo.Items.Add("9600");
            repoBaudRateCombo.Items.Add("14400");
            repoBaudRateCombo.Items.Add("19200");
            repoBaudRateCombo.Items.Add("38400");
            repoBaudRateCombo.Items.Add("115200");
            repoBaudRateCombo.Items.Add("57600");
            repoDataInputHandleModeCombo.Items.Clear();
            repoDataInputHandleModeCombo.Items.Add(m_LanguageModel.Selection_DataInputHandleMode1);
            repoDataInputHandleModeCombo.Items.Add(m_LanguageModel.Selection_DataInputHandleMode2);
            repoDataOutputModeCombo.Items.Clear();
            repoDataOutputModeCombo.Items.Add(m_LanguageModel.Selection_DataOutputMode1);
            repoDataOutputModeCombo.Items.Add(m_LanguageModel.Selection_DataOutputMode2);
            repoCharPitchCombo.Items.Clear();
            // The list positions match the CharPitch raw codes, from 1.5T as 0 to 200T as 7.
            repoCharPitchCombo.Items.Add("1.5T");
            repoCharPitchCombo.Items.Add("3.5T");
            repoCharPitchCombo.Items.Add("5T");
            repoCharPitchCombo.Items.Add("10T"); 
            repoCharPitchCombo.Items.Add("20T");
            repoCharPitchCombo.Items.Add("50T");
            repoCharPitchCombo.Items.Add("100T");
            repoCharPitchCombo.Items.Add("200T");
            repoOutputModuleControlEnableCombo.Items.Clear();
            // OFF is listed first because the converters map it to 0. The power-on combo uses the
            // same two labels in the same order.
            repoOutputModuleControlEnableCombo.Items.Add(m_LanguageModel.OFF);
            repoOutputModuleControlEnableCombo.Items.Add(m_LanguageModel.ON);            
            repoOutputModuleControlModeCombo.Items.Clear();
            repoOutputModuleControlModeCombo.Items.Add(m_LanguageModel.Selection_OutputModuleControlMode1);
            repoOutputModuleControlModeCombo.Items.Add(m_LanguageModel.Selection_OutputModuleControlMode2);
            repoPowerOnOutputModuleControlModeCombo.Items.Clear();
            repoPowerOnOutputModuleControlModeCombo.Items.Add(m_LanguageModel.OFF);
            repoPowerOnOutputModuleControlModeCombo.Items.Add(m_LanguageModel.ON);
            repoCommunicationReturnModeCombo.Items.Clear();
            repoCommunicationReturnModeCombo.Items.Add(m_LanguageModel.Selection_CommunicationReturnMode1);
            repoCommunicationReturnModeCombo.Items.Add(m_LanguageModel.Selection_CommunicationReturnMode2);           
        }
        /// <summary>
        /// 加載模塊資料至Grid
        /// </summary>
        public void LoadModelDataToGridView()
        {
            // Both the model and the language pack are needed. Labels and ResponseError come from
            // the language pack, so before IniLanguage runs this does nothing.
            if (m_ModbusRTU_Model == null || m_LanguageModel == null)
            {
                return;
            }
            //隱藏編輯器
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                // HideEditor closes the editor without posting, so a value still being typed is
                // dropped before the rows are replaced.
                ModuleProductInfoGridView.HideEditor();
            }
            //開始更新Grid
            ModuleProductInfoGridView.BeginUpdate();
            // BeginUpdate is paired with EndUpdate in the finally block, so an exception while
            // building rows still unlocks the view.
            try
            {
                //將欄位"Group"納入群組中
                ModuleProductInfoGridView.Columns["Group"].Group();
                // The rows are rebuilt inside the same list object, and the old rows are
                // discarded.
                m_OnlineGridData.Clear();

                //變數初始
                int tempRowHandle = 1;

                //Serial Setting
                //================================================================================
                //Feature CSeries 登入後 不會顯示ModeEnable選項
                if (!IsCSeries())
                {
                    // Group values carry a numeric prefix such as "1-", "2-" or "3-". The view
                    // sorts ascending on Group, so the prefix keeps the sections in this order
                    // whatever the translated titles are. For example, "1-" plus the
                    // basic-settings title always sorts first.
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.ModeEnable, Item = m_LanguageModel.ModeEnable, Value = ModeEnableConvert(m_ModbusRTU_Model.ModbusRTUModeEnable) });
                }
                // The Port and Mode rows are added for both module families, while ModeEnable
                // above is added only when IsCSeries is false. PortConvert reads the 1-based
                // stored Port, so a stored 2 shows Port 2 and a stored 0 shows ResponseError.
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.Port, Item = m_LanguageModel.Port, Value = PortConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Port) });
                // This row must stay ahead of every check of CurrentPortMode below. ModeConvert
                // sets that mode from the current port's raw Mode while it builds this row. If the
                // row moved later, the SerialMode and mode-specific rows would follow the
                // previously shown port instead.
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.Mode, Item = m_LanguageModel.Mode, Value = ModeConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Mode) });
                //如果是 Maser 或是 slaver mode就會顯示
                if (m_ModbusRTU_Model.CurrentPortMode == PortMode.Slave || m_ModbusRTU_Model.CurrentPortMode == PortMode.Master)
                {
                    // A port in Free mode, or one whose Mode could not be read (PortMode.Null),
                    // has no SerialMode row.
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.SerialMode, Item = m_LanguageModel.SerialMode, Value = SerialModeConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].SerialMode) });
                }
                // The Format, BaudRate and CharPitch rows are shown in every mode, including
                // PortMode.Null.
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.Format, Item = m_LanguageModel.Format, Value = FormatConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Format) });
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.BaudRate, Item = m_LanguageModel.BaudRate, Value = BaudrateConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate) });
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.CharPitch, Item = m_LanguageModel.CharPitch, Value = CharPitchConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CharPitch) });

                //Master特別選項
                if (m_ModbusRTU_Model.CurrentPortMode == PortMode.Master)
                {
                    // Master adds eight rows. CMDDelayTime and CMDResponseTimeout also appear for
                    // Free and read the same fields of the port config, so a value set in one mode
                    // is still there after switching to the other.
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.DataInputHandleMode, Item = m_LanguageModel.DataInputHandleMode, Value = DataInputHandleModeConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].DataInputHandleMode) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.DataOutputMode, Item = m_LanguageModel.DataOutputMode, Value = DataOutputModeConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].DataOutputMode) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.CMDDelayTime, Item = m_LanguageModel.CMDDelayTime, Value = ToStringOrError(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDDelayTime) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.OutputModuleReturnTime, Item = m_LanguageModel.OutputModuleReturnTime, Value = ToStringOrError(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].OutputModuleReturnTime) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.OutputModuleControlEnable, Item = m_LanguageModel.OutputModuleControlEnable, Value = OutputModuleControlEnableConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].OutputModuleControlEnable) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.OutputModuleControlMode, Item = m_LanguageModel.OutputModuleControlMode, Value = OutputModuleControlModeConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].OutputModuleControlMode) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.PowerOnOutputModuleControlMode, Item = m_LanguageModel.PowerOnOutputModuleControlMode, Value = PowerCarryModeConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].PowerOnOutputModuleControlMode) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.CMDResponseTimeout, Item = m_LanguageModel.CMDResponseTimeout, Value = ToStringOrError(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout) });
                }
                //Slave特別選項
                else if (m_ModbusRTU_Model.CurrentPortMode == PortMode.Slave)
                {
                    // Slave adds only SlaveID and ResponseTime. A null field shows ResponseError
                    // through ToStringOrError.
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.SlaveID, Item = m_LanguageModel.SlaveID, Value = ToStringOrError(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].SlaveID) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.ResponseTime, Item = m_LanguageModel.ResponseTime, Value = ToStringOrError(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].ResponseTime) });
                }
                //Free特別選項
                else if (m_ModbusRTU_Model.CurrentPortMode == PortMode.Free)
                {
                    // Free shares CMDDelayTime and CMDResponseTimeout with Master and adds
                    // CommunicationReturnMode.
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.CMDDelayTime, Item = m_LanguageModel.CMDDelayTime, Value = ToStringOrError(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDDelayTime) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.CMDResponseTimeout, Item = m_LanguageModel.CMDResponseTimeout, Value = ToStringOrError(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout) });
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupBasicSettings, Index = ModbusRTUIndex.CommunicationReturnMode, Item = m_LanguageModel.CommunicationReturnMode, Value = CommunicationReturnModeConvert(m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CommunicationReturnMode) });
                }

                //Submodule Info
                tempRowHandle += 1;
                // The second group (prefix 2-) reads sub-module counts and sizes from the module
                // model, not from the port config, so these rows do not change when the port
                // changes.
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupSubModuleModuleInfo, Index = ModbusRTUIndex.SubModuleInputCount, Item = m_LanguageModel.SubModuleInputCount, Value = ToStringOrError(m_ModbusRTU_Model.SubModuleInputCount) });
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupSubModuleModuleInfo, Index = ModbusRTUIndex.SubModuleOutputCount, Item = m_LanguageModel.SubModuleOutputCount, Value = ToStringOrError(m_ModbusRTU_Model.SubModuleOutputCount) });
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupSubModuleModuleInfo, Index = ModbusRTUIndex.SubModuleInputSize, Item = m_LanguageModel.SubModuleInputSize, Value = ToStringOrError(m_ModbusRTU_Model.SubModuleInputSize) });
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupSubModuleModuleInfo, Index = ModbusRTUIndex.SubModuleOutputSize, Item = m_LanguageModel.SubModuleOutputSize, Value = ToStringOrError(m_ModbusRTU_Model.SubModuleOutputSize) });

                //Module Info
                tempRowHandle += 1;
                // The third group (prefix 3-) shows version strings as stored, with no
                // ResponseError substitution. A null version gives a null Value, which
                // ShowingEditor and RowCellStyle both skip.
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = ModbusRTUIndex.FirmwareVersion, Item = m_LanguageModel.FirmwareVersion, Value = m_ModbusRTU_Model.FirmwareVersion });
                m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = ModbusRTUIndex.HardwareVersion, Item = m_LanguageModel.HardwareVersion, Value = m_ModbusRTU_Model.HardwareVersion });
                // In import mode the serial number row is left out.
                if (ModuleImportMode == false)
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<ModbusRTUIndex>() { Group = tempRowHandle.ToString() + "-" + m_LanguageModel.GroupModuleInfo, Index = ModbusRTUIndex.SerialNumber, Item = m_LanguageModel.SerialNumber, Value = m_ModbusRTU_Model.SerialNumber });
                }

                // The data source is cleared before being set again. The list is the same object
                // each time, so assigning it directly would not make the grid reread the rebuilt
                // rows.
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;

                //展開所有群組框
                ModuleProductInfoGridView.ExpandAllGroups();
            }
            finally
            {
                //結束更新Grid
                ModuleProductInfoGridView.EndUpdate();
            }
        }

        /// <summary>
        /// (泛型接口)轉換結果無效則顯示字元
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        private string ToStringOrError<T>(T? value) where T : struct
        {
            // Null stands for a value the device did not report, and it is shown as the
            // ResponseError text. For example, a null SlaveID shows ResponseError, and 5 shows
            // "5".
            return value?.ToString() ?? m_LanguageModel.ResponseError;
        }

        #region Value前轉換文字

        /// <summary>
        /// Each converter below maps a raw byte from the device to the text shown in the grid. Any
        /// unknown value, or null, shows ResponseError. The matching Reverse method turns that text
        /// back into the byte. The two sets must stay symmetric and use the same label strings as
        /// UpdateRepositoryItemsText.
        /// </summary>
        string ModeEnableConvert(byte? value)
        {
            // Reads the module-wide ModbusRTUModeEnable rather than a port field. Raw 0 and 1 give
            // the two localized labels.
            switch (value)
            {
                case 0:
                    return m_LanguageModel.Selection_ModeEnable1;
                case 1:
                    return m_LanguageModel.Selection_ModeEnable2;
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        /// <summary>
        /// Unlike the other converters, this one takes a non-nullable byte. The stored Port is
        /// 1-based, always one more than m_CurrentPortIndex after a port change.
        /// </summary>
        string PortConvert(byte value)
        {
            switch (value)
            {
                case 1:
                    return "Port 1";
                case 2:
                    return "Port 2";
                case 3:
                    return "Port 3";
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        /// <summary>
        /// Besides returning display text, this converter writes CurrentPortMode as a side effect.
        /// LoadModelDataToGridView relies on that write: the Mode row is built before any check of
        /// CurrentPortMode, so the Slave, Master and Free branches that follow see the mode of the
        /// port being loaded. A raw value outside 0 to 2, or null, sets the mode to PortMode.Null.
        /// In that case none of the mode-specific rows are added.
        /// </summary>
        string ModeConvert(byte? value)
        {
            switch (value)
            {
                case 0:
                    // The mode is written before the label is returned, so the caller sees the new
                    // CurrentPortMode as soon as this call ends.
                    m_ModbusRTU_Model.CurrentPortMode = PortMode.Slave;
                    return m_LanguageModel.Selection_Slave;
                case 1:
                    m_ModbusRTU_Model.CurrentPortMode = PortMode.Master;
                    return m_LanguageModel.Selection_Master;
                case 2:
                    m_ModbusRTU_Model.CurrentPortMode = PortMode.Free;
                    return m_LanguageModel.Selection_FreePort;
                default:
                    m_ModbusRTU_Model.CurrentPortMode = PortMode.Null;
                    return m_LanguageModel.ResponseError;
            }
        }
        string SerialModeConvert(byte? value)
        {
            // Raw 0 and 1 give the fixed RTU and ASCII labels. Any other value gives
            // ResponseError, which SerialModeReverse turns back into null.
            switch (value)
            {
                case 0:
                    return "RTU";
                case 1:
                    return "ASCII";
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        string FormatConvert(byte? value)
        {
            // Codes 0 to 7 follow the combo order, so FormatReverse returns exactly the code this
            // method was given.
            switch (value)
            {
                case 0:
                    return "N,8,1";
                case 1:
                    return "N,8,2";
                case 2:
                    return "E,8,1";
                case 3:
                    return "O,8,1";
                case 4:
                    return "E,7,1";
                case 5:
                    return "E,7,2";
                case 6:
                    return "O,7,1";
                case 7:
                    return "O,7,2";
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        string BaudrateConvert(byte? value)
        {
            // The codes here are the same keys used by BaudOnEditValueChanged and by the
            // CMDResponseTimeout spin bounds, so all three places must agree on what each code
            // means.
            switch (value)
            {
                case 0:
                    return "1200";
                case 1:
                    return "2400";
                case 2:
                    return "4800";
                case 3:
                    return "9600";
                case 4:
                    return "14400";
                case 5:
                    return "19200";
                case 6:
                    return "38400";
                case 7:
                    return "115200";
                case 8:
                    return "57600";
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        string DataInputHandleModeConvert(byte? value)
        {
            // A Master-only field. A Slave or Free port never shows this row, so the method is
            // called only while CurrentPortMode is Master.
            switch (value)
            {
                case 0:
                    return m_LanguageModel.Selection_DataInputHandleMode1;
                case 1:
                    return m_LanguageModel.Selection_DataInputHandleMode2;
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        string DataOutputModeConvert(byte? value)
        {
            // Master-only as well. Raw 0 and 1 give the two localized output-mode labels.
            switch (value)
            {
                case 0:
                    return m_LanguageModel.Selection_DataOutputMode1;
                case 1:
                    return m_LanguageModel.Selection_DataOutputMode2;
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        string CharPitchConvert(byte? value)
        {
            // Eight pitch codes, 0 to 7. Any code of 8 or above shows ResponseError.
            switch (value)
            {
                case 0:
                    return "1.5T";
                case 1:
                    return "3.5T";
                case 2:
                    return "5T";
                case 3:
                    return "10T";
                case 4:
                    return "20T";
                case 5:
                    return "50T";
                case 6:
                    return "100T";
                case 7:
                    return "200T";
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        string OutputModuleControlEnableConvert(byte? value)
        {
            // Uses the same OFF and ON labels as PowerCarryModeConvert, and the two Reverse
            // methods accept the same two strings.
            switch (value)
            {
                case 0:
                    return m_LanguageModel.OFF;
                case 1:
                    return m_LanguageModel.ON;
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        string OutputModuleControlModeConvert(byte? value)
        {
            // Raw 0 and 1 give the two localized output control mode labels. Any other value gives
            // ResponseError.
            switch (value)
            {
                case 0:
                    return m_LanguageModel.Selection_OutputModuleControlMode1;
                case 1:
                    return m_LanguageModel.Selection_OutputModuleControlMode2;
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        string PowerCarryModeConvert(byte? value)
        {
            // Converts PowerOnOutputModuleControlMode with the shared OFF and ON labels. Raw 1
            // shows ON.
            switch (value)
            {
                case 0:
                    return m_LanguageModel.OFF;
                case 1:
                    return m_LanguageModel.ON;
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        string CommunicationReturnModeConvert(byte? value)
        {
            // Free-mode only. Raw 0 and 1 give the two localized return-mode labels.
            switch (value)
            {
                case 0:
                    return m_LanguageModel.Selection_CommunicationReturnMode1;
                case 1:
                    return m_LanguageModel.Selection_CommunicationReturnMode2;
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        /// <summary>
        /// All three spellings of the unsupported-command reply map to ResponseError. Any other
        /// text passes through unchanged.
        /// </summary>
        string ProductionInfoConvert(string tempProductionInfo)
        {
            if (tempProductionInfo == "命令不支援" || tempProductionInfo == "命令不支援" || tempProductionInfo == "Command not supported")
            {
                return m_LanguageModel.ResponseError;
            }
            return tempProductionInfo;
        }
        #endregion

        /// <summary>
        /// Implemented explicitly, so callers reach the grid view through IModuleCompareControl. It
        /// returns the same public view field the designer creates.
        /// </summary>
        GridView IModuleCompareControl.ModuleProductInfoGridView
        {
            get
            {
                return ModuleProductInfoGridView;
            }
        }

        /// <summary>
        /// 初始化DataGrid所有文字內容
        /// </summary>
        private void InitRepositoryItems()
        {
            // DisableTextEditor makes each combo selection-only, so a committed value is either a
            // listed label or the text already in the cell.
            repoModeEnableCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            // AllowNullInput False stops the user from clearing a combo to null.
            repoModeEnableCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            // Port needs the same locked-down combo as the others, because PortOnEditValueChanged
            // matches only its three fixed labels.
            repoPortCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoPortCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // Only Port, Mode and BaudRate react at the moment of selection, because each one
            // changes which rows are shown or the timeout bounds. The other combos write back
            // through CellValueChanged.
            repoPortCombo.EditValueChanged += PortOnEditValueChanged;

            repoModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoModeCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoModeCombo.EditValueChanged += ModeOnEditValueChanged;

            repoSerialModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoSerialModeCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoFormatCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoFormatCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoBaudRateCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoBaudRateCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoBaudRateCombo.EditValueChanged += BaudOnEditValueChanged;


            // The remaining combos get no change handler. Their choice reaches the model only when
            // CellValueChanged fires after the edit is committed.
            repoDataInputHandleModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoDataInputHandleModeCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoDataOutputModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoDataOutputModeCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoCharPitchCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoCharPitchCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoOutputModuleControlEnableCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoOutputModuleControlEnableCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoOutputModuleControlModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoOutputModuleControlModeCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoPowerOnOutputModuleControlModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoPowerOnOutputModuleControlModeCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            repoCommunicationReturnModeCombo.TextEditStyle = TextEditStyles.DisableTextEditor;
            repoCommunicationReturnModeCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;


            // The spin editor takes whole numbers only and rejects null. CellValueChanged can
            // therefore parse the value as an integer type.
            repoCommonSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoCommonSpin.IsFloatValue = false;
            repoCommonSpin.EditMask = "f0";
            // Items are filled here as well as in IniLanguage. Without a language pack this call
            // returns at once.
            UpdateRepositoryItemsText();
        }
        /// <summary>
        /// 更換編輯介面
        /// </summary>
        /// <param name="sender"></param>
        public void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // The editor is chosen by the row's Index value, not by its position, so rows hidden
            // by mode or family do not affect which editor a row gets.
            ModbusRTUIndex currentIndex = (ModbusRTUIndex)(sender as GridView).GetRowCellValue(e.RowHandle, "Index");
                // Rows whose Index has no case here, such as SubModuleType, keep the column's
                // default editor.
                switch (currentIndex)
                {
                    case ModbusRTUIndex.ModeEnable:
                        e.RepositoryItem = repoModeEnableCombo;
                        break;
                    case ModbusRTUIndex.Port:
                        e.RepositoryItem = repoPortCombo;
                        break;
                    case ModbusRTUIndex.Mode:
                        e.RepositoryItem = repoModeCombo;
                        break;
                    case ModbusRTUIndex.SerialMode:
                        e.RepositoryItem = repoSerialModeCombo;
                        break;
                    case ModbusRTUIndex.Format:
                        e.RepositoryItem = repoFormatCombo;
                        break;
                    case ModbusRTUIndex.BaudRate:
                        e.RepositoryItem = repoBaudRateCombo;
                        break;
                    case ModbusRTUIndex.DataInputHandleMode:
                        e.RepositoryItem = repoDataInputHandleModeCombo;
                        break;
                    case ModbusRTUIndex.DataOutputMode:
                        e.RepositoryItem = repoDataOutputModeCombo;
                        break;
                    case ModbusRTUIndex.CharPitch:
                        e.RepositoryItem = repoCharPitchCombo;
                        break;
                    case ModbusRTUIndex.CMDDelayTime:
                        // repoCommonSpin is one editor shared by several rows. Its MinValue and
                        // MaxValue are set again on every use, so the limits of the previous row
                        // never carry over. The range 0 to 65535 is the full range of the ushort
                        // fields these rows are written to.
                        repoCommonSpin.MinValue = 0;
                        // CMDDelayTime, OutputModuleReturnTime and ResponseTime all use the same 0
                        // to 65535 bounds.
                        repoCommonSpin.MaxValue = 65535;
                        e.RepositoryItem = repoCommonSpin;
                        break;
                    case ModbusRTUIndex.OutputModuleReturnTime:
                        repoCommonSpin.MinValue = 0;
                        repoCommonSpin.MaxValue = 65535;
                        e.RepositoryItem = repoCommonSpin;
                        break;
                    case ModbusRTUIndex.OutputModuleControlEnable:
                        e.RepositoryItem = repoOutputModuleControlEnableCombo;
                        break;
                    case ModbusRTUIndex.OutputModuleControlMode:
                        e.RepositoryItem = repoOutputModuleControlModeCombo;
                        break;
                    case ModbusRTUIndex.PowerOnOutputModuleControlMode:
                        e.RepositoryItem = repoPowerOnOutputModuleControlModeCombo;
                        break;
                    case ModbusRTUIndex.SlaveID:
                        // Slave IDs are limited to 1 to 247. Zero and the values above 247 cannot
                        // be entered here.
                        repoCommonSpin.MinValue = 1;
                        repoCommonSpin.MaxValue = 247;
                        e.RepositoryItem = repoCommonSpin;
                        break;
                    case ModbusRTUIndex.ResponseTime:
                        repoCommonSpin.MinValue = 0;
                        repoCommonSpin.MaxValue = 65535;
                        e.RepositoryItem = repoCommonSpin;
                        break;
                    case ModbusRTUIndex.CMDResponseTimeout:
                        // The lower bound of the timeout follows the baud-rate code of the current
                        // port: a base per baud rate plus a margin of 20. At 1200 baud (code 0)
                        // the bound is 370. At 9600 baud (code 3) it is 80. From 38400 up it is
                        // 40. These bounds must match the values forced in BaudOnEditValueChanged.
                        // A code outside 0 to 8, or null, leaves whatever minimum was set last on
                        // the shared spin item.
                        switch (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate)
                        {
                            case 0:
                                repoCommonSpin.MinValue = 350 + 20;
                                break;
                            case 1:
                                repoCommonSpin.MinValue = 200 + 20;
                                break;
                            case 2:
                                repoCommonSpin.MinValue = 100 + 20;
                                break;
                            case 3:
                                repoCommonSpin.MinValue = 60 + 20;
                                break;
                            case 4:
                                repoCommonSpin.MinValue = 40 + 20;
                                break;
                            case 5:
                                repoCommonSpin.MinValue = 40 + 20;
                                break;
                            case 6:
                                repoCommonSpin.MinValue = 20 + 20;
                                break;
                            case 7:
                                repoCommonSpin.MinValue = 20 + 20;
                                break;
                            case 8:
                                repoCommonSpin.MinValue = 20 + 20;
                                break;
                        }
                        // MaxValue is reset as well, because a SlaveID row used just before may
                        // have left it at 247.
                        repoCommonSpin.MaxValue = 65535;
                        e.RepositoryItem = repoCommonSpin;
                        break;

                    case ModbusRTUIndex.CommunicationReturnMode:
                        e.RepositoryItem = repoCommunicationReturnModeCombo;
                        break;
                    case ModbusRTUIndex.SubModuleInputCount:
                        // All info rows share the same plain text editor. ShowingEditor keeps it
                        // from opening on them.
                        e.RepositoryItem = repoCommonText;
                        break;
                    case ModbusRTUIndex.SubModuleOutputCount:
                        e.RepositoryItem = repoCommonText;
                        break;
                    case ModbusRTUIndex.SubModuleInputSize:
                        e.RepositoryItem = repoCommonText;
                        break;
                    case ModbusRTUIndex.SubModuleOutputSize:
                        e.RepositoryItem = repoCommonText;
                        break;
                    case ModbusRTUIndex.FirmwareVersion:
                        e.RepositoryItem = repoCommonText;
                        break;
                    case ModbusRTUIndex.HardwareVersion:
                        e.RepositoryItem = repoCommonText;
                        break;
                    case ModbusRTUIndex.SerialNumber:
                        e.RepositoryItem = repoCommonText;
                        break;
                }
           
            
        }
        /// <summary>
        /// port 選項改變
        /// </summary>
        private void PortOnEditValueChanged(object sender, EventArgs e)
        {
            // Port labels are fixed strings, not localized. Port 1 to 3 maps to index 0 to 2. Any
            // other text leaves the index unchanged.
            string value = (string)(sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedItem;
            // Focus, column and scroll position are saved before the reload and restored
            // afterwards, but only while the saved handle is still below the new row count.
            GridView gridView = ModuleProductInfoGridView;
            int focusedRowHandle = gridView.FocusedRowHandle;
            GridColumn gridColumn = gridView.FocusedColumn;
            int topRowIndex = gridView.TopRowIndex;
            //檢查所選取的COMPort是否正確并返回COMPort索引值
            if (value == "Port 1")
            {
                m_ModbusRTU_Model.m_CurrentPortIndex = 0;
            }
            else if (value == "Port 2")
            {
                m_ModbusRTU_Model.m_CurrentPortIndex = 1;
            }
            else if (value == "Port 3")
            {
                m_ModbusRTU_Model.m_CurrentPortIndex = 2;
            }
            // The stored Port is reset from the index so the config and the selection agree. For
            // example, index 2 writes Port 3.
            m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Port = (byte)(m_ModbusRTU_Model.m_CurrentPortIndex + 1);//顯示改變Port 1~3
            //Mode顯示與轉換
            if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Mode == 0)
            {
                // The mapping is the same as in ModeConvert: raw 0, 1 and 2 give Slave, Master and
                // Free, and anything else gives Null. ModeConvert runs again during the reload and
                // sets the same value.
                m_ModbusRTU_Model.CurrentPortMode = PortMode.Slave;
            }
            else if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Mode == 1)
            {
                m_ModbusRTU_Model.CurrentPortMode = PortMode.Master;
            }
            else if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Mode == 2)
            {
                m_ModbusRTU_Model.CurrentPortMode = PortMode.Free;
            }
            else
            {
                m_ModbusRTU_Model.CurrentPortMode = PortMode.Null;
            }
            // The reload shows the rows for the new port's mode. For example, switching from a
            // Master port to a Slave port drops the eight Master rows and adds SlaveID and
            // ResponseTime.
            LoadModelDataToGridView();

            //還原編輯位置
            if (focusedRowHandle >= 0 && focusedRowHandle < gridView.RowCount)
            {
                // The saved handle is reused by position. If the row count changed, focus can land
                // on a different setting at the same place.
                gridView.FocusedRowHandle = focusedRowHandle;
                if (gridColumn != null)
                {
                    gridView.FocusedColumn = gridColumn;
                }
                if (topRowIndex >= 0 && topRowIndex < gridView.RowCount)
                {
                    gridView.TopRowIndex = topRowIndex;
                }
            }
           
        }

        /// <summary>
        /// Mode 選項改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModeOnEditValueChanged(object sender, EventArgs e)
        {
            // The combo is kept so that its edit value can be set back to the stored mode if the
            // user cancels the warning.
            DevExpress.XtraEditors.ComboBoxEdit combo = sender as DevExpress.XtraEditors.ComboBoxEdit;
            string value = (string)(sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedItem;
            GridView gridView = ModuleProductInfoGridView;
            int focusedRowHandle = gridView.FocusedRowHandle;
            GridColumn gridColumn = gridView.FocusedColumn;
            int topRowIndex = gridView.TopRowIndex;

            //統整Mode 0:Slave 1:Master 2:FreePort
            byte tempMode = 0; 
            // The selected text is compared with the labels of the current language. The mapping
            // is Slave to 0, Master to 1 and FreePort to 2. If no label matches, for example
            // because the language changed between filling the combo and this event, tempMode
            // stays 0. CurrentPortMode is then left unchanged.
            if (value == m_LanguageModel.Selection_Slave)
            {
                m_ModbusRTU_Model.CurrentPortMode = PortMode.Slave;
                tempMode = 0;
            }
            else if (value == m_LanguageModel.Selection_Master)
            {
                m_ModbusRTU_Model.CurrentPortMode = PortMode.Master;
                tempMode = 1;
            }
            else if (value == m_LanguageModel.Selection_FreePort)
            {
                m_ModbusRTU_Model.CurrentPortMode = PortMode.Free;
                tempMode = 2;
            }

            //轉換目前Port成數值1 2 3
            int currentModbusRTUPort = 0;
            // The 1-based port number is taken from the index, so index 1 gives port 2. A
            // sub-module conflicts when its SubModulePort equals this number and its SubModuleMode
            // differs from tempMode. For example, setting port 2 to Slave (0) while a sub-module
            // sits on port 2 with mode 1 raises the warning.
            if (m_ModbusRTU_Model.m_CurrentPortIndex == 0)
            {
                currentModbusRTUPort = 1;
            }
            else if (m_ModbusRTU_Model.m_CurrentPortIndex == 1)
            {
                currentModbusRTUPort = 2;
            }
            else if (m_ModbusRTU_Model.m_CurrentPortIndex == 2)
            {
                currentModbusRTUPort = 3;
            }

            //Feature判斷
            var IsCSeries = this.IsCSeries();

            //主模塊Mode改變時有沒有子模塊是綁定在沒有Mode選項上,且目前Port有子模塊綁定
            if (((IsCSeries ? m_SP01TPlusSubModuleList.Cast<IBusChild>().ToList() : m_CM111PlusSubModuleList.Cast<IBusChild>().ToList()).Where(m => (
                IsCSeries ? (m as CSeriesBusChild)?.CurrentSubModuleModel?.SubModulePort == currentModbusRTUPort : (m as GXSeriesBusChild)?.CurrentSubModuleModel?.SubModulePort == currentModbusRTUPort)).Where(m => (
                IsCSeries ? (m as CSeriesBusChild)?.CurrentSubModuleModel?.SubModuleMode != tempMode : (m as GXSeriesBusChild)?.CurrentSubModuleModel?.SubModuleMode != tempMode)).Count() > 0))
            {
                // OK commits the new mode even though it conflicts with the bound sub-modules. It
                // also marks that port's settings as not correct, at index port minus one: port 2
                // writes IsPortSettingsCorrect[1]. Cancel leaves the stored Mode unchanged and
                // puts the combo back to the label matching it.
                if (XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_59, m_LocalMessageLangModel.MessageInfo_6, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Mode = tempMode;//改變原Mode
                    // The flag is indexed by port number minus one, the same slot that a
                    // conflict-free change sets back to true.
                    m_ModbusRTU_Model.IsPortSettingsCorrect[currentModbusRTUPort - 1] = false;//設定配置為不支援的
                }
                else
                {
                    // This rollback covers only modes 0, 1 and 2. For any other stored raw Mode,
                    // the combo keeps the rejected choice until the grid reloads below. The reload
                    // rebuilds the rows from the model, so the grid then shows the stored value
                    // again.
                    if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Mode == 0)
                    {
                        combo.EditValue = m_LanguageModel.Selection_Slave;
                    }
                    else if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Mode == 1)
                    {
                        combo.EditValue = m_LanguageModel.Selection_Master;
                    }
                    else if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Mode == 2)
                    {
                        combo.EditValue = m_LanguageModel.Selection_FreePort;
                    }
                }
            }
            else
            {
                // With no conflicting sub-module, the mode is committed at once. The port's
                // settings flag is reset to true, which clears any earlier mark left by a
                // confirmed conflict.
                m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Mode = tempMode; //改變原Mode
                m_ModbusRTU_Model.IsPortSettingsCorrect[currentModbusRTUPort - 1] = true;//重新設為支援的
            }
            //導入新載入方式，避免模塊列表位置被刷新
            LoadModelDataToGridView();

            //還原編輯位置
            if (focusedRowHandle >= 0 && focusedRowHandle < gridView.RowCount)
            {
                // This is the same position restore used after a port change. It applies only
                // while the saved handle still fits the rebuilt rows.
                gridView.FocusedRowHandle = focusedRowHandle;
                if (gridColumn != null)
                {
                    gridView.FocusedColumn = gridColumn;
                }
                if (topRowIndex >= 0 && topRowIndex < gridView.RowCount)
                {
                    gridView.TopRowIndex = topRowIndex;
                }
            }

        }
        /// <summary>
        /// Baud 選項改變
        /// 需確認後面超時時間需是最小值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaudOnEditValueChanged(object sender, EventArgs e)
        {
            // The raw code comes from the selected text, not from its list position, so the
            // text-to-code mapping below must agree with BaudrateConvert.
            string value = (string)(sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedItem;
            GridView gridView = ModuleProductInfoGridView;
            int focusedRowHandle = gridView.FocusedRowHandle;
            GridColumn gridColumn = gridView.FocusedColumn;
            int topRowIndex = gridView.TopRowIndex;
            // Changing the baud rate raises a timeout that is below the minimum for the new rate.
            // A timeout already above it is kept. The minimums are the same as the spin bounds in
            // CustomRowCellEditForEditing: 1200 needs 370, 9600 needs 80, 19200 needs 60, and
            // 38400 and faster need 40. A null timeout compares as false and is left null.
            if (value == "1200")
            {
                m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate = (byte)0;
                if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout < 370)
                {
                    m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout = (ushort)(370);
                }
            }
            else if (value == "2400")
            {
                // 2400 baud is code 1 and needs at least 220, matching the spin bound for code 1.
                m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate = (byte)1;
                if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout < 220)
                {
                    m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout = (ushort)(220);
                }
            }
            else if (value == "4800")
            {
                // 4800 baud is code 2 and needs at least 120.
                m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate = (byte)2;
                if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout < 120)
                {
                    m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout = (ushort)(120);
                }
            }
            else if (value == "9600")
            {
                m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate = (byte)3;
                if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout < 80)
                {
                    m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout = (ushort)(80);
                }
            }
            else if (value == "14400")
            {
                // 14400 and 19200 (codes 4 and 5) share the minimum of 60.
                m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate = (byte)4;
                if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout < 60)
                {
                    m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout = (ushort)(60);
                }
            }
            else if (value == "19200")
            {
                m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate = (byte)5;
                if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout < 60)
                {
                    m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout = (ushort)(60);
                }
            }
            else if (value == "38400")
            {
                // 38400, 115200 and 57600 (codes 6, 7 and 8) share the minimum of 40. For example,
                // a timeout of 30 becomes 40 and a timeout of 500 is kept.
                m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate = (byte)6;
                if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout < 40)
                {
                    m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout = (ushort)(40);
                }
            }
            else if (value == "115200")
            {
                m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate = (byte)7;
                if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout < 40)
                {
                    m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout = (ushort)(40);
                }
            }
            else if (value == "57600")
            {
                m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].BaudRate = (byte)8;
                if (m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout < 40)
                {
                    m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout = (ushort)(40);
                }
            }
            // The reload shows any raised timeout right away. The next CMDResponseTimeout editor
            // then takes its minimum from the new code.
            LoadModelDataToGridView();

            //還原編輯位置
            if (focusedRowHandle >= 0 && focusedRowHandle < gridView.RowCount)
            {
                gridView.FocusedRowHandle = focusedRowHandle;
                if (gridColumn != null)
                {
                    gridView.FocusedColumn = gridColumn;
                }
                if (topRowIndex >= 0 && topRowIndex < gridView.RowCount)
                {
                    gridView.TopRowIndex = topRowIndex;
                }
            }
        }

        /// <summary>
        /// Custom Baud 選項改變
        /// 需確認後面超時時間需是最小值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomBaudRateOnEditValueChanged(object sender, EventArgs e)
        {
            // Nothing is written to the model here. The grid is only rebuilt from the current
            // model.
            string value = (string)(sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedItem;
            LoadModelDataToGridView();
        }
        /// <summary>
        /// 值改變事件,用此事件較安全並且比較好改值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView tempGrid = sender as GridView;
            // Failures in the write-back below are swallowed. A bad edit therefore leaves the
            // model field as it was and shows no message.
            try
            {
                // A cell that is null is turned into an empty string, so the null check below
                // never returns. An empty string fails every reverse lookup and every parse, so
                // the field being edited is stored as null.
                string value = (tempGrid.GetRowCellValue(e.RowHandle, "Value"))?.ToString() ?? "";
                if (value == null)
                {
                    return;
                }
                // The handle of the changed row is used directly as an index into
                // m_OnlineGridData. This is right only while the row handle points to the same
                // position as the row's place in the list. Index and Value are taken from that
                // position.
                switch (m_OnlineGridData[e.RowHandle].Index)
                {
                    case ModbusRTUIndex.ModeEnable:
                        // ModeEnable is module-wide, so it is written to the module model rather
                        // than to the current port's config.
                        m_ModbusRTU_Model.ModbusRTUModeEnable = ModeEnbleReverse(value);
                        break;
                    case ModbusRTUIndex.SerialMode:
                        // Every other editable setting is written to the config of the port chosen
                        // by m_CurrentPortIndex, the same config the rows were built from.
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].SerialMode = SerialModeReverse(value);
                        break;
                    case ModbusRTUIndex.Format:
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].Format = FormatReverse(value);
                        break;
                    case ModbusRTUIndex.DataInputHandleMode:
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].DataInputHandleMode = DataInputHandleModeReverse(value);
                        break;
                    case ModbusRTUIndex.DataOutputMode:
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].DataOutputMode = DataOutputModeReverse(value);
                        break;
                    case ModbusRTUIndex.CharPitch:
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CharPitch = CharPitchReverse(value);
                        break;
                    case ModbusRTUIndex.CMDDelayTime:
                        // Numeric cells hold the spin value as text, and ToNullable parses it
                        // back. Text that does not fit a ushort stores null.
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDDelayTime = ToNullable<ushort>(value);
                        break;
                    case ModbusRTUIndex.OutputModuleReturnTime:
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].OutputModuleReturnTime = ToNullable<ushort>(value);
                        break;
                    case ModbusRTUIndex.OutputModuleControlEnable:
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].OutputModuleControlEnable = OutputModuleControlEnableReverse(value);
                        break;
                    case ModbusRTUIndex.OutputModuleControlMode:
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].OutputModuleControlMode = OutputModuleControlModeReverse(value);
                        break;
                    case ModbusRTUIndex.PowerOnOutputModuleControlMode:
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].PowerOnOutputModuleControlMode = PowerOnOutputModuleControlModeReverse(value);
                        break;
                    case ModbusRTUIndex.SlaveID:
                        // SlaveID parses as byte, which holds 0 to 255. The spin editor already
                        // limits input to 1 to 247.
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].SlaveID = ToNullable<byte>(value);
                        break;
                    case ModbusRTUIndex.ResponseTime:
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].ResponseTime = ToNullable<ushort>(value);
                        break;
                    case ModbusRTUIndex.CMDResponseTimeout:
                        // The baud-rate minimum is enforced only by the spin bounds set in
                        // CustomRowCellEditForEditing. This line stores whatever integer the
                        // editor posted.
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CMDResponseTimeout = ToNullable<ushort>(value);
                        break;
                    case ModbusRTUIndex.CommunicationReturnMode:
                        m_ModbusRTUPortConfigList[m_ModbusRTU_Model.m_CurrentPortIndex].CommunicationReturnMode = CommunicationReturnModeReverse(value);
                        break;
                    // Port, Mode and BaudRate have no case here, because their combos already
                    // wrote the model in their EditValueChanged handlers. The info rows below are
                    // read-only and change nothing.
                    case ModbusRTUIndex.SubModuleInputCount:
                        break;
                    case ModbusRTUIndex.SubModuleOutputCount:
                        break;
                    case ModbusRTUIndex.SubModuleInputSize:
                        break;
                    case ModbusRTUIndex.SubModuleOutputSize:
                        break;
                    case ModbusRTUIndex.SubModuleType:
                        break;
                    case ModbusRTUIndex.SubModuleFunctionCode:
                        break;
                    case ModbusRTUIndex.FirmwareVersion:
                        break;
                    case ModbusRTUIndex.HardwareVersion:
                        break;
                    case ModbusRTUIndex.SerialNumber:
                        break;
                }
                // The project is flagged as changed only while one of the two project-setting
                // features is active. In other features, edits still update the model but set no
                // change flag.
                if(FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting || FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting)
                {
                    // In this class IsChangeValue is only ever set to true, never cleared.
                    FmMain.IsChangeValue = true;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// (泛型接口)轉換結果無效則顯示Null Checking
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        private T? ToNullable<T>(string s) where T : struct
        {
            // The struct type's own static TryParse(string, out T) is found by reflection, so one
            // method serves ushort, byte and any other struct that has one. The out value comes
            // back through parameters[1]. If the parse fails, or T has no such method, the result
            // is null rather than a default. For example, "300" as ushort gives 300, "70000" gives
            // null, and "abc" as byte gives null.
            T result = new T();
            // MakeByRefType builds the out-parameter type, so GetMethod matches TryParse(string,
            // out T) and no other overload.
            var parseMethod = typeof(T).GetMethod("TryParse", new[] { typeof(string), typeof(T).MakeByRefType() });
            if (parseMethod != null)
            {
                // result only fills the out slot. Invoke writes the parsed value back into the
                // array, which is why it is read from parameters[1] and not from result.
                object[] parameters = new object[] { s, result };
                bool success = (bool)parseMethod.Invoke(null, parameters);

                if (success)
                {
                    return (T)parameters[1];  // 返回轉換後的值
                }
            }
            return null;
        }

        #region Value轉換模式

        /// <summary>
        /// Text that matches no label returns null, which stores a null field. This includes the
        /// ResponseError placeholder and labels from another language.
        /// </summary>
        private byte? ModeEnbleReverse(string value)
        {
            if (value == m_LanguageModel.Selection_ModeEnable1)
                return 0;
            if (value == m_LanguageModel.Selection_ModeEnable2)
                return 1;
            return null;
        }
        /// <summary>
        /// Fixed strings, so a stored SerialMode still matches after a language switch, unlike the
        /// localized labels.
        /// </summary>
        private byte? SerialModeReverse(string value)
        {
            if (value == "RTU")
                return 0;
            if (value == "ASCII")
                return 1;
            return null;
        }
        /// <summary>
        /// Mirrors FormatConvert: each string returns the code that FormatConvert turns back into
        /// that same string.
        /// </summary>
        private byte? FormatReverse(string value)
        {
            if (value == "N,8,1")
                return 0;
            if (value == "N,8,2")
                return 1;
            if (value == "E,8,1")
                return 2;
            if (value == "O,8,1")
                return 3;
            if (value == "E,7,1")
                return 4;
            if (value == "E,7,2")
                return 5;
            if (value == "O,7,1")
                return 6;
            if (value == "O,7,2")
                return 7;
            return null;
        }

        private byte? DataInputHandleModeReverse(string value)
        {
            if (value == m_LanguageModel.Selection_DataInputHandleMode1)
                return 0;
            if (value == m_LanguageModel.Selection_DataInputHandleMode2)
                return 1;
            return null;
        }
        private byte? DataOutputModeReverse(string value)
        {
            if (value == m_LanguageModel.Selection_DataOutputMode1)
                return 0;
            if (value == m_LanguageModel.Selection_DataOutputMode2)
                return 1;
            return null;
        }
        /// <summary>
        /// Mirrors CharPitchConvert. Any text outside the eight pitch labels stores null.
        /// </summary>
        private byte? CharPitchReverse(string value)
        {
            if (value == "1.5T")
                return 0;
            if (value == "3.5T")
                return 1;
            if (value == "5T")
                return 2;
            if (value == "10T")
                return 3;
            if (value == "20T")
                return 4;
            if (value == "50T")
                return 5;
            if (value == "100T")
                return 6;
            if (value == "200T")
                return 7;
            return null;
        }
        /// <summary>
        /// Uses the same labels and codes as PowerOnOutputModuleControlModeReverse: OFF gives 0 and
        /// ON gives 1.
        /// </summary>
        private byte? OutputModuleControlEnableReverse(string value)
        {
            if (value == m_LanguageModel.OFF)
                return 0;
            if (value == m_LanguageModel.ON)
                return 1;
            return null;
        }
        private byte? OutputModuleControlModeReverse(string value)
        {
            if (value == m_LanguageModel.Selection_OutputModuleControlMode1)
                return 0;
            if (value == m_LanguageModel.Selection_OutputModuleControlMode2)
                return 1;
            return null;
        }
        private byte? PowerOnOutputModuleControlModeReverse(string value)
        {
            if (value == m_LanguageModel.OFF)
                return 0;
            if (value == m_LanguageModel.ON)
                return 1;
            return null;
        }
        private byte? CommunicationReturnModeReverse(string value)
        {
            if (value == m_LanguageModel.Selection_CommunicationReturnMode1)
                return 0;
            if (value == m_LanguageModel.Selection_CommunicationReturnMode2)
                return 1;
            return null;
        }
        #endregion

        /// <summary>
        /// 顯示編輯器前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleProductInfoGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Until both the model and the language pack are set, no editor opens, because the
            // Reverse methods and converters depend on them.
            if (m_LanguageModel == null || m_ModbusRTU_Model == null)
            {
                e.Cancel = true;
                return;
            }
            GridView tempGrid = sender as GridView;
            // A row with no value gets no editor. This also covers the focused group rows, which
            // have no Value cell.
            object v = tempGrid.GetRowCellValue(tempGrid.FocusedRowHandle, "Value");
            if (v == null)
            {
                e.Cancel = true;
                return;
            }
            string value = v.ToString();
            string ResponseErrorMessageName = m_LanguageModel.ResponseError;

            // Index is read from the focused row, the row whose editor is about to open.
            ModbusRTUIndex currentIndex = (ModbusRTUIndex)(sender as GridView).GetRowCellValue(tempGrid.FocusedRowHandle, "Index");
            //如果是模塊導入模式
            if (ModuleImportMode == true && currentIndex != ModbusRTUIndex.Port)
            {
                e.Cancel = true;
                return;
            }

            switch (currentIndex)
            {
                case ModbusRTUIndex.ModeEnable:
                    // Rows that show the ResponseError text for ModeEnable or Mode cannot be
                    // opened. Editing them would start from a value with no raw code.
                    if (value == ResponseErrorMessageName)
                    {
                        e.Cancel = true;
                    }
                    break;
                case ModbusRTUIndex.Port:
                    // Port always opens, even in import mode and even when it shows ResponseError.
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.Mode:
                    if (value == ResponseErrorMessageName)
                    {
                        e.Cancel = true;
                    }
                    break;
                case ModbusRTUIndex.SerialMode:
                    // From here down to CommunicationReturnMode, each setting opens even when it
                    // shows ResponseError.
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.Format:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.BaudRate:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.DataInputHandleMode:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.DataOutputMode:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.CharPitch:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.CMDDelayTime:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.OutputModuleReturnTime:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.OutputModuleControlEnable:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.OutputModuleControlMode:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.PowerOnOutputModuleControlMode:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.SlaveID:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.ResponseTime:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.CMDResponseTimeout:
                    e.Cancel = false;
                    break;
                case ModbusRTUIndex.CommunicationReturnMode:
                    e.Cancel = false;
                    break;
                // Sub-module counts and sizes, and the version and serial rows, are for display
                // only and can never be edited.
                case ModbusRTUIndex.SubModuleInputCount:
                    e.Cancel = true;
                    break;
                case ModbusRTUIndex.SubModuleOutputCount:
                    e.Cancel = true;
                    break;
                case ModbusRTUIndex.SubModuleInputSize:
                    e.Cancel = true;
                    break;
                case ModbusRTUIndex.SubModuleOutputSize:
                    e.Cancel = true;
                    break;
                case ModbusRTUIndex.FirmwareVersion:
                    e.Cancel = true;
                    break;
                case ModbusRTUIndex.HardwareVersion:
                    e.Cancel = true;
                    break;
                case ModbusRTUIndex.SerialNumber:
                    e.Cancel = true;
                    break;
            }
           
          
        }
        /// <summary>
        /// 行單元格樣式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleProductInfoGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (m_LanguageModel == null)
            {
                return;
            }
            // Every column of each row is checked, but only the Value cell is recolored.
            object v = (sender as GridView).GetRowCellValue(e.RowHandle, "Value");
            if (v == null)
            {
                return;
            }
            // Only the Value cell of a row showing ResponseError is greyed. The Item label keeps
            // its normal color.
            if (v.ToString() == m_LanguageModel.ResponseError)
            {
                if (e.Column.FieldName == "Value")
                {
                    e.Appearance.ForeColor = Color.DarkGray;
                }
            }
        }

        private bool IsCSeries()
        {
            // The family is decided from ModuleName alone. A null model or name counts as not
            // CSeries, so the GXSeries list is used.
            return m_ModbusRTU_Model?.ModuleName?.Contains("GF2-") ?? false;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl ModuleProductInfoGrid;
        /// <summary>
        /// colID binds to Group. It is the grouping column and the ascending sort key, and it is
        /// never shown as a column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        /// <summary>
        /// colSpecificationsType shows each row's Item label and is read-only.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colSpecificationsType;
        /// <summary>
        /// colItem shows the Value cell and is the only column without AllowEdit turned off, so
        /// every editor opens in it.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        /// <summary>
        /// colItemIndex binds to Index and stays hidden. The handlers read it to pick editors and
        /// decide which rows may be edited.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colItemIndex;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Public, so the host and the explicit IModuleCompareControl property can both reach the
        /// view.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView ModuleProductInfoGridView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid filling a layout control, with four columns bound to Group, Item, Value
        /// and Index, of which only Item and Value are visible. The view groups on one column,
        /// sorts ascending on Group, and hides headers, the group panel and the indicator, leaving
        /// a two-column label and value list.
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
            this.layoutControl1.Size = new System.Drawing.Size(454, 305);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ModuleProductInfoGrid
            // 
            this.ModuleProductInfoGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ModuleProductInfoGrid.Location = new System.Drawing.Point(0, 0);
            this.ModuleProductInfoGrid.MainView = this.ModuleProductInfoGridView;
            this.ModuleProductInfoGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ModuleProductInfoGrid.Name = "ModuleProductInfoGrid";
            this.ModuleProductInfoGrid.Size = new System.Drawing.Size(454, 305);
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
            this.colItemIndex});
            this.ModuleProductInfoGridView.DetailHeight = 328;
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
            this.ModuleProductInfoGridView.OptionsEditForm.PopupEditFormWidth = 311;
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
            this.colID.MinWidth = 17;
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.OptionsColumn.ReadOnly = true;
            this.colID.Width = 65;
            // 
            // colSpecificationsType
            // 
            this.colSpecificationsType.Caption = "SpecificationsType";
            this.colSpecificationsType.FieldName = "Item";
            this.colSpecificationsType.MinWidth = 17;
            this.colSpecificationsType.Name = "colSpecificationsType";
            this.colSpecificationsType.OptionsColumn.AllowEdit = false;
            this.colSpecificationsType.OptionsColumn.ReadOnly = true;
            this.colSpecificationsType.Visible = true;
            this.colSpecificationsType.VisibleIndex = 0;
            this.colSpecificationsType.Width = 65;
            // 
            // colItem
            // 
            this.colItem.Caption = "colItem";
            this.colItem.FieldName = "Value";
            this.colItem.MinWidth = 17;
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 1;
            this.colItem.Width = 98;
            // 
            // colItemIndex
            // 
            this.colItemIndex.Caption = "gridColumn1";
            this.colItemIndex.FieldName = "Index";
            this.colItemIndex.MinWidth = 17;
            this.colItemIndex.Name = "colItemIndex";
            this.colItemIndex.OptionsColumn.AllowEdit = false;
            this.colItemIndex.OptionsColumn.ReadOnly = true;
            this.colItemIndex.Width = 66;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(454, 305);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ModuleProductInfoGrid;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(454, 305);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // ModbusRTU_Plus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ModbusRTU_Plus";
            this.Size = new System.Drawing.Size(454, 305);
            this.Load += new System.EventHandler(this.ModbusRTU_Plus_Load);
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
