// Stand-in for DevExpress XtraGrid columns written for this project on Windows Forms.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>One column of a GridView: the field it shows, its caption, place and editor.</summary>
    public class GridColumn : Component
    {
        int m_GroupIndex = -1, m_VisibleIndex = -1;
        string m_Caption;
        public GridView View { get; internal set; }
        internal DataGridViewColumn GridCol;
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get => m_Caption; set { m_Caption = value; if (GridCol != null) GridCol.HeaderText = value; } }
        /// <summary>A column is shown while its VisibleIndex is not negative.</summary>
        public bool Visible { get => m_VisibleIndex >= 0; set { if (value != Visible) VisibleIndex = value ? 1000 : -1; } }
        public int VisibleIndex { get => m_VisibleIndex; set { m_VisibleIndex = value; View?.Relayout(); } }
        /// <summary>
        /// Read only when the view binds, so a later change does not resize the shown column,
        /// unlike DevExpress.
        /// </summary>
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public System.Type UnboundDataType { get; set; }
        internal bool IsUnbound => UnboundDataType != null;
        public int GroupIndex { get => m_GroupIndex; set { m_GroupIndex = value; View?.Relayout(); } }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        /// <summary>Groups the rows by this column (the column stays shown first).</summary>
        public void Group() { if (m_GroupIndex < 0) GroupIndex = 0; }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowSize { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    public class GridColumnSortInfo
    {
        /// <summary>
        /// The sort order is dropped, where DevExpress keeps it in SortOrder.
        /// </summary>
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; }
        public GridColumn Column { get; }
    }
}
