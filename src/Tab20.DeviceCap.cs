/*
 * Nested enum giving two device-capability names fixed integer values, 10 and 117.
 */
namespace FenvaNex
{
    public partial class Tab20
    {
        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117
        }
    }
}
