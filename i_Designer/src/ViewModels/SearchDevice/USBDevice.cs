/*
 * Five device kinds, ordinals 0 to 4; SLAVES is the default value.
 */
namespace i_Designer.ViewModels.SearchDevice
{
    /// <summary>
    /// 搜尋裝置使用的USB設備|ENUM
    /// </summary>
    public enum USBDevice
    {
        SLAVES,
        MS,
        GW,
        Coupler,
        Nemo
    }
}
