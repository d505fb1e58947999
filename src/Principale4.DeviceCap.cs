/*
 * Declares the form's nested enum of two integer device-capability codes.
 */
namespace FenvaNex
{
    public partial class Principale4 : System.Windows.Forms.Form
    {
        /// <summary>
        /// The int base type lets each member cast directly to an integer.
        /// </summary>
        public enum DeviceCap : int
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117,
        }
    }
}
