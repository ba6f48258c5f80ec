// Stand-in for DevExpress.Data written for this project.
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending }
}
