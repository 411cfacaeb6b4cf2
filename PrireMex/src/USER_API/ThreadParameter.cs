/*
 * Declares an empty internal class that has no members or behavior.
 */
namespace USER_API
{
    internal class ThreadParameter
    {
    }
}
