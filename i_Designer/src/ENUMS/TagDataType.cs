/*
 * Seven data types; Other has ordinal 0, so it is the default value.
 */
namespace i_Designer.ENUMS
{
    /// <summary>
    /// 控制器標籤資料類型|ENUM
    /// </summary>
    public enum TagDataType
    {
        Other,
        Bit,
        Byte,
        Short,
        Ushort,
        Int,
        UInt
    }
}
