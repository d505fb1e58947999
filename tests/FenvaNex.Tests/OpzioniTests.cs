/*
 * Runs race sessions through Sessione, each with a scripted event list and options set on Form1 by
 * a lambda. The tests then watch the race screen's labels, the Simulatore's command log, the
 * speech written to standard output, and files in the working and program folders. Voce captures
 * standard output for the length of a using block, and Tasto sends key releases straight to the
 * screen. Several tests delete confTab.cfg, Sessione.tem, riporti.txt or MsgApp files before and
 * after running, because menu choices and session data persist there between sessions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FenvaNex.Tests
{
    /// <summary>What the speech stand-in says (it writes to standard output) while in use.</summary>
    sealed class Voce : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can put it back, stopping captured output from reaching later tests.
        /// Because of this, nested Voce instances must be disposed in reverse order.
        /// </summary>
        readonly TextWriter console = Console.Out;
        readonly StringWriter detto = new StringWriter();
        /// <summary>
        /// Redirection starts in the constructor, so a Voce must be created before the Sessione
        /// whose speech it is meant to capture; anything written earlier is missed.
        /// </summary>
        public Voce() { Console.SetOut(detto); }
        public override string ToString() => detto.ToString();
        public void Dispose() => Console.SetOut(console);
    }

    /// <summary>The race screen's options, each set in Form1 and run on the stand-in.</summary>
    public class OpzioniTests
    {
        /// <summary>
        /// OnKeyUp is protected, so it is invoked through reflection on the race screen. The screen
        /// then handles the key without needing focus or a real keyboard.
        /// </summary>
        static void Tasto(Sessione s, Keys tasto) =>
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(s.Schermo, new object[] { new KeyEventArgs(tasto) });

        [Fact]
        public void FuelDrainsPerLapWarnsWhenLowAndAPitStopRefills()
        {
            // laps of 2 s; two crossings 0.5 s apart are a pit stop
            var scenario = Sessione.Luci(300).Concat(new[] { "3000 pass 1", "5000 pass 1", "7000 pass 1", "9000 pass 1", "9500 pass 1" });
            // With avvisoB at 35, lane 1's tank bar must be below 300 and coloured red after two
            // laps. The bar's value is kept so the refill can be compared against it.
            using (var s = new Sessione(f => { f.gara.Checked = true; f.giri.Value = 20; f.fuel.Checked = true; f.carbIn.Text = "3,10,10,10,10,10"; f.avvisoB.Value = 35; }, scenario))
            {
                var tank = Sessione.Trova<ProgressBar>(s.Schermo, "Tank1");
                Assert.True(s.Attendi(() => s.Testo("giriA") == "2", 8000));
                int dopoDueGiri = tank.Value;
                Assert.True(dopoDueGiri < 300);
                Assert.Equal(Color.Red, tank.ForeColor);

                // The crossing at 9500, only 0.5 s after 9000, is counted on boxLabel1 as a pit
                // stop, and the tank must then rise above its two-lap value.
                Assert.True(s.Attendi(() => s.Testo("boxLabel1") == "1", 6000));
                Assert.True(s.Attendi(() => tank.Value > dopoDueGiri, 2000));
            }
        }

        [Fact]
        public void PenaltiesAreCountedAndTheLimitDisqualifies()
        {
            // with a penalty limit the first pass only arms the lane
            var scenario = Sessione.Luci(300).Concat(new[] { "3000 pass 1", "3500 pass 2", "5000 pass 1", "5500 pass 2" });
            using (var voce = new Voce())
            using (var s = new Sessione(f => { f.gara.Checked = true; f.usc.Value = 2; f.vox.Checked = true; }, scenario))
            {
                Assert.True(s.Attendi(() => s.Testo("giriB") == "1", 8000));
                // Each D1 release adds one penalty to lane 1. The second reaches the usc limit of
                // 2, which must be announced as a disqualification, while lane 2's count stays
                // untouched.
                Tasto(s, Keys.D1);
                Assert.Equal("1", s.Testo("usciteA"));
                Tasto(s, Keys.D1);
                Assert.Equal("2", s.Testo("usciteA"));
                Assert.True(s.Attendi(() => voce.ToString().Contains("Pilota 1 is squalified!"), 2000));
                Assert.NotEqual("1", s.Testo("usciteB"));
            }
        }

        [Fact]
        public void PauseFromTheMenuAndTheSpaceKeyStopsTheTrack()
        {
            using (var s = new Sessione(null, Sessione.Luci(300)))
            {
                // Waits for [mn] in the log and for the lights window to close, so the pause is
                // only tried once the race is running.
                Assert.True(s.Attendi(() => s.Sim.Log.Contains("[mn]") && !Sessione.Aperta<Semaforo>(), 4000));
                // Counts the [p] commands already sent. The menu item and the Space key must each
                // add one, two in all.
                int prima = s.Sim.Volte("[p]");
                s.Menu("pAUSAToolStripMenuItem2");
                Tasto(s, Keys.Space);
                Assert.True(s.Attendi(() => s.Sim.Volte("[p]") == prima + 2, 2000));
            }
        }

        [Fact]
        public void TheMenuSwitchesTheSessionType()
        {
            using (var s = new Sessione(null, new string[0]))
            {
                // A session opened with no options starts as practice. Choosing the race item
                // replaces the screen with a new Principale whose TIPO item reads race.
                Assert.StartsWith(Globals._mpRATICA, s.Voce("TIPO").Text);
                s.Menu("gARAToolStripMenuItem");
                Principale gara = Application.OpenForms.OfType<Principale>().Single();
                Assert.NotSame(s.Schermo, gara);
                Assert.StartsWith(Globals._mgARA, Sessione.Voce(gara, "TIPO").Text);
            }
        }

        [Fact]
        public void ThePhoneAppStopsTheTrackAndHearsTheEnd()
        {
            // Deleted first so the menu items start from their defaults, and again at the end so
            // the choices made here do not reach later tests.
            File.Delete("confTab.cfg"); // the app menu items below are saved there
            // OFF is written both to the working folder's MsgApp and to the one under the program
            // folder, so the test passes whichever of the two the screen watches.
            string[] cartelle = { "MsgApp", Path.Combine(Application.StartupPath, "MsgApp") };
            using (var s = new Sessione(null, Sessione.Luci(300)))
            {
                s.Menu("AppVocale");
                s.Menu("AccettaOff");
                Assert.True(s.Attendi(() => s.Sim.Log.Contains("[mn]") && !Sessione.Aperta<Semaforo>(), 4000));
                int prima = s.Sim.Volte("[p]");
                foreach (string cartella in cartelle) File.WriteAllText(Path.Combine(cartella, "OFF"), "1");
                Assert.True(s.Attendi(() => s.Sim.Volte("[p]") == prima + 1, 2000));
                // Exactly one more [p] must follow. The working folder's OFF file must also be
                // gone, because the screen consumes the request.
                Assert.False(File.Exists("MsgApp/OFF"));

                s.Menu("terminaSessioneToolStripMenuItem");
                Assert.True(Sessione.Aperta<Risultati>());
                // Ending the session must write 99??? to lane 1's message file in the program
                // folder.
                Assert.Equal("99???", File.ReadAllText(Path.Combine(cartelle[1], "PILOTA 1.txt")).Trim());
            }
            foreach (string cartella in cartelle) File.Delete(Path.Combine(cartella, "OFF"));
            File.Delete("confTab.cfg");
        }

        [Fact]
        public void ThePhoneAppStartsTheLightsAndGetsEachLap()
        {
            File.Delete("confTab.cfg"); // the app menu items below are saved there
            // Light 1 comes at 300, but the other lights only start at 5000. This leaves time to
            // write ON while the lights window is still open and to see the screen answer with a
            // [v] command before green at 5750.
            var scenario = new[] { "300 light 1", "5000 light 2", "5150 light 3", "5300 light 4", "5450 light 5", "5600 light 6", "5750 light 0", "7000 pass 1", "9000 pass 1" };
            using (var s = new Sessione(null, scenario))
            {
                s.Menu("AppVocale");
                s.Menu("AccettaOff");
                Assert.True(s.Attendi(Sessione.Aperta<Semaforo>, 3000));
                File.WriteAllText("MsgApp/ON", "1");
                Assert.True(s.Attendi(() => s.Sim.Log.Contains(" [v]"), 2000));
                Assert.False(File.Exists("MsgApp/ON"));

                // message number 01, marks for the lane's and the session's best lap, the lap time
                string messaggio = Path.Combine(Application.StartupPath, "MsgApp", "PILOTA 1.txt");
                // Deleted so the wait only succeeds on the file written for the lap from 7000 to
                // 9000, a lap of 2 s.
                File.Delete(messaggio);
                Assert.True(s.Attendi(() => File.Exists(messaggio), 12000));
                Assert.Equal("01**-2 00", File.ReadAllText(messaggio).Trim());
            }
            File.Delete("confTab.cfg");
        }

        [Fact]
        public void ThePhoneAppGetsTheLastMinuteOfATimedRace()
        {
            File.Delete("confTab.cfg"); // the app menu item below is saved there
            // 78 s from green at 1200; the lap ending at 18800 (best lap 7 s) leaves 60.4 s
            var scenario = Sessione.Luci(300).Concat(new[] { "4000 pass 1", "11000 pass 1", "18800 pass 1" });
            // 1.3 minutes is 78 s, so the race ends at 79200. After the lap ending at 18800 there
            // are 79200 - 18800 = 60400 ms left, which the message gives as 1 minut to go.
            using (var s = new Sessione(f => { f.gara.Checked = true; f.minuti.Value = 1.3m; }, scenario))
            {
                s.Menu("AppVocale");
                Assert.True(s.Attendi(() => s.Testo("giriA") == "2", 22000));
                Assert.Contains(", 1 minut to go", File.ReadAllText(Path.Combine(Application.StartupPath, "MsgApp", "PILOTA 1.txt")));
            }
            File.Delete("confTab.cfg");
        }

        [Fact]
        public void RealPowerFollowsTheFuelBands()
        {
            // With base 100 and fuelperf 5, lane 1's full tank gives 100 - 4 × 5 = 80. Lane 2's
            // mid-level tank gives 100 - 2 × 5 = 90. These appear in the command log as [1]80 and
            // [2]90.
            using (var s = new Sessione(f => { f.fuel.Checked = true; f.real.Checked = true; f.fuelperf.Value = 5; f.basepowerT.Value = 100; f.carbIn.Text = "10,5,10,10,10,10"; }, Sessione.Luci(300)))
            {
                // a full tank (above 800) gets base - 4 x fuelperf, 400 to 600 base - 2 x fuelperf
                Assert.True(s.Attendi(() => s.Sim.Log.Contains(" [1]80") && s.Sim.Log.Contains(" [2]90"), 4000));
            }
        }

        [Fact]
        public void ALapUnderTheMinimumTimeIsNotCountedAndTheSessionIsSaved()
        {
            // Deleted so the bestl line read at the end must come from this session.
            File.Delete("Sessione.tem");
            // practice: the first pass arms the lane; 3000 is 1 s after it, under the minimum
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "3000 pass 1", "4000 pass 1" });
            // With temmin at 1500, the crossing at 3000, only 1000 ms after 2000, is not counted.
            // The lap is then timed from 2000 to 4000, so one lap of 2.000 is shown and saved as
            // bestl:2000.
            using (var s = new Sessione(f => { f.temmin.Value = 1500; f.saveLap.Checked = true; }, scenario))
            {
                Assert.True(s.Attendi(() => s.Testo("giriA") == "1", 5000));
                Assert.Equal("2.000", s.Testo("TgiroA"));
                s.Menu("terminaSessioneToolStripMenuItem");
                Assert.True(Sessione.Aperta<Risultati>());
                Assert.Contains("bestl:2000", File.ReadAllLines("Sessione.tem"));
            }
        }

        [Fact]
        public void LanePowerIsSetByHandFromTheCarAndTheName()
        {
            // With ultra on and base 100, the two double clicks on lane 1's car picture must send
            // 90 and then 80. A double click on the name must send another 90, so two log lines
            // end in [1]90.
            using (var s = new Sessione(f => { f.ultra.Checked = true; f.basepowerT.Value = 100; }, new string[0]))
            {
                // OnDoubleClick is protected, so it is reached through reflection on the controls
                // found by name.
                MethodInfo doppio = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
                doppio.Invoke(Sessione.Trova<Control>(s.Schermo, "carPictureA"), new object[] { EventArgs.Empty });
                doppio.Invoke(Sessione.Trova<Control>(s.Schermo, "carPictureA"), new object[] { EventArgs.Empty });
                Assert.True(s.Attendi(() => s.Sim.Log.Contains(" [1]90") && s.Sim.Log.Contains(" [1]80"), 2000));
                doppio.Invoke(Sessione.Trova<Control>(s.Schermo, "nome1"), new object[] { EventArgs.Empty });
                Assert.True(s.Attendi(() => s.Sim.Log.Split('\n').Count(l => l.EndsWith(" [1]90")) == 2, 2000));
            }
        }

        [Fact]
        public void ASectorSensorSplitsTheLapAndTheSpeedIsShown()
        {
            // sensor 7 is lane 1's sector sensor
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "3000 pass 7", "4200 pass 1", "5200 pass 7" });
            // confSett's seventh entry is 1. The lap from 2000 to 4200 is 2.200 s, with its sector
            // pass at 3000. With speedtrap 1 and cmpista 1000 a speed must appear in veloA, and
            // the pass at 5200 moves settA on to 2.
            using (var s = new Sessione(f => { f.settori.Value = 2; f.confSett.Text = "1,2,3,4,5,6,1,0"; f.speedtrap.Value = 1; f.cmpista.Value = 1000; }, scenario))
            {
                Assert.True(s.Attendi(() => s.Testo("giriA") == "1", 5000));
                Assert.Equal("2.200", s.Testo("TgiroA"));
                Assert.Equal("1", s.Testo("settA"));
                Assert.NotEqual("-", s.Testo("veloA"));
                Assert.True(s.Attendi(() => s.Testo("settA") == "2", 2000));
                Assert.NotEqual("0.000", s.Testo("Tsett1A"));
            }
        }

        [Fact]
        public void EachSectorSplitIsTheTimeSinceTheLine()
        {
            // sensors 3 and 5 split lane 1's laps: a best lap of 4 s split at 1.000 and 3.100 s,
            // then splits at 1.100 and 3.300 s
            File.Delete("Sessione.tem");
            // With confSett alternating 1 and 2, sensors 3 and 5 fall to lane 1. Splits measured
            // from the line give 1.100 - 1.000 = +0.100 and then 3.300 - 3.100 = +0.200. Had the
            // second split been timed from sensor 3, it would be 2.200 - 2.100 = +0.100, and the
            // label would not change.
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "3000 pass 3", "5100 pass 5", "6000 pass 1", "7100 pass 3", "9300 pass 5" });
            using (var s = new Sessione(f => { f.settori.Value = 3; f.confSett.Text = "1,2,1,2,1,2,1,2"; f.saveLap.Checked = true; }, scenario))
            {
                Assert.True(s.Attendi(() => s.Testo("Tsett1A") == "+0.100", 8000));
                Assert.True(s.Attendi(() => s.Testo("Tsett1A") != "+0.100", 3000));
                Assert.Equal("+0.200", s.Testo("Tsett1A"));
                s.Menu("terminaSessioneToolStripMenuItem");
                Assert.Contains("sett2:3100", File.ReadAllLines("Sessione.tem"));
            }
        }

        [Fact]
        public void TheVoiceAnnouncesTheNewLeaderTheLastLapAndTheWinner()
        {
            // Pilota 2 completes the first lap first, Pilota 1 passes it on the second
            var scenario = Sessione.Luci(300).Concat(new[] { "2300 pass 2", "2400 pass 1", "3500 pass 2", "3600 pass 1", "4800 pass 1", "5600 pass 2", "6000 pass 1", "7000 pass 2" });
            // With 3 laps, Pilota 1's crossings at 3600, 4800 and 6000 complete the race before
            // Pilota 2's at 7000. Pilota 1 is therefore announced on the last lap and as the
            // winner.
            using (var voce = new Voce())
            using (var s = new Sessione(f => { f.gara.Checked = true; f.giri.Value = 3; f.vox.Checked = true; }, scenario))
            {
                Assert.True(s.Attendi(Sessione.Aperta<Risultati>, 10000));
                Assert.Contains("Pilota 2 is the new leader!", voce.ToString());
                Assert.Contains("Pilota 1 is the new leader!", voce.ToString());
                Assert.Contains("Last lap for Pilota 1", voce.ToString());
                Assert.Contains("Pilota 1 win the race!", voce.ToString());
            }
        }

        [Fact]
        public void CarriedLapsAreReadFromRiporti()
        {
            // Gives the driver named Pilota 1 five carried laps when the session starts. The file
            // is deleted afterwards so later sessions start from zero.
            File.WriteAllText("riporti.txt", "Pilota 1;5\n");
            var scenario = Sessione.Luci(300).Concat(new[] { "2500 pass 1", "4000 pass 1" });
            using (var s = new Sessione(f => { f.gara.Checked = true; f.giri.Value = 20; }, scenario))
            {
                // the 5 carried laps and one lap run
                Assert.True(s.Attendi(() => s.Testo("giriA") == "6", 5000));
            }
            File.Delete("riporti.txt");
        }

        [Fact]
        public void ResetOpensAFreshScreenWithTheSameSession()
        {
            // After one lap the reset must open a single new Principale with giriA at 0 but still
            // marked as a race, so the session type survives the reset.
            var scenario = Sessione.Luci(300).Concat(new[] { "2500 pass 1", "4000 pass 1" });
            using (var s = new Sessione(f => { f.gara.Checked = true; f.giri.Value = 20; }, scenario))
            {
                Assert.True(s.Attendi(() => s.Testo("giriA") == "1", 5000));
                s.Menu("resettaToolStripMenuItem");
                Principale nuovo = Application.OpenForms.OfType<Principale>().Single();
                Assert.NotSame(s.Schermo, nuovo);
                Assert.Equal("0", Sessione.Trova<Control>(nuovo, "giriA").Text);
                Assert.StartsWith(Globals._mgARA, Sessione.Voce(nuovo, "TIPO").Text);
            }
        }

        [Fact]
        public void DamageCutsTheLanePowerAfterManyLapsWithoutPits()
        {
            // six lanes lapping every 2 s; after 16 laps since the pits the 40 s check damages one
            var scenario = Sessione.Luci(300).Concat(Enumerable.Range(0, 18).SelectMany(k => Enumerable.Range(1, 6).Select(n => (2000 + 2000 * k + 100 * n) + " pass " + n)));
            string[] guasti = { "Cambio", "Differenziale", "Gomma forata", "Sospensioni" };
            // nomi is zero-based, so indexes 2 to 5 name lanes 3 to 6 Pilota 3 to Pilota 6.
            using (var s = new Sessione(f => { f.damage.Checked = true; f.basepowerT.Value = 100; f.fuelperf.Value = 5; foreach (int n in Enumerable.Range(2, 4)) f.nomi[n].Text = "Pilota " + (n + 1); }, scenario))
            {
                // A damaged lane is found by its name label showing one of the failure names. That
                // lane's power must then be sent as 45.
                Func<int> guasto = () => Enumerable.Range(1, 6).FirstOrDefault(n => guasti.Contains(s.Testo("nome" + n)));
                Assert.True(s.Attendi(() => guasto() > 0, 60000));
                Assert.True(s.Attendi(() => s.Sim.Log.Contains(" [" + guasto() + "]45"), 2000));
            }
        }

        [Fact]
        public void InF1ModeTheLeadersFinishEndsTheRaceForAll()
        {
            // Pilota 1's laps end at 3400, 4600 and 5800, completing 3 laps. Pilota 2 has only
            // finished one lap, at 5000, so its 7500 crossing ends its race after 2 laps with a
            // [2s] command.
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "2500 pass 2", "3400 pass 1", "4600 pass 1", "5000 pass 2", "5800 pass 1", "7500 pass 2" });
            using (var voce = new Voce())
            using (var s = new Sessione(f => { f.gara.Checked = true; f.giri.Value = 3; f.f1m.Checked = true; f.vox.Checked = true; }, scenario))
            {
                // Pilota 2 is stopped at its next crossing, one lap short
                Assert.True(s.Attendi(Sessione.Aperta<Risultati>, 10000));
                Assert.Contains(" [2s]", s.Sim.Log);
                Assert.Contains("Last lap of the race", voce.ToString());
            }
        }

        [Fact]
        public void WithTheFinishLapATimedRaceEndsOnEachLanesNextCrossing()
        {
            // 6 s from green at 1200; lane 1 crosses again at 8000, lane 2 has no lap
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "4000 pass 1", "6000 pass 1", "8000 pass 1" });
            // 0.1 minute is 6 s, so time runs out at 7200. The crossing at 8000 is lane 1's first
            // one after that.
            using (var s = new Sessione(f => { f.gara.Checked = true; f.minuti.Value = 0.1m; f.terminalap.Checked = true; }, scenario))
            {
                // the track runs on after the time until lane 1 is stopped on its line
                Assert.True(s.Attendi(Sessione.Aperta<Risultati>, 12000));
                // Both commands must be in the log, and lane 1's own stop [1s] must come before
                // the general [s].
                Assert.InRange(s.Sim.Log.IndexOf(" [1s]"), 0, s.Sim.Log.IndexOf(" [s]"));
            }
        }

        [Fact]
        public void EveryPauseInTheFinishLapPhaseIsTakenOffTheFinishTime()
        {
            // the time runs out near 7200; two 1 s pauses (lights 1, then green); lane 1 ends at 12000
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "4000 pass 1", "6000 pass 1", "8000 light 1", "9000 light 0", "10000 light 1", "11000 light 0", "12000 pass 1" });
            using (var s = new Sessione(f => { f.gara.Checked = true; f.minuti.Value = 0.1m; f.terminalap.Checked = true; }, scenario))
            {
                // the 6 s race plus 4.8 s after the time ran out, less 2 s of pauses
                var totale = RisultatiTests.Griglia(RisultatiSessioneTests.Fine(s)).Rows[0].Cells[13].Value.ToString();
                Assert.InRange(TimeSpan.ParseExact(totale, @"h\:mm\:ss\,fff", null).TotalSeconds, 8.6, 9.0);
            }
        }

        [Fact]
        public void TheAutomaticPauseStopsTheTrackEveryPasecSeconds()
        {
            // With pasec at 4, the count of [p] must not go above 1 in the 2.5 s after [mn], but
            // must within the following 3 s.
            using (var s = new Sessione(f => { f.gara.Checked = true; f.minuti.Value = 1; f.pasec.Value = 4; }, Sessione.Luci(300)))
            {
                Assert.True(s.Attendi(() => s.Sim.Log.Contains("[mn]"), 4000));
                Assert.False(s.Attendi(() => s.Sim.Volte("[p]") > 1, 2500));
                Assert.True(s.Attendi(() => s.Sim.Volte("[p]") > 1, 3000));
            }
        }

        [Fact]
        public void WithRestartTheAutomaticPauseStopsEachCarOnTheLineThenResets()
        {
            // the pause comes 4 s after green (5200); lane 1 is stopped at 6500, lane 2 never ran
            var scenario = Sessione.Luci(300).Concat(new[] { "2000 pass 1", "3500 pass 1", "5000 pass 1", "6500 pass 1" });
            // With respaut, no [p] may appear between [mn] and lane 1's stop at 6500. A second
            // Principale then opens as the reset. The log window is cut from [mn] up to [1s].
            using (var s = new Sessione(f => { f.gara.Checked = true; f.minuti.Value = 1; f.pasec.Value = 4; f.respaut.Checked = true; }, scenario))
            {
                Assert.True(s.Attendi(() => Application.OpenForms.OfType<Principale>().Any(p => p != s.Schermo), 10000));
                string log = s.Sim.Log;
                Assert.DoesNotContain("[p]", log.Substring(log.IndexOf("[mn]"), log.IndexOf(" [1s]") - log.IndexOf("[mn]")));
            }
        }

        [Fact]
        public void AFalseStartBeforeGreenPenalisesItsLane()
        {
            // The false event for lane 2 at 700 comes before green at 1200. With falsap and usc at
            // 3, it must be announced and add one penalty to lane 2 only.
            var scenario = new[] { "300 light 1", "450 light 2", "600 light 3", "700 false 2", "750 light 4", "900 light 5", "1050 light 6", "1200 light 0" };
            using (var voce = new Voce())
            using (var s = new Sessione(f => { f.gara.Checked = true; f.usc.Value = 3; f.falsap.Checked = true; f.vox.Checked = true; }, scenario))
            {
                Assert.True(s.Attendi(() => voce.ToString().Contains("Pilota 2, False Start!"), 4000));
                Assert.True(s.Attendi(() => s.Testo("usciteB") == "1", 2000));
                Assert.NotEqual("1", s.Testo("usciteA"));
            }
        }
    }
}
