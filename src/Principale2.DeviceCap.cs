namespace FenvaNex
{
    using System.Drawing.Drawing2D;
    using System.Management;
    using System.Speech.Synthesis;
    using System.Windows.Forms;
    using ClosedXML.Excel;


    public partial class Principale2 : Form
    {
		// You can use this enum to get more device caps. Just add them into the enum
		public enum DeviceCap
		{
 			/// <summary>
 			/// Logical vertical resolution; compared with DESKTOPVERTRES, their ratio gives the
 			/// display scaling factor.
 			/// </summary>
 			VERTRES		= 10,
			/// <summary>
			/// Physical vertical resolution, e.g. 1080 against logical 864 means 125% scaling.
			/// </summary>
			DESKTOPVERTRES = 117,
		}
	}
}
