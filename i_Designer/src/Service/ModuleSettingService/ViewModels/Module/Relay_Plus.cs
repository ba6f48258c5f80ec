/*
 * Shows a relay module's settings and product information in a grouped grid, where only the Modbus
 * ID can be edited, and writes that edit back into the relay model. Callers pass in the model
 * through InitializeInfo and may call IniModuleImportMode. IniLanguage then loads the localized
 * texts and, once a model is present, builds the rows through LoadModelDataToGridView. The Load
 * handler wires the grid events, which pick an editor per row, allow or block editing, push edited
 * values into the model and gray out error placeholders. m_OnlineGridData is both the grid's data
 * source and the list that edits are looked up in by row handle.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Fentavex.idesigner.Models.Modules;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.ENUMS.Module;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.TagInfoService.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.Module
{
    /// <summary>
    /// Also exposes its grid view through IModuleCompareControl.
    /// </summary>
    internal class Relay_Plus : XtraUserControl, IModuleCompareControl
    {
        /// <summary>
        /// Rebuilt on every LoadModelDataToGridView call. Because it is the bound list, a data row
        /// handle doubles as an index into it when edits are written back.
        /// </summary>
        private List<ModuleGridView_Model<RelayIndex>> m_OnlineGridData = new List<ModuleGridView_Model<RelayIndex>>();
        private List<TagInfo_Model> m_TagInfo = new List<TagInfo_Model>();

        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        private RepositoryItemSpinEdit repoCommonSpin = new RepositoryItemSpinEdit();

        private Relay_Model m_Relay_Model;
        private FeatureSupportResult_Model m_FeatureSupportResult_Model;

        /// <summary>
        /// Read at Load to decide the event wiring, when rows are built to hide the serial number,
        /// and whenever an editor opens to block all editing.
        /// </summary>
        private bool ModuleImportMode = false;
        /// <summary>
        /// Null until IniLanguage runs. The grid loader, the editor check and the cell styling all
        /// do nothing while it is null.
        /// </summary>
        private RelayInfo_Model m_LanguageModel;

        private IContainer components = null;
        private LayoutControl layoutControl1;
        private GridControl ModuleProductInfoGrid;
        public GridView ModuleProductInfoGridView;
        private GridColumn colID;
        private GridColumn colSpecificationsType;
        private GridColumn colItem;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private GridColumn colItemIndex;

        public Relay_Plus()
        {
            InitializeComponent();
        }

        private void RelayPlus_Load(object sender, EventArgs e)
        {
            ModuleProductInfoGridView.CustomRowCellEditForEditing += ModuleProductInfoGridView_CustomRowCellEditForEditing;
            ModuleProductInfoGridView.CellValueChanged += ModuleProductInfoGridView_CellValueChanged;
            ModuleProductInfoGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;
            // The wiring is decided once, at Load, so IniModuleImportMode must be called before
            // the control loads to suppress the gray error styling.
            if (ModuleImportMode == false)
            {
                ModuleProductInfoGridView.RowCellStyle += ModuleProductInfoGridView_RowCellStyle;
            }
            InitRepositoryItems();
        }

        public void InitializeInfo(object model)
        {
            if (model is Relay_Model relayModel)
            {
                m_Relay_Model = relayModel;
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

        public void IniLanguage(Language_ENUM language_ENUM)
        {
            // Commits a pending edit before the rows are rebuilt, so the typed value reaches
            // CellValueChanged and the model instead of being discarded with the old rows.
            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                ModuleProductInfoGridView.PostEditor();
                ModuleProductInfoGridView.UpdateCurrentRow();
            }

            m_LanguageModel = new LanguageSwitchService.ViewModels.Module.Relay_Info().DoLanguage(language_ENUM) as RelayInfo_Model;
            UpdateRepositoryItemsText();
            
            // 语言更新后立即刷新Grid数据显示
            if (m_Relay_Model != null)
            {
                // Rebuilds the rows so every group name, item label and error placeholder uses the
                // new language.
                LoadModelDataToGridView();
            }
        }

        private void UpdateRepositoryItemsText()
        {
            if (m_LanguageModel == null)
                return;
        }

        public void LoadModelDataToGridView()
        {
            // Both the model and the language texts are needed, so calling this before IniLanguage
            // leaves the grid empty.
            if (m_Relay_Model == null || m_LanguageModel == null)
                return;

            if (ModuleProductInfoGridView.ActiveEditor != null)
            {
                // Any open edit is dropped here, not posted; IniLanguage posts it before calling
                // in.
                ModuleProductInfoGridView.HideEditor();
            }

            ModuleProductInfoGridView.BeginUpdate();
            try
            {
                // Groups rows by the Group text. The numeric prefix ("1-", "2-") decides the order
                // under the ascending sort on that column, so Basic Settings stays first whatever
                // the localized names are.
                ModuleProductInfoGridView.Columns["Group"].Group();
                m_OnlineGridData.Clear();

                int groupIndex = 1;

                // Basic Settings
                m_OnlineGridData.Add(new ModuleGridView_Model<RelayIndex>
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupBasicSettings,
                    Index = RelayIndex.ModbusID,
                    Item = m_LanguageModel.ModbusID,
                    Value = ToStringOrError<byte>(m_Relay_Model.ModbusID)
                });
                // Increments only between groups, so every Module Information row shares the "2-"
                // prefix.
                groupIndex++;

                // Module Information

                m_OnlineGridData.Add(new ModuleGridView_Model<RelayIndex>
                {
                    Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                    Index = RelayIndex.FirmwareVersion,
                    Item = m_LanguageModel.FirmwareVersion,
                    Value = ProductionInfoConvert(m_Relay_Model.FirmwareVersion)
                });

                // In import mode the list ends up with two rows: the Modbus ID and the firmware
                // version.
                if (!ModuleImportMode)  // 只在非模板导入模式下显示手动输入的参数
                {
                    m_OnlineGridData.Add(new ModuleGridView_Model<RelayIndex>
                    {
                        Group = groupIndex + "-" + m_LanguageModel.GroupModuleInfo,
                        Index = RelayIndex.SerialNumber,
                        Item = m_LanguageModel.SerialNumber,
                        Value = ProductionInfoConvert(m_Relay_Model.SerialNumber)
                    });
                }

                

                // Clearing the source first makes the grid rebind even though the same list
                // instance is assigned again.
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
        /// Turns a missing reading into the localized error text: a Modbus ID of 5 gives "5", and
        /// null gives ResponseError. This relies on m_LanguageModel already having been checked for
        /// null by the loader.
        /// </summary>
        private string ToStringOrError<T>(T? value) where T : struct
        {
            return value?.ToString() ?? m_LanguageModel.ResponseError;
        }

        private string ProductionInfoConvert(string value)
        {
            return value ?? m_LanguageModel.ResponseError;
        }

        GridView IModuleCompareControl.ModuleProductInfoGridView => ModuleProductInfoGridView;

        /// <summary>
        /// The spin editor refuses empty input, and the "f0" mask with IsFloatValue off restricts
        /// it to whole numbers.
        /// </summary>
        private void InitRepositoryItems()
        {
            repoCommonSpin.AllowNullInput = DefaultBoolean.False;
            repoCommonSpin.EditMask = "f0";
            repoCommonSpin.IsFloatValue = false;

            UpdateRepositoryItemsText();
        }

        private void ModuleProductInfoGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // The row's RelayIndex comes from the hidden Index column of the same row.
            RelayIndex rowIndex = (RelayIndex)(sender as GridView).GetRowCellValue(e.RowHandle, "Index");
            switch (rowIndex)
            {
                case RelayIndex.ModbusID:
                    // The limits are set on every request because this one spin item is shared.
                    // The Modbus ID is held to 1–247.
                    repoCommonSpin.MinValue = 1;
                    repoCommonSpin.MaxValue = 247;
                    e.RepositoryItem = repoCommonSpin;
                    break;

                case RelayIndex.FirmwareVersion:
                case RelayIndex.HardwareVersion:
                case RelayIndex.SerialNumber:
                    e.RepositoryItem = repoCommonText;
                    break;

                // Any other index keeps the column's default editor.
                default:
                    break;
            }
        }

        private void ModuleProductInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var grid = sender as GridView;
            try
            {
                // Group rows have negative handles and are ignored, so only real data rows are
                // mapped onto m_OnlineGridData.
                if (e.RowHandle < 0 || e.RowHandle >= m_OnlineGridData.Count)
                    return;

                var valueObj = grid.GetRowCellValue(e.RowHandle, "Value");
                string value = valueObj?.ToString() ?? "";

                var model = m_OnlineGridData[e.RowHandle];

                switch (model.Index)
                {
                    case RelayIndex.ModbusID:
                        // Text that does not parse as a byte, such as "" or "300", stores null.
                        // The next rebuild then shows the error placeholder for it.
                        m_Relay_Model.ModbusID = ToNullable<byte>(value);
                        break;
                    case RelayIndex.FirmwareVersion:
                        // 固件版本为只读字段
                        break;
                    case RelayIndex.HardwareVersion:
                        // 硬件版本已移除，保留空casecase以防其他引用
                        break;
                    case RelayIndex.SerialNumber:
                        break;
                }

                // ✅ 标记参数已更改
                if (FmMain.CurrentFeature == Feature_ENUM.MSeriesProjectSetting)
                {
                    // Marks the project as changed only while the M-series project setting feature
                    // is active. The flag is set for any data row that reaches this point, not
                    // only for rows that change the model.
                    FmMain.IsChangeValue = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Looks up T's static TryParse(string, out T) by reflection. For byte, "12" yields 12,
        /// while a failed parse or a type without such a method yields null.
        /// </summary>
        private T? ToNullable<T>(string s) where T : struct
        {
            T result = default(T);
            var converter = typeof(T).GetMethod("TryParse", new[] { typeof(string), typeof(T).MakeByRefType() });
            if (converter != null)
            {
                // Invoke writes the out argument back into this array, which is why the parsed
                // value is read from parameters[1].
                object[] parameters = new object[] { s, result };
                bool success = (bool)converter.Invoke(null, parameters);
                if (success)
                {
                    result = (T)parameters[1];
                    return result;
                }
            }
            return default(T?);
        }

        private void ModuleProductInfoGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Editing is blocked entirely in import mode, and also until both the model and the
            // language texts exist.
            if (ModuleImportMode || m_LanguageModel == null || m_Relay_Model == null)
            {
                e.Cancel = true;
                return;
            }

            var view = sender as GridView;
            var focusedRowHandle = view.FocusedRowHandle;
            object valueObj = view.GetRowCellValue(focusedRowHandle, "Value");
            // A row without a value cannot be edited.
            if (valueObj == null) { e.Cancel = true; return; }

            RelayIndex rowIndex = (RelayIndex)view.GetRowCellValue(focusedRowHandle, "Index");
            switch (rowIndex)
            {
                case RelayIndex.ModbusID:
                    // The Modbus ID can be edited only while the module responds and has the
                    // expected type.
                    e.Cancel = !(m_Relay_Model.isModuleAlive && m_Relay_Model.IsModuleTypeCorrect);
                    break;
                case RelayIndex.FirmwareVersion:
                case RelayIndex.HardwareVersion:
                case RelayIndex.SerialNumber:
                    // These rows get a text editor but are never opened for editing.
                    e.Cancel = true;
                    break;
                default:
                    break;
            }
        }

        private void ModuleProductInfoGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (m_LanguageModel == null)
                return;

            object valueObj = (sender as GridView).GetRowCellValue(e.RowHandle, "Value");
            if (valueObj == null)
                return;

            // Compares against the current localized error text. The rows are rebuilt on each
            // language switch, so the texts keep matching, and only the Value cell is grayed.
            if (valueObj.ToString() == m_LanguageModel.ResponseError && e.Column.FieldName == "Value")
            {
                e.Appearance.ForeColor = Color.DarkGray;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with four bound columns. Group is hidden, grouped and sorted, Index is
        /// hidden, and only the Item label and the editable Value are visible, with headers, the
        /// indicator and the group panel turned off. The Load handler is also attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new LayoutControl();
            this.ModuleProductInfoGrid = new GridControl();
            this.ModuleProductInfoGridView = new GridView();
            this.colID = new GridColumn();
            this.colSpecificationsType = new GridColumn();
            this.colItem = new GridColumn();
            this.colItemIndex = new GridColumn();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.ModuleProductInfoGrid)).BeginInit();
            ((ISupportInitialize)(this.ModuleProductInfoGridView)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ModuleProductInfoGrid);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Margin = new Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(425, 257);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ModuleProductInfoGrid
            // 
            this.ModuleProductInfoGrid.EmbeddedNavigator.Margin = new Padding(2, 3, 2, 3);
            this.ModuleProductInfoGrid.Location = new Point(0, 0);
            this.ModuleProductInfoGrid.MainView = this.ModuleProductInfoGridView;
            this.ModuleProductInfoGrid.Margin = new Padding(0);
            this.ModuleProductInfoGrid.Name = "ModuleProductInfoGrid";
            this.ModuleProductInfoGrid.Size = new Size(425, 257);
            this.ModuleProductInfoGrid.TabIndex = 11;
            this.ModuleProductInfoGrid.ViewCollection.AddRange(new BaseView[] {
            this.ModuleProductInfoGridView});
            // 
            // ModuleProductInfoGridView
            // 
            this.ModuleProductInfoGridView.Columns.AddRange(new GridColumn[] {
            this.colID,
            this.colSpecificationsType,
            this.colItem,
            this.colItemIndex});
            this.ModuleProductInfoGridView.DetailHeight = 329;
            this.ModuleProductInfoGridView.GridControl = this.ModuleProductInfoGrid;
            this.ModuleProductInfoGridView.GroupCount = 1;
            this.ModuleProductInfoGridView.GroupFormat = "[#image]{1} {2}";
            this.ModuleProductInfoGridView.Name = "ModuleProductInfoGridView";
            this.ModuleProductInfoGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowFilter = false;
            this.ModuleProductInfoGridView.OptionsCustomization.AllowSort = false;
            this.ModuleProductInfoGridView.OptionsEditForm.PopupEditFormWidth = 622;
            this.ModuleProductInfoGridView.OptionsMenu.EnableColumnMenu = false;
            this.ModuleProductInfoGridView.OptionsView.ShowColumnHeaders = false;
            this.ModuleProductInfoGridView.OptionsView.ShowGroupPanel = false;
            this.ModuleProductInfoGridView.OptionsView.ShowIndicator = false;
            this.ModuleProductInfoGridView.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.colID, ColumnSortOrder.Ascending)});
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
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new Size(425, 257);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ModuleProductInfoGrid;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new Size(425, 257);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // Relay_Plus
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new Padding(0);
            this.Name = "Relay_Plus";
            this.Size = new Size(425, 257);
            this.Load += new EventHandler(this.RelayPlus_Load);
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.ModuleProductInfoGrid)).EndInit();
            ((ISupportInitialize)(this.ModuleProductInfoGridView)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
