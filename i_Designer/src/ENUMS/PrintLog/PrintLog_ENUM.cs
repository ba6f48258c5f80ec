/*
 * Declares an empty internal class with no members or values.
 */
namespace i_Designer.ENUMS.PrintLog
{
    class PrintLog_ENUM
    {
    }
}
