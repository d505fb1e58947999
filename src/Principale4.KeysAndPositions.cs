/*
 * Turns key releases on the main form into race-control actions and keeps the six position labels
 * in step with the slot data in Pilo. The handler ends the race, passes a command to the control
 * unit, clears one slot (F1–F6) or adds one "uscite" to one slot (digit keys 1–6), each time
 * updating the matching labels, group boxes and sounds. The three position methods share one
 * pattern: they rank px against all six entries of Pilo, push down the slots it passed, write the
 * result into posArr[ID - 1] and colour the leader. Each relies on px.Pos still holding its
 * previous value when it is called, because that old value is how they find who was overtaken.
 * resetta closes the helper windows and replaces this form with a new Principale4 built from the
 * same settings.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.Media;
using System.Speech.Synthesis;
using System.Drawing;
//*******************************************************************
namespace FenvaNex
{
    //*******************************************************************
    public partial class Principale4 : Form
    {
        /// <summary>
        /// Only key-up is handled, so one press triggers one action however long the key is held.
        /// Keys not listed in the switch are ignored.
        /// </summary>
        private void Principale_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // End is ignored while _garozzo is true; otherwise it only sets _finegara, and the
                // last-lap sound plays only when that menu item is ticked.
                case Keys.End:            //FINE
                    if (_garozzo) break;
                    _finegara = true;
                    if (ultimoGiroToolStripMenuItem.Checked)
                    {
                        // The wav path is relative, so it is resolved against the process working
                        // directory and not the executable folder.
                        SoundPlayer simpleSound = new SoundPlayer(@"Sfx/LastLap.wav");
                        simpleSound.Play();
                        simpleSound.Dispose();
                    }
                    break;
                case Keys.Space:
                    // Space always passes the same fixed string "[p]" through serial_cu to
                    // ControlUnit.programma, with no check on race mode.
                    ControlUnit.programma(serial_cu, "[p]");
                    break;
                case Keys.F1:             //resetta pilota A
                    // Clearing a slot is refused while either _garozzo or _qual is set, so it
                    // works only outside those two modes.
                    if (_garozzo || _qual) break;
                    // Counters, times, lap, sector, gap and stop count for slot A (index 0) all go
                    // back to zero, so GetProgress for this slot drops to 0 until new laps arrive.
                    Pilo[0].uscite = 0;
                    Pilo[0].TempoMedio = 0;
                    Pilo[0].BTempoP = 0;
                    Pilo[0].TempoP = 0;
                    Pilo[0].TempoPex = 0;
                    Pilo[0].TempoS = 0;
                    Pilo[0].TempoSet = 0;
                    Pilo[0].TempoT = 0;
                    // tank is set back to 1000 rather than zero, unlike every other field cleared
                    // here.
                    Pilo[0].tank = 1000;
                    Pilo[0].velmax = 0;
                    Pilo[0].TempoSex = 0;
                    Pilo[0].Settore = 0;
                    Pilo[0].Lap = 0;
                    Pilo[0].giriDaBox = 0;
                    Pilo[0].gap = 0;
                    Pilo[0].lapbestlap = 0;
                    Pilo[0].lastLapTank = 0;
                    Pilo[0].soste = 0;
                    Pilo[0].TempoP = 0;
                    // finegara is set to true and the group box is hidden; the hidden box also
                    // blocks the D1 key, which checks Visible before counting.
                    Pilo[0].finegara = true;
                    driverGroupBoxes[0].Visible = false;

                    // The labels are cleared by hand because nothing here re-runs the position
                    // methods; posArr gets a blank instead of "0" so no rank is shown.
                    gapArr[0].Text = "0";
                    tsett1Arr[0].Text = "0";
                    tgiroArr[0].Text = "0";
                    giriArr[0].Text = "0";
                    bestArr[0].Text = "0";
                    veloArr[0].Text = "0";
                    ttotArr[0].Text = "0";
                    contsost[0].Text = "0";
                    posArr[0].Text = " ";
                    // usciteA is refreshed from the field just set to zero, so the label and
                    // Pilo[0].uscite agree.
                    usciteA.Text = Pilo[0].uscite.ToString();
                    SoundPlayer x0 = new SoundPlayer(@"Sfx/beepV.wav");
                    x0.Play();
                    x0.Dispose();

                    // Clearing the back colour drops any highlight left on the best-lap label.
                    bestArr[0].BackColor = Color.Transparent;

                    // When the timing board window exists, row 1 is filled with "-" placeholders;
                    // slots A to D do this, while the F5 and F6 branches below make no timingBoard
                    // call.
                    if (timingBoard != null)
                    {
                        timingBoard.aggLap(1, 1, "-", "-", "-", "-", 1);
                    }
                    break;
                // F2 repeats the F1 steps for slot B: index 1 in every array, usciteB, and timing
                // board row 2.
                case Keys.F2:             //resetta pilota B
                    if (_garozzo || _qual) break;
                    Pilo[1].uscite = 0;
                    Pilo[1].TempoMedio = 0;
                    Pilo[1].BTempoP = 0;
                    Pilo[1].TempoP = 0;
                    Pilo[1].TempoPex = 0;
                    Pilo[1].TempoS = 0;
                    Pilo[1].TempoSet = 0;
                    Pilo[1].TempoT = 0;
                    Pilo[1].tank = 1000;
                    Pilo[1].velmax = 0;
                    Pilo[1].TempoSex = 0;
                    Pilo[1].Settore = 0;
                    Pilo[1].Lap = 0;
                    Pilo[1].giriDaBox = 0;
                    Pilo[1].gap = 0;
                    Pilo[1].lapbestlap = 0;
                    Pilo[1].lastLapTank = 0;
                    Pilo[1].soste = 0;
                    Pilo[1].TempoP = 0;
                    Pilo[1].finegara = true;
                    driverGroupBoxes[1].Visible = false;

                    gapArr[1].Text = "0";
                    tsett1Arr[1].Text = "0";
                    tgiroArr[1].Text = "0";
                    giriArr[1].Text = "0";
                    bestArr[1].Text = "0";
                    veloArr[1].Text = "0";
                    ttotArr[1].Text = "0";
                    contsost[1].Text = "0";
                    posArr[1].Text = " ";
                    usciteB.Text = Pilo[1].uscite.ToString();
                    SoundPlayer x1 = new SoundPlayer(@"Sfx/beepV.wav");
                    x1.Play();
                    x1.Dispose();

                    bestArr[1].BackColor = Color.Transparent;

                    if (timingBoard != null)
                    {
                        timingBoard.aggLap(2, 1, "-", "-", "-", "-", 2);
                    }
                    break;
                // F3 repeats the same steps for slot C: index 2, usciteC, timing board row 3.
                case Keys.F3:             //resetta pilota C
                    if (_garozzo || _qual) break;
                    Pilo[2].uscite = 0;
                    Pilo[2].TempoMedio = 0;
                    Pilo[2].BTempoP = 0;
                    Pilo[2].TempoP = 0;
                    Pilo[2].TempoPex = 0;
                    Pilo[2].TempoS = 0;
                    Pilo[2].TempoSet = 0;
                    Pilo[2].TempoT = 0;
                    Pilo[2].tank = 1000;
                    Pilo[2].velmax = 0;
                    Pilo[2].TempoSex = 0;
                    Pilo[2].Settore = 0;
                    Pilo[2].Lap = 0;
                    Pilo[2].giriDaBox = 0;
                    Pilo[2].gap = 0;
                    Pilo[2].lapbestlap = 0;
                    Pilo[2].lastLapTank = 0;
                    Pilo[2].soste = 0;
                    Pilo[2].TempoP = 0;
                    Pilo[2].finegara = true;
                    driverGroupBoxes[2].Visible = false;

                    gapArr[2].Text = "0";
                    tsett1Arr[2].Text = "0";
                    tgiroArr[2].Text = "0";
                    giriArr[2].Text = "0";
                    bestArr[2].Text = "0";
                    veloArr[2].Text = "0";
                    ttotArr[2].Text = "0";
                    contsost[2].Text = "0";
                    posArr[2].Text = " ";
                    usciteC.Text = Pilo[2].uscite.ToString();
                    SoundPlayer x2 = new SoundPlayer(@"Sfx/beepV.wav");
                    x2.Play();
                    x2.Dispose();

                    bestArr[2].BackColor = Color.Transparent;

                    if (timingBoard != null)
                    {
                        timingBoard.aggLap(3, 1, "-", "-", "-", "-", 3);
                    }
                    break;
                // F4 repeats the same steps for slot D: index 3, usciteD, timing board row 4.
                case Keys.F4:             //resetta pilota D
                    if (_garozzo || _qual) break;
                    Pilo[3].uscite = 0;
                    Pilo[3].TempoMedio = 0;
                    Pilo[3].BTempoP = 0;
                    Pilo[3].TempoP = 0;
                    Pilo[3].TempoPex = 0;
                    Pilo[3].TempoS = 0;
                    Pilo[3].TempoSet = 0;
                    Pilo[3].TempoT = 0;
                    Pilo[3].tank = 1000;
                    Pilo[3].velmax = 0;
                    Pilo[3].TempoSex = 0;
                    Pilo[3].Settore = 0;
                    Pilo[3].Lap = 0;
                    Pilo[3].giriDaBox = 0;
                    Pilo[3].gap = 0;
                    Pilo[3].lapbestlap = 0;
                    Pilo[3].lastLapTank = 0;
                    Pilo[3].soste = 0;
                    Pilo[3].TempoP = 0;
                    Pilo[3].finegara = true;
                    driverGroupBoxes[3].Visible = false;

                    gapArr[3].Text = "0";
                    tsett1Arr[3].Text = "0";
                    tgiroArr[3].Text = "0";
                    giriArr[3].Text = "0";
                    bestArr[3].Text = "0";
                    veloArr[3].Text = "0";
                    ttotArr[3].Text = "0";
                    contsost[3].Text = "0";
                    posArr[3].Text = " ";
                    usciteD.Text = Pilo[3].uscite.ToString();
                    SoundPlayer x3 = new SoundPlayer(@"Sfx/beepV.wav");
                    x3.Play();
                    x3.Dispose();

                    bestArr[3].BackColor = Color.Transparent;

                    if (timingBoard != null)
                    {
                        timingBoard.aggLap(4, 1, "-", "-", "-", "-", 4);
                    }
                    break;
                // F5 repeats the same steps for slot E at index 4, ending at the back-colour reset
                // with no timingBoard call.
                case Keys.F5:             //resetta pilota E
                    if (_garozzo || _qual) break;
                    Pilo[4].uscite = 0;
                    Pilo[4].TempoMedio = 0;
                    Pilo[4].BTempoP = 0;
                    Pilo[4].TempoP = 0;
                    Pilo[4].TempoPex = 0;
                    Pilo[4].TempoS = 0;
                    Pilo[4].TempoSet = 0;
                    Pilo[4].TempoT = 0;
                    Pilo[4].tank = 1000;
                    Pilo[4].velmax = 0;
                    Pilo[4].TempoSex = 0;
                    Pilo[4].Settore = 0;
                    Pilo[4].Lap = 0;
                    Pilo[4].giriDaBox = 0;
                    Pilo[4].gap = 0;
                    Pilo[4].lapbestlap = 0;
                    Pilo[4].lastLapTank = 0;
                    Pilo[4].soste = 0;
                    Pilo[4].TempoP = 0;
                    Pilo[4].finegara = true;
                    driverGroupBoxes[4].Visible = false;

                    gapArr[4].Text = "0";
                    tsett1Arr[4].Text = "0";
                    tgiroArr[4].Text = "0";
                    giriArr[4].Text = "0";
                    bestArr[4].Text = "0";
                    veloArr[4].Text = "0";
                    ttotArr[4].Text = "0";
                    contsost[4].Text = "0";
                    posArr[4].Text = " ";
                    usciteE.Text = Pilo[4].uscite.ToString();
                    SoundPlayer x4 = new SoundPlayer(@"Sfx/beepV.wav");
                    x4.Play();
                    x4.Dispose();

                    bestArr[4].BackColor = Color.Transparent;
                    break;
                // F6 repeats the same steps for slot F at index 5, also with no timingBoard call.
                case Keys.F6:             //resetta pilota F
                    if (_garozzo || _qual) break;
                    Pilo[5].uscite = 0;
                    Pilo[5].TempoMedio = 0;
                    Pilo[5].BTempoP = 0;
                    Pilo[5].TempoP = 0;
                    Pilo[5].TempoPex = 0;
                    Pilo[5].TempoS = 0;
                    Pilo[5].TempoSet = 0;
                    Pilo[5].TempoT = 0;
                    Pilo[5].tank = 1000;
                    Pilo[5].velmax = 0;
                    Pilo[5].TempoSex = 0;
                    Pilo[5].Settore = 0;
                    Pilo[5].Lap = 0;
                    Pilo[5].giriDaBox = 0;
                    Pilo[5].gap = 0;
                    Pilo[5].lapbestlap = 0;
                    Pilo[5].lastLapTank = 0;
                    Pilo[5].soste = 0;
                    Pilo[5].TempoP = 0;
                    Pilo[5].finegara = true;
                    driverGroupBoxes[5].Visible = false;

                    gapArr[5].Text = "0";
                    tsett1Arr[5].Text = "0";
                    tgiroArr[5].Text = "0";
                    giriArr[5].Text = "0";
                    bestArr[5].Text = "0";
                    veloArr[5].Text = "0";
                    ttotArr[5].Text = "0";
                    contsost[5].Text = "0";
                    posArr[5].Text = " ";
                    usciteF.Text = Pilo[5].uscite.ToString();
                    SoundPlayer x5 = new SoundPlayer(@"Sfx/beepV.wav");
                    x5.Play();
                    x5.Dispose();

                    bestArr[5].BackColor = Color.Transparent;
                    break;
                case Keys.D1:             //usciteA

                    // A count is added only when a limit is configured (_uscite above zero), the
                    // slot is shown, and semaforo is null, so key presses while semaforo exists
                    // are ignored.
                    if (_uscite > 0 && driverGroupBoxes[0].Visible && semaforo == null)
                    {
                        // scontapar is set to true on every counted press, before the counter is
                        // raised.
                        Pilo[0].scontapar = true;
                        Pilo[0].uscite++;
                        usciteA.Text = Pilo[0].uscite.ToString();
                        SoundPlayer s0 = new SoundPlayer(@"Sfx/Din.wav");
                        s0.Play();
                        s0.Dispose();
                        // The colour checks run in order, so indanno wins over the count. With
                        // _uscite = 3 and no indanno: after 1 press the box is transparent, after
                        // 2 (2 + 1 == 3) it takes the fixed ARGB colour, after 3 or more it turns
                        // DarkRed.
                        if (Pilo[0].indanno)
                        {
                            driverGroupBoxes[0].BackColor = Color.DarkSlateGray;
                        }
                        else
                            if (Pilo[0].uscite >= _uscite)
                        {
                            driverGroupBoxes[0].BackColor = Color.DarkRed;
                        }
                        else
                         if (Pilo[0].uscite + 1 == _uscite)
                        {
                            driverGroupBoxes[0].BackColor = Color.FromArgb(-12964351);
                        }
                        else
                        {
                            driverGroupBoxes[0].BackColor = Color.Transparent;
                        }
                    }
                    break;
                // The digit 2 key repeats the D1 logic for index 1 and usciteB.
                case Keys.D2:             //usciteB

                    if (_uscite > 0 && driverGroupBoxes[1].Visible && semaforo == null)
                    {
                        Pilo[1].scontapar = true;
                        Pilo[1].uscite++;
                        usciteB.Text = Pilo[1].uscite.ToString();
                        SoundPlayer s1 = new SoundPlayer(@"Sfx/Din.wav");
                        s1.Play();
                        s1.Dispose();

                        if (Pilo[1].indanno)
                        {
                            driverGroupBoxes[1].BackColor = Color.DarkSlateGray;
                        }
                        else
                            if (Pilo[1].uscite >= _uscite)
                        {
                            driverGroupBoxes[1].BackColor = Color.DarkRed;
                        }
                        else
                         if (Pilo[1].uscite + 1 == _uscite)
                        {
                            driverGroupBoxes[1].BackColor = Color.FromArgb(-12964351);
                        }
                        else
                        {
                            driverGroupBoxes[1].BackColor = Color.Transparent;
                        }
                    }
                    break;

                // The digit 3 key repeats the D1 logic for index 2 and usciteC.
                case Keys.D3:             //usciteC

                    if (_uscite > 0 && driverGroupBoxes[2].Visible && semaforo == null)
                    {
                        Pilo[2].scontapar = true;
                        Pilo[2].uscite++;
                        usciteC.Text = Pilo[2].uscite.ToString();
                        SoundPlayer s2 = new SoundPlayer(@"Sfx/Din.wav");
                        s2.Play();
                        s2.Dispose();

                        if (Pilo[2].indanno)
                        {
                            driverGroupBoxes[2].BackColor = Color.DarkSlateGray;
                        }
                        else
                            if (Pilo[2].uscite >= _uscite)
                        {
                            driverGroupBoxes[2].BackColor = Color.DarkRed;
                        }
                        else
                         if (Pilo[2].uscite + 1 == _uscite)
                        {
                            driverGroupBoxes[2].BackColor = Color.FromArgb(-12964351);
                        }
                        else
                        {
                            driverGroupBoxes[2].BackColor = Color.Transparent;
                        }
                    }
                    break;
                // The digit 4 key repeats the D1 logic for index 3 and usciteD.
                case Keys.D4:             //usciteD

                    if (_uscite > 0 && driverGroupBoxes[3].Visible && semaforo == null)
                    {
                        Pilo[3].scontapar = true;
                        Pilo[3].uscite++;
                        usciteD.Text = Pilo[3].uscite.ToString();
                        SoundPlayer s3 = new SoundPlayer(@"Sfx/Din.wav");
                        s3.Play();
                        s3.Dispose();

                        if (Pilo[3].indanno)
                        {
                            driverGroupBoxes[3].BackColor = Color.DarkSlateGray;
                        }
                        else
                            if (Pilo[3].uscite >= _uscite)
                        {
                            driverGroupBoxes[3].BackColor = Color.DarkRed;
                        }
                        else
                         if (Pilo[3].uscite + 1 == _uscite)
                        {
                            driverGroupBoxes[3].BackColor = Color.FromArgb(-12964351);
                        }
                        else
                        {
                            driverGroupBoxes[3].BackColor = Color.Transparent;
                        }
                    }
                    break;
                // The digit 5 key repeats the D1 logic for index 4 and usciteE.
                case Keys.D5:             //usciteE

                    if (_uscite > 0 && driverGroupBoxes[4].Visible && semaforo == null)
                    {
                        Pilo[4].scontapar = true;
                        Pilo[4].uscite++;
                        usciteE.Text = Pilo[4].uscite.ToString();
                        SoundPlayer s4 = new SoundPlayer(@"Sfx/Din.wav");
                        s4.Play();
                        s4.Dispose();

                        if (Pilo[4].indanno)
                        {
                            driverGroupBoxes[4].BackColor = Color.DarkSlateGray;
                        }
                        else
                            if (Pilo[4].uscite >= _uscite)
                        {
                            driverGroupBoxes[4].BackColor = Color.DarkRed;
                        }
                        else
                         if (Pilo[4].uscite + 1 == _uscite)
                        {
                            driverGroupBoxes[4].BackColor = Color.FromArgb(-12964351);
                        }
                        else
                        {
                            driverGroupBoxes[4].BackColor = Color.Transparent;
                        }
                    }
                    break;
                // The digit 6 key repeats the D1 logic for index 5 and usciteF.
                case Keys.D6:             //usciteF
                    if (_uscite > 0 && driverGroupBoxes[5].Visible && semaforo == null)
                    {
                        Pilo[5].scontapar = true;
                        Pilo[5].uscite++;
                        usciteF.Text = Pilo[5].uscite.ToString();
                        SoundPlayer s5 = new SoundPlayer(@"Sfx/Din.wav");
                        s5.Play();
                        s5.Dispose();
                        if (Pilo[5].indanno)
                        {
                            driverGroupBoxes[5].BackColor = Color.DarkSlateGray;
                        }
                        else
                            if (Pilo[5].uscite >= _uscite)
                        {
                            driverGroupBoxes[5].BackColor = Color.DarkRed;
                        }
                        else
                         if (Pilo[5].uscite + 1 == _uscite)
                        {
                            driverGroupBoxes[5].BackColor = Color.FromArgb(-12964351);
                        }
                        else
                        {
                            driverGroupBoxes[5].BackColor = Color.Transparent;
                        }
                    }
                    break;
            }
        }
        //acalcolo posizioni qual
        private void calcoloposArr(Piloti px,bool riord = false)
        {
            // The old position is saved before px.Pos is rebuilt; it is the only record of where
            // px stood, and the shifting step below needs it. riord true lets a caller skip the
            // final riordino call.
            int tempPos = px.Pos;

            // Rank starts at 1 and rises by one for every other slot whose progress is equal to or
            // above px's, so on a tie px goes behind all of them.
            px.Pos = 1;
            for (int i = 0; i < 6; i++)                            //acalcolo posizioni qual
            {
                Piloti pilota = Pilo[i];
                // Comparison uses GetProgress, so a slot that has reached the uscite limit counts
                // as progress 1 and falls behind any slot past its first sector.
                if (GetProgress(px)<= GetProgress(pilota))
                {
                    if (px.ID != pilota.ID)
                    {
                        px.Pos += 1;
                    }

                }
            }
            // IDs are 1-based: the slot with ID 1 writes to posArr[0].
            posArr[px.ID - 1].Text = px.Pos.ToString();
            // tempPos now holds how many places px gained: old 4, new 2 gives 2. Zero or below
            // means px held or lost ground.
            tempPos -= px.Pos;
            // The spoken leader message is given only when px gained places, now leads, _voce is
            // on and partorota is false; the previous synthesizer is disposed first so only the
            // newest one is kept.
            if (tempPos > 0 && px.Pos == 1 && _voce && !px.partorota)
            {
                _vocal?.Dispose();
                _vocal = new SpeechSynthesizer();
                _vocal.SpeakAsync(englishVoice? px.Nome + " is the new leader!" : px.Nome + Globals._epintesta);
            }
            // Only gains are handled. Each other slot whose Pos lies in [px.Pos, px.Pos + tempPos)
            // moves down one. With px going 4 to 2, the slots at 2 and 3 become 3 and 4, and the
            // slot at 4 stays put. When px loses ground, the other slots keep their Pos.
            for (int i = 0; i < 6; i++)
            {
                Piloti pilota = Pilo[i];
                if (pilota.ID != px.ID && tempPos > 0 && pilota.Pos - px.Pos<tempPos && pilota.Pos - px.Pos >= 0)
                {
                    pilota.Pos += 1;
                    posArr[i].Text = pilota.Pos.ToString();
                }

            }
            // The leader is found by label text, not by Pos, so the Sienna highlight follows
            // whatever label reads "1" after the updates above.
            for (int i = 0; i < 6; i++)
            {
                if (posArr[i].Text == "1")
                {
                    posArr[i].BackColor = Color.Sienna;
                }
                else
                {
                    posArr[i].BackColor = Color.Transparent;
                }
            }

            // Reordering runs only when OrdinamentoPos is ticked and the caller did not pass
            // riord.
            if (OrdinamentoPos.Checked && !riord)
            {
                riordino();
            }
        }
        //acalcolo posizioni race
        private void calcoloposArrRota(Piloti px)
        {
            // Same scheme as calcoloposArr, with a tie-break on TempoRota for slots at equal
            // progress; this version never calls riordino.
            int tempPos = px.Pos;
            px.Pos = 1;
            for (int i = 0; i < 6; i++)                            //acalcolo posizioni race
            {
                Piloti pilota = Pilo[i];
                // A TempoRota of 0 is replaced by 999999990 plus the ID, which ranks the slot
                // behind any real time and orders such slots by ID among themselves.
                int pxdistanza = px.TempoRota==0 ? 999999990+px.ID : px.TempoRota;
                int azzodistanza = pilota.TempoRota == 0 ? 999999990+pilota.ID: pilota.TempoRota;
                // px is counted behind a slot with more progress, or with equal progress and a
                // TempoRota that is not smaller. Example, both at progress 10 with no time: px ID
                // 2 gives 999999992 against ID 5's 999999995, so px stays ahead.
                if (GetProgress(px) < GetProgress(pilota) || GetProgress(px) == GetProgress(pilota) && pxdistanza >= azzodistanza)
                {
                    if (px.ID != pilota.ID)
                    {
                        px.Pos += 1;                       
                    }
                }
            }
            // The new rank goes into px's own label before the other slots are shifted.
            posArr[px.ID - 1].Text = px.Pos.ToString();
            tempPos -= px.Pos;
            // The leader message uses the same conditions as calcoloposArr.
            if (tempPos > 0 && px.Pos == 1 && _voce && !px.partorota)
            {
                _vocal?.Dispose();
                _vocal = new SpeechSynthesizer();
                _vocal.SpeakAsync(englishVoice ? px.Nome + " is the new leader!" : px.Nome + Globals._epintesta);
            }
            // Same downward shift as calcoloposArr: only slots inside the range px jumped over
            // move, and only when tempPos is positive.
            for (int i = 0; i < 6; i++)
            {
                Piloti pilota = Pilo[i];
                if (pilota.ID != px.ID && tempPos > 0 && pilota.Pos - px.Pos < tempPos && pilota.Pos - px.Pos >= 0)
                {
                    pilota.Pos += 1;
                    posArr[i].Text = pilota.Pos.ToString();
                }
            }
            // Leader colouring again reads the label text "1".
            for (int i = 0; i < 6; i++)
            {
                if (posArr[i].Text == "1")
                {
                    posArr[i].BackColor = Color.Sienna;
                }
                else
                {
                    posArr[i].BackColor = Color.Transparent;
                }
            }
        }
        //acalcolo posizioni prove
        private void calcoloposArrBL(Piloti px)
        {
            // Ranks by TempoP, lowest first. As in the other methods, the previous Pos is kept so
            // it can be compared afterwards.
            int tempPos = px.Pos;

            px.Pos = 1;
            for (int i = 0; i < 6; i++)                            //acalcolo posizioni qual
            {              
                Piloti pilota = Pilo[i];
                // A TempoP of 0 is written back as 9999999 on the slot itself, so untimed slots
                // rank last here and later reads of TempoP see 9999999, not 0.
                if (pilota.TempoP == 0)
                {
                    pilota.TempoP = 9999999;
                }

                // Only a strictly lower TempoP pushes px down, so slots with equal times share the
                // same position.
                if (px.TempoP > pilota.TempoP)
                {
                    if (px.ID != pilota.ID) px.Pos += 1;
                }
            }
            // px's label is set from the freshly counted rank.
            posArr[px.ID - 1].Text = px.Pos.ToString();
            tempPos -= px.Pos;
            for (int i = 0; i < 6; i++)
            {
                Piloti pilota = Pilo[i];
                // Same shift as the other methods: slots inside the range px jumped over move down
                // one.
                if (pilota.ID != px.ID && tempPos > 0 && pilota.Pos - px.Pos < tempPos && pilota.Pos - px.Pos >= 0)
                {
                    pilota.Pos += 1;
                    // Labels exist for six positions only, so a Pos of 7 or more is stored but not
                    // shown.
                    if (pilota.Pos < 7)
                    {
                        posArr[i].Text = pilota.Pos.ToString();
                    }
                    // The gap is refreshed only for shifted slots below first place that hold a
                    // real time, not 0 or the 9999999 placeholder.
                    if (pilota.Pos > 1 && pilota.TempoP > 0 && pilota.TempoP < 9999999)
                    {
                        // TempoP and bestlap are in milliseconds here: TempoP 12345 with bestlap
                        // 11000 gives gap 1345, shown as "+1.345".
                        pilota.gap = pilota.TempoP - bestlap;
                        gapArr[pilota.ID - 1].Text = "+" + (pilota.gap / 1000.0).ToString("0.000");
                    }
                }
                // When px was already first and is still first, every other timed slot has its gap
                // recomputed against bestlap, since no shift took place above.
                if (px.Pos == 1 && tempPos == 0)
                {
                    if (pilota.Pos > 1 && pilota.TempoP > 0 && pilota.TempoP < 9999999)
                    {
                        pilota.gap = pilota.TempoP - bestlap;
                        gapArr[pilota.ID - 1].Text = "+" + (pilota.gap / 1000.0).ToString("0.000");
                    }
                }
            }

            // Leader colouring is done the same way as in the other position methods.
            for (int i = 0; i < 6; i++)
            {
                if (posArr[i].Text == "1")
                {
                    posArr[i].BackColor = Color.Sienna;
                }
                else
                {
                    posArr[i].BackColor = Color.Transparent;
                }
            }

            // The option that controls reordering depends on the mode: OrdinamentoPos while _qual
            // is set, PratPos otherwise.
            if (OrdinamentoPos.Checked && _qual)
            {
                riordino();
            }
            else if(PratPos.Checked && !_qual)
            {
                riordino();
            }
        }
        //***************************************
        private int GetProgress(Piloti pilota)
        {
            // Once a limit is set and the slot has used it up, progress is fixed at 1, the same
            // value as lap 0 sector 1, so the slot drops behind everyone further on.
            if (pilota.uscite >= _uscite && _uscite > 0)
            {
                return 1;
            }
            // Progress counts sectors passed: with _settori = 3, lap 4 sector 2 gives 4 * 3 + 2 =
            // 14.
            return (pilota.Lap) * _settori + pilota.Settore;
        }
        //********************************************************
        private void resetta(bool gara, bool qual){
            // timer1_stat is cleared before any window is closed.
            timer1_stat = false;
            // Each helper window is closed only if it exists; _startNotice and _clpro are also set
            // back to null.
            if (_startNotice != null)
            {
                _startNotice.Close();
                _startNotice = null;
            }
            // timingBoard has close set to true before Close() is called on it.
            if (timingBoard != null)
            {
                timingBoard.close = true;
                timingBoard.Close();
            }
            if (_clpro != null)
            {
                _clpro.Close();
                _clpro = null;
            }
            // For semaforo, stato(0) is called before the window is closed.
            if (semaforo != null)
            {
                timer1_stat = false;
                semaforo.stato(0);                  //resetto luce semaforo e lo chiudo
                semaforo.Close();
            }
            // The mode flags are taken from the arguments before the new form is built, because
            // they are passed into its constructor.
            _garozzo = gara;
            _qual = qual;
            // With _qual and _restartpaut both set, _PautSec is subtracted from _timeRacenp before
            // that value reaches the new form.
            if (_qual && _restartpaut) _timeRacenp-=_PautSec;
            // The new form receives the current settings plus the new mode flags; _avvisoBenza is
            // passed divided by 10.
            Principale4 reset = new Principale4(serial_cu, _settori, _avvisoBenza/10, 
                _garozzo, _giri, savedNameBoxes, _f1mod, _uscite, _voce, picArr, 
                _qual, _speedtrap, _cmpista, _mintgiro, _confSett, _fuel, 
                _savelap, _saveDatiRota, _timeRacenp, _temFuel, _carb, _real, 
                _danni, _ctrlVel, _fuelperf, _stopego, _uscitedanni, _basepower, 
                _PautSec, scrivoCG,terminagiro,falsapar, _respaut,_usrele);
            // The new form is placed at the top-left corner of the working area of the screen that
            // shows this form.
            reset.Location = Screen.FromControl(this).WorkingArea.Location;
            // The reset flag is set before Close(), so it is already true while this form is
            // closing.
            this.reset = true;
            Close();
            // The new form is shown only after this one has been closed.
            reset.Show();
        }
    }
}
