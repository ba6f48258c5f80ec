// Stand-in for DevExpress.Data written for this project.
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}
