/*
 * Ends a session and clears single lanes. apro_risultati runs in a fixed order: it writes session
 * times, updates the six driver records and hands them to an open Form1, then writes rotaz.tem,
 * the provisional classification CSV and the voice-app message files, and only then opens
 * Risultati. Everything it writes is therefore on disk before Risultati is built. resetdatab
 * clears one lane's driver record and board row when given lane 1–6 (Pilo index 0–5), or closes
 * the time table form when given 9. Both methods share Pilo, the mode flags _qual, _garozzo and
 * _timeRace, and the per-lane control arrays.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Speech.Synthesis;
using System.Management;

namespace FenvaNex
{
    public partial class Principale2 : Form
    {
        /// <summary>
        /// Runs once at the end of a session and finishes by closing this form, so any state it
        /// does not write out or pass to Risultati is lost.
        /// </summary>
        private void apro_risultati()
        {
            // Sessione.tem and rotaz.tem are relative paths, so they resolve against the process
            // working directory. ClassProv.csv and the message files are built from
            // Application.StartupPath instead.
            if (_savelap)
            {
                try
                {
                    StreamWriter TextOut = new StreamWriter("Sessione.tem");
                    // sectorTimes is read at indexes 0 to 3, so it must hold at least four
                    // entries. A shorter array throws, the empty catch swallows it, and
                    // Sessione.tem is left partly written.
                    TextOut.WriteLine("sett1:" + sectorTimes[0]);
                    TextOut.WriteLine("sett2:" + sectorTimes[1]);
                    TextOut.WriteLine("sett3:" + sectorTimes[2]);
                    TextOut.WriteLine("sett4:" + sectorTimes[3]);
                    TextOut.WriteLine("bestl:" + bestlap);
                    TextOut.Close();
                }
                catch
                {
                }
            }
            if (_saveDatiRota)
            {
                try
                {
                    // The loop handles only the first open Form1. Both paths at the end of the
                    // sixth driver's block break out of the foreach, and a session with no Form1
                    // open does nothing here.
                    foreach (var item in Application.OpenForms)
                    {
                        if (item is Form1)
                        {
                            var pp = item as Form1;
                            // The same six-step sequence repeats for Pilo[0] to Pilo[5] and A1 to
                            // F1, changing only the index. A change to one block must be copied to
                            // all six.
                            pp.A1 = Pilo[0];
                            // Adds this rotation's time and the TempoPgRT amount to the driver's
                            // running total before the timed-race adjustments below, which may
                            // overwrite it.
                            Pilo[0].TempoT += Pilo[0].TempoRota + Pilo[0].TempoPgRT;
                            // A positive _timeRace selects a timed race. Later in this method
                            // _timeRace == 0 selects the lap-count file format, so these
                            // adjustments apply only to timed races.
                            if (_timeRace > 0)
                            {
                                if (!terminagiro && pp.A1.TempoP > 0)
                                {
                                    // When the race was not ended by terminagiro, this sets TempoS
                                    // from the race length less this driver's progress and the
                                    // pause time. For example, _timeRace 300, TempoProgGiro 12000
                                    // and _tempopausa 500 give 301*1000 - 12000 - 500 = 288500.
                                    pp.A1.TempoS = (_timeRace + 1) * 1000 - Pilo[0].TempoProgGiro -
                                                   _tempopausa;
                                    // TdaFine is set to 1 only on this path. The terminagiro
                                    // formulas below add TdaFine to the total.
                                    pp.A1.TdaFine = 1;
                                }
                                // rotaTempoS is cleared for every driver in a timed race,
                                // including drivers with no lap time.
                                pp.A1.rotaTempoS = false;
                                // Only drivers with a positive TempoP, which resetdatab sets to 0,
                                // have their total replaced or their rotation counter advanced.
                                if (pp.A1.TempoP > 0)
                                {
                                    if (terminagiro)
                                    {
                                        // Under terminagiro this replaces the total accumulated
                                        // above rather than adding to it. For example, TempoRota
                                        // 60000, _timeRacenp 300 and TdaFine 1 give 60000 + 300000
                                        // + 1 = 360001.
                                        Pilo[0].TempoT = Pilo[0].TempoRota + _timeRacenp * 1000 + Pilo[0].TdaFine;
                                    }
                                    // On the first rotation a zero counter becomes 1 (numrotazione
                                    // + 1). In every other case, including a first rotation whose
                                    // counter is already nonzero, the counter is incremented.
                                    if (numrotazione == 0 && pp.A1.numPilRota[0] == 0)
                                    {
                                        pp.A1.numPilRota[0] = numrotazione + 1;
                                    }
                                    else
                                        pp.A1.numPilRota[0]++;
                                }
                            }
                            // Stores the computed total as TempoRota for drivers who set a lap
                            // time. Drivers with no lap time keep their previous TempoRota.
                            if (Pilo[0].TempoP > 0) pp.A1.TempoRota = Pilo[0].TempoT;

                            // Second driver, same sequence as the first.
                            pp.B1 = Pilo[1];
                            Pilo[1].TempoT += Pilo[1].TempoRota + Pilo[1].TempoPgRT;
                            if (_timeRace > 0)
                            {
                                if (!terminagiro && pp.B1.TempoP > 0)
                                {
                                    pp.B1.TempoS = (_timeRace + 1) * 1000 - Pilo[1].TempoProgGiro -
                                                   _tempopausa;
                                    pp.B1.TdaFine = 1;
                                }
                                pp.B1.rotaTempoS = false;
                                if (pp.B1.TempoP > 0)
                                {
                                    if (terminagiro)
                                    {
                                        Pilo[1].TempoT = Pilo[1].TempoRota + _timeRacenp * 1000 + Pilo[1].TdaFine;
                                    }
                                    if (numrotazione == 0 && pp.B1.numPilRota[0] == 0)
                                    {
                                        pp.B1.numPilRota[0] = numrotazione + 1;
                                    }
                                    else
                                        pp.B1.numPilRota[0]++;
                                }
                            }
                            if (Pilo[1].TempoP > 0)
                                pp.B1.TempoRota = Pilo[1].TempoT;

                            // Third driver, same sequence.
                            pp.C1 = Pilo[2];
                            Pilo[2].TempoT += Pilo[2].TempoRota + Pilo[2].TempoPgRT;
                            if (_timeRace > 0)
                            {
                                if (!terminagiro && pp.C1.TempoP > 0)
                                {
                                    pp.C1.TempoS = (_timeRace + 1) * 1000 - Pilo[2].TempoProgGiro -
                                                   _tempopausa;
                                    pp.C1.TdaFine = 1;
                                }
                                pp.C1.rotaTempoS = false;
                                if (pp.C1.TempoP > 0)
                                {
                                    if (terminagiro)
                                    {
                                        Pilo[2].TempoT = Pilo[2].TempoRota + _timeRacenp * 1000 + Pilo[2].TdaFine;
                                    }
                                    if (numrotazione == 0 && pp.C1.numPilRota[0] == 0)
                                    {
                                        pp.C1.numPilRota[0] = numrotazione + 1;
                                    }
                                    else
                                        pp.C1.numPilRota[0]++;
                                }
                            }
                            if (Pilo[2].TempoP > 0)
                                pp.C1.TempoRota = Pilo[2].TempoT;

                            // Fourth driver, same sequence.
                            pp.D1 = Pilo[3];
                            Pilo[3].TempoT += Pilo[3].TempoRota + Pilo[3].TempoPgRT;
                            if (_timeRace > 0)
                            {
                                if (!terminagiro && pp.D1.TempoP > 0)
                                {
                                    pp.D1.TempoS = (_timeRace + 1) * 1000 - Pilo[3].TempoProgGiro -
                                                   _tempopausa;
                                    pp.D1.TdaFine = 1;
                                }
                                pp.D1.rotaTempoS = false;
                                if (pp.D1.TempoP > 0)
                                {
                                    if (terminagiro)
                                    {
                                        Pilo[3].TempoT = Pilo[3].TempoRota + _timeRacenp * 1000 + Pilo[3].TdaFine;
                                    }
                                    if (numrotazione == 0 && pp.D1.numPilRota[0] == 0)
                                    {
                                        pp.D1.numPilRota[0] = numrotazione + 1;
                                    }
                                    else
                                        pp.D1.numPilRota[0]++;
                                }
                            }
                            if (Pilo[3].TempoP > 0)
                                pp.D1.TempoRota = Pilo[3].TempoT;

                            // Fifth driver, same sequence.
                            pp.E1 = Pilo[4];
                            Pilo[4].TempoT += Pilo[4].TempoRota + Pilo[4].TempoPgRT;
                            if (_timeRace > 0)
                            {
                                if (!terminagiro && pp.E1.TempoP > 0)
                                {
                                    pp.E1.TempoS = (_timeRace + 1) * 1000 - Pilo[4].TempoProgGiro -
                                                   _tempopausa;
                                    pp.E1.TdaFine = 1;
                                }
                                pp.E1.rotaTempoS = false;
                                if (pp.E1.TempoP > 0)
                                {
                                    if (terminagiro)
                                    {
                                        Pilo[4].TempoT = Pilo[4].TempoRota + _timeRacenp * 1000 + Pilo[4].TdaFine;
                                    }
                                    if (numrotazione == 0 && pp.E1.numPilRota[0] == 0)
                                    {
                                        pp.E1.numPilRota[0] = numrotazione + 1;
                                    }
                                    else
                                        pp.E1.numPilRota[0]++;
                                }
                            }
                            if (Pilo[4].TempoP > 0)
                                pp.E1.TempoRota = Pilo[4].TempoT;

                            // Sixth driver, same sequence.
                            pp.F1 = Pilo[5];
                            Pilo[5].TempoT += Pilo[5].TempoRota + Pilo[5].TempoPgRT;
                            if (_timeRace > 0)
                            {
                                if (!terminagiro && pp.F1.TempoP > 0)
                                {
                                    pp.F1.TempoS = (_timeRace + 1) * 1000 - Pilo[5].TempoProgGiro -
                                                   _tempopausa;
                                    pp.F1.TdaFine = 1;
                                }
                                pp.F1.rotaTempoS = false;
                                if (pp.F1.TempoP > 0)
                                {
                                    if (terminagiro)
                                    {
                                        Pilo[5].TempoT = Pilo[5].TempoRota + _timeRacenp * 1000 + Pilo[5].TdaFine;
                                    }
                                    if (numrotazione == 0 && pp.F1.numPilRota[0] == 0)
                                    {
                                        pp.F1.numPilRota[0] = numrotazione + 1;
                                    }
                                    else
                                        pp.F1.numPilRota[0]++;
                                }
                            }
                            // Either path leaves the foreach. This is what limits the work to one
                            // Form1.
                            if (Pilo[5].TempoP <= 0) break;
                            pp.F1.TempoRota = Pilo[5].TempoT;
                            break;
                        }
                    }
                }
                catch
                {
                    // Any exception in the hand-off, such as a null Pilo entry, is reported and
                    // skipped. rotaz.tem below is still written with whatever state the records
                    // reached.
                    MessageBox.Show("errore nella salvataggio dati pilota");
                }
                // rotaz.tem uses one of two formats, chosen by _timeRace. A negative _timeRace
                // writes no rotaz.tem at all.
                if (_timeRace > 0)
                {
                    try
                    {
                        StreamWriter streamWriter = new StreamWriter("rotaz.tem");
                        // m is the one-based rotation number. numrotazione 0 writes m:1.
                        streamWriter.WriteLine("m:" + (numrotazione + 1));
                        streamWriter.WriteLine("time:" + _timeRacenp);
                        // Exactly six drivers are written, so Pilo must hold at least six entries.
                        // Each key carries the one-based lane number, for example cor1 to cor6.
                        for (int j = 0; j < 6; j++)
                        {
                            streamWriter.WriteLine("cor" + (j + 1) + ":" + Pilo[j].Nome);
                            streamWriter.WriteLine("lap" + (j + 1) + ":" + Pilo[j].Lap);
                            streamWriter.WriteLine("best" + (j + 1) + ":" + Pilo[j].BTempoP);
                            streamWriter.WriteLine("cbl" + (j + 1) + ":" + Pilo[j].corBl);
                            streamWriter.WriteLine("tRot" + (j + 1) + ":" + Pilo[j].TempoT);
                            streamWriter.WriteLine("temS" + (j + 1) + ":" + Pilo[j].TempoS);
                            streamWriter.WriteLine("tank" + (j + 1) + ":" + Pilo[j].tank);
                            streamWriter.WriteLine("tminv" + (j + 1) + ":" + Pilo[j].tminvar);
                            streamWriter.WriteLine("tdafi" + (j + 1) + ":" + Pilo[j].TdaFine);
                            // nrot is written only for drivers with a positive TempoP, and its
                            // value is one more than numPilRota[0]. A reader must tolerate lanes
                            // that have no nrot key.
                            if (Pilo[j].TempoP > 0)
                                streamWriter.WriteLine("nrot" + (j + 1) + ":" + (Pilo[j].numPilRota[0] + 1));
                        }

                        streamWriter.Close();
                    }
                    catch
                    {
                        MessageBox.Show("errore nella salvataggio dati pilota");
                    }
                }
                else if (_timeRace == 0)
                {
                    try
                    {
                        // Lap-count format. It writes giri instead of time and has no tminv lines,
                        // but otherwise uses the same keys as the timed format.
                        StreamWriter streamWriter = new StreamWriter("rotaz.tem");
                        streamWriter.WriteLine("m:" + (numrotazione + 1));
                        // giri is the race lap total spread over the rotations. For example, _giri
                        // 30 and numrotazione 2 write 30 / 3 = 10 if both are integers.
                        streamWriter.WriteLine("giri:" + (_giri / (numrotazione + 1)));
                        for (int j = 0; j < 6; j++)
                        {
                            streamWriter.WriteLine("cor" + (j + 1) + ":" + Pilo[j].Nome);
                            streamWriter.WriteLine("lap" + (j + 1) + ":" + Pilo[j].Lap);
                            streamWriter.WriteLine("best" + (j + 1) + ":" + Pilo[j].BTempoP);
                            streamWriter.WriteLine("cbl" + (j + 1) + ":" + Pilo[j].corBl);
                            streamWriter.WriteLine("tRot" + (j + 1) + ":" + Pilo[j].TempoT);
                            streamWriter.WriteLine("temS" + (j + 1) + ":" + Pilo[j].TempoS);
                            streamWriter.WriteLine("tank" + (j + 1) + ":" + Pilo[j].tank);
                            streamWriter.WriteLine("tdafi" + (j + 1) + ":" + Pilo[j].TdaFine);
                            if (Pilo[j].TempoP > 0)
                                streamWriter.WriteLine("nrot" + (j + 1) + ":" + (Pilo[j].numPilRota[0] + 1));
                        }

                        streamWriter.Close();
                    }
                    catch
                    {
                        MessageBox.Show("errore nella salvataggio dati pilota");
                    }
                }
            }
            else
            {
                // When rotation data is not saved, the terminagiro case still fixes each total to
                // the race time plus TdaFine. Drivers whose total is 0 stay at 0.
                if (terminagiro)
                    for (int d = 0; d < 6; d++)
                    {
                        if (Pilo[d].TempoT > 0) Pilo[d].TempoT = _timeRacenp * 1000 + Pilo[d].TdaFine;
                    }
            }
            if (scrivoCG)
            {
                try
                {
                    // An empty ArrClassGen writes nothing, so any ClassProv.csv from an earlier
                    // session stays as it was.
                    if (ArrClassGen.Count > 0)
                    {
                        StreamWriter streamWriter = new StreamWriter(Application.StartupPath + @"\Avanzate\Tmp\ClassProv.csv");
                        for (int i = 0; i < ArrClassGen.Count; i++)
                        {
                            // A cast failure, a missing Tmp folder or a write error is swallowed,
                            // which can leave the CSV partly written.
                            ClassGen cg = (ClassGen)ArrClassGen[i];
                            string prov = "";
                            // Each row is name;minuto;giri;tprg; with a trailing separator, one
                            // row per ArrClassGen entry in list order.
                            prov = cg.nom + ";" + cg.minuto + ";" + cg.giri + ";" + cg.tprg + ";";
                            streamWriter.WriteLine(prov);
                        }
                        streamWriter.Close();
                    }
                }
                catch
                {
                }
            }
            // riss is set before the results form opens and this form closes.
            riss = true;
            // Writes a fixed marker line to a text file named after each driver in upper case, one
            // file per lane.
            if (AppVocale.Checked)
            {
                for (int kk = 0; kk < 6; kk++)
                {
                    try
                    {
                        // Each file has its own try, so a null name or a failed write skips only
                        // that driver.
                        StreamWriter streamWriter = new StreamWriter(Application.StartupPath +
                                                                @"\MsgApp\" + Pilo[kk].Nome.ToUpper() + ".txt");
                        streamWriter.WriteLine("99???");
                        streamWriter.Close();
                    }
                    catch
                    {
                    }
                }
            }
            // The results form is shown at the top-left of the working area of the screen that
            // holds this form, then this form closes. Pilo and the other arrays are passed as they
            // stand after the steps above.
            new Risultati(Pilo, bestlap, picArr, TeleArr, _qual, _garozzo, _uscite, _cmpista, _saveDatiRota, 0, TeleAvArr)
            {
                Location = Screen.FromControl(this).WorkingArea.Location
            }.Show();
            // Close runs after Show, so the results form is already open when this one goes away.
            Close();
        }
        private void Principale_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// corsia 1 to 6 clears the matching lane, with Pilo and the control arrays indexed at
        /// corsia - 1. 9 closes the time table form. Any other value does nothing.
        /// </summary>
        public void resetdatab(int corsia)
        {
            switch (corsia)
            {
                case 9:
                    // A null reference means the form is not open, and the call does nothing.
                    if (timeTableForm != null)
                    {
                        // The close flag is set before Close is called. The reference is then
                        // cleared so later checks treat the form as gone.
                        timeTableForm.close = true;
                        timeTableForm.Close();
                        timeTableForm = null;
                    }
                    break;
                case 1:
                    // Ignored for _garozzo outside qualifying, so in that mode lanes cannot be
                    // cleared from the board.
                    if (_garozzo && !_qual)
                        break;
                    // Zeroes the driver's timing, lap, gap, pit-stop and exit counters so the lane
                    // starts again from nothing.
                    Pilo[0].uscite = 0;
                    Pilo[0].TempoMedio = 0;
                    Pilo[0].BTempoP = 0;
                    Pilo[0].TempoP = 0;
                    Pilo[0].TempoPex = 0;
                    Pilo[0].TempoS = 0;
                    Pilo[0].TempoSet = 0;
                    Pilo[0].TempoT = 0;
                    // The tank is reset to 1000, not 0, so the cleared driver starts with a full
                    // value.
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
                    // Outside qualifying, the cleared driver is also marked as finished.
                    if (!_qual)
                        Pilo[0].finegara = true;
                    // Hides the lane's group box and puts "0" in its board labels. The position
                    // label gets a blank instead.
                    driverGroupBoxes[0].Visible = false;
                    gapArr[0].Text = "0";
                    tsett1Arr[0].Text = "0";
                    tgiroArr[0].Text = "0";
                    giriArr[0].Text = "0";
                    bestArr[0].Text = "0";
                    veloArr[0].Text = "0";
                    ttotArr[0].Text = "0";
                    contsost[0].Text = "0";
                    posArr[0].Text = " ";
                    // Each lane has its own exits label, usciteA to usciteF, rather than an
                    // indexed array entry.
                    usciteA.Text = Pilo[0].uscite + "";
                    // Clears any highlight colour left on the best-lap label.
                    bestArr[0].BackColor = System.Drawing.Color.Transparent;
                    break;
                case 2:
                    // Lane 2, with the same guard and reset as lane 1. Here finegara is set after
                    // the board update instead of before it.
                    if (_garozzo && !_qual)
                        break;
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
                    usciteB.Text = Pilo[1].uscite + "";
                    bestArr[1].BackColor = System.Drawing.Color.Transparent;
                    if (!_qual)
                        Pilo[1].finegara = true;
                    break;
                case 3:
                    // Lane 3, same guard and reset.
                    if (_garozzo && !_qual)
                        break;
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
                    usciteC.Text = Pilo[2].uscite + "";
                    bestArr[2].BackColor = System.Drawing.Color.Transparent;
                    if (!_qual)
                        Pilo[2].finegara = true;
                    break;
                case 4:
                    // Lane 4, same guard and reset. TempoMedio is cleared before uscite here, and
                    // the result is the same.
                    if (_garozzo && !_qual)
                        break;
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
                    Pilo[3].TempoP = 0;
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
                    usciteD.Text = Pilo[3].uscite + "";
                    bestArr[3].BackColor = System.Drawing.Color.Transparent;
                    if (!_qual)
                        Pilo[3].finegara = true;
                    break;
                case 5:
                    // Lane 5, same guard and reset.
                    if (_garozzo && !_qual)
                        break;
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
                    usciteE.Text = Pilo[4].uscite + "";
                    bestArr[4].BackColor = System.Drawing.Color.Transparent;
                    if (!_qual)
                        Pilo[4].finegara = true;
                    break;
                case 6:
                    // Lane 6, same guard and reset, using index 5 and usciteF.
                    if (_garozzo && !_qual)
                        break;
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
                    usciteF.Text = Pilo[5].uscite + "";
                    bestArr[5].BackColor = System.Drawing.Color.Transparent;
                    // As in the other lanes, finegara is set only outside qualifying.
                    if (!_qual)
                        Pilo[5].finegara = true;
                    break;
            }
        }
    }
}
