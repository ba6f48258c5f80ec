/*
 * Three language choices; zh_TW has ordinal 0, so it is the default value.
 */
namespace i_Designer.ENUMS.LanguageSwitch
{
    public enum Language_ENUM
    {
        zh_TW,
        zh_CN,
        en_US
    }
}
