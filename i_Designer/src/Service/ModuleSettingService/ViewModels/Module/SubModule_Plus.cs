/*
 * Shows one Modbus RTU sub-module in a DevExpress grid in one of two modes: editable settings rows
 * built from a SubModule_Model, or live polling rows whose values are filled from polling results.
 * Callers pass the sub-module model, port configuration, bus-child lists, tag list and language
 * through the Initialize/Ini methods. They then call LoadModelDataToGridView or
 * LoadPollingStatusToGridView, which both clear and refill the shared row list m_OnlineGridData;
 * LoadPollingStatusInfo later writes values into the rows the polling build made. Grid handlers
 * attached on Load pick an editor per row, block or grey fixed rows, and write edited values back
 * into the model; the port combo also rechecks port and mode consistency across all bus children
 * and records the result in the Modbus RTU model. Row kinds are keyed by SubModuleIndex, which
 * rows exist depends on substrings of the module name, and a language must be set before either
 * build produces rows.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Fentavex.idesigner.Models;
using Fentavex.idesigner.Models.Modules;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Module;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.TagInfoService.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    /// <summary>
    /// Its public Initialize/Ini methods only store references, and nothing is shown until one of
    /// the Load...ToGridView methods runs. Grid handlers are attached in the Load event rather than
    /// in the constructor, so the order of calls around Load matters for import mode.
    /// </summary>
    internal class SubModule_Plus : DevExpress.XtraEditors.XtraUserControl, IModuleCompareControl
    {
        private System.ComponentModel.IContainer components = null;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// The only visible control; the layout control docks it to fill the whole user control.
        /// </summary>
        private GridControl ModuleProductInfoGrid;
        private GridColumn colID;
        private GridColumn colSpecificationsType;
        private GridColumn colItem;
        private GridColumn colItemIndex;
        private LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Public, and also exposed through the explicit IModuleCompareControl member near the end
        /// of the class, so outside code can reach the same view both ways.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView ModuleProductInfoGridView;

        /// <summary>
        /// True after LoadPollingStatusToGridView and false after LoadModelDataToGridView.
        /// IniLanguage uses it to rebuild the same kind of rows and to decide whether to commit an
        /// open editor first; RowStyle skips all colouring while it is true.
        /// </summary>
        private bool m_IsPollingMode = false;
        /// <summary>
        /// Set only by InitializeInfo. Most methods read ModuleName from it without a null check,
        /// so InitializeInfo must run before a polling update, an edit or a port change; the two
        /// builds do check it.
        /// </summary>
        private SubModule_Model m_SubModule_Model;
        /// <summary>
        /// Size limits looked up for the module's type and function code. When it is null, the size
        /// row gets no custom editor and its size combo stays empty.
        /// </summary>
        private SubModuleRules_Model m_SubModuleRulesInfo_Model;
        private FeatureSupportResult_Model m_FeatureSupportResult_Model;
        /// <summary>
        /// Holds the three-entry port configuration list, indexed by port number minus one, and the
        /// correctness flags that PortOnEditValueChanged writes. IsCSeries also reads its
        /// ModuleName, so the choice of bus-child list depends on this object.
        /// </summary>
        private ModbusRTU_Model m_ModbusRTU_Model;
        /// <summary>
        /// Only one of the two bus-child lists is read, chosen by IsCSeries; PortOnEditValueChanged
        /// enumerates it to check every sibling sub-module's port and mode.
        /// </summary>
        private List<GXSeriesBusChild> m_CM111PlusSubModuleList;
        private List<CSeriesBusChild> m_SP01TPlusSubModuleList;
        /// <summary>
        /// Set only through IniModuleImportMode and never cleared here; it turns the grid read-only
        /// and uncoloured.
        /// </summary>
        private bool ModuleImportMode = false;

        /// <summary>
        /// The single row list behind the grid. Both builds clear and refill this same instance and
        /// rebind it; LoadPollingStatusInfo finds rows in it by Index, and CellValueChanged and
        /// RowStyle index it by row handle.
        /// </summary>
        private List<ModuleGridView_Model<SubModuleIndex>> m_OnlineGridData = new List<ModuleGridView_Model<SubModuleIndex>>();

        /// <summary>
        /// Starts as an empty list, so register rows are only produced once InitializeTagInfo
        /// supplies tags.
        /// </summary>
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>(); //TagInfo

        /// <summary>
        /// Source of every label, group caption, combo item and the error text; null until
        /// IniLanguage succeeds, and most builders return early while it is null.
        /// </summary>
        private SubModuleInfo_Model m_LanguageModel;
        /// <summary>
        /// Used only for the warning shown when two control-status modules share a port.
        /// </summary>
        private LocalMessage_Model m_LocalMessageLangModel;
        /// <summary>
        /// Editors handed out per row by CustomRowCellEditForEditing. Each is shared by all rows
        /// that use it, so per-row settings such as spin limits and combo items are rewritten every
        /// time an editor is requested.
        /// </summary>
        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        private RepositoryItemComboBox repoSlaveDataModeCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoByteSwapCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoPortCombo = new RepositoryItemComboBox();
        private RepositoryItemComboBox repoSizeCombo = new RepositoryItemComboBox();
        private RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid with one grouping level: rows are grouped and sorted ascending by the
        /// hidden Group column, the visible columns show Item (the label) and Value, and the hidden
        /// Index column carries the SubModuleIndex every handler switches on. Headers, group panel,
        /// filtering, sorting and the column menu are off and groups open automatically, so the
        /// grid reads as a labelled list. Only the Value column is left editable at column level;
        /// the row handlers narrow that further.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new LayoutControl();
            this.ModuleProductInfoGrid = new GridControl();
            this.ModuleProductInfoGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new GridColumn();
            this.colSpecificationsType = new GridColumn();
            this.colItem = new GridColumn();
            this.colItemIndex = new GridColumn();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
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
            this.ModuleProductInfoGridView.Columns.AddRange(new GridColumn[] {
            this.colID,
            this.colSpecificationsType,
            this.colItem,
            this.colItemIndex});
            this.ModuleProductInfoGridView.DetailHeight = 391;
            this.ModuleProductInfoGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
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
            this.ModuleProductInfoGridView.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.colID, DevExpress.Data.ColumnSortOrder.Ascending)});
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
            // SubModule_Plus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SubModule_Plus";
            this.Size = new System.Drawing.Size(582, 363);
            this.Load += new System.EventHandler(this.GXSeries_SubModule_Plus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleProductInfoGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only builds the designer layout. Event handlers and editor setup wait for Load, which is
        /// why IniModuleImportMode can still change behaviour if it is called after construction
        /// but before the control loads.
        /// </summary>
        public SubModule_Plus()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Handlers are attached on Load, so IniModuleImportMode must be called before the control
        /// loads for the cell-style handler to be left off.
        /// </summary>
        private void GXSeries_SubModule_Plus_Load(object sender, EventArgs e)
        {
            // This handler chooses the editor for a row; ShowingEditor decides whether editing may
            // start and CellValueChanged writes the result back, and the three together form the
            // edit path.
            ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;
            // RowStyle is attached even in import mode, but it returns at once there, so it has no
            // effect.
            ModuleProductInfoGridView.RowStyle += ModuleProductInfoGridView_RowStyle;
            if (!ModuleImportMode)
            {
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;
            }
            // Runs after the handlers are attached. It fills the combo texts only if IniLanguage
            // has already set a language; otherwise IniLanguage fills them later through
            // UpdateRepositoryItemsText.
            InitRepositoryItems();
        }
        /// <summary>
        /// Only a SubModule_Model is accepted; any other object is ignored. The size rules are
        /// looked up for the current feature at this point.
        /// </summary>
        public void InitializeInfo(object model)
        {
            // The type pattern also rejects null, leaving the previous model and size rules in
            // place.
            if (model is SubModule_Model SubModule_Model)
            {
                m_SubModule_Model = SubModule_Model;
                // The rules depend on FmMain.CurrentFeature at the moment of this call, so a later
                // change of feature does not refresh them unless InitializeInfo runs again.
                m_SubModuleRulesInfo_Model = SubModuleRules_Info.GetSubModuleRulesInfo(m_SubModule_Model.SubModuleType, m_SubModule_Model.SubModuleFunctionCode, FmMain.CurrentFeature);
            }
        }
        public void InitializeFeatureSupportStatus(FeatureSupportResult_Model featureSupportResult_Model)
        {
            m_FeatureSupportResult_Model = featureSupportResult_Model;
        }
        /// <summary>
        /// Must be set before a port editor is requested or a port is chosen, since both index its
        /// port list directly; PortOnEditValueChanged also writes its correctness flags.
        /// </summary>
        public void InitializeModbusRTUInfo(ModbusRTU_Model modbusRTU_Model)
        {
            m_ModbusRTU_Model = modbusRTU_Model;
        }
        /// <summary>
        /// Overload for GXSeriesBusChild items; IsCSeries decides whether this list or the
        /// CSeriesBusChild list is read.
        /// </summary>
        public void InitializeSubModuleList(List<GXSeriesBusChild> gxSeriesBusChildList)
        {
            m_CM111PlusSubModuleList = gxSeriesBusChildList;
        }
        public void InitializeSubModuleList(List<CSeriesBusChild> cSeriesBusChildList)
        {
            m_SP01TPlusSubModuleList = cSeriesBusChildList;
        }
        public void InitializeTagInfo(List<TagInfo_Model> tagInfo_Model)
        {
            // Replaces the tag list used for register row labels and addresses. The order of the
            // tags decides which tag labels which row, and the number of tags caps the number of
            // register rows.
            m_TagInfo = tagInfo_Model;
        }
        public void IniModuleImportMode()
        {
            // The flag is never cleared in this class. Set before Load, it keeps the error-cell
            // style handler off; at any time it makes ShowingEditor cancel every edit and RowStyle
            // skip colouring.
            ModuleImportMode = true;
        }
        /// <summary>
        /// A pending edit is committed before the texts are swapped, so the value is stored under
        /// the old language. The rows are then rebuilt in whichever mode is current.
        /// </summary>
        public void IniLanguage(Language_ENUM language_ENUM)
        {
            if (!m_IsPollingMode && ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.PostEditor();
                ModuleProductInfoGridView.UpdateCurrentRow();
            }
            // Both language models are fetched again on every call. A result of another type
            // becomes null through the as cast, which the builds and UpdateRepositoryItemsText
            // then treat as no language loaded.
            m_LocalMessageLangModel = new LocalMessage_Info().DoLanguage(language_ENUM) as LocalMessage_Model;
            m_LanguageModel = new SubModule_Info().DoLanguage(language_ENUM) as SubModuleInfo_Model;
            // The combo items are refreshed before the rows are rebuilt, so the new Value texts
            // and the combo items come from the same language and the string comparisons in the
            // edit handlers still match.
            UpdateRepositoryItemsText();
            // Without a sub-module model only the texts change; the rows are built later by an
            // explicit call to one of the Load...ToGridView methods.
            if (m_SubModule_Model != null)
            {
                if (m_IsPollingMode)
                {
                    // Rebuilding the polling rows clears the live values already shown, apart from
                    // the data-mode row; they return with the next LoadPollingStatusInfo call.
                    LoadPollingStatusToGridView();
                }
                else
                {
                    LoadModelDataToGridView();
                }
            }
        }
        /// <summary>
        /// The combo items are the translated strings themselves. ByteSwapReverse and
        /// ResponseFormatConvert_16bit compare against these strings, so the item texts must match
        /// the language model.
        /// </summary>
        private void UpdateRepositoryItemsText()
        {
            // Before any language is set the combos keep whatever items they had, which is none
            // the first time InitRepositoryItems calls this.
            if (m_LanguageModel == null) return;

            //repoSlaveDataModeCombo
            repoSlaveDataModeCombo.Items.Clear();
            // The order BA then AB mirrors the codes 0 and 1 that SlaveDataModeConvert and
            // MonitorModeSlaveDataModeOnEditValueChanged use.
            repoSlaveDataModeCombo.Items.Add(m_LanguageModel.BA);
            repoSlaveDataModeCombo.Items.Add(m_LanguageModel.AB);

            //repoByteSwapCombo
            repoByteSwapCombo.Items.Clear();
            // Close then Open mirrors the codes 0 and 1 in ByteSwapConvert and ByteSwapReverse.
            repoByteSwapCombo.Items.Add(m_LanguageModel.SubModuleByteSwapClose);
            repoByteSwapCombo.Items.Add(m_LanguageModel.SubModuleByteSwapOpen);
        }
        /// <summary>
        /// Enters polling mode. In this mode the grid rows show live status and register values
        /// instead of settings, and RowStyle skips its colouring.
        /// </summary>
        public void LoadPollingStatusToGridView()
        {
            // Set before the rows are built, so RowStyle already skips colouring while the grid
            // repaints with the new rows.
            m_IsPollingMode = true;
            // BeginUpdate holds off redrawing until the finally block calls EndUpdate, so the grid
            // never paints the half-built list.
            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                // Re-grouping on each load restores the Group column grouping after the DataSource
                // is rebound.
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();
                // Returning here still runs the finally block, so the grid is left cleared but the
                // update is closed.
                if (m_LanguageModel == null) return;
                // The group number prefixes each Group text, and the grid sorts groups by that
                // text. With the data-mode row the groups become 1, 2 and 3; without it 1 and 2,
                // and register rows share the last number with the polling status row.
                int index = 1;

                // For the C series only the exact coupler name counts; for other couplers any name
                // containing the GX text counts. The result is passed to AppendAddress as its
                // isModbusTCP flag.
                bool CM111Plus = IsCSeries() ? FmMain.CurrentOnlineCouplerName == "GF2-C001T" : FmMain.CurrentOnlineCouplerName.Contains("GX-CL140");
                // The module name is used as is, so a build without InitializeInfo having run
                // stops here on a null model.
                string ModuleName = m_SubModule_Model.ModuleName;

                // Word-type and related modules get an extra editable data-mode row. Its initial
                // mode comes from the stored byte-swap value, or BA when none is stored.
                if (ModuleName.Contains("Words") || ModuleName == "SubM_Polling_Time" || ModuleName == "SubF_Control_Status" || ModuleName.Contains("ErrorInfo"))
                {
                    // Every polling build overwrites the data mode with the stored byte-swap
                    // setting, so a choice made earlier in the data-mode combo does not survive a
                    // rebuild. Example: a stored byte swap of 1 gives mode 1, shown as the AB
                    // text.
                    if (m_SubModule_Model.SubModuleByteSwap != null)
                    {
                        m_SubModule_Model.MonitorModeSlaveDataMode_16bit = m_SubModule_Model.SubModuleByteSwap;
                    }
                    else
                    {
                        m_SubModule_Model.MonitorModeSlaveDataMode_16bit = 0;
                    }

                    // This is the only polling row with a value at build time, and ShowingEditor
                    // has no case for its Index, so it stays editable while the other polling rows
                    // are blocked.
                    m_OnlineGridData.Add(
                        new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupDataModeSettings,
                            Index = SubModuleIndex.MonitorModeSlaveDataMode,
                            Item = m_LanguageModel.SlaveDataShowMode,
                            Value = SlaveDataModeConvert(m_SubModule_Model.MonitorModeSlaveDataMode_16bit)
                        }
                    );
                    index++;
                }
                
                // Built with an empty Value; LoadPollingStatusInfo fills it from the sector and
                // state bytes.
                m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                {
                    Group = index.ToString() + "-" + m_LanguageModel.GroupSystemInfo,
                    Index = SubModuleIndex.SystemStatus,
                    Item = m_LanguageModel.SystemStatus,
                });
                index++;
                // Also built empty and filled by LoadPollingStatusInfo, but only when both status
                // bytes equal 4.
                m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                {
                    Group = index.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = SubModuleIndex.PollingStatus,
                    Item = m_LanguageModel.PollingStatus,
                });

                // The number passed is the count of units to list. Words and bytes give one row
                // each; bit modules give a byte count, for example 128 bits gives 16.
                if (ModuleName.Contains("SubM_Read_01Words"))
                {
                    // The chain uses Contains, so the first matching branch wins; for example a
                    // name containing "SubM_Read_01Words" gets one word row, tag 0's label and, on
                    // a Modbus TCP coupler, tag 0's input word address.
                    AddRegisterItems(index, 1 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_02Words"))
                {
                    AddRegisterItems(index, 2 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_03Words"))
                {
                    AddRegisterItems(index, 3 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_04Words"))
                {
                    AddRegisterItems(index, 4 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_05Words"))
                {
                    AddRegisterItems(index, 5 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_06Words"))
                {
                    AddRegisterItems(index, 6 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_07Words"))
                {
                    AddRegisterItems(index, 7 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_08Words"))
                {
                    AddRegisterItems(index, 8 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_09Words"))
                {
                    AddRegisterItems(index, 9 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_10Words"))
                {
                    AddRegisterItems(index, 10, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_11Words"))
                {
                    AddRegisterItems(index, 11, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_12Words"))
                {
                    AddRegisterItems(index, 12, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_13Words"))
                {
                    AddRegisterItems(index, 13, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_14Words"))
                {
                    AddRegisterItems(index, 14, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_15Words"))
                {
                    AddRegisterItems(index, 15, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_16Words"))
                {
                    AddRegisterItems(index, 16, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_008Bit"))
                {
                    // Bit modules pass the byte count with isBit set, so "SubM_Read_008Bit" asks
                    // for 9 rows (one byte row and eight bit rows) and "SubM_Read_128Bit" for 16 ×
                    // 9 = 144 rows, each still limited by the tag count.
                    AddRegisterItems(index, 1 , true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_016Bit"))
                {
                    AddRegisterItems(index, 2 , true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_024Bit"))
                {
                    AddRegisterItems(index, 3 , true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_032Bit"))
                {
                    AddRegisterItems(index, 4 , true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_040Bit"))
                {
                    AddRegisterItems(index, 5 , true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_048Bit"))
                {
                    AddRegisterItems(index, 6 , true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_056Bit"))
                {
                    AddRegisterItems(index, 7 , true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_064Bit"))
                {
                    AddRegisterItems(index, 8 , true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_072Bit"))
                {
                    AddRegisterItems(index, 9 , true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_080Bit"))
                {
                    AddRegisterItems(index, 10, true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_088Bit"))
                {
                    AddRegisterItems(index, 11, true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_096Bit"))
                {
                    AddRegisterItems(index, 12, true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_104Bit"))
                {
                    AddRegisterItems(index, 13, true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_112Bit"))
                {
                    AddRegisterItems(index, 14, true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_120Bit"))
                {
                    AddRegisterItems(index, 15, true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Read_128Bit"))
                {
                    AddRegisterItems(index, 16, true,  CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubM_Write_01Words"))
                {
                    // Write modules pass isInput false, so any address appended to the row label
                    // comes from the output columns of the tag.
                    AddRegisterItems(index, 1 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_02Words"))
                {
                    AddRegisterItems(index, 2 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_03Words"))
                {
                    AddRegisterItems(index, 3 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_04Words"))
                {
                    AddRegisterItems(index, 4 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_05Words"))
                {
                    AddRegisterItems(index, 5 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_06Words"))
                {
                    AddRegisterItems(index, 6 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_07Words"))
                {
                    AddRegisterItems(index, 7 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_08Words"))
                {
                    AddRegisterItems(index, 8 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_09Words"))
                {
                    AddRegisterItems(index, 9 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_10Words"))
                {
                    AddRegisterItems(index, 10, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_11Words"))
                {
                    AddRegisterItems(index, 11, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_12Words"))
                {
                    AddRegisterItems(index, 12, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_13Words"))
                {
                    AddRegisterItems(index, 13, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_14Words"))
                {
                    AddRegisterItems(index, 14, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_15Words"))
                {
                    AddRegisterItems(index, 15, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_16Words"))
                {
                    AddRegisterItems(index, 16, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_008Bit"))
                {
                    AddRegisterItems(index, 1 , true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_016Bit"))
                {
                    AddRegisterItems(index, 2 , true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_024Bit"))
                {
                    AddRegisterItems(index, 3 , true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_032Bit"))
                {
                    AddRegisterItems(index, 4 , true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_040Bit"))
                {
                    AddRegisterItems(index, 5 , true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_048Bit"))
                {
                    AddRegisterItems(index, 6 , true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_056Bit"))
                {
                    AddRegisterItems(index, 7 , true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_064Bit"))
                {
                    AddRegisterItems(index, 8 , true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_072Bit"))
                {
                    AddRegisterItems(index, 9 , true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_080Bit"))
                {
                    AddRegisterItems(index, 10, true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_088Bit"))
                {
                    AddRegisterItems(index, 11, true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_096Bit"))
                {
                    AddRegisterItems(index, 12, true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_104Bit"))
                {
                    AddRegisterItems(index, 13, true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_112Bit"))
                {
                    AddRegisterItems(index, 14, true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_120Bit"))
                {
                    AddRegisterItems(index, 15, true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubM_Write_128Bit"))
                {
                    AddRegisterItems(index, 16, true,  CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Read_001Words"))
                {
                    // The SubS word branches use three-digit sizes and only powers of two from 1
                    // to 256; for example "SubS_Read_064Words" gives up to 64 rows.
                    AddRegisterItems(index, 1 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_002Words"))
                {
                    AddRegisterItems(index, 2 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_004Words"))
                {
                    AddRegisterItems(index, 4 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_008Words"))
                {
                    AddRegisterItems(index, 8 , false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_016Words"))
                {
                    AddRegisterItems(index, 16, false, CM111Plus, true  );
                }
                else if (ModuleName.Contains("SubS_Read_032Words"))
                {
                    AddRegisterItems(index, 32, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_064Words"))
                {
                    AddRegisterItems(index, 64, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_128Words"))
                {
                    AddRegisterItems(index, 128, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_256Words"))
                {
                    AddRegisterItems(index, 256, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_001Bytes"))
                {
                    // Byte modules are listed one row per byte without the isBit expansion, but
                    // AppendAddress still picks the bit address for them because their name
                    // contains "Byte".
                    AddRegisterItems(index, 1, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_002Bytes"))
                {
                    AddRegisterItems(index, 2, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_004Bytes"))
                {
                    AddRegisterItems(index, 4, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_008Bytes"))
                {
                    AddRegisterItems(index, 8, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_016Bytes"))
                {
                    AddRegisterItems(index, 16, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_032Bytes"))
                {
                    AddRegisterItems(index, 32, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_064Bytes"))
                {
                    AddRegisterItems(index, 64, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Read_128Bytes"))
                {
                    AddRegisterItems(index, 128, false, CM111Plus, true   );
                }
                else if (ModuleName.Contains("SubS_Write_001Words"))
                {
                    AddRegisterItems(index, 1 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_002Words"))
                {
                    AddRegisterItems(index, 2 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_004Words"))
                {
                    AddRegisterItems(index, 4 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_008Words"))
                {
                    AddRegisterItems(index, 8 , false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_016Words"))
                {
                    AddRegisterItems(index, 16, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_032Words"))
                {
                    AddRegisterItems(index, 32, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_064Words"))
                {
                    AddRegisterItems(index, 64, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_001Bytes"))
                {
                    AddRegisterItems(index, 1, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_002Bytes"))
                {
                    AddRegisterItems(index, 2, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_004Bytes"))
                {
                    AddRegisterItems(index, 4, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_008Bytes"))
                {
                    AddRegisterItems(index, 8, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_016Bytes"))
                {
                    AddRegisterItems(index, 16, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_032Bytes"))
                {
                    AddRegisterItems(index, 32, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_064Bytes"))
                {
                    AddRegisterItems(index, 64, false, CM111Plus, false  );
                }
                else if (ModuleName.Contains("SubS_Write_128Bytes"))
                {
                    AddRegisterItems(index, 128, false, CM111Plus, false);
                }
                else if (ModuleName == "SubF_Read_001Words")
                {
                    // SubF names are compared exactly, unlike the SubM and SubS names above, so a
                    // SubF name with any extra text gets no register rows.
                    AddRegisterItems(index, 1 , false, CM111Plus, true   );
                }
                else if (ModuleName == "SubF_Read_002Words")
                {
                    AddRegisterItems(index, 2 , false, CM111Plus, true   );
                }
                else if (ModuleName == "SubF_Read_004Words")
                {
                    AddRegisterItems(index, 4 , false, CM111Plus, true   );
                }
                else if (ModuleName == "SubF_Read_008Words")
                {
                    AddRegisterItems(index, 8 , false, CM111Plus, true   );
                }
                else if (ModuleName == "SubF_Read_016Words")
                {
                    AddRegisterItems(index, 16, false, CM111Plus, true   );
                }
                else if (ModuleName == "SubF_Read_032Words")
                {
                    AddRegisterItems(index, 32, false, CM111Plus, true   );
                }
                else if (ModuleName == "SubF_Read_064Words")
                {
                    AddRegisterItems(index, 64, false, CM111Plus, true   );
                }
                else if (ModuleName == "SubF_Write_001Words")
                {
                    AddRegisterItems(index, 1 , false, CM111Plus, false  );
                }
                else if (ModuleName == "SubF_Write_002Words")
                {
                    AddRegisterItems(index, 2 , false, CM111Plus, false  );
                }
                else if (ModuleName == "SubF_Write_004Words")
                {
                    AddRegisterItems(index, 4 , false, CM111Plus, false  );
                }
                else if (ModuleName == "SubF_Write_008Words")
                {
                    AddRegisterItems(index, 8 , false, CM111Plus, false  );
                }
                else if (ModuleName == "SubF_Write_016Words")
                {
                    AddRegisterItems(index, 16, false, CM111Plus, false  );
                }
                else if (ModuleName == "SubF_Write_032Words")
                {
                    AddRegisterItems(index, 32, false, CM111Plus, false  );
                }
                else if (ModuleName == "SubF_Write_064Words")
                {
                    AddRegisterItems(index, 64, false, CM111Plus, false  );
                }
                else if (ModuleName == "SubM_Status_08Dev" || ModuleName == "SubMS_Status_08Dev")
                {
                    // Status modules get one row per device, for example eight rows for an 08Dev
                    // module; LoadPollingStatusInfo fills them one bit per row rather than one
                    // value per row.
                    AddRegisterItems(index, 8 , false, CM111Plus, true);
                }
                else if (ModuleName == "SubM_Status_16Dev" || ModuleName == "SubMS_Status_16Dev")
                {
                    AddRegisterItems(index, 16, false, CM111Plus, true);
                }
                else if (ModuleName == "SubM_Status_24Dev" || ModuleName == "SubMS_Status_24Dev")
                {
                    AddRegisterItems(index, 24, false, CM111Plus, true);
                }
                else if (ModuleName == "SubM_Status_32Dev" || ModuleName == "SubMS_Status_32Dev")
                {
                    AddRegisterItems(index, 32, false, CM111Plus, true);
                }
                else if (ModuleName == "SubM_Polling_Time")
                {
                    // Polling-time modules get three word rows, and LoadPollingStatusInfo fills
                    // them through the word branch.
                    AddRegisterItems(index, 3, false, CM111Plus, true);
                }
                else if (ModuleName == "SubM_Control_Output_08Dev")
                {
                    // Control-output modules use output addresses, and the value rows are filled
                    // one bit per device, as for status modules.
                    AddRegisterItems(index, 8 , false, CM111Plus, false  );
                }
                else if (ModuleName == "SubM_Control_Output_16Dev")
                {
                    AddRegisterItems(index, 16, false, CM111Plus, false  );
                }
                else if (ModuleName == "SubM_Control_Output_24Dev")
                {
                    AddRegisterItems(index, 24, false, CM111Plus, false  );
                }
                else if (ModuleName == "SubM_Control_Output_32Dev")
                {
                    AddRegisterItems(index, 32, false, CM111Plus, false  );
                }
                else if (ModuleName == "SubF_Control_Status")
                {
                    // The control-status module uses eight fixed labels from the language model
                    // instead of tag names. Tags 0 to 5 supply input addresses and tags 6 and 7
                    // output addresses, and these rows are not capped by the tag count, since
                    // AppendAddress only skips the address when the tag is missing.
                    m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                    {
                        Group = index.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = SubModuleIndex.RegisterData,
                        Item = AppendAddress(m_LanguageModel.SubF_Send_Control_Feedback , 0, CM111Plus, true)
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                    {
                        Group = index.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = SubModuleIndex.RegisterData,
                        Item = AppendAddress(m_LanguageModel.SubF_Send_Status_Feedback , 1, CM111Plus, true)
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                    {
                        Group = index.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = SubModuleIndex.RegisterData,
                        Item = AppendAddress(m_LanguageModel.SubF_Send_Length_Feedback , 2, CM111Plus, true)
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                    {
                        Group = index.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = SubModuleIndex.RegisterData,
                        Item = AppendAddress(m_LanguageModel.SubF_Receive_Packet_Count , 3, CM111Plus, true)
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                    {
                        Group = index.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = SubModuleIndex.RegisterData,
                        Item = AppendAddress(m_LanguageModel.SubF_Receive_Packet_Length, 4, CM111Plus, true)
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                    {
                        Group = index.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = SubModuleIndex.RegisterData,
                        Item = AppendAddress(m_LanguageModel.SubF_Receive_Packet_Error_Count, 5, CM111Plus, true)
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                    {
                        Group = index.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = SubModuleIndex.RegisterData,
                        Item = AppendAddress(m_LanguageModel.SubF_Send_Control, 6, CM111Plus, false),
                    });
                    m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                    {
                        Group = index.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = SubModuleIndex.RegisterData,
                        Item = AppendAddress(m_LanguageModel.SubF_Send_Length , 7, CM111Plus, false),
                    });
                }
                else if (ModuleName == "SubM_ErrorInfo_08Dev" || ModuleName == "SubMS_ErrorInfo_08Dev")
                {
                    // Error-info modules get one row per device but are filled as 16-bit words by
                    // LoadPollingStatusInfo, one word per row.
                    AddRegisterItems(index, 8 , false, CM111Plus, true);
                }
                else if (ModuleName == "SubM_ErrorInfo_16Dev" || ModuleName == "SubMS_ErrorInfo_16Dev")
                {
                    AddRegisterItems(index, 16, false, CM111Plus, true);
                }
                else if (ModuleName == "SubM_ErrorInfo_24Dev" || ModuleName == "SubMS_ErrorInfo_24Dev")
                {
                    AddRegisterItems(index, 24, false, CM111Plus, true);
                }
                else if (ModuleName == "SubM_ErrorInfo_32Dev" || ModuleName == "SubMS_ErrorInfo_32Dev")
                {
                    AddRegisterItems(index, 32, false, CM111Plus, true);
                }

                // The source is cleared first so the grid picks up the same list instance again
                // after it has been refilled.
                ModuleProductInfoGrid.DataSource = null;
                // A module name that matches no branch still ends here with only the system and
                // polling status rows, plus the data-mode row where that applies.
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }
        private void AddRegisterItems(int groupIndex, int count, bool isBit, bool isModbusTCP, bool isInput)
        {
            // Bit modules take nine rows per byte (one byte row plus eight bit rows), matching the
            // layout that LoadPollingStatusInfo fills. Example: count 2 with isBit gives 18 rows.
            // Word, byte and device modules take one row per unit.
            int totalItems = isBit ? count * 9 : count;
            for (int i = 0; i < totalItems; i++)
            {
                // Rows are capped at the number of tags, so a short tag list gives fewer data rows
                // than count asks for.
                if (i >= m_TagInfo.Count) break;

                // Row i is labelled by tag i, so the order of the tag list fixes the order of the
                // register rows.
                string itemText = m_TagInfo[i].Name;
                itemText = AppendAddress(itemText, i, isModbusTCP, isInput);

                // Every register row shares the Group text of the polling status row, so they
                // appear in the same group below it.
                m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                {
                    Group = groupIndex.ToString() + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = SubModuleIndex.RegisterData,
                    Item = itemText,
                });
            }
        }
        /// <summary>
        /// Appends the tag address in parentheses only when isModbusTCP is set and a tag exists at
        /// tagIndex. Returns an empty string when the label is empty or the language model is not
        /// loaded yet.
        /// </summary>
        private string AppendAddress(string baseText, int tagIndex, bool isModbusTCP, bool isInput)
        {
            if (m_LanguageModel == null || string.IsNullOrEmpty(baseText)) return string.Empty;

            if (isModbusTCP && tagIndex < m_TagInfo.Count)
            {
                string moduleName = m_SubModule_Model.ModuleName;
                // The name decides which tag address is shown: bit, byte, status and
                // control-output modules use the bit address, and all others use the word address.
                // isInput chooses the input or output column.
                string address = moduleName.Contains("Bit") || moduleName.Contains("Byte") || moduleName.Contains("SubM_Status") || moduleName.Contains("SubMS_Status") || moduleName.Contains("SubM_Control_Output")
                    ? (isInput ? m_TagInfo[tagIndex].InputBit : m_TagInfo[tagIndex].OutputBit)
                    : (isInput ? m_TagInfo[tagIndex].InputWord : m_TagInfo[tagIndex].OutputWord);
                if (!string.IsNullOrEmpty(address))
                {
                    // Example: a label "Run" with an address "100" becomes "Run(100)"; an empty
                    // address leaves the label as it is.
                    return baseText + "(" + address + ")";
                }
            }
            return baseText;
        }
        /// <summary>
        /// Pushes one polling result into the rows built by LoadPollingStatusToGridView. Register
        /// values are written only when both status bytes equal 4. Any exception during the update
        /// is swallowed, and the grid still ends its data update.
        /// </summary>
        public void LoadPollingStatusInfo(PollingInfo_Model pollingInfo_Model)
        {
            // This check reads m_SubModule_Model before anything else, so InitializeInfo must
            // already have run.
            if (m_SubModule_Model.ModuleName == "Unknow Sub Module")
            {
                // Returning before the thread check means this test can run on the polling thread,
                // reading only the module name.
                return;
            }

            // Polling results can arrive from a worker thread, so the call is marshalled to the UI
            // thread before the grid is touched.
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the polling caller waits until the UI thread has
                // finished the update; the re-entered call repeats the module-name check before
                // continuing.
                Invoke(new Action(() => LoadPollingStatusInfo(pollingInfo_Model)));
                return;
            }

            // The refresh is skipped while a combo dropdown is open, so the rebinding does not
            // close the list the user is choosing from.
            var editor = ModuleProductInfoGridView.ActiveEditor as ComboBoxEdit;
            if (editor != null && editor.IsPopupOpen)
            {
                // The skipped result is not queued, so the grid simply shows the previous values
                // until the next polling call after the dropdown closes.
                return;
            }

            // The pending edit is committed first so the data update does not discard it.
            ModuleProductInfoGridView.PostEditor();

            // BeginDataUpdate and EndDataUpdate let the grid refresh its values once after all
            // rows have been changed, instead of once per row.
            ModuleProductInfoGridView.BeginDataUpdate();
            try
            {
                // After LoadModelDataToGridView no SystemStatus, PollingStatus or RegisterData
                // rows exist, so every Find here comes back empty and the call changes nothing.
                var systemStatusRow = m_OnlineGridData.Find(m => m.Index == SubModuleIndex.SystemStatus);
                if (systemStatusRow != null)
                {
                    // The system status is written on every update, whatever the two status bytes
                    // are; unknown combinations show the error text.
                    systemStatusRow.Value = SystemStatusConvert(pollingInfo_Model.ProgramSectorStatus, pollingInfo_Model.FSMStatus);
                }

                // When either byte is not 4, the polling status and register rows keep the text
                // from the last update in which both were 4.
                if (pollingInfo_Model.ProgramSectorStatus == 4 && pollingInfo_Model.FSMStatus == 4)
                {
                    var statusRow = m_OnlineGridData.Find(m => m.Index == SubModuleIndex.PollingStatus);
                    if (statusRow != null)
                    {
                        statusRow.Value = PollingStatusConvert(pollingInfo_Model.PollingStatus);
                    }

                    // FindAll keeps list order, so the register rows come back in the order the
                    // build added them, which is the order of the tags.
                    var registerDataRows = m_OnlineGridData.FindAll(m => m.Index == SubModuleIndex.RegisterData);
                    // Word modules and the control, error and polling-time modules are shown as
                    // 16-bit words after the slave-data-mode conversion. Example: a word of 0x1234
                    // shows as "4660(0x1234)".
                    if (m_SubModule_Model.ModuleName.Contains("Word") || m_SubModule_Model.ModuleName.Contains("SubF_Control_Status") || m_SubModule_Model.ModuleName.Contains("ErrorInfo") || m_SubModule_Model.ModuleName.Contains("SubM_Polling_Time"))
                    {
                        // The mode text comes from SlaveDataModeConvert, and
                        // ResponseFormatConvert_16bit only looks for "AB" inside it, so the
                        // translated AB entry must contain those letters and the BA one must not.
                        // Example: bytes 0x34, 0x12 give 0x1234, shown as "4660(0x1234)" in BA
                        // mode and "13330(0x3412)" in AB mode.
                        var wordList = ByteToWord(pollingInfo_Model.ModbusRTURegisterData)
                            .Select(d => ResponseFormatConvert_16bit(d, SlaveDataModeConvert(m_SubModule_Model.MonitorModeSlaveDataMode_16bit))).ToList();
                        for (int i = 0; i < registerDataRows.Count && i < wordList.Count; i++)
                        {
                            // The loop stops at the shorter of the rows and the words, so extra
                            // words are dropped and extra rows keep their old text.
                            registerDataRows[i].Value = wordList[i].ToString() + "(0x" + wordList[i].ToString("X4") + ")";
                        }
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("Byte"))
                    {
                        var byteList = pollingInfo_Model.ModbusRTURegisterData;
                        for (int i = 0; i < registerDataRows.Count && i < byteList.Count; i++)
                        {
                            // Each byte fills one row, for example 200 shows as "200(0xC8)".
                            registerDataRows[i].Value = byteList[i].ToString() + "(0x" + byteList[i].ToString("X2") + ")";
                        }
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("Bit"))
                    {
                        // These names contain "Bit" but not "Word" or "Byte", so they fall through
                        // the branches above to this one.
                        var bitList = ByteToBit(pollingInfo_Model.ModbusRTURegisterData);

                        int bitIndex = 0;
                        int currentRow = 0;
                        int origByte = 0;
                        while (bitIndex < bitList.Count)
                        {
                            // Stops before any index can run past the rows, the bit list or the
                            // raw bytes. Each byte takes nine rows: one for the byte value, then
                            // eight for its bits. The ">=" check leaves one row unused at the end,
                            // so with 9 rows for a single byte nothing is written.
                            if (currentRow + 8 >= registerDataRows.Count
                                || bitIndex + 7 >= bitList.Count
                                || origByte >= pollingInfo_Model.ModbusRTURegisterData.Count)
                                break;

                            // The first row of each nine-row block shows the whole byte, for
                            // example "5(0x05)".
                            registerDataRows[currentRow++].Value = pollingInfo_Model.ModbusRTURegisterData[origByte].ToString() + "(0x" + pollingInfo_Model.ModbusRTURegisterData[origByte].ToString("X2") + ")" ;
                            // Bits are written from index 7 down to 0 of the MSB-first list, so
                            // the rows go from bit 0 up to bit 7.
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 7];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 6];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 5];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 4];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 3];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 2];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 1];
                            registerDataRows[currentRow++].Value = bitList[bitIndex];
                            // Example with one byte 0x05 and nine rows: row 0 gets "5(0x05)", row
                            // 1 gets bitList[7] = "1" (bit 0), row 2 "0", row 3 "1" (bit 2), and
                            // rows 4 to 8 "0"; the next byte would start at row 9.
                            bitIndex += 8;
                            origByte++;
                        }
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("SubM_Status") || m_SubModule_Model.ModuleName.Contains("SubMS_Status"))
                    {
                        // One bit per row, for example byte 0x05 gives "1", "0", "1" and then five
                        // "0" rows for devices 1 to 8; a second byte fills devices 9 to 16.
                        var bitList = ByteToBit(pollingInfo_Model.ModbusRTURegisterData);
                        int bitIndex = 0;
                        int currentRow = 0;
                        while (bitIndex < bitList.Count)
                        {
                            // Unlike the bit branch, this check never looks at bitList, so it
                            // relies on the rows and the incoming bytes having matching lengths.
                            if (currentRow + 8 > registerDataRows.Count) break;
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 7];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 6];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 5];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 4];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 3];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 2];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 1];
                            registerDataRows[currentRow++].Value = bitList[bitIndex];
                            bitIndex += 8;
                        }
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("SubM_Control_Output"))
                    {
                        // Filled exactly like the status branch, one bit per device, lowest bit
                        // first; a block of eight rows is skipped when fewer than eight rows
                        // remain.
                        var bitList = ByteToBit(pollingInfo_Model.ModbusRTURegisterData);
                        int bitIndex = 0;
                        int currentRow = 0;
                        while (bitIndex < bitList.Count)
                        {
                            if (currentRow + 8 > registerDataRows.Count) break;

                            registerDataRows[currentRow++].Value = bitList[bitIndex + 7];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 6];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 5];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 4];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 3];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 2];
                            registerDataRows[currentRow++].Value = bitList[bitIndex + 1];
                            registerDataRows[currentRow++].Value = bitList[bitIndex];
                            bitIndex += 8;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The finally block closes the data update even after the swallowed exception, so
                // the grid is never left in update mode.
                ModuleProductInfoGridView.EndDataUpdate();
            }
        }
        /// <summary>
        /// Normalises one 16-bit word for display according to the slave data mode text. Any mode
        /// string containing "AB" swaps the two bytes; every other string, including the error
        /// text, leaves the word as it is. Example: 0x1234 in AB mode gives 0x3412, and in BA mode
        /// stays 0x1234.
        /// </summary>
        public ushort ResponseFormatConvert_16bit(ushort value, string tempSlaveDataMode)
        {
            ushort v = value;
            // As the names stand, bHi holds bits 0 to 7 of the input and bLo bits 8 to 15; for
            // 0x1234 that is 0x34 and 0x12.
            byte bHi = (byte)(v & 0xFF);              // 高位
            byte bLo = (byte)((v >> 8) & 0xFF);       // 低位
            byte outH, outL;
                                                      //0: Slave DataMode = BA, 1: Slave DataMode = AB
            if (tempSlaveDataMode.Contains("AB"))
            {
                outH = bLo;   // AB swap：高位=低位
                outL = bHi;   //          低位=高位
            }
            else
            {
                outH = bHi;   // BA「不」swap：高位不動
                outL = bLo;   //                低位不動
            }

            // Rebuilds the word with outH as the low byte and outL as the high byte, so the non-AB
            // branch returns the input unchanged.
            return (ushort)(outH | (outL << 8));
        }
        //轉換List<byte>為List<ushort>
        private List<ushort> ByteToWord(List<byte> byteList)
        {
            // Pairs bytes little-endian: the first byte of each pair is the low byte. Example:
            // bytes 0x34, 0x12 give the word 0x1234. An odd trailing byte is dropped.
            List<ushort> wordList = new List<ushort>();
            // An empty list or a single byte gives no words, since a pair needs both bytes.
            for (int i = 0; i + 1 < byteList.Count; i += 2)
            {
                ushort word = byteList[i];
                word |= (ushort)(byteList[i + 1] << 8);
                wordList.Add(word);
            }
            return wordList;
        }
        //轉換List<byte>為List<bit>
        private List<string> ByteToBit(List<byte> byteList)
        {
            // Each byte becomes eight "0"/"1" strings, most significant bit first. Example: 0x05
            // gives 0,0,0,0,0,1,0,1. The callers read each group of eight in reverse to list bit 0
            // first.
            List<string> bitList = new List<string>();
            for (int i = 0; i < byteList.Count; i++)
            {
                // Convert.ToString with base 2 omits leading zeros, so PadLeft restores the full
                // eight digits; 5 becomes "101" and then "00000101".
                char[] bits = Convert.ToString(byteList[i], 2).PadLeft(8, '0').ToCharArray();
                for (int j = 0; j < bits.Length; j++)
                {
                    bitList.Add(bits[j].ToString());
                }
            }
            return bitList;
        }
        //子模式系統狀態轉譯
        private string SystemStatusConvert(byte ProgramSectorStatus, byte FSMStatus)
        {
            // Reads m_LanguageModel without a check, so IniLanguage must already have run. Sector
            // status 4 maps the state byte to FSMStatus1 and FSMStatus6 to FSMStatus10; (4, 4)
            // gives FSMStatus9, the only pair for which LoadPollingStatusInfo writes register
            // data.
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
                // Sector status 8 maps the same state bytes 0 to 4 to FSMStatus1 to FSMStatus5;
                // any other sector value, such as 0, gives the error text.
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
            else
            {
                return m_LanguageModel.ResponseError;
            }
        }
        //子模式輪詢狀態轉譯
        private string PollingStatusConvert(byte pollingStatus)
        {
            // Only the single values 0x00, 0x02, 0x40 and 0x80 are recognised; any other byte,
            // including a combination such as 0xC0, shows the error text.
            switch (pollingStatus)
            {
                case 0x00:
                    return m_LanguageModel.PollingStatus1;
                case 0x02:
                    return m_LanguageModel.PollingStatus2;
                case 0x40:
                    return m_LanguageModel.PollingStatus3;
                case 0x80:
                    return m_LanguageModel.PollingStatus4;
                default:
                    return m_LanguageModel.ResponseError;
            }
        }
        //子模式顯示模式轉譯
        private string SlaveDataModeConvert (byte? value)
        {
            // Null, or any value other than 0 and 1, gives the error text;
            // ResponseFormatConvert_16bit then treats that text as a mode without a byte swap
            // unless it contains "AB".
            if (value.HasValue)
            {
                switch (value.Value)
                {
                    case 0:
                        return m_LanguageModel.BA;
                    case 1:
                        return m_LanguageModel.AB;
                }
            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// Builds the rows of editable settings and leaves polling mode. Which rows appear depends
        /// only on substrings of the module name. Status and control-output modules show only their
        /// index and type.
        /// </summary>
        public void LoadModelDataToGridView()
        {
            // Unlike the polling build, nothing is cleared when a model or language is missing, so
            // the previous rows stay on screen.
            if (m_SubModule_Model == null || m_LanguageModel == null) return;

            // Set before the rows are built so RowStyle colours the new settings rows as soon as
            // they are painted.
            m_IsPollingMode = false;

            // Any open editor is closed so it cannot write into a row of the list being rebuilt.
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.HideEditor();
            }

            // BeginUpdate holds off redrawing until EndUpdate runs in the finally block.
            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                // Re-grouping restores the Group column grouping after the DataSource is rebound.
                ModuleProductInfoGridView.Columns["Group"].Group();

                m_OnlineGridData.Clear();
                // The index is never increased in this build, so every settings row falls in the
                // one group "1-" plus the basic-settings caption.
                int index = 1;

                m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                {
                    Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = SubModuleIndex.SubModuleIndex,
                    Item = m_LanguageModel.SubModuleIndex,
                    Value = ToStringOrError(m_SubModule_Model.SubModuleIndex)
                });

                m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                {
                    Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = SubModuleIndex.SubModuleType,
                    Item = m_LanguageModel.SubModuleType,
                    Value = SubModuleTypeConvert(m_SubModule_Model.SubModuleType)
                });

                // Status and control-output modules skip the whole block, so they show only the
                // index and type rows.
                if (!m_SubModule_Model.ModuleName.Contains("SubM_Status") && !m_SubModule_Model.ModuleName.Contains("SubMS_Status") && !m_SubModule_Model.ModuleName.Contains("SubM_Control_Output"))
                {
                    // This test comes before the SubM test because names such as "SubMS_ErrorInfo"
                    // and "SubM_Polling_Time" also contain "SubM"; these modules get only the
                    // byte-swap row.
                    if (m_SubModule_Model.ModuleName.Contains("SubM_Polling_Time") || m_SubModule_Model.ModuleName.Contains("SubM_ErrorInfo") || m_SubModule_Model.ModuleName.Contains("SubMS_ErrorInfo"))
                    {
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleByteSwap,
                            Item = m_LanguageModel.SubModuleByteSwap,
                            Value = ByteSwapConvert(m_SubModule_Model.SubModuleByteSwap)
                        });
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("SubF_Control_Status"))
                    {
                        // Control-status modules get port and byte swap only; the test must come
                        // before the generic SubF branch, which would otherwise match the same
                        // name.
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModulePort,
                            Item = m_LanguageModel.SubModulePort,
                            Value = PortConvert(m_SubModule_Model.SubModulePort)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleByteSwap,
                            Item = m_LanguageModel.SubModuleByteSwap,
                            Value = ByteSwapConvert(m_SubModule_Model.SubModuleByteSwap)
                        });
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("SubM"))
                    {
                        // A SubM module always shows the master text as its mode; that row is
                        // never editable in ShowingEditor.
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleMode,
                            Item = m_LanguageModel.SubModuleMode,
                            Value = m_LanguageModel.SubModuleMaster
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleModbusID,
                            Item = m_LanguageModel.SubModuleModbusID,
                            Value = ToStringOrError(m_SubModule_Model.SubModuleModbusID)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleFunctionCode,
                            Item = m_LanguageModel.SubModuleFunctionCode,
                            Value = FUNConvert(m_SubModule_Model.SubModuleFunctionCode)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleAddress,
                            Item = m_LanguageModel.SubModuleAddress,
                            Value = ADDRConvert(m_SubModule_Model.SubModuleAddress)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleSize,
                            Item = m_LanguageModel.SubModuleSize,
                            Value = ToStringOrError(m_SubModule_Model.SubModuleSize)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModulePort,
                            Item = m_LanguageModel.SubModulePort,
                            Value = PortConvert(m_SubModule_Model.SubModulePort)
                        });
                        // Only word modules get a byte-swap row; bit and byte modules of the same
                        // kind skip it.
                        if (m_SubModule_Model.ModuleName.Contains("Word"))
                        {
                            m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                            {
                                Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                                Index = SubModuleIndex.SubModuleByteSwap,
                                Item = m_LanguageModel.SubModuleByteSwap,
                                Value = ByteSwapConvert(m_SubModule_Model.SubModuleByteSwap)
                            });
                        }
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleDelayTime,
                            Item = m_LanguageModel.SubModuleDelayTime,
                            Value = ToStringOrError(m_SubModule_Model.SubModuleDelayTime)
                        });
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("SubS"))
                    {
                        // A SubS module shows no Modbus ID or delay rows, unlike a SubM module.
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleMode,
                            Item = m_LanguageModel.SubModuleMode,
                            Value = m_LanguageModel.SubModuleSlave
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleFunctionCode,
                            Item = m_LanguageModel.SubModuleFunctionCode,
                            Value = FUNConvert(m_SubModule_Model.SubModuleFunctionCode)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleAddress,
                            Item = m_LanguageModel.SubModuleAddress,
                            Value = ADDRConvert(m_SubModule_Model.SubModuleAddress)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleSize,
                            Item = m_LanguageModel.SubModuleSize,
                            Value = ToStringOrError(m_SubModule_Model.SubModuleSize)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModulePort,
                            Item = m_LanguageModel.SubModulePort,
                            Value = PortConvert(m_SubModule_Model.SubModulePort)
                        });
                        if (m_SubModule_Model.ModuleName.Contains("Word"))
                        {
                            m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                            {
                                Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                                Index = SubModuleIndex.SubModuleByteSwap,
                                Item = m_LanguageModel.SubModuleByteSwap,
                                Value = ByteSwapConvert(m_SubModule_Model.SubModuleByteSwap)
                            });
                        }
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("SubF"))
                    {
                        // A generic SubF module shows no function code or address rows, only mode,
                        // size, port and byte swap.
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleMode,
                            Item = m_LanguageModel.SubModuleMode,
                            Value = m_LanguageModel.SubModuleFreePort
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleSize,
                            Item = m_LanguageModel.SubModuleSize,
                            Value = ToStringOrError(m_SubModule_Model.SubModuleSize)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModulePort,
                            Item = m_LanguageModel.SubModulePort,
                            Value = PortConvert(m_SubModule_Model.SubModulePort)
                        });
                        m_OnlineGridData.Add(new ModuleGridView_Model<SubModuleIndex>
                        {
                            Group = index.ToString() + "-" + m_LanguageModel.GroupBasicSettings,
                            Index = SubModuleIndex.SubModuleByteSwap,
                            Item = m_LanguageModel.SubModuleByteSwap,
                            Value = ByteSwapConvert(m_SubModule_Model.SubModuleByteSwap)
                        });
                    }
                }

                // Setting the source to null first makes the grid pick up the same list instance
                // again after it has been refilled.
                ModuleProductInfoGrid.DataSource = null;
                ModuleProductInfoGrid.DataSource = m_OnlineGridData;
            }
            finally
            {
                ModuleProductInfoGridView.EndUpdate();
            }
        }
        //子模式轉換Int為String
        private string ToStringOrError<T>(T? value) where T : struct
        {
            // A missing value is shown as the error text. ShowingEditor and RowCellStyle use that
            // text to block editing and to grey the cell.
            return value?.ToString() ?? m_LanguageModel.ResponseError;
        }

        //子模式轉換TYPE數值為字串
        private string SubModuleTypeConvert(ushort? tempSubModuleType)
        {
            if (!tempSubModuleType.HasValue)
            {
                return m_LanguageModel.ResponseError;
            }

            // The type is shown in hex with at least two digits, for example 5 gives "0x05" and
            // 300 gives "0x12C".
            return "0x" + tempSubModuleType.Value.ToString("X2");
        }
        //子模式功能碼轉換
        private string FUNConvert(byte? tempFUN)
        {
            if (!tempFUN.HasValue)
            {
                return m_LanguageModel.ResponseError;
            }
            // Example: a function code of 16 gives "16(0x10)".
            byte? tempFUNDecimal = tempFUN;
            // Shown in decimal with hex, for example 3 gives "3(0x03)".
            return (tempFUNDecimal.ToString() + "(0x" + tempFUN.Value.ToString("X2") + ")");
        }
        //子模式地址轉換
        private string ADDRConvert(ushort? tempADDR)
        {
            if (!tempADDR.HasValue)
            {
                return m_LanguageModel.ResponseError;
            }
            else
            {
                // The address is shown as hex. CellValueChanged parses it back with or without the
                // "0x" prefix.
                return ("0x" + tempADDR.Value.ToString("X2"));
            }
        }
        //子模式字序轉換
        private string ByteSwapConvert(byte? tempByteSwap)
        {
            // Example: 0 gives the close text, 1 the open text, and 2 or null the error text;
            // ShowingEditor then blocks the row and RowCellStyle greys it.
            if (tempByteSwap != null)
            {
                switch (tempByteSwap.Value)
                {
                    case 0:
                        return m_LanguageModel.SubModuleByteSwapClose;
                    case 1:
                        return m_LanguageModel.SubModuleByteSwapOpen;
                }

            }
            return m_LanguageModel.ResponseError;
        }

        /// <summary>
        /// Only ports 1 to 3 are valid; 0 or any other value shows the error text. The strings must
        /// match the ones PortOnEditValueChanged compares against.
        /// </summary>
        private string PortConvert(byte? tempPort)
        {
            if (tempPort != null)
            {
                switch (tempPort.Value)
                {
                    case 1:
                        return "Port 1";
                    case 2:
                        return "Port 2";
                    case 3:
                        return "Port 3";
                }

            }
            return m_LanguageModel.ResponseError;
        }
        #region 實作介面
        /// <summary>
        /// Gives IModuleCompareControl users the same grid view that the public field holds.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.GridView IModuleCompareControl.ModuleProductInfoGridView => ModuleProductInfoGridView;
        #endregion

        #region 編輯顯示控制項
        /// <summary>
        /// Called once from Load. Only the slave-data-mode and port combos get an EditValueChanged
        /// handler, since CellValueChanged has no case for those two rows; the byte-swap and size
        /// combos reach the model through CellValueChanged.
        /// </summary>
        private void InitRepositoryItems()
        {
            #region repoSlaveDataModeCombo
            // With typing disabled, a combo can only hold one of its own items, so the string
            // comparisons in the edit handlers always see a known text.
            repoSlaveDataModeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoSlaveDataModeCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoSlaveDataModeCombo.EditValueChanged += MonitorModeSlaveDataModeOnEditValueChanged;
            #endregion

            #region repoByteSwapCombo
            repoByteSwapCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoByteSwapCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            #endregion

            #region repoPortCombo
            repoPortCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoPortCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            repoPortCombo.EditValueChanged += PortOnEditValueChanged;
            #endregion

            #region repoSizeCombo
            repoSizeCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repoSizeCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            #endregion

            #region repoCommonSpin
            repoCommonSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // The "f0" mask with IsFloatValue false limits the spin editor to whole numbers, which
            // ToNullable then parses as byte or ushort.
            repoCommonSpin.EditMask = "f0";
            repoCommonSpin.IsFloatValue = false;
            #endregion

            // Fills the combo items if a language is already loaded; otherwise the later
            // IniLanguage call does it.
            UpdateRepositoryItemsText();
        }
        /// <summary>
        /// Chooses the editor for each row from its Index. The spin limits are set on one shared
        /// repository item right before it is handed out, so each row sets its own range.
        /// </summary>
        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // The hidden Index column holds a boxed SubModuleIndex, so this cast unboxes it
            // directly; a row without an index would throw here.
            SubModuleIndex modelIndex = (SubModuleIndex)(sender as GridView).GetRowCellValue(e.RowHandle, "Index");
            switch (modelIndex)
            {
                case SubModuleIndex.MonitorModeSlaveDataMode:
                    e.RepositoryItem = repoSlaveDataModeCombo;
                    break;
                // The index, type, function code and mode rows get a plain text editor, but
                // ShowingEditor cancels editing on them anyway.
                case SubModuleIndex.SubModuleIndex:
                    e.RepositoryItem = repoCommonText;
                    break;
                case SubModuleIndex.SubModuleType:
                    e.RepositoryItem = repoCommonText;
                    break;
                case SubModuleIndex.SubModuleModbusID:
                    // 0 to 247 covers the range of Modbus slave addresses, and the value fits the
                    // byte that ToNullable parses it into.
                    repoCommonSpin.MinValue = 0;
                    repoCommonSpin.MaxValue = 247;
                    e.RepositoryItem = repoCommonSpin;
                    break;
                case SubModuleIndex.SubModuleFunctionCode:
                    e.RepositoryItem = repoCommonText;
                    break;
                case SubModuleIndex.SubModuleAddress:
                    e.RepositoryItem = repoCommonText;
                    break;
                case SubModuleIndex.SubModuleByteSwap:
                    e.RepositoryItem = repoByteSwapCombo;
                    break;
                case SubModuleIndex.SubModuleSize:
                    // The size items are rebuilt each time from the rules. Example: a minimum of 1
                    // and a maximum of 4 give the items 1, 2, 3 and 4, stored as ints; without
                    // rules no editor is assigned and the column's default editor is kept.
                    repoSizeCombo.Items.Clear();
                    if (m_SubModuleRulesInfo_Model != null)
                    {
                        // When the minimum and maximum size are equal there is nothing to choose,
                        // so a plain text editor is used, and ShowingEditor cancels the edit.
                        if (m_SubModuleRulesInfo_Model.SizeRangeMin == m_SubModuleRulesInfo_Model.SizeRangeMax)
                        {
                            e.RepositoryItem = repoCommonText;
                        }
                        else
                        {
                            for (int i = m_SubModuleRulesInfo_Model.SizeRangeMin; i <= m_SubModuleRulesInfo_Model.SizeRangeMax; i++)
                            {
                                repoSizeCombo.Items.Add(i);
                            }
                            e.RepositoryItem = repoSizeCombo;
                        }
                    }
                    break;
                case SubModuleIndex.SubModuleMode:
                    e.RepositoryItem = repoCommonText;
                    break;
                case SubModuleIndex.SubModulePort:
                    // The port list is rebuilt on every request, so it always reflects the current
                    // port modes.
                    repoPortCombo.Items.Clear();

                    // Offers only the ports whose configured mode matches the module kind: 1 for
                    // SubM, 0 for SubS and 2 for SubF. The three-entry port list is indexed
                    // directly, so m_ModbusRTU_Model and its list must already be set.
                    if (m_SubModule_Model.ModuleName.Contains("SubM"))
                    {
                        if (m_ModbusRTU_Model.ModbusRTUPortConfigList[0].Mode == 1)
                        {
                            repoPortCombo.Items.Add("Port 1");
                        }
                        if (m_ModbusRTU_Model.ModbusRTUPortConfigList[1].Mode == 1)
                        {
                            repoPortCombo.Items.Add("Port 2");
                        }
                        if (m_ModbusRTU_Model.ModbusRTUPortConfigList[2].Mode == 1)
                        {
                            repoPortCombo.Items.Add("Port 3");
                        }
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("SubS"))
                    {
                        if (m_ModbusRTU_Model.ModbusRTUPortConfigList[0].Mode == 0)
                        {
                            repoPortCombo.Items.Add("Port 1");
                        }
                        if (m_ModbusRTU_Model.ModbusRTUPortConfigList[1].Mode == 0)
                        {
                            repoPortCombo.Items.Add("Port 2");
                        }
                        if (m_ModbusRTU_Model.ModbusRTUPortConfigList[2].Mode == 0)
                        {
                            repoPortCombo.Items.Add("Port 3");
                        }
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("SubF"))
                    {
                        if (m_ModbusRTU_Model.ModbusRTUPortConfigList[0].Mode == 2)
                        {
                            repoPortCombo.Items.Add("Port 1");
                        }
                        if (m_ModbusRTU_Model.ModbusRTUPortConfigList[1].Mode == 2)
                        {
                            repoPortCombo.Items.Add("Port 2");
                        }
                        if (m_ModbusRTU_Model.ModbusRTUPortConfigList[2].Mode == 2)
                        {
                            repoPortCombo.Items.Add("Port 3");
                        }
                    }
                    // A module whose name matches none of SubM, SubS and SubF gets an empty port
                    // combo.
                    e.RepositoryItem = repoPortCombo;
                    break;
                case SubModuleIndex.SubModuleDelayTime:
                    // 0 to 65535 is the full range of the ushort delay field.
                    repoCommonSpin.MinValue = 0;
                    repoCommonSpin.MaxValue = 65535;
                    e.RepositoryItem = repoCommonSpin;
                    break;
            }
        }
        private void MonitorModeSlaveDataModeOnEditValueChanged(object sender, EventArgs e)
        {
            string tempModbusMode = (string)(sender as ComboBoxEdit).SelectedItem;

            // Any text other than the AB entry counts as BA (0). Only the monitor-mode field
            // changes, not the stored byte swap, and the next LoadPollingStatusInfo uses the new
            // mode to format words.
            m_SubModule_Model.MonitorModeSlaveDataMode_16bit = tempModbusMode == m_LanguageModel.AB ? (byte)1 : (byte)0;
        }
        /// <summary>
        /// Stores the chosen port, then checks it against every bus child. If more than one
        /// SubF_Control_Status child shares this port, a warning is shown and the SubF flag is
        /// cleared. If any child's mode does not match the mode set on its port, the port flag is
        /// cleared.
        /// </summary>
        private void PortOnEditValueChanged(object sender, EventArgs e)
        {
            // Only this handler stores a port change, since CellValueChanged has no port case; the
            // combo's SelectedItem is one of the fixed "Port n" strings.
            string tempModbusMode = (string)(sender as ComboBoxEdit).SelectedItem;

            // An unrecognised item leaves the port at 0. In that case the final assignment would
            // index IsPortSettingsCorrect at -1.
            byte currentPort = 0;
            if (tempModbusMode == "Port 1")
            {
                currentPort = 1;
            }
            else if (tempModbusMode == "Port 2")
            {
                currentPort = 2;
            }
            else if (tempModbusMode == "Port 3")
            {
                currentPort = 3;
            }

            // The old port is kept so its correctness flag can be recalculated after the module
            // moves away from it; a missing port counts as 0.
            byte previousPort = m_SubModule_Model.SubModulePort ?? 0;
            m_SubModule_Model.SubModulePort = currentPort;

            bool isCSeries = IsCSeries();
            // The list for the current series must have been passed in, since it is converted
            // without a null check.
            var busChildList = isCSeries
                ? m_SP01TPlusSubModuleList.Cast<IBusChild>().ToList()
                : m_CM111PlusSubModuleList.Cast<IBusChild>().ToList();

            // The count includes this module itself, so a second control-status module on the same
            // port is enough to trigger the warning.
            if (busChildList.Where(m =>
            {
                if (isCSeries)
                {
                    var c = m as CSeriesBusChild;
                    return c?.CurrentSubModuleModel?.SubModulePort == currentPort
                        && (c?.Name.Contains("SubF_Control_Status") ?? false);
                }
                else
                {
                    var g = m as GXSeriesBusChild;
                    return g?.CurrentSubModuleModel?.SubModulePort == currentPort
                        && (g?.Name.Contains("SubF_Control_Status") ?? false);
                }
            }).ToList().Count > 1)
            {
                XtraMessageBox.Show(m_LocalMessageLangModel.MessageInfo_74, m_LocalMessageLangModel.MessageInfo_6, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The result is recorded in the Modbus RTU model, so other code reading
                // IsSubFSettingsCorrect sees the conflict even after the warning is closed.
                m_ModbusRTU_Model.IsSubFSettingsCorrect = false;
            }
            else
            {
                m_ModbusRTU_Model.IsSubFSettingsCorrect = true;
            }

            // Both flags start true and are only cleared by a child on that port whose mode
            // differs from the port's configured mode.
            bool isSettingCorrect = true;
            bool isPreviousPortCorrect = true;
            foreach (var m in busChildList)
            {
                byte portNo, modeNo;

                if (isCSeries)
                {
                    var c = m as CSeriesBusChild;
                    if (c == null) continue;
                    portNo = c.CurrentSubModuleModel?.SubModulePort ?? 0;
                    modeNo = c.CurrentSubModuleModel?.SubModuleMode ?? 0;
                }
                else
                {
                    var g = m as GXSeriesBusChild;
                    if (g == null) continue;
                    portNo = g.CurrentSubModuleModel?.SubModulePort ?? 0;
                    modeNo = g.CurrentSubModuleModel?.SubModuleMode ?? 0;
                }

                // Children with no port (0) are skipped. Port n is checked against entry n-1 of
                // the port configuration list.
                if (portNo != 0)
                {
                    // Example: a child on port 2 is checked against
                    // ModbusRTUPortConfigList[1].Mode; if that mode is 1 but the child's
                    // SubModuleMode is 0, the flag of port 2 is cleared.
                    var t = m_ModbusRTU_Model.ModbusRTUPortConfigList[portNo - 1].Mode;
                    if (modeNo != t)
                    {
                        if (portNo == currentPort) isSettingCorrect = false;
                        if (portNo == previousPort) isPreviousPortCorrect = false;
                    }
                }
            }
            // The old port is only updated when the module really moved. Example: moving from port
            // 1 to port 2 rewrites IsPortSettingsCorrect[0] from the children still on port 1 and
            // IsPortSettingsCorrect[1] from those now on port 2.
            if (previousPort != 0 && previousPort != currentPort)
            {
                m_ModbusRTU_Model.IsPortSettingsCorrect[previousPort - 1] = isPreviousPortCorrect;
            }
            m_ModbusRTU_Model.IsPortSettingsCorrect[currentPort - 1] = isSettingCorrect;
        }
        /// <summary>
        /// Writes an edited cell back to the model according to the row's Index. Each editable
        /// setting project counts as changed, and any exception is swallowed.
        /// </summary>
        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var view = sender as GridView;
            try
            {
                // The value is read back as text, whichever editor produced it, so a spin value of
                // 12 or a size item 4 arrives as "12" or "4".
                string cmd = view.GetRowCellValue(e.RowHandle, "Value")?.ToString() ?? "";
                if (cmd == null) return;

                // The row handle is used as a list index, which holds only while the row order in
                // the grid matches m_OnlineGridData.
                var row = m_OnlineGridData[e.RowHandle];
                int chIndex = row.ChannelIndex;
                SubModuleIndex modelIndex = row.Index;

                switch (modelIndex)
                {
                    case SubModuleIndex.SubModuleModbusID:
                        // A text that does not parse as a byte, such as an empty one, stores null,
                        // which the next build shows as the error text.
                        m_SubModule_Model.SubModuleModbusID = ToNullable<byte>(cmd);
                        break;
                    case SubModuleIndex.SubModuleAddress:
                        // Accepts hex with or without "0x", case-insensitive. Example: "0X1a"
                        // becomes 0x1A. On failure the cell is reset to the model's current
                        // address.
                        if (ushort.TryParse(cmd.Trim().ToLower().Replace("0x", ""), NumberStyles.HexNumber, null, out ushort result))
                        {
                            m_SubModule_Model.SubModuleAddress = result;
                        }
                        else
                        {
                            var tempADDR = m_SubModule_Model.SubModuleAddress;
                            view.SetRowCellValue(e.RowHandle, "Value", "0x" + tempADDR.Value.ToString("X2"));
                        }
                        break;
                    case SubModuleIndex.SubModuleByteSwap:
                        // The combo text is mapped back to 0 or 1; a text from another language
                        // gives null.
                        m_SubModule_Model.SubModuleByteSwap = ByteSwapReverse(cmd);
                        break;
                    case SubModuleIndex.SubModuleSize:
                        // Example: choosing the size item 4 stores 4; the range has already been
                        // limited by the combo items.
                        m_SubModule_Model.SubModuleSize = ToNullable<ushort>(cmd);
                        break;
                    case SubModuleIndex.SubModuleDelayTime:
                        m_SubModule_Model.SubModuleDelayTime = ToNullable<ushort>(cmd);
                        break;
                }

                // The change flag is set for any handled edit in the two project-setting features,
                // even when the parse stored null; in other features edits still reach the model
                // but are not flagged.
                if (FmMain.CurrentFeature == Feature_ENUM.CSeriesProjectSetting || FmMain.CurrentFeature == Feature_ENUM.GXSeriesProjectSetting)
                {
                    FmMain.IsChangeValue = true;
                }
            }
            catch (Exception)
            {
            }
        }
        //字串轉數字
        private T? ToNullable<T>(string s) where T : struct
        {
            T result = default(T);

            // Calls the type's static TryParse(string, out T) by reflection. Returns null when the
            // parse fails or no such method exists, for example "300" as a byte gives null.
            var tryParse = typeof(T).GetMethod("TryParse", new Type[] { typeof(string), typeof(T).MakeByRefType() });
            if (tryParse != null)
            {
                // Invoke writes the out value back into the array, so parameters[1] holds the
                // parsed value after a successful call.
                object[] parameters = { s, result };
                if ((bool)tryParse.Invoke(null, parameters))
                    return (T)parameters[1];
            }

            return null;
        }
        /// <summary>
        /// Maps the translated byte-swap text back to 0 or 1, and any other text to null. It
        /// depends on the combo items being the same strings as the language model holds.
        /// </summary>
        private byte? ByteSwapReverse(string tempByteSwap)
        {
            if (tempByteSwap == m_LanguageModel.SubModuleByteSwapClose)
            {
                return 0;
            }
            else if (tempByteSwap == m_LanguageModel.SubModuleByteSwapOpen)
            {
                return 1;
            }
            return null;
        }
        /// <summary>
        /// Decides whether a cell may be edited. Nothing is editable in import mode or before the
        /// models are loaded. Rows whose value is the error text, and identity or status rows, are
        /// always blocked.
        /// </summary>
        private void ModuleProductInfoGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // This check runs first, so in import mode or before the models are loaded no row,
            // including the data-mode row, can be edited.
            if (ModuleImportMode || m_LanguageModel == null || m_SubModule_Model == null)
            {
                e.Cancel = true;
                return;
            }
            var view = sender as GridView;
            // The focused row is used, so the decision is made for the row the user is on when
            // editing starts.
            object valueObj = view.GetRowCellValue(view.FocusedRowHandle, "Value");
            if (valueObj == null)
            {
                e.Cancel = true;
                return;
            }
            string value = valueObj.ToString();

            string cantEditCheck = m_LanguageModel.ResponseError;
            SubModuleIndex modelIndex = (SubModuleIndex)(view.GetRowCellValue(view.FocusedRowHandle, "Index"));
            // SubModuleIndex values with no case here, such as the data-mode row, leave Cancel
            // unchanged and so stay editable.
            switch (modelIndex)
            {
                case SubModuleIndex.SubModuleIndex:
                    e.Cancel = true;
                    break;
                case SubModuleIndex.SubModuleType:
                    e.Cancel = true;
                    break;
                // For module names containing neither "SubM" nor "SubS", this case leaves Cancel
                // as it was.
                case SubModuleIndex.SubModuleModbusID:
                    if (m_SubModule_Model.ModuleName.Contains("SubM"))
                    {
                        // A SubM module may edit its Modbus ID unless the value is the error text;
                        // a SubS module never may.
                        e.Cancel = value == cantEditCheck;
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("SubS"))
                    {
                        e.Cancel = true;
                    }
                    break;
                case SubModuleIndex.SubModuleFunctionCode:
                    e.Cancel = true;
                    break;
                case SubModuleIndex.SubModuleAddress:
                    e.Cancel = value == cantEditCheck;
                    break;
                case SubModuleIndex.SubModuleByteSwap:
                    // The same name list decides whether the byte-swap row is greyed in RowStyle,
                    // so both must change together.
                    if (m_SubModule_Model.ModuleName.Contains("Word") || m_SubModule_Model.ModuleName.Contains("SubM_Polling_Time") || m_SubModule_Model.ModuleName.Contains("SubM_ErrorInfo") || m_SubModule_Model.ModuleName.Contains("SubMS_ErrorInfo") || m_SubModule_Model.ModuleName.Contains("SubF_Control_Status"))
                    {
                        e.Cancel = value == cantEditCheck;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                    break;
                case SubModuleIndex.SubModuleSize:
                    // Editing the size is allowed only when the value is valid and the rules do
                    // not fix it to one size.
                    if (value == cantEditCheck)
                    {
                        e.Cancel = true;
                    }
                    else if (m_SubModuleRulesInfo_Model != null && m_SubModuleRulesInfo_Model.SizeRangeMin == m_SubModuleRulesInfo_Model.SizeRangeMax)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                    break;
                case SubModuleIndex.SubModulePort:
                    e.Cancel = value == cantEditCheck;
                    break;
                case SubModuleIndex.SubModuleMode:
                    e.Cancel = true;
                    break;
                case SubModuleIndex.SubModuleDelayTime:
                    e.Cancel = value == cantEditCheck;
                    break;
                // The system status, polling status and register rows are display-only; their
                // values come from LoadPollingStatusInfo.
                case SubModuleIndex.SystemStatus:
                    e.Cancel = true;
                    break;
                case SubModuleIndex.PollingStatus:
                    e.Cancel = true;
                    break;
                case SubModuleIndex.RegisterData:
                    e.Cancel = true;
                    break;
            }
        }
        /// <summary>
        /// Greys the fixed settings rows and leaves the editable ones in the default colour. It
        /// uses the same rules as ShowingEditor and should be kept in step with it. Polling and
        /// import modes are skipped.
        /// </summary>
        private void ModuleProductInfoGridView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            if (ModuleImportMode || m_IsPollingMode)
            {
                return;
            }
            var view = sender as GridView;
            // The bounds check skips group rows, which have negative handles, and any handle
            // beyond the current list.
            if (e.RowHandle < 0 || e.RowHandle >= m_OnlineGridData.Count)
            {
                return;
            }
            SubModuleIndex modelIndex = (SubModuleIndex)(view.GetRowCellValue(e.RowHandle, "Index"));
            switch (modelIndex)
            {
                case SubModuleIndex.SubModuleIndex:
                    e.Appearance.ForeColor = Color.DarkGray;
                    break;
                case SubModuleIndex.SubModuleType:
                    e.Appearance.ForeColor = Color.DarkGray;
                    break;
                case SubModuleIndex.SubModuleModbusID:
                    // For names containing neither "SubM" nor "SubS" no colour is set here, so the
                    // row keeps its default appearance.
                    if (m_SubModule_Model.ModuleName.Contains("SubM"))
                    {
                        e.Appearance.ForeColor = default(Color);
                    }
                    else if (m_SubModule_Model.ModuleName.Contains("SubS"))
                    {
                        e.Appearance.ForeColor = Color.DarkGray;
                    }
                    break;
                case SubModuleIndex.SubModuleFunctionCode:
                    e.Appearance.ForeColor = Color.DarkGray;
                    break;
                case SubModuleIndex.SubModuleAddress:
                    e.Appearance.ForeColor = default(Color);
                    break;
                case SubModuleIndex.SubModuleByteSwap:
                    if (m_SubModule_Model.ModuleName.Contains("Word") || m_SubModule_Model.ModuleName.Contains("SubM_Polling_Time") || m_SubModule_Model.ModuleName.Contains("SubM_ErrorInfo") || m_SubModule_Model.ModuleName.Contains("SubMS_ErrorInfo") || m_SubModule_Model.ModuleName.Contains("SubF_Control_Status"))
                    {
                        e.Appearance.ForeColor = default(Color);
                    }
                    else
                    {
                        e.Appearance.ForeColor = Color.DarkGray;
                    }
                    break;
                case SubModuleIndex.SubModuleSize:
                    // The size row stays in the default colour only when rules exist and allow
                    // more than one size; in every other case it is greyed.
                    if (m_SubModuleRulesInfo_Model != null && m_SubModuleRulesInfo_Model.SizeRangeMin != m_SubModuleRulesInfo_Model.SizeRangeMax)
                    {
                        e.Appearance.ForeColor = default(Color);
                    }
                    else
                    {
                        e.Appearance.ForeColor = Color.DarkGray;
                    }
                    break;
                case SubModuleIndex.SubModulePort:
                    e.Appearance.ForeColor = default(Color);
                    break;
                case SubModuleIndex.SubModuleMode:
                    e.Appearance.ForeColor = Color.DarkGray;
                    break;
                case SubModuleIndex.SubModuleDelayTime:
                    e.Appearance.ForeColor = default(Color);
                    break;
            }
        }
        /// <summary>
        /// Greys only the Value cell when it holds the error text. This handler is attached only
        /// outside import mode.
        /// </summary>
        private void ModuleProductInfoGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (m_LanguageModel == null) return;
            object value = (sender as GridView).GetRowCellValue(e.RowHandle, "Value");
            if (value == null)
            {
                return;
            }
            // Only the Value cell changes colour, so the label beside a missing value stays
            // readable.
            if (value.ToString() == m_LanguageModel.ResponseError && e.Column.FieldName == "Value")
            {
                e.Appearance.ForeColor = Color.DarkGray;
            }
        }
        /// <summary>
        /// The C series is recognised by the coupler name prefix. A null model or name counts as
        /// not C series.
        /// </summary>
        private bool IsCSeries()
        {
            // The null-conditional chain returns false when the model or its name is missing, so
            // the GXSeriesBusChild list is used by default in PortOnEditValueChanged.
            return m_ModbusRTU_Model?.ModuleName?.Contains("GF2-") == true;
        }


        #endregion
    }
}
