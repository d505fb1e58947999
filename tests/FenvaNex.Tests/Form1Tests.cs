/*
 * Connects Form1 first to the Simulatore's port, expecting the unit's version in statoCU and an
 * open port. It then connects to a path where nothing answers, expecting a no-reply message and a
 * closed port. The second call shows that a failed connection leaves the port closed rather than
 * still open from the first connection.
 */
using System;
using System.IO;
using Xunit;

namespace FenvaNex.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void ConnectShowsTheUnitOrSaysThatNoneAnswers()
        {
            using (var sim = new Simulatore())
            using (var form = new Form1())
            {
                form.porta.Text = sim.Port;
                form.connetti_Click(null, EventArgs.Empty);
                Assert.Equal("CU SIMCU 1", form.statoCU.Text);
                Assert.True(form.serial.IsOpen);

                form.porta.Text = Path.Combine(Path.GetTempPath(), "nessuna-cu");
                form.connetti_Click(null, EventArgs.Empty);
                Assert.StartsWith("Nessuna risposta", form.statoCU.Text);
                Assert.False(form.serial.IsOpen);
            }
        }
    }
}
