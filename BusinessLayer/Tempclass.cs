/*
 * Declares an internal class with no members.
 */
namespace BusinessLayer
{
    class Tempclass
    {
    }
}
