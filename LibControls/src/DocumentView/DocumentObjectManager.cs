/*
 * Declares an internal class that has no members.
 */
namespace LibControls.DocumentView
{
    class DocumentObjectManager
    {
    }
}
