// Stand-in for DevExpress XtraGrid (GridControl, views, columns) written for this project on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>A DataGridView that shows the rows of its DataSource as its MainView (a GridView) lays them out.</summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        BaseView m_MainView;
        object m_DataSource;
        public GridControl()
        {
            AllowUserToAddRows = false; AllowUserToDeleteRows = false; ReadOnly = true;
            AutoGenerateColumns = false; RowHeadersVisible = false; MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect; BackgroundColor = SystemColors.Window;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ColumnHeadersHeight = RowTemplate.Height = Font.Height + 7; // a line of the font with room, as the real grid's rows
        }
        public BaseView MainView { get => m_MainView; set { m_MainView = value; if (value != null) value.GridControl = this; } }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public new object DataSource { get => m_DataSource; set { m_DataSource = value; (m_MainView as GridView)?.Bind(); } }
        public Control EmbeddedNavigator => this;
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public void BeginInit() { }
        public void EndInit() { (m_MainView as GridView)?.Bind(); }
        public void RefreshDataSource() => (m_MainView as GridView)?.RefreshData();
        public void ExportToXlsx(string filePath) => (m_MainView as GridView)?.ExportToXlsx(filePath);
        /// <summary>A list that shrank without telling (a List refilled) keeps its old position in the binding context: the position is first brought onto its rows, as a real grid moves its focus.</summary>
        internal void SetGridSource(object source)
        {
            if (source != null && BindingContext?[source] is CurrencyManager m && m.Position >= m.Count) m.Refresh();
            Unscrolled(() => base.DataSource = source);
        }
        /// <summary>Mono's grid fails scrolling to its new current row (once the row is current) when its view fits no whole row: that failure is dropped.
        /// A binding broken off there (rows added, only the scroll left) is closed as Mono closes it, else the grid never binds again and shows no rows.</summary>
        internal void Unscrolled(Action change)
        {
            try { change(); }
            catch (ArgumentOutOfRangeException) { if (DisplayedRowCount(false) > 0) throw; if (m_IsBinding?.GetValue(this) is true) { m_IsBinding.SetValue(this, false); ResumeLayout(true); Invalidate(); } }
        }
        static readonly System.Reflection.FieldInfo m_IsBinding = typeof(DataGridView).GetField("is_binding", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        /// <summary>A row that the list lost before the next refresh paints empty, without the error dialog (one refresh per row count, so a grid that can't show its rows doesn't repaint forever; a grid with no shown column has no rows to mend).</summary>
        protected override void OnPaint(PaintEventArgs e) { if (m_MainView is GridView v && ColumnCount > 0 && Rows.Count != v.RowCount && v.RowCount != m_PaintedRowCount) { m_PaintedRowCount = v.RowCount; v.RefreshData(); } base.OnPaint(e); }
        int m_PaintedRowCount = -1;
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) => e.ThrowException = false;
        internal object GridSource => base.DataSource;
    }

    public class ColumnFilterInfo
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public virtual GridControl GridControl { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prev, int focused) { FocusedRowHandle = focused; }
        public int FocusedRowHandle { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; set; }
        public object Value { get; set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; set; }
        public bool IsForGroupRow { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
    public class CustomColumnSortEventArgs : EventArgs { }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public class CustomColumnDataEventArgs : EventArgs
    {
        public GridColumn Column { get; set; }
        public int ListSourceRowIndex { get; set; }
        public bool IsGetData { get; set; }
        public object Value { get; set; }
        public object Row { get; set; }
    }
}
