/*
 * Runs the race monitor's periodic work on each tick of timer1. The tick first advances countdowns
 * that depend only on wall-clock time: the final-lap allowance, penalties served at the start or
 * during pauses, and auto-pause. It then does per-lane housekeeping (fuel burn, power bands, pit
 * exit, highlight flashing, random damage) and increments _step, the tick counter that every
 * step-based window uses. Next it reads one record from the control unit through serial_cu. A
 * record with state 1 is processed as a crossing of a lane's line or sector sensor, updating laps,
 * sectors, pit stops, the speed trap, gaps and telemetry. Finally it speaks the single collected
 * announcement and checks whether the race has ended.
 */
namespace FenvaNex
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.IO.Ports;
    using System.Management;
    using System.Media;
    using System.Speech.Synthesis;
    using System.Threading;
    using System.Windows.Forms;

    public partial class Principale : Form
    {
        /// <summary>
        /// Handler for timer1. All state lives in form fields shared across ticks: the six-element
        /// Pilo array and its parallel control arrays, the timestamps tempogara, tempogaragiri and
        /// finecorsa, and the control-unit time base _tempobase/_temporeset. The steps run in a
        /// fixed order. The wall-clock countdowns run before the serial read and the announcement
        /// is spoken after everything else, so later steps in a tick see the effects of earlier
        /// ones.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Other code, and this method itself, clear timer1_stat to stop timing (reset,
            // results, false start, auto-pause restart). The rest of that tick still runs; the
            // next tick lands here, stops the timer and returns before any serial read.
            if (!timer1_stat)
            {
                this.timer1.Stop();
                this.timer1.Enabled = false;
                return;
            }
            // Always true once the early return above has been passed; the whole tick body lives
            // inside this block.
            if (this.timer1_stat)
            {
                // Holds the single announcement for this tick. Each later assignment overwrites
                // the earlier one, so the last message set wins. It is spoken near the end only
                // when longer than two characters.
                string parla = "";
                // Text for the per-driver message file written after a lap. It is built from the
                // lap time plus optional time-left, lap-count, gap and position phrases, and is
                // never spoken here.
                string parla1 = "";
                // Marker string for the message file. It gets "*" for a personal or overall best,
                // a leading "?" when fuel is low, then "---" padding, and is cut to exactly three
                // characters before it is written.
                string mm = "";
                // Closes the start-light form once chiudosema is set and more than 250 ms have
                // passed since temposema. Many later blocks run only while semaforo is null, so
                // closing it re-enables countdowns, fuel burn, damage and penalties.
                if ((this.chiudosema && ((DateTime.Now - this.temposema).TotalMilliseconds > 250.0)) && (this.semaforo != null))
                {
                    // The flag is cleared before Close so a later tick cannot try to close the
                    // same form again; semaforo is nulled afterwards so the null checks below see
                    // the form as gone.
                    this.chiudosema = false;
                    this.semaforo.Close();
                    this.semaforo = null;
                    this.semapicbox.Visible = false;
                }

                // Final-lap countdown for finish-lap mode (terminagiro). It applies only to a
                // started race (_start, _garozzo, not _qual) with no start-light form. Each lane
                // gets TdaFine ms, plus _tempopausa and any penalty time, measured from tempogara,
                // before it is closed.
                if ((((this.terminagiro && this._start) && this._garozzo) && !this._qual) && (this.semaforo == null))
                {
                    // Six lanes, always indexed 0 to 5. Pilo, picArr, ttotArr, nomiarr, dimchar
                    // and dimcharLastInt are parallel arrays over the same index.
                    for (int i = 0; i < 6; i++)
                    {
                        // Lanes already closed (tdafisconta) or finished are skipped, so a lane
                        // leaves this countdown as soon as it is closed below.
                        if (!this.Pilo[i].tdafisconta && !this.Pilo[i].finegara)
                        {
                            // Sends the "[Ns]" command for lane N = i+1 on every tick while the
                            // lane still has allowance time or, under _scontaPenPart, unserved
                            // penalties. It is not sent once per state change but repeated on each
                            // tick.
                            if ((this.Pilo[i].TdaFine > 0) || (((this._uscite > 0) && this._scontaPenPart) && (this.Pilo[i].uscite > 0)))
                            {
                                ControlUnit.programma(this.serial_cu, "[" + (i + 1) + "s]");
                            }
                            // With start-penalty serving enabled, each penalty still counted in
                            // uscinit adds _tempostgo seconds to the time the lane must wait
                            // before it is closed.
                            if ((this._uscite > 0) && (this._scontaPenPart && (this.Pilo[i].uscite > 0)))
                            {
                                // uscinit keeps the highest penalty count seen for the lane.
                                // uscite is decremented as penalties are served, but the countdown
                                // target keeps the original total, so the shown time does not jump
                                // up when a penalty is removed. For example, if uscite goes 3 to
                                // 2, uscinit stays 3.
                                if (this.uscinit[i] < this.Pilo[i].uscite)
                                {
                                    this.uscinit[i] = this.Pilo[i].uscite;
                                }
                                // Remaining seconds = (_tempostgo*1000*uscinit + TdaFine +
                                // _tempopausa - ms since tempogara) / 1000. Example: _tempostgo 5,
                                // uscinit 2, TdaFine 3000, pause 0 and 8000 ms elapsed give
                                // (10000+3000-8000)/1000 = "5.000". There is no clamp here, so the
                                // text can go negative before the lane is closed.
                                this.ttotArr[i].Text = ((((this._tempostgo * 1000) * this.uscinit[i]) + (this.Pilo[i].TdaFine + this._tempopausa) - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0).ToString("0.000");
                                try
                                {
                                    // The whole number drawn in the lane picture is the remaining
                                    // seconds plus 0.9, truncated toward zero. This rounds up any
                                    // fraction above 0.1: 4.2 s shows 5 and 4.05 s shows 4. The
                                    // picture is redrawn from scratch only when that number
                                    // changes.
                                    if (this.dimcharLastInt[i] != ((int)((((((this._tempostgo * 1000) * this.uscinit[i]) + (this.Pilo[i].TdaFine + this._tempopausa)) - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0) + 0.9)))
                                    {
                                        this.dimcharLastInt[i] = (int)((((((this._tempostgo * 1000) * this.uscinit[i]) + (this.Pilo[i].TdaFine + this._tempopausa)) - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0) + 0.9);
                                        // Resetting dimchar to 0 restarts the grow-in animation of
                                        // the new digit; the Refresh wipes the previous digit.
                                        this.dimchar[i] = 0;
                                        this.picArr[i].Refresh();
                                    }
                                    // dimchar grows by 10 each tick and sets the font size through
                                    // Math.Min below, so the digit grows from 10 pt toward its cap
                                    // over successive ticks.
                                    this.dimchar[i] += 10;
                                    // Cap on the font size: 35 pt for three digits (above 99), 45
                                    // for two (above 9), and 60 for one, so wider numbers still
                                    // fit the picture box.
                                    int c = (this.dimcharLastInt[i] > 99) ? 35 : ((this.dimcharLastInt[i] > 9) ? 45 : 60);
                                    // When the box has an image location set, it is refreshed and
                                    // the number redrawn on every tick, which keeps the digit
                                    // painted over the image. If ImageLocation is null, reading
                                    // Length throws and the empty catch skips drawing for that
                                    // tick.
                                    if (this.picArr[i].ImageLocation.Length > 1)
                                    {
                                        this.picArr[i].Refresh();
                                        using Graphics conta = this.picArr[i].CreateGraphics();
                                        using System.Drawing.Font carattere = new System.Drawing.Font("Verdana", Math.Min(c, this.dimchar[i]), FontStyle.Bold);
                                        // The whole surface is cleared to the lane's name colour
                                        // (nomiarr ForeColor), and the digit is drawn in black at
                                        // a small negative offset so large digits sit near the
                                        // corner.
                                        conta.Clear(this.nomiarr[i].ForeColor);
                                        conta.DrawString(this.dimcharLastInt[i].ToString(), carattere, Brushes.Black, -5f, -8f);
                                    }
                                    else
                                    {
                                        // Without an image the box is not refreshed each tick.
                                        // Drawing stops once dimchar reaches 70, after six growing
                                        // frames of 10 to 60 pt, and the last frame stays on
                                        // screen.
                                        if (this.dimchar[i] < 70)
                                        {
                                            using Graphics conta = this.picArr[i].CreateGraphics();
                                            using System.Drawing.Font carattere = new System.Drawing.Font("Verdana", Math.Min(c, this.dimchar[i]), FontStyle.Bold);
                                            conta.Clear(this.nomiarr[i].ForeColor);
                                            conta.DrawString(this.dimcharLastInt[i].ToString(), carattere, Brushes.Black, -5f, -8f);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Plain countdown without penalty time: (TdaFine + _tempopausa -
                                // ms since tempogara) / 1000. For example, TdaFine 4000 and 1500
                                // ms elapsed give "2.500".
                                this.ttotArr[i].Text = ((this.Pilo[i].TdaFine + this._tempopausa - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0).ToString("0.000");
                                try
                                {
                                    // Same round-up rule as the penalty branch: the remaining
                                    // seconds plus 0.9, truncated, decide whether the drawn digit
                                    // changes.
                                    if (this.dimcharLastInt[i] != ((int)((((this.Pilo[i].TdaFine + this._tempopausa) - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0) + 0.9)))
                                    {
                                        this.dimcharLastInt[i] = (int)((((this.Pilo[i].TdaFine + this._tempopausa) - (DateTime.Now - this.tempogara).TotalMilliseconds) / 1000.0) + 0.9);
                                        this.dimchar[i] = 0;
                                        this.picArr[i].Refresh();
                                    }
                                    // Same grow-in step as in the penalty branch: 10 pt per tick
                                    // up to the cap chosen just below.
                                    this.dimchar[i] += 10;
                                    // Same size caps as the penalty branch: 35, 45 or 60 pt by
                                    // digit count.
                                    int d1 = (this.dimcharLastInt[i] > 99) ? 35 : ((this.dimcharLastInt[i] > 9) ? 45 : 60);
                                    // Same split as the penalty branch: with an image the digit is
                                    // repainted every tick, and without one it is drawn for only
                                    // six frames.
                                    if (this.picArr[i].ImageLocation.Length > 1)
                                    {
                                        this.picArr[i].Refresh();
                                        using Graphics conta = this.picArr[i].CreateGraphics();
                                        using System.Drawing.Font carattere = new System.Drawing.Font("Verdana", Math.Min(d1, this.dimchar[i]), FontStyle.Bold);
                                        conta.Clear(this.nomiarr[i].ForeColor);
                                        conta.DrawString(this.dimcharLastInt[i].ToString(), carattere, Brushes.Black, -5f, -8f);
                                    }
                                    else
                                    {
                                        if (this.dimchar[i] < 70)
                                        {
                                            using Graphics conta = this.picArr[i].CreateGraphics();
                                            using System.Drawing.Font carattere = new System.Drawing.Font("Verdana", Math.Min(d1, this.dimchar[i]), FontStyle.Bold);
                                            conta.Clear(this.nomiarr[i].ForeColor);
                                            conta.DrawString(this.dimcharLastInt[i].ToString(), carattere, Brushes.Black, -5f, -8f);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // The allowance is over once elapsed wall-clock time since tempogara
                            // reaches TdaFine + _tempopausa. The penalty time shown above is not
                            // part of this test.
                            if ((this.Pilo[i].TdaFine + this._tempopausa) <= (DateTime.Now - this.tempogara).TotalMilliseconds)
                            {
                                // The lane is closed here unless start-penalty serving is on with
                                // penalties configured and the lane still holds penalties. In that
                                // case the penalty block below closes it after the last penalty,
                                // so the lane waits out both.
                                if (!this._scontaPenPart || ((this._scontaPenPart && (this._uscite > 0) && (this.Pilo[i].uscite == 0)) || (this._scontaPenPart && (this._uscite == 0))))
                                {
                                    // "[Nc]" is sent once, and tdafisconta removes the lane from
                                    // this countdown. tminvar is raised to at least _mintgiro, so
                                    // the lane's next line crossing must come that long after its
                                    // last one to be counted.
                                    ControlUnit.programma(this.serial_cu, "[" + (i + 1) + "c]");
                                    this.Pilo[i].tdafisconta = true;
                                    this.Pilo[i].tminvar = Math.Max(this._mintgiro, this.Pilo[i].tminvar);
                                    // Clears the countdown colours, zeroes the shown time and
                                    // wipes the digit picture, so the lane looks idle once closed.
                                    this.nomiarr[i].BackColor = Color.Transparent;
                                    this.ttotArr[i].BackColor = Color.Transparent;
                                    this.ttotArr[i].Text = "0.000";
                                    this.picArr[i].Refresh();
                                    this.dimchar[i] = 0;
                                }
                            }
                        }
                    }
                }

                // Serves start penalties under _scontaPenPart once the race has started and no
                // start-light form is open. Each lane with penalties and scontapar not yet set
                // loses one penalty at each interval, with a countdown shown while it waits.
                if (((((this._uscite > 0) && this._scontaPenPart) && (this.semaforo == null)) && this._start))
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // scontapar marks a lane whose start penalties are fully served. Lanes
                        // with zero penalties get it at once in the else branch, so the
                        // pause-penalty block sees them as done.
                        if ((this.Pilo[i].uscite > 0) && !this.Pilo[i].scontapar)
                        {
                            // "-" is the name of an unused lane, which stays hidden. The decrement
                            // further down is outside this name check, so an unused lane with
                            // penalties still counts them down.
                            if (this.Pilo[i].Nome != "-")
                            {
                                // Makes the lane's group visible while it serves start penalties,
                                // since it may not have crossed the line yet.
                                this.grpbxArr[i].Visible = true;
                                // In finish-lap mode a lane whose allowance is still running
                                // (TdaFine of 1 or more) keeps the display of the final-lap
                                // countdown; this block draws only when that countdown does not
                                // apply.
                                if (!this.terminagiro || (this.terminagiro && (this.Pilo[i].TdaFine < 1)))
                                {
                                    // Same rule as in the final-lap countdown: uscinit holds the
                                    // largest penalty count, so the target time does not shrink as
                                    // penalties are served.
                                    if (this.uscinit[i] < this.Pilo[i].uscite)
                                    {
                                        this.uscinit[i] = this.Pilo[i].uscite;
                                    }
                                    // Remaining = _tempostgo*1000*uscinit + _tempopausa - ms since
                                    // tempogaragiri, clamped at 0 and shown with two decimals.
                                    // Example: _tempostgo 5, 3 penalties and 6200 ms elapsed give
                                    // "8.80". This countdown is measured from tempogaragiri, not
                                    // tempogara.
                                    this.ttotArr[i].Text = Math.Max(0.0, (((this._tempostgo * 1000) * this.uscinit[i]) + this._tempopausa - (DateTime.Now - this.tempogaragiri).TotalMilliseconds) / 1000.0).ToString("0.00");
                                    try
                                    {
                                        // Whole-second digit for the lane picture, using the same
                                        // "+0.9 then truncate" round-up as the countdowns above.
                                        if (this.dimcharLastInt[i] != ((int)((((((this._tempostgo * 1000) * this.uscinit[i]) + this._tempopausa) - (DateTime.Now - this.tempogaragiri).TotalMilliseconds) / 1000.0) + 0.9)))
                                        {
                                            this.dimcharLastInt[i] = (int)((((((this._tempostgo * 1000) * this.uscinit[i]) + this._tempopausa) - (DateTime.Now - this.tempogaragiri).TotalMilliseconds) / 1000.0) + 0.9);
                                            this.dimchar[i] = 0;
                                            this.picArr[i].Refresh();
                                        }
                                        // Grows the digit by 10 pt per tick, as in the countdowns
                                        // above.
                                        this.dimchar[i] += 10;
                                        // Font cap by digit count, as in the countdowns above.
                                        int d = (this.dimcharLastInt[i] > 99) ? 35 : ((this.dimcharLastInt[i] > 9) ? 45 : 60);
                                        if (this.picArr[i].ImageLocation.Length > 1)
                                        {
                                            this.picArr[i].Refresh();
                                            using Graphics conta = this.picArr[i].CreateGraphics();
                                            using System.Drawing.Font carattere = new System.Drawing.Font("Verdana", Math.Min(d, this.dimchar[i]), FontStyle.Bold);
                                            conta.Clear(this.nomiarr[i].ForeColor);
                                            conta.DrawString(this.dimcharLastInt[i].ToString(), carattere, Brushes.Black, -5f, -8f);
                                        }
                                        else
                                        {
                                            if (this.dimchar[i] < 70)
                                            {
                                                using Graphics conta = this.picArr[i].CreateGraphics();
                                                using System.Drawing.Font carattere = new System.Drawing.Font("Verdana", Math.Min(d, this.dimchar[i]), FontStyle.Bold);
                                                conta.Clear(this.nomiarr[i].ForeColor);
                                                conta.DrawString(this.dimcharLastInt[i].ToString(), carattere, Brushes.Black, -5f, -8f);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // Serves one penalty when either of two conditions holds. With two or
                            // more left, one goes each time more than _tempostgo seconds have
                            // passed since datadanno. With one left, it goes when the countdown
                            // text reads below 0.01. Example: _tempostgo 5 and 3 penalties: two
                            // are removed about 5 s apart, and the last when the clamped countdown
                            // hits 0.00. The last case parses ttotArr text, which must hold a
                            // number here.
                            if (((this.Pilo[i].uscite > 1) && ((DateTime.Now - this.Pilo[i].datadanno).TotalSeconds > this._tempostgo)) || ((this.Pilo[i].uscite == 1) && (Convert.ToDouble(this.ttotArr[i].Text) < 0.01)))
                            {
                                // Din.wav sounds once for each penalty served.
                                SoundPlayer player = new SoundPlayer(@"Sfx/Din.wav");
                                player.Play();
                                player.Dispose();
                                // The per-lane penalty labels are separate fields rather than an
                                // array, so the switch picks the label for this lane.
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
                                // Finishing the last start penalty hides the penalty icon, sets
                                // scontapar so this lane leaves the loop, sends "[Nc]" and resets
                                // the lane's countdown display.
                                if (this.Pilo[i].uscite < 1)
                                {
                                    this.picChiArr[i].Visible = false;
                                    Pilo[i].scontapar = true;
                                    ControlUnit.programma(this.serial_cu, "[" + (i + 1) + "c]");
                                    this.grpbxArr[i].BackColor = Color.Transparent;
                                    this.ttotArr[i].Text = "0.000";
                                    this.picArr[i].Refresh();
                                    this.dimchar[i] = 0;
                                }
                                // datadanno is restamped on every decrement, so the next interval
                                // is measured from this penalty, not from the first.
                                Pilo[i].datadanno = DateTime.Now;
                            }
                        }
                        else if (this.Pilo[i].uscite == 0 && !this.Pilo[i].scontapar)
                        {
                            // A lane that never had penalties is marked as done here, so the
                            // pause-penalty block can run for it without waiting.
                            Pilo[i].scontapar = true;
                        }
                    }
                }
                // Serves penalties during pause time (_scontaPenPau) for lanes flagged scontaPau.
                // It needs penalties configured, no start-light form and a started race.
                if (this._scontaPenPau && (this._uscite > 0) && ((this.semaforo == null) && this._start))
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (this.Pilo[i].scontaPau)
                        {
                            // Waits until a lane's start penalties are done, or start-penalty
                            // serving is off, so the two serving paths never decrement the same
                            // lane together.
                            if (this.Pilo[i].scontapar || !this._scontaPenPart)
                            {
                                if (this.Pilo[i].uscite > 0)
                                {
                                    // One penalty per _tempostpau seconds since datadanno.
                                    // Example: _tempostpau 3 and 2 penalties take just over 6 s.
                                    if ((DateTime.Now - this.Pilo[i].datadanno).TotalSeconds > this._tempostpau)
                                    {
                                        SoundPlayer player = new SoundPlayer(@"Sfx/Din.wav");
                                        player.Play();
                                        player.Dispose();
                                        // Same decrement and label update as in start-penalty
                                        // serving, but with no countdown shown.
                                        this.Pilo[i].uscite--;
                                        switch (i)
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
                                        // On the last penalty the scontaPau flag is cleared. The
                                        // background is reset and "[Nc]" sent only for a lane that
                                        // is still racing and whose finish icon is hidden, so a
                                        // finished lane is not re-enabled.
                                        if (this.Pilo[i].uscite < 1)
                                        {
                                            this.Pilo[i].scontaPau = false;
                                            if (!this.Pilo[i].finegara && !this.picFinArr[i].Visible)
                                            {
                                                this.grpbxArr[i].BackColor = Color.Transparent;
                                                ControlUnit.programma(this.serial_cu, "[" + (i + 1) + "c]");
                                            }
                                            // The penalty icon is hidden in both cases.
                                            this.picChiArr[i].Visible = false;
                                        }
                                        // Restamps datadanno so the next pause penalty waits a
                                        // full interval.
                                        this.Pilo[i].datadanno = DateTime.Now;
                                    }
                                }
                            }

                        }
                    }
                }
                // Timed-race tasks run on every tenth tick only (_step % 10 == 0), with a race
                // time set, _garozzo on and no start-light form. This throttles the clock text,
                // auto-pause and classification updates.
                if ((((this._timeRace > 0) && ((this._step % 10) == 0)) && this._garozzo) && (this.semaforo == null))
                {
                    // Remaining whole seconds: _timeRace minus whole seconds since tempogara.
                    // Pause time is not subtracted here. For example, _timeRace 5400 with 1000 s
                    // elapsed gives 4400.
                    float sec = this._timeRace - (int)(DateTime.Now - this.tempogara).TotalSeconds;
                    // Splits the seconds into h:mm:ss. For 4400: h = 1, rst = (1.2222 - 1)*60 =
                    // 13.33, m = 13, and s = 0.333*60 + 0.5 truncated = 20, giving "1:13:20". The
                    // +0.5 absorbs float rounding in the fractional parts.
                    int h = (int)(sec / 3600f);
                    float rst = ((sec / 3600f) - h) * 60f;
                    int m = (int)rst;
                    int s = (int)(((rst - m) * 60f) + 0.5);
                    // Shown only when _mostra is set. The enlarged-time menu option sends the text
                    // to Orologio instead of timeLeft.
                    if (this._mostra)
                    {
                        if (this.mostraTempoRimanenteIngranditoToolStripMenuItem.Checked)
                        {
                            this.Orologio.Text = h.ToString() + ":" + m.ToString("00") + ":" + s.ToString("00");
                        }
                        else
                        {
                            this.timeLeft.Text = h.ToString() + ":" + m.ToString("00") + ":" + s.ToString("00");
                        }
                    }
                    // After an auto-pause restart request (_restartpaut), the race is reset when
                    // either of two things happens. One is that more than bestlap+2000 ms have
                    // passed since _pauripT. The other is that every one of the DriverA to DriverF
                    // objects either has a best lap with its finish icon in picFinArr showing, or
                    // has TempoT 0 (no line crossing yet).
                    if (this._restartpaut
                        && (((DateTime.Now - this._pauripT).TotalMilliseconds > (this.bestlap + 2000))
                            || ((((this.DriverA.TempoP > 0) && this.picFinArr[0].Visible) || (this.DriverA.TempoT == 0))
                                && (((this.DriverF.TempoP > 0) && this.picFinArr[5].Visible) || (this.DriverF.TempoT == 0))
                                && (((this.DriverE.TempoP > 0) && this.picFinArr[4].Visible) || (this.DriverE.TempoT == 0))
                                && (((this.DriverB.TempoP > 0) && this.picFinArr[1].Visible) || (this.DriverB.TempoT == 0))
                                && (((this.DriverC.TempoP > 0) && this.picFinArr[2].Visible) || (this.DriverC.TempoT == 0))
                                && (((this.DriverD.TempoP > 0) && this.picFinArr[3].Visible) || (this.DriverD.TempoT == 0)))))
                    {
                        // Clearing timer1_stat stops the timer on the next tick. The rest of this
                        // tick still runs after "[d]" is sent and resetta is called with the
                        // current race and qualifying flags.
                        this.timer1_stat = false;
                        ControlUnit.programma(this.serial_cu, "[d]");
                        this.resetta(this._garozzo, this._qual);
                    }
                    // Automatic pause every _PautSec seconds of racing time, with _tempopausa
                    // removed. It fires when that whole-second count is a multiple of _PautSec and
                    // above _PautSec-2, so time 0 is excluded. Example: with _PautSec 600 it fires
                    // at 600, 1200 and so on. The 2 s guards on _pautsecdt and _pauripT stop
                    // repeats within the same second. _PautSec > 0 is checked first, so the modulo
                    // never divides by zero.
                    if ((((!this._restartpaut && (this._PautSec > 0)) && (this.semaforo == null)) && (((DateTime.Now - this._pautsecdt).TotalSeconds > 2.0) && ((DateTime.Now - this._pauripT).TotalSeconds > 2.0))) && ((int)((((DateTime.Now - this.tempogara).TotalMilliseconds - this._tempopausa) / 1000.0)) % this._PautSec) == 0 && ((int)(((DateTime.Now - this.tempogara).TotalMilliseconds - this._tempopausa) / 1000.0)) > (this._PautSec - 2))
                    {
                        // _respaut chooses between two kinds of pause. One lets each lane finish
                        // its lap and then resets (_restartpaut, checked above and at each line
                        // crossing). The other sends "[p]" at once and sets _pautAut so that "[v]"
                        // is sent later after _paurip seconds.
                        if (this._respaut)
                        {
                            this._restartpaut = true;
                            this.lapStatusItem.Text = "restart in a fews sec.";
                            // _pauripT marks when the pause began. It feeds both the 2 s
                            // re-trigger guard and the later resume or reset timing.
                            this._pauripT = DateTime.Now;
                            if (this.ultimoGiroToolStripMenuItem.Checked)
                            {
                                SoundPlayer player = new SoundPlayer(@"Sfx/LastLap.wav");
                                player.Play();
                                player.Dispose();
                            }
                        }
                        else
                        {
                            ControlUnit.programma(this.serial_cu, "[p]");
                            this._pautAut = true;
                            this._pauripT = DateTime.Now;
                        }
                    }
                    // With scrivoCG on, one general-classification row per driver is written at
                    // each whole minute of racing time. aggiornocla latches after writing, so the
                    // same minute is not written twice, and the next check that falls outside the
                    // minute clears it.
                    if (this.scrivoCG)
                    {
                        // secondi = whole seconds since tempogara minus _tempopausa/1000 (integer
                        // division drops the milliseconds). Example: 185 s elapsed and 5400 ms of
                        // pause give 180, which is a multiple of 60 and above 59, so rows are
                        // written.
                        int secondi = ((int)(DateTime.Now - this.tempogara).TotalSeconds) - (this._tempopausa / 1000);
                        int secondiTotali = 0;
                        if (((secondi % 60) == 0) && (secondi > 59) && !this.aggiornocla)
                        {
                            this.aggiornocla = true;
                            for (int i = 0; i < 6; i++)
                            {
                                // Only drivers with a best lap and at least one lap get a row.
                                if (this.Pilo[i].TempoP > 0 && this.Pilo[i].Lap > 0)
                                {
                                    // The minute is counted across rotation sessions:
                                    // numPilRota[0]*_timeRacenp seconds are added before dividing
                                    // by 60. Example: numPilRota[0] 2, _timeRacenp 300 and 180 s
                                    // elapsed give 780 s, so minute 13.
                                    secondiTotali = ((int)(DateTime.Now - this.tempogara).TotalSeconds) - (this._tempopausa / 1000);
                                    secondiTotali += this.Pilo[i].numPilRota[0] * this._timeRacenp;
                                    // A row is added only when verificaDoppioinCG returns true for
                                    // this name and minute.
                                    if (this.verificaDoppioinCG(this.Pilo[i].Nome, secondiTotali / 60))
                                    {
                                        ClassGen cg = new ClassGen
                                        {
                                            nom = this.Pilo[i].Nome
                                        };
                                        // The minute is stored in numPilRota[1] so the position
                                        // check in the next loop uses the same minute for this
                                        // driver.
                                        this.Pilo[i].numPilRota[1] = secondiTotali / 60;
                                        cg.minuto = this.Pilo[i].numPilRota[1];
                                        cg.giri = this.Pilo[i].Lap;
                                        cg.tprg = this.Pilo[i].TempoProgGiro;
                                        this.ArrClassGen.Add(cg);
                                        // Either the first- or second-placed driver sets
                                        // minutprim, whichever is processed last, and it is sent
                                        // to _clpro along with the row list.
                                        if ((this.Pilo[i].Pos == 1) || (this.Pilo[i].Pos == 2))
                                        {
                                            this.minutprim = this.Pilo[i].numPilRota[1];
                                        }

                                    }
                                }
                            }
                            for (int i = 0; i < 6; i++)
                            {
                                // secondiTotali keeps the value from the last lane processed in the loop
                                // above. If no lane had a best lap it stays 0 and positions are
                                // not checked.
                                if ((this.Pilo[i].Lap > 0) && (secondiTotali > 0))
                                {
                                    // Each driver with laps has its position checked for the
                                    // minute just stored.
                                    this.verificaPosCG(this.Pilo[i], this.Pilo[i].numPilRota[1]);
                                }
                            }
                            // The classification window, when open, gets the updated minute and
                            // list.
                            if (_clpro != null)
                            {
                                this._clpro.aggiornaDati(this.minutprim, this.ArrClassGen);
                            }
                        }
                        else if (this.aggiornocla)
                        {
                            // Clears the latch on the first check outside a whole minute, so the
                            // next minute can be written.
                            this.aggiornocla = false;
                        }
                    }
                }
                // A fresh dati_cu is created each tick. A read that throws therefore leaves a new
                // object rather than the previous tick's data, which the checks below then test.
                this.carData = new dati_cu();
                try
                {
                    // Set by the catch after a failed read. On the next tick the port is disposed
                    // and opened again if it is not open. If that fails too, the same catch runs
                    // but stays silent because resetbb is still true.
                    if (this.resetbb)
                    {
                        this.serial_cu.Dispose();
                        if (!this.serial_cu.IsOpen)
                        {
                            this.serial_cu.Open();
                        }
                        // Restores the menu colour for the current mode: Aqua for qualifying,
                        // Yellow for a race, DarkGray otherwise. It also clears the connection
                        // message.
                        this.menuStrip1.BackColor = this._garozzo ? (this._qual ? Color.Aqua : Color.Yellow) : Color.DarkGray;
                        this.lapStatusItem.Text = "";
                        this.lapStatusItem.BackColor = Color.Transparent;
                        this.resetbb = false;
                    }
                    // Reads one record from the control unit into carData using the _confSett
                    // settings.
                    this.carData = ControlUnit.leggistringa(this.serial_cu, this.carData, this._confSett);
                }
                catch
                {
                    // Only the first failure beeps and shows the pink menu and the USB message;
                    // later failures while resetbb is set change nothing.
                    if (!this.resetbb)
                    {
                        SoundPlayer player = new SoundPlayer(@"Sfx/beepV.wav");
                        player.Play();
                        player.Dispose();
                        this.resetbb = true;
                        this.menuStrip1.BackColor = Color.DeepPink;
                        this.lapStatusItem.Text = this.IsItalian ? "PROBLEMI CONNESSIONE USB" : "LOST USB CONNECTION";
                        this.lapStatusItem.BackColor = Color.Yellow;
                    }
                }
                // A record whose datic equals the last accepted one (dataBB, saved when a state-1
                // record is processed) is turned into "no data", so the same crossing is never
                // processed twice.
                if (this.carData.datic == this.dataBB)
                {
                    this.carData.state = 0;
                    this.carData.valido = false;
                }
                // State 2 calls Semaforo. After an automatic pause with _paurip set, once the
                // start-light form is open and more than _paurip seconds have passed since
                // _pauripT, "[v]" is sent once and _pautAut is cleared.
                if ((this.carData.state == 2) && this.timer1_stat)
                {
                    this.Semaforo();
                    if ((((this._pautAut && (this._paurip > 0)) && (this.semaforo != null)) && ((DateTime.Now - this._pauripT).TotalSeconds > this._paurip)))
                    {
                        this._pautAut = false;
                        ControlUnit.programma(this.serial_cu, "[v]");
                    }
                }
                // Per-lane housekeeping that runs on every tick, whatever record was read.
                for (int P = 0; P < 6; P++)
                {
                    // Keeps the penalty icon shown while any penalty remains; the serving paths
                    // above hide it when the count reaches zero.
                    if ((this.Pilo[P].uscite > 0) && !this.picChiArr[P].Visible)
                    {
                        this.picChiArr[P].Visible = true;
                    }
                    // Burns fuel every _velFuel ticks for cars on track that are neither in the
                    // box nor finished, and only while no start-light form is open.
                    if (((this._fuel && ((this._step % this._velFuel) == 0)) && (this.semaforo == null)) && (!this.Pilo[P].inbox && !this.Pilo[P].finegara))
                    {
                        if (this.Pilo[P].TempoP > 0)
                        {
                            // Per-step burn for drivers with a best lap: min(4, 7 - _xFuel).
                            // _xFuel 3 gives 4, and _xFuel 5 gives 2.
                            this.Pilo[P].tank -= Math.Min(4, 7 - this._xFuel);
                        }
                        // A per-lap charge of 8 - _xFuel is taken once for each new lap;
                        // lastLapTank records the lap already charged.
                        if (this.Pilo[P].lastLapTank != this.Pilo[P].Lap)
                        {
                            this.Pilo[P].tank -= 8 - this._xFuel;
                            this.Pilo[P].lastLapTank = this.Pilo[P].Lap;
                            // Random extra burn of 2 for the race leader (12% chance, NextDouble >
                            // 0.88) and for second place (5% chance), from lap 3 on and only in a
                            // race. It is drawn once per lap, inside the per-lap charge.
                            if (((this.Pilo[P].Pos == 1) && (this.rnd.NextDouble() > 0.88)) && ((this._garozzo && !this._qual) && (this.Pilo[P].Lap > 2)))
                            {
                                this.Pilo[P].tank -= 2;
                            }
                            if (((this.Pilo[P].Pos == 2) && (this.rnd.NextDouble() > 0.95)) && ((this._garozzo && !this._qual) && (this.Pilo[P].Lap > 2)))
                            {
                                this.Pilo[P].tank -= 2;
                            }
                        }
                    }
                    // Pit exit: 2000 ms after databox, with no start-light form, the car leaves
                    // the box. databox is restamped at each line crossing while in the box, so
                    // release comes 2 s after the last one.
                    if (this.Pilo[P].inbox)
                    {
                        if (((DateTime.Now - this.Pilo[P].databox).TotalMilliseconds > 2000.0) && (this.semaforo == null))
                        {
                            this.Pilo[P].inbox = false;
                            this.picBoxArr[P].Visible = false;
                            // Tank 1 is the marker set when an empty car enters the box. On exit
                            // it goes back to 0, so the car stays empty.
                            if (this.Pilo[P].tank == 1)
                            {
                                this.Pilo[P].tank = 0;
                            }
                            // Background colour by penalty count: DarkRed at or above the limit
                            // _uscite, a fixed ARGB colour when exactly one below it, and
                            // transparent otherwise. The speed-trap penalty path uses the same
                            // scheme.
                            if ((this.Pilo[P].uscite >= this._uscite) && (this._uscite > 0))
                            {
                                this.grpbxArr[P].BackColor = Color.DarkRed;
                            }
                            else if ((this.Pilo[P].uscite + 1) == this._uscite && this._uscite > 0)
                            {
                                // The colour for one penalty below the limit.
                                this.grpbxArr[P].BackColor = Color.FromArgb(-12964351);
                            }
                            else
                            {
                                this.grpbxArr[P].BackColor = Color.Transparent;
                            }
                        }
                    }

                    // In _real mode the car's power follows fuel load in five bands, and each band
                    // is sent only when progPrest changes. Lanes under damage are skipped, so the
                    // reduced damage power is not overwritten. A change in penalties alone does
                    // not resend within the same band.
                    if ((this._real && !this.Pilo[P].indanno))
                    {
                        // Tank 801 to 1000: power is _basepower - 4*_fuelperf, so a fuller tank
                        // gives less power.
                        if ((((this.Pilo[P].tank > 800) && (this.Pilo[P].tank <= 1000)) && (this.Pilo[P].progPrest != 1)))
                        {
                            if (((this._uscitedanni && (this.Pilo[P].uscite > 0))))
                            {
                                this.Pilo[P].progPrest = 1;
                                // With _uscitedanni, 20 more per penalty is subtracted. Example:
                                // _basepower 100, _fuelperf 5 and 1 penalty give "[N]60".
                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + ((this._basepower - (this._fuelperf * 4)) - (20 * this.Pilo[P].uscite)));
                            }
                            else
                            {
                                this.Pilo[P].progPrest = 1;
                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + (this._basepower - (this._fuelperf * 4)));
                            }
                        }
                        else if ((((this.Pilo[P].tank > 600) && (this.Pilo[P].tank <= 800)) && (this.Pilo[P].progPrest != 2)))
                        {
                            if (((this._uscitedanni && (this.Pilo[P].uscite > 0))))
                            {
                                // Tank 601 to 800: power is _basepower - 3*_fuelperf, less 20 per
                                // penalty with _uscitedanni.
                                this.Pilo[P].progPrest = 2;
                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + ((this._basepower - (this._fuelperf * 3)) - (20 * this.Pilo[P].uscite)));
                            }
                            else
                            {
                                this.Pilo[P].progPrest = 2;
                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + (this._basepower - (this._fuelperf * 3)));
                            }
                        }
                        else if ((((this.Pilo[P].tank > 400) && (this.Pilo[P].tank <= 600)) && (this.Pilo[P].progPrest != 3)))
                        {
                            // Tank 401 to 600: power is _basepower - 2*_fuelperf, with the same
                            // penalty deduction.
                            if (((this._uscitedanni && (this.Pilo[P].uscite > 0))))
                            {
                                this.Pilo[P].progPrest = 3;
                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + ((this._basepower - (this._fuelperf * 2)) - (20 * this.Pilo[P].uscite)));
                            }
                            else
                            {
                                this.Pilo[P].progPrest = 3;
                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + (this._basepower - (this._fuelperf * 2)));
                            }
                        }
                        else if ((((this.Pilo[P].tank > 200) && (this.Pilo[P].tank <= 400)) && (this.Pilo[P].progPrest != 4)))
                        {
                            // Tank 201 to 400: power is _basepower - _fuelperf, with the same
                            // penalty deduction.
                            if (((this._uscitedanni && (this.Pilo[P].uscite > 0))))
                            {
                                this.Pilo[P].progPrest = 4;
                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + ((this._basepower - this._fuelperf) - (20 * this.Pilo[P].uscite)));
                            }
                            else
                            {
                                this.Pilo[P].progPrest = 4;
                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + (this._basepower - this._fuelperf));
                            }
                        }
                        else if ((((this.Pilo[P].tank <= 200) && (this.Pilo[P].tank > 2)) && (this.Pilo[P].progPrest != 5)))
                        {
                            // Tank 3 to 200: full _basepower less penalties. Tanks of 2 or less
                            // fall in no band; an empty tank is handled after the crossing step
                            // with band 6.
                            if (((this._uscitedanni && (this.Pilo[P].uscite > 0))))
                            {
                                this.Pilo[P].progPrest = 5;
                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + (this._basepower - (20 * this.Pilo[P].uscite)));
                            }
                            else
                            {
                                this.Pilo[P].progPrest = 5;
                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + this._basepower);
                            }
                        }
                    }
                    // Outside _real mode with _uscitedanni (and not _ctrlVel), progPrest holds the
                    // penalty count last sent. Whenever uscite differs, _basepower - 20*uscite is
                    // sent. Example: 2 penalties with base 100 send "[N]60".
                    if ((((!this._real && this._uscitedanni) && (!this._ctrlVel && (this.Pilo[P].progPrest != this.Pilo[P].uscite))) && !this.Pilo[P].indanno))
                    {
                        this.Pilo[P].progPrest = this.Pilo[P].uscite;
                        ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + (this._basepower - (20 * this.Pilo[P].uscite)));
                    }
                    // Low-fuel warning. It steps through colours Orange, then Red (first
                    // announcement), then DarkRed below 90 (second announcement). Each step needs
                    // the previous colour, so each message fires once per descent. Tank 1 and 2
                    // (box markers) do not trigger it.
                    if ((this.Pilo[P].tank <= this._avvisoBenza) && (this._fuel && !this.Pilo[P].inbox))
                    {
                        if ((this.tankArr[P].ForeColor == Color.Orange) && (this.Pilo[P].tank > 1))
                        {
                            if (this._voce)
                            {
                                parla = (this.IsEnglish ? (this.Pilo[P].Nome + " need to refuel") : (this.Pilo[P].Nome + Globals._riserva));
                            }
                            this.tankArr[P].ForeColor = Color.Red;
                        }
                        if ((((this.Pilo[P].tank < 90) && (this.Pilo[P].tank > 2)) && (this.tankArr[P].ForeColor == Color.Red)))
                        {
                            if (this._voce)
                            {
                                parla = (this.IsEnglish ? (this.Pilo[P].Nome + " need to refuel") : (this.Pilo[P].Nome + Globals._riservaB));
                            }
                            this.tankArr[P].ForeColor = Color.DarkRed;
                        }
                    }
                    else if (this.Pilo[P].tank < 600)
                    {
                        // Outside the warning zone (or with fuel off, or in the box) the label is
                        // Orange below 600 and Green otherwise. Orange is what arms the first
                        // warning step.
                        this.tankArr[P].ForeColor = Color.Orange;
                    }
                    else
                    {
                        this.tankArr[P].ForeColor = Color.Green;
                    }
                    // A race car reaching the penalty limit is disqualified: finegara is set and
                    // the finish icon shown. The spoken message uses a new synthesizer at once
                    // rather than going through parla.
                    if ((((!this.Pilo[P].finegara && (this.semaforo == null)) && this._garozzo) && ((this._uscite > 0) && (this.Pilo[P].uscite >= this._uscite))))
                    {
                        this.Pilo[P].finegara = true;
                        this.picFinArr[P].Visible = true;
                        if (this._voce)
                        {
                            this._vocal?.Dispose();
                            this._vocal = new SpeechSynthesizer();
                            this._vocal.SpeakAsync(this.IsEnglish ? (this.Pilo[P].Nome + " is squalified!") : (this.Pilo[P].Nome + Globals._squalifi));
                        }
                    }
                    // Highlight window. lamp holds the _step of the lane's last counted crossing,
                    // or a later step when set ahead. While _step is less than lamp+30, the lap,
                    // sector and delta labels flash.
                    if (this.Pilo[P].lamp + 30 > this._step)
                    {
                        // Toggles on every third tick only.
                        if ((this._step % 3) == 0)
                        {
                            if (this.giriArr[P].ForeColor == Color.WhiteSmoke)
                            {
                                this.giriArr[P].ForeColor = Color.Black;
                            }
                            else
                            {
                                this.giriArr[P].ForeColor = Color.WhiteSmoke;
                            }
                            if (this.settArr[P].ForeColor == Color.Khaki)
                            {
                                this.settArr[P].ForeColor = Color.Black;
                            }
                            else
                            {
                                this.settArr[P].ForeColor = Color.Khaki;
                            }
                            // The delta label cycles Gainsboro to Black to Gainsboro, and Yellow
                            // to Brown to Yellow for a best split. Any other colour returns to
                            // Gainsboro.
                            if (this.tsett1Arr[P].ForeColor == Color.Gainsboro)
                            {
                                this.tsett1Arr[P].ForeColor = Color.Black;
                            }
                            else
                            {
                                if (this.tsett1Arr[P].ForeColor == Color.Yellow)
                                {
                                    this.tsett1Arr[P].ForeColor = Color.Brown;
                                }
                                else
                                {
                                    if (this.tsett1Arr[P].ForeColor == Color.Brown)
                                    {
                                        this.tsett1Arr[P].ForeColor = Color.Yellow;
                                    }
                                    else
                                    {
                                        this.tsett1Arr[P].ForeColor = Color.Gainsboro;
                                    }
                                }
                            }
                            // The best-lap label flashes only when the best lap was set on the
                            // current lap.
                            if (this.Pilo[P].lapbestlap == this.Pilo[P].Lap)
                            {
                                if (this.bestArr[P].ForeColor == Color.Teal)
                                {
                                    this.bestArr[P].ForeColor = Color.Black;
                                }
                                else
                                {
                                    this.bestArr[P].ForeColor = Color.Teal;
                                }
                            }
                            // The speed-trap value counts down from 20 while flashing. A value of
                            // 25 means the trap is armed and waiting for its second sensor, so it
                            // is not touched here.
                            if ((this.Pilo[P].spdtrp > 0) && (this.Pilo[P].spdtrp < 25))
                            {
                                // Speed-trap flashing: a value from 1 to 24 alternates Crimson and
                                // Maroon and counts down one per toggle, so a 20 lasts 20 toggles.
                                // The armed value 25 is left alone.
                                this.veloArr[P].ForeColor = (this.veloArr[P].ForeColor == System.Drawing.Color.Crimson) ? System.Drawing.Color.Maroon : System.Drawing.Color.Crimson;
                                this.Pilo[P].spdtrp--;
                            }
                            // The finish icon of a finished car that has crossed at least once
                            // blinks after the first 30 ticks.
                            if (((this.Pilo[P].finegara && (this.Pilo[P].TempoT > 0)) && (this._step > 30)))
                            {
                                this.picFinArr[P].Visible = !this.picFinArr[P].Visible;
                            }
                        }
                        // While the start-light form is open, lamp moves forward each tick so the
                        // highlight window does not run out. spdtrp values below 24 are pushed
                        // back up, but never to 25, the armed value.
                        if (this.semaforo != null)
                        {
                            this.Pilo[P].lamp++;
                            if (((this.Pilo[P].spdtrp > 0) && (this.Pilo[P].spdtrp < 24)))
                            {
                                this.Pilo[P].spdtrp++;
                            }
                        }

                    }
                    else if ((this.Pilo[P].lamp + 30) == this._step)
                    {
                        // Exactly 30 ticks after lamp, the labels get their base colours back, the
                        // trap flash is cleared and a finished car's finish icon is left on.
                        this.giriArr[P].ForeColor = Color.WhiteSmoke;
                        this.settArr[P].ForeColor = Color.Khaki;
                        this.tsett1Arr[P].ForeColor = Color.Gainsboro;
                        if (this.bestArr[P].ForeColor != Color.Teal)
                        {
                            this.bestArr[P].ForeColor = Color.Teal;
                        }
                        if ((this.Pilo[P].spdtrp > 0))
                        {
                            this.Pilo[P].spdtrp = 0;
                        }

                        if (((this.Pilo[P].finegara && (this.Pilo[P].TempoT > 0)) && (this._step > 30)))
                        {
                            this.picFinArr[P].Visible = true;
                        }
                    }
                }
                // The "[sl]" command follows an earlier "[al]" by the delay stored in _ledstep: 15
                // ticks after a lap or pit entry, 4 after a speed-trap excess. It is skipped when
                // _velox is 1001.
                if (((this._ledstep > 0) && (this._velox != 1001.0)) && ((this._ledstep == this._step && this.semaforo == null)))
                {
                    ControlUnit.programma(this.serial_cu, "[sl]");
                }
                // 40 ticks after _ledstep, in speed-threshold mode (_velox below 1000), the
                // LightGray highlight set on a trap excess is cleared.
                if (((this._velox < 1000.0) && (this._ledstep > 0)) && (((this._ledstep + 40) == this._step && this.semaforo == null)))
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (this.veloArr[i].BackColor == System.Drawing.Color.LightGray)
                        {
                            this.veloArr[i].BackColor = Color.Transparent;
                        }
                    }
                }
                // Random damage roll every _stdan ticks when _danni is on. One lane is chosen at
                // random for each roll.
                if (((this._step % this._stdan) == 0) && (this._danni && (this.semaforo == null)))
                {
                    this.screen.Text = "";
                    // Next(6) returns 0 to 5, one lane per roll.
                    int nn = this.rnd.Next(6);
                    // Damage chance grows with laps since the last pit stop: giriDaBox squared /
                    // 250. Ten laps give 0.4, and from 16 laps it is above 1, so the draw always
                    // succeeds.
                    double ndanno = ((this.Pilo[nn].giriDaBox * this.Pilo[nn].giriDaBox) / 250.0);
                    if (this._uscite > 0)
                    {
                        // Penalties add uscite/(_uscite*8). Example: 2 of 4 gives 0.0625 more.
                        ndanno += this.Pilo[nn].uscite / ((double)(this._uscite * 8));
                    }
                    // The lane must be racing, not already damaged, not in the box, have crossed
                    // at least once (TempoT > 0), not be at the empty-tank band, and be visible.
                    if ((((!this.Pilo[nn].indanno && !this.Pilo[nn].finegara) && ((this.rnd.NextDouble() < ndanno) && !this.Pilo[nn].inbox)) && (this.Pilo[nn].TempoT > 0)) && ((this.Pilo[nn].progPrest != 6 && this.grpbxArr[nn].Visible)))
                    {
                        this.Pilo[nn].indanno = true;
                        // With fuel on, 10% of damages are fuel loss: 50 to 99 units are removed
                        // (Next's upper bound is exclusive). This text is later matched to charge
                        // 50 more per lap. No power change is sent for it.
                        if ((this.rnd.NextDouble() > 0.9) && this._fuel)
                        {
                            this.nomiarr[nn].Text = (this.IsItalian ? "Serbatoio" : "Fuel_lost");
                            this.Pilo[nn].tank -= this.rnd.Next(50, 100);
                            this.grpbxArr[nn].BackColor = Color.DarkSlateGray;
                        }
                        else
                        {
                            // The other faults are chosen by successive independent draws. That
                            // gives 20% transmission, 0.8 × 0.25 = 20% engine, 0.6 × 0.6 = 36%
                            // tyre and 24% suspension.
                            this.grpbxArr[nn].BackColor = Color.DarkSlateGray;
                            if (this.rnd.NextDouble() > 0.8)
                            {
                                this.nomiarr[nn].Text = (this.IsItalian ? "Cambio" : "Trasmission");
                                // Each fault sends the same reduced power: _basepower - 35 -
                                // 4*_fuelperf. The fault name replaces the driver name in nomiarr
                                // until a pit repair restores it.
                                ControlUnit.programma(this.serial_cu, "[" + (nn + 1) + "]" + (this._basepower - 35 - (this._fuelperf * 4)));
                            }
                            else if (this.rnd.NextDouble() > 0.75)
                            {
                                this.nomiarr[nn].Text = (this.IsItalian ? "Differenziale" : "Engine");
                                ControlUnit.programma(this.serial_cu, "[" + (nn + 1) + "]" + (this._basepower - 35 - (this._fuelperf * 4)));
                            }
                            else if (this.rnd.NextDouble() > 0.4)
                            {
                                this.nomiarr[nn].Text = (this.IsItalian ? "Gomma forata" : "Tyre");
                                ControlUnit.programma(this.serial_cu, "[" + (nn + 1) + "]" + (this._basepower - 35 - (this._fuelperf * 4)));
                            }
                            else
                            {
                                this.nomiarr[nn].Text = (this.IsItalian ? "Sospensioni" : "Suspension");
                                ControlUnit.programma(this.serial_cu, "[" + (nn + 1) + "]" + (this._basepower - 35 - (this._fuelperf * 4)));
                            }
                        }
                        // The pit-in message includes the fault name shown in nomiarr.
                        parla = this.IsEnglish ? (this.Pilo[nn].Nome + " must enter pits for repair! " + this.nomiarr[nn].Text) : (this.Pilo[nn].Nome + " deve rientrare ai box per un problema al," + this.nomiarr[nn].Text);
                        if (this.dannoAutoToolStripMenuItem.Checked)
                        {
                            SoundPlayer player = new SoundPlayer(@"Sfx/Allarme.wav");
                            player.Play();
                        }
                    }
                }
                // _step increments once per tick, after housekeeping and before the crossing is
                // processed. All lamp, _ledstep and modulo timings count these steps.
                this._step++;
                // State 1 is a sensor crossing. Its datic is saved as dataBB so a repeat of the
                // same record is dropped at the next read. pilota outside 0 to 5 is ignored.
                if (this.carData.state == 1)
                {
                    this.dataBB = this.carData.datic;
                    int P = this.carData.pilota;
                    if ((P <= 5) && (P >= 0))
                    {
                        // incoming names Pilo[P] for the rest of this record.
                        Piloti incoming = this.Pilo[P];
                        if (incoming.Nome != "-")
                        {
                            // salta ("skip") stops the sector, lap and label processing for this
                            // record once set by any of the rules below.
                            bool salta = false;
                            // Finish-lap mode without _usrele: the first crossing of a lane that
                            // has already been closed and still has TdaFine > 0 only flags userel,
                            // starts a 70-tick highlight (lamp 40 ticks ahead) and plays the trap
                            // sound. The rest of the record is not processed.
                            if (((this.terminagiro && !this._usrele) && incoming.tdafisconta) && (!incoming.userel && (incoming.TdaFine > 0)))
                            {
                                incoming.userel = true;
                                incoming.lamp = this._step + 40;
                                if (this._sountspdtrp)
                                {
                                    try
                                    {
                                        SoundPlayer player = new SoundPlayer(@"Sfx/spdtrp.wav");
                                        player.Play();
                                        player.Dispose();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // A crossing while the lane's final countdown is still running is
                                // skipped if _usrele is on, the lane is already flagged, or it
                                // already had an irregular start. Otherwise it is announced once
                                // as an irregular start and then processed.
                                if ((this.terminagiro && !incoming.tdafisconta) && (incoming.TdaFine > 0))
                                {
                                    if (((this._usrele || incoming.userel) || incoming.hofattofalsa))
                                    {
                                        salta = true;
                                    }
                                    else
                                    {
                                        incoming.hofattofalsa = true;
                                        this._vocal?.Dispose();
                                        this._vocal = new SpeechSynthesizer();
                                        this._vocal.SpeakAsync(this.IsItalian ? ("Partenza irregolare di," + incoming.Nome + ", corsia" + (P + 1)) : ("Irregular start of, " + incoming.Nome));
                                    }
                                }
                                // A crossing counts when not skipped and either not in finish-lap
                                // mode, the lane has no allowance, or at least TdaFine+1000 ms
                                // have passed since tempogaragiri. Example: TdaFine 4000 ignores
                                // crossings in the first 5000 ms.
                                if (!salta && (!this.terminagiro || (incoming.TdaFine <= 0) || ((DateTime.Now - this.tempogaragiri).TotalMilliseconds >= (incoming.TdaFine + 1000))))
                                {
                                    // False-start handling: the first counted crossing during a
                                    // false-start phase clears siamoinfalsa.
                                    if (this.siamoinfalsa && this.falsapar)
                                    {
                                        // With _resetFalseStart and no allowance on this lane, the
                                        // code sends "[s]", then "[d]", and then resets. The two
                                        // Thread.Sleep calls block this UI thread for about 2 s.
                                        if ((incoming.TdaFine == 0) && this._resetFalseStart)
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
                                    // TempoT 0 means the lane has never crossed its line, so a
                                    // finish flag set in bulk (race end) is cleared to let its
                                    // first crossing count.
                                    if (incoming.TempoT == 0)
                                    {
                                        incoming.finegara = false;
                                    }
                                    // Same disqualification rule as in housekeeping, but here the
                                    // message goes through parla.
                                    if (((!incoming.finegara && this._garozzo) && ((this._uscite > 0) && (incoming.uscite >= this._uscite))))
                                    {
                                        incoming.finegara = true;
                                        this.picFinArr[P].Visible = true;
                                        if (this._voce)
                                        {
                                            parla = this.IsEnglish ? (incoming.Nome + " is squalified!") : (incoming.Nome + Globals._squalifi);
                                        }
                                    }
                                    // Processing continues unless the lane has finished with a
                                    // crossing in a race; outside races (_garozzo off) finished
                                    // lanes still record.
                                    if (!incoming.finegara || (incoming.TempoT <= 0) || !this._garozzo)
                                    {
                                        // The first counted crossing of a timed race sets
                                        // _tempobase to the control unit's timestamp. Every lane
                                        // time afterwards is tempocu - _tempobase + _temporeset.
                                        if ((!this._partenza && (this._timeRace > 0)) && (this._tempobase == 0))
                                        {
                                            this._tempobase = this.carData.tempocu;
                                            this._partenza = true;
                                        }
                                        // Once per rotation session (rotaTempoS), a lane with
                                        // TempoRota in a timed race gets TempoS preloaded. The
                                        // preload is wall-clock race ms without pauses (less
                                        // TdaFine in finish-lap mode), minus its current time
                                        // since its last line time. partorota marks the next lap
                                        // as the rotation lap: it is not counted as a best lap and
                                        // no split is set.
                                        if (!incoming.rotaTempoS && ((incoming.TempoRota > 0) && (this._timeRace > 0)))
                                        {
                                            // Math.Max keeps TempoS from dropping if the elapsed
                                            // term is negative. Otherwise it adds ms since
                                            // tempogara minus _tempopausa.
                                            incoming.TempoS = Math.Max(incoming.TempoS, incoming.TempoS + (((int)(DateTime.Now - this.tempogara).TotalMilliseconds) - this._tempopausa));
                                            if (this.terminagiro)
                                            {
                                                incoming.TempoS -= incoming.TdaFine;
                                            }
                                            incoming.rotaTempoS = true;
                                            incoming.partorota = true;
                                            // Example: elapsed 60000, tempocu - _tempobase 58000,
                                            // TempoT 50000, _temporeset 0 give TempoS = 60000 -
                                            // 8000 = 52000. At lap end, TempoS plus the time since
                                            // TempoT is taken as the lap time.
                                            incoming.TempoS -= ((this.carData.tempocu - this._tempobase) - incoming.TempoT) + this._temporeset;
                                            incoming.TempoPgRT = incoming.TempoS;
                                        }
                                        // Before a lane's first line crossing (Settore below 1),
                                        // only its own line sensor counts. The code treats sensore
                                        // == pilota as the line and sensore > pilota as a sector
                                        // sensor. That first crossing sets TempoT and Settore 1.
                                        if ((incoming.Settore < 1) && !incoming.finegara)
                                        {
                                            if ((this.carData.sensore == this.carData.pilota))
                                            {
                                                this.grpbxArr[P].Visible = true;
                                                if (incoming.Lap > 0)
                                                {
                                                    this.giriArr[P].Text = incoming.Lap.ToString();
                                                }
                                                if (this._tempobase == 0)
                                                {
                                                    this._tempobase = this.carData.tempocu;
                                                }
                                                // TempoT is the lane's last line time on the shared
                                                // time base; every sector and lap time is measured
                                                // from it.
                                                incoming.TempoT = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                incoming.Settore++;
                                                // With scrivoCG the sector label is used for the
                                                // classification position, so sector numbers are not
                                                // written to it.
                                                if (!this.scrivoCG)
                                                {
                                                    this.settArr[P].Text = incoming.Settore.ToString();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Lap 0 with start penalties still pending: a crossing
                                            // does not count. Instead tminvar becomes _mintgiro
                                            // beyond the current running time, so the next
                                            // crossing must come at least _mintgiro later.
                                            if (((incoming.Lap == 0) && this._scontaPenPart) && ((this.falsapar && incoming.uscite > 0) && !incoming.scontapar))
                                            {
                                                // Running time r = TempoS + tempocu - _tempobase -
                                                // TempoT + _temporeset. Example: r 800 with
                                                // _mintgiro 2500 gives tminvar 3300.
                                                incoming.tminvar = Math.Max(this._mintgiro, this._mintgiro + ((incoming.TempoS + this.carData.tempocu) - this._tempobase) - incoming.TempoT + this._temporeset);
                                            }
                                            else
                                            {
                                                // If the relative time would fall below this lane's
                                                // TempoT, the time base is moved. _tempobase becomes
                                                // now and _temporeset becomes TempoT, so relative
                                                // time resumes at TempoT. Example: tempocu 500, base
                                                // 100000, TempoT 90000 give base 500 and reset
                                                // 90000.
                                                if (((this.carData.tempocu - this._tempobase) + this._temporeset) - incoming.TempoT < 0)
                                                {
                                                    this._tempobase = this.carData.tempocu;
                                                    this._temporeset = incoming.TempoT;
                                                    // After the move, every unfinished lane gets varset
                                                    // (its current lap is not used for bests and its
                                                    // times show "-----"). Drivers with a best lap have
                                                    // TempoS reset.
                                                    for (int i = 0; i < 6; i++)
                                                    {
                                                        if (!this.Pilo[i].finegara)
                                                        {
                                                            this.Pilo[i].varset = true;
                                                        }
                                                        if ((this.Pilo[i].TempoP > 0))
                                                        {
                                                            this.Pilo[i].TempoS = 0;
                                                            if (this._timeRace > 0)
                                                            {
                                                                // In a timed race TempoS becomes wall-clock ms since
                                                                // tempogara minus TempoProgGiro, the race time of
                                                                // the driver's last lap end.
                                                                this.Pilo[i].TempoS = (((int)(DateTime.Now - this.tempogara).TotalMilliseconds) - this.Pilo[i].TempoProgGiro);
                                                            }
                                                        }
                                                    }
                                                }
                                                // Pit handling applies only with fuel or stop-and-go
                                                // on, for a lane still racing and its own line
                                                // sensor.
                                                if ((this._fuel || this._stopego))
                                                {
                                                    if (!incoming.finegara)
                                                    {

                                                        if ((this.carData.sensore == this.carData.pilota))
                                                        {

                                                            // A line crossing counts as a pit event when the car
                                                            // is already in the box, its tank is empty, or it
                                                            // comes sooner than max(1500, tminvar/5) after its
                                                            // last line time. Example: tminvar 10000 gives 2000
                                                            // ms.
                                                            if ((incoming.inbox || ((incoming.TempoS + (this.carData.tempocu - this._tempobase)) - incoming.TempoT) + this._temporeset < Math.Max(1500, incoming.tminvar / 5)) || (incoming.tank == 0))
                                                            {
                                                                // Not while the start light is open or varset is
                                                                // set; in those cases the crossing falls through to
                                                                // the lap path.
                                                                if (this.semaforo == null && !incoming.varset)
                                                                {
                                                                    salta = true;
                                                                    // Every pit crossing restamps databox; the
                                                                    // housekeeping step releases the car 2 s after the
                                                                    // last one.
                                                                    incoming.databox = DateTime.Now;
                                                                    // After the race is flagged over (_finegara), an
                                                                    // empty car entering ends its race outside
                                                                    // finish-lap mode.
                                                                    if ((this._finegara && (incoming.tank == 0)) && !this.terminagiro)
                                                                    {
                                                                        incoming.finegara = true;
                                                                        this.picFinArr[P].Visible = true;
                                                                        ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "s]");
                                                                    }
                                                                    else if ((this._finegara && this.terminagiro))
                                                                    {
                                                                        // In finish-lap mode a pit entry after the flag ends
                                                                        // the lane. TdaFine drops to 2, the previous TdaFine
                                                                        // is taken off TempoRota, and tminvar returns to
                                                                        // _mintgiro.
                                                                        incoming.finegara = true;
                                                                        this.picFinArr[P].Visible = true;
                                                                        incoming.TempoRota -= incoming.TdaFine;
                                                                        incoming.TdaFine = 2;
                                                                        ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "s]");
                                                                        incoming.tminvar = this._mintgiro;
                                                                    }
                                                                    else
                                                                    {
                                                                        // A stop is counted on first entry with fuel, or
                                                                        // when the empty marker 1 is in the box. soste goes
                                                                        // up and giriDaBox resets, which lowers the damage
                                                                        // odds and marks the out-lap in telemetry.
                                                                        if ((!incoming.inbox && incoming.tank > 0) || (incoming.tank == 1 && incoming.inbox))
                                                                        {
                                                                            incoming.soste++;
                                                                            this.contsost[P].Text = incoming.soste.ToString();
                                                                            incoming.giriDaBox = 0;
                                                                            this.picBoxArr[P].Visible = true;
                                                                            // Tank 2 replaces the empty marker when stop-and-go
                                                                            // penalties are pending.
                                                                            if (incoming.tank == 1 && this._stopego && incoming.uscite > 0)
                                                                            {
                                                                                incoming.tank = 2;
                                                                            }
                                                                            parla = this.IsEnglish ? (incoming.Nome + " entering Pits") : (incoming.Nome + " è entrato nei Box");
                                                                            if (!incoming.indanno)
                                                                            {
                                                                                this.grpbxArr[P].BackColor = Color.MidnightBlue;
                                                                            }
                                                                            // Damage repair and stop-and-go serving are both
                                                                            // timed from datadanno, stamped on entry. With
                                                                            // _stopego, penalties pending and _stopAlim off,
                                                                            // "[Ns]" is sent.
                                                                            if ((incoming.indanno || (this._stopego && incoming.uscite > 0)))
                                                                            {
                                                                                incoming.datadanno = DateTime.Now;
                                                                                if ((this._stopego && (incoming.uscite > 0)
                                                                                    && !this._stopAlim))
                                                                                {
                                                                                    ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "s]");
                                                                                }
                                                                            }
                                                                            // tminvar is pushed _mintgiro beyond the current
                                                                            // running time, so a line crossing shortly after
                                                                            // leaving is not taken as a lap.
                                                                            incoming.tminvar = Math.Max(this._mintgiro, (this._mintgiro + ((incoming.TempoS + this.carData.tempocu) - this._tempobase)) - incoming.TempoT + this._temporeset);
                                                                        }
                                                                        // Stop-and-go served in the box: each crossing more
                                                                        // than _tempostgo seconds after datadanno removes
                                                                        // one penalty. Penalties are served only at
                                                                        // crossings, not on ticks.
                                                                        if (incoming.inbox && (this._stopego && (incoming.uscite > 0)))
                                                                        {
                                                                            if ((DateTime.Now - incoming.datadanno).TotalSeconds > this._tempostgo && this.semaforo == null)
                                                                            {
                                                                                incoming.uscite--;
                                                                                incoming.tminvar = Math.Max(this._mintgiro, (this._mintgiro + ((incoming.TempoS + this.carData.tempocu) - this._tempobase)) - incoming.TempoT + this._temporeset);
                                                                                incoming.datadanno = DateTime.Now;
                                                                                SoundPlayer player = new SoundPlayer(@"Sfx/Din.wav");
                                                                                player.Play();
                                                                                player.Dispose();
                                                                                switch (P)
                                                                                {
                                                                                    case 0:
                                                                                        this.usciteA.Text = Pilo[0].uscite.ToString();
                                                                                        break;

                                                                                    case 1:
                                                                                        this.usciteB.Text = Pilo[1].uscite.ToString();
                                                                                        break;

                                                                                    case 2:
                                                                                        this.usciteC.Text = Pilo[2].uscite.ToString();
                                                                                        break;

                                                                                    case 3:
                                                                                        this.usciteD.Text = Pilo[3].uscite.ToString();
                                                                                        break;

                                                                                    case 4:
                                                                                        this.usciteE.Text = Pilo[4].uscite.ToString();
                                                                                        break;

                                                                                    case 5:
                                                                                        this.usciteF.Text = Pilo[5].uscite.ToString();
                                                                                        break;
                                                                                }
                                                                                // With no penalties left, "[Nc]" is sent and the
                                                                                // penalty icon hidden.
                                                                                if (incoming.uscite < 1)
                                                                                {
                                                                                    ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "c]");
                                                                                    this.picChiArr[P].Visible = false;
                                                                                }
                                                                            }
                                                                        }
                                                                        // A damaged car in the box is repaired after max(5,
                                                                        // Next(11)) seconds, 5 to 10 s drawn again at each
                                                                        // check. This waits until no stop-and-go penalty
                                                                        // remains.
                                                                        if ((incoming.inbox && incoming.indanno))
                                                                        {
                                                                            if (((DateTime.Now - incoming.datadanno).TotalSeconds > Math.Max(5, this.rnd.Next(11))) && this.semaforo == null)
                                                                            {
                                                                                if ((!this._stopego || (incoming.uscite <= 0)))
                                                                                {
                                                                                    incoming.indanno = false;
                                                                                    incoming.tminvar = Math.Max(this._mintgiro, (this._mintgiro + ((incoming.TempoS + this.carData.tempocu) - this._tempobase)) - incoming.TempoT + this._temporeset);
                                                                                    this.nomiarr[P].Text = incoming.Nome;
                                                                                    this.grpbxArr[P].BackColor = Color.MidnightBlue;
                                                                                    parla = this.IsEnglish ? (incoming.Nome + " damage repaired") : (incoming.Nome + " riparazione terminata!");
                                                                                    // progPrest 0 makes the _real fuel bands resend
                                                                                    // power at the next tick. Outside _real mode base
                                                                                    // power is sent right away.
                                                                                    incoming.progPrest = 0;
                                                                                    if (!this._real)
                                                                                    {
                                                                                        ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]" + this._basepower);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        // inbox is set only after the entry tests above, so
                                                                        // those tests see whether the car was already in the
                                                                        // box.
                                                                        incoming.inbox = true;
                                                                        // With _velox 1002, "[al]" is sent on pit entry
                                                                        // unless an earlier one is still pending. "[sl]"
                                                                        // follows 15 ticks later.
                                                                        if ((this._velox == 1002.0))
                                                                        {
                                                                            if ((this._ledstep < this._step) && this.semaforo == null)
                                                                            {
                                                                                ControlUnit.programma(this.serial_cu, "[al]");
                                                                            }
                                                                            this._ledstep = this._step + 15;
                                                                        }
                                                                        // Refuelling at each crossing in the box: +60 -
                                                                        // 5*_xFuel when _xFuel is above 1, else +75, with a
                                                                        // 10% chance of 10 extra, capped at 1000. Example:
                                                                        // _xFuel 3 gives +45. It is blocked while
                                                                        // stop-and-go penalties remain.
                                                                        if (((incoming.tank < 1000) && (incoming.tank > 0)))
                                                                        {
                                                                            if ((!this._stopego || (incoming.uscite <= 0)))
                                                                            {
                                                                                if ((this._xFuel > 1))
                                                                                {
                                                                                    incoming.tank += 60 - (5 * this._xFuel);
                                                                                }
                                                                                else
                                                                                {
                                                                                    incoming.tank += 75;
                                                                                }
                                                                                if ((this.rnd.NextDouble() > 0.9))
                                                                                {
                                                                                    incoming.tank += 10;
                                                                                }
                                                                                if ((incoming.tank > 1000))
                                                                                {
                                                                                    incoming.tank = 1000;
                                                                                }
                                                                                // Each refuel pushes tminvar again, so the car must
                                                                                // leave and lap for real before a lap counts.
                                                                                incoming.tminvar = Math.Max(this._mintgiro, (this._mintgiro + ((incoming.TempoS + this.carData.tempocu) - this._tempobase)) - incoming.TempoT + this._temporeset);
                                                                                this.tankArr[P].Refresh();
                                                                            }
                                                                        }
                                                                        // An empty car in the box becomes tank 1, the marker
                                                                        // that the warning and display code treat as empty.
                                                                        if (incoming.tank == 0)
                                                                        {
                                                                            incoming.tank = 1;
                                                                            // databox moves 500 ms back, so this car is released
                                                                            // 1.5 s after the crossing instead of 2 s.
                                                                            incoming.databox = incoming.databox.Subtract(TimeSpan.FromMilliseconds(500.0));
                                                                            // The no-fuel sound plays only if the lane's
                                                                            // highlight is more than 24 ticks old, which avoids
                                                                            // repeats on quick crossings.
                                                                            if ((incoming.lamp + 24) < this._step)
                                                                            {
                                                                                SoundPlayer player = new SoundPlayer(@"Sfx/BoxNoFuel.wav");
                                                                                player.Play();
                                                                                player.Dispose();
                                                                                // In timed races a telemetry row records this empty
                                                                                // stop.
                                                                                if ((this._timeRace > 0))
                                                                                {
                                                                                    TeleAvanzate newTele = new TeleAvanzate();
                                                                                    newTele.datiTelAv[0] = P;
                                                                                    newTele.datiTelAv[1] = incoming.Lap;
                                                                                    newTele.datiTelAv[2] = 0;
                                                                                    // The telemetry time is rotation offset + race
                                                                                    // milliseconds without pauses. The code 99
                                                                                    // and lap time 0 mark this row as a dry pit stop.
                                                                                    newTele.datiTelAv[3] = ((incoming.numPilRota[0] * this._timeRacenp) * 1000) + (((int)(DateTime.Now - this.tempogara).TotalMilliseconds) - this._tempopausa);
                                                                                    newTele.datiTelAv[4] = 99;
                                                                                    newTele.datiTelAv[5] = 0;
                                                                                    newTele.datiTelAv[6] = 0;
                                                                                    this.TeleAvArr.Add(newTele);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Lap and sector processing for a crossing that was
                                                // not skipped.
                                                if (!salta)
                                                {
                                                    // Arming the speed trap: the first sector sensor in
                                                    // sector _speedtrap with spdtrp 0 records tempocu
                                                    // and the sensor, and sets spdtrp 25. That crossing
                                                    // does nothing else.
                                                    if (((this._speedtrap == incoming.Settore) && (incoming.spdtrp == 0)) && (this.carData.sensore > this.carData.pilota))
                                                    {
                                                        incoming.TempoSPTR = this.carData.tempocu;
                                                        incoming.spdtrp = 25;
                                                        incoming.sensoreSPD = this.carData.sensore;
                                                        if (this._sountspdtrp)
                                                        {
                                                            try
                                                            {
                                                                SoundPlayer player = new SoundPlayer(@"Sfx/spdtrp.wav");
                                                                player.Play();
                                                                player.Dispose();
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                        salta = true;
                                                    }
                                                    else
                                                    {
                                                        // One telemetry row is built per counted crossing
                                                        // and added at the end of this branch.
                                                        Telemetria t = new Telemetria();
                                                        // A different sensor while armed closes the trap:
                                                        // spdtrp 20 starts a flash countdown. A trap still
                                                        // armed when its 30-tick window ends is disarmed by
                                                        // the spdtrp reset.
                                                        if ((((this._speedtrap == incoming.Settore) && (incoming.spdtrp == 25)) && (this.carData.sensore != incoming.sensoreSPD)))
                                                        {
                                                            incoming.spdtrp = 20;
                                                            // Speed = _mtspdtrp / secs × 3.6 (the m/s to km/h
                                                            // factor) plus a random 0 to 1/48. Example:
                                                            // _mtspdtrp 2 and 0.1 s give 72.00 plus up to 0.02.
                                                            double secs = (this.carData.tempocu - incoming.TempoSPTR) / 1000.0;
                                                            double ritard = this.rnd.NextDouble() / 48.0;
                                                            // sensoreSPD is set to 100 when the trap closes.
                                                            incoming.sensoreSPD = 100;
                                                            if ((this.carData.tempocu > incoming.TempoSPTR))
                                                            {
                                                                // With _convvel 1 the raw value is compared with
                                                                // velmax; above 1 the converted value is. velmax
                                                                // keeps the highest value either way.
                                                                if ((this._convvel == 1.0) && (incoming.velmax < (((this._mtspdtrp / secs) * 3.6) + ritard)))
                                                                {
                                                                    incoming.velmax = ((this._mtspdtrp / secs) * 3.6) + ritard;
                                                                }
                                                                else
                                                                {
                                                                    if ((this._convvel > 1.0) && (incoming.velmax < ((((this._mtspdtrp / secs) * 3.6) + ritard) * this._convvel)))
                                                                    {
                                                                        incoming.velmax = ((((this._mtspdtrp / secs) * 3.6) + ritard) * this._convvel);
                                                                    }
                                                                }
                                                                // Shown with two decimals, or with one decimal after
                                                                // _convvel conversion; vmg keeps the shown text for
                                                                // telemetry.
                                                                this.veloArr[P].Text = (((this._mtspdtrp / secs) * 3.6) + ritard).ToString("00.00");
                                                                if (this._convvel > 1.0)
                                                                {
                                                                    this.veloArr[P].Text = ((((this._mtspdtrp / secs) * 3.6) + ritard) * this._convvel).ToString("00.0");
                                                                }
                                                                incoming.vmg = this.veloArr[P].Text;
                                                                // With a threshold set (_velox below 1000), an
                                                                // excess sends "[al]", schedules "[sl]" 4 ticks
                                                                // later and greys the speed label. Under penalty
                                                                // rules it also adds a penalty.
                                                                if ((this._velox < 1000.0) && ((((((this._mtspdtrp / secs) * 3.6) + ritard) * this._convvel) > this._velox)))
                                                                {
                                                                    ControlUnit.programma(this.serial_cu, "[al]");
                                                                    this._ledstep = this._step + 4;
                                                                    if (((this.veloArr[P].BackColor == System.Drawing.Color.Transparent)))
                                                                    {
                                                                        this.veloArr[P].BackColor = System.Drawing.Color.LightGray;
                                                                    }
                                                                    if (((this._uscite > 0)))
                                                                    {
                                                                        // Same colour scheme as at pit exit, except that a
                                                                        // damaged car stays DarkSlateGray.
                                                                        incoming.uscite++;
                                                                        switch (P)
                                                                        {
                                                                            case 0:
                                                                                this.usciteA.Text = Pilo[0].uscite.ToString();
                                                                                break;
                                                                            case 1:
                                                                                this.usciteB.Text = Pilo[1].uscite.ToString();
                                                                                break;
                                                                            case 2:
                                                                                this.usciteC.Text = Pilo[2].uscite.ToString();
                                                                                break;
                                                                            case 3:
                                                                                this.usciteD.Text = Pilo[3].uscite.ToString();
                                                                                break;
                                                                            case 4:
                                                                                this.usciteE.Text = Pilo[4].uscite.ToString();
                                                                                break;
                                                                            case 5:
                                                                                this.usciteF.Text = Pilo[5].uscite.ToString();
                                                                                break;
                                                                        }
                                                                        if ((Pilo[P].indanno))
                                                                        {
                                                                            this.grpbxArr[P].BackColor = Color.DarkSlateGray;
                                                                        }
                                                                        else if ((Pilo[P].uscite >= this._uscite))
                                                                        {
                                                                            this.grpbxArr[P].BackColor = Color.DarkRed;
                                                                        }
                                                                        else if ((Pilo[P].uscite + 1) == this._uscite)
                                                                        {
                                                                            this.grpbxArr[P].BackColor = Color.FromArgb(-12964351);
                                                                        }
                                                                        else
                                                                        {
                                                                            this.grpbxArr[P].BackColor = Color.Transparent;
                                                                        }
                                                                    }
                                                                    try
                                                                    {
                                                                        SoundPlayer player = new SoundPlayer(@"Sfx/police.wav");
                                                                        player.Play();
                                                                        player.Dispose();
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                // Crimson starts the trap flash.
                                                                this.veloArr[P].ForeColor = Color.Crimson;
                                                            }
                                                            else
                                                            {
                                                                // A non-positive interval shows the two raw
                                                                // timestamps on screen and "---" as the speed.
                                                                this.screen.Text = incoming.Nome + " a:" + incoming.TempoSPTR.ToString() + " b:" + this.carData.tempocu.ToString();
                                                                this.veloArr[P].Text = "---";
                                                            }
                                                            // Telemetry speed in thousandths of the unconverted
                                                            // value; a non-positive result is zeroed before the
                                                            // row is stored.
                                                            t.datiTel[7] = (int)((((this._mtspdtrp / secs) * 3.6) + ritard) * 1000.0);
                                                        }
                                                        // Starts this lane's 30-tick highlight window.
                                                        incoming.lamp = this._step;
                                                        // A line crossing sooner than tminvar after the
                                                        // lane's last line time is ignored unless varset.
                                                        // Example: tminvar 2500 with 1800 ms running is
                                                        // skipped.
                                                        if (((this.carData.sensore == this.carData.pilota) && (((incoming.TempoS + this.carData.tempocu) - this._tempobase) - incoming.TempoT) + this._temporeset <= incoming.tminvar) && !incoming.varset)
                                                        {
                                                            salta = true;
                                                        }
                                                        else
                                                        {
                                                            // Sector sensors advance Settore up to _settori. A
                                                            // line crossing may advance it one more, and the lap
                                                            // code then sets it back to 1.
                                                            if (((incoming.Settore < this._settori) && (this.carData.sensore != this.carData.pilota)) || ((incoming.Settore <= this._settori) && (this.carData.sensore == this.carData.pilota)))
                                                            {
                                                                incoming.Settore++;
                                                            }

                                                            t.datiTel[0] = incoming.ID;
                                                            if ((((!incoming.finegara && !this._qual) && this._garozzo)))
                                                            {
                                                                // Race positions are recalculated for every counted
                                                                // crossing of an unfinished car.
                                                                this.calcoloposArr(incoming);
                                                            }
                                                            // Time since the lane's last line time on the shared
                                                            // base.
                                                            t.datiTel[6] = (this.carData.tempocu - this._tempobase) - incoming.TempoT + this._temporeset;
                                                            // The leader records the time it reached each
                                                            // progress point. The key is Lap*_settori + Settore,
                                                            // so lap 5, sector 2 with 3 sectors gives 17. Other
                                                            // cars compare against these records.
                                                            if (((incoming.Pos == 1) && !this._qual) && this._garozzo)
                                                            {
                                                                Stocazzo nuovo = new Stocazzo();
                                                                nuovo.ID = (incoming.Lap * this._settori) + incoming.Settore;
                                                                nuovo.TempoPrimo = this.carData.tempocu - this._tempobase + this._temporeset;
                                                                this.StocazzoArr.Add(nuovo);
                                                                this.gapArr[P].Text = "0.000";
                                                                incoming.gap = 0;
                                                            }
                                                            else
                                                            {
                                                                if ((((incoming.Pos > 1) && !this._qual) && this._garozzo))
                                                                {
                                                                    // Gap-to-leader mode: the record with this car's key
                                                                    // gives gap = own time - leader's time. The car's
                                                                    // own time is also stored in its position's slot.
                                                                    if (this.dalPrimoToolStripMenuItem.Checked)
                                                                    {
                                                                        int punteggioMax;
                                                                        for (int i = 0; i < this.StocazzoArr.Count; i++)
                                                                        {
                                                                            Stocazzo fissato = this.StocazzoArr[i] as Stocazzo;
                                                                            if (fissato.ID == ((incoming.Lap * this._settori) + incoming.Settore))
                                                                            {
                                                                                incoming.gap = ((this.carData.tempocu - this._tempobase) + this._temporeset) - fissato.TempoPrimo;
                                                                                if (incoming.gap > 0)
                                                                                {
                                                                                    this.gapArr[P].Text = "+" + (incoming.gap / 1000.0).ToString("0.000");
                                                                                }
                                                                                else
                                                                                {
                                                                                    this.gapArr[P].Text = "-----";
                                                                                }
                                                                                switch (incoming.Pos)
                                                                                {
                                                                                    case 2:
                                                                                        fissato.TempoSecondo = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                        break;

                                                                                    case 3:
                                                                                        fissato.TempoTerzo = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                        break;

                                                                                    case 4:
                                                                                        fissato.TempoQuarto = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                        break;

                                                                                    case 5:
                                                                                        fissato.TempoQuinto = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                        break;
                                                                                }
                                                                            }
                                                                        }
                                                                        // Lapped check: the best ProgressScore over all six
                                                                        // lanes (including this one) minus this car's score.
                                                                        // One to two lap-lengths (_settori each) show "+1
                                                                        // Lap".
                                                                        punteggioMax = this.ProgressScore(incoming);
                                                                        for (int i = 0; i < 6; i++)
                                                                        {
                                                                            punteggioMax = Math.Max(this.ProgressScore(this.Pilo[i]), punteggioMax);
                                                                        }
                                                                        if ((punteggioMax - this.ProgressScore(incoming)) >= this._settori)
                                                                        {
                                                                            if ((punteggioMax - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                            {
                                                                                this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                            }
                                                                            else
                                                                            {
                                                                                // More lap-lengths show the truncated count.
                                                                                // Example: _settori 3 and a difference of 7 give "+2
                                                                                // Laps".
                                                                                this.gapArr[P].Text = "+" + ((int)((punteggioMax - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                            }
                                                                        }
                                                                    }
                                                                    // Gap-to-car-ahead mode: position k is compared with
                                                                    // the time recorded by position k-1 at the same key,
                                                                    // then checked for being lapped by that car.
                                                                    if (!this.dalPrimoToolStripMenuItem.Checked)
                                                                    {
                                                                        bool trovato = false;
                                                                        for (int i = 0; i < this.StocazzoArr.Count; i++)
                                                                        {
                                                                            Stocazzo fissato1 = this.StocazzoArr[i] as Stocazzo;
                                                                            if (fissato1.ID == ((incoming.Lap * this._settori) + incoming.Settore))
                                                                            {
                                                                                trovato = true;
                                                                                // Each case stores this car's time in its own slot
                                                                                // and reads the slot of the car one place ahead.
                                                                                switch (incoming.Pos)
                                                                                {
                                                                                    case 2:
                                                                                        fissato1.TempoSecondo = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                        incoming.gap = ((this.carData.tempocu - this._tempobase) + this._temporeset) - fissato1.TempoPrimo;
                                                                                        if (incoming.gap > 0)
                                                                                        {
                                                                                            this.gapArr[P].Text = "+" + (incoming.gap / 1000.0).ToString("0.000");
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            this.gapArr[P].Text = "-----";
                                                                                        }
                                                                                        for (int j = 0; j < 6; j++)
                                                                                        {
                                                                                            if ((this.Pilo[j].Pos == 1) && ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) >= this._settori))
                                                                                            {
                                                                                                if ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                                                {
                                                                                                    this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    this.gapArr[P].Text = "+" + ((int)((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        break;

                                                                                    case 3:
                                                                                        fissato1.TempoTerzo = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                        incoming.gap = ((this.carData.tempocu - this._tempobase) + this._temporeset) - fissato1.TempoSecondo;
                                                                                        if (incoming.gap > 0)
                                                                                        {
                                                                                            this.gapArr[P].Text = "+" + (incoming.gap / 1000.0).ToString("0.000");
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            this.gapArr[P].Text = "-----";
                                                                                        }
                                                                                        for (int j = 0; j < 6; j++)
                                                                                        {
                                                                                            if ((this.Pilo[j].Pos == 2) && ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) >= this._settori))
                                                                                            {
                                                                                                if ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                                                {
                                                                                                    this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    this.gapArr[P].Text = "+" + ((int)((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        break;

                                                                                    case 4:
                                                                                        fissato1.TempoQuarto = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                        incoming.gap = ((this.carData.tempocu - this._tempobase) + this._temporeset) - fissato1.TempoTerzo;
                                                                                        if (incoming.gap > 0)
                                                                                        {
                                                                                            this.gapArr[P].Text = "+" + (incoming.gap / 1000.0).ToString("0.000");
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            this.gapArr[P].Text = "-----";
                                                                                        }
                                                                                        for (int j = 0; j < 6; j++)
                                                                                        {
                                                                                            if ((this.Pilo[j].Pos == 3) && ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) >= this._settori))
                                                                                            {
                                                                                                if ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                                                {
                                                                                                    this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    this.gapArr[P].Text = "+" + ((int)((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        break;

                                                                                    case 5:
                                                                                        fissato1.TempoQuinto = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                        incoming.gap = ((this.carData.tempocu - this._tempobase) + this._temporeset) - fissato1.TempoQuarto;
                                                                                        if (incoming.gap > 0)
                                                                                        {
                                                                                            this.gapArr[P].Text = "+" + (incoming.gap / 1000.0).ToString("0.000");
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            this.gapArr[P].Text = "-----";
                                                                                        }
                                                                                        for (int j = 0; j < 6; j++)
                                                                                        {
                                                                                            if ((this.Pilo[j].Pos == 4) && ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) >= this._settori))
                                                                                            {
                                                                                                if ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                                                {
                                                                                                    this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    this.gapArr[P].Text = "+" + ((int)((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        break;

                                                                                    // Sixth place has no slot of its own, so it only
                                                                                    // reads fifth place's time.
                                                                                    case 6:
                                                                                        incoming.gap = ((this.carData.tempocu - this._tempobase) + this._temporeset) - fissato1.TempoQuinto;
                                                                                        if (incoming.gap > 0)
                                                                                        {
                                                                                            this.gapArr[P].Text = "+" + (incoming.gap / 1000.0).ToString("0.000");
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            this.gapArr[P].Text = "-----";
                                                                                        }
                                                                                        for (int j = 0; j < 6; j++)
                                                                                        {
                                                                                            if ((this.Pilo[j].Pos == 5) && ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) >= this._settori))
                                                                                            {
                                                                                                if ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                                                {
                                                                                                    this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    this.gapArr[P].Text = "+" + ((int)((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        break;
                                                                                }
                                                                            }
                                                                        }
                                                                        // No record exists for this key yet, so one is
                                                                        // created with this car's time in its slot. No time
                                                                        // gap is shown; only the lapped text can change.
                                                                        if (!trovato)
                                                                        {
                                                                            Stocazzo nuovo = new Stocazzo();
                                                                            nuovo.ID = (incoming.Lap * this._settori) + incoming.Settore;
                                                                            switch (incoming.Pos)
                                                                            {
                                                                                case 2:
                                                                                    nuovo.TempoSecondo = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                    for (int j = 0; j < 6; j++)
                                                                                    {
                                                                                        if ((this.Pilo[j].Pos == 1) && ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) >= this._settori))
                                                                                        {
                                                                                            if ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                                            {
                                                                                                this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                this.gapArr[P].Text = "+" + ((int)((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    break;

                                                                                case 3:
                                                                                    nuovo.TempoTerzo = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                    for (int j = 0; j < 6; j++)
                                                                                    {
                                                                                        if ((this.Pilo[j].Pos == 2) && ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) >= this._settori))
                                                                                        {
                                                                                            if ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                                            {
                                                                                                this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                this.gapArr[P].Text = "+" + ((int)((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    break;

                                                                                case 4:
                                                                                    nuovo.TempoQuarto = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                    for (int j = 0; j < 6; j++)
                                                                                    {
                                                                                        if ((this.Pilo[j].Pos == 3) && ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) >= this._settori))
                                                                                        {
                                                                                            if ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                                            {
                                                                                                this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                this.gapArr[P].Text = "+" + ((int)((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    break;

                                                                                case 5:
                                                                                    nuovo.TempoQuinto = (this.carData.tempocu - this._tempobase) + this._temporeset;
                                                                                    for (int j = 0; j < 6; j++)
                                                                                    {
                                                                                        if ((this.Pilo[j].Pos == 4) && ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) >= this._settori))
                                                                                        {
                                                                                            if ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                                            {
                                                                                                this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                this.gapArr[P].Text = "+" + ((int)((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    break;

                                                                                case 6:
                                                                                    for (int j = 0; j < 6; j++)
                                                                                    {
                                                                                        if ((this.Pilo[j].Pos == 5) && ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) >= this._settori))
                                                                                        {
                                                                                            if ((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) < (this._settori * 2))
                                                                                            {
                                                                                                this.gapArr[P].Text = this.IsItalian ? "+1 Giro" : "+1 Lap";
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                this.gapArr[P].Text = "+" + ((int)((this.ProgressScore(this.Pilo[j]) - this.ProgressScore(incoming)) / ((double)this._settori))).ToString() + (this.IsItalian ? "Giri" : "Laps");
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    break;
                                                                            }
                                                                            // Records stay in StocazzoArr for the whole race and
                                                                            // are searched in order on every crossing.
                                                                            this.StocazzoArr.Add(nuovo);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // Sector crossing: TempoSet becomes the time since
                                                            // the line, tempocu − _tempobase − TempoT +
                                                            // _temporeset. During a rotation lap it is not set,
                                                            // so it keeps its last value.
                                                            if (((!incoming.inbox && (incoming.tank > 0)) && ((incoming.Settore > 1) && (this.carData.sensore > this.carData.pilota))) && (incoming.Settore <= this._settori))
                                                            {
                                                                // A non-positive time or varset shows "-----"
                                                                // instead of a time.
                                                                if ((((this.carData.tempocu - this._tempobase) - incoming.TempoT) + this._temporeset) > 0 && !incoming.varset)
                                                                {
                                                                    this.ttotArr[P].Text = ((((this.carData.tempocu - this._tempobase) - incoming.TempoT) + this._temporeset) / 1000.0).ToString("0.000");
                                                                }
                                                                else
                                                                {
                                                                    this.ttotArr[P].Text = "-----";
                                                                }
                                                                // Telemetry sector index is the one just completed.
                                                                t.datiTel[5] = incoming.Settore - 1;
                                                                if (!this.scrivoCG)
                                                                {
                                                                    this.settArr[P].Text = incoming.Settore.ToString();
                                                                }
                                                                // On a rotation lap TempoSet keeps its old value.
                                                                if (!incoming.partorota)
                                                                {
                                                                    incoming.TempoSet = ((this.carData.tempocu - this._tempobase) - incoming.TempoT) + this._temporeset;
                                                                }
                                                                t.datiTel[1] = incoming.Lap + 1;
                                                                t.datiTel[2] = incoming.TempoSet;
                                                                // tse holds cumulative splits from the line. With
                                                                // Settore already advanced, the first sector
                                                                // (Settore 2) goes to tse[0].
                                                                incoming.tse[incoming.Settore - 2] = incoming.TempoSet;
                                                                // Compared with the splits of the overall best lap,
                                                                // once one exists. Slower shows "+"; equal or faster
                                                                // shows yellow with an optional sound, only on a
                                                                // normal lap.
                                                                if (((incoming.TempoSet - this.sectorTimes[incoming.Settore - 2]) > 0) && (this.bestlap > 0))
                                                                {
                                                                    this.tsett1Arr[P].Text = "+" + ((incoming.TempoSet - this.sectorTimes[incoming.Settore - 2]) / 1000.0).ToString("0.000");
                                                                }
                                                                else if ((this.bestlap > 0) && (!incoming.varset && !incoming.partorota))
                                                                {
                                                                    this.tsett1Arr[P].Text = ((incoming.TempoSet - this.sectorTimes[incoming.Settore - 2]) / 1000.0).ToString("0.000");
                                                                    this.tsett1Arr[P].ForeColor = Color.Yellow;
                                                                    if (this.toolStripMenuItem1.Checked)
                                                                    {
                                                                        SoundPlayer player = new SoundPlayer(@"Sfx/Dindin.wav");
                                                                        player.Play();
                                                                        player.Dispose();
                                                                    }

                                                                }
                                                            }
                                                            else if ((((!incoming.inbox && (incoming.tank > 0)) && (incoming.Settore > 0)) && (this.carData.sensore == this.carData.pilota)))
                                                            {
                                                                // Lap completion on the line: lap time r = TempoS +
                                                                // tempocu - _tempobase - TempoT + _temporeset.
                                                                if ((((incoming.TempoS + this.carData.tempocu) - this._tempobase) - incoming.TempoT) + this._temporeset > incoming.tminvar || (incoming.varset))
                                                                {
                                                                    // Running mean over laps since LapPrec: with n = Lap
                                                                    // - LapPrec, new = (n*old + r)/(n+1). Example: n 4,
                                                                    // old 5000 and r 6000 give 5200.
                                                                    incoming.TempoMedio = (((incoming.Lap - incoming.LapPrec) * incoming.TempoMedio) + ((incoming.TempoS + this.carData.tempocu - this._tempobase) - incoming.TempoT + this._temporeset)) / (incoming.Lap - incoming.LapPrec + 1);
                                                                    // With one sector, ttot shows either the mean or the
                                                                    // difference to the previous lap's label value.
                                                                    if (this._settori == 1)
                                                                    {
                                                                        if (this._medio)
                                                                        {
                                                                            this.ttotArr[P].Text = (incoming.TempoMedio / 1000.0).ToString("0.000");
                                                                        }
                                                                        else
                                                                        {
                                                                            // Uses the previous lap time still shown in
                                                                            // tgiroArr, since that label is updated only further
                                                                            // down.
                                                                            double diffGiro = (((((incoming.TempoS + this.carData.tempocu) - this._tempobase) - incoming.TempoT) + this._temporeset) / 1000.0) - Convert.ToDouble(this.tgiroArr[P].Text);
                                                                            this.ttotArr[P].Text = (diffGiro > 0) ? ("+" + diffGiro.ToString("0.000")) : diffGiro.ToString("0.000");
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // With several sectors, ttot shows the time since
                                                                        // the line, as for sectors.
                                                                        if ((((this.carData.tempocu - this._tempobase) - incoming.TempoT) + this._temporeset > 0) && !incoming.varset)
                                                                        {
                                                                            this.ttotArr[P].Text = ((((this.carData.tempocu - this._tempobase) - incoming.TempoT) + this._temporeset) / 1000.0).ToString("0.000");
                                                                        }
                                                                        else
                                                                        {
                                                                            this.ttotArr[P].Text = "-----";
                                                                        }
                                                                    }
                                                                    // The telemetry sector index is set to the last
                                                                    // completed sector here and to _settori a few steps
                                                                    // later.
                                                                    t.datiTel[5] = incoming.Settore - 1;
                                                                    // Back to sector 1 for the new lap.
                                                                    incoming.Settore = 1;
                                                                    incoming.Lap++;
                                                                    // With _velox 1000, "[al]" is sent on every lap and
                                                                    // "[sl]" 15 ticks later.
                                                                    if ((this._velox == 1000.0))
                                                                    {
                                                                        if (this._ledstep < this._step)
                                                                        {
                                                                            ControlUnit.programma(this.serial_cu, "[al]");
                                                                        }
                                                                        this._ledstep = this._step + 15;
                                                                    }
                                                                    // The form takes back focus from the classification
                                                                    // window.
                                                                    if (this._clpro != null)
                                                                    {
                                                                        this.Focus();
                                                                    }
                                                                    // The minimum lap time returns to _mintgiro after
                                                                    // any pit extension.
                                                                    incoming.tminvar = this._mintgiro;
                                                                    t.datiTel[5] = this._settori;
                                                                    // TempoS now holds the full lap time, and TempoT
                                                                    // moves to the current relative time (tempocu -
                                                                    // _tempobase + _temporeset).
                                                                    incoming.TempoS += ((this.carData.tempocu - this._tempobase) - incoming.TempoT) + this._temporeset;
                                                                    incoming.TempoT += ((this.carData.tempocu - this._tempobase) - incoming.TempoT) + this._temporeset;
                                                                    if ((this._timeRace > 0))
                                                                    {
                                                                        // Timed races cross-check with the wall clock: the
                                                                        // lap by wall clock is race ms without pauses minus
                                                                        // the previous TempoProgGiro.
                                                                        int giroOrologio = incoming.TempoProgGiro;
                                                                        incoming.TempoProgGiro = (int)(DateTime.Now - this.tempogara).TotalMilliseconds - this._tempopausa;
                                                                        giroOrologio = incoming.TempoProgGiro - giroOrologio;
                                                                        // If the control-unit lap exceeds the wall-clock lap
                                                                        // by more than 2500 ms, the wall-clock value is used
                                                                        // and varset marks the lap as not valid for bests.
                                                                        // Example: 9000 against 6000 gives 6000.
                                                                        if (((giroOrologio + 2500) < incoming.TempoS))
                                                                        {
                                                                            incoming.varset = true;
                                                                            incoming.TempoS = giroOrologio;
                                                                        }
                                                                        // Advanced telemetry row: lane, lap, lap time, race
                                                                        // time including rotation offset, out-lap flag (1
                                                                        // after a pit with lap above 1), tank, and speed ×
                                                                        // 100 parsed from vmg (0 if it does not parse).
                                                                        TeleAvanzate tele = new TeleAvanzate();
                                                                        tele.datiTelAv[0] = P;
                                                                        tele.datiTelAv[1] = incoming.Lap;
                                                                        tele.datiTelAv[2] = incoming.TempoS;
                                                                        tele.datiTelAv[3] = ((incoming.numPilRota[0] * this._timeRacenp) * 1000) + incoming.TempoProgGiro;
                                                                        if ((incoming.giriDaBox == 0) && (incoming.Lap > 1))
                                                                        {
                                                                            tele.datiTelAv[4] = 1;
                                                                        }

                                                                        tele.datiTelAv[5] = incoming.tank;
                                                                        try
                                                                        {
                                                                            tele.datiTelAv[6] = (int)(100.0 * Convert.ToDouble(incoming.vmg));
                                                                        }
                                                                        catch
                                                                        {
                                                                            tele.datiTelAv[6] = 0;
                                                                        }
                                                                        this.TeleAvArr.Add(tele);
                                                                    }
                                                                    // The lap label shows seconds with three decimals.
                                                                    this.tgiroArr[P].Text = (incoming.TempoS / 1000.0).ToString("0.000");
                                                                    parla1 = (incoming.TempoS / 1000.0).ToString("0.00");
                                                                    // Replacing "." and then "," turns either decimal
                                                                    // separator into a space, so "5.23" becomes "5 23".
                                                                    parla1 = parla1.Replace(".", ",");
                                                                    parla1 = parla1.Replace(",", " ");
                                                                    // With track length _cmpista (above 1), speed =
                                                                    // _cmpista/100 ÷ lap seconds × 3.6. Example: 2000
                                                                    // and 4.000 s give 18.00. It is skipped while a trap
                                                                    // value is flashing.
                                                                    if ((this._cmpista > 1) && (incoming.spdtrp == 0))
                                                                    {
                                                                        this.veloArr[P].Text = ((this._cmpista / 100.0) / Convert.ToDouble(this.tgiroArr[P].Text) * 3.6).ToString("00.00");
                                                                        if ((this._convvel > 1.0))
                                                                        {
                                                                            this.veloArr[P].Text = (((this._cmpista / 100.0) / Convert.ToDouble(this.tgiroArr[P].Text)) * 3.6 * this._convvel).ToString("00.0");
                                                                        }
                                                                        this.veloArr[P].ForeColor = Color.White;
                                                                    }
                                                                    // The last split slot holds the full lap.
                                                                    incoming.tse[this._settori - 1] = incoming.TempoS;
                                                                    // Delta to the overall best lap.
                                                                    if (((incoming.TempoS - this.bestlap) > 0) && (this.bestlap > 0))
                                                                    {
                                                                        this.tsett1Arr[P].Text = "+" + ((incoming.TempoS - this.bestlap) / 1000.0).ToString("0.000");
                                                                    }
                                                                    else
                                                                    {
                                                                        this.tsett1Arr[P].Text = ((incoming.TempoS - this.bestlap) / 1000.0).ToString("0.000");
                                                                        this.tsett1Arr[P].ForeColor = Color.Yellow;
                                                                    }
                                                                    if ((this.dannoAutoToolStripMenuItem.Checked))
                                                                    {
                                                                        SoundPlayer player = new SoundPlayer(@"Sfx/Lap.wav");
                                                                        player.Play();
                                                                        player.Dispose();
                                                                    }
                                                                    // New personal best only on a lap that is not
                                                                    // varset. The old best goes to TempoPex; BTempoP
                                                                    // keeps the lowest with its lane in corBl.
                                                                    if (((incoming.TempoP > incoming.TempoS) || (incoming.TempoP == 0)) && !incoming.varset)
                                                                    {
                                                                        if (!incoming.partorota)
                                                                        {
                                                                            incoming.TempoPex = incoming.TempoP;
                                                                            incoming.TempoP = incoming.TempoS;
                                                                            incoming.lapbestlap = incoming.Lap;
                                                                            if ((incoming.BTempoP > incoming.TempoP) || (incoming.BTempoP == 0))
                                                                            {
                                                                                incoming.BTempoP = incoming.TempoP;
                                                                                incoming.corBl = P + 1;
                                                                            }
                                                                            // The personal-best sound plays only when it is not
                                                                            // also the overall best (still slower than bestlap)
                                                                            // and after lap 1.
                                                                            if ((this.giroMigliorePilotaToolStripMenuItem.Checked && (incoming.Lap > 1)) && (incoming.TempoP > this.bestlap))
                                                                            {
                                                                                SoundPlayer player = new SoundPlayer(@"Sfx/BestLap.wav");
                                                                                player.Play();
                                                                                player.Dispose();
                                                                            }
                                                                            mm += "*";
                                                                            this.bestArr[P].Text = (incoming.TempoP / 1000.0).ToString("0.000");
                                                                        }
                                                                        else if ((incoming.partorota && (incoming.TempoP == 0)))
                                                                        {
                                                                            // A rotation lap with no best stores lap+9999 as a
                                                                            // placeholder that any normal lap will beat.
                                                                            incoming.TempoP = incoming.TempoS + 9999;
                                                                        }
                                                                    }
                                                                    // The fuel-loss damage text found in nomiarr costs
                                                                    // 50 more per lap until repaired.
                                                                    if ((this._fuel && incoming.indanno))
                                                                    {
                                                                        if ((this.nomiarr[P].Text == "Serbatoio" || this.nomiarr[P].Text == "Fuel_lost"))
                                                                        {
                                                                            incoming.tank -= 50;
                                                                        }
                                                                    }
                                                                    // Per-lap fuel use, chosen in order: fuelgiro*10 if
                                                                    // set, else the _temFuel model, else the best-lap
                                                                    // model from lap 3.
                                                                    if ((this._fuel && (this.fuelgiro > 0)))
                                                                    {
                                                                        incoming.tank -= this.fuelgiro * 10;
                                                                    }
                                                                    else
                                                                    {
                                                                        if ((this._fuel && (this._temFuel > 0)))
                                                                        {
                                                                            // With a reference time (_temFuel), fuel use goes up
                                                                            // as laps get faster: the fourth root of (TempoS −
                                                                            // _temFuel, from 1 to 3000) makes a term that falls
                                                                            // from about 96 to near 0. The clamp term adds from
                                                                            // 1 to 17. For example, a lap 400 ms above the
                                                                            // reference gives radice4 ≈ 4.47, termineVelocita ≈ 49.6, and clamp
                                                                            // 1, so z = _cons + 40. The total is then divided by
                                                                            // _xFuel when it is above 1.
                                                                            int z = this._cons[P];
                                                                            double radice4 = Math.Sqrt(Math.Sqrt(Math.Max(1, Math.Min(incoming.TempoS - this._temFuel, 3000))));
                                                                            double termineVelocita = ((11.0 - (radice4 * 10.0) / 7.401)) * 10;
                                                                            z += (int)(termineVelocita + Math.Min(17, Math.Max(1, (400 - (incoming.TempoS - this._temFuel)) / 10)) - 10);
                                                                            if ((this._xFuel > 1))
                                                                            {
                                                                                // Divided by _xFuel above 1, rounding slightly up,
                                                                                // minimum 1. Example: z 40 and _xFuel 3 give 41/3 =
                                                                                // 13.
                                                                                z = Math.Max(1, (z + 1) / this._xFuel);
                                                                            }

                                                                            incoming.tank -= z;
                                                                        }
                                                                        else
                                                                        {
                                                                            // Best-lap model: _cons[P] plus 10 for each
                                                                            // threshold the lap is under (1800, 1200, 750, 500,
                                                                            // 250 and 100 ms over bestlap). Example: 600 ms over
                                                                            // passes three and adds 30.
                                                                            if ((this._fuel && ((this._temFuel == 0) && (incoming.Lap > 2))))
                                                                            {
                                                                                int z = this._cons[P];
                                                                                if ((incoming.TempoS - this.bestlap) < 100)
                                                                                {
                                                                                    z += 10;
                                                                                }
                                                                                if ((incoming.TempoS - this.bestlap) < 250)
                                                                                {
                                                                                    z += 10;
                                                                                }
                                                                                if ((incoming.TempoS - this.bestlap) < 500)
                                                                                {
                                                                                    z += 10;
                                                                                }
                                                                                if ((incoming.TempoS - this.bestlap) < 750)
                                                                                {
                                                                                    z += 10;
                                                                                }
                                                                                if ((incoming.TempoS - this.bestlap) < 1200)
                                                                                {
                                                                                    z += 10;
                                                                                }
                                                                                if ((incoming.TempoS - this.bestlap) < 1800)
                                                                                {
                                                                                    z += 10;
                                                                                }

                                                                                // Same division by _xFuel as in the reference model.
                                                                                if ((this._xFuel > 1))
                                                                                {
                                                                                    z = Math.Max(1, (z + 1) / this._xFuel);
                                                                                }
                                                                                incoming.tank -= z;
                                                                            }
                                                                        }
                                                                    }
                                                                    // Slow lap in a race: more than 1.95 × the personal
                                                                    // best, excluding the out-lap and varset laps. It
                                                                    // marks the lap label DarkRed, which a later normal
                                                                    // lap clears.
                                                                    if ((((((incoming.giriDaBox > 0) && this._garozzo) && !this._qual) && !incoming.varset) && (incoming.TempoS > (incoming.TempoP * 1.95))) && ((incoming.TempoP > 0) && (incoming.Lap > 1)))
                                                                    {
                                                                        if ((this.giroLentoToolStripMenuItem.Checked))
                                                                        {
                                                                            SoundPlayer player = new SoundPlayer(@"Sfx/Girolento.wav");
                                                                            player.Play();
                                                                        }
                                                                        this.tgiroArr[P].BackColor = Color.DarkRed;
                                                                    }
                                                                    else if ((this.tgiroArr[P].BackColor == Color.DarkRed))
                                                                    {
                                                                        this.tgiroArr[P].BackColor = Color.Transparent;
                                                                    }
                                                                    // giriDaBox counts laps since the last stop and
                                                                    // feeds the damage odds.
                                                                    incoming.giriDaBox++;
                                                                    // New overall best: bestlap is updated (the old one
                                                                    // kept in bestlapEX) and the splits are copied with
                                                                    // a minimum of 1. Only this driver's best label is
                                                                    // highlighted.
                                                                    if ((((this.bestlap > incoming.TempoP) || (this.bestlap == 0)) && !incoming.varset) && !incoming.partorota)
                                                                    {
                                                                        this.bestlapEX = this.bestlap;
                                                                        this.bestlap = incoming.TempoP;
                                                                        for (int i = 0; i < this._settori; i++)
                                                                        {
                                                                            this.sectorTimes[i] = Math.Max(1, incoming.tse[i]);
                                                                        }
                                                                        if ((this.giroMiglioreToolStripMenuItem.Checked && (incoming.Lap > 1)))
                                                                        {
                                                                            SoundPlayer player = new SoundPlayer(@"Sfx/BestLapAll.wav");
                                                                            player.Play();
                                                                            player.Dispose();
                                                                        }
                                                                        // The time is spoken only for best laps above 4250
                                                                        // ms.
                                                                        parla = (this.IsEnglish ? ("Fastest lap by " + incoming.Nome) : (Globals._girovelocedi + incoming.Nome)) + ((incoming.TempoP > 4250) ? (", " + ((incoming.TempoP / 1000.0)).ToString("0.00").Replace(".", ",").Replace(",", " ")) : "");
                                                                        mm += "*";
                                                                        for (int i = 0; i < 6; i++)
                                                                        {
                                                                            this.bestArr[i].BackColor = Color.Transparent;
                                                                        }
                                                                        this.bestArr[P].BackColor = Color.Yellow;
                                                                    }
                                                                    if (!this.scrivoCG)
                                                                    {
                                                                        this.settArr[P].Text = incoming.Settore.ToString();
                                                                    }
                                                                    // In qualifying or practice the gap is to the
                                                                    // overall best and positions sort by best lap.
                                                                    if ((this._qual || (!this._garozzo && (incoming.TempoP < 9999999))))
                                                                    {
                                                                        incoming.gap = incoming.TempoP - this.bestlap;
                                                                        this.gapArr[P].Text = "+" + (incoming.gap / 1000.0).ToString("0.000");
                                                                        this.calcoloposArrBL(incoming);
                                                                        if ((this._avviaQ))
                                                                        {
                                                                            this.posArr[P].Text = this.riordinoposaq(incoming).ToString();
                                                                        }
                                                                    }
                                                                    t.datiTel[1] = incoming.Lap;
                                                                    // "5 laps to go" when the leader's lap + 5 equals
                                                                    // _giri; a later message this tick would replace it.
                                                                    if ((((incoming.Lap + 5) == this._giri) && (((this._garozzo && !this._qual) && !this._finegara) && (incoming.Pos == 1))))
                                                                    {
                                                                        parla = (this.IsEnglish ? "5 laps to go" : ("5 " + Globals._appgirt));
                                                                    }
                                                                    // Last-lap message when lap + 1 equals _giri. In F1
                                                                    // mode only the leader triggers the race-wide
                                                                    // message, and otherwise each driver gets a personal
                                                                    // one.
                                                                    if ((((incoming.Lap + 1) == this._giri) && this._garozzo) && !this._finegara)
                                                                    {
                                                                        if ((this.ultimoGiroToolStripMenuItem.Checked && (incoming.Pos == 1)))
                                                                        {
                                                                            SoundPlayer player = new SoundPlayer(@"Sfx/LastLap.wav");
                                                                            player.Play();
                                                                            player.Dispose();
                                                                        }
                                                                        if ((this._f1mod && (incoming.Pos == 1)))
                                                                        {
                                                                            parla = (this.IsEnglish ? "Last lap of the race" : Globals._ultimogdg);
                                                                        }
                                                                        else
                                                                        {
                                                                            parla = (this.IsEnglish ? ("Last lap for " + incoming.Nome) : (Globals._ultimogp + incoming.Nome));
                                                                        }
                                                                    }
                                                                    t.datiTel[2] = incoming.TempoS;
                                                                    if (((incoming.TempoS < incoming.TempoPex) || (incoming.TempoPex == 0)))
                                                                    {
                                                                        incoming.TempoSex = incoming.TempoS;
                                                                    }
                                                                    // TempoSpre keeps the lap time after TempoS is
                                                                    // cleared, for the practice voice readout.
                                                                    incoming.TempoSpre = incoming.TempoS;
                                                                    incoming.TempoS = 0;
                                                                    incoming.TempoSet = 0;
                                                                    // A lane finishes on reaching _giri in a race, or at
                                                                    // its next line crossing once _finegara is set.
                                                                    if ((((incoming.Lap == this._giri) && this._garozzo)) || this._finegara)
                                                                    {
                                                                        this.picFinArr[P].Visible = true;
                                                                        incoming.finegara = true;
                                                                        if ((this.fineSessioneToolStripMenuItem.Checked && (incoming.Pos == 1) && (this._timeRace == 0)))
                                                                        {
                                                                            SoundPlayer player = new SoundPlayer(@"Sfx/Vittoria.wav");
                                                                            player.Play();
                                                                            player.Dispose();
                                                                        }
                                                                        // Finish-lap mode: TdaFine becomes ms since
                                                                        // finecorsa minus both pause accumulators, with a
                                                                        // minimum of 1. The previous value is taken off
                                                                        // TempoRota, and "[Ns]" is sent.
                                                                        if ((this._timeRace > 0 && this.terminagiro))
                                                                        {
                                                                            incoming.TempoRota -= incoming.TdaFine;
                                                                            incoming.TdaFine = System.Math.Max(1, ((int)(System.DateTime.Now - this.finecorsa).TotalMilliseconds) - this._tpausfinefudo - this._tpausfinefudo2);
                                                                            ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "s]");
                                                                            this.ttotArr[P].BackColor = Color.Maroon;
                                                                            this.nomiarr[P].BackColor = Color.Maroon;
                                                                            this.gapArr[P].Text = "STOP";
                                                                            // With preciso, the first finisher stores its
                                                                            // control-unit time and TdaFine and shifts the pause
                                                                            // totals. Later finishers are capped at that TdaFine
                                                                            // plus control-unit ms since then, minus
                                                                            // _tpausfinefudo.
                                                                            if (this.preciso && tempoCuTdaprimo == 0)
                                                                            {
                                                                                tempoCuTdaprimo = this.carData.tempocu;
                                                                                this._tpausfinefudo2 = this._tpausfinefudo;
                                                                                this._tpausfinefudo = 0;
                                                                                TdaPrimo[0] = incoming.TdaFine;
                                                                            }
                                                                            else if (this.preciso && tempoCuTdaprimo > 1)
                                                                            {
                                                                                // Example: first TdaFine 3000 at tempocu 100000, and
                                                                                // a later car at 104500 with no pause, is capped at
                                                                                // 7500.
                                                                                incoming.TdaFine = System.Math.Max(1, Math.Min(incoming.TdaFine, TdaPrimo[0] + (this.carData.tempocu - tempoCuTdaprimo) - this._tpausfinefudo));
                                                                            }
                                                                            this.ttotArr[P].Text = (incoming.TdaFine / 1000.0).ToString("0.000");
                                                                        }
                                                                        else
                                                                        {
                                                                            // Lap-count races send "[Ns]" and then "[N]0" when
                                                                            // the lane finishes.
                                                                            if (this._timeRace == 0)
                                                                            {
                                                                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "s]");
                                                                                ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "]0");
                                                                            }
                                                                        }
                                                                        if ((((incoming.Pos == 1) && !this._qual) && (this._timeRace == 0)))
                                                                        {
                                                                            parla = this.IsEnglish ? (incoming.Nome + " win the race!") : (incoming.Nome + Globals._vincelg);
                                                                        }
                                                                        // In F1 mode the leader's finish flags the race
                                                                        // over, so every other car finishes at its next line
                                                                        // crossing.
                                                                        if ((incoming.Pos == 1 && this._f1mod))
                                                                        {
                                                                            this._finegara = true;
                                                                        }
                                                                    }
                                                                    // During an auto-pause restart, every car is stopped
                                                                    // at its line and marked; the restart check waits
                                                                    // for these marks.
                                                                    if (this._restartpaut)
                                                                    {
                                                                        ControlUnit.programma(this.serial_cu, "[" + (P + 1) + "s]");
                                                                        this.picFinArr[P].Visible = true;
                                                                    }
                                                                    // varset lasts for one lap only.
                                                                    if ((incoming.varset))
                                                                    {
                                                                        incoming.varset = false;
                                                                    }
                                                                    if ((this.timingBoard != null) && (incoming.Lap > 0))
                                                                    {
                                                                        this.timingBoard.aggLap(incoming.ID, incoming.Lap, this.tgiroArr[P].Text, this.ttotArr[P].Text, this.veloArr[P].Text, this.bestArr[P].Text, 0);
                                                                    }
                                                                    // The rotation lap ends here.
                                                                    incoming.partorota = false;
                                                                    // Phrases for the voice app, only for drivers whose
                                                                    // best is above 5 s. Remaining-time phrases are
                                                                    // tried first: 2 minutes, then 3, then 1. Each
                                                                    // window is TempoP/9000 s wide: a 45 s best gives 5
                                                                    // s, so "2 minutes" fits when 120 to 125 s remain.
                                                                    if ((this.AppVocale.Checked && (incoming.TempoP > 5000)))
                                                                    {
                                                                        bool tempoAnnunciato = false;
                                                                        if ((this._garozzo && (this._timeRace > 0)))
                                                                        {
                                                                            if (((this._timeRace - ((DateTime.Now - this.tempogara).TotalSeconds)) > 120.0))
                                                                            {
                                                                                if ((this._timeRace - ((DateTime.Now - this.tempogara).TotalSeconds)) < (120 + (incoming.TempoP / 9000.0)))
                                                                                {
                                                                                    parla1 = (parla1 + (this.IsEnglish ? ", 2 minuts to go" : (", 2 " + Globals._appmint)));
                                                                                    tempoAnnunciato = true;
                                                                                }

                                                                            }

                                                                        }
                                                                        if (!tempoAnnunciato && (this._garozzo && (this._timeRace > 0)))
                                                                        {
                                                                            if (((this._timeRace - ((DateTime.Now - this.tempogara).TotalSeconds)) > 180.0))
                                                                            {
                                                                                if ((this._timeRace - ((DateTime.Now - this.tempogara).TotalSeconds)) < (180 + (incoming.TempoP / 9000.0)))
                                                                                {
                                                                                    parla1 = (parla1 + (this.IsEnglish ? ", 3 minuts to go" : (", 3 " + Globals._appmint)));
                                                                                    tempoAnnunciato = true;
                                                                                }

                                                                            }

                                                                        }
                                                                        if (!tempoAnnunciato && (this._garozzo && (this._timeRace > 0)))
                                                                        {
                                                                            if (((this._timeRace - ((DateTime.Now - this.tempogara).TotalSeconds)) > 60.0))
                                                                            {
                                                                                if ((this._timeRace - ((DateTime.Now - this.tempogara).TotalSeconds)) < (60 + (incoming.TempoP / 9000.0)))
                                                                                {
                                                                                    parla1 = (parla1 + (this.IsEnglish ? ", 1 minut to go" : (", " + Globals._unminalt)));
                                                                                    tempoAnnunciato = true;
                                                                                }

                                                                            }

                                                                        }
                                                                        // If no time phrase was used, the first rule that
                                                                        // applies adds one phrase: 5 or 10 laps to go in lap
                                                                        // races, the lap number every fifth lap, or a
                                                                        // changed gap.
                                                                        if (!tempoAnnunciato)
                                                                        {
                                                                            if (((this._garozzo && (this._timeRace == 0)) && (this._giri - incoming.Lap) == 5))
                                                                            {
                                                                                parla1 = (parla1 + (this.IsEnglish ? ", 5 laps to go" : (", 5 " + Globals._appgirt)));

                                                                            }
                                                                            else if (((this._garozzo && (this._timeRace == 0)) && (this._giri - incoming.Lap) == 10))
                                                                            {
                                                                                parla1 = (parla1 + (this.IsEnglish ? ", 10 laps to go" : (", 10 " + Globals._appgirt)));

                                                                            }
                                                                            else if ((this._garozzo && ((incoming.Lap % 5) == 0)))
                                                                            {
                                                                                parla1 = parla1 + (this.IsEnglish ? " . lap" : (" . " + Globals._appgiro + " ")) + incoming.Lap.ToString();

                                                                            }
                                                                            else if ((((incoming.Pos > 1) && this._garozzo) && (Math.Abs(incoming.gapApp - incoming.gap) > 500)))
                                                                            {
                                                                                // The gap is spoken only when it changed by more
                                                                                // than 500 ms since last announced. Small gaps are
                                                                                // given in seconds; gaps larger than bestlap are
                                                                                // spoken from the gap label text, and only after a
                                                                                // change larger than bestlap.
                                                                                if ((incoming.gap <= this.bestlap))
                                                                                {
                                                                                    parla1 = (parla1 + " . +" + (incoming.gap / 1000.0).ToString("0.00"));
                                                                                    incoming.gapApp = incoming.gap;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if ((Math.Abs(incoming.gapApp - incoming.gap) > this.bestlap))
                                                                                    {
                                                                                        parla1 = parla1 + " . " + this.gapArr[P].Text;
                                                                                        incoming.gapApp = incoming.gap;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        // With scrivoCG the position is read from the sector
                                                                        // label, which then holds the classification
                                                                        // position. It is announced only when it changes.
                                                                        if (this.scrivoCG && this.settArr[P].Visible)
                                                                        {
                                                                            int posizioneInizioSessione = Convert.ToInt32(this.settArr[P].Text);
                                                                            if ((this._garozzo && !this._qual) && (posizioneInizioSessione != incoming.PosApp))
                                                                            {
                                                                                parla1 = parla1 + (this.IsEnglish ? ". Position number: " : ("." + Globals._posizia)) + this.settArr[P].Text;
                                                                                incoming.PosApp = Convert.ToInt32(this.settArr[P].Text);
                                                                            }
                                                                        }

                                                                        else if (((this._garozzo && !this._qual) && (incoming.Pos != incoming.PosApp)) && !this.scrivoCG)
                                                                        {
                                                                            // Otherwise the race position is announced when it
                                                                            // differs from the last one announced.
                                                                            parla1 = parla1 + (this.IsEnglish ? ". Position number: " : ("." + Globals._posizia)) + incoming.Pos.ToString();
                                                                            incoming.PosApp = incoming.Pos;
                                                                        }


                                                                    }
                                                                }
                                                            }
                                                            // Every counted crossing adds a telemetry row with
                                                            // position and gap; a negative trap speed is zeroed.
                                                            t.datiTel[3] = incoming.Pos;
                                                            t.datiTel[4] = incoming.gap;
                                                            t.datiTel[7] = (t.datiTel[7] > 0) ? t.datiTel[7] : 0;
                                                            this.TeleArr.Add(t);
                                                        }
                                                    }
                                                }
                                            }
                                            // The label update runs only for crossings that were
                                            // not skipped.
                                            if (!salta)
                                            {
                                                if ((((this._previsione && (this._timeRace > 0)) && (!this._qual && (incoming.TempoMedio > 0)))))
                                                {
                                                    // Forecast laps = _timeRacenp*1000 / TempoMedio +
                                                    // LapPrec. Example: 300 s and a 6000 ms mean give 50
                                                    // + LapPrec, shown as "lap |forecast|".
                                                    int oneforecast = (((this._timeRacenp * 1000) / incoming.TempoMedio) + incoming.LapPrec);
                                                    this.giriArr[P].Text = incoming.Lap.ToString() + " |" + oneforecast.ToString() + "|";
                                                }
                                                else
                                                {
                                                    this.giriArr[P].Text = incoming.Lap.ToString();
                                                }
                                                // The message file gets a two-digit counter that
                                                // cycles from 01 to 98, the three-character marker
                                                // and the text. Example: best lap with low fuel
                                                // gives "?*-". The file is rewritten each time, and
                                                // errors are ignored.
                                                if ((this.AppVocale.Checked && (parla1.Length > 1)))
                                                {
                                                    if ((this._fuel && (this.tankArr[P].Value < this._avvisoBenza)))
                                                    {
                                                        mm = "?" + mm;
                                                    }
                                                    mm += "---";
                                                    mm = mm.Substring(0, 3);
                                                    this._nmex++;
                                                    if ((this._nmex > 98))
                                                    {
                                                        this._nmex = 1;
                                                    }
                                                    try
                                                    {
                                                        StreamWriter txt_sal = new StreamWriter(System.Windows.Forms.Application.StartupPath + @"\MsgApp\" + incoming.Nome.ToUpper() + ".txt");
                                                        txt_sal.WriteLine(this._nmex.ToString("00") + mm + parla1);
                                                        txt_sal.Close();
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                // Practice voice readout of the last lap, truncated
                                                // to hundredths: 5.238 is spoken as "5 23".
                                                if ((((this._vLap && !this._qual) && !this._garozzo) && (this.carData.sensore == this.carData.pilota)))
                                                {
                                                    parla = (Math.Floor((incoming.TempoSpre / 1000.0) * 100.0) / 100.0).ToString("0.00");
                                                    parla = parla.Replace(".", ",");
                                                    parla = parla.Replace(",", " ");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Fuel display and the empty-tank clamp run on every tick while fuel is on.
                if (this._fuel)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // A negative tank is clamped to 0. In _real mode the empty band (progPrest
                        // 6) sends _basepower - 50 - 5*_fuelperf once.
                        if ((this.Pilo[i].tank <= 0))
                        {
                            this.Pilo[i].tank = 0;
                            if ((this._real && (this.Pilo[i].progPrest != 6)))
                            {
                                this.Pilo[i].progPrest = 6;
                                ControlUnit.programma(this.serial_cu, "[" + (i + 1) + "]" + ((this._basepower - 50) - (this._fuelperf * 5)));
                            }
                        }
                        // The empty marker 1 shows as 0 on the bar.
                        if (this.Pilo[i].tank == 1)
                            this.tankArr[i].Value = 0;
                        else
                            this.tankArr[i].Value = this.Pilo[i].tank;

                        try
                        {
                            using Graphics fuel = this.tankArr[i].CreateGraphics();
                            using System.Drawing.Font carattere = new System.Drawing.Font("Verdana", 24f, FontStyle.Regular);
                            // The percentage rounds up: (Value + 9)/10, so 995 shows 100 and 1
                            // shows 1. It is drawn over the bar on every tick, and drawing errors
                            // are ignored.
                            fuel.DrawString(((this.tankArr[i].Value + 9) / 10).ToString() + "%", carattere, Brushes.WhiteSmoke, (this.tankArr[i].Width / 2) - 30, (this.tankArr[i].Height / 2) - 19);
                        }
                        catch
                        {
                        }
                    }
                }
                // One-minute warning in a running timed race: it sounds only if a tick falls
                // within the 100 ms window from 60000 to 60100 ms remaining, and turns the clock
                // OrangeRed.
                if ((this.semaforo == null && (this._timeRace > 0) && this._garozzo) && !this._finegara)
                {
                    if ((((this._timeRace * 1000) - ((DateTime.Now - this.tempogara).TotalMilliseconds)) > 60000.0))
                    {
                        if ((((this._timeRace * 1000) - ((DateTime.Now - this.tempogara).TotalMilliseconds)) < 60100.0))
                        {
                            parla = (this.IsEnglish ? "1 minut to go" : Globals._unminalt);
                            this.Orologio.ForeColor = Color.OrangeRed;
                        }
                    }
                }
                // Speaks this tick's message. A synthesizer still speaking has its queue cancelled
                // and is reused; otherwise it is replaced by a new one.
                if (this._voce && parla.Length > 2)
                {
                    if (!(this._vocal == null || this._vocal.State != SynthesizerState.Speaking))
                    {
                        this._vocal.SpeakAsyncCancelAll();
                    }
                    else
                    {
                        this._vocal?.Dispose();
                        this._vocal = new SpeechSynthesizer();
                    }
                    this._vocal.SpeakAsync(parla);
                }
                // Timed-race end, only when _giri is above 999999: _finegara is set and finecorsa
                // stamped. "[s]" is sent at once unless in finish-lap mode, where the last-lap
                // sound plays instead.
                if (((!this._finegara && (this._timeRace > 0)) && ((((int)(DateTime.Now - this.tempogara).TotalMilliseconds) >= (this._timeRace * 1000)) && (this._giri > 999999))) && (this._garozzo && this.semaforo == null))
                {
                    this._finegara = true;
                    if (!this.terminagiro)
                    {
                        ControlUnit.programma(this.serial_cu, "[s]");
                    }
                    this.finecorsa = DateTime.Now;
                    if (((this.ultimoGiroToolStripMenuItem.Checked) && (this.terminagiro)))
                    {
                        SoundPlayer player = new SoundPlayer(@"Sfx/LastLap.wav");
                        player.Play();
                        player.Dispose();
                    }
                }
                // Two seconds after the end, without finish-lap mode every lane is finished. In
                // finish-lap mode only lanes with no best lap are, and the others finish at their
                // line.
                if ((((System.DateTime.Now - finecorsa).TotalSeconds >= 2) && this._finegara) && (this._timeRace > 0))
                {
                    if (!this.terminagiro)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            this.Pilo[i].finegara = true;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            if ((this.Pilo[i].TempoP == 0))
                            {
                                this.Pilo[i].finegara = true;
                            }
                        }
                    }
                }

                // When every one of the DriverA to DriverF objects has finished after the race
                // started, timing stops, "[s]" is sent and results open. The timer stops on the
                // next tick.
                if (((((((this._garozzo && (this._tempobase > 0)) && this.DriverA.finegara) && this.DriverB.finegara) && this.DriverC.finegara) && this.DriverD.finegara) && this.DriverE.finegara) && this.DriverF.finegara)
                {
                    this.timer1_stat = false;
                    ControlUnit.programma(this.serial_cu, "[s]");
                    this.apro_risultati();
                }
                // External control by files in MsgApp, when enabled. An OFF file pauses the race
                // once (the _tOff latch is not cleared here). An ON file while the start-light
                // form is open sends "[v]".
                if (this.AccettaOff.Checked)
                {
                    if (((this.semaforo == null) && !this._tOff) && File.Exists(@"MsgApp/OFF"))
                    {
                        this._tOff = true;
                        StreamReader fileOff = new StreamReader(@"MsgApp/OFF");
                        try
                        {
                            // The first character of the OFF file is the lane number from 1 to 6.
                            // A malformed or out-of-range line is ignored by the empty catch, but
                            // "[p]" is still sent.
                            int corsia = Convert.ToInt32(fileOff.ReadLine().Substring(0, 1)) - 1;
                            // With _penApp and penalties configured, the stop request adds a
                            // penalty to a named lane.
                            if ((this._uscite > 0) && (this._penApp && (this.Pilo[corsia].Nome != "-")))
                            {
                                this.Pilo[corsia].uscite++;
                            }
                            this.Pilo[corsia].hopremutostop = true;
                        }
                        catch
                        {
                        }
                        fileOff.Close();
                        ControlUnit.programma(this.serial_cu, "[p]");
                        try
                        {
                            // The file is deleted after handling, and a failed delete is ignored.
                            File.Delete(@"MsgApp/OFF");
                        }
                        catch
                        {
                        }
                    }
                    else if ((this.semaforo != null) && File.Exists(@"MsgApp/ON"))
                    {
                        ControlUnit.programma(this.serial_cu, "[v]");
                        try
                        {
                            File.Delete(@"MsgApp/ON");
                        }
                        catch
                        {
                        }
                    }
                }


            }
        }

    }
}
