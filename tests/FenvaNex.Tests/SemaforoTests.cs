/*
 * Tests Semaforo directly with a new, unopened SerialPort and an empty ArrayList, checking its
 * lamp colours after stato calls and its editor grid after mostraEditor.
 */
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FenvaNex.Tests
{
    public class SemaforoTests
    {
        /// <summary>
        /// Builds six drivers with IDs 1 to 6. Only the first two lanes get a name, and the other
        /// four get "-", which the editor treats as an unused lane.
        /// </summary>
        static (Semaforo, Piloti[]) Apri(bool penalita)
        {
            var piloti = Enumerable.Range(0, 6).Select(i => new Piloti { ID = i + 1 }).ToArray();
            var nomi = Enumerable.Range(0, 6).Select(i => new TextBox { Text = i < 2 ? "Pilota" + i : "-" }).ToArray();
            return (new Semaforo(penalita, piloti, nomi, false, true, new SerialPort(), new ArrayList()), piloti);
        }

        [Fact]
        public void LightStatesLightTheLamps()
        {
            var (semaforo, _) = Apri(false);
            using (semaforo)
            {
                // Counts how many lamps are red after each state.
                int Rosse() => semaforo.lampade.Count(l => l.BackColor == Color.Red);
                semaforo.stato(1);
                Assert.Equal(0, Rosse());
                semaforo.stato(4);
                Assert.Equal(3, Rosse());
                semaforo.stato(7);
                Assert.Equal(5, Rosse());
                // State 0 turns every lamp lime.
                semaforo.stato(0);
                Assert.All(semaforo.lampade, l => Assert.Equal(Color.Lime, l.BackColor));
            }
        }

        [Fact]
        public void TheEditorChangesTheDriverAndMarksVariations()
        {
            var (semaforo, piloti) = Apri(false);
            using (semaforo)
            {
                // The driver's lap count must appear in the editor's first column.
                piloti[1].Lap = 4;
                semaforo.mostraEditor(true);
                Assert.False(semaforo.variazioni);
                Assert.Equal(4, semaforo.valori[1, 0].Value);
                Assert.Null(semaforo.valori[2, 0]);   // unused lane: no row
                Assert.Null(semaforo.valori[0, 2]);   // no penalties column without penalties

                // Editing the cells writes straight back to the Piloti entry and sets variazioni.
                semaforo.valori[1, 0].Value = 6;
                semaforo.valori[1, 1].Value = 2;
                Assert.Equal(6, piloti[1].Lap);
                Assert.Equal(2, piloti[1].Settore);
                Assert.True(semaforo.variazioni);
            }
        }
    }
}
