using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace FenvaNex.Tests
{
    /// <summary>
    /// A session as a user runs it: the control-unit stand-in on a scenario, Form1 connected to it
    /// and set up, then its start button, which opens the race screen.
    /// </summary>
    sealed class Sessione : IDisposable
    {
        public readonly Simulatore Sim;
        public readonly Form1 Config;
        public readonly Principale Schermo;

        /// <summary>Start lights 1..6 then green, from at ms, 150 ms apart.</summary>
        public static IEnumerable<string> Luci(int at) =>
            new[] { 1, 2, 3, 4, 5, 6, 0 }.Select((stato, i) => (at + 150 * i) + " light " + stato);

        public Sessione(Action<Form1> imposta, IEnumerable<string> scenario)
        {
            foreach (string cartella in new[] { "Screen", "MsgApp", "Avanzate/Tmp", "Avanzate/llapTmp", "Immagini/Piloti" })
            {
                Directory.CreateDirectory(cartella);
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, cartella));
            }
            Sim = new Simulatore(scenario.ToArray());
            Config = new Form1();
            Config.Show();
            Config.porta.Text = Sim.Port;
            Config.connetti_Click(null, EventArgs.Empty);
            imposta?.Invoke(Config);
            Schermo = Config.avvia_Click(null, EventArgs.Empty);
        }

        /// <summary>Runs the message loop (and so the race screen's timer) until cond or timeout.</summary>
        public bool Attendi(Func<bool> cond, int ms)
        {
            var orologio = Stopwatch.StartNew();
            while (orologio.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (cond()) return true;
                Thread.Sleep(5);
            }
            return cond();
        }

        public static bool Aperta<T>() => Application.OpenForms.OfType<T>().Any();

        public static T Trova<T>(Form form, string nome) where T : Control => (T)form.Controls.Find(nome, true).Single();

        public string Testo(string nome) => Trova<Control>(Schermo, nome).Text;

        public ToolStripMenuItem Voce(string nome) => Voce(Schermo, nome);

        /// <summary>A menu item of a race screen, by name, at any depth.</summary>
        public static ToolStripMenuItem Voce(Form schermo, string nome) => Voci(Trova<MenuStrip>(schermo, "menuStrip1").Items).Single(v => v.Name == nome);

        static IEnumerable<ToolStripMenuItem> Voci(ToolStripItemCollection voci) =>
            voci.OfType<ToolStripMenuItem>().SelectMany(v => new[] { v }.Concat(Voci(v.DropDownItems)));

        public void Menu(string nome) => Voce(nome).PerformClick();

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != Config).ToList())
                form.Dispose();
            Config.serial.Close();
            Config.Dispose();
            Sim.Dispose();
        }
    }
}
