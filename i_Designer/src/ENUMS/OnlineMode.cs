/*
 * Nine modes, ordinals 0 to 8; NONE sits at 7, so default(OnlineMode) is GWRM01N_MODE.
 */
namespace i_Designer.ENUMS
{
    /// <summary>
    /// 控制器線上模式|ENUM
    /// </summary>
    public enum OnlineMode
    {
        GWRM01N_MODE,
        GWRM02N_MODE,
        MS_MODE,
        SLAVES_IO_MODE,
        SLAVES_BUS_MODE,
        COUPLER_RTU_MODE,
        ETHERCAT_MODE,
        NONE,
        MS_UPDATE_MODE
    }
}
