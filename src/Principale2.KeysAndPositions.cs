/*
 * Handles the race-control keyboard shortcuts for up to six drivers held in Pilo. It also
 * recomputes standings and rebuilds the form for a new session. Principale_KeyUp maps End, Space,
 * F1–F6 and the digit keys 1–6 to one of four actions: end-of-race flag, a command to the control
 * unit, a per-driver reset, or counting a driver's exit. The three calcoloposArr variants rank one
 * driver against the other five, each by a different rule. Each writes the new position into
 * posArr and shifts the drivers it overtook down one place. GetProgress supplies the lap/sector
 * score used by the race rankings. resetta closes the auxiliary windows and replaces this form
 * with a fresh Principale2 built from the current settings.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Media;
using System.Management;
using System.IO.Ports;
using System.Speech.Synthesis;

using ClosedXML.Excel;

namespace FenvaNex
{
    public partial class Principale2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each branch works on one fixed slot: F1–F6 and D1–D6 map to Pilo[0]–Pilo[5] and the
        /// matching entries of the label and group-box arrays. Keys with no case are ignored.
        /// </summary>
        void Principale_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // End only raises the end-of-race flag when _garozzo is false. The last-lap sound
                // plays only if its menu item is checked.
                case Keys.End:
                    if (!_garozzo)
                    {
                        _finegara = true;
                        if (ultimoGiroToolStripMenuItem.Checked)
                        {
                        	// Play() returns without waiting for the sound to finish, so the
                        	// player is disposed straight after it.
                        	SoundPlayer last = new SoundPlayer("Sfx/LastLap.wav");
                            last.Play();
                            last.Dispose();
                        }
                    }
                    break;

                case Keys.Space:
                    // Space sends the literal command "[p]" to the control unit over serial_cu.
                    // The send happens whatever state the race or qualifying flags are in.
                    ControlUnit.programma(serial_cu, "[p]");
                    break;

                // F1 clears driver 1, but only outside the modes flagged by _garozzo and _qual.
                case Keys.F1:
                    if (!_garozzo && !_qual)
                    {
                    #region
                    // Every counter, timer and stop count goes back to zero and tank back to 1000.
                    // finegara is set true, so the slot is treated as finished, and the driver's
                    // panel is hidden.
                    Pilo[0].uscite = 0;
                    Pilo[0].TempoMedio = 0;
                    Pilo[0].BTempoP = 0;
                    Pilo[0].TempoP = 0;
                    Pilo[0].TempoPex = 0;
                    Pilo[0].TempoS = 0;
                    Pilo[0].TempoSet = 0;
                    Pilo[0].TempoT = 0;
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
                    Pilo[0].finegara = true;
                    // Hiding the group box also stops the digit key for this driver from counting
                    // exits, because the D1–D6 cases require the box to be visible.
                    driverGroupBoxes[0].Visible = false;
                    gapArr[0].Text = "0";
                    tsett1Arr[0].Text = "0";
                    tgiroArr[0].Text = "0";
                    giriArr[0].Text = "0";
                    bestArr[0].Text = "0";
                    veloArr[0].Text = "0";
                    ttotArr[0].Text = "0";
                    contsost[0].Text = "0";
                    // The position label is blanked rather than set to "0". The highlight loops in
                    // the calcoloposArr methods compare label text with "1", so a blank label is
                    // never coloured as leader.
                    posArr[0].Text = " ";
                    usciteA.Text = Pilo[0].uscite.ToString();

                    SoundPlayer player = new SoundPlayer("Sfx/beepV.wav"); player.Play(); player.Dispose();

                    // Clears any best-lap colour that was set earlier on this driver's best-time
                    // label.
                    bestArr[0].BackColor = Color.Transparent;

                    // The timetable window is updated only while it is open. Here it gets lane 1
                    // with placeholder "-" values.
                    if (timeTableForm != null) { timeTableForm.aggLap(1, 1, "-", "-", "-", "-", 1); }
                    #endregion
                    }
                    break;

                // Same reset as F1, applied to the second slot, Pilo[1], and its controls.
                case Keys.F2:
                    if (!_garozzo && !_qual)
                    {
                    #region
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

                    SoundPlayer player = new SoundPlayer("Sfx/beepV.wav"); player.Play(); player.Dispose();

                    bestArr[1].BackColor = Color.Transparent;

                    // Tells the open timetable window that lane 2 now shows placeholder values.
                    if (timeTableForm != null) { timeTableForm.aggLap(2, 1, "-", "-", "-", "-", 2); }
                    #endregion
                    }
                    break;

                // Same reset as F1, applied to the third slot, Pilo[2], and its controls.
                case Keys.F3:
                    if (!_garozzo && !_qual)
                    {
                    #region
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

                    SoundPlayer player = new SoundPlayer("Sfx/beepV.wav"); player.Play(); player.Dispose();

                    bestArr[2].BackColor = Color.Transparent;

                    // Lane 3 entry in the timetable window is set to placeholders.
                    if (timeTableForm != null) { timeTableForm.aggLap(3, 1, "-", "-", "-", "-", 3); }
                    #endregion
                    }
                    break;

                // Same reset as F1, applied to the fourth slot, Pilo[3], and its controls.
                case Keys.F4:
                    if (!_garozzo && !_qual)
                    {
                    #region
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
                    SoundPlayer player = new SoundPlayer("Sfx/beepV.wav"); player.Play(); player.Dispose();

                    bestArr[3].BackColor = Color.Transparent;

                    // Lane 4 entry in the timetable window is set to placeholders.
                    if (timeTableForm != null) { timeTableForm.aggLap(4, 1, "-", "-", "-", "-", 4); }
                    #endregion
                    }
                    break;

                // Same reset as F1 for the fifth slot. Unlike F1–F4, this branch makes no call to
                // the timetable window.
                case Keys.F5:
                    if (!_garozzo && !_qual)
                    {
                    #region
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

                    SoundPlayer player = new SoundPlayer("Sfx/beepV.wav"); player.Play(); player.Dispose();

                    bestArr[4].BackColor = Color.Transparent;
                    #endregion
                    }
                    break;

                // Same reset as F5 for the sixth slot, again with no call to the timetable window.
                case Keys.F6:
                    if (!_garozzo && !_qual)
                    {
                    #region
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

                    SoundPlayer player = new SoundPlayer("Sfx/beepV.wav"); player.Play(); player.Dispose();

                    bestArr[5].BackColor = Color.Transparent;
                    #endregion
                    }
                    break;

                // Digit 1 records an exit for driver 1. It counts only when an exit limit is
                // configured (_uscite > 0), the driver's panel is visible, and no start-light
                // window (semaforo) is open.
                case Keys.D1:
                    if (_uscite > 0 && driverGroupBoxes[0].Visible && semaforo == null)
                    {
                    #region
                    // scontapar is raised on every counted exit. The counter then goes up by one
                    // and is shown in the driver's exit label.
                    Pilo[0].scontapar = true;
                    Pilo[0].uscite++;
                    usciteA.Text = Pilo[0].uscite.ToString();
                    SoundPlayer player = new SoundPlayer("Sfx/Din.wav"); player.Play(); player.Dispose();
                    // The panel colour is picked in priority order: the damage flag (indanno)
                    // wins, then reaching the limit, then being one exit short of it. For example,
                    // with _uscite = 3, the second exit gives 2 + 1 == 3 and the brownish warning
                    // colour; the third gives 3 >= 3 and dark red.
                    if (Pilo[0].indanno)
                    {
                        driverGroupBoxes[0].BackColor = Color.DarkSlateGray;
                    }
                    else if (Pilo[0].uscite >= _uscite)
                    {
                        driverGroupBoxes[0].BackColor = Color.DarkRed;
                    }
                    else if (Pilo[0].uscite + 1 == _uscite)
                    {
                        // This is the one-exit-left warning colour, set when a single further exit
                        // would reach the limit.
                        driverGroupBoxes[0].BackColor = Color.FromArgb(58, 46, 1);
                    }
                    else
                    {
                        driverGroupBoxes[0].BackColor = Color.Transparent;
                    }
                    #endregion
                    }
                    break;

                // Digit 2 counts an exit for Pilo[1]. The guards and colour rules are the same as
                // digit 1.
                case Keys.D2:
                    if (_uscite > 0 && driverGroupBoxes[1].Visible && semaforo == null)
                    {
                    #region
                    Pilo[1].scontapar = true;
                    Pilo[1].uscite++;
                    usciteB.Text = Pilo[1].uscite.ToString();
                    SoundPlayer player = new SoundPlayer("Sfx/Din.wav"); player.Play(); player.Dispose();
                    if (Pilo[1].indanno)
                    {
                        driverGroupBoxes[1].BackColor = Color.DarkSlateGray;
                    }
                    else if (Pilo[1].uscite >= _uscite)
                    {
                        driverGroupBoxes[1].BackColor = Color.DarkRed;
                    }
                    else if (Pilo[1].uscite + 1 == _uscite)
                    {
                        driverGroupBoxes[1].BackColor = Color.FromArgb(58, 46, 1);
                    }
                    else
                    {
                        driverGroupBoxes[1].BackColor = Color.Transparent;
                    }
                    #endregion
                    }
                    break;

                // Digit 3 counts an exit for Pilo[2]. The guards and colour rules are the same as
                // digit 1.
                case Keys.D3:
                    if (_uscite > 0 && driverGroupBoxes[2].Visible && semaforo == null)
                    {
                    #region
                    Pilo[2].scontapar = true;
                    Pilo[2].uscite++;
                    usciteC.Text = Pilo[2].uscite.ToString();
                    SoundPlayer player = new SoundPlayer("Sfx/Din.wav"); player.Play(); player.Dispose();
                    if (Pilo[2].indanno)
                    {
                        driverGroupBoxes[2].BackColor = Color.DarkSlateGray;
                    }
                    else if (Pilo[2].uscite >= _uscite)
                    {
                        driverGroupBoxes[2].BackColor = Color.DarkRed;
                    }
                    else if (Pilo[2].uscite + 1 == _uscite)
                    {
                        driverGroupBoxes[2].BackColor = Color.FromArgb(58, 46, 1);
                    }
                    else
                    {
                        driverGroupBoxes[2].BackColor = Color.Transparent;
                    }
                    #endregion
                    }
                    break;

                // Digit 4 counts an exit for Pilo[3]. The guards and colour rules are the same as
                // digit 1.
                case Keys.D4:
                    if (_uscite > 0 && driverGroupBoxes[3].Visible && semaforo == null)
                    {
                    #region
                    Pilo[3].scontapar = true;
                    Pilo[3].uscite++;
                    usciteD.Text = Pilo[3].uscite.ToString();
                    SoundPlayer player = new SoundPlayer("Sfx/Din.wav"); player.Play(); player.Dispose();
                    if (Pilo[3].indanno)
                    {
                        driverGroupBoxes[3].BackColor = Color.DarkSlateGray;
                    }
                    else if (Pilo[3].uscite >= _uscite)
                    {
                        driverGroupBoxes[3].BackColor = Color.DarkRed;
                    }
                    else if (Pilo[3].uscite + 1 == _uscite)
                    {
                        driverGroupBoxes[3].BackColor = Color.FromArgb(58, 46, 1);
                    }
                    else
                    {
                        driverGroupBoxes[3].BackColor = Color.Transparent;
                    }
                    #endregion
                    }
                    break;

                // Digit 5 counts an exit for Pilo[4]. The guards and colour rules are the same as
                // digit 1.
                case Keys.D5:
                    if (_uscite > 0 && driverGroupBoxes[4].Visible && semaforo == null)
                    {
                    #region
                    Pilo[4].scontapar = true;
                    Pilo[4].uscite++;
                    usciteE.Text = Pilo[4].uscite.ToString();
                    SoundPlayer player = new SoundPlayer("Sfx/Din.wav"); player.Play(); player.Dispose();
                    if (Pilo[4].indanno)
                    {
                        driverGroupBoxes[4].BackColor = Color.DarkSlateGray;
                    }
                    else if (Pilo[4].uscite >= _uscite)
                    {
                        driverGroupBoxes[4].BackColor = Color.DarkRed;
                    }
                    else if (Pilo[4].uscite + 1 == _uscite)
                    {
                        driverGroupBoxes[4].BackColor = Color.FromArgb(58, 46, 1);
                    }
                    else
                    {
                        driverGroupBoxes[4].BackColor = Color.Transparent;
                    }
                    #endregion
                    }
                    break;

                // Digit 6 counts an exit for Pilo[5]. The guards and colour rules are the same as
                // digit 1.
                case Keys.D6:
                    if (_uscite > 0 && driverGroupBoxes[5].Visible && semaforo == null)
                    {
                    #region
                    Pilo[5].scontapar = true;
                    Pilo[5].uscite++;
                    usciteF.Text = Pilo[5].uscite.ToString();
                    SoundPlayer player = new SoundPlayer("Sfx/Din.wav"); player.Play(); player.Dispose();
                    if (Pilo[5].indanno)
                    {
                        driverGroupBoxes[5].BackColor = Color.DarkSlateGray;
                    }
                    else if (Pilo[5].uscite >= _uscite)
                    {
                        driverGroupBoxes[5].BackColor = Color.DarkRed;
                    }
                    else if (Pilo[5].uscite + 1 == _uscite)
                    {
                        driverGroupBoxes[5].BackColor = Color.FromArgb(58, 46, 1);
                    }
                    else
                    {
                        driverGroupBoxes[5].BackColor = Color.Transparent;
                    }
                    #endregion
                    }
                    break;
            }
        }

        /// <summary>
        /// Ranks px by GetProgress against all six slots and updates the position labels. riord =
        /// true skips the final riordino call, so a caller that is already reordering can use this
        /// without triggering another reorder.
        /// </summary>
        private void calcoloposArr(Piloti px, bool riord = false)
        {
            // The old position is kept so the number of places gained can be worked out after the
            // recount.
            int x = px.Pos;

            // The position is rebuilt from 1. One is added for every other driver whose progress
            // is greater than or equal to px's, so a tie leaves px behind the driver it ties with.
            px.Pos = 1;

            for (int i = 0; i < 6; i++)
            {
                Piloti pfor = Pilo[i];

                if (GetProgress(px) <= GetProgress(pfor) && px.ID != pfor.ID)
                {
                    px.Pos++;
                }
            }

            // Labels are indexed by ID - 1, so IDs are expected to run from 1 to 6.
            posArr[px.ID - 1].Text = px.Pos.ToString();

            // x now holds the places gained. For example, going from 4th to 2nd gives x = 2. A
            // zero or negative x means no gain, and the other drivers are then left untouched.
            x -= px.Pos;

            // A spoken announcement is made only when px has just moved up into first, voice is
            // enabled, and partorota is false. Any previous synthesizer is disposed first and a
            // new one speaks asynchronously, in English or with the Globals._epintesta suffix.
            if (x > 0 && px.Pos == 1 && _voce && !px.partorota)
            {
                _vocal?.Dispose();
                _vocal = new SpeechSynthesizer();
                _vocal.SpeakAsync(isEnglish ? px.Nome + " is the new leader!" : px.Nome + Globals._epintesta);
            }

            // Drivers that px passed are pushed back one place: those whose position lies from
            // px.Pos up to px.Pos + x - 1. In the 4th-to-2nd example, the drivers in 2nd and 3rd
            // become 3rd and 4th.
            for (int i = 0; i < 6; i++)
            {
                Piloti pfor = Pilo[i];

                if (pfor.ID != px.ID && x > 0)
                {
                    if (pfor.Pos - px.Pos < x && pfor.Pos - px.Pos >= 0)
                    {
                        pfor.Pos++;
                        posArr[i].Text = pfor.Pos.ToString();
                    }
                }
            }

            // Re-colours every position label. Only a label whose text is exactly "1" gets the
            // leader colour, so blank or other labels are cleared.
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

            // Reorders the panels when position ordering is enabled, unless the caller passed
            // riord.
            if (OrdinamentoPos.Checked && !riord) { riordino(); }
        }

        /// <summary>
        /// Does the same ranking as calcoloposArr, but breaks ties in progress by TempoRota. This
        /// variant never calls riordino.
        /// </summary>
        private void calcoloposArrRota(Piloti px)
        {
            int x = px.Pos;

            px.Pos = 1;

            for (int i = 0; i < 6; i++)
            {
                Piloti pfor = Pilo[i];

                // A TempoRota of 0 is replaced by 999999990 plus the ID. Drivers with no time
                // therefore rank behind any driver with a time, and among themselves the lower ID
                // stays ahead.
                int tempoPx = px.TempoRota == 0 ? 999999990 + px.ID : px.TempoRota;
                int tempoPy = pfor.TempoRota == 0 ? 999999990 + pfor.ID : pfor.TempoRota;

                // px drops a place for each driver with more progress, or with equal progress and
                // a TempoRota no better than px's own. The ID check afterwards keeps px from
                // counting itself, since its tempoPx >= tempoPy always holds against itself.
                if (GetProgress(px) < GetProgress(pfor) || (GetProgress(px) == GetProgress(pfor) && tempoPx >= tempoPy))
                {
                    if (px.ID != pfor.ID)
                    {
                        px.Pos++;
                    }
                }
            }

            posArr[px.ID - 1].Text = px.Pos.ToString();

            x -= px.Pos;

            // Same new-leader announcement as calcoloposArr, with the same conditions.
            if (x > 0 && px.Pos == 1 && _voce && !px.partorota)
            {
                _vocal?.Dispose();
                _vocal = new SpeechSynthesizer();
                _vocal.SpeakAsync(isEnglish ? px.Nome + " is the new leader!" : px.Nome + Globals._epintesta);
            }

            // Passed drivers are shifted down one place, using the same window rule as
            // calcoloposArr.
            for (int i = 0; i < 6; i++)
            {
                Piloti pfor = Pilo[i];

                if (pfor.ID != px.ID && x > 0)
                {
                    if (pfor.Pos - px.Pos < x && pfor.Pos - px.Pos >= 0)
                    {
                        pfor.Pos++;
                        posArr[i].Text = pfor.Pos.ToString();
                    }
                }
            }

            // Leader highlighting on the position labels, exactly as in calcoloposArr.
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

        /// <summary>
        /// Ranks px by lap time TempoP, where lower is better, instead of by progress. It also
        /// refreshes the gap labels against bestlap.
        /// </summary>
        private void calcoloposArrBL(Piloti px)
        {
            int x = px.Pos;
            px.Pos = 1;
            for (int i = 0; i < 6; i++)
            {
                Piloti pfor = Pilo[i];
                // A TempoP of 0 is written back as 9999999 in the driver object itself. A driver
                // without a time therefore keeps that sentinel after this call, and every check
                // below that requires TempoP < 9999999 treats the driver as having no time.
                if (pfor.TempoP == 0) { pfor.TempoP = 9999999; }
                // Only strictly faster drivers push px back, so two identical times can both end
                // up in the same position.
                if (px.TempoP > pfor.TempoP && px.ID != pfor.ID)
                {
                    px.Pos++;
                }
            }

            posArr[px.ID - 1].Text = px.Pos.ToString();
            x -= px.Pos;
            for (int i = 0; i < 6; i++)
            {
                Piloti pfor = Pilo[i];
                if (pfor.ID != px.ID && x > 0)
                {
                    if (pfor.Pos - px.Pos < x && pfor.Pos - px.Pos >= 0)
                    {
                        pfor.Pos++;

                        // The label is updated only for positions 1–6. A pushed value of 7 or more
                        // still stays in pfor.Pos.
                        if (pfor.Pos < 7)
                        {
                            posArr[i].Text = pfor.Pos.ToString();
                        }

                        // A gap is shown only for drivers behind first that have a real time. It
                        // is TempoP minus bestlap in milliseconds, shown as seconds: TempoP 12345
                        // with bestlap 12000 gives gap 345 and "+0.345".
                        if (pfor.Pos > 1)
                        {
                            if (pfor.TempoP > 0 && pfor.TempoP < 9999999)
                            {
                                pfor.gap = pfor.TempoP - bestlap;
                                gapArr[pfor.ID - 1].Text = "+" + (pfor.gap / 1000.0).ToString("0.000");
                            }
                        }
                    }
                }

                // When px is first and did not change position (x == 0), the gaps of all other
                // timed drivers are recomputed. A new bestlap set by the leader is then reflected
                // for everyone, even though no one was shifted.
                if (px.Pos == 1 && x == 0)
                {
                    if (pfor.Pos > 1)
                    {
                        if (pfor.TempoP > 0 && pfor.TempoP < 9999999)
                        {
                            pfor.gap = pfor.TempoP - bestlap;
                            gapArr[pfor.ID - 1].Text = "+" + (pfor.gap / 1000.0).ToString("0.000");
                        }
                    }
                }
            }

            // Leader highlighting on the position labels, as in the other ranking methods.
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

            // In qualifying, reordering follows OrdinamentoPos. Otherwise it follows PratPos.
            if (OrdinamentoPos.Checked && _qual) { riordino(); }
            else if (PratPos.Checked && !_qual) { riordino(); }
        }

        /// <summary>
        /// Returns a single score that can be compared across drivers. A driver whose exits have
        /// reached a positive limit scores 1, which puts them behind anyone with a higher score.
        /// Otherwise the score is Lap * _settori + Settore: with 3 sectors, lap 5 sector 2 gives
        /// 17.
        /// </summary>
        private int GetProgress(Piloti pilota)
        {
            int prog = 0;
            if (pilota.uscite >= _uscite && _uscite > 0)
            {
                prog = 1;
            }
            else
            {
                prog = (pilota.Lap * _settori) + pilota.Settore;
            }

            return prog;
        }

        /// <summary>
        /// Starts a new session by building a new Principale2 with the same settings and the given
        /// gara/qual modes, then closing this one.
        /// </summary>
        private void resetta(bool gara, bool qual)
        {
            // The timer flag is cleared before any window is closed.
            timer1_stat = false;

            if (startNoticeForm != null)
            {
               startNoticeForm.Close();
               startNoticeForm = null;
            }

            if (timeTableForm != null)
            {
                // The timetable window's close field is set before Close() is called on it.
                timeTableForm.close = true;
                timeTableForm.Close();
            }

            // _clpro and startNoticeForm are closed and their fields cleared to null.
            // timeTableForm and semaforo are closed, but their fields are not changed.
            if (_clpro != null)
            {
                _clpro.Close();
                _clpro = null;
            }

            if (semaforo != null)
            {
                timer1_stat = false;
                // The start lights are set to state 0 before their window closes.
                semaforo.stato(0);
                semaforo.Close();
            }

            _garozzo = gara;
            _qual = qual;

            // Only in qualifying with _restartpaut set, _PautSec is subtracted from _timeRacenp
            // before that value goes to the new form.
            if (_qual && _restartpaut) { _timeRacenp -= _PautSec; }

            // The new form receives the serial connection, driver names, picture array and all
            // current options. _avvisoBenza is passed divided by ten.
            Principale2 p2 = new Principale2(serial_cu, _settori, _avvisoBenza / 10, _garozzo, _giri, driverNameBoxes, _f1mod, _uscite, _voce, picArr, _qual, _speedtrap, _cmpista, _mintgiro, _confSett, _fuel, _savelap, _saveDatiRota, _timeRacenp, _temFuel, _carb, _real, _danni, speedControl, _fuelperf, _stopego, _uscitedanni, _basepower, _PautSec, scrivoCG, terminagiro, falsapar, _respaut, _usrele);
            // The new form is placed at the top-left of the working area of the screen that
            // currently shows this form.
            p2.Location = System.Windows.Forms.Screen.FromControl(this).WorkingArea.Location;

            // reset is set before Close(), so it is already true when this form's closing events
            // run. The replacement form is shown only after this one has closed.
            reset = true;
            Close();
            p2.Show();
        }
    }
}
