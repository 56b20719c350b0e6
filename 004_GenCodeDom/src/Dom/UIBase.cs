/*
 * Declares an empty internal class with no members or behavior.
 */
namespace CYSAREX.GenCode.Dom
{
    class UIBase
    {
    }
}
