/*
 * Three levels with ordinals 0 to 2 in order INFO, WARNING, ERROR.
 */
using DevExpress.XtraEditors;

namespace i_Designer.ENUMS.PrintLog
{
    public enum LogLevel
    {
        INFO,
        WARNING,
        ERROR
    }
}
