/*
 * Tests the results window in two ways. RisultatiTests builds one directly from six Piloti, three
 * of them named. RisultatiSessioneTests reaches it at the end of a session run through Sessione.
 * Both read the first DataGridView on the form. The export tests arm Dialogo to press Save in the
 * file dialog, then read the workbook back with ClosedXML.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace FenvaNex.Tests
{
    public class RisultatiTests
    {
        static Risultati Apri()
        {
            // The test expects only the three named lanes, ranked by Pos. Bianchi, with Pos 1,
            // gets Lap 19, BTempoP 5100 and TempoT 101000, which the grid should show as 19.000,
            // 5.1 and 0:01:41,000.
            string[] nomi = { "Rossi", "-", "Bianchi", "Verdi", "-", "-" };
            int[] pos = { 2, 0, 1, 3, 0, 0 };
            var piloti = Enumerable.Range(0, 6).Select(i => new Piloti
            {
                ID = i + 1, Nome = nomi[i], Pos = pos[i], Lap = 20 - pos[i], BTempoP = 5000 + 100 * pos[i], corBl = i + 1,
                TempoT = 100000 + 1000 * pos[i], TempoMedio = 5500 + 100 * pos[i],
            }).ToArray();
            var pic = Enumerable.Range(0, 6).Select(i => new PictureBox()).ToArray();
            var risultati = new Risultati(piloti, 5100, pic, new ArrayList(), false, true, 0, 0, false, 0, new ArrayList());
            risultati.Show();
            return risultati;
        }

        internal static DataGridView Griglia(Form form) => form.Controls.OfType<DataGridView>().First();

        [Fact]
        public void TheResultsListTheUsedLanesInOrder()
        {
            using (var risultati = Apri())
            {
                var righe = Griglia(risultati).Rows.Cast<DataGridViewRow>().ToList();
                Assert.Equal(new[] { "Bianchi", "Rossi", "Verdi" }, righe.Select(r => r.Cells[1].Value.ToString()));
                Assert.Equal("19.000", righe[0].Cells[4].Value.ToString());
                Assert.Equal("5.1", righe[0].Cells[11].Value.ToString());
                Assert.Equal("0:01:41,000", righe[0].Cells[13].Value.ToString());
                Assert.Equal("RISULTATI GARA", risultati.Controls.OfType<TextBox>().First().Text.Split(new[] { ' ' }, 2)[1]);
            }
        }

        [Fact]
        public void TheExcelExportWritesTheRows()
        {
            // The workbook's name carries today's date. Deleting it first ensures the file read
            // back is the one this export wrote.
            string file = "QuadalioLap(" + DateTime.Now.ToString("yyyy-MM-dd") + ").xlsx";
            File.Delete(file);
            using (var risultati = Apri())
            {
                // Armed before the export, because the export opens the save dialog and waits for
                // it. Dialogo's timer then presses Save with the suggested name in the current
                // folder.
                Dialogo.Salva();
                risultati.ExportToExcelWithFormatting(Griglia(risultati));
            }
            using (var workbook = new XLWorkbook(file))
            {
                var foglio = workbook.Worksheet(1);
                Assert.Equal("Bianchi", foglio.Cell(2, 2).GetString());
                Assert.Equal("Verdi", foglio.Cell(4, 2).GetString());
            }
        }
    }

    /// <summary>The results window at the end of sessions run from Form1 on the stand-in.</summary>
    public class RisultatiSessioneTests
    {
        /// <summary>A 2-lap race timed from the first crossing: Pilota 1 ends in 9.800 s, Pilota 2 in 10.700 s.</summary>
        static Sessione Gara() => new Sessione(f => { f.gara.Checked = true; f.giri.Value = 2; },
            Sessione.Luci(300).Concat(new[] { "2000 pass 1", "2100 pass 2", "6000 pass 1", "7000 pass 2", "11800 pass 1", "12700 pass 2" }));

        /// <summary>
        /// Waits up to 15 s for the results window and returns the single one open. OpzioniTests
        /// also uses it.
        /// </summary>
        internal static Risultati Fine(Sessione s)
        {
            Assert.True(s.Attendi(Sessione.Aperta<Risultati>, 15000));
            return Application.OpenForms.OfType<Risultati>().Single();
        }

        static string Titolo(Risultati risultati) => risultati.Controls.OfType<TextBox>().First().Text;

        [Fact]
        public void AQualifyingSessionsResultsAreTitledQualifying()
        {
            using (var s = new Sessione(f => f.qualifica.Checked = true, new string[0]))
            {
                s.Menu("terminaSessioneToolStripMenuItem");
                Assert.EndsWith(" " + Globals._rquali, Titolo(Fine(s)));
            }
        }

        [Fact]
        public void TheGapAndTheExcelAverageLapAreFilled()
        {
            string file = "QuadalioLap(" + DateTime.Now.ToString("yyyy-MM-dd") + ").xlsx";
            File.Delete(file);
            using (var s = Gara())
            {
                Risultati risultati = Fine(s);
                Assert.EndsWith(" " + Globals._rgara, Titolo(risultati));
                // Pilota 2's 10.700 s less Pilota 1's 9.800 s gives +0.9. In the sheet, row 3 is
                // Pilota 2, and its average lap is 10.700 / 2 = 5.35 in column 31, one to the
                // right of the grid's 30 because sheet columns count from 1.
                Assert.Equal("+0.9", RisultatiTests.Griglia(risultati).Rows[1].Cells[30].Value.ToString());
                Dialogo.Salva();
                risultati.ExportToExcelWithFormatting(RisultatiTests.Griglia(risultati));
            }
            using (var workbook = new XLWorkbook(file))
                Assert.Equal(5.35, workbook.Worksheet(1).Cell(3, 31).GetDouble(), 3);
        }

        [Fact]
        public void TheResultsWindowHidesTheUnusedRoundsAndFitsTheRest()
        {
            using (var s = Gara())
            {
                DataGridView griglia = RisultatiTests.Griglia(Fine(s));
                var visibili = griglia.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
                // After a 2-lap race only these columns may stay visible, and their combined width
                // must fit in the grid's client area.
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 11, 12, 13, 29, 30 }, visibili.Select(c => c.Index));
                Assert.True(visibili.Sum(c => c.Width) <= griglia.ClientSize.Width);
            }
        }

        [Fact]
        public void KeepingTheScreenshotsNameSavesUploadsAndShowsTheQrCode()
        {
            using (var s = new Sessione(null, new string[0]))
            {
                s.Menu("terminaSessioneToolStripMenuItem");
                Risultati risultati = Fine(s);
                // Keeps the suggested name and folder. pictureBox1_Click is a private handler of
                // ClasAvanzata, invoked by reflection on the Risultati instance.
                Dialogo.Salva(qui: false);
                typeof(ClasAvanzata).GetMethod("pictureBox1_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(risultati, new object[] { null, EventArgs.Empty });
                // The newest *_Classifica.png in Screen must have been written within 30 s and
                // match, byte for byte, the copy in the Live upload folder. The private picQR box
                // must also hold an image.
                string salvato = Directory.GetFiles(Path.Combine(Application.StartupPath, "Screen"), "*_Classifica.png").OrderBy(File.GetLastWriteTime).Last();
                Assert.True(DateTime.Now - File.GetLastWriteTime(salvato) < TimeSpan.FromSeconds(30));
                Assert.Equal(File.ReadAllBytes(salvato), File.ReadAllBytes(Path.Combine("/tmp/fenvanex-ftp/Live", Path.GetFileName(salvato))));
                var qr = (PictureBox)typeof(ClasAvanzata).GetField("picQR", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(risultati);
                Assert.NotNull(qr.Image);
            }
        }
    }
}
