/*
 * Declares an empty class in the root namespace, with no members.
 */
namespace Fentavex.idesigner
{
    public class Class1
    {
    }
}
