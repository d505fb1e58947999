using System;
using System.Linq;
using System.Windows.Forms;

namespace FenvaNex.Tests
{
    /// <summary>
    /// Answers the next file dialog that the code under test opens (Mono's dialog form): presses
    /// its Save button, keeping the name that the code suggested, in the current folder or (qui
    /// false) in the dialog's own. It waits a second first: Mono's dialog deadlocks when closed
    /// while it is still drawing thumbnails.
    /// </summary>
    static class Dialogo
    {
        /// <summary>Closes the next message box, and tells its text.</summary>
        public static Func<string> Chiudi()
        {
            string testo = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("MessageBox"));
                if (box == null) return;
                timer.Stop();
                testo = box.Text;
                box.Close();
            };
            timer.Start();
            return () => testo;
        }

        public static void Salva(bool qui = true)
        {
            var timer = new Timer { Interval = 300 };
            int visto = 0;
            timer.Tick += (s, e) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("DialogForm"));
                if (dialogo == null || ++visto < 4) return;
                timer.Stop();
                ComboBox nome = dialogo.Controls.OfType<ComboBox>().First(c => !c.Text.Contains("(*."));
                if (qui) nome.Text = System.IO.Path.Combine(Environment.CurrentDirectory, nome.Text);
                dialogo.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
        }
    }
}
