/*
 * Declares an empty public class named Global, with no members.
 */
namespace IWSLogic
{
    public class Global
    {
    }
}
