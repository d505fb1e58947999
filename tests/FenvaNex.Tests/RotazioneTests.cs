using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FenvaNex.Tests
{
    /// <summary>Rotation heats and qualifying in groups, driven from Form1.</summary>
    public class RotazioneTests
    {
        [Fact]
        public void ARotationCarriesTheDriversIntoTheNextHeatOneLaneOn()
        {
            // Removes any rotaz.tem left by an earlier run before the rotation starts.
            File.Delete("rotaz.tem");
            // in a rotation the first pass is the start: two laps are three passes
            var manche1 = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "2300 pass 2", "3400 pass 1", "3900 pass 2", "4800 pass 1", "5500 pass 2" });
            // The setup asks for two laps and two heats and presses button2 before Sessione
            // presses start for the first heat.
            using (var s = new Sessione(f => { f.gara.Checked = true; f.giri.Value = 2; f.manche.Value = 2; f.button2_Click(null, EventArgs.Empty); }, manche1))
            {
                // button2 stays disabled for the whole rotation and is enabled again only after
                // the last heat closes.
                Assert.False(s.Config.button2.Enabled);
                Assert.True(s.Attendi(Sessione.Aperta<Risultati>, 8000));
                Assert.Equal(1, s.Config.rotazione[1]);
                // Lane 0 is now empty and each driver sits one lane further on than in the first
                // heat.
                Assert.Equal(new[] { "-", "Pilota 1", "Pilota 2" }, s.Config.nomi.Take(3).Select(n => n.Text));

                // The second heat's screen must show the lap count of 2 carried over from the
                // setup.
                Principale manche2 = s.Config.avvia_Click(null, EventArgs.Empty);
                Assert.True(s.Attendi(() => Sessione.Trova<Control>(manche2, "giriB").Text == "2", 2000));

                // Opening practice mid-rotation must only warn, leaving the heat screen open.
                var messaggio = Dialogo.Chiudi();
                Sessione.Voce(manche2, "pRATICAToolStripMenuItem").PerformClick();
                Assert.Equal("ATTENZIONE", messaggio());
                Assert.False(manche2.IsDisposed);

                foreach (string luce in new[] { "1", "2", "3", "4", "5", "6", "0" })
                {
                    s.Sim.Invia("light " + luce);
                    // The condition never holds, so this just runs the message loop for 150 ms
                    // between lights.
                    s.Attendi(() => false, 150);
                }
                for (int giro = 0; giro < 3; giro++)
                {
                    s.Sim.Invia("pass 2");
                    s.Attendi(() => false, 500);
                    s.Sim.Invia("pass 3");
                    s.Attendi(() => false, 900);
                }
                // The heat screen closes itself once the three passes per lane are in.
                Assert.True(s.Attendi(() => manche2.IsDisposed, 5000));
                Assert.True(s.Config.button2.Enabled);
                // Last() takes the results form of the second heat, since the first heat's form is
                // still open.
                var righe = Sessione.Trova<DataGridView>(Application.OpenForms.OfType<Risultati>().Last(), "DataGritClas").Rows.Cast<DataGridViewRow>();
                Assert.Equal("4.000", righe.Single(r => r.Cells[1].Value.ToString() == "Pilota 1").Cells[4].Value.ToString());
            }
        }

        [Fact]
        public void QualifyingInGroupsRanksBehindAFasterEarlierTime()
        {
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "3200 pass 1", "4400 pass 1" });
            using (var s = new Sessione(f => { f.qualifica.Checked = true; f.avviaq.Checked = true; f.dataGridView1.Rows.Add("1", "Gruppo 1", "1"); }, scenario))
            {
                // Passes 1.2 s apart give a best lap of 1.200.
                Assert.True(s.Attendi(() => s.Testo("BestA") == "1.200", 6000));
                Assert.Equal("2", s.Testo("PosA"));
            }
        }
    }
}
