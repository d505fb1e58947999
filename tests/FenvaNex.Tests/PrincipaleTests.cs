/*
 * Runs whole sessions through Sessione, configured from Form1, with scripted passes. The tests
 * check the race screen's labels, the windows that open and close, and the files the screen
 * writes. Tests that read confTab.cfg, ClassProv.csv or the Screen folder clear them first, so
 * only files written by that test are checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FenvaNex.Tests
{
    /// <summary>Sessions run from Form1 on the control-unit stand-in.</summary>
    public class PrincipaleTests
    {
        [Fact]
        public void PracticeStartsAtGreenAndTimesTheLaps()
        {
            // Lane 1's first pass at 2000 starts its count. Its laps are then 3400 - 2000 = 1.400
            // and 4600 - 3400 = 1.200, best 1.200. Lane 2's single lap is 4200 - 2500 = 1.700.
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "2500 pass 2", "3400 pass 1", "4200 pass 2", "4600 pass 1" });
            using (var s = new Sessione(null, scenario))
            {
                Assert.True(s.Attendi(Sessione.Aperta<Semaforo>, 3000));
                Assert.True(s.Attendi(() => !Sessione.Aperta<Semaforo>(), 3000));
                Assert.True(s.Attendi(() => s.Testo("giriA") == "2", 5000));
                Assert.Equal("1.200", s.Testo("TgiroA"));
                Assert.Equal("1.200", s.Testo("BestA"));
                Assert.Equal("1", s.Testo("giriB"));
                Assert.Equal("1.700", s.Testo("BestB"));
            }
        }

        [Fact]
        public void ALapRaceRanksTheDriversAndEndsWithTheResults()
        {
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "2500 pass 2", "3400 pass 1", "4200 pass 2", "4600 pass 1",
                "5600 pass 2", "5800 pass 1", "7000 pass 2" });
            // When lane 2 completes its second lap at 5600, lane 1 already has two laps, since
            // 4600, so it leads and lane 2 shows a gap. Lane 1's third lap at 5800 comes before
            // lane 2's at 7000.
            using (var s = new Sessione(f => { f.gara.Checked = true; f.giri.Value = 3; }, scenario))
            {
                Assert.True(s.Attendi(() => s.Testo("giriB") == "2", 6000));
                Assert.Equal("1", s.Testo("PosA"));
                Assert.Equal("2", s.Testo("PosB"));
                Assert.StartsWith("+", s.Testo("gapB"));

                Assert.True(s.Attendi(Sessione.Aperta<Risultati>, 5000));
                Assert.False(Sessione.Aperta<Principale>());
                var righe = Sessione.Trova<DataGridView>(Application.OpenForms.OfType<Risultati>().Single(), "DataGritClas").Rows.Cast<DataGridViewRow>();
                Assert.Equal(new[] { "Pilota 1", "Pilota 2" }, righe.Select(r => r.Cells[1].Value.ToString()));
            }
        }

        [Fact]
        public void ATimedRaceEndsWhenItsTimeRunsOutAndKeepsTheProvisionalClassification()
        {
            // 66 s with passes every 1.5 s (lane 1) and 1.7 s (lane 2): the provisional
            // classification takes its row at the first minute
            var passaggi = Enumerable.Range(0, 45).Select(i => (2000 + 1500 * i) + " pass 1").Concat(Enumerable.Range(0, 40).Select(i => (2100 + 1700 * i) + " pass 2"));
            string csv = Path.Combine(Application.StartupPath, "Avanzate", "Tmp", "ClassProv.csv");
            File.Delete(csv);
            // 1.1 minutes is 66 s from green at 1200, so the race ends near 67200. The last passes
            // at 68000 and 68400 keep both lanes crossing until then. The classification window
            // takes its two rows after the first minute, while the results are still closed.
            using (var s = new Sessione(f => { f.gara.Checked = true; f.minuti.Value = 1.1m; f.scrCG.Checked = true; }, Sessione.Luci(300).Concat(passaggi)))
            {
                ClassProvv classifica = Application.OpenForms.OfType<ClassProvv>().Single();
                Assert.True(s.Attendi(() => classifica.classifica.Items.Count == 2, 70000));
                Assert.Equal(new[] { "Pilota 1", "Pilota 2" }, classifica.classifica.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                Assert.False(Sessione.Aperta<Risultati>());

                Assert.True(s.Attendi(Sessione.Aperta<Risultati>, 15000));
                Assert.Equal(2, File.ReadAllLines(csv).Count(l => l.Contains(";1;")));
            }
        }

        [Fact]
        public void TheLapTimesBoardOpensFromItsMenuAndShowsTheLaps()
        {
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "3400 pass 1", "4600 pass 1" });
            using (var s = new Sessione(null, scenario))
            {
                s.Menu("apriERegistraToolStripMenuItem");
                Tab20 board = Application.OpenForms.OfType<Tab20>().Single();
                // Lane 1's laps are 1.400 and then 1.200. The first row must show 1.200, which is
                // both the latest lap and the faster one.
                Assert.True(s.Attendi(() => board.giri[0].Items.Count == 2, 6000));
                Assert.Equal("1.200", board.giri[0].Items[0].SubItems[1].Text);

                board.Close();   // by the user: the race screen lets it go, and the menu opens a new one
                Assert.True(s.Attendi(() => !Sessione.Aperta<Tab20>(), 2000));
                s.Menu("apriERegistraToolStripMenuItem");
                Assert.True(Sessione.Aperta<Tab20>());
            }
        }

        [Fact]
        public void AMenuOptionIsSavedAndReadByTheNextSession()
        {
            // Cleared so the first session starts with the item unchecked, and Dist:True can only
            // come from this click. The second session must then read the saved value back.
            File.Delete("confTab.cfg");
            using (var s = new Sessione(null, new string[0]))
            {
                Assert.False(s.Voce("daChiPrecedeToolStripMenuItem").Checked);
                s.Menu("daChiPrecedeToolStripMenuItem");
                Assert.Contains("Dist:True", File.ReadAllLines("confTab.cfg"));
            }
            using (var s = new Sessione(null, new string[0]))
                Assert.True(s.Voce("daChiPrecedeToolStripMenuItem").Checked);
            File.Delete("confTab.cfg");
        }

        [Fact]
        public void CatturaSchermataSavesTheScreen()
        {
            // Old captures are removed first, so exactly one sessione*.png must be found after the
            // menu click.
            foreach (string png in Directory.GetFiles("Screen", "sessione*.png")) File.Delete(png);
            using (var s = new Sessione(null, new string[0]))
            {
                s.Menu("catturaSchermataToolStripMenuItem");
                Assert.Single(Directory.GetFiles("Screen", "sessione*.png"));
            }
        }
    }
}
