using System.Windows.Forms;

namespace FenvaNex
{
    /// <summary>
    /// Start notice of the race screen, created with it and closed at the start.
    /// </summary>
    public class AvvisoStart : Form
    {
    }
}
