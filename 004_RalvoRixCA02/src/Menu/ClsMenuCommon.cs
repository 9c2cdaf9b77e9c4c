/*
 * Declares an internal class that has no members and no behavior.
 */
namespace RalvoRix.CA02.Menu
{
    class ClsMenuCommon
    {
    }
}
