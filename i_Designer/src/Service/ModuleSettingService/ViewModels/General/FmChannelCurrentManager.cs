/*
 * Shows a bus module's output-channel currents in an editable grid and writes them back when the
 * user applies. The caller must pass the module to IniModuleCurrentList and call IniLanguage
 * before the form loads. On Load, the spin-editor limits are set from the module, a string-valued
 * row per channel is built and bound, and the title shows the running total. Each edit is clamped
 * by ToCurrent and copied to every other selected current cell. Apply writes the clamped values
 * back by index, stores their sum as FieldCurrent and closes with OK.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models;
using i_Designer.Service.ModuleSettingService.Models.General;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    public class FmChannelCurrentManager : DevExpress.XtraEditors.XtraForm
    {
        #region Model

        /// <summary>
        /// The module being edited: its name sets the limit, its current list seeds the rows, and
        /// Apply overwrites that list and FieldCurrent.
        /// </summary>
        private IBusChild _busChild;
        /// <summary>
        /// Localized captions; null until IniLanguage runs, and both row loading and title updates
        /// do nothing while it is null.
        /// </summary>
        private FormChannelCurrentManager_Model tempLangModel;

        /// <summary>
        /// One row per output channel, with the current kept as text; row i always corresponds to
        /// OutputCurrentList[i].
        /// </summary>
        private List<ChannelCurrent_Model> _OutputChannelCurrentList = new List<ChannelCurrent_Model>();
        private RepositoryItemTextEdit repoCommonText = new RepositoryItemTextEdit();
        /// <summary>
        /// Its MinValue and MaxValue limit the grid editor and are also the clamp range ToCurrent
        /// reads.
        /// </summary>
        private RepositoryItemSpinEdit repoCurrentSpin = new RepositoryItemSpinEdit();

        /// <summary>
        /// Set while the change handler writes cells itself, so the CellValueChanged events those
        /// writes raise are ignored instead of recursing.
        /// </summary>
        private bool _isBatchUpdating;

        #endregion

        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton btn_Apply;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl ChannelCurrentGrid;
        private GridView ChannelCurrentGridView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private GridColumn colChannelName;
        private GridColumn colChannelCurrent;

        public FmChannelCurrentManager()
        {
            InitializeComponent();
        }

        public void IniLanguage(Language_ENUM ENUMlanguage)
        {
            tempLangModel = new FormChannelCurrentManager_Info().DoLanguage(ENUMlanguage) as FormChannelCurrentManager_Model;

            // Once a module is known, the title carries the station, the name and the current
            // total; otherwise it is only the plain form caption.
            if (_busChild != null)
            {
                UpdateFieldCurrentText();
            }
            else
            {
                this.Text = tempLangModel.FormText;
            }

            colChannelName.Caption = tempLangModel.Channel;
            colChannelCurrent.Caption = tempLangModel.Current;

            btn_Apply.Text = tempLangModel.Apply;
        }

        private void fmMSeriesOnlineBusComminfo_Load(object sender, EventArgs e)
        {
            ChannelCurrentGridView.CustomRowCellEditForEditing += ChannelCurrentGridView_CustomRowCellEditForEditing;

            ChannelCurrentGridView.CellValueChanged += ChannelCurrentInfoGridView_CellValueChanged;

            ChannelCurrentGridView.ShowingEditor += ModuleProductInfoGridView_ShowingEditor;
            // Limits are set before rows load, so every ToCurrent call during loading clamps
            // against the module's own maximum.
            InitRepositoryItems();
            // Leaves the grid empty unless both the module and the language model were supplied
            // before Load.
            LoadModelDataToGridView();
        }

        private void fmMSeriesOnlineBusComminfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close caused by Windows shutting down always returns Cancel, whatever result was
            // set earlier.
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        public void IniModuleCurrentList(IBusChild busChild)
        {
            _busChild = busChild;
        }

        private void btn_Apply_Click(object sender, EventArgs e)
        {
            // Commits a value still being typed, so it passes through CellValueChanged and reaches
            // the row list before it is read below.
            if (ChannelCurrentGridView.ActiveEditor != null)
            {
                ChannelCurrentGridView.PostEditor();
                ChannelCurrentGridView.UpdateCurrentRow();
            }

            int fieldCurrentTotal = 0;

            // Stops at the shorter of the two lists and clamps each value again; rows "120" and
            // "80" store 120 and 80 and give a FieldCurrent of 200.
            for (int i = 0; i < _OutputChannelCurrentList.Count && i < _busChild.OutputCurrentList.Count; i++)
            {
                int value = ToCurrent(_OutputChannelCurrentList[i].Current);

                _busChild.OutputCurrentList[i] = value;

                fieldCurrentTotal += value;
            }

            _busChild.FieldCurrent = fieldCurrentTotal;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Method

        private void LoadModelDataToGridView()
        {
            if (_busChild?.OutputCurrentList == null)
            {
                return;
            }

            if (tempLangModel == null)
            {
                return;
            }
            _OutputChannelCurrentList.Clear();

            for (int i = 0; i < _busChild.OutputCurrentList.Count; i++)
            {
                _OutputChannelCurrentList.Add(new ChannelCurrent_Model()
                {
                    Channel = tempLangModel.Channel + (i + 1).ToString().PadLeft(2, '0'),
                    Current = _busChild.OutputCurrentList[i].ToString()
                });
            }

            // Clearing the source first forces the grid to rebind, even though the same list
            // instance is assigned again.
            ChannelCurrentGrid.DataSource = null;
            ChannelCurrentGrid.DataSource = _OutputChannelCurrentList;
            ChannelCurrentGridView.BestFitColumns();
            UpdateFieldCurrentText();

            }

        private void InitRepositoryItems()
        {
            repoCommonText.ReadOnly = true;

            repoCurrentSpin.AllowNullInput = DefaultBoolean.False;
            repoCurrentSpin.EditMask = "f0";
            repoCurrentSpin.IsFloatValue = false;
            repoCurrentSpin.MinValue = 0;
            // The maximum is 100 mA when the module name contains this literal and 500 mA
            // otherwise, including when the module or its name is null.
            repoCurrentSpin.MaxValue = _busChild?.Name?.Contains("GX-DQ51") == true ? 100 : 500;
        }

        private void ChannelCurrentGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName != "Current")
            {
                return;
            }

            // Only the Current column gets the integer spin editor; the channel column is
            // read-only.
            e.RepositoryItem = repoCurrentSpin;
        }

        private void ChannelCurrentInfoGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (_isBatchUpdating)
            {
                return;
            }

            if (e.Column.FieldName != "Current")
            {
                return;
            }

            GridView view = sender as GridView;

            if (view == null || e.RowHandle < 0)
            {
                return;
            }

            // The edited value is re-read and clamped; with a maximum of 500, "750" becomes 500
            // and empty text becomes 0.
            int value = ToCurrent(view.GetRowCellValue(e.RowHandle, "Current")?.ToString());

            try
            {
                _isBatchUpdating = true;

                view.BeginDataUpdate();

                // Writes the clamped value back, so out-of-range input is shown as the limit.
                view.SetRowCellValue(e.RowHandle, "Current", value.ToString());

                GridCell[] selectedCells = view.GetSelectedCells();

                // Copying happens only when more than one cell is selected; cells in other columns
                // or with invalid row handles are skipped.
                if (selectedCells != null && selectedCells.Length > 1)
                {
                    foreach (GridCell cell in selectedCells)
                    {
                        if (cell.RowHandle < 0)
                        {
                            continue;
                        }
                        if (cell.Column == null)
                        {
                            continue;
                        }
                        if (cell.Column.FieldName != "Current")
                        {
                            continue;
                        }

                        view.SetRowCellValue(cell.RowHandle, "Current", value.ToString());
                    }
                }
            }
            finally
            {
                // Running in finally means the guard flag is always cleared and the title total
                // refreshed, even if a write throws.
                view.EndDataUpdate();
                _isBatchUpdating = false;
                UpdateFieldCurrentText();
            }
        }

        private int ToCurrent(string value)
        {
            int result;

            // Text that does not parse counts as 0, then lands in [min, max]: "-5" gives 0, and
            // "600" against a maximum of 100 gives 100.
            if (!int.TryParse(value, out result))
            {
                result = 0;
            }

            int min = Convert.ToInt32(repoCurrentSpin.MinValue);
            int max = Convert.ToInt32(repoCurrentSpin.MaxValue);

            return Math.Max(min, Math.Min(max, result));
        }

        private void ModuleProductInfoGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;

            if (view == null)
            {
                e.Cancel = true;
                return;
            }

            // Editing is allowed only in the Current column, and only on rows whose current value
            // is not null.
            if (view.FocusedColumn == null || view.FocusedColumn.FieldName != "Current")
            {
                e.Cancel = true;
                return;
            }

            if (view.GetRowCellValue(view.FocusedRowHandle, "Current") == null)
            {
                e.Cancel = true;
                return;
            }
        }

        private void UpdateFieldCurrentText()
        {
            if (tempLangModel == null)
            {
                return;
            }

            int total = 0;

            // The total is rebuilt from the clamped row values, so the title matches the
            // FieldCurrent that Apply would store.
            foreach (ChannelCurrent_Model item in _OutputChannelCurrentList)
            {
                total += ToCurrent(item.Current);
            }

            if (_busChild != null)
            {
                this.Text = tempLangModel.FormText +
                " (" + tempLangModel.ModbusStation + " : " + _busChild.ModbusID +
    ", " + tempLangModel.ModuleName + " : " + _busChild.Name +
            ", " + tempLangModel.FieldCurrent + " : " + total.ToString() + " mA)";
            }
            else
            {
                this.Text = tempLangModel.FormText;
            }
            }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ChannelCurrentGrid = new DevExpress.XtraGrid.GridControl();
            this.ChannelCurrentGridView = new GridView();
            this.colChannelName = new GridColumn();
            this.colChannelCurrent = new GridColumn();
            this.btn_Apply = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.ChannelCurrentGrid)).BeginInit();
            ((ISupportInitialize)(this.ChannelCurrentGridView)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.ChannelCurrentGrid);
            this.layoutControl1.Controls.Add(this.btn_Apply);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(717, 407);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ChannelCurrentGrid
            // 
            this.ChannelCurrentGrid.Location = new System.Drawing.Point(12, 12);
            this.ChannelCurrentGrid.MainView = this.ChannelCurrentGridView;
            this.ChannelCurrentGrid.Name = "ChannelCurrentGrid";
            this.ChannelCurrentGrid.Size = new System.Drawing.Size(693, 352);
            this.ChannelCurrentGrid.TabIndex = 22;
            this.ChannelCurrentGrid.ViewCollection.AddRange(new BaseView[] {
            this.ChannelCurrentGridView});
            // 
            // ChannelCurrentGridView
            // 
            this.ChannelCurrentGridView.Columns.AddRange(new GridColumn[] {
            this.colChannelName,
            this.colChannelCurrent});
            this.ChannelCurrentGridView.GridControl = this.ChannelCurrentGrid;
            this.ChannelCurrentGridView.Name = "ChannelCurrentGridView";
            this.ChannelCurrentGridView.OptionsMenu.EnableColumnMenu = false;
            this.ChannelCurrentGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.ChannelCurrentGridView.OptionsNavigation.UseOfficePageNavigation = false;
            this.ChannelCurrentGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ChannelCurrentGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.ChannelCurrentGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.ChannelCurrentGridView.OptionsSelection.MultiSelect = true;
            this.ChannelCurrentGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.ChannelCurrentGridView.OptionsView.ShowGroupPanel = false;
            // 
            // colChannelName
            // 
            this.colChannelName.Caption = "通道";
            this.colChannelName.FieldName = "Channel";
            this.colChannelName.MinWidth = 25;
            this.colChannelName.Name = "colChannelName";
            this.colChannelName.OptionsColumn.AllowEdit = false;
            this.colChannelName.OptionsColumn.AllowMove = false;
            this.colChannelName.OptionsColumn.AllowShowHide = false;
            this.colChannelName.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.colChannelName.OptionsColumn.ReadOnly = true;
            this.colChannelName.OptionsFilter.AllowAutoFilter = false;
            this.colChannelName.OptionsFilter.AllowFilter = false;
            this.colChannelName.Visible = true;
            this.colChannelName.VisibleIndex = 0;
            this.colChannelName.Width = 396;
            // 
            // colChannelCurrent
            // 
            this.colChannelCurrent.Caption = "電流 (mA)";
            this.colChannelCurrent.FieldName = "Current";
            this.colChannelCurrent.MinWidth = 25;
            this.colChannelCurrent.Name = "colChannelCurrent";
            this.colChannelCurrent.OptionsColumn.AllowMove = false;
            this.colChannelCurrent.OptionsColumn.AllowShowHide = false;
            this.colChannelCurrent.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.colChannelCurrent.OptionsColumn.ShowInCustomizationForm = false;
            this.colChannelCurrent.OptionsFilter.AllowAutoFilter = false;
            this.colChannelCurrent.OptionsFilter.AllowFilter = false;
            this.colChannelCurrent.Visible = true;
            this.colChannelCurrent.VisibleIndex = 1;
            this.colChannelCurrent.Width = 264;
            // 
            // btn_Apply
            // 
            this.btn_Apply.Location = new System.Drawing.Point(12, 368);
            this.btn_Apply.Name = "btn_Apply";
            this.btn_Apply.Size = new System.Drawing.Size(693, 27);
            this.btn_Apply.StyleController = this.layoutControl1;
            this.btn_Apply.TabIndex = 21;
            this.btn_Apply.Text = "套用";
            this.btn_Apply.Click += new EventHandler(this.btn_Apply_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(717, 407);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btn_Apply;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 356);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(697, 31);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.ChannelCurrentGrid;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(697, 356);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // FmChannelCurrentManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 407);
            this.Controls.Add(this.layoutControl1);
            this.IconOptions.Image = global::i_Designer.Properties.Resources.Favicon_2;
            this.MinimizeBox = false;
            this.Name = "FmChannelCurrentManager";
            this.Text = "輸出通道耗電流設定";
            this.FormClosing += new FormClosingEventHandler(this.fmMSeriesOnlineBusComminfo_FormClosing);
            this.Load += new EventHandler(this.fmMSeriesOnlineBusComminfo_Load);
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.ChannelCurrentGrid)).EndInit();
            ((ISupportInitialize)(this.ChannelCurrentGridView)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
