/*
 * Declares an empty internal class with no fields, properties or methods.
 */
namespace i_Designer.ENUMS.Module
{
    class CSeries_SP01PlusGridView_Cells_ENUM
    {
    }
}
