using System;
using System.Linq;
using System.Windows.Forms;

namespace FenvaNex.Tests
{
    /// <summary>
    /// Answers the next file dialog that the code under test opens (Mono's dialog form): presses
    /// its Save button, keeping the name that the code suggested. It waits a second first: Mono's
    /// dialog deadlocks when closed while it is still drawing thumbnails.
    /// </summary>
    static class Dialogo
    {
        public static void Salva()
        {
            var timer = new Timer { Interval = 300 };
            int visto = 0;
            timer.Tick += (s, e) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("DialogForm"));
                if (dialogo == null || ++visto < 4) return;
                timer.Stop();
                dialogo.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
        }
    }
}
