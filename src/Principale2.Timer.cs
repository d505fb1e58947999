/*
 * Runs a six-slot race display on a timer, using the race state held on this form. timer1_Tick
 * works in a fixed order each tick: it closes the semaforo form, paints countdowns and uscite
 * countdowns, updates the race clock and automatic pauses, reads one controller event into
 * CarState, runs fuel, setting, warning, damage and blink logic, and calls HandleCarSignal for
 * state-1 events. HandleCarSignal handles one sensor event for slot CarState.pilota: box visits
 * and refuelling, speed trap, sectors and laps, gaps, fuel use, finishing, telemetry and the
 * MsgApp driver text. _step counts ticks and times blinking and _ledstep, tempogara anchors
 * wall-clock race time, _tempobase with _temporeset rebases the controller's tempocu, and text
 * carries one sentence to speak.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Threading;

namespace FenvaNex
{
    public partial class Principale2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Called on every tick, and the order of the body matters. _step is compared in many
        /// places before it is incremented near the end. The serial read comes before
        /// HandleCarSignal so CarState is current. text is read only once, at the very end, so a
        /// later assignment in the same tick replaces an earlier one.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // A cleared timer1_stat stops the timer and returns at once. The automatic-restart,
            // false-start and all-finished paths clear it, so this is how ticking ends before
            // resetta or apro_risultati take over.
            if (!timer1_stat)
            {
                timer1.Stop();
                timer1.Enabled = false;
                return;
            }
            if (timer1_stat)
            {
                // Holds at most one sentence for the speech synthesizer. It is spoken only if it
                // ends up longer than two characters.
                string text = "";
                // After chiudosema is raised, the semaforo form stays open until more than 250 ms
                // have passed since temposema. Nulling semaforo matters beyond the display: most
                // later checks use semaforo == null as the running condition, so fuel, damage,
                // uscite countdowns and the race clock work from here on.
                if (this.chiudosema && (DateTime.Now - this.temposema).TotalMilliseconds > 250 && this.semaforo != null)
                {
                    this.chiudosema = false;
                    this.semaforo.Close();
                    this.semaforo = null;
                    this.semapicbox.Visible = false;
                }
                // Final countdown for terminagiro races. It runs only in a started race (_start,
                // _garozzo, not _qual) with no semaforo form. For each slot still counting, the
                // time left is TdaFine plus _tempopausa minus the milliseconds since tempogara.
                // That time is written to ttotArr and painted as a growing whole-second digit on
                // picArr.
                if (this.terminagiro && this._start && this._garozzo && !this._qual && this.semaforo == null)
                {
                    for (int index = 0; index < 6; ++index)
                    {
                        // tdafisconta becomes true when the slot's countdown reaches zero below,
                        // and finegara marks a finished slot. Either flag removes the slot from
                        // this loop for good.
                        if (!this.Pilo[index].tdafisconta && !this.Pilo[index].finegara)
                        {
                            // "[<slot>s]" goes to ControlUnit.programma on every tick while
                            // TdaFine is positive or start uscite remain. Slots are numbered from
                            // 1 in these strings, so index 0 builds "[1s]".
                            if (this.Pilo[index].TdaFine > 0 || this._uscite > 0 && this._scontaPenPart && this.Pilo[index].uscite > 0)
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "s]");
                            // While start uscite are being worked off, _tempostgo seconds per unit
                            // are added to the countdown. The slot therefore keeps counting past
                            // its own TdaFine until those units are gone.
                            if (this._uscite > 0 && this._scontaPenPart && this.Pilo[index].uscite > 0)
                            {
                                // uscinit only ever rises to the slot's uscite. The added time
                                // therefore keeps the largest count seen, and the countdown does
                                // not jump down when the uscite block below decrements uscite.
                                if (this.uscinit[index] < this.Pilo[index].uscite)
                                    this.uscinit[index] = this.Pilo[index].uscite;
                                // Example: _tempostgo 5, uscinit 2, TdaFine 3000, _tempopausa 0
                                // and 4000 ms since tempogara give (10000 + 3000 - 4000) / 1000,
                                // shown as "9.000".
                                this.ttotArr[index].Text = ((double)(this._tempostgo * 1000 * this.uscinit[index] + this.Pilo[index].TdaFine + this._tempopausa - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0).ToString("0.000");
                                // Any exception from the painting below is swallowed, so one
                                // slot's drawing cannot stop the rest of the tick.
                                try
                                {
                                    // dimcharLastInt is the whole-second value shown in the
                                    // picture box. Adding 0.9 before truncating means 8.2 s shows
                                    // 9 while 8.05 s shows 8. When the value changes, dimchar
                                    // restarts at 0 and the box is refreshed, which erases the old
                                    // digit and starts the grow-in for the new one.
                                    if (this.dimcharLastInt[index] != (int)((double)(this._tempostgo * 1000 * this.uscinit[index] + this.Pilo[index].TdaFine + this._tempopausa - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0 + 0.9))
                                    {
                                        this.dimcharLastInt[index] = (int)((double)(this._tempostgo * 1000 * this.uscinit[index] + this.Pilo[index].TdaFine + this._tempopausa - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0 + 0.9);
                                        this.dimchar[index] = 0;
                                        this.picArr[index].Refresh();
                                    }
                                    // dimchar rises by 10 per tick, and the font uses the smaller
                                    // of dimchar and fontSize. A new digit is therefore drawn at
                                    // 10, 20, 30 points and so on until it reaches its cap.
                                    this.dimchar[index] += 10;
                                    // The cap shrinks with the digit count so the value fits the
                                    // box: 120 is drawn at 40 points, 45 at 55 and 7 at 70.
                                    int fontSize = this.dimcharLastInt[index] > 99 ? 40 : (this.dimcharLastInt[index] > 9 ? 55 : 70);
                                    // With an image loaded (path longer than one character), the
                                    // box is refreshed before every draw, because repainting the
                                    // image wipes the previous digit. Without an image, the digit
                                    // is redrawn only while dimchar is below 80, which is the
                                    // seven ticks at 10 to 70 after a change; the last drawing
                                    // then stays.
                                    if (this.picArr[index].ImageLocation.Length > 1)
                                    {
                                        this.picArr[index].Refresh();
                                        using Graphics conta = this.picArr[index].CreateGraphics();
                                        using Font carattere = new Font("Verdana", Math.Min(fontSize, this.dimchar[index]), FontStyle.Bold);
                                        // The box is filled with the name label's ForeColor as
                                        // background, and the number is drawn in black, offset 5
                                        // px left and 8 px up.
                                        conta.Clear(this.nomiarr[index].ForeColor);
                                        conta.DrawString(this.dimcharLastInt[index].ToString(), carattere, Brushes.Black, new PointF(-5f, -8f));
                                    }
                                    else if (this.dimchar[index] < 80)
                                    {
                                        using Graphics conta = this.picArr[index].CreateGraphics();
                                        using Font carattere = new Font("Verdana", Math.Min(fontSize, this.dimchar[index]), FontStyle.Bold);
                                        conta.Clear(this.nomiarr[index].ForeColor);
                                        conta.DrawString(this.dimcharLastInt[index].ToString(), carattere, Brushes.Black, new PointF(-5f, -8f));
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Without start uscite, the countdown is TdaFine plus _tempopausa
                                // minus the time since tempogara. Example: TdaFine 5000,
                                // _tempopausa 2000 and 6500 ms elapsed show "0.500".
                                this.ttotArr[index].Text = ((double)(this.Pilo[index].TdaFine + this._tempopausa - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0).ToString("0.000");
                                try
                                {
                                    // Same whole-second rule as the branch above. 0.5 s plus 0.9
                                    // truncates to 1, so the digit reads 1 until less than 0.1 s
                                    // remains.
                                    if (this.dimcharLastInt[index] != (int)((double)(this.Pilo[index].TdaFine + this._tempopausa - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0 + 0.9))
                                    {
                                        this.dimcharLastInt[index] = (int)((double)(this.Pilo[index].TdaFine + this._tempopausa - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0 + 0.9);
                                        this.dimchar[index] = 0;
                                        this.picArr[index].Refresh();
                                    }
                                    this.dimchar[index] += 10;
                                    int fontSize = this.dimcharLastInt[index] > 99 ? 40 : (this.dimcharLastInt[index] > 9 ? 55 : 70);
                                    if (this.picArr[index].ImageLocation.Length > 1)
                                    {
                                        this.picArr[index].Refresh();
                                        using Graphics conta = this.picArr[index].CreateGraphics();
                                        using Font carattere = new Font("Verdana", Math.Min(fontSize, this.dimchar[index]), FontStyle.Bold);
                                        conta.Clear(this.nomiarr[index].ForeColor);
                                        conta.DrawString(this.dimcharLastInt[index].ToString(), carattere, Brushes.Black, new PointF(-5f, -8f));
                                    }
                                    else if (this.dimchar[index] < 80)
                                    {
                                        using Graphics conta = this.picArr[index].CreateGraphics();
                                        using Font carattere = new Font("Verdana", Math.Min(fontSize, this.dimchar[index]), FontStyle.Bold);
                                        conta.Clear(this.nomiarr[index].ForeColor);
                                        conta.DrawString(this.dimcharLastInt[index].ToString(), carattere, Brushes.Black, new PointF(-5f, -8f));
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // The countdown ends once TdaFine plus _tempopausa milliseconds have
                            // passed since tempogara and no start uscite time is owed. That holds
                            // when _scontaPenPart is off, when the slot has no uscite left, or
                            // when _uscite is 0. The slot is then marked tdafisconta so it leaves
                            // the loop, "[<slot>c]" is sent, and its labels and picture are
                            // cleared.
                            if (this.Pilo[index].TdaFine + (double)this._tempopausa <= (DateTime.Now - this.tempogara).TotalMilliseconds && (!this._scontaPenPart || (this._scontaPenPart && this._uscite > 0 && this.Pilo[index].uscite == 0 || this._scontaPenPart && this._uscite == 0)))
                            {
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "c]");
                                this.Pilo[index].tdafisconta = true;
                                // tminvar is raised to at least _mintgiro. HandleCarSignal ignores
                                // a finish crossing until the lap time exceeds it.
                                this.Pilo[index].tminvar = Math.Max(this._mintgiro, this.Pilo[index].tminvar);
                                this.nomiarr[index].BackColor = Color.Transparent;
                                this.ttotArr[index].BackColor = Color.Transparent;
                                this.ttotArr[index].Text = "0.000";
                                this.picArr[index].Refresh();
                                // dimchar returns to 0 so a later countdown on this slot grows in
                                // from the smallest size again.
                                this.dimchar[index] = 0;
                            }
                        }
                    }
                }
                // Start uscite countdown. It needs a limit (_uscite > 0), _scontaPenPart on, a
                // started race and no semaforo form. Each slot with units left and scontapar still
                // false works them off one at a time, timed from tempogaragiri rather than
                // tempogara. A slot with no units gets scontapar straight away in the else branch,
                // which the pause block below relies on.
                if (this._uscite > 0 && this._scontaPenPart && (this.semaforo == null && this._start))
                {
                    for (int index = 0; index < 6; ++index)
                    {
                        // scontapar marks a slot whose start units are done. Once it is set, the
                        // slot is skipped here for the rest of the race.
                        if (this.Pilo[index].uscite > 0 && !this.Pilo[index].scontapar)
                        {
                            // Slots named "-" get no display here, but their uscite still count
                            // down through the check further below.
                            if (this.Pilo[index].Nome != "-")
                            {
                                this.driverGroupBoxes[index].Visible = true;
                                // With terminagiro, this block writes ttotArr only once TdaFine is
                                // below 1. That keeps it from writing the same label as the final
                                // countdown above.
                                if (!this.terminagiro || this.terminagiro && this.Pilo[index].TdaFine < 1)
                                {
                                    if (this.uscinit[index] < this.Pilo[index].uscite)
                                        this.uscinit[index] = this.Pilo[index].uscite;
                                    // Example: _tempostgo 5, uscinit 3, _tempopausa 0 and 7000 ms
                                    // since tempogaragiri give 15000 - 7000 = 8000 ms, shown as
                                    // "8.00". Math.Max holds the label at 0.00 once the time is
                                    // used up, which is what the last-unit test below reads.
                                    this.ttotArr[index].Text = Math.Max(0.0, (double)(this._tempostgo * 1000 * this.uscinit[index] + this._tempopausa - (DateTime.Now - this.tempogaragiri).TotalMilliseconds) / 1000.0).ToString("0.00");
                                    try
                                    {
                                        // The whole-second digit follows the same 0.9 rule but
                                        // uses the unclamped time, so it can reach 0 or less while
                                        // the label shows 0.00.
                                        if (this.dimcharLastInt[index] != (int)((double)(this._tempostgo * 1000 * this.uscinit[index] + this._tempopausa - (DateTime.Now - this.tempogaragiri).TotalMilliseconds) / 1000.0 + 0.9))
                                        {
                                            this.dimcharLastInt[index] = (int)((double)(this._tempostgo * 1000 * this.uscinit[index] + this._tempopausa - (DateTime.Now - this.tempogaragiri).TotalMilliseconds) / 1000.0 + 0.9);
                                            this.dimchar[index] = 0;
                                            this.picArr[index].Refresh();
                                        }
                                        this.dimchar[index] += 10;
                                        int fontSize = this.dimcharLastInt[index] > 99 ? 40 : (this.dimcharLastInt[index] > 9 ? 55 : 70);
                                        if (this.picArr[index].ImageLocation.Length > 1)
                                        {
                                            this.picArr[index].Refresh();
                                            using Graphics conta = this.picArr[index].CreateGraphics();
                                            using Font carattere = new Font("Verdana", Math.Min(fontSize, this.dimchar[index]), FontStyle.Bold);
                                            conta.Clear(this.nomiarr[index].ForeColor);
                                            conta.DrawString(this.dimcharLastInt[index].ToString(), carattere, Brushes.Black, new PointF(-5f, -8f));
                                        }
                                        else if (this.dimchar[index] < 80)
                                        {
                                            using Graphics conta = this.picArr[index].CreateGraphics();
                                            using Font carattere = new Font("Verdana", Math.Min(fontSize, this.dimchar[index]), FontStyle.Bold);
                                            conta.Clear(this.nomiarr[index].ForeColor);
                                            conta.DrawString(this.dimcharLastInt[index].ToString(), carattere, Brushes.Black, new PointF(-5f, -8f));
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // A unit is removed in one of two cases. With more than one left, it
                            // goes once over _tempostgo seconds have passed since datadanno. With
                            // one left, it goes when the label text parses below 0.01, so the last
                            // unit waits for the displayed countdown to run out. Example: 3 units
                            // with _tempostgo 5 lose one about every 5 s after datadanno, then the
                            // last when the label reaches 0.00.
                            if (this.Pilo[index].uscite > 1 && (DateTime.Now - this.Pilo[index].datadanno).TotalSeconds > this._tempostgo || this.Pilo[index].uscite == 1 && Convert.ToDouble(this.ttotArr[index].Text) < 0.01)
                            {
                                // Sfx/Din.wav plays once for each unit removed; Play does not wait
                                // for the sound to finish.
                                SoundPlayer soundPlayer = new SoundPlayer("Sfx/Din.wav");
                                soundPlayer.Play();
                                soundPlayer.Dispose();
                                --this.Pilo[index].uscite;
                                // On the last unit the slot is closed out. uscite is pinned at 0,
                                // the icon is hidden, scontapar is set so this loop skips the
                                // slot, "[<slot>c]" is sent and the countdown display is reset.
                                if (this.Pilo[index].uscite < 1)
                                {
                                    this.Pilo[index].uscite = 0;
                                    this.picChiArr[index].Visible = false;
                                    this.Pilo[index].scontapar = true;
                                    ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "c]");
                                    this.driverGroupBoxes[index].BackColor = Color.Transparent;
                                    this.ttotArr[index].Text = "0.000";
                                    this.picArr[index].Refresh();
                                    this.dimchar[index] = 0;
                                }
                                // Each slot index maps to one fixed label, usciteA for index 0
                                // through usciteF for index 5. The same switch appears wherever
                                // uscite changes.
                                switch (index)
                                {
                                    case 0:
                                        this.usciteA.Text = this.Pilo[0].uscite.ToString();
                                        break;
                                    case 1:
                                        this.usciteB.Text = this.Pilo[1].uscite.ToString();
                                        break;
                                    case 2:
                                        this.usciteC.Text = this.Pilo[2].uscite.ToString();
                                        break;
                                    case 3:
                                        this.usciteD.Text = this.Pilo[3].uscite.ToString();
                                        break;
                                    case 4:
                                        this.usciteE.Text = this.Pilo[4].uscite.ToString();
                                        break;
                                    case 5:
                                        this.usciteF.Text = this.Pilo[5].uscite.ToString();
                                        break;
                                }
                                // datadanno is restamped after every removal, so the next unit
                                // waits a further _tempostgo seconds.
                                this.Pilo[index].datadanno = DateTime.Now;
                            }
                        }
                        else if (this.Pilo[index].uscite == 0 && !this.Pilo[index].scontapar)
                            this.Pilo[index].scontapar = true;
                    }
                }
                // Pause uscite. With _scontaPenPau on, slots flagged scontaPau lose one unit each
                // time more than _tempostpau seconds pass since datadanno. If _scontaPenPart is
                // also on, a slot must first finish its start units (scontapar), so the two
                // countdowns do not run together for one slot.
                if (this._scontaPenPau && this._uscite > 0 && (this.semaforo == null && this._start))
                {
                    for (int index = 0; index < 6; ++index)
                    {
                        if (this.Pilo[index].scontaPau && (this.Pilo[index].scontapar || !this._scontaPenPart) && (this.Pilo[index].uscite > 0 && (DateTime.Now - this.Pilo[index].datadanno).TotalSeconds > this._tempostpau))
                        {
                            SoundPlayer soundPlayer = new SoundPlayer("Sfx/Din.wav");
                            soundPlayer.Play();
                            soundPlayer.Dispose();
                            // The condition above requires uscite above 0, so this decrement stops
                            // at 0.
                            --this.Pilo[index].uscite;
                            switch (index)
                            {
                                case 0:
                                    this.usciteA.Text = this.Pilo[0].uscite.ToString();
                                    break;
                                case 1:
                                    this.usciteB.Text = this.Pilo[1].uscite.ToString();
                                    break;
                                case 2:
                                    this.usciteC.Text = this.Pilo[2].uscite.ToString();
                                    break;
                                case 3:
                                    this.usciteD.Text = this.Pilo[3].uscite.ToString();
                                    break;
                                case 4:
                                    this.usciteE.Text = this.Pilo[4].uscite.ToString();
                                    break;
                                case 5:
                                    this.usciteF.Text = this.Pilo[5].uscite.ToString();
                                    break;
                            }
                            // At zero, scontaPau is dropped. The group-box reset and "[<slot>c]"
                            // are done only for a slot that is neither finished nor showing its
                            // finish picture, so a finished slot keeps its finished display.
                            if (this.Pilo[index].uscite < 1)
                            {
                                this.Pilo[index].scontaPau = false;
                                if (!this.Pilo[index].finegara && !this.picFinArr[index].Visible)
                                {
                                    this.driverGroupBoxes[index].BackColor = Color.Transparent;
                                    ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "c]");
                                }
                                this.picChiArr[index].Visible = false;
                            }
                            this.Pilo[index].datadanno = DateTime.Now;
                        }
                    }
                }
                // Race clock for timed races, refreshed when _step is divisible by 10 while racing
                // with no semaforo form. The automatic pause and restart and the per-minute
                // ClassGen sampling sit inside this block, so they run at the same rate.
                if (this._timeRace > 0 && this._step % 10 == 0 && (this._garozzo && this.semaforo == null))
                {
                    // Example: _timeRace 3725 with 0 s elapsed gives secondsLeft 3725 and hours 1.
                    // minutesLeft is (1.0347 - 1) * 60 = 2.083, so minutes is 2, and seconds is
                    // 0.083 * 60 + 0.5 = 5.5, truncated to 5. The clock reads "1:02:05".
                    float secondsLeft = this._timeRace - (int)(DateTime.Now - this.tempogara).TotalSeconds;
                    int hours = (int)(secondsLeft / 3600f);
                    float minutesLeft = (secondsLeft / 3600f - (float)hours) * 60f;
                    int minutes = (int)minutesLeft;
                    int seconds = (int)((minutesLeft - (float)minutes) * 60f + 0.5);
                    // _mostra enables the display. The menu item chooses between the large
                    // Orologio label and the small timeLeft label, and only the chosen one is
                    // updated.
                    if (this._mostra)
                    {
                        if (this.mostraTempoRimanenteIngranditoToolStripMenuItem.Checked)
                            this.Orologio.Text = hours.ToString() + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
                        else
                            this.timeLeft.Text = hours.ToString() + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
                    }
                    // During an automatic restart, the tick waits for one of two things. Either
                    // bestlap plus 2000 ms have passed since _pauripT, or each of PilotA to PilotD
                    // has a best lap and a visible finish picture or has TempoT 0. It then clears
                    // timer1_stat, sends "[d]" and calls resetta with the current race and
                    // qualifying flags.
                    if (this._restartpaut)
                    {
                        if ((DateTime.Now - this._pauripT).TotalMilliseconds > (double)(this.bestlap + 2000) || (this.PilotA.TempoP > 0 && this.picFinArr[0].Visible || this.PilotA.TempoT == 0) && (this.PilotB.TempoP > 0 && this.picFinArr[1].Visible || this.PilotB.TempoT == 0) && (this.PilotC.TempoP > 0 && this.picFinArr[2].Visible || this.PilotC.TempoT == 0) && (this.PilotD.TempoP > 0 && this.picFinArr[3].Visible || this.PilotD.TempoT == 0))
                        {
                            this.timer1_stat = false;
                            ControlUnit.programma(this.serial_cu, "[d]");
                            this.resetta(this._garozzo, this._qual);
                        }
                    }
                    // Automatic stop every _PautSec seconds of race time. It is skipped while a
                    // restart is pending or the semaforo form is open. It also needs more than 2 s
                    // since _pautsecdt and more than 3 s since _pauripT. Because _pauripT is set
                    // when the stop fires, the 3 s guard keeps the same second from firing twice.
                    if (!this._restartpaut && this._PautSec > 0 && this.semaforo == null && (DateTime.Now - this._pautsecdt).TotalSeconds > 2.0 && (DateTime.Now - this._pauripT).TotalSeconds > 3.0)
                    {
                        // raceSeconds is the whole seconds since tempogara, less the paused
                        // milliseconds. Example with _PautSec 300: 300, 600 and 900 fire, while 0
                        // fails raceSeconds > 298. Since this runs every tenth tick, one of those
                        // passes has to land inside the matching second.
                        int raceSeconds = (int)(((DateTime.Now - this.tempogara).TotalMilliseconds - (double)this._tempopausa) / 1000.0);
                        if (raceSeconds % this._PautSec == 0 && raceSeconds > this._PautSec - 2)
                        {
                            // _respaut chooses the kind of stop. A restart sets _restartpaut, so
                            // the wait above and the per-crossing "[<slot>s]" in HandleCarSignal
                            // take over. Otherwise "[p]" is sent, and _pautAut lets the state-2
                            // branch below send "[v]" after _paurip seconds.
                            if (this._respaut)
                            {
                                this._restartpaut = true;
                                this.PlaceholderMenuItem.Text = "restart in a fews sec.";
                                this._pauripT = DateTime.Now;
                                if (this.ultimoGiroToolStripMenuItem.Checked)
                                {
                                    SoundPlayer soundPlayer = new SoundPlayer("Sfx/LastLap.wav");
                                    soundPlayer.Play();
                                    soundPlayer.Dispose();
                                }
                            }
                            else
                            {
                                ControlUnit.programma(this.serial_cu, "[p]");
                                this._pautAut = true;
                                this._pauripT = DateTime.Now;
                            }
                        }
                    }
                    // With scrivoCG, a ClassGen row is recorded once per minute of race time for
                    // each slot with a best lap and at least one lap. aggiornocla is set on a pass
                    // that adds rows and cleared by the next pass, so the pass right after cannot
                    // add them again.
                    if (this.scrivoCG)
                    {
                        // _tempopausa is in milliseconds and is divided by 1000 with integer
                        // division, so elapsedSeconds is whole unpaused seconds. Rows are written
                        // when it is a multiple of 60, from 60 up.
                        int elapsedSeconds = (int)(DateTime.Now - this.tempogara).TotalSeconds - this._tempopausa / 1000;
                        int pilotSeconds = 0;
                        if (elapsedSeconds % 60 == 0 && elapsedSeconds > 59 && !this.aggiornocla)
                        {
                            this.aggiornocla = true;
                            for (int index = 0; index < 6; ++index)
                            {
                                if (this.Pilo[index].TempoP > 0 && this.Pilo[index].Lap > 0)
                                {
                                    // pilotSeconds adds numPilRota[0] blocks of _timeRacenp
                                    // seconds to the elapsed time. Example: numPilRota[0] 2,
                                    // _timeRacenp 300 and 120 s elapsed give 720 s, so the row's
                                    // minute is 12.
                                    pilotSeconds = (int)(DateTime.Now - this.tempogara).TotalSeconds - this._tempopausa / 1000;
                                    pilotSeconds += this.Pilo[index].numPilRota[0] * this._timeRacenp;
                                    // verificaDoppioinCG decides whether a row for this name and
                                    // minute is added. The minute is stored in numPilRota[1] and
                                    // reused for verificaPosCG below.
                                    if (this.verificaDoppioinCG(this.Pilo[index].Nome, pilotSeconds / 60))
                                    {
                                        ClassGen classGen = new ClassGen();
                                        classGen.nom = this.Pilo[index].Nome;
                                        this.Pilo[index].numPilRota[1] = pilotSeconds / 60;
                                        classGen.minuto = this.Pilo[index].numPilRota[1];
                                        classGen.giri = this.Pilo[index].Lap;
                                        classGen.tprg = this.Pilo[index].TempoProgGiro;
                                        this.ArrClassGen.Add(classGen);
                                        // minutprim takes the minute of whichever position-1 or
                                        // position-2 slot comes last in slot order. It is then
                                        // passed to _clpro.
                                        if (this.Pilo[index].Pos == 1 || this.Pilo[index].Pos == 2)
                                            this.minutprim = this.Pilo[index].numPilRota[1];
                                    }
                                }
                            }
                            // The verificaPosCG pass runs only if pilotSeconds is above 0.
                            // pilotSeconds keeps the value from the last slot that qualified in
                            // the loop above and stays 0 when none did.
                            for (int index = 0; index < 6; ++index)
                            {
                                if (this.Pilo[index].Lap > 0 && pilotSeconds > 0)
                                    this.verificaPosCG(this.Pilo[index], this.Pilo[index].numPilRota[1]);
                            }
                            // When present, _clpro receives the leader minute and the whole
                            // ArrClassGen list after each update.
                            if (this._clpro != null)
                                this._clpro.aggiornaDati(this.minutprim, this.ArrClassGen);
                        }
                        else if (this.aggiornocla)
                            this.aggiornocla = false;
                    }
                }
                // A new dati_cu each tick means a failed read leaves a fresh object rather than
                // last tick's event, so that crossing is not handled again.
                this.CarState = new dati_cu();
                try
                {
                    // After a read failure sets resetbb in the catch below, the next tick reopens
                    // serial_cu if it is closed. It then restores the menu colour (Aqua in
                    // qualifying, Yellow in a race, DarkGray otherwise), clears the message, drops
                    // resetbb and reads again.
                    if (this.resetbb)
                    {
                        this.serial_cu.Dispose();
                        if (!this.serial_cu.IsOpen)
                            this.serial_cu.Open();
                        this.menuStrip1.BackColor = this._garozzo ? (this._qual ? Color.Aqua : Color.Yellow) : Color.DarkGray;
                        this.PlaceholderMenuItem.Text = "";
                        this.PlaceholderMenuItem.BackColor = Color.Transparent;
                        this.resetbb = false;
                    }
                    // leggistringa fills CarState from serial_cu using _confSett. An exception
                    // here or in the reopen above lands in the catch.
                    this.CarState = ControlUnit.leggistringa(this.serial_cu, this.CarState, this._confSett);
                }
                catch
                {
                    // Only the first failure beeps and paints the menu DeepPink with the
                    // connection message. While resetbb stays set, further failures are silent and
                    // each tick retries the reopen.
                    if (!this.resetbb)
                    {
                        SoundPlayer soundPlayer = new SoundPlayer("Sfx/beepV.wav");
                        soundPlayer.Play();
                        soundPlayer.Dispose();
                        this.resetbb = true;
                        this.menuStrip1.BackColor = Color.DeepPink;
                        this.PlaceholderMenuItem.Text = this.isItalian ? "PROBLEMI CONNESSIONE USB" : "LOST USB CONNECTION";
                        this.PlaceholderMenuItem.BackColor = Color.Yellow;
                    }
                }
                // dataBB holds the datic of the last event given to HandleCarSignal. The same
                // datic again marks a repeated reading, so its state is zeroed and it is handled
                // neither as a semaforo signal nor as a crossing.
                if (this.CarState.datic == this.dataBB)
                {
                    this.CarState.state = 0;
                    this.CarState.valido = false;
                }
                // State 2 drives the semaforo form through Semaforo(). After an automatic stop,
                // "[v]" is sent once _paurip seconds have passed since _pauripT; clearing _pautAut
                // first means it is sent only once.
                if (this.CarState.state == 2 && this.timer1_stat)
                {
                    this.Semaforo();
                    if (this._pautAut && this._paurip > 0 && this.semaforo != null && (DateTime.Now - this._pauripT).TotalSeconds > (double)this._paurip)
                    {
                        this._pautAut = false;
                        ControlUnit.programma(this.serial_cu, "[v]");
                    }
                }
                // Per-slot housekeeping for the six slots: uscite icon, fuel drain, box exit,
                // tank-based settings, fuel warnings, disqualification and the blink cycle of the
                // slot's labels.
                for (int index = 0; index < 6; ++index)
                {
                    // The icon is shown whenever units remain. The places that bring uscite to 0
                    // are the ones that hide it.
                    if (this.Pilo[index].uscite > 0 && !this.picChiArr[index].Visible)
                        this.picChiArr[index].Visible = true;
                    // Time-based fuel drain runs every _velFuel ticks while the car is out of the
                    // box, not finished and the semaforo form is closed. A slot with a best lap
                    // loses Math.Min(4, 7 - _xFuel) each time: 4 for _xFuel 1, 2 for _xFuel 5.
                    if (this._fuel && this._step % this._velFuel == 0 && (this.semaforo == null && !this.Pilo[index].inbox) && !this.Pilo[index].finegara)
                    {
                        if (this.Pilo[index].TempoP > 0)
                            this.Pilo[index].tank -= Math.Min(4, 7 - this._xFuel);
                        // lastLapTank remembers the lap already charged, so the per-lap charge of
                        // 8 - _xFuel is taken once per lap even though this runs repeatedly. With
                        // _xFuel 3 that charge is 5.
                        if (this.Pilo[index].lastLapTank != this.Pilo[index].Lap)
                        {
                            this.Pilo[index].tank -= 8 - this._xFuel;
                            this.Pilo[index].lastLapTank = this.Pilo[index].Lap;
                            // From lap 3 of a race, the leader has a 12% chance (NextDouble above
                            // 0.88) of losing 2 more units per lap, and second place a 5% chance.
                            if (this.Pilo[index].Pos == 1 && this.rnd.NextDouble() > 0.88 && (this._garozzo && !this._qual && this.Pilo[index].Lap > 2))
                                this.Pilo[index].tank -= 2;
                            if (this.Pilo[index].Pos == 2 && this.rnd.NextDouble() > 0.95 && (this._garozzo && !this._qual && this.Pilo[index].Lap > 2))
                                this.Pilo[index].tank -= 2;
                        }
                    }
                    // Box exit: inbox stays set until 2000 ms pass without a new box event,
                    // because HandleCarSignal restamps databox on each one. A tank of 1 is the
                    // value HandleCarSignal gives a car that arrived empty, and it becomes 0 here
                    // as the car leaves.
                    if (this.Pilo[index].inbox && (DateTime.Now - this.Pilo[index].databox).TotalMilliseconds > 2000.0 && this.semaforo == null)
                    {
                        this.Pilo[index].inbox = false;
                        this.picBoxArr[index].Visible = false;
                        if (this.Pilo[index].tank == 1)
                            this.Pilo[index].tank = 0;
                        // The group-box colour follows the uscite count. It is DarkRed at or past
                        // the _uscite limit, the custom colour one unit short of it, and
                        // transparent otherwise or when there is no limit.
                        this.driverGroupBoxes[index].BackColor = this.Pilo[index].uscite < this._uscite || this._uscite <= 0 ? (this.Pilo[index].uscite + 1 != this._uscite || this._uscite <= 0 ? Color.Transparent : Color.FromArgb(-12964351)) : Color.DarkRed;
                    }
                    // In _real mode, the slot's value follows the tank level in five bands and is
                    // sent only when the band changes (progPrest 1 to 5). Fuller tanks subtract
                    // more: above 800 it is _basepower - 4 * _fuelperf, 201 to 400 subtracts one
                    // _fuelperf, and 3 to 200 subtracts none. Damaged slots are skipped, so the
                    // damage value stays in force.
                    if (this._real && !this.Pilo[index].indanno)
                    {
                        // Example: _basepower 100, _fuelperf 5 and tank 900 send "[<slot>]80".
                        // With _uscitedanni on and two units outstanding it is "[<slot>]40", since
                        // each unit subtracts 20 more.
                        if (this.Pilo[index].tank > 800 && this.Pilo[index].tank <= 1000 && this.Pilo[index].progPrest != 1)
                        {
                            if (this._uscitedanni && this.Pilo[index].uscite > 0)
                            {
                                this.Pilo[index].progPrest = 1;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - this._fuelperf * 4 - 20 * this.Pilo[index].uscite).ToString());
                            }
                            else
                            {
                                this.Pilo[index].progPrest = 1;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - this._fuelperf * 4).ToString());
                            }
                        }
                        else if (this.Pilo[index].tank > 600 && this.Pilo[index].tank <= 800 && this.Pilo[index].progPrest != 2)
                        {
                            if (this._uscitedanni && this.Pilo[index].uscite > 0)
                            {
                                this.Pilo[index].progPrest = 2;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - this._fuelperf * 3 - 20 * this.Pilo[index].uscite).ToString());
                            }
                            else
                            {
                                this.Pilo[index].progPrest = 2;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - this._fuelperf * 3).ToString());
                            }
                        }
                        else if (this.Pilo[index].tank > 400 && this.Pilo[index].tank <= 600 && this.Pilo[index].progPrest != 3)
                        {
                            if (this._uscitedanni && this.Pilo[index].uscite > 0)
                            {
                                this.Pilo[index].progPrest = 3;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - this._fuelperf * 2 - 20 * this.Pilo[index].uscite).ToString());
                            }
                            else
                            {
                                this.Pilo[index].progPrest = 3;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - this._fuelperf * 2).ToString());
                            }
                        }
                        else if (this.Pilo[index].tank > 200 && this.Pilo[index].tank <= 400 && this.Pilo[index].progPrest != 4)
                        {
                            if (this._uscitedanni && this.Pilo[index].uscite > 0)
                            {
                                this.Pilo[index].progPrest = 4;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - this._fuelperf - 20 * this.Pilo[index].uscite).ToString());
                            }
                            else
                            {
                                this.Pilo[index].progPrest = 4;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - this._fuelperf).ToString());
                            }
                        }
                        else if (this.Pilo[index].tank <= 200 && this.Pilo[index].tank > 2 && this.Pilo[index].progPrest != 5)
                        {
                            if (this._uscitedanni && this.Pilo[index].uscite > 0)
                            {
                                this.Pilo[index].progPrest = 5;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - 20 * this.Pilo[index].uscite).ToString());
                            }
                            else
                            {
                                this.Pilo[index].progPrest = 5;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + this._basepower.ToString());
                            }
                        }
                    }
                    // Outside _real mode, with _uscitedanni on, the value depends only on uscite.
                    // progPrest mirrors uscite, so the string is sent once per change; _basepower
                    // 100 and 3 units send "[<slot>]40". This is skipped while speedControl is set
                    // or the slot is damaged.
                    if (!this._real && this._uscitedanni && (!this.speedControl && this.Pilo[index].progPrest != this.Pilo[index].uscite && !this.Pilo[index].indanno))
                    {
                        this.Pilo[index].progPrest = this.Pilo[index].uscite;
                        ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - 20 * this.Pilo[index].uscite).ToString());
                    }
                    // Fuel warnings use the bar colour as a latch. At or below _avvisoBenza, an
                    // Orange bar turns Red with one spoken warning. A Red bar turns DarkRed with a
                    // second warning once the tank is under 90. Above the threshold, the colour
                    // resets to Orange below 600 or Green otherwise, which re-arms the warnings.
                    if (this.Pilo[index].tank <= this._avvisoBenza && this._fuel && !this.Pilo[index].inbox)
                    {
                        // Tanks of 0 or 1 do not raise the first warning, and the second needs
                        // more than 2.
                        if (this.tankArr[index].ForeColor == Color.Orange && this.Pilo[index].tank > 1)
                        {
                            if (this._voce)
                                text = this.isEnglish ? this.Pilo[index].Nome + " need to refuel" : this.Pilo[index].Nome + Globals._riserva;
                            this.tankArr[index].ForeColor = Color.Red;
                        }
                        if (this.Pilo[index].tank < 90 && this.Pilo[index].tank > 2 && this.tankArr[index].ForeColor == Color.Red)
                        {
                            if (this._voce)
                                text = this.isEnglish ? this.Pilo[index].Nome + " need to refuel" : this.Pilo[index].Nome + Globals._riservaB;
                            this.tankArr[index].ForeColor = Color.DarkRed;
                        }
                    }
                    else if (this.Pilo[index].tank < 600)
                        this.tankArr[index].ForeColor = Color.Orange;
                    else
                        this.tankArr[index].ForeColor = Color.Green;
                    // Disqualification: in a race with a limit, reaching _uscite units finishes
                    // the slot and shows its finish picture. The announcement is spoken at once
                    // through a new synthesizer rather than through text.
                    if (!this.Pilo[index].finegara && this.semaforo == null && (this._garozzo && this._uscite > 0) && this.Pilo[index].uscite >= this._uscite)
                    {
                        this.Pilo[index].finegara = true;
                        this.picFinArr[index].Visible = true;
                        if (this._voce)
                        {
                            this._vocal?.Dispose();
                            this._vocal = new System.Speech.Synthesis.SpeechSynthesizer();
                            this._vocal.SpeakAsync(this.isEnglish ? this.Pilo[index].Nome + " is squalified!" : this.Pilo[index].Nome + Globals._squalifi);
                        }
                    }
                    // Blink window: lamp holds the _step of the slot's last event, and labels
                    // flash on every third tick while lamp + 30 exceeds _step. HandleCarSignal
                    // sets lamp to _step on a crossing, which gives 30 ticks. A post-countdown
                    // signal sets _step + 40, which gives 70 ticks.
                    if (this.Pilo[index].lamp + 30 > this._step)
                    {
                        if (this._step % 3 == 0)
                        {
                            // Each flashing label alternates between its resting colour and black.
                            // The resting colours are restored when the window closes.
                            this.giriArr[index].ForeColor = !(this.giriArr[index].ForeColor == Color.WhiteSmoke) ? Color.WhiteSmoke : Color.Black;
                            this.settArr[index].ForeColor = this.settArr[index].ForeColor != Color.Khaki ? Color.Khaki : Color.Black;
                            // Sector-delta colours come in pairs: Gainsboro and Black for a normal
                            // delta, Yellow and Brown for a delta shown in Yellow as a new best.
                            // The best-sector highlight therefore survives the flashing.
                            if (this.tsett1Arr[index].ForeColor == Color.Gainsboro)
                                this.tsett1Arr[index].ForeColor = Color.Black;
                            else if (this.tsett1Arr[index].ForeColor == Color.Yellow)
                                this.tsett1Arr[index].ForeColor = Color.Brown;
                            else if (this.tsett1Arr[index].ForeColor == Color.Brown)
                                this.tsett1Arr[index].ForeColor = Color.Yellow;
                            else
                                this.tsett1Arr[index].ForeColor = Color.Gainsboro;
                            // The best-lap label flashes only when the personal best was set on
                            // the lap just completed.
                            if (this.Pilo[index].lapbestlap == this.Pilo[index].Lap)
                                this.bestArr[index].ForeColor = this.bestArr[index].ForeColor != Color.Teal ? Color.Teal : Color.Black;
                            // spdtrp is 25 while a trap is open (no flashing, since it is not
                            // below 25) and 20 once a speed is measured. Here it counts down on
                            // every third tick, and the speed label alternates Crimson and Maroon
                            // while it stays between 1 and 24.
                            if (this.Pilo[index].spdtrp > 0 && this.Pilo[index].spdtrp < 25)
                            {
                                this.veloArr[index].ForeColor = this.veloArr[index].ForeColor == Color.Crimson ? Color.Maroon : Color.Crimson;
                                --this.Pilo[index].spdtrp;
                            }
                            // A finished slot with a start time flashes its finish picture; _step
                            // above 30 keeps this from happening right at session start.
                            if (this.Pilo[index].finegara && this.Pilo[index].TempoT > 0 && this._step > 30)
                                this.picFinArr[index].Visible = !this.picFinArr[index].Visible;
                        }
                        // While the semaforo form is open, lamp advances with _step so the window
                        // does not run out during the stop. spdtrp below 24 is raised each tick to
                        // offset the decrements above.
                        if (this.semaforo != null)
                        {
                            ++this.Pilo[index].lamp;
                            if (this.Pilo[index].spdtrp > 0 && this.Pilo[index].spdtrp < 24)
                                ++this.Pilo[index].spdtrp;
                        }
                    }
                    else if (this.Pilo[index].lamp + 30 == this._step)
                    {
                        // On the tick the window closes, the resting colours return, any
                        // speed-trap state is cleared and a finished slot's picture is left
                        // visible, whatever phase the flashing was in.
                        this.giriArr[index].ForeColor = Color.WhiteSmoke;
                        this.settArr[index].ForeColor = Color.Khaki;
                        this.tsett1Arr[index].ForeColor = Color.Gainsboro;
                        if (this.bestArr[index].ForeColor != Color.Teal)
                            this.bestArr[index].ForeColor = Color.Teal;
                        if (this.Pilo[index].spdtrp > 0)
                            this.Pilo[index].spdtrp = 0;
                        if (this.Pilo[index].finegara && this.Pilo[index].TempoT > 0 && this._step > 30)
                            this.picFinArr[index].Visible = true;
                    }
                }
                // _ledstep is a future _step set when HandleCarSignal sends "[al]". When _step
                // reaches it, "[sl]" is sent, unless _velox is 1001. Forty ticks later, the
                // LightGray speed highlights added for speed violations are cleared.
                if (this._ledstep > 0 && this._velox != 1001.0 && (this._ledstep == this._step && this.semaforo == null))
                    ControlUnit.programma(this.serial_cu, "[sl]");
                if (this._velox < 1000.0 && this._ledstep > 0 && (this._ledstep + 40 == this._step && this.semaforo == null))
                {
                    for (int index = 0; index < 6; ++index)
                    {
                        if (this.veloArr[index].BackColor == Color.LightGray)
                            this.veloArr[index].BackColor = Color.Transparent;
                    }
                }
                // Random damage check every _stdan ticks while racing. One slot is picked at
                // random, and its chance grows with the square of the laps since its last box
                // stop, plus its share of the uscite limit.
                if (this._step % this._stdan == 0 && this._danni && this.semaforo == null)
                {
                    this.screen.Text = "";
                    int index = this.rnd.Next(6);
                    // Example: giriDaBox 10 gives 100 / 250 = 0.4. With 2 units against a limit of
                    // 4, the chance rises by 2 / 32 = 0.0625 to 0.4625. A slot fresh from the box
                    // has only the uscite share.
                    double damageChance = (double)(this.Pilo[index].giriDaBox * this.Pilo[index].giriDaBox) / 250.0;
                    if (this._uscite > 0)
                        damageChance += (double)this.Pilo[index].uscite / (double)(this._uscite * 8);
                    // Damage needs a running, visible slot that is not already damaged, not
                    // finished, not in the box and not on the empty-tank setting (progPrest 6).
                    if (!this.Pilo[index].indanno && !this.Pilo[index].finegara && (this.rnd.NextDouble() < damageChance && !this.Pilo[index].inbox) && (this.Pilo[index].TempoT > 0 && this.Pilo[index].progPrest != 6 && this.driverGroupBoxes[index].Visible))
                    {
                        this.Pilo[index].indanno = true;
                        // With fuel on, 10% of damage is a tank loss of 50 to 99 units, since the
                        // upper bound of Next is exclusive. Otherwise fresh draws pick one of four
                        // labels: 20% the first, 0.8 * 0.25 = 20% the second, 0.8 * 0.75 * 0.6 =
                        // 36% the third, and 24% the last.
                        if (this.rnd.NextDouble() > 0.9 && this._fuel)
                        {
                            // The label text "Serbatoio" or "Fuel_lost" is how HandleCarSignal
                            // recognises this case, and it charges 50 extra units per lap until
                            // the repair.
                            this.nomiarr[index].Text = this.isItalian ? "Serbatoio" : "Fuel_lost";
                            this.Pilo[index].tank = this.Pilo[index].tank - this.rnd.Next(50, 100);
                            this.driverGroupBoxes[index].BackColor = Color.DarkSlateGray;
                        }
                        else
                        {
                            // All four mechanical cases send the same value, _basepower - 35 - 4 *
                            // _fuelperf, and differ only in the label shown.
                            this.driverGroupBoxes[index].BackColor = Color.DarkSlateGray;
                            if (this.rnd.NextDouble() > 0.8)
                            {
                                this.nomiarr[index].Text = this.isItalian ? "Cambio" : "Trasmission";
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - 35 - this._fuelperf * 4).ToString());
                            }
                            else if (this.rnd.NextDouble() > 0.75)
                            {
                                this.nomiarr[index].Text = this.isItalian ? "Differenziale" : "Engine";
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - 35 - this._fuelperf * 4).ToString());
                            }
                            else if (this.rnd.NextDouble() > 0.4)
                            {
                                this.nomiarr[index].Text = this.isItalian ? "Gomma forata" : "Tyre";
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - 35 - this._fuelperf * 4).ToString());
                            }
                            else
                            {
                                this.nomiarr[index].Text = this.isItalian ? "Sospensioni" : "Suspension";
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - 35 - this._fuelperf * 4).ToString());
                            }
                        }
                        // The damage message goes into text, so a later message in this tick,
                        // including one from HandleCarSignal, replaces it.
                        text = this.isEnglish ? this.Pilo[index].Nome + " must enter pits for repair! " + this.nomiarr[index].Text : this.Pilo[index].Nome + " deve rientrare ai box per un problema al," + this.nomiarr[index].Text;
                        if (this.dannoAutoToolStripMenuItem.Checked)
                        {
                            SoundPlayer soundPlayer = new SoundPlayer("Sfx/Allarme.wav");
                            soundPlayer.Play();
                        }
                    }
                }
                // _step advances only here, after every step-based check above. Those checks see
                // this tick's number, while HandleCarSignal, called next, stores the new value
                // into lamp and _ledstep.
                ++this._step;
                // Only state 1 events are handled as crossings. State 2 went to Semaforo() above,
                // and repeats were zeroed by the dataBB check. text is passed by reference so the
                // handler's message can replace the tick's.
                if (this.CarState.state == 1)
                    this.HandleCarSignal(ref text);
                // Fuel display pass. Empty tanks are pinned at 0, and in _real mode an empty tank
                // sends the lowest value, _basepower - 50 - 5 * _fuelperf, once (progPrest 6).
                if (this._fuel)
                {
                    for (int index = 0; index < 6; ++index)
                    {
                        if (this.Pilo[index].tank <= 0)
                        {
                            this.Pilo[index].tank = 0;
                            if (this._real && this.Pilo[index].progPrest != 6)
                            {
                                this.Pilo[index].progPrest = 6;
                                ControlUnit.programma(this.serial_cu, "[" + (index + 1).ToString() + "]" + (this._basepower - 50 - this._fuelperf * 5).ToString());
                            }
                        }
                        // The empty-arrival value 1 shows as an empty bar.
                        if (this.Pilo[index].tank == 1)
                            this.tankArr[index].Value = 0;
                        else
                            this.tankArr[index].Value = this.Pilo[index].tank;
                        try
                        {
                            using Graphics graphics = this.tankArr[index].CreateGraphics();
                            using Font carattere = new Font("Verdana", 26f, FontStyle.Regular);
                            // percent is the bar value divided by ten, rounded up: 995 gives 100,
                            // 1 gives 1 and 0 gives 0.
                            int percent = (this.tankArr[index].Value + 9) / 10;
                            // The text is drawn straight onto the bar's surface near its centre.
                            // The next repaint of the bar wipes it, and this pass draws it again.
                            graphics.DrawString(percent.ToString() + "%", carattere, Brushes.WhiteSmoke, new PointF((float)(this.tankArr[index].Width / 2 - 30), (float)(this.tankArr[index].Height / 2 - 16)));
                        }
                        catch
                        {
                        }
                    }
                }
                // One-minute warning: it fires while the time left is between 60000 and 60100 ms,
                // a 100 ms window, and also turns the race clock OrangeRed.
                if (this.semaforo == null && this._timeRace > 0 && this._garozzo && (!this._finegara && (double)this._timeRace * 1000.0 - (DateTime.Now - this.tempogara).TotalMilliseconds > 60000.0 && (double)this._timeRace * 1000.0 - (DateTime.Now - this.tempogara).TotalMilliseconds < 60100.0))
                {
                    text = this.isEnglish ? "1 minut to go" : Globals._unminalt;
                    this.Orologio.ForeColor = Color.OrangeRed;
                }
                // If the synthesizer is speaking, its queue is cancelled so the new sentence comes
                // at once. Otherwise it is replaced with a new one. The tick's text is then spoken
                // asynchronously.
                if (this._voce && text.Length > 2)
                {
                    if (this._vocal != null && this._vocal.State == System.Speech.Synthesis.SynthesizerState.Speaking)
                    {
                        this._vocal.SpeakAsyncCancelAll();
                    }
                    else
                    {
                        this._vocal?.Dispose();
                        this._vocal = new System.Speech.Synthesis.SpeechSynthesizer();
                    }
                    this._vocal.SpeakAsync(text);
                }
                // End of a timed race, only when _giri is above 999999. _finegara and finecorsa
                // are set once. Without terminagiro, "[s]" is sent now; with it, each slot is
                // stopped on its next crossing in HandleCarSignal.
                if (!this._finegara && this._timeRace > 0 && ((int)(DateTime.Now - this.tempogara).TotalMilliseconds >= this._timeRace * 1000 && this._giri > 999999) && (this._garozzo && this.semaforo == null))
                {
                    this._finegara = true;
                    if (!this.terminagiro)
                        ControlUnit.programma(this.serial_cu, "[s]");
                    this.finecorsa = DateTime.Now;
                    if (this.ultimoGiroToolStripMenuItem.Checked && this.terminagiro)
                    {
                        SoundPlayer soundPlayer = new SoundPlayer("Sfx/LastLap.wav");
                        soundPlayer.Play();
                        soundPlayer.Dispose();
                    }
                }
                // Two seconds after the end: without terminagiro every slot is finished. With it,
                // only slots without a best lap are, and the others finish on their next crossing.
                if ((DateTime.Now - this.finecorsa).TotalSeconds >= 2.0 && this._finegara && this._timeRace > 0)
                {
                    if (!this.terminagiro)
                    {
                        for (int index = 0; index < 6; ++index)
                            this.Pilo[index].finegara = true;
                    }
                    else
                    {
                        for (int index = 0; index < 6; ++index)
                        {
                            if (this.Pilo[index].TempoP == 0)
                                this.Pilo[index].finegara = true;
                        }
                    }
                }
                // When PilotA to PilotF are all finished and _tempobase is set, ticking stops,
                // "[s]" is sent and the results open.
                if (this._garozzo && this._tempobase > 0 && (this.PilotA.finegara && this.PilotB.finegara && (this.PilotC.finegara && this.PilotD.finegara) && (this.PilotE.finegara && this.PilotF.finegara)))
                {
                    this.timer1_stat = false;
                    ControlUnit.programma(this.serial_cu, "[s]");
                    this.apro_risultati();
                }
                // The MsgApp file polling below runs only with AccettaOff checked.
                if (!this.AccettaOff.Checked)
                    return;
                // An OFF file is read once while _tOff stays set. The first character of its first
                // line is a slot number from 1 to 6, so "3..." selects index 2. That slot gets an
                // extra unit if _uscite and _penApp are on and it is named, and is marked
                // hopremutostop.
                if (this.semaforo == null && !this._tOff && File.Exists("MsgApp/OFF"))
                {
                    this._tOff = true;
                    StreamReader streamReader = new StreamReader("MsgApp/OFF");
                    try
                    {
                        int index = Convert.ToInt32(streamReader.ReadLine().Substring(0, 1)) - 1;
                        if (this._uscite > 0 && this._penApp && this.Pilo[index].Nome != "-")
                            ++this.Pilo[index].uscite;
                        this.Pilo[index].hopremutostop = true;
                    }
                    catch
                    {
                    }
                    // "[p]" is sent even when the line could not be parsed, and the file is then
                    // deleted.
                    streamReader.Close();
                    ControlUnit.programma(this.serial_cu, "[p]");
                    try
                    {
                        File.Delete("MsgApp/OFF");
                        return;
                    }
                    catch
                    {
                        return;
                    }
                }
                else
                {
                    // An ON file is acted on only while the semaforo form is open: "[v]" is sent
                    // and the file deleted. A failed delete is ignored, so the file is seen again
                    // on the next tick.
                    if (this.semaforo == null || !File.Exists("MsgApp/ON"))
                        return;
                    ControlUnit.programma(this.serial_cu, "[v]");
                    try
                    {
                        File.Delete("MsgApp/ON");
                        return;
                    }
                    catch
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Handles one event from CarState for slot CarState.pilota. It returns early in several
        /// cases: false starts, box events, the opening of a speed trap and finish crossings within
        /// tminvar all stop before lap timing.
        /// </summary>
        private void HandleCarSignal(ref string text)
        {
            // str is the short report written to the driver's MsgApp file, built from the lap time
            // plus extras.
            string str = "";
            // marks collects marker characters for that file line and is later cut to exactly
            // three.
            string marks = "";
            // Recorded first, so timer1_Tick can recognise a repeated reading of this event even
            // when the handler returns early.
            this.dataBB = this.CarState.datic;
            int pilota = this.CarState.pilota;
            // Slot numbers outside 0 to 5 and unnamed slots ("-") are ignored.
            if (pilota <= 5 && pilota >= 0)
            {
                Piloti pilot = this.Pilo[pilota];
                if (!(pilot.Nome == "-"))
                {
                    // After a slot's final countdown has ended (tdafisconta), its first signal is
                    // only acknowledged: userel is set, the blink window is held for 70 ticks and
                    // an optional sound plays. No lap is counted. _usrele skips this step.
                    if (this.terminagiro && !this._usrele && (pilot.tdafisconta && !pilot.userel) && pilot.TdaFine > 0)
                    {
                        pilot.userel = true;
                        pilot.lamp = this._step + 40;
                        if (this._sountspdtrp)
                        {
                            try
                            {
                                SoundPlayer soundPlayer = new SoundPlayer("Sfx/spdtrp.wav");
                                soundPlayer.Play();
                                soundPlayer.Dispose();
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // A signal while the slot's countdown is still running is announced once
                        // as an irregular start (hofattofalsa). With _usrele, userel or an earlier
                        // announcement, the handler returns without further work.
                        if (this.terminagiro && !pilot.tdafisconta && pilot.TdaFine > 0)
                        {
                            if (this._usrele || pilot.userel || pilot.hofattofalsa)
                                return;
                            pilot.hofattofalsa = true;
                            this._vocal?.Dispose();
                            this._vocal = new System.Speech.Synthesis.SpeechSynthesizer();
                            this._vocal.SpeakAsync(this.isItalian ? "Partenza irregolare di," + pilot.Nome + ", corsia" + (pilota + 1).ToString() : "Irregular start of, " + pilot.Nome);
                        }
                        // Events are processed only without terminagiro, with no TdaFine, or from
                        // TdaFine + 1000 ms after tempogaragiri. With TdaFine 4000, nothing from
                        // the slot counts during the first 5 s.
                        if (!this.terminagiro || pilot.TdaFine <= 0 || (DateTime.Now - this.tempogaragiri).TotalMilliseconds >= pilot.TdaFine + 1000)
                        {
                            // A pending false start (siamoinfalsa with falsapar) is closed here.
                            // For a slot with no TdaFine and _resetFalseStart on, the session is
                            // reset: ticking stops, "[s]" then "[d]" are sent a second apart, and
                            // resetta runs. The two Thread.Sleep calls hold this call for about
                            // two seconds.
                            if (this.siamoinfalsa && this.falsapar)
                            {
                                if (pilot.TdaFine == 0 && this._resetFalseStart)
                                {
                                    this.timer1_stat = false;
                                    ControlUnit.programma(this.serial_cu, "[s]");
                                    Thread.Sleep(1000);
                                    ControlUnit.programma(this.serial_cu, "[d]");
                                    Thread.Sleep(1000);
                                    this.resetta(this._garozzo, this._qual);
                                }
                                this.siamoinfalsa = false;
                            }
                            // A slot with no start time yet (TempoT 0) is not treated as finished,
                            // so finegara is cleared before the checks below.
                            if (pilot.TempoT == 0)
                                pilot.finegara = false;
                            if (!pilot.finegara && this._garozzo && this._uscite > 0 && pilot.uscite >= this._uscite)
                            {
                                pilot.finegara = true;
                                this.picFinArr[pilota].Visible = true;
                                if (this._voce)
                                    text = this.isEnglish ? pilot.Nome + " is squalified!" : pilot.Nome + Globals._squalifi;
                            }
                            // In a race, a finished slot that has started stops here. Outside a
                            // race, finished slots are still timed.
                            if (!pilot.finegara || pilot.TempoT <= 0 || !this._garozzo)
                            {
                                // In a timed race, the first accepted event sets _tempobase, the
                                // controller time that all later times are measured from.
                                if (!this._partenza && this._timeRace > 0 && this._tempobase == 0)
                                {
                                    this._tempobase = this.CarState.tempocu;
                                    this._partenza = true;
                                }
                                // Runs once per slot (rotaTempoS) when TempoRota is positive in a
                                // timed race. TempoS is seeded with race time since tempogara less
                                // pauses, less TdaFine with terminagiro, and less the controller
                                // time already in the current lap. partorota marks this lap; it is
                                // kept out of personal and overall bests and sector totals.
                                if (!pilot.rotaTempoS && pilot.TempoRota > 0 && this._timeRace > 0)
                                {
                                    pilot.TempoS = Math.Max(pilot.TempoS, pilot.TempoS + (int)(DateTime.Now - this.tempogara).TotalMilliseconds - this._tempopausa);
                                    if (this.terminagiro)
                                        pilot.TempoS = pilot.TempoS - pilot.TdaFine;
                                    pilot.rotaTempoS = true;
                                    pilot.partorota = true;
                                    pilot.TempoS = pilot.TempoS - (this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset);
                                    pilot.TempoPgRT = pilot.TempoS;
                                }
                                // The first crossing of the slot's own sensor (sensor number equal
                                // to the slot number) starts timing and sets Settore to 1.
                                if (pilot.Settore < 1 && !pilot.finegara)
                                {
                                    if (this.CarState.sensore == this.CarState.pilota)
                                    {
                                        this.driverGroupBoxes[pilota].Visible = true;
                                        if (pilot.Lap > 0)
                                            this.giriArr[pilota].Text = pilot.Lap.ToString();
                                        if (this._tempobase == 0)
                                            this._tempobase = this.CarState.tempocu;
                                        // Example: tempocu 15230, _tempobase 10000 and _temporeset
                                        // 0 give TempoT 5230.
                                        pilot.TempoT = this.CarState.tempocu - this._tempobase + this._temporeset;
                                        ++pilot.Settore;
                                        if (!this.scrivoCG)
                                            this.settArr[pilota].Text = pilot.Settore.ToString();
                                    }
                                }
                                else
                                {
                                    // On lap 0 with start uscite still owed (falsapar), the
                                    // crossing is voided. tminvar becomes _mintgiro plus the lap
                                    // time run so far, so the next finish crossing must come at
                                    // least _mintgiro later; _mintgiro 3000 with 2500 ms run gives
                                    // 5500.
                                    if (pilot.Lap == 0 && this._scontaPenPart && (this.falsapar && pilot.uscite > 0) && !pilot.scontapar)
                                    {
                                        pilot.tminvar = Math.Max(this._mintgiro, this._mintgiro + (pilot.TempoS + this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset));
                                        this.PlaceholderMenuItem.Text = "giro annullato " + pilot.tminvar.ToString();
                                    }
                                    else
                                    {
                                        // A negative delta means tempocu went back relative to
                                        // TempoT, and the base is moved so the delta is 0 again.
                                        // Example: TempoT 50000, _tempobase 10000 and tempocu 2000
                                        // make _tempobase 2000 and _temporeset 50000, and 2000 -
                                        // 2000 + 50000 - 50000 = 0.
                                        if (this.CarState.tempocu - this._tempobase + this._temporeset - pilot.TempoT < 0)
                                        {
                                            this._tempobase = this.CarState.tempocu;
                                            this._temporeset = pilot.TempoT;
                                            for (int index = 0; index < 6; ++index)
                                            {
                                                // Every unfinished slot gets varset. That keeps its
                                                // current lap out of best and sector comparisons and
                                                // lets its next finish crossing through regardless
                                                // of tminvar.
                                                if (!this.Pilo[index].finegara)
                                                    this.Pilo[index].varset = true;
                                                // Slots with a best lap have TempoS reset: to 0, or
                                                // in a timed race to the milliseconds since
                                                // tempogara minus TempoProgGiro.
                                                if (this.Pilo[index].TempoP > 0)
                                                {
                                                    this.Pilo[index].TempoS = 0;
                                                    if (this._timeRace > 0)
                                                        this.Pilo[index].TempoS = (int)(DateTime.Now - this.tempogara).TotalMilliseconds - this.Pilo[index].TempoProgGiro;
                                                }
                                            }
                                        }
                                        // Box handling applies only with _fuel or _stopego on, to
                                        // the slot's own sensor, and to an unfinished slot.
                                        if (this._fuel || this._stopego)
                                        {
                                            if (!pilot.finegara && this.CarState.sensore == this.CarState.pilota)
                                            {
                                                // A crossing is a box event if the car is already in
                                                // the box, the tank is 0, or the lap so far is
                                                // shorter than the larger of 1500 ms and tminvar /
                                                // 5. tminvar 4000 gives 1500, and tminvar 10000
                                                // gives 2000.
                                                if (pilot.inbox || pilot.TempoS + this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset < Math.Max(1500, pilot.tminvar / 5) || pilot.tank == 0)
                                                {
                                                    if (this.semaforo == null && !pilot.varset)
                                                    {
                                                        // databox is restamped on every box event;
                                                        // timer1_Tick ends the box stay 2000 ms after the
                                                        // last one.
                                                        pilot.databox = DateTime.Now;
                                                        // After the end without terminagiro, an empty car
                                                        // reaching here is finished and stopped rather than
                                                        // refuelled.
                                                        if (this._finegara && pilot.tank == 0 && !this.terminagiro)
                                                        {
                                                            pilot.finegara = true;
                                                            this.picFinArr[pilota].Visible = true;
                                                            ControlUnit.programma(this.serial_cu, "[" + (pilota + 1).ToString() + "s]");
                                                            return;
                                                        }
                                                        else if (this._finegara && this.terminagiro)
                                                        {
                                                            // With terminagiro, any box event after the end
                                                            // finishes the slot. TdaFine is taken off TempoRota
                                                            // and set to 2, "[<slot>s]" is sent and tminvar is
                                                            // reset.
                                                            pilot.finegara = true;
                                                            this.picFinArr[pilota].Visible = true;
                                                            pilot.TempoRota = pilot.TempoRota - pilot.TdaFine;
                                                            pilot.TdaFine = 2;
                                                            ControlUnit.programma(this.serial_cu, "[" + (pilota + 1).ToString() + "s]");
                                                            pilot.tminvar = this._mintgiro;
                                                            return;
                                                        }
                                                        else
                                                        {
                                                            // This branch runs when the car was not in the box
                                                            // and has fuel, or holds the empty-arrival value 1
                                                            // while in the box. It bumps the stop count and
                                                            // resets giriDaBox, which feeds the damage chance
                                                            // and telemetry.
                                                            if (!pilot.inbox && pilot.tank > 0 || pilot.tank == 1 && pilot.inbox)
                                                            {
                                                                ++pilot.soste;
                                                                this.contsost[pilota].Text = pilot.soste.ToString();
                                                                pilot.giriDaBox = 0;
                                                                this.picBoxArr[pilota].Visible = true;
                                                                // With _stopego and units outstanding, the value 1
                                                                // becomes 2, so it is no longer the empty-arrival
                                                                // value.
                                                                if (pilot.tank == 1 && this._stopego && pilot.uscite > 0)
                                                                    pilot.tank = 2;
                                                                text = this.isEnglish ? pilot.Nome + " entering Pits" : pilot.Nome + " è entrato nei Box";
                                                                if (!pilot.indanno)
                                                                    this.driverGroupBoxes[pilota].BackColor = Color.MidnightBlue;
                                                                // Damage or _stopego units start the timed part of
                                                                // the stop by stamping datadanno. With _stopego
                                                                // units and _stopAlim off, "[<slot>s]" is also sent.
                                                                if (pilot.indanno || this._stopego && pilot.uscite > 0)
                                                                {
                                                                    pilot.datadanno = DateTime.Now;
                                                                    if (this._stopego && pilot.uscite > 0 && !this._stopAlim)
                                                                        ControlUnit.programma(this.serial_cu, "[" + (pilota + 1).ToString() + "s]");
                                                                }
                                                                // tminvar becomes _mintgiro plus the time already
                                                                // run on this lap, so a finish crossing counts only
                                                                // after a further _mintgiro.
                                                                pilot.tminvar = Math.Max(this._mintgiro, this._mintgiro + (pilot.TempoS + this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset));
                                                            }
                                                            // Later box events more than _tempostgo seconds
                                                            // after datadanno each remove one unit. Units are
                                                            // therefore worked off only while box events keep
                                                            // arriving. At 0, "[<slot>c]" is sent and the icon
                                                            // hidden.
                                                            if (pilot.inbox && this._stopego && pilot.uscite > 0 && ((DateTime.Now - pilot.datadanno).TotalSeconds > (double)this._tempostgo && this.semaforo == null))
                                                            {
                                                                --pilot.uscite;
                                                                pilot.tminvar = Math.Max(this._mintgiro, this._mintgiro + (pilot.TempoS + this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset));
                                                                pilot.datadanno = DateTime.Now;
                                                                SoundPlayer soundPlayer = new SoundPlayer("Sfx/Din.wav");
                                                                soundPlayer.Play();
                                                                soundPlayer.Dispose();
                                                                switch (pilota)
                                                                {
                                                                    case 0:
                                                                        this.usciteA.Text = this.Pilo[0].uscite.ToString();
                                                                        break;
                                                                    case 1:
                                                                        this.usciteB.Text = this.Pilo[1].uscite.ToString();
                                                                        break;
                                                                    case 2:
                                                                        this.usciteC.Text = this.Pilo[2].uscite.ToString();
                                                                        break;
                                                                    case 3:
                                                                        this.usciteD.Text = this.Pilo[3].uscite.ToString();
                                                                        break;
                                                                    case 4:
                                                                        this.usciteE.Text = this.Pilo[4].uscite.ToString();
                                                                        break;
                                                                    case 5:
                                                                        this.usciteF.Text = this.Pilo[5].uscite.ToString();
                                                                        break;
                                                                }
                                                                if (pilot.uscite < 1)
                                                                {
                                                                    ControlUnit.programma(this.serial_cu, "[" + (pilota + 1).ToString() + "c]");
                                                                    this.picChiArr[pilota].Visible = false;
                                                                }
                                                            }
                                                            // Repair completes on a box event after a wait that
                                                            // is redrawn on each event: Math.Max(5,
                                                            // rnd.Next(11)) is 5 for draws 0 to 5 and 6 to 10
                                                            // otherwise. It also waits until no _stopego units
                                                            // remain.
                                                            if (pilot.inbox && pilot.indanno && ((DateTime.Now - pilot.datadanno).TotalSeconds > Math.Max(5, this.rnd.Next(11)) && this.semaforo == null && (!this._stopego || pilot.uscite <= 0)))
                                                            {
                                                                pilot.indanno = false;
                                                                pilot.tminvar = Math.Max(this._mintgiro, this._mintgiro + (pilot.TempoS + this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset));
                                                                this.nomiarr[pilota].Text = pilot.Nome;
                                                                this.driverGroupBoxes[pilota].BackColor = Color.MidnightBlue;
                                                                text = this.isEnglish ? pilot.Nome + " damage repaired" : pilot.Nome + " riparazione terminata!";
                                                                // progPrest 0 lets the _real bands in timer1_Tick
                                                                // send a setting again; outside _real, _basepower is
                                                                // sent directly.
                                                                pilot.progPrest = 0;
                                                                if (!this._real)
                                                                    ControlUnit.programma(this.serial_cu, "[" + (pilota + 1).ToString() + "]" + this._basepower.ToString());
                                                            }
                                                            // inbox is set on every box event, including the
                                                            // first, so later events from this sensor come
                                                            // straight back into this branch.
                                                            pilot.inbox = true;
                                                            // With _velox 1002, each box event sends "[al]"
                                                            // unless a _ledstep is still ahead, then sets
                                                            // _ledstep 15 ticks on; timer1_Tick sends "[sl]"
                                                            // when it is reached.
                                                            if (this._velox == 1002.0)
                                                            {
                                                                if (this._ledstep < this._step)
                                                                    ControlUnit.programma(this.serial_cu, "[al]");
                                                                this._ledstep = this._step + 15;
                                                            }
                                                            // Each box event adds fuel unless _stopego units
                                                            // remain. It adds 60 - 5 * _xFuel when _xFuel is
                                                            // above 1 (40 for _xFuel 4) and 75 otherwise, plus
                                                            // 10 with a 10% chance, capped at 1000. The refill
                                                            // therefore grows with the number of events received
                                                            // in the box.
                                                            if (pilot.tank < 1000 && pilot.tank > 0 && (!this._stopego || pilot.uscite <= 0))
                                                            {
                                                                if (this._xFuel > 1)
                                                                    pilot.tank += 60 - 5 * this._xFuel;
                                                                else
                                                                    pilot.tank += 75;
                                                                if (this.rnd.NextDouble() > 0.9)
                                                                    pilot.tank += 10;
                                                                if (pilot.tank > 1000)
                                                                    pilot.tank = 1000;
                                                                pilot.tminvar = Math.Max(this._mintgiro, this._mintgiro + (pilot.TempoS + this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset));
                                                                this.tankArr[pilota].Refresh();
                                                            }
                                                            // An empty arrival gets the value 1, and databox
                                                            // moves 500 ms back, so the stay ends 1.5 s after
                                                            // this event. The no-fuel sound plays only if lamp
                                                            // was set more than 24 ticks ago.
                                                            if (pilot.tank == 0)
                                                            {
                                                                pilot.tank = 1;
                                                                pilot.databox = pilot.databox - TimeSpan.FromMilliseconds(500.0);
                                                                if (pilot.lamp + 24 < this._step)
                                                                {
                                                                    SoundPlayer soundPlayer = new SoundPlayer("Sfx/BoxNoFuel.wav");
                                                                    soundPlayer.Play();
                                                                    soundPlayer.Dispose();
                                                                    // In a timed race, a TeleAvanzate record is logged
                                                                    // with 99 in slot 4 and zeros for lap time, tank and
                                                                    // speed.
                                                                    if (this._timeRace > 0)
                                                                    {
                                                                        TeleAvanzate teleAvanzate = new TeleAvanzate();
                                                                        teleAvanzate.datiTelAv[0] = pilota;
                                                                        teleAvanzate.datiTelAv[1] = pilot.Lap;
                                                                        teleAvanzate.datiTelAv[2] = 0;
                                                                        // Total progress in milliseconds: numPilRota[0]
                                                                        // blocks of _timeRacenp seconds, plus race time
                                                                        // since tempogara less pauses. Lap records below use
                                                                        // the same measure.
                                                                        teleAvanzate.datiTelAv[3] = pilot.numPilRota[0] * this._timeRacenp * 1000 + (int)(DateTime.Now - this.tempogara).TotalMilliseconds - this._tempopausa;
                                                                        teleAvanzate.datiTelAv[4] = 99;
                                                                        teleAvanzate.datiTelAv[5] = 0;
                                                                        teleAvanzate.datiTelAv[6] = 0;
                                                                        this.TeleAvArr.Add(teleAvanzate);
                                                                    }
                                                                }
                                                            }
                                                            // Box events end here and never count as laps or
                                                            // sectors.
                                                            return;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Speed trap opening: the slot is in sector _speedtrap, no
                                        // trap is running (spdtrp 0) and the event comes from a
                                        // sensor numbered above the slot. The time and sensor are
                                        // stored, spdtrp becomes 25 and the handler returns.
                                        if (this._speedtrap == pilot.Settore && pilot.spdtrp == 0 && this.CarState.sensore > this.CarState.pilota)
                                        {
                                            pilot.TempoSPTR = this.CarState.tempocu;
                                            pilot.spdtrp = 25;
                                            pilot.sensoreSPD = this.CarState.sensore;
                                            if (this._sountspdtrp)
                                            {
                                                try
                                                {
                                                    SoundPlayer soundPlayer = new SoundPlayer("Sfx/spdtrp.wav");
                                                    soundPlayer.Play();
                                                    soundPlayer.Dispose();
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            return;
                                        }
                                        else
                                        {
                                            Telemetria telemetria = new Telemetria();
                                            // Trap closing: the next event in that sector from a
                                            // different sensor gives the speed. spdtrp 20 and
                                            // sensoreSPD 100 end the trap, so the same pair is not
                                            // measured twice.
                                            if (this._speedtrap == pilot.Settore && pilot.spdtrp == 25 && this.CarState.sensore != pilot.sensoreSPD)
                                            {
                                                pilot.spdtrp = 20;
                                                // Example: speedTrapMultiplier 2 and 100 ms between
                                                // sensors give 2 / 0.1 * 3.6 = 72, plus a jitter
                                                // below 1/48, about 0.021. With _convvel above 1,
                                                // the value is multiplied and shown with one
                                                // decimal.
                                                double trapSeconds = (double)(this.CarState.tempocu - pilot.TempoSPTR) / 1000.0;
                                                double jitter = this.rnd.NextDouble() / 48.0;
                                                pilot.sensoreSPD = 100;
                                                // If tempocu did not pass the opening time, no speed
                                                // is shown. The two times go to screen and the label
                                                // reads "---".
                                                if (this.CarState.tempocu > pilot.TempoSPTR)
                                                {
                                                    // velmax keeps the highest speed in the displayed
                                                    // unit: unscaled when _convvel is 1, scaled when it
                                                    // is above 1.
                                                    if (this._convvel == 1.0 && pilot.velmax < (double)this.speedTrapMultiplier / trapSeconds * 3.6 + jitter)
                                                        pilot.velmax = (double)this.speedTrapMultiplier / trapSeconds * 3.6 + jitter;
                                                    else if (this._convvel > 1.0 && pilot.velmax < ((double)this.speedTrapMultiplier / trapSeconds * 3.6 + jitter) * this._convvel)
                                                        pilot.velmax = ((double)this.speedTrapMultiplier / trapSeconds * 3.6 + jitter) * this._convvel;
                                                    this.veloArr[pilota].Text = ((double)this.speedTrapMultiplier / trapSeconds * 3.6 + jitter).ToString("00.000");
                                                    if (this._convvel > 1.0)
                                                        this.veloArr[pilota].Text = (((double)this.speedTrapMultiplier / trapSeconds * 3.6 + jitter) * this._convvel).ToString("00.0");
                                                    // vmg keeps the shown text; the lap record below
                                                    // parses it and multiplies by 100.
                                                    pilot.vmg = this.veloArr[pilota].Text;
                                                    // A speed above _velox, compared after scaling,
                                                    // sends "[al]" and sets _ledstep 4 ticks ahead. It
                                                    // also marks the label LightGray until the _ledstep
                                                    // clean-up, adds one unit when a limit exists and
                                                    // recolours the group box.
                                                    if (this._velox < 1000.0 && ((double)this.speedTrapMultiplier / trapSeconds * 3.6 + jitter) * this._convvel > this._velox)
                                                    {
                                                        ControlUnit.programma(this.serial_cu, "[al]");
                                                        this._ledstep = this._step + 4;
                                                        if (this.veloArr[pilota].BackColor == Color.Transparent)
                                                            this.veloArr[pilota].BackColor = Color.LightGray;
                                                        if (this._uscite > 0)
                                                        {
                                                            ++pilot.uscite;
                                                            switch (pilota)
                                                            {
                                                                case 0:
                                                                    this.usciteA.Text = this.Pilo[0].uscite.ToString();
                                                                    break;
                                                                case 1:
                                                                    this.usciteB.Text = this.Pilo[1].uscite.ToString();
                                                                    break;
                                                                case 2:
                                                                    this.usciteC.Text = this.Pilo[2].uscite.ToString();
                                                                    break;
                                                                case 3:
                                                                    this.usciteD.Text = this.Pilo[3].uscite.ToString();
                                                                    break;
                                                                case 4:
                                                                    this.usciteE.Text = this.Pilo[4].uscite.ToString();
                                                                    break;
                                                                case 5:
                                                                    this.usciteF.Text = this.Pilo[5].uscite.ToString();
                                                                    break;
                                                            }
                                                            // Damage colour takes precedence over the uscite
                                                            // colours here.
                                                            if (this.Pilo[pilota].indanno)
                                                                this.driverGroupBoxes[pilota].BackColor = Color.DarkSlateGray;
                                                            else if (this.Pilo[pilota].uscite >= this._uscite)
                                                                this.driverGroupBoxes[pilota].BackColor = Color.DarkRed;
                                                            else if (this.Pilo[pilota].uscite + 1 == this._uscite)
                                                                this.driverGroupBoxes[pilota].BackColor = Color.FromArgb(-12964351);
                                                            else
                                                                this.driverGroupBoxes[pilota].BackColor = Color.Transparent;
                                                        }
                                                        try
                                                        {
                                                            SoundPlayer soundPlayer = new SoundPlayer("Sfx/police.wav");
                                                            soundPlayer.Play();
                                                            soundPlayer.Dispose();
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    this.veloArr[pilota].ForeColor = Color.Crimson;
                                                }
                                                else
                                                {
                                                    this.screen.Text = pilot.Nome + " a:" + pilot.TempoSPTR.ToString() + " b:" + this.CarState.tempocu.ToString();
                                                    this.veloArr[pilota].Text = "---";
                                                }
                                                // Telemetry speed is in thousandths. Negative values
                                                // are replaced by 0 before the record is stored.
                                                telemetria.datiTel[7] = (int)(((double)this.speedTrapMultiplier / trapSeconds * 3.6 + jitter) * 1000.0);
                                            }
                                            // Every event that gets this far restarts the slot's
                                            // blink window.
                                            pilot.lamp = this._step;
                                            // A finish crossing whose lap time so far is at most
                                            // tminvar is dropped unless varset is set. Example:
                                            // tminvar 3000 with 2800 ms since the lap began.
                                            if (this.CarState.sensore == this.CarState.pilota && pilot.TempoS + this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset <= pilot.tminvar && !pilot.varset)
                                                return;
                                            // Intermediate sensors advance Settore up to _settori.
                                            // The slot's own sensor can take it one past that, and
                                            // the lap branch then resets it to 1.
                                            if (pilot.Settore < this._settori && this.CarState.sensore != this.CarState.pilota || pilot.Settore <= this._settori && this.CarState.sensore == this.CarState.pilota)
                                                ++pilot.Settore;
                                            telemetria.datiTel[0] = pilot.ID;
                                            // calcoloposArr runs before the gap logic below, which
                                            // reads pilot.Pos.
                                            if (!pilot.finegara && !this._qual && this._garozzo)
                                                this.calcoloposArr(pilot, false);
                                            // datiTel[6] is the controller time since this lap
                                            // began.
                                            telemetria.datiTel[6] = this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset;
                                            // Gap records are Stocazzo entries keyed by progress
                                            // ID = Lap * _settori + Settore, so with 3 sectors,
                                            // lap 4 sector 2 is 14. The leader adds an entry with
                                            // its time at that point, and the cars behind compare
                                            // against the same key.
                                            if (pilot.Pos == 1 && !this._qual && this._garozzo)
                                            {
                                                Stocazzo stocazzo = new Stocazzo();
                                                stocazzo.ID = pilot.Lap * this._settori + pilot.Settore;
                                                stocazzo.TempoPrimo = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                this.StocazzoArr.Add(stocazzo);
                                                this.gapArr[pilota].Text = "0.000";
                                                pilot.gap = 0;
                                            }
                                            else if (pilot.Pos > 1 && !this._qual && this._garozzo)
                                            {
                                                // Gap to the leader: each entry with this key gets
                                                // this car's time in its position field. gap is the
                                                // time minus TempoPrimo, shown as "+x.xxx", or
                                                // "-----" when not positive.
                                                if (this.dalPrimoToolStripMenuItem.Checked)
                                                {
                                                    for (int index = 0; index < this.StocazzoArr.Count; ++index)
                                                    {
                                                        Stocazzo stocazzo = this.StocazzoArr[index] as Stocazzo;
                                                        if (stocazzo.ID == pilot.Lap * this._settori + pilot.Settore)
                                                        {
                                                            pilot.gap = this.CarState.tempocu - this._tempobase + this._temporeset - stocazzo.TempoPrimo;
                                                            if (pilot.gap > 0)
                                                                this.gapArr[pilota].Text = "+" + ((double)pilot.gap / 1000.0).ToString("0.000");
                                                            else
                                                                this.gapArr[pilota].Text = "-----";
                                                            switch (pilot.Pos)
                                                            {
                                                                case 2:
                                                                    stocazzo.TempoSecondo = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                    continue;
                                                                case 3:
                                                                    stocazzo.TempoTerzo = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                    continue;
                                                                case 4:
                                                                    stocazzo.TempoQuarto = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                    continue;
                                                                case 5:
                                                                    stocazzo.TempoQuinto = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                    continue;
                                                                default:
                                                                    continue;
                                                            }
                                                        }
                                                    }
                                                    // A car a lap or more behind the furthest car shows
                                                    // laps instead. With _settori 3, a progress
                                                    // difference of 4 shows "+1 Lap", and 7 shows "+2"
                                                    // followed by Laps or Giri.
                                                    int maxProgress = this.GetProgress(pilot);
                                                    for (int index = 0; index < 6; ++index)
                                                        maxProgress = Math.Max(this.GetProgress(this.Pilo[index]), maxProgress);
                                                    if (maxProgress - this.GetProgress(pilot) >= this._settori)
                                                        this.gapArr[pilota].Text = maxProgress - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(maxProgress - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                }
                                                else if (!this.dalPrimoToolStripMenuItem.Checked)
                                                {
                                                    // Gap to the car directly ahead: position 2 compares
                                                    // with TempoPrimo, 3 with TempoSecondo, up to 6 with
                                                    // TempoQuinto. Each is read from the entry with this
                                                    // key while the car's own time is stored in its
                                                    // field.
                                                    bool found = false;
                                                    for (int index = 0; index < this.StocazzoArr.Count; ++index)
                                                    {
                                                        Stocazzo stocazzo = this.StocazzoArr[index] as Stocazzo;
                                                        if (stocazzo.ID == pilot.Lap * this._settori + pilot.Settore)
                                                        {
                                                            found = true;
                                                            switch (pilot.Pos)
                                                            {
                                                                case 2:
                                                                    stocazzo.TempoSecondo = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                    pilot.gap = this.CarState.tempocu - this._tempobase + this._temporeset - stocazzo.TempoPrimo;
                                                                    if (pilot.gap > 0)
                                                                        this.gapArr[pilota].Text = "+" + ((double)pilot.gap / 1000.0).ToString("0.000");
                                                                    else
                                                                        this.gapArr[pilota].Text = "-----";
                                                                    // Laps-behind check against the slot now at position
                                                                    // 1, in the same format as above.
                                                                    for (int index1 = 0; index1 < 6; ++index1)
                                                                    {
                                                                        if (this.Pilo[index1].Pos == 1 && this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot) >= this._settori)
                                                                            this.gapArr[pilota].Text = this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                                    }
                                                                    continue;
                                                                case 3:
                                                                    stocazzo.TempoTerzo = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                    pilot.gap = this.CarState.tempocu - this._tempobase + this._temporeset - stocazzo.TempoSecondo;
                                                                    if (pilot.gap > 0)
                                                                        this.gapArr[pilota].Text = "+" + ((double)pilot.gap / 1000.0).ToString("0.000");
                                                                    else
                                                                        this.gapArr[pilota].Text = "-----";
                                                                    for (int index1 = 0; index1 < 6; ++index1)
                                                                    {
                                                                        if (this.Pilo[index1].Pos == 2 && this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot) >= this._settori)
                                                                            this.gapArr[pilota].Text = this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                                    }
                                                                    continue;
                                                                case 4:
                                                                    stocazzo.TempoQuarto = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                    pilot.gap = this.CarState.tempocu - this._tempobase + this._temporeset - stocazzo.TempoTerzo;
                                                                    if (pilot.gap > 0)
                                                                        this.gapArr[pilota].Text = "+" + ((double)pilot.gap / 1000.0).ToString("0.000");
                                                                    else
                                                                        this.gapArr[pilota].Text = "-----";
                                                                    for (int index1 = 0; index1 < 6; ++index1)
                                                                    {
                                                                        if (this.Pilo[index1].Pos == 3 && this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot) >= this._settori)
                                                                            this.gapArr[pilota].Text = this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                                    }
                                                                    continue;
                                                                case 5:
                                                                    stocazzo.TempoQuinto = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                    pilot.gap = this.CarState.tempocu - this._tempobase + this._temporeset - stocazzo.TempoQuarto;
                                                                    if (pilot.gap > 0)
                                                                        this.gapArr[pilota].Text = "+" + ((double)pilot.gap / 1000.0).ToString("0.000");
                                                                    else
                                                                        this.gapArr[pilota].Text = "-----";
                                                                    for (int index1 = 0; index1 < 6; ++index1)
                                                                    {
                                                                        if (this.Pilo[index1].Pos == 4 && this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot) >= this._settori)
                                                                            this.gapArr[pilota].Text = this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                                    }
                                                                    continue;
                                                                case 6:
                                                                    pilot.gap = this.CarState.tempocu - this._tempobase + this._temporeset - stocazzo.TempoQuinto;
                                                                    if (pilot.gap > 0)
                                                                        this.gapArr[pilota].Text = "+" + ((double)pilot.gap / 1000.0).ToString("0.000");
                                                                    else
                                                                        this.gapArr[pilota].Text = "-----";
                                                                    for (int index1 = 0; index1 < 6; ++index1)
                                                                    {
                                                                        if (this.Pilo[index1].Pos == 5 && this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot) >= this._settori)
                                                                            this.gapArr[pilota].Text = this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(this.GetProgress(this.Pilo[index1]) - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                                    }
                                                                    continue;
                                                                default:
                                                                    continue;
                                                            }
                                                        }
                                                    }
                                                    // With no entry for this key yet, one is created
                                                    // holding only this car's time, so a car behind can
                                                    // still measure its gap. This car's gap label
                                                    // changes here only if it is a lap or more behind.
                                                    if (!found)
                                                    {
                                                        Stocazzo stocazzo = new Stocazzo();
                                                        stocazzo.ID = pilot.Lap * this._settori + pilot.Settore;
                                                        switch (pilot.Pos)
                                                        {
                                                            case 2:
                                                                stocazzo.TempoSecondo = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                for (int index = 0; index < 6; ++index)
                                                                {
                                                                    if (this.Pilo[index].Pos == 1 && this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot) >= this._settori)
                                                                        this.gapArr[pilota].Text = this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                                }
                                                                break;
                                                            case 3:
                                                                stocazzo.TempoTerzo = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                for (int index = 0; index < 6; ++index)
                                                                {
                                                                    if (this.Pilo[index].Pos == 2 && this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot) >= this._settori)
                                                                        this.gapArr[pilota].Text = this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                                }
                                                                break;
                                                            case 4:
                                                                stocazzo.TempoQuarto = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                for (int index = 0; index < 6; ++index)
                                                                {
                                                                    if (this.Pilo[index].Pos == 3 && this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot) >= this._settori)
                                                                        this.gapArr[pilota].Text = this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                                }
                                                                break;
                                                            case 5:
                                                                stocazzo.TempoQuinto = this.CarState.tempocu - this._tempobase + this._temporeset;
                                                                for (int index = 0; index < 6; ++index)
                                                                {
                                                                    if (this.Pilo[index].Pos == 4 && this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot) >= this._settori)
                                                                        this.gapArr[pilota].Text = this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                                }
                                                                break;
                                                            case 6:
                                                                for (int index = 0; index < 6; ++index)
                                                                {
                                                                    if (this.Pilo[index].Pos == 5 && this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot) >= this._settori)
                                                                        this.gapArr[pilota].Text = this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot) >= this._settori * 2 ? "+" + ((int)((double)(this.GetProgress(this.Pilo[index]) - this.GetProgress(pilot)) / (double)this._settori)).ToString() + (this.isItalian ? "Giri" : "Laps") : (this.isItalian ? "+1 Giro" : "+1 Lap");
                                                                }
                                                                break;
                                                        }
                                                        this.StocazzoArr.Add(stocazzo);
                                                    }
                                                }
                                            }
                                            // Intermediate sector (Settore 2 to _settori, event
                                            // from a higher-numbered sensor, fuel in the tank, not
                                            // in the box). ttotArr shows the running lap time, or
                                            // "-----" for a varset lap or a zero or negative time.
                                            if (!pilot.inbox && pilot.tank > 0 && (pilot.Settore > 1 && this.CarState.sensore > this.CarState.pilota) && pilot.Settore <= this._settori)
                                            {
                                                if (this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset > 0 && !pilot.varset)
                                                    this.ttotArr[pilota].Text = ((double)(this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset) / 1000.0).ToString("0.000");
                                                else
                                                    this.ttotArr[pilota].Text = "-----";
                                                telemetria.datiTel[5] = (pilot.Settore - 1);
                                                if (!this.scrivoCG)
                                                    this.settArr[pilota].Text = pilot.Settore.ToString();
                                                // TempoSet adds the controller time since the lap
                                                // began, except on a partorota lap. It is stored at
                                                // tse[Settore - 2], so the first intermediate
                                                // (Settore 2) goes to tse[0].
                                                if (!pilot.partorota)
                                                    pilot.TempoSet += this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset;
                                                telemetria.datiTel[1] = pilot.Lap + 1;
                                                telemetria.datiTel[2] = pilot.TempoSet;
                                                pilot.tse[pilot.Settore - 2] = pilot.TempoSet;
                                                // The sector is compared with sectorTimes from the
                                                // overall best lap, and only once a best exists.
                                                // Slower shows "+x.xxx". Otherwise, outside varset
                                                // and partorota laps, the delta shows in Yellow with
                                                // an optional sound.
                                                if (pilot.TempoSet - this.sectorTimes[pilot.Settore - 2] > 0 && this.bestlap > 0)
                                                    this.tsett1Arr[pilota].Text = "+" + ((double)(pilot.TempoSet - this.sectorTimes[pilot.Settore - 2]) / 1000.0).ToString("0.000");
                                                else if (this.bestlap > 0 && !pilot.varset && !pilot.partorota)
                                                {
                                                    this.tsett1Arr[pilota].Text = ((double)(pilot.TempoSet - this.sectorTimes[pilot.Settore - 2]) / 1000.0).ToString("0.000");
                                                    this.tsett1Arr[pilota].ForeColor = Color.Yellow;
                                                    if (this.toolStripMenuItem1.Checked)
                                                    {
                                                        SoundPlayer soundPlayer = new SoundPlayer("Sfx/Dindin.wav");
                                                        soundPlayer.Play();
                                                        soundPlayer.Dispose();
                                                    }
                                                }
                                            }
                                            else if (!pilot.inbox && pilot.tank > 0 && (pilot.Settore > 0 && this.CarState.sensore == this.CarState.pilota) && (pilot.TempoS + this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset > pilot.tminvar || pilot.varset))
                                            {
                                                // Lap completed. TempoMedio is a running mean over
                                                // the laps since LapPrec: 3 laps averaging 10000
                                                // plus a new 11000 give (30000 + 11000) / 4 = 10250.
                                                pilot.TempoMedio = ((pilot.Lap - pilot.LapPrec) * pilot.TempoMedio + (pilot.TempoS + this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset)) / (pilot.Lap - pilot.LapPrec + 1);
                                                // With a single sector, ttotArr shows the mean or
                                                // the change from the previous lap, read from
                                                // tgiroArr before it is overwritten below. A 10.000
                                                // lap after 10.250 shows "-0.250".
                                                if (this._settori == 1)
                                                {
                                                    if (this._medio)
                                                    {
                                                        this.ttotArr[pilota].Text = ((double)pilot.TempoMedio / 1000.0).ToString("0.000");
                                                    }
                                                    else
                                                    {
                                                        double lapDelta = (double)(pilot.TempoS + this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset) / 1000.0 - Convert.ToDouble(this.tgiroArr[pilota].Text);
                                                        this.ttotArr[pilota].Text = lapDelta <= 0.000 ? lapDelta.ToString("0.000") : "+" + lapDelta.ToString("0.000");
                                                    }
                                                }
                                                else if (this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset > 0 && !pilot.varset)
                                                    this.ttotArr[pilota].Text = ((double)(this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset) / 1000.0).ToString("0.000");
                                                else
                                                    this.ttotArr[pilota].Text = "-----";
                                                telemetria.datiTel[5] = pilot.Settore - 1;
                                                // Settore returns to 1 and Lap advances. tminvar
                                                // resets to _mintgiro for the next lap.
                                                pilot.Settore = 1;
                                                ++pilot.Lap;
                                                // With _velox 1000, each lap sends "[al]" unless a
                                                // _ledstep is still ahead, and sets _ledstep 15
                                                // ticks on.
                                                if (this._velox == 1000.0)
                                                {
                                                    if (this._ledstep < this._step)
                                                        ControlUnit.programma(this.serial_cu, "[al]");
                                                    this._ledstep = this._step + 15;
                                                }
                                                if (this._clpro != null)
                                                {
                                                    this.Focus();
                                                }
                                                pilot.tminvar = this._mintgiro;
                                                telemetria.datiTel[5] = this._settori;
                                                // TempoS takes the lap time, which may include an
                                                // offset from seeding or rebasing. TempoT moves to
                                                // the current controller time, so the next lap is
                                                // measured from this crossing.
                                                pilot.TempoS += this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset;
                                                pilot.TempoT += this.CarState.tempocu - this._tempobase - pilot.TempoT + this._temporeset;
                                                // In a timed race, the controller lap time is
                                                // checked against the wall clock. TempoProgGiro is
                                                // the race milliseconds at this crossing. If TempoS
                                                // exceeds the wall-clock lap by more than 2500 ms,
                                                // it is replaced by the wall-clock figure and the
                                                // lap is flagged varset; TempoS 15000 against 12000
                                                // becomes 12000.
                                                if (this._timeRace > 0)
                                                {
                                                    int previousProgress = pilot.TempoProgGiro;
                                                    pilot.TempoProgGiro = (int)(DateTime.Now - this.tempogara).TotalMilliseconds - this._tempopausa;
                                                    int lapDuration = pilot.TempoProgGiro - previousProgress;
                                                    if (lapDuration + 2500 < pilot.TempoS)
                                                    {
                                                        pilot.varset = true;
                                                        pilot.TempoS = lapDuration;
                                                    }
                                                    // TeleAvanzate record: slot, lap, lap time, total
                                                    // progress in ms, 1 in slot 4 for the first lap
                                                    // after a box stop from lap 2 on, tank, and vmg
                                                    // times 100. "72.345" gives 7234, and 0 if it does
                                                    // not parse.
                                                    TeleAvanzate teleAvanzate = new TeleAvanzate();
                                                    teleAvanzate.datiTelAv[0] = pilota;
                                                    teleAvanzate.datiTelAv[1] = pilot.Lap;
                                                    teleAvanzate.datiTelAv[2] = pilot.TempoS;
                                                    teleAvanzate.datiTelAv[3] = pilot.numPilRota[0] * this._timeRacenp * 1000 + pilot.TempoProgGiro;
                                                    if (pilot.giriDaBox == 0 && pilot.Lap > 1)
                                                        teleAvanzate.datiTelAv[4] = 1;
                                                    teleAvanzate.datiTelAv[5] = pilot.tank;
                                                    try
                                                    {
                                                      teleAvanzate.datiTelAv[6] = (int)(100.0 * Convert.ToDouble(pilot.vmg));
                                                    }
                                                    catch
                                                    {
                                                      teleAvanzate.datiTelAv[6] = 0;
                                                    }
                                                    this.TeleAvArr.Add(teleAvanzate);
                                                }

                                                // str starts as the lap time with two decimals and
                                                // its separator turned into a space, whichever
                                                // separator the culture uses: 12.34 becomes "12 34".
                                                this.tgiroArr[pilota].Text = ((double)pilot.TempoS / 1000.0).ToString("0.000");
                                                str = ((double)pilot.TempoS / 1000.0).ToString("0.00");
                                                str = str.Replace(".", ",");
                                                str = str.Replace(",", " ");
                                                // A lap-based speed is shown when _cmpista is above
                                                // 1 and no trap reading is flashing: _cmpista / 100,
                                                // divided by the lap seconds, times 3.6. Example:
                                                // _cmpista 2000 and a 10.000 lap give 20 / 10 * 3.6,
                                                // shown as "07.200".
                                                if (this._cmpista > 1 && pilot.spdtrp == 0)
                                                {
                                                    this.veloArr[pilota].Text = ((double)this._cmpista / 100.0 / Convert.ToDouble(this.tgiroArr[pilota].Text) * 3.6).ToString("00.000");
                                                    if (this._convvel > 1.0)
                                                        this.veloArr[pilota].Text = ((double)this._cmpista / 100.0 / Convert.ToDouble(this.tgiroArr[pilota].Text) * 3.6 * this._convvel).ToString("00.0");
                                                    this.veloArr[pilota].ForeColor = Color.White;
                                                }
                                                // The last tse entry holds the whole lap. The lap is
                                                // then compared with bestlap: slower than an
                                                // existing best shows "+x.xxx", and anything else
                                                // shows the difference in Yellow.
                                                pilot.tse[this._settori - 1] = pilot.TempoS;
                                                if (pilot.TempoS - this.bestlap > 0 && this.bestlap > 0)
                                                    this.tsett1Arr[pilota].Text = "+" + ((double)(pilot.TempoS - this.bestlap) / 1000.0).ToString("0.000");
                                                else
                                                {
                                                    this.tsett1Arr[pilota].Text = ((double)(pilot.TempoS - this.bestlap) / 1000.0).ToString("0.000");
                                                    this.tsett1Arr[pilota].ForeColor = Color.Yellow;
                                                }
                                                if (this.dannoAutoToolStripMenuItem.Checked)
                                                {
                                                    SoundPlayer soundPlayer = new SoundPlayer("Sfx/Lap.wav");
                                                    soundPlayer.Play();
                                                    soundPlayer.Dispose();
                                                }
                                                // Personal best: a faster lap, or the first one,
                                                // replaces TempoP, with the old value kept in
                                                // TempoPex. varset and partorota laps are excluded.
                                                // A partorota lap with no best yet sets TempoP to
                                                // TempoS + 9999, so a later lap faster than that
                                                // replaces it.
                                                if (pilot.TempoP > pilot.TempoS || pilot.TempoP == 0)
                                                {
                                                    if (!pilot.varset)
                                                    {
                                                        if (!pilot.partorota)
                                                        {
                                                            pilot.TempoPex = pilot.TempoP;
                                                            pilot.TempoP = pilot.TempoS;
                                                            pilot.lapbestlap = pilot.Lap;
                                                            // BTempoP only ever improves, and corBl records the
                                                            // 1-based slot number alongside it.
                                                            if (pilot.BTempoP > pilot.TempoP || pilot.BTempoP == 0)
                                                            {
                                                                pilot.BTempoP = pilot.TempoP;
                                                                pilot.corBl = pilota + 1;
                                                            }
                                                            // The personal-best sound plays only when TempoP is
                                                            // still above bestlap, which is updated further
                                                            // down, meaning the lap is not also the overall
                                                            // best.
                                                            if (this.giroMigliorePilotaToolStripMenuItem.Checked && pilot.Lap > 1 && pilot.TempoP > this.bestlap)
                                                            {
                                                                SoundPlayer soundPlayer = new SoundPlayer("Sfx/BestLap.wav");
                                                                soundPlayer.Play();
                                                                soundPlayer.Dispose();
                                                            }
                                                            // Each best adds "*" to marks, so a lap that is both
                                                            // personal and overall best carries "**".
                                                            marks += "*";
                                                            this.bestArr[pilota].Text = ((double)pilot.TempoP / 1000.0).ToString("0.000");
                                                        }
                                                        else if (pilot.partorota && pilot.TempoP == 0)
                                                            pilot.TempoP = pilot.TempoS + 9999;
                                                    }
                                                }
                                                // A tank-loss damage costs 50 more units each lap
                                                // until the repair. It is recognised by the label
                                                // text set when the damage was chosen.
                                                if (this._fuel && pilot.indanno && (this.nomiarr[pilota].Text == "Serbatoio" || this.nomiarr[pilota].Text == "Fuel_lost"))
                                                    pilot.tank -= 50;
                                                // Per-lap fuel use has three models, tried in order:
                                                // a fixed fuelgiro * 10, a lap-time model when
                                                // _temFuel is set, or from lap 3 a model based on
                                                // the distance to bestlap.
                                                if (this._fuel && this.fuelgiro > 0)
                                                {
                                                    pilot.tank -= this.fuelgiro * 10;
                                                }
                                                else if (this._fuel && this._temFuel > 0)
                                                {
                                                    int consumption = this._cons[pilota];
                                                    // Lap-time model with d = TempoS - _temFuel, clamped
                                                    // to 1..3000. root is the fourth root of d, and base
                                                    // falls from about 96.5 at d 1 to about 10 at d
                                                    // 3000.
                                                    double root = Math.Sqrt(Math.Sqrt((double)Math.Max(1, Math.Min(pilot.TempoS - this._temFuel, 3000))));
                                                    double baseConsumption = (11.0 - root * 10.0 / 7.401) * 10.0;
                                                    // Worked numbers: d 400 gives root 4.472 and base
                                                    // (11 - 6.043) * 10 = 49.6. The bonus term is 1, so
                                                    // 49.6 + 1 - 10 truncates to 40 on top of _cons. d
                                                    // 3000 gives 1, and d 1 gives 96.5 + 17 - 10 = 103.
                                                    // Laps closer to _temFuel burn more.
                                                    consumption += (int)(baseConsumption + (double)Math.Min(17, Math.Max(1, (400 - (pilot.TempoS - this._temFuel)) / 10)) - 10.0);
                                                    // _xFuel above 1 divides the use, never below 1: 41
                                                    // with _xFuel 2 becomes 21.
                                                    if (this._xFuel > 1)
                                                        consumption = Math.Max(1, (consumption + 1) / this._xFuel);
                                                    pilot.tank -= consumption;
                                                }
                                                else if (this._fuel && this._temFuel == 0 && pilot.Lap > 2)
                                                {
                                                    // Gap model: _cons plus 10 for each threshold the
                                                    // lap falls within of bestlap. Within 100 ms adds
                                                    // 60, 300 ms slower passes four thresholds for 40,
                                                    // and 2000 ms slower adds nothing.
                                                    int consumption = this._cons[pilota];
                                                    if (pilot.TempoS - this.bestlap < 100)
                                                        consumption += 10;
                                                    if (pilot.TempoS - this.bestlap < 250)
                                                        consumption += 10;
                                                    if (pilot.TempoS - this.bestlap < 500)
                                                        consumption += 10;
                                                    if (pilot.TempoS - this.bestlap < 750)
                                                        consumption += 10;
                                                    if (pilot.TempoS - this.bestlap < 1200)
                                                        consumption += 10;
                                                    if (pilot.TempoS - this.bestlap < 1800)
                                                        consumption += 10;
                                                    if (this._xFuel > 1)
                                                        consumption = Math.Max(1, (consumption + 1) / this._xFuel);
                                                    pilot.tank -= consumption;
                                                }
                                                // Slow-lap flag in a race: a lap over 1.95 times the
                                                // personal best turns the lap label DarkRed; TempoP
                                                // 10000 needs over 19500. It is skipped for the
                                                // first lap after a box stop, varset laps and lap 1,
                                                // and the next normal lap clears it.
                                                if (pilot.giriDaBox > 0 && this._garozzo && (!this._qual && !pilot.varset) && (pilot.TempoS > pilot.TempoP * 1.95 && pilot.TempoP > 0 && pilot.Lap > 1))
                                                {
                                                    if (this.giroLentoToolStripMenuItem.Checked)
                                                    {
                                                        SoundPlayer soundPlayer = new SoundPlayer("Sfx/Girolento.wav");
                                                        soundPlayer.Play();
                                                    }
                                                    this.tgiroArr[pilota].BackColor = Color.DarkRed;
                                                }
                                                else if (this.tgiroArr[pilota].BackColor == Color.DarkRed)
                                                    this.tgiroArr[pilota].BackColor = Color.Transparent;
                                                // giriDaBox counts laps since the last box stop and
                                                // drives the damage chance in timer1_Tick.
                                                ++pilot.giriDaBox;
                                                // Overall best: when this slot's best beats bestlap,
                                                // outside varset and partorota laps, bestlap and the
                                                // sector references come from it, with sectors under
                                                // 1 stored as 1. The announcement adds the time only
                                                // for laps over 4250 ms: 12340 reads "12 34".
                                                if (this.bestlap > pilot.TempoP || this.bestlap == 0)
                                                {
                                                    if (!pilot.varset && !pilot.partorota)
                                                    {
                                                        this.bestlapEX = this.bestlap;
                                                        this.bestlap = pilot.TempoP;
                                                        for (int index = 0; index < this._settori; ++index)
                                                            this.sectorTimes[index] = Math.Max(1, pilot.tse[index]);
                                                        if (this.giroMiglioreToolStripMenuItem.Checked && pilot.Lap > 1)
                                                        {
                                                            SoundPlayer soundPlayer = new SoundPlayer("Sfx/BestLapAll.wav");
                                                            soundPlayer.Play();
                                                            soundPlayer.Dispose();
                                                        }
                                                        text = (this.isEnglish ? "Fastest lap by " + pilot.Nome : Globals._girovelocedi + pilot.Nome) + (pilot.TempoP > 4250 ? ", " + (pilot.TempoP / 1000.0).ToString("0.00").Replace(".", ",").Replace(",", " ") : "");
                                                        marks += "*";
                                                        // Only the overall-best slot's best label is
                                                        // highlighted Yellow.
                                                        for (int index = 0; index < 6; ++index)
                                                            this.bestArr[index].BackColor = Color.Transparent;
                                                        this.bestArr[pilota].BackColor = Color.Yellow;
                                                    }
                                                }
                                                // With scrivoCG on, settArr is left alone here; its
                                                // text is what the voice report parses as a position
                                                // below.
                                                if (!this.scrivoCG)
                                                    this.settArr[pilota].Text = pilot.Settore.ToString();
                                                // In qualifying, or outside a race with a best below
                                                // 9999999, gap is the distance from the personal
                                                // best to the overall best. Positions come from
                                                // calcoloposArrBL, and riordinoposaq fills the label
                                                // once qualifyStarted.
                                                if (this._qual || !this._garozzo && pilot.TempoP < 9999999)
                                                {
                                                    pilot.gap = pilot.TempoP - this.bestlap;
                                                    this.gapArr[pilota].Text = "+" + ((double)pilot.gap / 1000.0).ToString("0.000");
                                                    this.calcoloposArrBL(pilot);
                                                    if (this.qualifyStarted)
                                                        this.posArr[pilota].Text = this.riordinoposaq(pilot).ToString();
                                                }
                                                telemetria.datiTel[1] = pilot.Lap;
                                                // Lap announcements use the limit _giri: five laps
                                                // to go for the leader, and a last-lap message when
                                                // Lap + 1 equals _giri.
                                                if (pilot.Lap + 5 == this._giri && this._garozzo && (!this._qual && !this._finegara) && pilot.Pos == 1)
                                                    text = this.isEnglish ? "5 laps to go" : "5 " + Globals._appgirt;
                                                if (pilot.Lap + 1 == this._giri && this._garozzo && !this._finegara)
                                                {
                                                    if (this.ultimoGiroToolStripMenuItem.Checked && pilot.Pos == 1)
                                                    {
                                                        SoundPlayer soundPlayer = new SoundPlayer("Sfx/LastLap.wav");
                                                        soundPlayer.Play();
                                                        soundPlayer.Dispose();
                                                    }
                                                    // In _f1mod, the leader's last lap is announced as
                                                    // the race's last lap. Every other case gets a
                                                    // per-driver message.
                                                    text = !this._f1mod || pilot.Pos != 1 ? (this.isEnglish ? "Last lap for " + pilot.Nome : Globals._ultimogp + pilot.Nome) : (this.isEnglish ? "Last lap of the race" : Globals._ultimogdg);
                                                }
                                                telemetria.datiTel[2] = pilot.TempoS;
                                                // TempoSex follows the lap when it beats the
                                                // previous personal best TempoPex. TempoSpre keeps
                                                // this lap for the _vLap message after TempoS and
                                                // TempoSet are cleared.
                                                if (pilot.TempoS < pilot.TempoPex || pilot.TempoPex == 0)
                                                    pilot.TempoSex = pilot.TempoS;
                                                pilot.TempoSpre = pilot.TempoS;
                                                pilot.TempoS = 0;
                                                pilot.TempoSet = 0;
                                                // Finish happens on reaching the lap limit in a
                                                // race, or on any crossing after _finegara. In a
                                                // timed race with terminagiro, TdaFine becomes the
                                                // milliseconds since finecorsa less both
                                                // _tpausfinefudo values, at least 1. The slot gets
                                                // "[<slot>s]" and its labels show STOP.
                                                if (pilot.Lap == this._giri && this._garozzo || this._finegara)
                                                {
                                                    if (this._timeRace > 0 && this.terminagiro)
                                                    {
                                                        pilot.TempoRota = pilot.TempoRota - pilot.TdaFine;
                                                        pilot.TdaFine = Math.Max(1, (int)(DateTime.Now - this.finecorsa).TotalMilliseconds - this._tpausfinefudo - this._tpausfinefudo2);
                                                        ControlUnit.programma(this.serial_cu, "[" + (pilota + 1).ToString() + "s]");
                                                        this.ttotArr[pilota].BackColor = Color.Maroon;
                                                        this.nomiarr[pilota].BackColor = Color.Maroon;
                                                        this.gapArr[pilota].Text = "STOP";
                                                        // With preciso, the first finisher fixes the
                                                        // reference and moves _tpausfinefudo into
                                                        // _tpausfinefudo2. Later finishers are capped by
                                                        // controller time. Example: first at TdaFine 3000
                                                        // with tempocu 500000; a second crossing at 502500
                                                        // with 2800 on the wall clock keeps 2800, below the
                                                        // cap of 5500.
                                                        if (this.preciso && this.tempoCuTdaprimo == 0)
                                                        {
                                                            this.tempoCuTdaprimo = this.CarState.tempocu;
                                                            this._tpausfinefudo2 = this._tpausfinefudo;
                                                            this._tpausfinefudo = 0;
                                                            this.TdaPrimo[0] = pilot.TdaFine;
                                                        }
                                                        else if (this.preciso && this.tempoCuTdaprimo > 1)
                                                            pilot.TdaFine = Math.Max(1, Math.Min(pilot.TdaFine, this.TdaPrimo[0] + (this.CarState.tempocu - this.tempoCuTdaprimo) - this._tpausfinefudo));
                                                        this.ttotArr[pilota].Text = ((double)pilot.TdaFine / 1000.0).ToString("0.000");
                                                    }
                                                    else if (this._timeRace == 0)
                                                    {
                                                        // A race without a time limit sends "[<slot>s]" and
                                                        // then "[<slot>]0" for the finishing slot.
                                                        ControlUnit.programma(this.serial_cu, "[" + (pilota + 1).ToString() + "s]");
                                                        ControlUnit.programma(this.serial_cu, "[" + (pilota + 1).ToString() + "]0");
                                                    }
                                                    // In a lap race, the leader's finish is announced as
                                                    // the win. In _f1mod it also sets _finegara, so
                                                    // every other slot finishes on its next crossing
                                                    // through the condition above.
                                                    if (pilot.Pos == 1 && !this._qual && this._timeRace == 0)
                                                        text = this.isEnglish ? pilot.Nome + " win the race!" : pilot.Nome + Globals._vincelg;
                                                    if (pilot.Pos == 1 && this._f1mod)
                                                        this._finegara = true;
                                                    this.picFinArr[pilota].Visible = true;
                                                    pilot.finegara = true;
                                                    if (this.fineSessioneToolStripMenuItem.Checked && pilot.Pos == 1 && this._timeRace == 0)
                                                    {
                                                        SoundPlayer soundPlayer = new SoundPlayer("Sfx/Vittoria.wav");
                                                        soundPlayer.Play();
                                                        soundPlayer.Dispose();
                                                    }
                                                }
                                                // During an automatic restart, each crossing stops
                                                // the slot and shows its finish picture, which the
                                                // wait in timer1_Tick checks.
                                                if (this._restartpaut)
                                                {
                                                    ControlUnit.programma(this.serial_cu, "[" + (pilota + 1).ToString() + "s]");
                                                    this.picFinArr[pilota].Visible = true;
                                                }
                                                // varset affects one lap only and is cleared here.
                                                if (pilot.varset)
                                                    pilot.varset = false;
                                                // When present, timeTableForm receives the lap with
                                                // the texts just displayed.
                                                if (this.timeTableForm != null && pilot.Lap > 0)
                                                    this.timeTableForm.aggLap(pilot.ID, pilot.Lap, this.tgiroArr[pilota].Text, this.ttotArr[pilota].Text, this.veloArr[pilota].Text, this.bestArr[pilota].Text, 0);
                                                pilot.partorota = false;
                                                // With AppVocale on and a best over 5 s, at most one
                                                // time or lap item is added to str. The time windows
                                                // open at 120, 180 and 60 s left and last TempoP /
                                                // 900 seconds, so TempoP 9000 gives 10 s.
                                                if (this.AppVocale.Checked && pilot.TempoP > 5000)
                                                {
                                                    if (this._garozzo && this._timeRace > 0 && ((double)this._timeRace - (DateTime.Now - this.tempogara).TotalSeconds > 120.0 && (double)this._timeRace - (DateTime.Now - this.tempogara).TotalSeconds < 120 + pilot.TempoP / 900))
                                                        str += this.isEnglish ? ", 2 minuts to go" : ", 2 " + Globals._appmint;
                                                    else if (this._garozzo && this._timeRace > 0 && ((double)this._timeRace - (DateTime.Now - this.tempogara).TotalSeconds > 180.0 && (double)this._timeRace - (DateTime.Now - this.tempogara).TotalSeconds < 180 + pilot.TempoP / 900))
                                                        str += this.isEnglish ? ", 3 minuts to go" : ", 3 " + Globals._appmint;
                                                    else if (this._garozzo && this._timeRace > 0 && ((double)this._timeRace - (DateTime.Now - this.tempogara).TotalSeconds > 60.0 && (double)this._timeRace - (DateTime.Now - this.tempogara).TotalSeconds < 60 + pilot.TempoP / 900))
                                                        str += this.isEnglish ? ", 1 minut to go" : ", " + Globals._unminalt;
                                                    else if (this._garozzo && this._timeRace == 0 && this._giri - pilot.Lap == 5)
                                                        str += this.isEnglish ? ", 5 laps to go" : ", 5 " + Globals._appgirt;
                                                    else if (this._garozzo && this._timeRace == 0 && this._giri - pilot.Lap == 10)
                                                        str += this.isEnglish ? ", 10 laps to go" : ", 10 " + Globals._appgirt;
                                                    else if (this._garozzo && pilot.Lap % 5 == 0)
                                                        str = str + (this.isEnglish ? " . lap" : " . " + Globals._appgiro + " ") + pilot.Lap.ToString();
                                                    else if (pilot.Pos > 1 && this._garozzo && Math.Abs(pilot.gapApp - pilot.gap) > 500)
                                                    {
                                                        // A gap is reported only after it changes by more
                                                        // than 500 ms from the last report. A gap up to one
                                                        // bestlap is read as seconds; a larger one reads the
                                                        // gap label, but only if the change also exceeds
                                                        // bestlap.
                                                        if (pilot.gap <= this.bestlap)
                                                        {
                                                            str = str + " . +" + ((double)pilot.gap / 1000.0).ToString("0.00");
                                                            pilot.gapApp = pilot.gap;
                                                        }
                                                        else if (Math.Abs(pilot.gapApp - pilot.gap) > this.bestlap)
                                                        {
                                                            str = str + " . " + this.gapArr[pilota].Text;
                                                            pilot.gapApp = pilot.gap;
                                                        }
                                                    }
                                                    // With scrivoCG, the position comes from the settArr
                                                    // text; otherwise it comes from pilot.Pos. PosApp
                                                    // remembers the last position spoken, so it is
                                                    // repeated only after a change.
                                                    if (this.scrivoCG && this.settArr[pilota].Visible)
                                                    {
                                                        int position = Convert.ToInt32(this.settArr[pilota].Text);
                                                        if (this._garozzo && !this._qual && position != pilot.PosApp)
                                                        {
                                                            str = str + (this.isEnglish ? ". Position number: " : "." + Globals._posizia) + this.settArr[pilota].Text;
                                                            pilot.PosApp = Convert.ToInt32(this.settArr[pilota].Text);
                                                        }
                                                    }
                                                    else if (this._garozzo && !this._qual && (pilot.Pos != pilot.PosApp && !this.scrivoCG))
                                                    {
                                                        str = str + (this.isEnglish ? ". Position number: " : "." + Globals._posizia) + pilot.Pos.ToString();
                                                        pilot.PosApp = pilot.Pos;
                                                    }
                                                }
                                            }
                                            // Every event that reaches here adds one telemetry
                                            // record with position and gap. datiTel[7] is 0 unless
                                            // a trap measured a positive value.
                                            telemetria.datiTel[3] = pilot.Pos;
                                            telemetria.datiTel[4] = pilot.gap;
                                            telemetria.datiTel[7] = telemetria.datiTel[7] > 0 ? telemetria.datiTel[7] : 0;
                                            this.TeleArr.Add(telemetria);
                                        }
                                    }
                                    // With _previsione in a timed race, the lap label also shows a
                                    // projection: _timeRacenp * 1000 / TempoMedio + LapPrec. 300 s
                                    // at 10250 ms with LapPrec 2 shows "12 |31|" on lap 12.
                                    if (this._previsione && this._timeRace > 0 && (!this._qual && pilot.TempoMedio > 0))
                                    {
                                        int predictedLaps = this._timeRacenp * 1000 / pilot.TempoMedio + pilot.LapPrec;
                                        this.giriArr[pilota].Text = pilot.Lap.ToString() + " |" + predictedLaps.ToString() + "|";
                                    }
                                    else
                                        this.giriArr[pilota].Text = pilot.Lap.ToString();
                                    // The driver file line is the two-digit _nmex (1 to 98, then
                                    // back to 1), three marker characters and str. marks is padded
                                    // with "-" and cut to three, so "*" gives "*--"; a low tank
                                    // puts "?" in front. Example: "07*--12 34".
                                    if (this.AppVocale.Checked && str.Length > 1)
                                    {
                                        if (this._fuel && this.tankArr[pilota].Value < this._avvisoBenza)
                                            marks = "?" + marks;
                                        marks += "---";
                                        marks = marks.Substring(0, 3);
                                        ++this._nmex;
                                        if (this._nmex > 98)
                                            this._nmex = 1;
                                        try
                                        {
                                            // Each write replaces MsgApp/<NAME>.txt under the
                                            // startup folder, with the name upper-cased. A failed
                                            // write is ignored.
                                            StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\MsgApp\\" + pilot.Nome.ToUpper() + ".txt");
                                            streamWriter.WriteLine(this._nmex.ToString("00") + marks + str);
                                            streamWriter.Close();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // With _vLap outside races and qualifying, an event from the
                                    // slot's own sensor speaks TempoSpre truncated to hundredths.
                                    // 12349 gives 12.34, spoken as "12 34".
                                    if (this._vLap && !this._qual && (!this._garozzo && this.CarState.sensore == this.CarState.pilota))
                                    {
                                        text = (Math.Floor((double)pilot.TempoSpre / 1000.0 * 100.0) / 100.0).ToString("0.00");
                                        text = text.Replace(".", ",");
                                        text = text.Replace(",", " ");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
