using System;
using System.Linq;
using System.Windows.Forms;

namespace FenvaNex.Tests
{
    /// <summary>
    /// Answers the next file dialog that the code under test opens (Mono's dialog form): presses
    /// its Save button, keeping the name that the code suggested.
    /// </summary>
    static class Dialogo
    {
        public static void Salva()
        {
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("DialogForm"));
                if (dialogo == null) return;
                timer.Stop();
                dialogo.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
        }
    }
}
