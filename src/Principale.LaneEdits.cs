/*
 * Gives the race-timing form its per-lane manual corrections and a few settings handlers. Pilo
 * holds one Piloti record per lane at index lane-1, and the label arrays (giriArr, bestArr,
 * tgiroArr and the rest) use the same index, so each handler reads and writes both at that index.
 * Double-clicks on lane controls step a lane's power down and send it to the control unit over
 * serial_cu, credit a lap by hand, roll back the last best time, or toggle the _clpro window,
 * while resetdatab clears one lane's record and labels. The general classification is loaded from
 * a CSV into ArrClassGen, which the duplicate and position checks then scan by minute. Several
 * menu clicks only call salvaconfig, and a one-time font shrink fits the labels to narrow windows.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.IO;
using System.Media;
using System.Data.OleDb;
using System.Management;
using System.IO.Ports;
using Timer = System.Threading.Timer;

namespace FenvaNex
{
    /// <summary>   Principale interface. </summary>
    public partial class Principale : Form
    {
        /// <summary>
        /// Double-clicking lane 5's picture lowers that lane's power by one step of 10 below
        /// _basepower and sends the new value to the control unit. It acts only while progPrest is
        /// below 9, _real, _danni and _uscitedanni are false and _ctrlVel is true; if any test
        /// fails, nothing changes. picF_DoubleClick repeats this for lane 6, so a change to the
        /// step size or the limit must be made in both handlers.
        /// </summary>
        private void picE_DoubleClick(object sender, EventArgs e)
        {
            // The limit is checked before the increment, so progPrest can reach 9 but not 10 here;
            // at 9, further double-clicks do nothing.
            if (Pilo[4].progPrest < 9)
                if (!_real)
                    if (!_danni)
                        if (_ctrlVel)
                            if (!_uscitedanni)
                            {
                                Pilo[4].progPrest++;
                                // The label counts the steps left out of ten: progPrest 3 shows
                                // "-L 5: 7". Because of Math.Abs, a negative progPrest still shows
                                // a value: -2 becomes -1 after the increment and shows 9.
                                lapStatusItem.Text = @"-L 5: " + (10 - Math.Abs(Pilo[4].progPrest));
                                lapStatusItem.ForeColor = Color.DarkRed;
                                // Step n sends "[5]" followed by _basepower minus 10·n; with
                                // _basepower 100 and step 3 the string is "[5]70". Steps below
                                // zero fall to default, so the label updates but no command is
                                // sent.
                                switch (Pilo[4].progPrest)
                                {
                                    case 0:
                                        // The parentheses around the arithmetic matter. Without
                                        // them the subtraction would apply to a string and fail to
                                        // compile, and the addition form would append the digit
                                        // instead of adding it.
                                        ControlUnit.programma(serial_cu, @"[" + 5 + @"]" + (_basepower + (0)));
                                        // Blocks the UI thread for 20 ms after programma returns,
                                        // before the handler ends.
                                        Thread.Sleep(20);
                                        break;
                                    case 1:
                                        ControlUnit.programma(serial_cu, @"[" + 5 + @"]" + (_basepower - (10)));
                                        Thread.Sleep(20);
                                        break;
                                    case 2:
                                        ControlUnit.programma(serial_cu, @"[" + 5 + @"]" + (_basepower - (20)));
                                        Thread.Sleep(20);
                                        break;
                                    case 3:
                                        ControlUnit.programma(serial_cu, @"[" + 5 + @"]" + (_basepower - (30)));
                                        Thread.Sleep(20);
                                        break;
                                    case 4:
                                        ControlUnit.programma(serial_cu, @"[" + 5 + @"]" + (_basepower - (40)));
                                        Thread.Sleep(20);
                                        break;
                                    case 5:
                                        ControlUnit.programma(serial_cu, @"[" + 5 + @"]" + (_basepower - (50)));
                                        Thread.Sleep(20);
                                        break;
                                    case 6:
                                        ControlUnit.programma(serial_cu, @"[" + 5 + @"]" + (_basepower - (60)));
                                        Thread.Sleep(20);
                                        break;
                                    case 7:
                                        ControlUnit.programma(serial_cu, @"[" + 5 + @"]" + (_basepower - (70)));
                                        Thread.Sleep(20);
                                        break;
                                    case 8:
                                        ControlUnit.programma(serial_cu, @"[" + 5 + @"]" + (_basepower - (80)));
                                        Thread.Sleep(20);
                                        break;
                                    case 9:
                                        ControlUnit.programma(serial_cu, @"[" + 5 + @"]" + (_basepower - (90)));
                                        Thread.Sleep(20);
                                        break;
                                    default: break;
                                }
                            }
        }
        /// <summary>
        /// Lane 6 copy of picE_DoubleClick, reading Pilo[5] and sending "[6]"; the guards, the step
        /// of 10 and the 20 ms pause are the same.
        /// </summary>
        private void picF_DoubleClick(object sender, EventArgs e)
        {
            if (Pilo[5].progPrest < 9)
                if (!_real)
                    if (!_danni)
                        if (_ctrlVel)
                            if (!_uscitedanni)
                            {
                                Pilo[5].progPrest++;
                                // Same label format for lane 6: step 4 shows "-L 6: 6".
                                lapStatusItem.Text = @"-L 6: " + (10 - Math.Abs(Pilo[5].progPrest));
                                lapStatusItem.ForeColor = Color.DarkRed;
                                // Step 9 with _basepower 100 sends "[6]10", the lowest value this
                                // handler can reach.
                                switch (Pilo[5].progPrest)
                                {
                                    case 0:
                                        ControlUnit.programma(serial_cu, @"[" + 6 + @"]" + (_basepower + (0)));
                                        Thread.Sleep(20);
                                        break;
                                    case 1:
                                        ControlUnit.programma(serial_cu, @"[" + 6 + @"]" + (_basepower - (10)));
                                        Thread.Sleep(20);
                                        break;
                                    case 2:
                                        ControlUnit.programma(serial_cu, @"[" + 6 + @"]" + (_basepower - (20)));
                                        Thread.Sleep(20);
                                        break;
                                    case 3:
                                        ControlUnit.programma(serial_cu, @"[" + 6 + @"]" + (_basepower - (30)));
                                        Thread.Sleep(20);
                                        break;
                                    case 4:
                                        ControlUnit.programma(serial_cu, @"[" + 6 + @"]" + (_basepower - (40)));
                                        Thread.Sleep(20);
                                        break;
                                    case 5:
                                        ControlUnit.programma(serial_cu, @"[" + 6 + @"]" + (_basepower - (50)));
                                        Thread.Sleep(20);
                                        break;
                                    case 6:
                                        ControlUnit.programma(serial_cu, @"[" + 6 + @"]" + (_basepower - (60)));
                                        Thread.Sleep(20);
                                        break;
                                    case 7:
                                        ControlUnit.programma(serial_cu, @"[" + 6 + @"]" + (_basepower - (70)));
                                        Thread.Sleep(20);
                                        break;
                                    case 8:
                                        ControlUnit.programma(serial_cu, @"[" + 6 + @"]" + (_basepower - (80)));
                                        Thread.Sleep(20);
                                        break;
                                    case 9:
                                        ControlUnit.programma(serial_cu, @"[" + 6 + @"]" + (_basepower - (90)));
                                        Thread.Sleep(20);
                                        break;
                                    default: break;
                                }
                            }
        }
        /// <summary>
        /// Copies the menu item's checked state into _mostra. The two tests together amount to
        /// _mostra = Checked, so exactly one branch runs.
        /// </summary>
        private void mostraGiritempoSessioneToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (mostraGiritempoSessioneToolStripMenuItem.Checked == false)
            {
                _mostra = false;
            }
            if ((mostraGiritempoSessioneToolStripMenuItem.Checked))
            {
                _mostra = true;
            }
        }
        /// <summary>
        /// Only saves the configuration; _mostra itself is updated by the CheckedChanged handler
        /// above.
        /// </summary>
        private void mostraGiritempoSessioneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            salvaconfig();
        }
        /// <summary>
        /// Returns a 1-based qualifying position for pqual by counting the entries in tempiqualarr
        /// that are strictly faster. Each entry is multiplied by 1000 and truncated to int before
        /// the comparison with TempoP, so one unit in the list equals 1000 units of TempoP.
        /// Example: entries 12.345 and 12.9 against TempoP 12500 give 12345 (counted) and 12900
        /// (not counted), so the result is 2. An empty list gives 1, and an equal time does not
        /// push the pilot down.
        /// </summary>
        private int riordinoposaq(Piloti pqual)
        {
            int ipos = 1;
            for (int k = 0; k < tempiqualarr.Count; k++)
            {
                if ((int)((double)tempiqualarr[k] * 1000) < pqual.TempoP)
                    ipos++;
            }
            return ipos;
        }
        /// <summary>
        /// Saves the configuration; the click does nothing else.
        /// </summary>
        private void AppVocale_Click(object sender, EventArgs e)
        {
            salvaconfig();
        }
        /// <summary>
        /// Like AppVocale_Click, only salvaconfig runs.
        /// </summary>
        private void AccettaOff_Click(object sender, EventArgs e)
        {
            salvaconfig();
        }
        /// <summary>   Resetdatabs. </summary>
        /// <param name="corsia">   The corsia. </param>
        public void resetdatab(int corsia)
        {
            // azzero tempi, uscite, pit per ogni corsia
            switch (corsia)
            {
                // Code 9 closes the timingBoard window instead of resetting a lane. Clearing the
                // reference lets later calls skip it.
                case 9:
                    if (timingBoard != null)
                    {
                        timingBoard.close = true;
                        timingBoard.Close();
                        timingBoard = null;
                    }
                    break;
                // Cases 1 to 6 are 1-based lane numbers: lane n clears Pilo[n-1], the label arrays
                // at index n-1 and the matching uscite label A to F. Any other number, including
                // 0, falls to default and changes nothing.
                case 1:
                    // The reset is skipped only when _garozzo is true and _qual is false. In
                    // qualifying it always runs, and with _garozzo false it always runs.
                    if (!_garozzo || _qual)
                    {
                        Pilo[0].uscite = 0;
                        Pilo[0].TempoMedio = 0;
                        Pilo[0].BTempoP = 0;
                        Pilo[0].TempoP = 0;
                        Pilo[0].TempoPex = 0;
                        Pilo[0].TempoS = 0;
                        Pilo[0].TempoSet = 0;
                        Pilo[0].TempoT = 0;
                        // tank is the only counter set back to 1000 rather than 0; every other
                        // timing, lap, stop and exit value of the lane is zeroed.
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
                        // finegara is set to true only outside qualifying; in qualifying it keeps
                        // its current value. Lanes 2 to 6 set it at the end of their block, which
                        // has the same effect.
                        if (!_qual) Pilo[0].finegara = true;
                        // Hides the lane's group box and writes "0" to its gap, sector, lap-time,
                        // lap, best, speed and total labels; the position label gets a single
                        // space instead.
                        grpbxArr[0].Visible = false;
                        gapArr[0].Text = @"0";
                        tsett1Arr[0].Text = @"0";
                        tgiroArr[0].Text = @"0";
                        giriArr[0].Text = @"0";
                        bestArr[0].Text = @"0";
                        veloArr[0].Text = @"0";
                        ttotArr[0].Text = @"0";
                        // soste and uscite are read after being zeroed, so these labels show "0".
                        contsost[0].Text = Pilo[0].soste + "";
                        posArr[0].Text = " ";
                        usciteA.Text = Pilo[0].uscite.ToString();
                        // Clears any yellow best-lap highlight left by cancellaUltGV, so a reset
                        // lane no longer shows as holding the session best.
                        bestArr[0].BackColor = Color.Transparent;
                        Pilo[0].TempoP = 0;
                    }

                    break;
                // Lane 2 repeats the lane 1 steps on index 1 and usciteB. Lanes 3 to 6 follow the
                // same pattern on their own index and label.
                case 2:
                    if (!_garozzo || _qual)
                    {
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
                        grpbxArr[1].Visible = false;
                        gapArr[1].Text = @"0";
                        tsett1Arr[1].Text = @"0";
                        tgiroArr[1].Text = @"0";
                        giriArr[1].Text = @"0";
                        bestArr[1].Text = @"0";
                        veloArr[1].Text = @"0";
                        ttotArr[1].Text = @"0";
                        contsost[1].Text = Pilo[1].soste + "";
                        posArr[1].Text = " ";
                        usciteB.Text = Pilo[1].uscite.ToString();
                        bestArr[1].BackColor = Color.Transparent;
                        Pilo[1].TempoP = 0;
                        if (!_qual) Pilo[1].finegara = true;
                    }
                    break;
                case 3:
                    if (!_garozzo || _qual)
                    {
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
                        grpbxArr[2].Visible = false;
                        gapArr[2].Text = @"0";
                        tsett1Arr[2].Text = @"0";
                        tgiroArr[2].Text = @"0";
                        giriArr[2].Text = @"0";
                        bestArr[2].Text = @"0";
                        veloArr[2].Text = @"0";
                        ttotArr[2].Text = @"0";
                        contsost[2].Text = Pilo[2].soste + "";
                        posArr[2].Text = " ";
                        usciteC.Text = Pilo[2].uscite.ToString();
                        bestArr[2].BackColor = Color.Transparent;
                        Pilo[2].TempoP = 0;
                        if (!_qual) Pilo[2].finegara = true;
                    }
                    break;
                // Lane 4 zeroes TempoMedio before uscite; the order of these independent
                // assignments does not change the result.
                case 4:
                    if (!_garozzo || _qual)
                    {
                        Pilo[3].TempoMedio = 0;
                        Pilo[3].uscite = 0;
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
                        grpbxArr[3].Visible = false;
                        gapArr[3].Text = @"0";
                        tsett1Arr[3].Text = @"0";
                        tgiroArr[3].Text = @"0";
                        giriArr[3].Text = @"0";
                        bestArr[3].Text = @"0";
                        veloArr[3].Text = @"0";
                        ttotArr[3].Text = @"0";
                        contsost[3].Text = Pilo[3].soste + "";
                        posArr[3].Text = " ";
                        usciteD.Text = Pilo[3].uscite.ToString();
                        bestArr[3].BackColor = Color.Transparent;
                        Pilo[3].TempoP = 0;
                        if (!_qual) Pilo[3].finegara = true;
                    }
                    break;
                case 5:
                    if (!_garozzo || _qual)
                    {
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
                        grpbxArr[4].Visible = false;
                        gapArr[4].Text = @"0";
                        tsett1Arr[4].Text = @"0";
                        tgiroArr[4].Text = @"0";
                        giriArr[4].Text = @"0";
                        bestArr[4].Text = @"0";
                        veloArr[4].Text = @"0";
                        ttotArr[4].Text = @"0";
                        contsost[4].Text = Pilo[4].soste + "";
                        posArr[4].Text = " ";
                        usciteE.Text = Pilo[4].uscite.ToString();
                        bestArr[4].BackColor = Color.Transparent;
                        Pilo[4].TempoP = 0;
                        if (!_qual) Pilo[4].finegara = true;
                    }
                    break;
                case 6:
                    if (!_garozzo || _qual)
                    {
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
                        grpbxArr[5].Visible = false;
                        gapArr[5].Text = @"0";
                        tsett1Arr[5].Text = @"0";
                        tgiroArr[5].Text = @"0";
                        giriArr[5].Text = @"0";
                        bestArr[5].Text = @"0";
                        veloArr[5].Text = @"0";
                        ttotArr[5].Text = @"0";
                        contsost[5].Text = Pilo[5].soste + "";
                        posArr[5].Text = " ";
                        usciteF.Text = Pilo[5].uscite.ToString();
                        bestArr[5].BackColor = Color.Transparent;
                        Pilo[5].TempoP = 0;
                        if (!_qual) Pilo[5].finegara = true;
                    }
                    break;
                default: break;
            }
        }
        /// <summary>
        /// Saves the configuration first. It then shows or hides Orologio to match the checked
        /// state, but only when _timeRace is positive and _garozzo is true; otherwise Orologio
        /// keeps its visibility even though the setting was saved.
        /// </summary>
        private void mostraTempoRimanenteIngranditoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            salvaconfig();
            if ((_timeRace > 0) && _garozzo)
            {
                if ((mostraTempoRimanenteIngranditoToolStripMenuItem.Checked))
                {
                    Orologio.Visible = true;
                }
                else
                {
                    Orologio.Visible = false;
                }
            }
        }
        /// <summary>
        /// Reads Avanzate\Tmp\ClassProv.csv under Application.StartupPath and appends one ClassGen
        /// to ArrClassGen for each data row. Fields are split on ';', and a row whose first field
        /// is "Nome" is skipped as the header. A line "X;5;12;345678" becomes nom "X", minuto 5,
        /// giri 12, tprg 345678. ArrClassGen is not cleared first, so each call appends the whole
        /// file again.
        /// </summary>
        private void CaricaClassGeneraleCSV()
        {
            // qui prendo il csv della Class generale aggiornata
            try
            {
                using StreamReader sr = new StreamReader(Application.StartupPath + @"\Avanzate\Tmp\ClassProv.csv");
                // The using declaration disposes the reader when the try block is left, including
                // when an exception jumps to the catch.
                string line;
                // Any failure ends the loop through the empty catch: a missing file, a line with
                // fewer than four fields, or a non-numeric number field. Rows already added stay
                // in ArrClassGen, and the rest of the file is ignored.
                while ((line = sr.ReadLine()) != null)
                {
                    var fields = line.Split(';');
                    if (fields[0] != "Nome")
                    {
                        var cls = new ClassGen
                        {
                            nom = fields[0],
                            minuto = Convert.ToInt32(fields[1]),
                            giri = Convert.ToInt32(fields[2]),
                            tprg = Convert.ToInt32(fields[3]),
                        };
                        ArrClassGen.Add(cls);
                    }
                }
                sr.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns false when ArrClassGen already has an entry with the same name and minute, and
        /// true otherwise. Names are compared with string equality, which is case-sensitive. An
        /// empty list always gives true.
        /// </summary>
        private bool verificaDoppioinCG(string nom, int min)
        {
            for (int i = 0; i < ArrClassGen.Count; i++)
            {
                var classGen = (ClassGen)ArrClassGen[i];
                if ((classGen.minuto == min) && (classGen.nom == nom)) return false;
            }
            return true;
        }
        /// <summary>
        /// Computes pilota's live position within minute min of the general classification and
        /// writes it to the lane's settArr label. Only entries for that minute with a different
        /// name count. An entry is ahead when it has more laps, or the same laps and a smaller tprg
        /// than the pilot's TempoProgGiro. Example: entries with 10 laps, and with 9 laps at 50000,
        /// against a pilot on 9 laps at 52000, put the pilot third.
        /// </summary>
        private void verificaPosCG(Piloti pilota, int min)
        {
            int posi = 1;
            for (int i = 0; i < ArrClassGen.Count; i++)
            {
                var classGen = (ClassGen)ArrClassGen[i];
                // Skipping the pilot's own name stops a stored row for that pilot from ranking
                // against the live data. A tie in both laps and time does not count as ahead.
                if ((classGen.minuto == min) && (classGen.nom != pilota.Nome))
                {
                    if (classGen.giri > pilota.Lap)
                        posi++;
                    else if ((classGen.giri == pilota.Lap) && (classGen.tprg < pilota.TempoProgGiro))
                        posi++;
                }
            }
            // pilota.ID is 1-based, so lane 1 uses settArr[0]; the label is made visible before
            // the first write.
            if (!settArr[pilota.ID - 1].Visible) settArr[pilota.ID - 1].Visible = true;
            settArr[pilota.ID - 1].Text = posi.ToString();
        }
        /// <summary>
        /// Credits one lap to po by hand. It acts only when the lane already has at least one lap
        /// and a positive TempoP, and when at least 25 _step units have passed since po.lamp.
        /// </summary>
        private void assegnagiro(Piloti po)
        {
            if ((po.Lap > 0) && (po.TempoP > 0) && po.lamp + 25 <= _step)
            {
                po.Lap++;
                po.varset = true;
                giriArr[po.ID - 1].Text = po.Lap.ToString();
                // The sound path is relative, so it resolves against the process's current
                // directory, unlike the CSV path built from Application.StartupPath.
                SoundPlayer player = new SoundPlayer(@"Sfx/Din.wav");
                player.Play();
                player.Dispose();
                // Setting lamp to _step - 15 allows the next manual credit 10 steps later. At
                // _step 100, lamp becomes 85, and 85 + 25 allows the next credit from _step 110.
                po.lamp = _step - 15;
            }

        }
        /// <summary>
        /// Double-clicking a lane's lap counter credits that lane; handlers A to F map to Pilo[0]
        /// to Pilo[5].
        /// </summary>
        private void giriF_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[5]);
        }
        private void giriA_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[0]);
        }
        private void giriB_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[1]);
        }
        private void giriC_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[2]);
        }
        private void giriD_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[3]);
        }
        private void giriE_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[4]);
        }
        /// <summary>
        /// Toggles the _clpro window when scrivoCG is true. A hidden window becomes visible and
        /// focus returns to this form; a visible window is hidden. With scrivoCG false, nothing
        /// happens.
        /// </summary>
        private void aproClassP()
        {
            if (scrivoCG)
            {
                if (!_clpro.Visible)
                {
                    _clpro.Visible = true;
                    Focus();
                }
                else
                {
                    if (_clpro.Visible)
                    {
                        _clpro.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Lane 1's position label opens or closes the _clpro window.
        /// </summary>
        private void PosA_DoubleClick(object sender, EventArgs e)
        {
            aproClassP();
        }
        /// <summary>
        /// Double-clicking a best-lap label rolls back that lane's last best time; BestA to BestF
        /// pass indexes 0 to 5.
        /// </summary>
        private void BestA_DoubleClick(object sender, EventArgs e)
        {
            cancellaUltGV(0);
        }
        /// <summary>
        /// Rolls lane npilota back from its latest TempoP to the earlier value held in TempoPex. It
        /// acts only when TempoP is positive and is either lower than TempoPex or TempoPex is 0;
        /// otherwise nothing changes and no sound plays. If the session bestlap equals this time,
        /// bestlap reverts to bestlapEX.
        /// </summary>
        private void cancellaUltGV(int npilota)
        {
            if (Pilo[npilota].TempoP > 0)
                if (Pilo[npilota].TempoP < Pilo[npilota].TempoPex || Pilo[npilota].TempoPex == 0)
                {
                    if (bestlap == Pilo[npilota].TempoP)
                    {
                        bestlap = bestlapEX;
                    }

                    // When the time being removed is also the lane's best (BTempoP), the best
                    // falls back to TempoSex if TempoSex is lower than TempoPex or TempoPex is 0.
                    // Example: TempoP 11800, TempoPex 12400, TempoSex 12100 and BTempoP 11800
                    // leave TempoP, TempoPex and BTempoP at 12100, shown as "12.100".
                    if (Pilo[npilota].BTempoP == Pilo[npilota].TempoP)
                    {
                        if (Pilo[npilota].TempoPex > Pilo[npilota].TempoSex || Pilo[npilota].TempoPex == 0)
                        {
                            // This check stops TempoSex from being restored when it equals the
                            // very time being removed.
                            if (Pilo[npilota].TempoSex != Pilo[npilota].TempoP)
                            {
                                Pilo[npilota].TempoP = Pilo[npilota].TempoSex;
                                Pilo[npilota].TempoPex = Pilo[npilota].TempoSex;
                            }
                        }
                        Pilo[npilota].BTempoP = Pilo[npilota].TempoPex;
                    }
                    // When BTempoP differs from TempoP, only this line applies. With TempoPex 0
                    // the lane ends at 0 and the label shows "0.000".
                    Pilo[npilota].TempoP = Pilo[npilota].TempoPex;
                    bestArr[npilota].Text = ((double)Pilo[npilota].TempoP / 1000).ToString(@"0.000");
                    // Compares the string forms of the two values. If this lane matches the
                    // session best, only its own label turns yellow. Otherwise all six labels are
                    // repainted, yellow where TempoP matches bestlap and transparent elsewhere,
                    // which clears this lane's old highlight. A bestlap of 0 never highlights.
                    if ((@"" + Pilo[npilota].TempoP + "") == bestlap + "" && bestlap > 0)
                        bestArr[npilota].BackColor = Color.Yellow;
                    else
                        for (var k = 0; k < 6; k++)
                        {
                            if ((@"" + Pilo[k].TempoP + "") == bestlap + "" && bestlap > 0)
                                bestArr[k].BackColor = Color.Yellow;
                            else
                                bestArr[k].BackColor = Color.Transparent;
                        }

                    // beepV.wav confirms the rollback; like Din.wav, its path is relative to the
                    // current directory.
                    var player = new SoundPlayer(@"Sfx/beepV.wav");
                    player.Play();
                    player.Dispose();
                }
        }
        private void BestB_DoubleClick(object sender, EventArgs e)
        {
            cancellaUltGV(1);
        }
        private void BestC_DoubleClick(object sender, EventArgs e)
        {
            cancellaUltGV(2);
        }
        private void BestD_DoubleClick(object sender, EventArgs e)
        {
            cancellaUltGV(3);
        }
        private void BestE_DoubleClick(object sender, EventArgs e)
        {
            cancellaUltGV(4);
        }

        private void BestF_DoubleClick(object sender, EventArgs e)
        {
            cancellaUltGV(5);
        }

        /// <summary>
        /// Shrinks the fonts of the six lanes' ten label arrays when a resize leaves the window
        /// narrower than 1199 pixels. Gap labels lose 6 points, position labels 4 and the rest 5,
        /// so a 14-point gap label becomes 8 points. _resizzata makes this a one-time change, and
        /// nothing here enlarges the fonts when the window is widened again.
        /// </summary>
        private void Principale_ResizeEnd(object sender, EventArgs e)
        {
            if ((Width < 1199) && (!_resizzata))
            {
                // The Font constructor throws when the new size is zero or negative. The empty
                // catch then skips setting _resizzata, so fonts changed before the failure stay
                // reduced, and the next narrow ResizeEnd shrinks them again.
                try
                {
                    for (var i = 0; i < 6; i++)
                    {
                        // Each new Font keeps the old name and style and only lowers SizeInPoints;
                        // the control gets a new Font object instead of a changed one.
                        gapArr[i].Font = new Font(gapArr[i].Font.Name, gapArr[i].Font.SizeInPoints - 6, gapArr[i].Font.Style);
                        posArr[i].Font = new Font(posArr[i].Font.Name, posArr[i].Font.SizeInPoints - 4, posArr[i].Font.Style);
                        nomiarr[i].Font = new Font(nomiarr[i].Font.Name, nomiarr[i].Font.SizeInPoints - 5, nomiarr[i].Font.Style);
                        giriArr[i].Font = new Font(giriArr[i].Font.Name, giriArr[i].Font.SizeInPoints - 5, giriArr[i].Font.Style);
                        tgiroArr[i].Font = new Font(tgiroArr[i].Font.Name, tgiroArr[i].Font.SizeInPoints - 5, tgiroArr[i].Font.Style);
                        bestArr[i].Font = new Font(bestArr[i].Font.Name, bestArr[i].Font.SizeInPoints - 5, bestArr[i].Font.Style);
                        ttotArr[i].Font = new Font(ttotArr[i].Font.Name, ttotArr[i].Font.SizeInPoints - 5, ttotArr[i].Font.Style);
                        tsett1Arr[i].Font = new Font(tsett1Arr[i].Font.Name, tsett1Arr[i].Font.SizeInPoints - 5, tsett1Arr[i].Font.Style);
                        veloArr[i].Font = new Font(veloArr[i].Font.Name, veloArr[i].Font.SizeInPoints - 5, veloArr[i].Font.Style);
                        settArr[i].Font = new Font(settArr[i].Font.Name, settArr[i].Font.SizeInPoints - 5, settArr[i].Font.Style);
                    }
                    _resizzata = true;
                }
                catch { /* ignored */ }
            }
        }

        private void titoligbox_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On explicit disposal, releases the designer's components container if it exists, then
        /// lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
