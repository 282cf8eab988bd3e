/*
 * Declares an empty public class with no members.
 */
namespace Jalrafen
{
    public class StartupMarker
    {
    }
}
