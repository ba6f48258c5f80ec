// Stand-in for DevExpress XtraGrid GridView written for this project on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Lays its columns out on the GridControl's DataGridView; a row handle is the row's index in the list source.
    /// Cells are edited in the editor that the column's repository item (or CustomRowCellEdit) names.
    /// </summary>
    public class GridView : BaseView
    {
        internal const int InvalidRowHandle = -2147483648;
        GridControl m_Grid;
        int m_Update, m_Focused = InvalidRowHandle;
        bool m_Dirty, m_Modified;
        Control m_Editor;
        GridCell m_EditCell;
        public GridView() { Columns = new GridColumnCollection(this); }

        public override GridControl GridControl { get => m_Grid; set { if (m_Grid == value) return; m_Grid = value; if (value != null && value.MainView == null) value.MainView = this; Hook(); } }
        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();
        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        /// <summary>
        /// FocusRectStyle, GroupFormat and the heights and indents below are kept but never applied
        /// to the grid here, unlike DevExpress.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string GroupFormat { get; set; }
        public int DetailHeight { get; set; }
        public int FixedLineWidth { get; set; }
        public int LevelIndent { get; set; }
        public int PreviewIndent { get; set; }
        public int RowHeight { get; set; }
        public int GroupRowHeight { get; set; }
        public int FooterPanelHeight { get; set; }
        public int ColumnPanelRowHeight { get; set; }
        public int ViewCaptionHeight { get; set; }

        public event CellValueChangedEventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event CancelEventHandler ShowingEditor;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        /// <summary>
        /// CustomColumnGroup and GroupRowCollapsing are never raised here, since this view builds
        /// no group rows.
        /// </summary>
        public event CustomColumnSortEventHandler CustomColumnGroup;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event RowAllowEventHandler GroupRowCollapsing;
        public event EventHandler TopRowChanged;
        public event EventHandler DoubleClick;

        IList Source
        {
            get
            {
                object ds = m_Grid?.DataSource;
                if (ds is DataTable t) return t.DefaultView;
                if (ds is DataSet set && set.Tables.Count > 0) return set.Tables[0].DefaultView;
                if (ds is IListSource ls) return ls.GetList();
                return ds as IList;
            }
        }
        public int RowCount => Source?.Count ?? 0;
        public int GroupCount { get => Columns.Count(c => c.GroupIndex >= 0); set { } }
        /// <summary>
        /// Has no effect here: rows are never filtered.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;
        public object Images { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public Control ActiveEditor => m_Editor;
        public GridColumn FocusedColumn
        {
            get => m_Grid?.CurrentCell == null ? null : Columns.FirstOrDefault(c => c.GridCol == m_Grid.Columns[m_Grid.CurrentCell.ColumnIndex]);
            set { if (value?.GridCol != null && FocusedRowHandle >= 0) m_Grid.CurrentCell = m_Grid.Rows[FocusedRowHandle].Cells[value.GridCol.Index]; }
        }
        public int FocusedRowHandle
        {
            get => m_Focused;
            set
            {
                if (m_Grid == null || value < 0 || value >= m_Grid.Rows.Count) return;
                int col = m_Grid.CurrentCell?.ColumnIndex ?? m_Grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible)?.Index ?? -1;
                if (col >= 0) m_Grid.Unscrolled(() => m_Grid.CurrentCell = m_Grid.Rows[value].Cells[col]);
                SetFocused(value);
            }
        }
        public int TopRowIndex
        {
            get => m_Grid == null ? 0 : Math.Max(0, m_Grid.FirstDisplayedScrollingRowIndex);
            set { if (m_Grid != null && value >= 0 && value < m_Grid.Rows.Count && m_Grid.FirstDisplayedScrollingRowIndex != value) m_Grid.FirstDisplayedScrollingRowIndex = value; }
        }

        void Hook()
        {
            if (m_Grid == null) return;
            m_Grid.CurrentCellChanged += (s, e) => { if (m_Update == 0 && m_Grid.CurrentCell != null) SetFocused(m_Grid.CurrentCell.RowIndex); };
            m_Grid.CellFormatting += OnCellFormatting;
            m_Grid.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) ShowEditor(); };
            m_Grid.CellDoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            m_Grid.KeyDown += (s, e) => { if (e.KeyCode == Keys.F2) ShowEditor(); };
            m_Grid.Scroll += (s, e) => { CloseEditor(); if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) TopRowChanged?.Invoke(this, EventArgs.Empty); };
            m_Grid.MultiSelect = OptionsSelection.MultiSelect;
            Bind();
        }

        void SetFocused(int handle)
        {
            if (handle == m_Focused) return;
            CloseEditor();
            int prev = m_Focused;
            m_Focused = handle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
        }

        /// <summary>Builds the DataGridView columns from the visible GridColumns and binds the list source.</summary>
        internal void Bind()
        {
            if (m_Grid == null) return;
            m_Update++;
            m_Dirty = false;
            try
            {
                CloseEditor();
                m_Grid.MultiSelect = OptionsSelection.MultiSelect;
                if (OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect) m_Grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
                m_Grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                m_Grid.RowHeadersVisible = OptionsView.ShowIndicator;
                m_Grid.SetGridSource(null);
                m_Grid.Columns.Clear();
                // Grouped columns stay shown, even when hidden, and come first in GroupIndex order
                // (group index 0 sorts as -1000, ahead of any VisibleIndex); no group rows are
                // built, whereas DevExpress hides grouped columns by default and shows group rows.
                var cols = Columns.Where(c => c.Visible || c.GroupIndex >= 0).OrderBy(c => c.GroupIndex >= 0 ? c.GroupIndex - 1000 : c.VisibleIndex).ToList();
                if (cols.Count == 0 && Columns.Count == 0) cols = PopulateColumns();
                foreach (var c in Columns) c.GridCol = null;
                foreach (var c in cols)
                {
                    DataGridViewColumn gc = IsCheck(c) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    gc.HeaderText = c.Caption ?? c.FieldName;
                    gc.Name = c.Name ?? c.FieldName;
                    gc.DataPropertyName = c.FieldName;
                    // Headers never sort and SortInfo is never read, so rows keep their list
                    // order, where DevExpress sorts on header clicks and by SortInfo.
                    gc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (c.Width > 0) { gc.FillWeight = c.Width; gc.Width = c.Width; }
                    if (c.MinWidth > 2) gc.MinimumWidth = c.MinWidth;
                    if (c.ColumnEdit is RepositoryItemMemoEdit) gc.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    c.GridCol = gc;
                    m_Grid.Columns.Add(gc);
                }
                if (OptionsView.RowAutoHeight) m_Grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                if (!OptionsView.ColumnAutoWidth) m_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                m_Grid.SetGridSource(Source);
                m_Focused = InvalidRowHandle;
            }
            finally { m_Update--; }
            if (m_Grid.CurrentCell != null) SetFocused(m_Grid.CurrentCell.RowIndex);
        }

        List<GridColumn> PopulateColumns()
        {
            var list = Source;
            if (list == null) return new List<GridColumn>();
            var props = ListBindingHelper.GetListItemProperties(list);
            var cols = new List<GridColumn>();
            foreach (PropertyDescriptor p in props)
                cols.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, Visible = true, VisibleIndex = cols.Count, View = this });
            return cols;
        }

        bool IsCheck(GridColumn c) => c.ColumnEdit is RepositoryItemCheckEdit || c.UnboundDataType == typeof(bool) || (!c.IsUnbound && Prop(c.FieldName)?.PropertyType == typeof(bool));

        object Row(int rowHandle) { var l = Source; return l != null && rowHandle >= 0 && rowHandle < l.Count ? l[rowHandle] : null; }

        PropertyDescriptor Prop(string fieldName) => Source == null || fieldName == null ? null : ListBindingHelper.GetListItemProperties(Source).Find(fieldName, false);

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var row = Row(rowHandle);
            if (row == null) return null;
            var col = Columns[fieldName];
            if (col != null && col.IsUnbound && CustomUnboundColumnData != null)
            {
                var e = new CustomColumnDataEventArgs { Column = col, ListSourceRowIndex = rowHandle, IsGetData = true, Row = row };
                CustomUnboundColumnData(this, e);
                return e.Value;
            }
            return Prop(fieldName)?.GetValue(row);
        }
        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        /// <summary>
        /// Row handles are list indices here, so this and GetFocusedDataSourceRowIndex give the
        /// index back unchanged; in DevExpress handles follow sorting, grouping and filtering, and
        /// group rows have negative handles.
        /// </summary>
        public int GetRowHandle(int dataSourceIndex) => dataSourceIndex;
        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName) => GetRowCellValue(listSourceRowIndex, fieldName);
        public int GetFocusedDataSourceRowIndex() => FocusedRowHandle;

        /// <summary>Writes the value into the row (converted to the field's type) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var row = Row(rowHandle);
            var col = Columns[fieldName];
            if (row != null && col != null && col.IsUnbound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs { Column = col, ListSourceRowIndex = rowHandle, IsGetData = false, Value = value, Row = row });
                m_Grid?.InvalidateRow(rowHandle);
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, col, value));
                return;
            }
            var p = Prop(fieldName);
            if (row == null || p == null || p.IsReadOnly) return;
            object v = value;
            try
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (v == null || v == DBNull.Value || (v is string s && s.Length == 0 && t != typeof(string))) v = p.PropertyType.IsValueType && Nullable.GetUnderlyingType(p.PropertyType) == null ? Activator.CreateInstance(p.PropertyType) : (row is DataRowView ? (object)DBNull.Value : null);
                else if (t.IsEnum) v = v is string es ? Enum.Parse(t, es) : Enum.ToObject(t, v);
                else if (t != typeof(object) && !t.IsInstanceOfType(v)) v = Convert.ChangeType(v, t);
            }
            catch (Exception) { return; }
            if (Equals(p.GetValue(row), v)) return;
            p.SetValue(row, v);
            if (row is DataRowView drv) drv.EndEdit();
            m_Grid?.InvalidateRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, col, v));
        }
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) => SetRowCellValue(rowHandle, column?.FieldName, value);

        string DisplayText(GridColumn col, int rowHandle, object value)
        {
            // The column's DisplayFormat is not applied: the text is the value's ToString, or an
            // image combo item's Description, unless CustomColumnDisplayText changes it;
            // DevExpress formats by DisplayFormat.
            string text = col?.ColumnEdit is RepositoryItemImageComboBox ic ? ic.Items.Cast<DevExpress.XtraEditors.Controls.ImageComboBoxItem>().FirstOrDefault(i => Equals(i.Value, value))?.Description ?? value?.ToString() : value?.ToString() ?? "";
            if (col != null && CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs { Column = col, Value = value, DisplayText = text, ListSourceRowIndex = rowHandle };
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var col = Columns.FirstOrDefault(c => c.GridCol == m_Grid.Columns[e.ColumnIndex]);
            if (col == null) return;
            object value = col.IsUnbound ? GetRowCellValue(e.RowIndex, col) : e.Value;
            e.Value = col.GridCol is DataGridViewCheckBoxColumn ? (object)(value is bool b && b) : DisplayText(col, e.RowIndex, value);
            e.FormattingApplied = true;
            // A fresh appearance for each cell: the column's AppearanceCell and the view's
            // Appearance are not applied, and of what RowStyle and RowCellStyle handlers set, only
            // fore color, back color and font reach the cell.
            var ap = new AppearanceObject();
            RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, ap));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, col, ap));
            if (!ap.ForeColor.IsEmpty) { e.CellStyle.ForeColor = ap.ForeColor; e.CellStyle.SelectionForeColor = ap.ForeColor; }
            if (!ap.BackColor.IsEmpty) e.CellStyle.BackColor = ap.BackColor;
            if (ap.Font != null) e.CellStyle.Font = ap.Font;
        }

        RepositoryItem GetCellEdit(int rowHandle, GridColumn column)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEditForEditing?.Invoke(this, e);
            return e.RepositoryItem;
        }

        /// <summary>Opens the cell's editor over the focused cell, unless the column or ShowingEditor forbids it.</summary>
        void ShowEditor()
        {
            var col = FocusedColumn;
            int row = FocusedRowHandle;
            if (m_Grid == null || col == null || row < 0 || m_Editor != null) return;
            if (!OptionsBehavior.Editable || !col.OptionsColumn.AllowEdit || col.OptionsColumn.ReadOnly || OptionsBehavior.ReadOnly) return;
            var ce = new CancelEventArgs();
            ShowingEditor?.Invoke(this, ce);
            if (ce.Cancel) return;
            var item = GetCellEdit(row, col);
            if (item is RepositoryItemCheckEdit || (item == null && IsCheck(col)))
            {
                object cur = GetRowCellValue(row, col);
                SetRowCellValue(row, col, !(cur is bool b && b));
                return;
            }
            Control ed = (item ?? new RepositoryItemTextEdit()).CreateEditor();
            var ev = ed.GetType().GetProperty("EditValue");
            if (ev == null) { ed.Dispose(); return; }
            try { ev.SetValue(ed, GetRowCellValue(row, col)); } catch (Exception) { }
            m_EditCell = new GridCell(row, col);
            m_Modified = false;
            ed.TextChanged += (s, e) => m_Modified = true;
            var r = m_Grid.GetCellDisplayRectangle(col.GridCol.Index, row, false);
            if (item is RepositoryItemMemoEdit) r.Height = Math.Max(r.Height, 80);
            ed.Bounds = r;
            m_Editor = ed;
            m_Grid.Controls.Add(ed);
            ed.Focus();
            ed.Leave += (s, e) => { if (m_Editor == ed) CloseEditor(); };
            ed.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && !(item is RepositoryItemMemoEdit)) CloseEditor(); else if (e.KeyCode == Keys.Escape) HideEditor(); };
            if (ed is ComboBox cb) { cb.SelectionChangeCommitted += (s, e) => { if (m_Editor == ed) { m_Modified = true; PostEditor(); } }; cb.DroppedDown = true; }
        }
        /// <summary>Writes the open editor's value into its cell once a person has changed it.</summary>
        public bool PostEditor()
        {
            // Gives true in every case, even when SetRowCellValue drops the value because it fails
            // conversion or the field is read-only; DevExpress gives false when the editor's value
            // is not valid.
            if (m_Editor == null || m_EditCell == null || !m_Modified) return true;
            SetRowCellValue(m_EditCell.RowHandle, m_EditCell.Column, m_Editor.GetType().GetProperty("EditValue")?.GetValue(m_Editor));
            return true;
        }
        void CloseEditor() { if (m_Editor == null) return; PostEditor(); HideEditor(); }
        public void HideEditor()
        {
            var ed = m_Editor;
            if (ed == null) return;
            m_Editor = null; m_EditCell = null;
            m_Grid?.Controls.Remove(ed);
            ed.Dispose();
        }
        /// <summary>
        /// Only repaints the focused row, or row 0 when none is focused; DevExpress also validates
        /// the row and saves it to the data source.
        /// </summary>
        public bool UpdateCurrentRow() { m_Grid?.InvalidateRow(Math.Max(0, FocusedRowHandle)); return true; }

        public void BeginUpdate() { m_Update++; m_Grid?.SuspendLayout(); }
        public void EndUpdate() { if (m_Update > 0) m_Update--; m_Grid?.ResumeLayout(); if (m_Update == 0) RefreshData(); }
        public void BeginDataUpdate() => BeginUpdate();
        public void EndDataUpdate() => EndUpdate();
        /// <summary>Rebinds when the list's length or the columns changed, else repaints the values.</summary>
        public void RefreshData()
        {
            if (m_Grid == null || m_Update > 0) return;
            if (m_Dirty || !ReferenceEquals(m_Grid.GridSource, Source) || m_Grid.Rows.Count != RowCount || m_Grid.Columns.Count == 0) { int f = m_Focused; Bind(); if (f >= 0) FocusedRowHandle = Math.Min(f, RowCount - 1); }
            else m_Grid.Invalidate();
        }
        internal void Relayout() { m_Dirty = true; if (m_Grid?.Columns.Count > 0) RefreshData(); }
        /// <summary>
        /// Does nothing here, as there are no group rows to expand.
        /// </summary>
        public void ExpandAllGroups() { }
        public void BestFitColumns() => m_Grid?.AutoResizeColumns();
        public bool IsRowSelected(int rowHandle) => m_Grid != null && rowHandle >= 0 && rowHandle < m_Grid.Rows.Count && m_Grid.Rows[rowHandle].Selected;
        public GridCell[] GetSelectedCells() => m_Grid == null ? new GridCell[0] : m_Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => new GridCell(c.RowIndex, Columns.FirstOrDefault(x => x.GridCol == c.OwningColumn))).Where(c => c.Column != null).OrderBy(c => c.RowHandle).ToArray();

        /// <summary>Writes the shown rows and columns, as displayed, to an .xlsx file.</summary>
        public void ExportToXlsx(string filePath)
        {
            var cols = Columns.Where(c => c.GridCol != null).OrderBy(c => c.GridCol.DisplayIndex).ToList();
            var rows = new List<Dictionary<string, object>>();
            for (int i = 0; i < RowCount; i++)
            {
                var d = new Dictionary<string, object>();
                // Each cell is written as its display text, so numbers and dates reach the sheet
                // as text, where DevExpress's export keeps typed values and formatting.
                foreach (var c in cols) { string k = c.Caption ?? c.FieldName; while (d.ContainsKey(k)) k += " "; d[k] = DisplayText(c, i, GetRowCellValue(i, c)); }
                rows.Add(d);
            }
            MiniExcelLibs.MiniExcel.SaveAs(filePath, rows, overwriteFile: true);
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        readonly GridView m_View;
        public GridColumnCollection(GridView view) { m_View = view; }
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
        public new void Add(GridColumn column) { column.View = m_View; base.Add(column); }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
    }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] infos) { foreach (var i in infos) Add(i); }
    }

    public enum DrawFocusRectStyle { None, RowFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
    public class RowAllowEventArgs : EventArgs
    {
        public bool Allow { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
    }
    /// <summary>
    /// Only ShowIndicator, ShowColumnHeaders, ColumnAutoWidth and RowAutoHeight are read, and only
    /// when Bind runs; ShowGroupPanel and BestFitMaxRowCount change nothing here.
    /// </summary>
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public int BestFitMaxRowCount { get; set; } = -1;
    }
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AutoExpandAllGroups { get; set; }
    }
    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }
    public class GridOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }
    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
        public bool AutoMoveRowFocus { get; set; }
        public bool UseOfficePageNavigation { get; set; } = true;
    }
    public class GridOptionsEditForm { public int PopupEditFormWidth { get; set; } }
    public class GridOptionsClipboard { public DefaultBoolean CopyColumnHeaders { get; set; } public DefaultBoolean AllowCopy { get; set; } }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Has no members in this stub; DevExpress's GridHitInfo reports the row, column and area under
    /// a point.
    /// </summary>
    public class GridHitInfo { }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class BandedGridHitInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo { }
}
