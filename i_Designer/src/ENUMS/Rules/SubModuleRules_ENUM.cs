/*
 * Declares an empty internal class; it holds no members at all.
 */
namespace i_Designer.ENUMS.Rules
{
    class SubModuleRules_ENUM
    {
    }
}
