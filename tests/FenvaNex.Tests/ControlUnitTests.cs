/*
 * Drives ControlUnit against a Simulatore fed a script of timed events. It first checks the status
 * and version replies, then clears the unit and polls one record per scripted event. It checks how
 * each record is decoded into the shared dati_cu, using confsett to map sensors to lanes. Finally
 * it sends a programming command and checks that the reply is not taken as a valid record.
 */
using System.IO.Ports;
using System.Threading;
using Xunit;

namespace FenvaNex.Tests
{
    public class ControlUnitTests
    {
        /// <summary>
        /// Polls up to 20 times, 100 ms apart, so for about 2 s. It stops as soon as datic is not
        /// empty. The same dati object is passed back and filled in place, so each test step reads
        /// the fields of the latest record.
        /// </summary>
        static dati_cu Leggi(SerialPort serial, dati_cu dati, int[] confsett)
        {
            // polls as the race screen's timer does, until a reply is read
            for (int i = 0; i < 20; i++)
            {
                ControlUnit.leggistringa(serial, dati, confsett);
                if (dati.datic != "") break;
                Thread.Sleep(100);
            }
            return dati;
        }

        [Fact]
        public void TheUnitAnswersAndItsRecordsAreDecoded()
        {
            // Four events 500 ms apart: a pass, a light and two false starts. Each Leggi call
            // below expects to consume one of them, in order.
            using (var sim = new Simulatore("0 pass 1", "500 light 3", "1000 false 2", "1500 false 1"))
            using (var serial = new SerialPort(sim.Port))
            {
                Assert.True(ControlUnit.status(serial));
                Assert.Equal("SIMCU 1", ControlUnit.versione(serial));
                Thread.Sleep(100);
                ControlUnit.clear_cu(serial);   // as the race screen does before polling

                int[] confsett = { 2, 1, 3, 4, 5, 6, 0, 0 };
                var dati = new dati_cu();
                Leggi(serial, dati, confsett);
                Assert.True(dati.valido);
                Assert.Equal(1, dati.state);
                Assert.Equal(0, dati.sensore);
                Assert.Equal(1, dati.pilota);

                Leggi(serial, dati, confsett);
                Assert.Equal(2, dati.state);
                Assert.Equal(3, dati.semaforost);

                Leggi(serial, dati, confsett);
                Assert.Equal(9, dati.semaforost);

                // sensor 1 is lane 2's: remapped once, not again at index 1
                Leggi(serial, dati, confsett);
                Assert.Equal(10, dati.semaforost);

                // The reply to the programming command is not a race record. valido is expected to
                // be false, while datic keeps the raw reply, which contains the unit's name.
                ControlUnit.programma(serial, "[?]");
                Leggi(serial, dati, confsett);
                Assert.False(dati.valido);
                Assert.Contains("SIMCU", dati.datic);
            }
        }
    }
}
