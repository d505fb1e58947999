/*
 * Drives a six-lane race from a Windows Forms timer. Each tick of timer1_Tick counts down held
 * lanes and uscite counters, updates the remaining-time clock and scheduled pauses, and reads the
 * control unit through ControlUnit.leggistringa on serial_cu. It then updates fuel, power levels,
 * blinking labels and random damage for every lane of Pilo. A state-1 event becomes a box stop, a
 * speed-trap reading, a sector or a lap, which updates gaps, best laps, the Telemetria lists and
 * the voice or MsgApp text. Timing compares DateTime.Now with tempogara or with the tick counter
 * _step, and goto e1 ends event handling early while the closing checks still run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Speech.Synthesis;
using System.Windows.Forms;
using ClosedXML.Excel;
using System.IO.Ports;
namespace FenvaNex
{
    public partial class Principale4 : Form
    {
        /// <summary>
        /// Everything after the first check sits inside if (timer1_stat), so clearing timer1_stat
        /// turns the next tick into a plain stop of timer1; that happens at race end, on an
        /// automatic restart and on a reset after a false start. Within a tick the order matters.
        /// The countdown, uscite and clock blocks run before the serial read, and the per-lane loop
        /// and random damage run before _step is incremented. The single control-unit event is
        /// handled last, so anything it sets is seen by the per-lane loops only on the next tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!timer1_stat)
            {
                timer1.Stop();
                // Disabling as well as stopping leaves the timer off until other code starts it
                // again.
                timer1.Enabled = false;

            }
            if (timer1_stat)
            {
                // These are per-tick message buffers. appo collects text for the speech
                // synthesizer and is spoken once near the end of the tick, so a later assignment
                // in the same tick replaces an earlier one. archivio holds the lap text written to
                // the driver's MsgApp file. APPODIS collects one-character markers that are padded
                // to exactly three characters before being written.
                string appo = "";
                string archivio = "";
                string APPODIS = "";
                if (chiudosema)
                {
                    // The semaforo form is closed only after more than 250 ms have passed since
                    // temposema. Setting semaforo to null here is what enables the many blocks
                    // below that require semaforo == null, such as countdowns, fuel use, damage
                    // and box exits.
                    if ((DateTime.Now - temposema).TotalMilliseconds > 250 && semaforo != null) { chiudosema = false; semaforo.Close(); semaforo = null; semapicbox.Visible = false; }
                }
                // This is the hold countdown used with terminagiro. It runs only in race mode
                // (_garozzo and not _qual), after _start and with semaforo closed. It skips any
                // lane whose hold has already been released (tdafisconta) and any lane that has
                // finished.
                if (terminagiro && _start && _garozzo && !_qual && semaforo == null)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // The loop is fixed at six lanes, matching the six entries of Pilo and of
                        // every per-lane control array used here.
                        if (!Pilo[i].tdafisconta && !Pilo[i].finegara)
                        {
                            // While a lane has a positive TdaFine or uscite still to serve, its s
                            // command is re-sent on every tick. The lane number in the command is
                            // the index plus one: for index 2 the string is "[3s]".
                            if (Pilo[i].TdaFine > 0 || ((_uscite > 0 && _scontaPenPart &&  Pilo[i].uscite > 0))) { ControlUnit.programma(serial_cu, "[" + (i + 1) + "s]"); }
                            // When uscite are served during the hold, the countdown adds
                            // _tempostgo seconds for each uscite on top of the hold. It is
                            // measured from tempogara and extended by _tempopausa.
                            if (_uscite > 0 && _scontaPenPart && Pilo[i].uscite > 0)
                            {
                                if (uscinit[i] < Pilo[i].uscite)
                                {
                                    // uscinit only ever grows to the highest uscite seen for the
                                    // lane. Decrements made elsewhere therefore do not shorten a
                                    // countdown that is already running.
                                    uscinit[i] = Pilo[i].uscite;
                                }
                                // Remaining seconds = (_tempostgo*1000*uscinit + TdaFine +
                                // _tempopausa - ms since tempogara) / 1000. With _tempostgo 3,
                                // uscinit 2, TdaFine 1500, no pause and 4000 ms elapsed this shows
                                // 3.500. It goes negative once the time is up.
                                ttotArr[i].Text = ((_tempostgo * 1000 * uscinit[i] + Pilo[i].TdaFine + _tempopausa - (DateTime.Now - tempogara).TotalMilliseconds) / 1000.0).ToString("0.000");
                                try
                                {
                                    // The large digit is the remaining seconds plus 0.9,
                                    // truncated, so 3.2 s shows 4 and 3.05 s shows 3. The
                                    // comparison against dimcharLastInt means the animation
                                    // restarts only when this whole number changes.
                                    if (dimcharLastInt[i] != (int)((_tempostgo * 1000 * uscinit[i] + Pilo[i].TdaFine + _tempopausa - (DateTime.Now - tempogara).TotalMilliseconds) / 1000.0 + 0.9))
                                    {
                                        // Resetting dimchar restarts the growth of the new digit,
                                        // and Refresh wipes the previous digit from the picture
                                        // box before it is drawn again.
                                        dimcharLastInt[i] = (int)((_tempostgo * 1000 * uscinit[i] + Pilo[i].TdaFine + _tempopausa - (DateTime.Now - tempogara).TotalMilliseconds) / 1000.0 + 0.9); dimchar[i] = 0; picArr[i].Refresh();
                                    }
                                    // dimchar grows by 10 each tick, and the font size is the
                                    // smaller of dimchar and a cap that shrinks with the digit
                                    // count: 70 for one digit, 55 for two, 40 for three or more.
                                    // Each new number therefore grows in over a few ticks at 10,
                                    // 20, 30 points, until it reaches the cap.
                                    dimchar[i] += 10; int Math_Min = (dimcharLastInt[i] > 99) ? 40 : (dimcharLastInt[i] > 9) ? 55 : 70;
                                    // A picture box whose ImageLocation is longer than one
                                    // character is refreshed and redrawn every tick, because the
                                    // refresh repaints its image over the digit. A box without one
                                    // is drawn only while dimchar is below 80, which is eight
                                    // ticks after a number change, and the last drawing is then
                                    // left on screen.
                                    if (picArr[i].ImageLocation.Length > 1)
                                    {
                                        // The box is cleared to the ForeColor of the lane's name
                                        // label, and the digit is drawn in black slightly up and
                                        // left of the origin. The Graphics and Font are disposed
                                        // at the end of the enclosing block by the using
                                        // declarations.
                                        picArr[i].Refresh(); using Graphics conta = picArr[i].CreateGraphics(); using Font carattere = new Font("Verdana", Math.Min(Math_Min, dimchar[i]), FontStyle.Bold); conta.Clear(nomiarr[i].ForeColor);
                                        conta.DrawString(dimcharLastInt[i].ToString(), carattere, Brushes.Black, new PointF(-5, -8));

                                    }
                                    else if (dimchar[i] < 80) { using Graphics conta = picArr[i].CreateGraphics(); using Font carattere = new Font("Verdana", Math.Min(Math_Min, dimchar[i]), FontStyle.Bold); conta.Clear(nomiarr[i].ForeColor); conta.DrawString(dimcharLastInt[i].ToString(), carattere, Brushes.Black, new PointF(-5, -8)); }
                                }catch
                                {

                                }
                            }
                            else
                            {
                                // Without uscite to serve, the countdown is only the hold:
                                // (TdaFine + _tempopausa - ms since tempogara) / 1000. The digit
                                // animation below works exactly as in the branch above.
                                ttotArr[i].Text = ((Pilo[i].TdaFine + _tempopausa - (DateTime.Now - tempogara).TotalMilliseconds) / 1000.0).ToString("0.000");
                                try
                                {
                                    if (dimcharLastInt[i] != (int)((Pilo[i].TdaFine + _tempopausa - (DateTime.Now - tempogara).TotalMilliseconds) / 1000.0 + 0.9))
                                    {
                                        dimcharLastInt[i] = (int)((Pilo[i].TdaFine + _tempopausa - (DateTime.Now - tempogara).TotalMilliseconds) / 1000.0 + 0.9); dimchar[i] = 0; picArr[i].Refresh();
                                    }
                                    dimchar[i] += 10; int Math_Min = (dimcharLastInt[i] > 99) ? 40 : (dimcharLastInt[i] > 9) ? 55 : 70;
                                    if (picArr[i].ImageLocation.Length > 1)
                                    {
                                        picArr[i].Refresh(); using Graphics conta = picArr[i].CreateGraphics(); using Font carattere = new Font("Verdana", Math.Min(Math_Min, dimchar[i]), FontStyle.Bold); conta.Clear(nomiarr[i].ForeColor);
                                        conta.DrawString(dimcharLastInt[i].ToString(), carattere, Brushes.Black, new PointF(-5, -8));

                                    }
                                    else if (dimchar[i] < 80) { using Graphics conta = picArr[i].CreateGraphics(); using Font carattere = new Font("Verdana", Math.Min(Math_Min, dimchar[i]), FontStyle.Bold); conta.Clear(nomiarr[i].ForeColor); conta.DrawString(dimcharLastInt[i].ToString(), carattere, Brushes.Black, new PointF(-5, -8)); }
                                }catch
                                {

                                }
                            }
                            // The hold ends once the time since tempogara reaches TdaFine +
                            // _tempopausa. The uscite part of the countdown above is not part of
                            // this test; it is covered by the next condition instead.
                            if (Pilo[i].TdaFine + _tempopausa <= (DateTime.Now - tempogara).TotalMilliseconds)
                            {
                                // Release is allowed when start-time serving is off, when _uscite
                                // is 0, or when the lane has no uscite left. Otherwise the lane
                                // stays held and is checked again each tick until the serving
                                // block below brings its uscite to zero.
                                if (!_scontaPenPart || (_scontaPenPart && _uscite > 0 && Pilo[i].uscite == 0) || (_scontaPenPart && _uscite == 0))
                                {
                                    // Releasing sends the lane's c command, for example "[1c]" for
                                    // index 0. It sets tdafisconta, so this loop skips the lane
                                    // from now on.
                                    ControlUnit.programma(serial_cu, "[" + (i + 1) + "c]");
                                    Pilo[i].tdafisconta = true;
                                    // tminvar is raised to at least _mintgiro, so a crossing right
                                    // after release cannot complete a lap.
                                    Pilo[i].tminvar = Math.Max(_mintgiro, Pilo[i].tminvar);
                                    nomiarr[i].BackColor = Color.Transparent;
                                    ttotArr[i].BackColor = Color.Transparent;
                                    // The countdown text and the digit animation are reset
                                    // together, so a later countdown starts from an empty box.
                                    ttotArr[i].Text = "0.000"; picArr[i].Refresh(); dimchar[i] = 0;
                                }
                            }
                        }
                    }
                }
                // This block serves uscite counted at the start. It runs only with _uscite > 0,
                // _scontaPenPart on, semaforo closed and the session started. Each lane is handled
                // until its scontapar flag is set.
                if (_uscite > 0 && _scontaPenPart && semaforo == null && _start)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (Pilo[i].uscite > 0)
                        {
                            if (!Pilo[i].scontapar)
                            {
                                // Lanes named "-" get no display here, but the decrement test
                                // further down still runs for them, because it sits outside this
                                // name check.
                                if (Pilo[i].Nome != "-")
                                {
                                    driverGroupBoxes[i].Visible = true;
                                    // The countdown is drawn here unless a terminagiro hold of at
                                    // least 1 ms is using the same labels. In that case the hold
                                    // block above draws the combined value instead.
                                    if (!terminagiro || (terminagiro && Pilo[i].TdaFine < 1))
                                    {
                                        if (uscinit[i] < Pilo[i].uscite)
                                        {
                                            uscinit[i] = Pilo[i].uscite;
                                        }
                                        // Remaining = max(0, _tempostgo*1000*uscinit + _tempopausa
                                        // - ms since tempogaragiri) / 1000, shown with two
                                        // decimals. With _tempostgo 5 and uscinit 1, after 3200 ms
                                        // it shows 1.80. It stays at 0.00 instead of going
                                        // negative.
                                        ttotArr[i].Text = (Math.Max(0, (_tempostgo * 1000.0 * uscinit[i] + _tempopausa - (DateTime.Now - tempogaragiri).TotalMilliseconds) / 1000.0).ToString("0.00"));
                                        try
                                        {
                                            // This is the same whole-number digit animation as in
                                            // the hold block, here based on tempogaragiri instead
                                            // of tempogara.
                                            if (dimcharLastInt[i] != (int)((_tempostgo * 1000 * uscinit[i] + _tempopausa - (DateTime.Now - tempogaragiri).TotalMilliseconds) / 1000.0 + 0.9))
                                            {
                                                dimcharLastInt[i] = (int)((_tempostgo * 1000 * uscinit[i] + _tempopausa - (DateTime.Now - tempogaragiri).TotalMilliseconds) / 1000.0 + 0.9); dimchar[i] = 0; picArr[i].Refresh();
                                            }
                                            dimchar[i] += 10; int Math_Min = (dimcharLastInt[i] > 99) ? 40 : (dimcharLastInt[i] > 9) ? 55 : 70;
                                            if (picArr[i].ImageLocation.Length > 1)
                                            {
                                                picArr[i].Refresh(); using Graphics conta = picArr[i].CreateGraphics(); using Font carattere = new Font("Verdana", Math.Min(Math_Min, dimchar[i]), FontStyle.Bold); conta.Clear(nomiarr[i].ForeColor);
                                                conta.DrawString(dimcharLastInt[i].ToString(), carattere, Brushes.Black, new PointF(-5, -8));

                                            }
                                            else if (dimchar[i] < 80) { using Graphics conta = picArr[i].CreateGraphics(); using Font carattere = new Font("Verdana", Math.Min(Math_Min, dimchar[i]), FontStyle.Bold); conta.Clear(nomiarr[i].ForeColor); conta.DrawString(dimcharLastInt[i].ToString(), carattere, Brushes.Black, new PointF(-5, -8)); }
                                        }catch
                                        {

                                        }
                                    }
                                }
                                if (Pilo[i].uscite > 1 && (DateTime.Now - Pilo[i].datadanno).TotalSeconds > _tempostgo || (Pilo[i].uscite == 1 && Convert.ToDouble(ttotArr[i].Text) < 0.01))
                                {
                                    // Each removal plays Sfx/Din.wav.
                                    SoundPlayer Din = new SoundPlayer("Sfx/Din.wav");
                                    Din.Play(); Din.Dispose();
                                    // The count drops by one per matching tick, and the next line
                                    // clamps it so it never stays below zero.
                                    Pilo[i].uscite--;
                                    // When the count reaches zero the lane's serving is complete.
                                    // scontapar stops this block from handling the lane again, the
                                    // c command is sent, and the icon, color and countdown are
                                    // reset.
                                    if (Pilo[i].uscite < 1)
                                    {
                                        Pilo[i].uscite = 0;
                                        picChiArr[i].Visible = false;
                                        Pilo[i].scontapar = true;
                                        ControlUnit.programma(serial_cu, "[" + (i + 1) + "c]");
                                        driverGroupBoxes[i].BackColor = Color.Transparent;
                                        ttotArr[i].Text = "0.000"; picArr[i].Refresh(); dimchar[i] = 0;
                                    }
                                    // This switch maps the lane index to its own uscite label,
                                    // usciteA for 0 up to usciteF for 5. The same mapping is
                                    // repeated wherever uscite changes.
                                    switch (i)
                                    {
                                        case 0:
                                            usciteA.Text = Pilo[0].uscite.ToString();
                                            break;
                                        case 1:
                                            usciteB.Text = Pilo[1].uscite.ToString();
                                            break;
                                        case 2:
                                            usciteC.Text = Pilo[2].uscite.ToString();
                                            break;
                                        case 3:
                                            usciteD.Text = Pilo[3].uscite.ToString();
                                            break;
                                        case 4:
                                            usciteE.Text = Pilo[4].uscite.ToString();
                                            break;
                                        case 5:
                                            usciteF.Text = Pilo[5].uscite.ToString();
                                            break;

                                    }
                                    // Restarting datadanno makes the next removal wait a full
                                    // _tempostgo seconds.
                                    Pilo[i].datadanno = DateTime.Now;
                                }
                            }
                        }
                        else if (Pilo[i].uscite == 0 && !Pilo[i].scontapar)
                        {
                            // A lane that has no uscite is marked as served at once. The
                            // pause-serving block below requires scontapar when _scontaPenPart is
                            // on, so this lets it treat the lane as done.
                            Pilo[i].scontapar = true;
                        }
                    }
                }

                // This is a second serving mode, enabled by _scontaPenPau. Lanes flagged scontaPau
                // lose one uscite every _tempostpau seconds, counted from datadanno. This starts
                // only after start-time serving is complete (scontapar), or at once when that mode
                // is off.
                if (_scontaPenPau && _uscite > 0 && semaforo == null && _start)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (Pilo[i].scontaPau)
                        {
                            if (Pilo[i].scontapar || !_scontaPenPart)
                            {
                                if (Pilo[i].uscite > 0)
                                {
                                    if ((DateTime.Now - Pilo[i].datadanno).TotalSeconds > _tempostpau)
                                    {
                                        SoundPlayer Din = new SoundPlayer("Sfx/Din.wav");
                                        Din.Play(); Din.Dispose();
                                        // Unlike the start-time block, nothing here waits for a
                                        // countdown label; the interval alone decides each
                                        // removal.
                                        Pilo[i].uscite--;
                                        switch (i)
                                        {
                                            case 0:
                                                usciteA.Text = Pilo[0].uscite.ToString();
                                                break;
                                            case 1:
                                                usciteB.Text = Pilo[1].uscite.ToString();
                                                break;
                                            case 2:
                                                usciteC.Text = Pilo[2].uscite.ToString();
                                                break;
                                            case 3:
                                                usciteD.Text = Pilo[3].uscite.ToString();
                                                break;
                                            case 4:
                                                usciteE.Text = Pilo[4].uscite.ToString();
                                                break;
                                            case 5:
                                                usciteF.Text = Pilo[5].uscite.ToString();
                                                break;
                                        }
                                        // On reaching zero the scontaPau flag is cleared. The
                                        // group color and the c command are restored only for a
                                        // lane that is still racing and whose finish picture is
                                        // hidden, while the icon is hidden in every case.
                                        if (Pilo[i].uscite < 1)
                                        {
                                            Pilo[i].scontaPau = false;
                                            if (!Pilo[i].finegara && !picFinArr[i].Visible)
                                            {
                                                driverGroupBoxes[i].BackColor = Color.Transparent;
                                                ControlUnit.programma(serial_cu, "[" + (i + 1) + "c]");
                                            }
                                            picChiArr[i].Visible = false;
                                        }
                                        // datadanno is restarted after each removal so that the
                                        // full interval applies between consecutive removals.
                                        Pilo[i].datadanno = DateTime.Now;
                                    }
                                }
                            }
                        }
                    }
                }

                // The clock and scheduled-pause logic runs only on every tenth tick (_step % 10 ==
                // 0). It needs a timed race (_timeRace > 0), race mode and semaforo closed.
                if (_timeRace > 0 && _step % 10 == 0 && _garozzo && semaforo == null)
                {
                    // The remaining time in whole seconds is split into h:mm:ss. With _timeRace
                    // 600 and 125.7 s elapsed: resto = 600 - 125 = 475, ore 0, decimali =
                    // 475/3600*60 = 7.9167, minuti 7, and secondi = 0.9167*60 + 0.5 = 55.5,
                    // truncated to 55. The result is 0:07:55.
                    float resto = _timeRace - (int)(DateTime.Now - tempogara).TotalSeconds;
                    int ore = (int)(resto / 3600);
                    float decimali = (resto / 3600 - ore) * 60f;
                    int minuti = (int)decimali;
                    int secondi = (int)((decimali - minuti) * 60f + 0.5);
                    if (_mostra)
                    {
                        // The menu check chooses whether the larger Orologio label or the timeLeft
                        // label gets the text.
                        if (mostraTempoRimanenteIngranditoToolStripMenuItem.Checked) { Orologio.Text = ore + ":" + minuti.ToString("00") + ":" + secondi.ToString("00"); }
                        else { timeLeft.Text = ore + ":" + minuti.ToString("00") + ":" + secondi.ToString("00"); }
                    }
                    // While an automatic restart is pending, the session is reset once bestlap +
                    // 2000 ms have passed since _pauripT. It resets earlier if each of driverA to
                    // driverD either has a best lap and a visible finish picture, or has not
                    // crossed at all (TempoT == 0). driverE and driverF are not part of this test.
                    if (_restartpaut)
                    {
                        if ((DateTime.Now - _pauripT).TotalMilliseconds > bestlap + 2000 || (((driverA.TempoP > 0 && picFinArr[0].Visible) || driverA.TempoT == 0) && ((driverB.TempoP > 0 && picFinArr[1].Visible) || driverB.TempoT == 0) && ((driverC.TempoP > 0 && picFinArr[2].Visible) || driverC.TempoT == 0) && ((driverD.TempoP > 0 && picFinArr[3].Visible) || driverD.TempoT == 0)))
                        {

                            // Clearing timer1_stat first makes the next tick stop the timer. After
                            // that, the d command is sent and resetta rebuilds the session for the
                            // current mode.
                            timer1_stat = false;
                            ControlUnit.programma(serial_cu, "[d]");
                            resetta(_garozzo, _qual);
                        }
                    }
                    // Scheduled pauses happen every _PautSec seconds of net race time. The two
                    // guards require at least 2 s since _pautsecdt and 3 s since the last pause or
                    // restart (_pauripT), so one matching second cannot trigger twice.
                    if (!_restartpaut && _PautSec > 0 && semaforo == null)
                    {
                        if ((DateTime.Now - _pautsecdt).TotalSeconds > 2)
                        {
                            if ((DateTime.Now - _pauripT).TotalSeconds > 3)
                            {
                                // timetot is the net elapsed race time in whole seconds: wall time
                                // since tempogara minus _tempopausa.
                                int timetot = (int)(((DateTime.Now - tempogara).TotalMilliseconds - _tempopausa) / 1000.0);
                                // With _PautSec 300 this matches at 300, 600, 900 and so on. The
                                // test timetot > _PautSec - 2 keeps 0 from matching at the very
                                // start.
                                if (timetot % _PautSec == 0 && timetot > _PautSec - 2)
                                {
                                    // With _respaut a restart is scheduled instead of a pause:
                                    // _restartpaut arms the check above, and each lane is stopped
                                    // at its next lap line. Otherwise the p command is sent, and
                                    // _pautAut lets the state-2 handling below send v after
                                    // _paurip seconds.
                                    if (_respaut)
                                    {
                                        _restartpaut = true;
                                        ExtraMenuItem.Text = "restart in a fews sec.";
                                        _pauripT = DateTime.Now;
                                        if (ultimoGiroToolStripMenuItem.Checked) { SoundPlayer LLap = new SoundPlayer("Sfx/LastLap.wav"); LLap.Play(); LLap.Dispose(); }
                                    }
                                    else { ControlUnit.programma(serial_cu, "[p]"); _pautAut = true; _pauripT = DateTime.Now; }
                                }
                            }
                        }
                    }

                    // This block takes a per-minute snapshot into ClassGen entries. dacambio is
                    // whole elapsed seconds minus _tempopausa/1000, an integer division, so 1999
                    // ms of pause counts as 1 s.
                    if (scrivoCG)
                    {
                        int dacambio = (int)(DateTime.Now - tempogara).TotalSeconds - _tempopausa / 1000;
                        int minuto = 0;
                        {
                            // After a matching visit sets aggiornocla, the next visit of this
                            // block clears it instead of matching, whatever the second. Entries
                            // are added only when verificaDoppioinCG returns true for the name and
                            // minute.
                            if (dacambio % 60 == 0 && dacambio > 59 && !aggiornocla)
                            {
                                aggiornocla = true;
                                for (int z1 = 0; z1 < 6; z1++)
                                {
                                    if (Pilo[z1].TempoP > 0 && Pilo[z1].Lap > 0)
                                    {
                                        // minuto adds the lane's offset from earlier rotations,
                                        // numPilRota[0] * _timeRacenp seconds, and minuto / 60 is
                                        // the whole minute stored in numPilRota[1]. For example,
                                        // 125 s with numPilRota[0] 1 and _timeRacenp 300 gives
                                        // (125 + 300) / 60 = minute 7.
                                        minuto = (int)(DateTime.Now - tempogara).TotalSeconds - _tempopausa / 1000;
                                        minuto += Pilo[z1].numPilRota[0] * _timeRacenp;
                                        if (verificaDoppioinCG(Pilo[z1].Nome, minuto / 60))
                                        {
                                            // Each entry stores the name, that minute, the laps
                                            // and TempoProgGiro, and is appended to ArrClassGen.
                                            ClassGen ll = new ClassGen();
                                            ll.nom = Pilo[z1].Nome;
                                            Pilo[z1].numPilRota[1] = minuto / 60;
                                            ll.minuto = Pilo[z1].numPilRota[1];
                                            ll.giri = Pilo[z1].Lap;
                                            ll.tprg = Pilo[z1].TempoProgGiro;
                                            ArrClassGen.Add(ll);
                                            // minutprim follows the minute of the lane in position
                                            // 1 or 2, and it is passed to _clpro together with the
                                            // list.
                                            if (Pilo[z1].Pos == 1 || Pilo[z1].Pos == 2)
                                            {
                                                minutprim = Pilo[z1].numPilRota[1];
                                            }
                                        }
                                    }
                                }
                                // minuto still holds the value from the last lane that qualified
                                // in the loop above. Positions are therefore checked only when at
                                // least one lane had a best lap and a counted lap.
                                for (int z1 = 0; z1 < 6; z1++)
                                {
                                    if (Pilo[z1].Lap > 0 && minuto > 0)
                                    {
                                        verificaPosCG(Pilo[z1], Pilo[z1].numPilRota[1]);
                                    }
                                }
                                // The list is pushed to _clpro only when that object exists.
                                if (_clpro != null)
                                {
                                    _clpro.aggiornaDati(minutprim, ArrClassGen);
                                }
                            }
                            else if (aggiornocla) { aggiornocla = false; }
                        }
                    }

                }
                // A new dati_cu is created each tick, so a failed read does not leave the previous
                // tick's data to be handled again.
                cuData = new dati_cu();
                try
                {
                    // After a failed read, the next tick disposes serial_cu and opens it again. It
                    // then restores the menu color (Aqua in qualifying, Yellow in a race, DarkGray
                    // otherwise) and clears the warning before reading.
                    if (resetbb)
                    {
                        serial_cu.Dispose();
                        if (!serial_cu.IsOpen) { serial_cu.Open(); }
                        menuStrip1.BackColor = _garozzo ? (_qual ? Color.Aqua : Color.Yellow) : Color.DarkGray;
                        ExtraMenuItem.Text = ""; ExtraMenuItem.BackColor = Color.Transparent;
                        resetbb = false;
                    }
                    // leggistringa receives the empty record and _confSett and returns the record
                    // that the rest of the tick works from.
                    cuData = ControlUnit.leggistringa(serial_cu, cuData, _confSett);
                }
                catch
                {
                    // Only the first failure in a row beeps and turns the menu DeepPink with the
                    // lost-connection text. resetbb stays true until a reopen succeeds, so later
                    // failures are silent.
                    if (!resetbb)
                    {
                        SoundPlayer BenArr = new SoundPlayer("Sfx/beepV.wav"); BenArr.Play(); BenArr.Dispose();
                        resetbb = true; menuStrip1.BackColor = Color.DeepPink;
                        ExtraMenuItem.Text = italianUi ? "PROBLEMI CONNESSIONE USB" : "LOST USB CONNECTION"; ExtraMenuItem.BackColor = Color.Yellow;
                    }

                }
                // dataBB holds the datic of the last handled event and is set when state 1 is
                // handled below. A read that returns the same datic is turned into an invalid
                // state-0 record, so one event is not handled twice.
                if (cuData.datic == dataBB) { cuData.state = 0; cuData.valido = false; }

                // State 2 calls Semaforo() on each tick. While semaforo is open after an automatic
                // pause, v is sent once more than _paurip seconds have passed since _pauripT, and
                // _pautAut is cleared so it is sent only once.
                if (cuData.state == 2 && timer1_stat)
                {
                    Semaforo();
                    if (_pautAut && _paurip > 0 && semaforo != null)
                    {
                        if ((DateTime.Now - _pauripT).TotalSeconds > _paurip)
                        {
                            _pautAut = false;
                            ControlUnit.programma(serial_cu, "[v]");
                        }
                    }
                }
                // This per-lane upkeep runs every tick, whether or not an event arrived.
                for (int i = 0; i < 6; i++)
                {
                    if (Pilo[i].uscite > 0)
                    {
                        // Any lane with uscite shows its icon; hiding it is left to the serving
                        // code.
                        if (!picChiArr[i].Visible) { picChiArr[i].Visible = true; }
                    }
                    // Fuel is used over time on ticks where _step is a multiple of _velFuel, for
                    // lanes out of the box and still racing.
                    if (_fuel && _step % _velFuel == 0 && semaforo == null && !Pilo[i].inbox && !Pilo[i].finegara)
                    {
                        // A lane with a best lap loses min(4, 7 - _xFuel) per such tick: 4 for
                        // _xFuel 1, 3 for _xFuel 4.
                        if (Pilo[i].TempoP > 0) { Pilo[i].tank -= Math.Min(4, 7 - _xFuel); }
                        // The first such tick after a new lap takes a further 8 - _xFuel, and
                        // lastLapTank records the lap so this happens once per lap. In a race
                        // after lap 2, the leader loses 2 more with about 12% chance and the
                        // second-placed lane with about 5%.
                        if (Pilo[i].lastLapTank != Pilo[i].Lap) { Pilo[i].tank -= (8 - _xFuel); Pilo[i].lastLapTank = Pilo[i].Lap; if (Pilo[i].Pos == 1 && rnd.NextDouble() > 0.88 && _garozzo && !_qual && Pilo[i].Lap > 2) { Pilo[i].tank -= 2; } if (Pilo[i].Pos == 2 && rnd.NextDouble() > 0.95 && _garozzo && !_qual && Pilo[i].Lap > 2) { Pilo[i].tank -= 2; } }
                    }

                    // This is the box exit. databox is refreshed by every box event, so the lane
                    // leaves once 2000 ms pass without a new one while semaforo is closed.
                    if (Pilo[i].inbox)
                    {
                        if ((DateTime.Now - Pilo[i].databox).TotalMilliseconds > 2000 && semaforo == null)
                        {
                            Pilo[i].inbox = false;
                            picBoxArr[i].Visible = false;
                            // A tank of 1 marks a lane that came in empty; the box code below sets
                            // it, and it is turned back to 0 on exit.
                            if (Pilo[i].tank == 1) { Pilo[i].tank = 0; }
                            // The group color shows how close uscite is to _uscite: DarkRed at or
                            // over the limit, the custom ARGB color one below it, and transparent
                            // otherwise. The speed-trap code uses the same rule.
                            if (Pilo[i].uscite >= _uscite && _uscite > 0)
                            {
                                driverGroupBoxes[i].BackColor = Color.DarkRed;
                            }
                            else if (Pilo[i].uscite + 1 == _uscite && _uscite > 0)
                            {
                                driverGroupBoxes[i].BackColor = Color.FromArgb(-12964351);
                            }
                            else
                            {
                                driverGroupBoxes[i].BackColor = Color.Transparent;
                            }
                        }
                    }

                    // In _real mode the power sent to the lane steps with the tank. Above 800 it
                    // subtracts 4 × _fuelperf, above 600 3×, above 400 2×, above 200 1×, and from
                    // 3 to 200 nothing. progPrest remembers the level last sent, so a command goes
                    // out only when the band changes. Lanes in damage (indanno) are skipped
                    // because damage sets its own power.
                    if (_real && !Pilo[i].indanno)
                    {
                        if (Pilo[i].tank > 800 && Pilo[i].tank <= 1000 && Pilo[i].progPrest != 1)
                        {
                            // With _uscitedanni each uscite costs 20 more. _basepower 100,
                            // _fuelperf 5, a tank of 900 and 2 uscite give 100 - 20 - 40 = 40,
                            // sent to lane index 0 as "[1]40".
                            if (_uscitedanni && Pilo[i].uscite > 0) { Pilo[i].progPrest = 1; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - (_fuelperf * 4) - (20 * Pilo[i].uscite)).ToString()); }
                            else { Pilo[i].progPrest = 1; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - _fuelperf * 4).ToString()); }
                        }
                        else if (Pilo[i].tank > 600 && Pilo[i].tank <= 800 && Pilo[i].progPrest != 2)
                        {
                            if (_uscitedanni && Pilo[i].uscite > 0) { Pilo[i].progPrest = 2; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - (_fuelperf * 3) - (20 * Pilo[i].uscite)).ToString()); }
                            else { Pilo[i].progPrest = 2; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - _fuelperf * 3).ToString()); }
                        }
                        else if (Pilo[i].tank > 400 && Pilo[i].tank <= 600 && Pilo[i].progPrest != 3)
                        {
                            if (_uscitedanni && Pilo[i].uscite > 0) { Pilo[i].progPrest = 3; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - (_fuelperf * 2) - (20 * Pilo[i].uscite)).ToString()); }
                            else { Pilo[i].progPrest = 3; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - _fuelperf * 2).ToString()); }
                        }
                        else if (Pilo[i].tank > 200 && Pilo[i].tank <= 400 && Pilo[i].progPrest != 4)
                        {
                            if (_uscitedanni && Pilo[i].uscite > 0) { Pilo[i].progPrest = 4; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - (_fuelperf) - (20 * Pilo[i].uscite)).ToString()); }
                            else { Pilo[i].progPrest = 4; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - _fuelperf).ToString()); }
                        }
                        else if (Pilo[i].tank <= 200 && Pilo[i].tank > 2 && Pilo[i].progPrest != 5)
                        {
                            // A tank of 2 or less matches none of these bands; level 6 for an
                            // empty tank is set after e1.
                            if (_uscitedanni && Pilo[i].uscite > 0) { Pilo[i].progPrest = 5; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - (20 * Pilo[i].uscite)).ToString()); }
                            else { Pilo[i].progPrest = 5; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + _basepower.ToString()); }
                        }
                    }
                    // Outside _real mode, with _uscitedanni on and _ctrlVel off, progPrest mirrors
                    // uscite and the power is _basepower - 20 × uscite, re-sent whenever uscite
                    // changes. With _basepower 100 and 2 uscite, lane index 0 gets "[1]60".
                    if (!_real && _uscitedanni && !_ctrlVel && (Pilo[i].progPrest != Pilo[i].uscite) && !Pilo[i].indanno) { Pilo[i].progPrest = Pilo[i].uscite; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - (20 * Pilo[i].uscite)).ToString()); }
                    // The tank label color doubles as the warning state: Green from 600 up, Orange
                    // below 600, then Red and DarkRed once the tank is at or below _avvisoBenza.
                    // Each step is taken only from the previous color, so each voice warning is
                    // queued once. In the box, or above _avvisoBenza, the color goes back to
                    // Orange or Green and the warnings can repeat later.
                    if (Pilo[i].tank <= _avvisoBenza && _fuel && !Pilo[i].inbox)
                    {
                        if (tankArr[i].ForeColor == Color.Orange && Pilo[i].tank > 1)
                        {
                            // The first warning needs the Orange state and a tank above 1, so the
                            // empty marker does not trigger it.
                            if (_voce) { appo = englishVoice ? Pilo[i].Nome + " need to refuel" : Pilo[i].Nome + Globals._riserva; }
                            tankArr[i].ForeColor = Color.Red;
                        }
                        // The second warning needs a tank from 3 to 89 and the Red state set by
                        // the first one.
                        if (Pilo[i].tank < 90 && Pilo[i].tank > 2 && tankArr[i].ForeColor == Color.Red)
                        {
                            if (_voce) { appo = englishVoice ? Pilo[i].Nome + " need to refuel" : Pilo[i].Nome + Globals._riservaB; }
                            tankArr[i].ForeColor = Color.DarkRed;
                        }
                    }
                    else if (Pilo[i].tank < 600)
                    {
                        tankArr[i].ForeColor = Color.Orange;
                    }
                    else
                    { tankArr[i].ForeColor = Color.Green; }
                    // In a race, a lane whose uscite reaches _uscite is finished at once and its
                    // finish picture is shown.
                    if (!Pilo[i].finegara && semaforo == null && _garozzo && _uscite > 0 && Pilo[i].uscite >= _uscite)
                    {
                        Pilo[i].finegara = true;
                        picFinArr[i].Visible = true;
                        // This announcement is spoken immediately on a fresh synthesizer rather
                        // than through appo, so it is not replaced by a later message in the same
                        // tick.
                        if (_voce) { _vocal?.Dispose(); _vocal = new SpeechSynthesizer(); _vocal.SpeakAsync(englishVoice ? Pilo[i].Nome + " is squalified!" : Pilo[i].Nome + Globals._squalifi); }
                    }
                    // lamp is the _step of the lane's last event, so the labels blink for 30 ticks
                    // after it, toggling every third tick. tsett1Arr alternates Gainsboro with
                    // Black and Yellow with Brown, so a yellow best-time highlight keeps its tone
                    // while blinking.
                    if (Pilo[i].lamp + 30 > _step)
                    {
                        if (_step % 3 == 0)
                        {
                            if (giriArr[i].ForeColor == Color.WhiteSmoke)
                            {
                                giriArr[i].ForeColor = Color.Black;
                            }
                            else { giriArr[i].ForeColor = Color.WhiteSmoke; }
                            if (settArr[i].ForeColor == Color.Khaki)
                            {
                                settArr[i].ForeColor = Color.Black;
                            }
                            else { settArr[i].ForeColor = Color.Khaki; }
                            if (tsett1Arr[i].ForeColor == Color.Gainsboro)
                            {
                                tsett1Arr[i].ForeColor = Color.Black;
                            }
                            else if (tsett1Arr[i].ForeColor == Color.Yellow)
                            {
                                tsett1Arr[i].ForeColor = Color.Brown;
                            }
                            else if (tsett1Arr[i].ForeColor == Color.Brown)
                            {
                                tsett1Arr[i].ForeColor = Color.Yellow;
                            }
                            else
                            {
                                tsett1Arr[i].ForeColor = Color.Gainsboro;
                            }
                            // bestArr blinks only when the lane's best lap came on its current
                            // lap.
                            if (Pilo[i].lapbestlap == Pilo[i].Lap)
                            {
                                if (bestArr[i].ForeColor == Color.Teal) { bestArr[i].ForeColor = Color.Black; }
                                else { bestArr[i].ForeColor = Color.Teal; }
                            }
                            // spdtrp from 1 to 24 is the speed-trap blink counter: each blink
                            // toggles the speed color and counts down by one. The value 25 means
                            // the trap is armed and waiting for its second sensor, so it is left
                            // alone here.
                            if (Pilo[i].spdtrp > 0 && Pilo[i].spdtrp < 25)
                            {
                                veloArr[i].ForeColor = (veloArr[i].ForeColor == System.Drawing.Color.Crimson) ? Color.Maroon : Color.Crimson; Pilo[i].spdtrp--;
                            }
                            // A finished lane that has crossed blinks its finish picture, except
                            // during the first 30 ticks.
                            if (Pilo[i].finegara && Pilo[i].TempoT > 0 && _step > 30) { picFinArr[i].Visible = !picFinArr[i].Visible; }
                        }
                        // While semaforo is open, lamp moves up with _step, so the blink window
                        // does not run out. spdtrp is raised by one per tick against the countdown
                        // above.
                        if (semaforo != null)
                        {
                            Pilo[i].lamp++;
                            if (Pilo[i].spdtrp > 0 && Pilo[i].spdtrp < 24) { Pilo[i].spdtrp++; }
                        }
                    }
                    else if (Pilo[i].lamp + 30 == _step)
                    {
                        // Exactly 30 ticks after the last event, the default colors return. A
                        // finished lane's picture is left visible.
                        giriArr[i].ForeColor = Color.WhiteSmoke;
                        settArr[i].ForeColor = Color.Khaki;
                        tsett1Arr[i].ForeColor = Color.Gainsboro;
                        if (bestArr[i].ForeColor != Color.Teal)
                        {
                            bestArr[i].ForeColor = Color.Teal;
                        }
                        // Clearing spdtrp here is what lets the speed trap arm again for this
                        // lane.
                        if (Pilo[i].spdtrp > 0)
                        {
                            Pilo[i].spdtrp = 0;
                        }
                        if (Pilo[i].finegara && Pilo[i].TempoT > 0 && _step > 30) { picFinArr[i].Visible = true; }
                    }
                }
                // _ledstep is the tick at which the sl command is sent; the code that sends al
                // sets it 15 or 4 ticks ahead. _velox 1001 turns this off.
                if (_ledstep > 0 && _velox != 1001 && _ledstep == _step && semaforo == null)
                {
                    ControlUnit.programma(serial_cu, "[sl]");
                }
                // 40 ticks after _ledstep, speed labels that a speed-trap reading left LightGray
                // go back to transparent.
                if (_velox < 1000 && _ledstep > 0 && (_ledstep + 40 == _step) && semaforo == null)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (veloArr[i].BackColor == Color.LightGray)
                        {
                            veloArr[i].BackColor = Color.Transparent;
                        }
                    }
                }
                // Random damage is tried every _stdan ticks while semaforo is closed, and only
                // with _danni on.
                if ((_step % _stdan == 0) && _danni && (semaforo == null))
                {
                    screen.Text = "";
                    // One of the six lanes is picked at random, whether or not it is in use.
                    int caso = rnd.Next(0, 6);
                    // The chance grows with the square of laps since the last box stop, plus the
                    // lane's share of uscite. 10 laps give 100/250 = 0.4, and 2 uscite out of 4
                    // allowed add 2/32 = 0.0625. From about 16 laps the chance reaches 1.
                    double fatt = Pilo[caso].giriDaBox * Pilo[caso].giriDaBox / 250.0;
                    if (_uscite > 0) { fatt += Pilo[caso].uscite / (_uscite * 8.0); }
                    // Damage needs a visible lane that has crossed the line, is racing, is out of
                    // the box, is not already damaged and is not at power level 6.
                    if (!Pilo[caso].indanno && !Pilo[caso].finegara && rnd.NextDouble() < fatt && !Pilo[caso].inbox && Pilo[caso].TempoT > 0 && Pilo[caso].progPrest != 6 && driverGroupBoxes[caso].Visible)
                    {
                        Pilo[caso].indanno = true;
                        // With fuel on, about 10% of damage is a leak that takes 50 to 99 units,
                        // since Random.Next's upper bound is exclusive.
                        if (rnd.NextDouble() > 0.9 && _fuel)
                        {
                            // The label text written here is compared after each lap to add extra
                            // fuel loss while the lane stays damaged, so the two texts must stay
                            // in step.
                            nomiarr[caso].Text = italianUi ? "Serbatoio" : "Fuel_lost"; Pilo[caso].tank = Pilo[caso].tank - rnd.Next(50, 100);
                            driverGroupBoxes[caso].BackColor = Color.DarkSlateGray;
                        }
                        else
                        {
                            // Each else-if draws a new random number, so the four types come out
                            // at about 20%, 20%, 36% and 24%. All four send the same reduced
                            // power, _basepower - 35 - 4 × _fuelperf.
                            driverGroupBoxes[caso].BackColor = Color.DarkSlateGray;
                            if (rnd.NextDouble() > 0.8)
                            {
                                nomiarr[caso].Text = italianUi ? "Cambio" : "Trasmission";
                                ControlUnit.programma(serial_cu, "[" + (caso + 1) + "]" + (_basepower - 35 - _fuelperf * 4).ToString());
                            }
                            else if (rnd.NextDouble() > 0.75)
                            {
                                nomiarr[caso].Text = italianUi ? "Differenziale" : "Engine";
                                ControlUnit.programma(serial_cu, "[" + (caso + 1) + "]" + (_basepower - 35 - _fuelperf * 4).ToString());
                            }
                            else if (rnd.NextDouble() > 0.4)
                            {
                                nomiarr[caso].Text = italianUi ? "Gomma forata" : "Tyre";
                                ControlUnit.programma(serial_cu, "[" + (caso + 1) + "]" + (_basepower - 35 - _fuelperf * 4).ToString());
                            }
                            else
                            {
                                nomiarr[caso].Text = italianUi ? "Sospensioni" : "Suspension";
                                ControlUnit.programma(serial_cu, "[" + (caso + 1) + "]" + (_basepower - 35 - _fuelperf * 4).ToString());
                            }
                        }
                        // The announcement names the damaged part through the label text set
                        // above.
                        appo = englishVoice ? Pilo[caso].Nome + " must enter pits for repair! " + nomiarr[caso].Text : Pilo[caso].Nome + " deve rientrare ai box per un problema al," + nomiarr[caso].Text;
                        // The alarm plays only when dannoAutoToolStripMenuItem is checked; the
                        // same item also enables the lap sound further down.
                        if (dannoAutoToolStripMenuItem.Checked) {System.Media.SoundPlayer Allarme = new SoundPlayer("Sfx/Allarme.wav"); Allarme.Play(); }
                    }
                }
                // _step counts ticks. lamp, _ledstep, the blink window and the fuel and damage
                // intervals are all measured against it. It is incremented after the per-lane loop
                // and before event handling, so a lamp set by an event refers to the next tick's
                // number.
                _step++;
                // State 1 is a crossing event for one lane. Its datic is kept in dataBB so the
                // same data is not handled again, and an index outside 0..5 is ignored.
                if (cuData.state == 1)
                {
                    dataBB = cuData.datic;
                    int pilota = cuData.pilota;
                    if (pilota <= 5 && pilota >= 0)
                    {

                        // Pil is the Piloti entry for the event's lane, and lanes named "-" ignore
                        // crossings.
                        Piloti Pil = Pilo[pilota];
                        if (Pil.Nome != "-")
                        {
                            // After a lane's hold was released (tdafisconta), its first crossing
                            // only sets userel and extends the blink window to 70 ticks, since
                            // lamp = _step + 40. It may also play the trap sound. No time is
                            // counted for it, because the rest of the handling sits in the else
                            // branch.
                            if (terminagiro && !_usrele && Pil.tdafisconta && !Pil.userel && Pil.TdaFine > 0)
                            {
                                Pil.userel = true;
                                Pil.lamp = _step + 40;
                                if (_sountspdtrp)
                                {
                                    try
                                    {
                                        SoundPlayer Spd = new SoundPlayer("Sfx/spdtrp.wav"); Spd.Play(); Spd.Dispose();
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                            else
                            {
                                // A crossing during a lane's hold countdown is announced once as
                                // an irregular start, tracked by hofattofalsa. Later crossings
                                // during the hold, or any crossing when _usrele or userel is set,
                                // jump to e1.
                                if (terminagiro && !Pil.tdafisconta && Pil.TdaFine > 0)
                                {
                                    if (!_usrele && !Pil.userel && !Pil.hofattofalsa)
                                    {
                                        Pil.hofattofalsa = true;
                                        // The irregular-start message is spoken at once on a new
                                        // synthesizer, with the lane number added in the Italian
                                        // version.
                                        _vocal?.Dispose();
                                        _vocal = new SpeechSynthesizer();
                                        _vocal.SpeakAsync(italianUi ? "Partenza irregolare di," + Pil.Nome + ", corsia" + (pilota + 1) : "Irregular start of, " + Pil.Nome);
                                    }
                                    else { goto e1; }
                                }
                                // Crossings are counted when no hold applies, or once TdaFine +
                                // 1000 ms have passed since tempogaragiri. Crossings in that last
                                // second of a hold are dropped.
                                if (!terminagiro || Pil.TdaFine <= 0 || (terminagiro && Pil.TdaFine > 0 && (DateTime.Now - tempogaragiri).TotalMilliseconds >= Pil.TdaFine + 1000))
                                {
                                    // On a false start with falsapar set, a lane without TdaFine
                                    // stops the session when _resetFalseStart is on. It sends s,
                                    // waits a second, sends d, waits another second, then calls
                                    // resetta. The two Thread.Sleep calls block the thread running
                                    // the tick for about 2 s. siamoinfalsa is cleared either way,
                                    // so only the first counted crossing acts.
                                    if (siamoinfalsa && falsapar)
                                    {
                                        if (Pil.TdaFine == 0 && _resetFalseStart)
                                        {
                                            timer1_stat = false;
                                            ControlUnit.programma(serial_cu, "[s]");
                                            System.Threading.Thread.Sleep(1000);
                                            ControlUnit.programma(serial_cu, "[d]");
                                            System.Threading.Thread.Sleep(1000);
                                            resetta(_garozzo, _qual);
                                        }
                                        siamoinfalsa = false;
                                    }

                                    // A lane that has not crossed yet cannot be finished, so
                                    // finegara is cleared for it.
                                    if (Pil.TempoT == 0) { Pil.finegara = false; }
                                    // This is the same uscite limit as in the per-lane loop, but
                                    // here the announcement goes through appo.
                                    if (!Pil.finegara && _garozzo && _uscite > 0 && Pil.uscite >= _uscite)
                                    {
                                        Pil.finegara = true;
                                        picFinArr[pilota].Visible = true;
                                        if (_voce) { appo = englishVoice ? Pil.Nome + " is squalified!" : Pil.Nome + Globals._squalifi; }
                                    }
                                    // A finished lane's crossings are still handled outside race
                                    // mode, or when the lane has not crossed before.
                                    if (!Pil.finegara || Pil.TempoT <= 0 || !_garozzo)
                                    {
                                        if (!_partenza && _timeRace > 0 && _tempobase == 0)
                                        {
                                            // The first counted event of a timed race fixes
                                            // _tempobase, the control-unit time that all lane
                                            // times are measured from.
                                            _tempobase = cuData.tempocu;
                                            _partenza = true;
                                        }
                                        // This runs on the first event after a rotation for a lane
                                        // with TempoRota > 0, once per lane through rotaTempoS.
                                        // TempoS is raised by the net race time when that is
                                        // positive, then reduced by TdaFine when terminagiro is
                                        // on.
                                        if (!Pil.rotaTempoS && Pil.TempoRota > 0 && _timeRace > 0)
                                        {
                                            Pil.TempoS = Math.Max(Pil.TempoS, Pil.TempoS + (int)(DateTime.Now - tempogara).TotalMilliseconds - _tempopausa);
                                            if (terminagiro) { Pil.TempoS -= Pil.TdaFine; }
                                            Pil.rotaTempoS = true; Pil.partorota = true;
                                            // TempoS is then reduced by the lane's running time
                                            // since its own last crossing (cuData.tempocu -
                                            // _tempobase - TempoT + _temporeset). partorota marks
                                            // the next lap so it is not taken as a best lap.
                                            Pil.TempoS -= (cuData.tempocu - _tempobase - Pil.TempoT + _temporeset);
                                            Pil.TempoPgRT = Pil.TempoS;
                                        }
                                        // Before its first counted crossing (Settore < 1), a lane
                                        // reacts only when sensore equals its own index. The code
                                        // treats that case as the lap line and sensore greater
                                        // than pilota as a sector point.
                                        if (Pil.Settore < 1 && !Pil.finegara)
                                        {
                                            if (cuData.sensore == cuData.pilota)
                                            {
                                                driverGroupBoxes[pilota].Visible = true;
                                                if (Pil.Lap > 0) { giriArr[pilota].Text = Pil.Lap.ToString(); }
                                                if (_tempobase == 0) { _tempobase = cuData.tempocu; }
                                                // TempoT is the lane's last lap-line time on the
                                                // rebased clock, cuData.tempocu - _tempobase +
                                                // _temporeset. The current rebased time minus TempoT
                                                // is the running lap time used throughout.
                                                Pil.TempoT = cuData.tempocu - _tempobase + _temporeset;
                                                Pil.Settore++;
                                                if (!scrivoCG)
                                                {
                                                    settArr[pilota].Text = Pil.Settore.ToString();
                                                }
                                            }
                                        }
                                        else
                                        {

                                            // In false-start mode, a lane with uscite still to
                                            // serve gets its first lap voided. tminvar becomes
                                            // _mintgiro plus the running time, so the next
                                            // crossing must come later than that to count. With
                                            // _mintgiro 3000 and 2000 ms run, it becomes 5000.
                                            if (Pil.Lap == 0 && _scontaPenPart && falsapar && Pil.uscite > 0 && !Pil.scontapar)
                                            {
                                                Pil.tminvar = Math.Max(_mintgiro, _mintgiro + (Pil.TempoS + cuData.tempocu - _tempobase - Pil.TempoT + _temporeset)); ExtraMenuItem.Text = "giro annullato " + Pil.tminvar.ToString();
                                            }
                                            else
                                            {
                                                // If the control-unit time has gone below the lane's
                                                // TempoT, the clock is rebased. _tempobase takes the
                                                // new value and _temporeset the old TempoT, so the
                                                // rebased clock continues from TempoT.
                                                if ((cuData.tempocu - _tempobase + _temporeset - Pil.TempoT) < 0)
                                                {
                                                    _tempobase = cuData.tempocu; _temporeset = Pil.TempoT;
                                                    for (int Setta = 0; Setta < 6; Setta++)
                                                    {
                                                        // Every lane still racing is marked varset, so its
                                                        // current lap is not taken as a record.
                                                        if (!Pilo[Setta].finegara) { Pilo[Setta].varset = true; }
                                                        if (Pilo[Setta].TempoP > 0)
                                                        {
                                                            Pilo[Setta].TempoS = 0;
                                                            // TempoS is cleared for lanes with a best lap. In a
                                                            // timed race it is instead set from wall time since
                                                            // the lane's last lap.
                                                            if (_timeRace > 0) { Pilo[Setta].TempoS = (int)(DateTime.Now - tempogara).TotalMilliseconds - Pilo[Setta].TempoProgGiro; }
                                                        }

                                                    }
                                                }



                                                // Box handling applies only with fuel or stop-and-go
                                                // on, and only to lap-line events of racing lanes.
                                                if (_fuel || _stopego)
                                                {
                                                    if (!Pil.finegara && cuData.sensore == cuData.pilota)
                                                    {
                                                        // A lap-line event counts as a box event when the
                                                        // lane is already in the box, when the running lap
                                                        // time is below max(1500, tminvar / 5), or when the
                                                        // tank is empty. With tminvar 3000 the limit is 1500
                                                        // ms; with 10000 it is 2000 ms.
                                                        if (Pil.inbox || (Pil.TempoS + cuData.tempocu - _tempobase - Pil.TempoT + _temporeset) < Math.Max(1500, Pil.tminvar / 5) || Pil.tank == 0)
                                                        {
                                                            if (semaforo == null && !Pil.varset)
                                                            {
                                                                // Each box event refreshes databox, which the
                                                                // per-lane loop uses to let the lane out 2 s after
                                                                // the last one.
                                                                Pil.databox = DateTime.Now;
                                                                // After the race is over (_finegara), an empty tank
                                                                // finishes the lane when terminagiro is off. With
                                                                // terminagiro on, any box event after the end
                                                                // finishes it, sets TdaFine to 2 and trims the old
                                                                // TdaFine from TempoRota.
                                                                if (_finegara && Pil.tank == 0 && !terminagiro) { Pil.finegara = true; picFinArr[pilota].Visible = true; ControlUnit.programma(serial_cu, "[" + (pilota + 1) + "s]"); goto e1; }
                                                                if (_finegara && terminagiro) { Pil.finegara = true; picFinArr[pilota].Visible = true; Pil.TempoRota -= Pil.TdaFine; Pil.TdaFine = 2; ControlUnit.programma(serial_cu, "[" + (pilota + 1) + "s]"); Pil.tminvar = _mintgiro; goto e1; }
                                                                // Entering the box happens only on the first event
                                                                // with fuel, or on the first event after arriving
                                                                // empty (tank 1).
                                                                if ((!Pil.inbox && Pil.tank > 0) || (Pil.tank == 1 && Pil.inbox))
                                                                {
                                                                    // Entry counts a stop, resets giriDaBox and shows
                                                                    // the box icon.
                                                                    Pil.soste++; contsost[pilota].Text = Pil.soste.ToString(); Pil.giriDaBox = 0; picBoxArr[pilota].Visible = true;
                                                                    // The empty marker changes from 1 to 2 when uscite
                                                                    // are waiting, so this entry branch does not run
                                                                    // again for the same stop.
                                                                    if (Pil.tank == 1 && _stopego && Pil.uscite > 0) { Pil.tank = 2; }
                                                                    appo = (englishVoice ? Pil.Nome + " entering Pits" : Pil.Nome + " è entrato nei Box");
                                                                    if (!Pil.indanno) { driverGroupBoxes[pilota].BackColor = Color.MidnightBlue; }
                                                                    // Damage repair and stop-and-go serving both time
                                                                    // from the datadanno set here.
                                                                    if (Pil.indanno || (_stopego && Pil.uscite > 0))
                                                                    {
                                                                        Pil.datadanno = DateTime.Now;
                                                                        // Unless _stopAlim is set, the lane's s command is
                                                                        // sent for stop-and-go serving.
                                                                        if (_stopego && Pil.uscite > 0 && !_stopAlim) { ControlUnit.programma(serial_cu, "[" + (pilota + 1) + "s]"); }
                                                                    }
                                                                    // tminvar moves past the running time so that the
                                                                    // exit crossing does not complete a lap too soon.
                                                                    Pil.tminvar = Math.Max(_mintgiro, _mintgiro + (Pil.TempoS + cuData.tempocu - _tempobase - Pil.TempoT + _temporeset));
                                                                }
                                                                // In stop-and-go serving, one uscite is removed when
                                                                // a box event arrives more than _tempostgo seconds
                                                                // after datadanno. Removals therefore happen only
                                                                // while the lane keeps sending events in the box.
                                                                if (Pil.inbox && _stopego && Pil.uscite > 0)
                                                                {
                                                                    if ((DateTime.Now - Pil.datadanno).TotalSeconds > _tempostgo && semaforo == null)
                                                                    {
                                                                        Pil.uscite--;
                                                                        Pil.tminvar = Math.Max(_mintgiro, _mintgiro + (Pil.TempoS + cuData.tempocu - _tempobase - Pil.TempoT + _temporeset));
                                                                        Pil.datadanno = DateTime.Now;
                                                                        SoundPlayer Din = new SoundPlayer("Sfx/Din.wav"); Din.Play(); Din.Dispose();
                                                                        switch (pilota)
                                                                        {
                                                                            case 0:
                                                                                usciteA.Text = Pilo[0].uscite.ToString();
                                                                                break;
                                                                            case 1:
                                                                                usciteB.Text = Pilo[1].uscite.ToString();
                                                                                break;
                                                                            case 2:
                                                                                usciteC.Text = Pilo[2].uscite.ToString();
                                                                                break;
                                                                            case 3:
                                                                                usciteD.Text = Pilo[3].uscite.ToString();
                                                                                break;
                                                                            case 4:
                                                                                usciteE.Text = Pilo[4].uscite.ToString();
                                                                                break;
                                                                            case 5:
                                                                                usciteF.Text = Pilo[5].uscite.ToString();
                                                                                break;

                                                                        }
                                                                        if (Pil.uscite < 1)
                                                                        {
                                                                            // At zero the c command is sent and the icon is
                                                                            // hidden.
                                                                            ControlUnit.programma(serial_cu, "[" + (pilota + 1) + "c]");
                                                                            picChiArr[pilota].Visible = false;
                                                                        }
                                                                    }
                                                                }
                                                                // Repair finishes on a box event more than max(5,
                                                                // Random.Next(0, 11)) seconds after datadanno. That
                                                                // limit is drawn afresh on each event, between 5 and
                                                                // 10, and repair needs no stop-and-go uscite left.
                                                                if (Pil.inbox && Pil.indanno)
                                                                {
                                                                    if ((DateTime.Now - Pil.datadanno).TotalSeconds > Math.Max(5, rnd.Next(0, 11)) && semaforo == null)
                                                                    {
                                                                        if (!_stopego || Pil.uscite <= 0)
                                                                        {
                                                                            Pil.indanno = false; Pil.tminvar = Math.Max(_mintgiro, _mintgiro + (Pil.TempoS + cuData.tempocu - _tempobase - Pil.TempoT + _temporeset)); nomiarr[pilota].Text = Pil.Nome; driverGroupBoxes[pilota].BackColor = Color.MidnightBlue;
                                                                            // progPrest 0 lets _real mode re-send its power band
                                                                            // on the next tick; in the other modes _basepower is
                                                                            // sent at once.
                                                                            appo = englishVoice ? Pil.Nome + " damage repaired" : Pil.Nome + " riparazione terminata!"; Pil.progPrest = 0;
                                                                            if (!_real) { ControlUnit.programma(serial_cu, "[" + (pilota + 1) + "]" + _basepower.ToString()); }
                                                                        }
                                                                    }
                                                                }
                                                                // inbox is set only after the checks above, so the
                                                                // entry branch sees the lane as not yet in the box
                                                                // on its first event.
                                                                Pil.inbox = true;
                                                                // With _velox 1002 a box event lights the LED. al is
                                                                // sent unless the previous pulse is still running,
                                                                // and sl follows 15 ticks later.
                                                                if (_velox == 1002)
                                                                {
                                                                    if (_ledstep < _step)
                                                                    {
                                                                        ControlUnit.programma(serial_cu, "[al]");
                                                                    }
                                                                    _ledstep = _step + 15;
                                                                }
                                                                // Refuelling happens per box event, so more events
                                                                // in the box give more fuel. Nothing is added while
                                                                // stop-and-go uscite remain.
                                                                if (Pil.tank < 1000 && Pil.tank > 0)
                                                                {
                                                                    if (!_stopego || Pil.uscite <= 0)
                                                                    {
                                                                        // Each event adds 60 - 5 × _xFuel when _xFuel > 1
                                                                        // (45 for 3), otherwise 75, plus 10 with about 10%
                                                                        // chance. The tank is capped at 1000.
                                                                        if (_xFuel > 1) { Pil.tank += 60 - (5 * _xFuel); } else { Pil.tank += 75; }
                                                                        if (rnd.NextDouble() > 0.9) { Pil.tank += 10; }
                                                                        if (Pil.tank > 1000) { Pil.tank = 1000; }
                                                                        Pil.tminvar = Math.Max(_mintgiro, _mintgiro + (Pil.TempoS + cuData.tempocu - _tempobase - Pil.TempoT + _temporeset));
                                                                        tankArr[pilota].Refresh();
                                                                    }
                                                                }
                                                                // An empty lane gets the marker 1, and databox is
                                                                // moved back 500 ms, so it leaves 1.5 s after its
                                                                // last event.
                                                                if (Pil.tank == 0)
                                                                {
                                                                    Pil.tank = 1; Pil.databox = Pil.databox - TimeSpan.FromMilliseconds(500);
                                                                    // The sound and the TeleAvanzate entry (lap time 0,
                                                                    // 99 in slot 4) are skipped unless lamp + 24 is
                                                                    // below _step.
                                                                    if (Pil.lamp + 24 < _step) { SoundPlayer BFuel = new SoundPlayer("Sfx/BoxNoFuel.wav"); BFuel.Play(); BFuel.Dispose(); if (_timeRace > 0) { TeleAvanzate Tel3 = new TeleAvanzate(); Tel3.datiTelAv[0] = pilota; Tel3.datiTelAv[1] = Pil.Lap; Tel3.datiTelAv[2] = 0; Tel3.datiTelAv[3] = (Pil.numPilRota[0] * _timeRacenp * 1000) + (int)(DateTime.Now - tempogara).TotalMilliseconds - _tempopausa; Tel3.datiTelAv[4] = 99; Tel3.datiTelAv[5] = 0; Tel3.datiTelAv[6] = 0; TeleAvArr.Add(Tel3); } }
                                                                }
                                                                // Box events end here without counting a lap or
                                                                // sector.
                                                                goto e1;
                                                            }
                                                        }
                                                    }

                                                }

                                                {
                                                    // The speed trap sits on sector _speedtrap. The
                                                    // first sector sensor arms it by storing its
                                                    // control-unit time and sensor number and setting
                                                    // spdtrp to 25.
                                                    if (_speedtrap == Pil.Settore && Pil.spdtrp == 0 && cuData.sensore > cuData.pilota)
                                                    {
                                                        Pil.TempoSPTR = cuData.tempocu; Pil.spdtrp = 25; Pil.sensoreSPD = cuData.sensore;
                                                        if (_sountspdtrp)
                                                        {
                                                            try
                                                            {
                                                                SoundPlayer Spd = new SoundPlayer("Sfx/spdtrp.wav"); Spd.Play(); Spd.Dispose();
                                                            }
                                                            catch
                                                            {

                                                            }
                                                        }
                                                        goto e1;
                                                    }
                                                    Telemetria Telz = new Telemetria();
                                                    // A different sensor on the same sector completes
                                                    // the reading. spdtrp 20 and sensoreSPD 100 keep
                                                    // either step from matching again until the blink
                                                    // code clears spdtrp.
                                                    if (_speedtrap == Pil.Settore && Pil.spdtrp == 25 && cuData.sensore != Pil.sensoreSPD)
                                                    {
                                                        // tempC is the time between the two sensors in
                                                        // seconds, and the reading is _mtspdtrp / tempC ×
                                                        // 3.6 plus a random 0 to 1/48. With _mtspdtrp 0.5
                                                        // and 50 ms it is 36 plus the jitter.
                                                        Pil.spdtrp = 20; double tempC = (cuData.tempocu - Pil.TempoSPTR) / 1000.0; double fatt = rnd.NextDouble() / 48.0;
                                                        Pil.sensoreSPD = 100;

                                                        if (cuData.tempocu > Pil.TempoSPTR)
                                                        {
                                                            // velmax keeps the highest reading, in converted
                                                            // units when _convvel > 1.
                                                            if ((_convvel == 1) && Pil.velmax < ((_mtspdtrp / tempC * 3.6) + fatt)) { Pil.velmax = ((_mtspdtrp / tempC * 3.6) + fatt); }
                                                            else if (_convvel > 1 && Pil.velmax < (((_mtspdtrp / tempC * 3.6) + fatt) * _convvel)) { Pil.velmax = (((_mtspdtrp / tempC * 3.6) + fatt) * _convvel); }
                                                            veloArr[pilota].Text = ((_mtspdtrp / tempC * 3.6) + fatt).ToString("00.00");
                                                            // _convvel above 1 multiplies the shown value and
                                                            // switches it to one decimal; vmg keeps the text as
                                                            // shown.
                                                            if (_convvel > 1) { veloArr[pilota].Text = (((_mtspdtrp / tempC * 3.6) + fatt) * _convvel).ToString("00.0"); }
                                                            Pil.vmg = veloArr[pilota].Text;
                                                            // _velox below 1000 acts as a limit. A faster
                                                            // reading pulses the LED (sl 4 ticks later), greys
                                                            // the speed label, and adds one uscite when _uscite
                                                            // > 0, with the group color updated. It then plays
                                                            // the police sound.
                                                            if (_velox < 1000 && (((_mtspdtrp / tempC * 3.6) + fatt) * _convvel) > _velox)
                                                            {
                                                                ControlUnit.programma(serial_cu, "[al]"); _ledstep = _step + 4;
                                                                if (veloArr[pilota].BackColor == Color.Transparent)
                                                                {
                                                                    veloArr[pilota].BackColor = Color.LightGray;
                                                                }
                                                                if (_uscite > 0) { Pil.uscite++; switch (pilota) { case 0: { usciteA.Text = Pilo[0].uscite.ToString(); }break; case 1: { usciteB.Text = Pilo[1].uscite.ToString(); }break; case 2: { usciteC.Text = Pilo[2].uscite.ToString(); }break; case 3: { usciteD.Text = Pilo[3].uscite.ToString(); }break; case 4: { usciteE.Text = Pilo[4].uscite.ToString(); }break; case 5: { usciteF.Text = Pilo[5].uscite.ToString(); }break;
                                                                    }
                                                                    {
                                                                        if (Pilo[pilota].indanno)
                                                                        {
                                                                            driverGroupBoxes[pilota].BackColor = Color.DarkSlateGray;
                                                                        }
                                                                        else if (Pilo[pilota].uscite >= _uscite)
                                                                        {
                                                                            driverGroupBoxes[pilota].BackColor = Color.DarkRed;
                                                                        }
                                                                        else if (Pilo[pilota].uscite + 1 == _uscite)
                                                                        {
                                                                            driverGroupBoxes[pilota].BackColor = Color.FromArgb(-12964351);
                                                                        }
                                                                        else
                                                                        {
                                                                            driverGroupBoxes[pilota].BackColor = Color.Transparent;
                                                                        }
                                                                    }
                                                                }
                                                                try { SoundPlayer telefono = new SoundPlayer("Sfx/police.wav"); telefono.Play(); telefono.Dispose(); } catch { }

                                                            }
                                                            veloArr[pilota].ForeColor = Color.Crimson;
                                                        }
                                                        else { screen.Text = Pil.Nome + " a:" + Pil.TempoSPTR.ToString() + " b:" + cuData.tempocu.ToString(); veloArr[pilota].Text = "---"; }
                                                        // Slot 7 of the Telemetria record gets the
                                                        // unconverted reading × 1000, as an integer.
                                                        Telz.datiTel[7] = (int)(((_mtspdtrp / tempC * 3.6) + fatt) * 1000);
                                                    }
                                                    // lamp restarts the blink window. A lap-line event
                                                    // no later than tminvar into the lap is ignored as a
                                                    // repeat unless varset is set. With tminvar 3000, a
                                                    // crossing 1200 ms after the last one counts for
                                                    // nothing.
                                                    Pil.lamp = _step; if (cuData.sensore == cuData.pilota && (Pil.TempoS + cuData.tempocu - _tempobase - Pil.TempoT + _temporeset) <= Pil.tminvar && !Pil.varset) { goto e1; }

                                                    // Sector sensors advance Settore up to _settori. The
                                                    // lap line advances it once more, to at most
                                                    // _settori + 1, before the lap code resets it to 1.
                                                    if ((Pil.Settore < _settori && cuData.sensore != cuData.pilota) || (Pil.Settore <= _settori && cuData.sensore == cuData.pilota))
                                                    { Pil.Settore++; }
                                                    Telz.datiTel[0] = Pil.ID;
                                                    // Race positions are recalculated on every counted
                                                    // event of a racing lane.
                                                    if (!Pil.finegara && !_qual && _garozzo) { calcoloposArr(Pil, false); }
                                                    Telz.datiTel[6] = cuData.tempocu - _tempobase - Pil.TempoT + _temporeset;
                                                    // The leader records its time at each checkpoint in
                                                    // StocazzoArr, keyed by Lap × _settori + Settore;
                                                    // with 3 sectors, sector 2 of lap 4 is key 14.
                                                    // Followers look up the same key, and the list grows
                                                    // by one entry per leader checkpoint.
                                                    if (Pil.Pos == 1 && !_qual && _garozzo)
                                                    { Stocazzo Pri = new Stocazzo(); Pri.ID = (Pil.Lap * _settori) + Pil.Settore; Pri.TempoPrimo = cuData.tempocu - _tempobase + _temporeset; StocazzoArr.Add(Pri); gapArr[pilota].Text = "0.000"; Pil.gap = 0; }
                                                    else if (Pil.Pos > 1 && !_qual && _garozzo)
                                                    {
                                                        // In gap-to-leader mode, the gap is the follower's
                                                        // time minus the leader's at the same checkpoint,
                                                        // and the follower's own time is kept in the slot
                                                        // for its position.
                                                        if (dalPrimoToolStripMenuItem.Checked)
                                                        {
                                                            for (int ciclo = 0; ciclo < StocazzoArr.Count; ciclo++)
                                                            {
                                                                Stocazzo PrimoA = StocazzoArr[ciclo] as Stocazzo;
                                                                if (PrimoA.ID == ((Pil.Lap * _settori) + Pil.Settore))
                                                                {
                                                                    Pil.gap = cuData.tempocu - _tempobase + _temporeset - PrimoA.TempoPrimo;
                                                                    if (Pil.gap > 0) { gapArr[pilota].Text = "+" + (Pil.gap / 1000.0).ToString("0.000"); } else { gapArr[pilota].Text = "-----"; }
                                                                    switch (Pil.Pos)
                                                                    {
                                                                        case 2:
                                                                            PrimoA.TempoSecondo = cuData.tempocu - _tempobase + _temporeset;
                                                                            break;
                                                                        case 3:
                                                                            PrimoA.TempoTerzo = cuData.tempocu - _tempobase + _temporeset;
                                                                            break;
                                                                        case 4:
                                                                            PrimoA.TempoQuarto = cuData.tempocu - _tempobase + _temporeset;
                                                                            break;
                                                                        case 5:
                                                                            PrimoA.TempoQuinto = cuData.tempocu - _tempobase + _temporeset;
                                                                            break;
                                                                    }
                                                                }
                                                            }
                                                            // Laps down come from GetProgress. If the best
                                                            // progress of any lane is at least _settori ahead,
                                                            // the text becomes +1 Lap, or +N Laps with N =
                                                            // difference / _settori; a difference of 7 with 3
                                                            // sectors gives +2.
                                                            int giristoric = GetProgress(Pil);
                                                            for (int ciclo = 0; ciclo < 6; ciclo++)
                                                            {
                                                                giristoric = Math.Max(GetProgress(Pilo[ciclo]), giristoric);
                                                            }
                                                            if (giristoric - GetProgress(Pil) >= _settori)
                                                            {
                                                                if (giristoric - GetProgress(Pil) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; }
                                                                else { gapArr[pilota].Text = "+" + (int)(((double)(giristoric - GetProgress(Pil))) / (_settori)) + (italianUi ? "Giri" : "Laps"); }
                                                            }

                                                        }
                                                        else if (!dalPrimoToolStripMenuItem.Checked)
                                                        {
                                                            // In gap-to-car-ahead mode, each position compares
                                                            // with the time stored for the position before it at
                                                            // this checkpoint. Laps down are measured against
                                                            // the lane holding that position.
                                                            bool maipassatodaqui = false;
                                                            for (int ciclo = 0; ciclo < StocazzoArr.Count; ciclo++)
                                                            {
                                                                Stocazzo PrimoA = StocazzoArr[ciclo] as Stocazzo;
                                                                if (PrimoA.ID == ((Pil.Lap * _settori) + Pil.Settore)) { maipassatodaqui = true;
                                                                    switch (Pil.Pos)
                                                                    {
                                                                        case 2:
                                                                            PrimoA.TempoSecondo = cuData.tempocu - _tempobase + _temporeset; Pil.gap = cuData.tempocu - _tempobase + _temporeset - PrimoA.TempoPrimo;
                                                                            if (Pil.gap > 0) { gapArr[pilota].Text = "+" + (Pil.gap / 1000.0).ToString("0.000"); } else { gapArr[pilota].Text = "-----"; }
                                                                            for (int doppio = 0; doppio < 6; doppio++) { if (Pilo[doppio].Pos == 1 && (GetProgress(Pilo[doppio]) - GetProgress(Pil)) >= _settori) { if ((GetProgress(Pilo[doppio]) - GetProgress(Pil)) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; } else { gapArr[pilota].Text = "+" + (((int)((double)(GetProgress(Pilo[doppio]) - GetProgress(Pil))) / (_settori)).ToString()) + (italianUi ? "Giri" : "Laps"); } } }
                                                                            break;
                                                                        case 3:
                                                                            PrimoA.TempoTerzo = cuData.tempocu - _tempobase + _temporeset; Pil.gap = cuData.tempocu - _tempobase + _temporeset - PrimoA.TempoSecondo;
                                                                            if (Pil.gap > 0) { gapArr[pilota].Text = "+" + (Pil.gap / 1000.0).ToString("0.000"); } else { gapArr[pilota].Text = "-----"; }
                                                                            for (int doppio = 0; doppio < 6; doppio++) { if (Pilo[doppio].Pos == 2 && (GetProgress(Pilo[doppio]) - GetProgress(Pil)) >= _settori) { if ((GetProgress(Pilo[doppio]) - GetProgress(Pil)) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; } else { gapArr[pilota].Text = "+" + (((int)((double)(GetProgress(Pilo[doppio]) - GetProgress(Pil))) / (_settori)).ToString()) + (italianUi ? "Giri" : "Laps"); } } }
                                                                            break;
                                                                        case 4:
                                                                            PrimoA.TempoQuarto = cuData.tempocu - _tempobase + _temporeset; Pil.gap = cuData.tempocu - _tempobase + _temporeset - PrimoA.TempoTerzo;
                                                                            if (Pil.gap > 0) { gapArr[pilota].Text = "+" + (Pil.gap / 1000.0).ToString("0.000"); } else { gapArr[pilota].Text = "-----"; }
                                                                            for (int doppio = 0; doppio < 6; doppio++) { if (Pilo[doppio].Pos == 3 && (GetProgress(Pilo[doppio]) - GetProgress(Pil)) >= _settori) { if ((GetProgress(Pilo[doppio]) - GetProgress(Pil)) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; } else { gapArr[pilota].Text = "+" + (((int)((double)(GetProgress(Pilo[doppio]) - GetProgress(Pil))) / (_settori)).ToString()) + (italianUi ? "Giri" : "Laps"); } } }
                                                                            break;
                                                                        case 5:
                                                                            PrimoA.TempoQuinto = cuData.tempocu - _tempobase + _temporeset; Pil.gap = cuData.tempocu - _tempobase + _temporeset - PrimoA.TempoQuarto;
                                                                            if (Pil.gap > 0) { gapArr[pilota].Text = "+" + (Pil.gap / 1000.0).ToString("0.000"); } else { gapArr[pilota].Text = "-----"; }
                                                                            for (int doppio = 0; doppio < 6; doppio++) { if (Pilo[doppio].Pos == 4 && (GetProgress(Pilo[doppio]) - GetProgress(Pil)) >= _settori) { if (((GetProgress(Pilo[doppio]) - GetProgress(Pil))) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; } else { gapArr[pilota].Text = "+" + (((int)((double)(GetProgress(Pilo[doppio]) - GetProgress(Pil))) / (_settori)).ToString()) + (italianUi ? "Giri" : "Laps"); } } }
                                                                            break;
                                                                        case 6:
                                                                            Pil.gap = cuData.tempocu - _tempobase + _temporeset - PrimoA.TempoQuinto;
                                                                            if (Pil.gap > 0) { gapArr[pilota].Text = "+" + (Pil.gap / 1000.0).ToString("0.000"); } else { gapArr[pilota].Text = "-----"; }
                                                                            for (int doppio = 0; doppio < 6; doppio++) { if (Pilo[doppio].Pos == 5 && (GetProgress(Pilo[doppio]) - GetProgress(Pil)) >= _settori) { if (((GetProgress(Pilo[doppio]) - GetProgress(Pil))) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; } else { gapArr[pilota].Text = "+" + (((int)((double)(GetProgress(Pilo[doppio]) - GetProgress(Pil))) / (_settori)).ToString()) + (italianUi ? "Giri" : "Laps"); } } }
                                                                            break;
                                                                    }
                                                                    }
                                                            }

                                                            // If no checkpoint exists yet for this key, one is
                                                            // created holding only this lane's time. The gap
                                                            // text is then changed only by the laps-down check.
                                                            if (!maipassatodaqui)
                                                            {
                                                                Stocazzo Sto = new Stocazzo();
                                                                Sto.ID = (Pil.Lap * _settori) + Pil.Settore;
                                                                switch (Pil.Pos)
                                                                {
                                                                    case 2:
                                                                        Sto.TempoSecondo = cuData.tempocu - _tempobase + _temporeset;
                                                                        for (int doppio = 0; doppio < 6; doppio++) { if (Pilo[doppio].Pos == 1 && (GetProgress(Pilo[doppio]) - GetProgress(Pil)) >= _settori) { if (((GetProgress(Pilo[doppio]) - GetProgress(Pil))) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; } else { gapArr[pilota].Text = "+" + (((int)((double)(GetProgress(Pilo[doppio]) - GetProgress(Pil))) / (_settori)).ToString()) + (italianUi ? "Giri" : "Laps"); } } }
                                                                        break;
                                                                    case 3:
                                                                        Sto.TempoTerzo = cuData.tempocu - _tempobase + _temporeset;
                                                                        for (int doppio = 0; doppio < 6; doppio++) { if (Pilo[doppio].Pos == 2 && (GetProgress(Pilo[doppio]) - GetProgress(Pil)) >= _settori) { if (((GetProgress(Pilo[doppio]) - GetProgress(Pil))) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; } else { gapArr[pilota].Text = "+" + (((int)((double)(GetProgress(Pilo[doppio]) - GetProgress(Pil))) / (_settori)).ToString()) + (italianUi ? "Giri" : "Laps"); } } }
                                                                        break;
                                                                    case 4:
                                                                        Sto.TempoQuarto = cuData.tempocu - _tempobase + _temporeset;
                                                                        for (int doppio = 0; doppio < 6; doppio++) { if (Pilo[doppio].Pos == 3 && (GetProgress(Pilo[doppio]) - GetProgress(Pil)) >= _settori) { if (((GetProgress(Pilo[doppio]) - GetProgress(Pil))) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; } else { gapArr[pilota].Text = "+" + (((int)((double)(GetProgress(Pilo[doppio]) - GetProgress(Pil))) / (_settori)).ToString()) + (italianUi ? "Giri" : "Laps"); } } }
                                                                        break;
                                                                    case 5:
                                                                        Sto.TempoQuinto = cuData.tempocu - _tempobase + _temporeset;
                                                                        for (int doppio = 0; doppio < 6; doppio++) { if (Pilo[doppio].Pos == 4 && (GetProgress(Pilo[doppio]) - GetProgress(Pil)) >= _settori) { if (((GetProgress(Pilo[doppio]) - GetProgress(Pil))) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; } else { gapArr[pilota].Text = "+" + (((int)((double)(GetProgress(Pilo[doppio]) - GetProgress(Pil))) / (_settori)).ToString()) + (italianUi ? "Giri" : "Laps"); } } }
                                                                        break;
                                                                    case 6:
                                                                        for (int doppio = 0; doppio < 6; doppio++) { if (Pilo[doppio].Pos == 5 && (GetProgress(Pilo[doppio]) - GetProgress(Pil)) >= _settori) { if (((GetProgress(Pilo[doppio]) - GetProgress(Pil))) < _settori * 2) { gapArr[pilota].Text = italianUi ? "+1 Giro" : "+1 Lap"; } else { gapArr[pilota].Text = "+" + (((int)((double)(GetProgress(Pilo[doppio]) - GetProgress(Pil))) / (_settori)).ToString()) + (italianUi ? "Giri" : "Laps"); } } }
                                                                        break;
                                                                }
                                                                StocazzoArr.Add(Sto);
                                                            }

                                                        }
                                                    }
                                                    // A sector crossing for a lane out of the box with
                                                    // fuel shows the running lap time, or ----- when
                                                    // that is not positive or the lap is varset. It then
                                                    // compares against the best-lap sectors.
                                                    if (!Pil.inbox && Pil.tank > 0 && Pil.Settore > 1 && cuData.sensore > cuData.pilota && Pil.Settore <= _settori)
                                                    {
                                                        if ((cuData.tempocu - _tempobase - Pil.TempoT + _temporeset) > 0 && !Pil.varset) { ttotArr[pilota].Text = ((cuData.tempocu - _tempobase - Pil.TempoT + _temporeset) / 1000.0).ToString("0.000"); }
                                                        else { ttotArr[pilota].Text = "-----"; }
                                                        Telz.datiTel[5] = Pil.Settore - 1;
                                                        if (!scrivoCG)
                                                        {
                                                            settArr[pilota].Text = Pil.Settore.ToString();
                                                        }
                                                        if (!Pil.partorota)
                                                        {
                                                            // TempoSet adds the running lap time, except on the
                                                            // first lap after a rotation.
                                                            Pil.TempoSet += cuData.tempocu - _tempobase - Pil.TempoT + _temporeset;
                                                        }
                                                        Telz.datiTel[1] = Pil.Lap + 1;
                                                        Telz.datiTel[2] = Pil.TempoSet;
                                                        // tse keeps this lap's sector values so they can
                                                        // become sectorTimes if the lap ends as the overall
                                                        // best.
                                                        Pil.tse[Pil.Settore - 2] = Pil.TempoSet;
                                                        // A sector slower than the best-lap sector shows
                                                        // +delta. Otherwise, with a valid lap, the delta
                                                        // turns yellow and Sfx/Dindin.wav may play. Nothing
                                                        // is compared until bestlap exists.
                                                        if ((Pil.TempoSet - sectorTimes[Pil.Settore - 2]) > 0 && bestlap > 0)
                                                        {
                                                            tsett1Arr[pilota].Text = "+" + ((Pil.TempoSet - sectorTimes[Pil.Settore - 2]) / 1000.0).ToString("0.000");
                                                        }
                                                        else if (bestlap > 0 && !Pil.varset && !Pil.partorota)
                                                        {
                                                            tsett1Arr[pilota].Text = ((Pil.TempoSet - sectorTimes[Pil.Settore - 2]) / 1000.0).ToString("0.000");
                                                            tsett1Arr[pilota].ForeColor = Color.Yellow;
                                                            if (toolStripMenuItem1.Checked) { SoundPlayer migliorsett = new SoundPlayer("Sfx/Dindin.wav"); migliorsett.Play(); migliorsett.Dispose(); }
                                                        }

                                                    } else if (!Pil.inbox && Pil.tank > 0 && Pil.Settore > 0 && cuData.sensore == cuData.pilota)
                                                    {
                                                        // This is lap completion. The running lap must
                                                        // exceed tminvar, unless varset is set.
                                                        if (Pil.TempoS + cuData.tempocu - _tempobase - Pil.TempoT + _temporeset > Pil.tminvar || Pil.varset)
                                                        {
                                                            // TempoMedio is a running mean over the Lap -
                                                            // LapPrec laps already counted: with 2 laps at 5000
                                                            // and a new 5600 it becomes (2×5000 + 5600) / 3 =
                                                            // 5200.
                                                            Pil.TempoMedio = ((Pil.Lap - Pil.LapPrec) * Pil.TempoMedio + (Pil.TempoS + cuData.tempocu - _tempobase - Pil.TempoT + _temporeset)) / (Pil.Lap - Pil.LapPrec + 1);
                                                            if (_settori == 1)
                                                            {
                                                                if (_medio) { ttotArr[pilota].Text = (Pil.TempoMedio / 1000.0).ToString("0.000"); }
                                                                else
                                                                {
                                                                    // With a single sector, ttotArr shows either the
                                                                    // mean or the difference to the previous lap. The
                                                                    // previous lap is read back from tgiroArr before
                                                                    // that label is overwritten below.
                                                                    double dif = ((Pil.TempoS + cuData.tempocu - _tempobase - Pil.TempoT + _temporeset) / 1000.0) - Convert.ToDouble(tgiroArr[pilota].Text);
                                                                    ttotArr[pilota].Text = dif > 0 ? "+" + dif.ToString("0.000") : dif.ToString("0.000");
                                                                }
                                                            }
                                                            else if((cuData.tempocu - _tempobase - Pil.TempoT + _temporeset) > 0 && !Pil.varset) { ttotArr[pilota].Text = ((cuData.tempocu - _tempobase - Pil.TempoT + _temporeset) / 1000.0).ToString("0.000"); }
                                                            else { ttotArr[pilota].Text = "-----"; }
                                                            Telz.datiTel[5] = Pil.Settore - 1;
                                                            Pil.Settore = 1;
                                                            Pil.Lap++;
                                                            // With _velox 1000 each lap pulses the LED, the same
                                                            // way box events do with 1002.
                                                            if (_velox == 1000)
                                                            {
                                                                if (_ledstep < _step)
                                                                {
                                                                    ControlUnit.programma(serial_cu, "[al]");
                                                                }
                                                                _ledstep = _step + 15;
                                                            }
                                                            if (_clpro != null) { this.Focus(); }
                                                            // tminvar goes back to _mintgiro, the lower limit
                                                            // checked for the next lap.
                                                            Pil.tminvar = _mintgiro;
                                                            Telz.datiTel[5] = _settori;
                                                            // TempoS becomes the full lap time, and TempoT moves
                                                            // to the current rebased time so the running lap
                                                            // time restarts at 0.
                                                            Pil.TempoS += cuData.tempocu - _tempobase - Pil.TempoT + _temporeset; Pil.TempoT += cuData.tempocu - _tempobase - Pil.TempoT + _temporeset;
                                                            // In a timed race the wall-clock lap (net race time
                                                            // now minus at the previous lap) is compared with
                                                            // TempoS. A TempoS more than 2500 ms longer is
                                                            // replaced by the wall-clock value, and the lap is
                                                            // marked varset. A TeleAvanzate entry then records
                                                            // lane, lap, lap time, race time including the
                                                            // rotation offset, 1 in slot 4 on the first lap
                                                            // after a box stop, tank, and speed × 100 parsed
                                                            // from vmg, or 0 if parsing fails.
                                                            if (_timeRace > 0) { int appr = Pil.TempoProgGiro; Pil.TempoProgGiro = (int)(DateTime.Now - tempogara).TotalMilliseconds - _tempopausa; appr = Pil.TempoProgGiro - appr; if (appr + 2500 < Pil.TempoS) { Pil.varset = true; Pil.TempoS = appr; } TeleAvanzate Tel3 = new TeleAvanzate(); Tel3.datiTelAv[0] = pilota; Tel3.datiTelAv[1] = Pil.Lap; Tel3.datiTelAv[2] = Pil.TempoS; Tel3.datiTelAv[3] = (Pil.numPilRota[0] * _timeRacenp * 1000) + Pil.TempoProgGiro; if (Pil.giriDaBox == 0 && Pil.Lap > 1) { Tel3.datiTelAv[4] = 1; } Tel3.datiTelAv[5] = Pil.tank; try { Tel3.datiTelAv[6] = (int)(100 * Convert.ToDouble(Pil.vmg)); } catch { Tel3.datiTelAv[6] = 0; } TeleAvArr.Add(Tel3); }
                                                            tgiroArr[pilota].Text = (Pil.TempoS / 1000.0).ToString("0.000"); 
                                                            // archivio carries the lap time with two decimals
                                                            // and the separator replaced by a space, whether the
                                                            // culture writes a point or a comma: 5.43 becomes "5
                                                            // 43".
                                                            archivio = (Pil.TempoS / 1000.0).ToString("0.00");
                                                            archivio = archivio.Replace(".", ",");
                                                            archivio = archivio.Replace(",", " ");
                                                            // Without an active speed trap, speed is (_cmpista /
                                                            // 100) divided by the lap seconds, times 3.6: 1200
                                                            // and 4.000 s give 10.80.
                                                            if (_cmpista > 1 && Pil.spdtrp == 0) { veloArr[pilota].Text = ((((_cmpista / 100.0) / Convert.ToDouble(tgiroArr[pilota].Text)) * 3.6)).ToString("00.00"); if (_convvel > 1) { veloArr[pilota].Text = ((((_cmpista / 100.0) / Convert.ToDouble(tgiroArr[pilota].Text)) * 3.6) * _convvel).ToString("00.0"); } veloArr[pilota].ForeColor = Color.White; }
                                                            Pil.tse[_settori - 1] = Pil.TempoS;
                                                            // With bestlap set, the label shows the delta:
                                                            // prefixed with + when slower, and yellow when equal
                                                            // or faster. With no bestlap yet, the else branch
                                                            // shows the full lap time in yellow.
                                                            if ((Pil.TempoS - bestlap) > 0 && bestlap > 0)
                                                            {
                                                                tsett1Arr[pilota].Text = "+" + ((Pil.TempoS - bestlap) / 1000.0).ToString("0.000");
                                                            }
                                                            else
                                                            {
                                                                tsett1Arr[pilota].Text = ((Pil.TempoS - bestlap) / 1000.0).ToString("0.000");
                                                                tsett1Arr[pilota].ForeColor = Color.Yellow;
                                                            }
                                                            if (dannoAutoToolStripMenuItem.Checked) { SoundPlayer Giro = new SoundPlayer("Sfx/Lap.wav"); Giro.Play(); Giro.Dispose(); }
                                                            // A personal best counts only for a lap that is not
                                                            // varset and not the first after a rotation.
                                                            if (Pil.TempoP > Pil.TempoS || Pil.TempoP == 0)
                                                            {
                                                                if (!Pil.varset)
                                                                {
                                                                    if (!Pil.partorota)
                                                                    {
                                                                        Pil.TempoPex = Pil.TempoP;
                                                                        Pil.TempoP = Pil.TempoS; Pil.lapbestlap = Pil.Lap;
                                                                        // TempoPex keeps the previous personal best, while
                                                                        // BTempoP, together with the lane number in corBl,
                                                                        // keeps the lane's best overall.
                                                                        if (Pil.BTempoP > Pil.TempoP || Pil.BTempoP == 0) { Pil.BTempoP = Pil.TempoP; Pil.corBl = pilota + 1; }
                                                                        // The BestLap sound plays only for a personal best
                                                                        // that is still slower than bestlap.
                                                                        if (giroMigliorePilotaToolStripMenuItem.Checked && Pil.Lap > 1 && Pil.TempoP > bestlap) { SoundPlayer MigliorP = new SoundPlayer("Sfx/BestLap.wav"); MigliorP.Play(); MigliorP.Dispose(); }
                                                                        APPODIS += "*";
                                                                        bestArr[pilota].Text = (Pil.TempoP / 1000.0).ToString("0.000");
                                                                    }
                                                                    else if (Pil.partorota && Pil.TempoP == 0)
                                                                    {
                                                                        // A lane whose first lap came right after a rotation
                                                                        // and has no best yet gets TempoS + 9999, which
                                                                        // gives it a best that a normal lap can beat.
                                                                        Pil.TempoP = Pil.TempoS + 9999;
                                                                    }
                                                                }
                                                            }
                                                            // A lane damaged with the fuel-leak label loses 50
                                                            // more each lap.
                                                            if (_fuel && Pil.indanno) { if (nomiarr[pilota].Text == "Serbatoio" || nomiarr[pilota].Text == "Fuel_lost") { Pil.tank -= 50; } }
                                                            // Per-lap fuel use follows the first matching model.
                                                            // The first is fuelgiro × 10. The second uses a
                                                            // target _temFuel, with a curve that falls as the
                                                            // lap gets slower: 400 ms slower gives a fourth root
                                                            // of 4.472 and nn = (11 - 4.472 × 10/7.401) × 10 =
                                                            // 49.6, so with the second term 1 it adds 40 to
                                                            // _cons after truncation. The third, without
                                                            // _temFuel after lap 2, adds 10 to _cons for each
                                                            // threshold the gap to bestlap is under (100, 250,
                                                            // 500, 750, 1200, 1800 ms), so a 300 ms gap adds 40.
                                                            // _xFuel > 1 divides (consdif + 1) by _xFuel, with a
                                                            // minimum of 1.
                                                            if (_fuel && fuelgiro > 0) { Pil.tank -= fuelgiro * 10; }
                                                            else if (_fuel && _temFuel > 0) { int consdif = _cons[pilota]; double cc = Math.Sqrt(Math.Sqrt((Math.Max(1, Math.Min(Pil.TempoS - _temFuel, 3000))))); double nn = (11 - (cc * (10 / 7.401))) * 10; consdif += (int)(nn + Math.Min(17, Math.Max(1, (400 - (Pil.TempoS - _temFuel)) / 10)) - 10); if (_xFuel > 1) { consdif = Math.Max(1, (consdif + 1) / _xFuel); } Pil.tank -= consdif; } else if (_fuel && _temFuel == 0 && Pil.Lap > 2) { int consdif = _cons[pilota]; if ((Pil.TempoS - bestlap) < 100) { consdif += 10; } if ((Pil.TempoS - bestlap) < 250) { consdif += 10; } if ((Pil.TempoS - bestlap) < 500) { consdif += 10; } if ((Pil.TempoS - bestlap) < 750) { consdif += 10; } if ((Pil.TempoS - bestlap) < 1200) { consdif += 10; } if ((Pil.TempoS - bestlap) < 1800) { consdif += 10; } if (_xFuel > 1) { consdif = Math.Max(1, (consdif + 1) / _xFuel); } Pil.tank -= consdif; }
                                                            // In a race, a lap more than 1.95 times the personal
                                                            // best turns the lap label DarkRed, once the lane
                                                            // has counted at least one lap since its last box
                                                            // stop. The next normal lap clears it.
                                                            if (Pil.giriDaBox > 0 && _garozzo && !_qual && !Pil.varset && Pil.TempoS > Pil.TempoP * 1.95 && Pil.TempoP > 0 && Pil.Lap > 1) { if (giroLentoToolStripMenuItem.Checked) { SoundPlayer GLento = new SoundPlayer("Sfx/Girolento.wav"); GLento.Play(); }; tgiroArr[pilota].BackColor = Color.DarkRed; }
                                                            else if (tgiroArr[pilota].BackColor == Color.DarkRed) { tgiroArr[pilota].BackColor = Color.Transparent; }
                                                            // giriDaBox counts laps since the last box stop and
                                                            // drives the damage chance above.
                                                            Pil.giriDaBox++;
                                                            // A new overall best moves the old value to
                                                            // bestlapEX, and only laps that are not varset and
                                                            // not the first after a rotation qualify.
                                                            if (bestlap > Pil.TempoP || bestlap == 0)
                                                            {
                                                                if (!Pil.varset && !Pil.partorota)
                                                                {
                                                                    bestlapEX = bestlap;
                                                                    // This lap's sector values, each at least 1, are
                                                                    // copied into sectorTimes for the sector
                                                                    // comparisons.
                                                                    bestlap = Pil.TempoP; for (int copy = 0; copy < _settori; copy++) { sectorTimes[copy] = Math.Max(1, Pil.tse[copy]); }
                                                                    if (giroMiglioreToolStripMenuItem.Checked && Pil.Lap > 1) { SoundPlayer MigliorL = new SoundPlayer("Sfx/BestLapAll.wav"); MigliorL.Play(); MigliorL.Dispose(); };
                                                                    // The announcement includes the time only when it is
                                                                    // above 4250 ms, written with a space in place of
                                                                    // the separator.
                                                                    appo = (englishVoice ? "Fastest lap by " + Pil.Nome : Globals._girovelocedi + Pil.Nome) + (Pil.TempoP > 4250 ? ", " + (Pil.TempoP / 1000.0).ToString("0.00").Replace(".", ",").Replace(",", " ") : "");
                                                                    APPODIS += "*";
                                                                    for (int fli = 0; fli < 6; fli++) { bestArr[fli].BackColor = Color.Transparent; }
                                                                    bestArr[pilota].BackColor = Color.Yellow;
                                                                }
                                                            }
                                                            if (!scrivoCG)
                                                            {
                                                                settArr[pilota].Text = Pil.Settore.ToString();
                                                            }
                                                            // In qualifying, or outside race mode for a lane
                                                            // with a best lap, the gap is measured to bestlap
                                                            // and positions follow best laps.
                                                            if (_qual || (!_garozzo && Pil.TempoP < 9999999))
                                                            {
                                                                Pil.gap = Pil.TempoP - bestlap; gapArr[pilota].Text = "+" + (Pil.gap / 1000.0).ToString("0.000");
                                                                calcoloposArrBL(Pil);
                                                                if (_avviaQ) { posArr[pilota].Text = riordinoposaq(Pil).ToString(); }
                                                            }
                                                            Telz.datiTel[1] = Pil.Lap;
                                                            // This announces 5 laps left when the leader reaches
                                                            // that point in a lap race before _finegara.
                                                            if (Pil.Lap + 5 == _giri && _garozzo && !_qual && !_finegara && Pil.Pos == 1)
                                                            {
                                                                appo = englishVoice ? "5 laps to go" : "5 " + Globals._appgirt;
                                                            }
                                                            // The last-lap message goes to any lane starting its
                                                            // last lap. With _f1mod, the leader gets the
                                                            // race-wide version instead.
                                                            if (Pil.Lap + 1 == _giri && _garozzo && !_finegara)
                                                            {
                                                                if (ultimoGiroToolStripMenuItem.Checked && Pil.Pos == 1) { SoundPlayer LastLap = new SoundPlayer("Sfx/LastLap.wav"); LastLap.Play(); LastLap.Dispose(); }
                                                                if (_f1mod && Pil.Pos == 1) { appo = englishVoice ? "Last lap of the race" : Globals._ultimogdg; }
                                                                else { appo = englishVoice ? "Last lap for " + Pil.Nome : Globals._ultimogp + Pil.Nome; }
                                                            }
                                                            Telz.datiTel[2] = Pil.TempoS;
                                                            // TempoSex takes a lap that beats the previous
                                                            // personal best, and TempoSpre keeps this lap. The
                                                            // accumulators then restart for the next lap.
                                                            if (Pil.TempoS < Pil.TempoPex || Pil.TempoPex == 0)
                                                            {
                                                                Pil.TempoSex = Pil.TempoS;
                                                            }
                                                            Pil.TempoSpre = Pil.TempoS;
                                                            Pil.TempoS = 0; Pil.TempoSet = 0;
                                                            // This reads as (Lap == _giri in race mode) or
                                                            // _finegara. After a timed race ends, a lane
                                                            // finishes at its next lap line.
                                                            if (Pil.Lap == _giri && _garozzo || _finegara)
                                                            {
                                                                if (_timeRace > 0 && terminagiro) {
                                                                    Pil.TempoRota -= Pil.TdaFine;
                                                                    // In a timed race with terminagiro, the finishing
                                                                    // lane gets TdaFine = ms since finecorsa minus both
                                                                    // pause offsets, with a minimum of 1, and it is
                                                                    // stopped.
                                                                    Pil.TdaFine=Math.Max(1,(int)(DateTime.Now - finecorsa).TotalMilliseconds - _tpausfinefudo-_tpausfinefudo2);
                                                                    ControlUnit.programma(serial_cu, "[" + (pilota + 1) + "s]");
                                                                    ttotArr[pilota].BackColor = Color.Maroon;
                                                                    nomiarr[pilota].BackColor = Color.Maroon;
                                                                    gapArr[pilota].Text = "STOP";
                                                                    // With preciso, the first finisher stores its
                                                                    // control-unit time and TdaFine, and later finishers
                                                                    // are capped at that TdaFine plus the control-unit
                                                                    // time since. A first finisher at 800 with
                                                                    // control-unit time 100000, and a later one at
                                                                    // 102500 with 3000 measured, keeps min(3000, 3300) =
                                                                    // 3000.
                                                                    if (preciso && tempoCuTdaprimo == 0) { tempoCuTdaprimo = cuData.tempocu; _tpausfinefudo2 = _tpausfinefudo; _tpausfinefudo = 0; TdaPrimo[0] = Pil.TdaFine; }
                                                                    else if (preciso && tempoCuTdaprimo > 1) { Pil.TdaFine = Math.Max(1,Math.Min(Pil.TdaFine, TdaPrimo[0] + (cuData.tempocu - tempoCuTdaprimo)-_tpausfinefudo)); }
                                                                    ttotArr[pilota].Text = (Pil.TdaFine/1000.0).ToString("0.000");
                                                                }
                                                                else if (_timeRace == 0) { ControlUnit.programma(serial_cu, "[" + (pilota + 1) + "s]"); ControlUnit.programma(serial_cu, "[" + (pilota + 1) + "]0"); }
                                                                if (Pil.Pos == 1 && !_qual && _timeRace == 0) { appo = englishVoice ? Pil.Nome + " win the race!" : Pil.Nome + Globals._vincelg; }
                                                                // With _f1mod, the leader finishing sets _finegara,
                                                                // so every other lane finishes at its next lap line.
                                                                if (Pil.Pos == 1 && _f1mod) { _finegara = true; }
                                                                picFinArr[pilota].Visible = true; Pil.finegara = true;
                                                                if (fineSessioneToolStripMenuItem.Checked && Pil.Pos == 1 && _timeRace == 0) { SoundPlayer Vittoria = new SoundPlayer("Sfx/Vittoria.wav"); Vittoria.Play(); Vittoria.Dispose(); }
                                                            }
                                                            // While an automatic restart is pending, each lane
                                                            // is stopped at its lap line and shown finished,
                                                            // which is what the restart check near the clock
                                                            // waits for.
                                                            if (_restartpaut) { ControlUnit.programma(serial_cu, "[" + (pilota + 1) + "s]"); picFinArr[pilota].Visible = true; }
                                                            if (Pil.varset) { Pil.varset = false; }
                                                            if (timingBoard != null && Pil.Lap > 0)
                                                            {
                                                                timingBoard.aggLap(Pil.ID, Pil.Lap, tgiroArr[pilota].Text, ttotArr[pilota].Text, veloArr[pilota].Text, bestArr[pilota].Text, 0);
                                                            }
                                                            Pil.partorota = false;
                                                            // MsgApp text is built for lanes with a best lap
                                                            // over 5 s, and the first matching case wins. Time
                                                            // reminders match in a window after each mark that
                                                            // is TempoP/900 seconds wide: with TempoP 9000, the
                                                            // 2-minute reminder fires while 120 to 130 s remain.
                                                            if (AppVocale.Checked && Pil.TempoP > 5000)
                                                            {
                                                                if (_garozzo && _timeRace > 0 && (_timeRace - (DateTime.Now - tempogara).TotalSeconds) > 120 && (_timeRace - (DateTime.Now - tempogara).TotalSeconds) < 120 + Pil.TempoP / 900) { archivio += englishVoice ? ", 2 minuts to go" : ", 2 " + Globals._appmint; goto blu; }
                                                                else if (_garozzo && _timeRace > 0 && (_timeRace - (DateTime.Now - tempogara).TotalSeconds) > 180 && (_timeRace - (DateTime.Now - tempogara).TotalSeconds) < 180 + Pil.TempoP / 900) { archivio += englishVoice ? ", 3 minuts to go" : ", 3 " + Globals._appmint; goto blu; }
                                                                else if (_garozzo && _timeRace > 0 && (_timeRace - (DateTime.Now - tempogara).TotalSeconds) > 60 && (_timeRace - (DateTime.Now - tempogara).TotalSeconds) < 60 + Pil.TempoP / 900) { archivio += englishVoice ? ", 1 minut to go" : ", " + Globals._unminalt; goto blu; }
                                                                else if (_garozzo && _timeRace == 0 && (_giri - Pil.Lap) == 5) { archivio += englishVoice ? ", 5 laps to go" : ", 5 " + Globals._appgirt; }
                                                                else if (_garozzo && _timeRace == 0 && (_giri - Pil.Lap) == 10) { archivio += englishVoice ? ", 10 laps to go" : ", 10 " + Globals._appgirt; }
                                                                else if (_garozzo && Pil.Lap % 5 == 0) { archivio = archivio + (englishVoice ? " . lap" : " . " + Globals._appgiro + " ") + Pil.Lap.ToString(); }
                                                                else if (Pil.Pos > 1 && _garozzo && Math.Abs(Pil.gapApp - Pil.gap) > 500) { if (Pil.gap <= bestlap) { archivio = archivio + " . +" + (Pil.gap / 1000.0).ToString("0.00"); Pil.gapApp = Pil.gap; } else if (Math.Abs(Pil.gapApp - Pil.gap) > bestlap) { archivio = archivio + " . " + gapArr[pilota].Text; Pil.gapApp = Pil.gap; } }
                                                                // Position changes are added after any of the cases
                                                                // above. With scrivoCG, the number shown in settArr
                                                                // is used as the position, because sectors are not
                                                                // written there in that mode.
                                                                blu:
                                                                if (scrivoCG && settArr[pilota].Visible)
                                                                {
                                                                    int posizioneInizioSessione = Convert.ToInt32(settArr[pilota].Text);
                                                                    if (_garozzo && !_qual && posizioneInizioSessione != Pil.PosApp) { archivio += (englishVoice ? ". Position number: " : "." + Globals._posizia) + settArr[pilota].Text; Pil.PosApp = Convert.ToInt32(settArr[pilota].Text); }
                                                                }
                                                                else if (_garozzo && !_qual && Pil.Pos != Pil.PosApp && !scrivoCG) { archivio += (englishVoice ? ". Position number: " : "." + Globals._posizia) + Pil.Pos.ToString(); Pil.PosApp = Pil.Pos; }
                                                            }
                                                        }
                                                    }
                                                    // Position, gap and the speed slot (0 when there was
                                                    // no reading) complete the Telemetria record. It is
                                                    // added for every event that gets this far.
                                                    Telz.datiTel[3] = Pil.Pos;
                                                    Telz.datiTel[4] = Pil.gap;
                                                    Telz.datiTel[7] = (Telz.datiTel[7] > 0) ? Telz.datiTel[7] : 0;
                                                    TeleArr.Add(Telz);
                                                }
                                                // Predicted laps = _timeRacenp seconds divided by
                                                // the mean lap, plus LapPrec. 300 s at 6000 ms gives
                                                // 50 + LapPrec, shown after the lap count between
                                                // bars.
                                                if (_previsione && _timeRace > 0 && !_qual && Pil.TempoMedio > 0) {
                                                    int prev = (_timeRacenp * 1000) / Pil.TempoMedio + Pil.LapPrec;
                                                    giriArr[pilota].Text = Pil.Lap.ToString() + " |" + prev.ToString()+"|";
                                                }
                                                else { giriArr[pilota].Text = Pil.Lap.ToString(); }
                                                if (AppVocale.Checked && archivio.Length > 1)
                                                {

                                                    // The three-character marker is built from ? for low
                                                    // fuel and * for each personal or overall best,
                                                    // padded with dashes: "?*" becomes "?*-".
                                                    if (_fuel && tankArr[pilota].Value < _avvisoBenza) { APPODIS = "?" + APPODIS; }
                                                    APPODIS += "---"; APPODIS = APPODIS.Substring(0, 3);
                                                    // _nmex cycles from 1 to 98 and is written with two
                                                    // digits in front of the marker.
                                                    _nmex++; if (_nmex > 98) { _nmex = 1; }
                                                    try
                                                    {
                                                        // There is one file per upper-cased driver name
                                                        // under MsgApp, and it is replaced each time. Write
                                                        // errors are ignored.
                                                        StreamWriter Mex = new StreamWriter(Application.StartupPath + "\\MsgApp\\" + Pil.Nome.ToUpper() + ".txt");
                                                        Mex.WriteLine(_nmex.ToString("00") + APPODIS + archivio);
                                                        Mex.Close();
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                // Outside race mode with _vLap, the lap time is
                                                // spoken truncated to hundredths: 5.437 becomes "5
                                                // 43".
                                                if (_vLap && !_qual && !_garozzo && cuData.sensore == cuData.pilota) { appo = (Math.Floor(Pil.TempoSpre / 1000d * 100) / 100).ToString("0.00"); appo = appo.Replace(".", ","); appo = appo.Replace(",", " "); }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Every goto e1 lands here, skipping the rest of event handling. The fuel display
                // and session checks below run on every tick.
                e1:
                if (_fuel)
                {
                    for (int z1 = 0; z1 < 6; z1++)
                    {
                        // An empty tank is clamped at 0. In _real mode it gets level 6 with
                        // _basepower - 50 - 5 × _fuelperf, which also keeps the lane out of random
                        // damage.
                        if (Pilo[z1].tank <= 0) {
                            Pilo[z1].tank = 0;
                            if (_real && Pilo[z1].progPrest != 6)
                            {
                                Pilo[z1].progPrest = 6; ControlUnit.programma(serial_cu, "[" + (z1 + 1) + "]" + (_basepower - 50 - (_fuelperf * 5)).ToString());
                            }
                            
                        }
                        // The empty marker 1 is shown as 0, and a percentage computed as (Value +
                        // 9) / 10 is drawn over the control.
                        if (Pilo[z1].tank == 1) { tankArr[z1].Value = 0; } else { tankArr[z1].Value = Pilo[z1].tank; }
                        {
                            try
                            {
                            using Graphics Slaida = tankArr[z1].CreateGraphics(); using Font carattere = new Font("Verdana", 26, FontStyle.Regular); Slaida.DrawString(((tankArr[z1].Value + 9) / 10).ToString() + "%", carattere, Brushes.WhiteSmoke, new PointF(tankArr[z1].Width / 2 - 30, tankArr[z1].Height / 2 - 16));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                if (semaforo == null && _timeRace > 0 && _garozzo && !_finegara)
                {
                    // The one-minute warning fires only on a tick that lands in the 100 ms window
                    // between 60000 and 60100 ms before the end.
                    if ((_timeRace * 1000 - (DateTime.Now - tempogara).TotalMilliseconds) > 60000 && (_timeRace * 1000 - (DateTime.Now - tempogara).TotalMilliseconds) < 60100)
                    {
                        appo = englishVoice ? "1 minut to go" : Globals._unminalt;
                        Orologio.ForeColor = System.Drawing.Color.OrangeRed;
                    }
                }
                // Messages of two characters or fewer are not spoken.
                if (_voce && appo.Length > 2)
                {
                    // A message replaces one still being spoken on the same synthesizer; otherwise
                    // a fresh synthesizer is created for it.
                    if (_vocal != null && _vocal.State == SynthesizerState.Speaking)
                    {
                        _vocal.SpeakAsyncCancelAll();
                    }
                    else
                    {
                        _vocal?.Dispose();
                        _vocal = new SpeechSynthesizer();
                    }
                    _vocal.SpeakAsync(appo);
                }

                if (!_finegara && _timeRace > 0)
                {
                    // A timed race ends when wall time since tempogara reaches _timeRace seconds
                    // and _giri is above 999999. Without terminagiro all lanes are stopped at
                    // once, and finecorsa marks the moment used for the hold times.
                    if ((int)(DateTime.Now - tempogara).TotalMilliseconds >= _timeRace * 1000 && _giri > 999999 && _garozzo && semaforo == null)
                    {
                        _finegara = true;
                        if (!terminagiro) { ControlUnit.programma(serial_cu, "[s]"); }
                        finecorsa = DateTime.Now;
                        if (ultimoGiroToolStripMenuItem.Checked && terminagiro) { SoundPlayer LastLap = new SoundPlayer("Sfx/LastLap.wav"); LastLap.Play(); LastLap.Dispose(); }
                    }

                }
                // Two seconds after the end, every lane is finished when terminagiro is off. With
                // terminagiro on, only lanes with no best lap are finished here, and the others
                // finish at their lap line.
                if ((DateTime.Now - finecorsa).TotalSeconds >= 2 && _finegara && _timeRace > 0)
                {
                    if (!terminagiro)
                    {
                        for (int qq = 0; qq < 6; qq++) { Pilo[qq].finegara = true; }
                    }
                    else
                    {
                        for (int qq = 0; qq < 6; qq++) { if (Pilo[qq].TempoP == 0) { Pilo[qq].finegara = true; } }
                    }
                }

                // When all six lanes are finished in a race that has started, timing stops and the
                // results open.
                if (_garozzo && _tempobase > 0 && driverA.finegara && driverB.finegara && driverC.finegara && driverD.finegara && driverE.finegara && driverF.finegara)
                {
                    timer1_stat = false;
                    ControlUnit.programma(serial_cu, "[s]");
                    apro_risultati();
                }
                // With AccettaOff checked, an MsgApp/OFF file sends p once, guarded by _tOff. Its
                // first character, 1 to 6, picks the lane that gets hopremutostop and, with
                // _penApp, an extra uscite. Each file is deleted after use, and errors are
                // ignored.
                if (AccettaOff.Checked)
                {
                    if (semaforo == null && !_tOff && File.Exists("MsgApp/OFF"))
                    {
                        _tOff = true;
                        StreamReader Off = new StreamReader("MsgApp/OFF");
                        try
                        {
                            // The first character minus one is the lane index, so "3" selects
                            // index 2; unreadable content skips straight to closing the file.
                            int numoff = (Convert.ToInt32(Off.ReadLine().Substring(0, 1)) - 1);
                            if (_uscite > 0 && _penApp && Pilo[numoff].Nome != "-") { Pilo[numoff].uscite++; }
                            Pilo[numoff].hopremutostop = true;
                        }
                        catch { }
                        Off.Close();
                        ControlUnit.programma(serial_cu, "[p]");
                        try { File.Delete("MsgApp/OFF"); } catch { }
                    }
                    else if (semaforo != null && File.Exists("MsgApp/ON"))
                    {
                        // An MsgApp/ON file found while semaforo is open sends v.
                        ControlUnit.programma(serial_cu, "[v]");
                        try { File.Delete("MsgApp/ON"); } catch { }
                    }
                }
            }
        }




    }
}
