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

        static DataGridView Griglia(Form form) => form.Controls.OfType<DataGridView>().First();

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
            string file = "QuadalioLap(" + DateTime.Now.ToString("yyyy-MM-dd") + ").xlsx";
            File.Delete(file);
            using (var risultati = Apri())
            {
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

        [Fact]
        public void TheScreenshotIsUploadedAndItsQrCodeShown()
        {
            foreach (string png in Directory.GetFiles(".", "*.png")) File.Delete(png);
            using (var risultati = Apri())
            {
                Dialogo.Salva();
                typeof(ClasAvanzata).GetMethod("pictureBox1_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(risultati, new object[] { null, EventArgs.Empty });
                string caricato = Directory.GetFiles("/tmp/fenvanex-ftp/Live", "*_Classifica.png").OrderBy(File.GetLastWriteTime).Last();
                Assert.True(DateTime.Now - File.GetLastWriteTime(caricato) < TimeSpan.FromSeconds(30));
                var qr = (PictureBox)typeof(ClasAvanzata).GetField("picQR", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(risultati);
                Assert.NotNull(qr.Image);
            }
        }
    }
}
