/*
 * Registers no handlers; the empty constructor leaves all behaviour to the UDOExt base class.
 */
namespace Q0020
{
    public class Q0220: boUDOExt.UDOExt
    {
        public Q0220() { }
    }
}
