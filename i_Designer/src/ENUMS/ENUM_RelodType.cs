/*
 * Five members with ordinals 0 to 4; Coupler is the default value.
 */
namespace i_Designer.ENUMS
{
    public enum ENUM_RelodType
    {
        Coupler,
        Slave,
        All,
        Single,
        Nemo
    }
}
