using ClosedXML.Excel;
using Fleck;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Button;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ListView;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using System.IO.Ports;
using Zen.Barcode;
using System.Drawing.Printing;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace FenvaNex
{
    public partial class Principale4 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Index codes for the Win32 GetDeviceCaps call; the int values must match the platform's
        /// own constants, so renumbering them makes the call read another metric.
        /// </summary>
        public enum DeviceCap : int
        {
            VERTRES = 10,
            /// <summary>
            /// Physical desktop height, which stays unscaled; dividing it by VERTRES gives the
            /// display scale, e.g. 1080 / 720 = 1.5.
            /// </summary>
            DESKTOPVERTRES = 117,
        }
    }
}
