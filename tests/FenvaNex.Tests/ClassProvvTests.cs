/*
 * Builds a provisional classification from rows spanning two minutes and checks that asking for
 * minute 1 lists only that minute's rows, ranked by laps and then by time.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FenvaNex.Tests
{
    public class ClassProvvTests
    {
        [Fact]
        public void TheMinuteIsRankedByLapsThenTime()
        {
            // Rossi and Bianchi both have 11 laps, so Bianchi's lower tprg of 60500 puts him ahead
            // of Rossi's 61000. Verdi leads with 12 laps. Neri is in minute 2 and must not appear.
            var righe = new ArrayList
            {
                new ClassGen { nom = "Rossi", minuto = 1, giri = 11, tprg = 61000 },
                new ClassGen { nom = "Verdi", minuto = 1, giri = 12, tprg = 62000 },
                new ClassGen { nom = "Bianchi", minuto = 1, giri = 11, tprg = 60500 },
                new ClassGen { nom = "Neri", minuto = 2, giri = 30, tprg = 120000 },
            };
            using (var classifica = new ClassProvv())
            {
                classifica.aggiornaDati(1, righe);
                // SubItems[1] holds the driver's name, so the expected order is read straight from
                // the list view.
                var nomi = classifica.classifica.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text);
                Assert.Equal(new[] { "Verdi", "Bianchi", "Rossi" }, nomi);
            }
        }
    }
}
