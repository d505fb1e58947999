/*
 * Turns start-light states reported by the control unit into session start, pause and false-start
 * handling, ranks the six lanes, and handles session resets, screenshots and menu toggles for the
 * timing form. On each call, Semaforo reads carData.semaforost: it opens the light window, passes
 * intermediate states to it, and on green (state 0) starts or resumes the session, applies
 * penalties and refreshes the exit counters. Ranking goes through calcoloposArrBL (best lap, with
 * gaps) or calcoloposArrRota (progress score, then time). Both write the new place into the Piloti
 * and its label, push the overtaken cars down one place and mark the leader. riordino then moves
 * the lane group boxes to match. resetta replaces this form with a fresh Principale built from the
 * current settings, and sets reset before closing so the closing handler skips its control-unit
 * shutdown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Speech.Synthesis;
using ClosedXML.Excel;
using System.Drawing;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Management;
using System.Threading;
using System.Drawing.Imaging;
using System.Xml.Linq;

namespace FenvaNex
{
    public partial class Principale : Form
    {
        /// <summary>
        /// Ranks px by best lap: its place is 1 plus the number of other cars with a strictly lower
        /// TempoP, so equal times share a place. It then shifts the cars it passed, refreshes gaps
        /// to bestlap, highlights the leader and, if the mode's sort option is on, moves the lane
        /// boxes.
        /// </summary>
        private void calcoloposArrBL(Piloti px)
        {
            // Keeps the old place so the number of places gained can be worked out after
            // re-ranking.
            int pos1;
            pos1 = px.Pos;
            px.Pos = 1;
            for (int i = 0; i < 6; i++)
            {
                Piloti py = Pilo[i];
                // A car with no lap yet (0) gets the sentinel 9999999, so it ranks behind every
                // car that has a real time. The sentinel is written back into the Piloti itself.
                if (py.TempoP == 0)
                {
                    py.TempoP = 9999999;
                }
                if (px.TempoP > py.TempoP && px.ID != py.ID)
                {
                    px.Pos++;
                }
            }
            posArr[px.ID - 1].Text = px.Pos.ToString();
            // pos1 becomes the number of places gained. For example, moving from 4th to 2nd gives
            // pos1 = 2, while 0 or less means px did not climb.
            pos1 = pos1 - px.Pos;
            for (int i = 0; i < 6; i++)
            {
                Piloti py = Pilo[i];
                if (py.ID != px.ID && pos1 > 0)
                {
                    // Only cars that held places px.Pos to px.Pos + pos1 - 1 are pushed down one.
                    // In the 4th-to-2nd example, the cars on 2 and 3 move to 3 and 4, and everyone
                    // else keeps their place.
                    if (py.Pos - px.Pos < pos1 && py.Pos - px.Pos >= 0)
                    {
                        py.Pos++;
                        // Labels exist only for places 1 to 6, so a place pushed beyond 6 is
                        // stored but not shown.
                        if (py.Pos < 7)
                        {
                            posArr[i].Text = py.Pos.ToString();
                        }
                        if (py.Pos > 1)
                        {
                            // The gap is written only for real times, never for the 0 or 9999999
                            // sentinels. For example, TempoP 12 345 with bestlap 11 900 gives gap
                            // 445 ms, shown as "+0.445".
                            if (py.TempoP>0 && py.TempoP < 9999999)
                            {
                                py.gap = py.TempoP - bestlap;
                                gapArr[py.ID -1].Text = "+" + (py.gap / 1000.0).ToString("0.000");
                            }

                        }
                    }
                }
                // When px stays the leader without gaining places, its new best lap has probably
                // moved bestlap, so every other timed car's gap is recomputed against it.
                if (px.Pos == 1 && pos1 == 0) // aggiornamento gap
                {
                    if (py.Pos > 1)
                    {
                        if (py.TempoP > 0 && py.TempoP < 9999999)
                        {
                            py.gap = py.TempoP - bestlap;
                            gapArr[py.ID - 1].Text = "+" + (py.gap / 1000.0).ToString("0.000");
                        }

                    }
                }
            }
            // The leader highlight is rebuilt from the label text, so any lane showing "1" turns
            // Sienna, including more than one lane on a tie.
            for (int g = 0; g < 6; g++)
            {
                if (posArr[g].Text == "1")
                {
                    posArr[g].BackColor = Color.Sienna;
                }
                else
                {
                    posArr[g].BackColor = Color.Transparent;
                }
            }
            // Auto-reordering uses OrdinamentoPos in qualifying and PratPos in the other mode. The
            // two settings are kept separate by their own click handlers.
            if (OrdinamentoPos.Checked && _qual)
            {
                riordino();
            }
            else if (PratPos.Checked && !_qual)
            {
                riordino();
            }
        }

        /// <summary>
        /// Race-progress key used by calcoloposArrRota, counted in sectors completed. For example,
        /// with _settori = 3, lap 5 sector 2 gives 5*3+2 = 17. A car that has reached the exit
        /// limit (_uscite &gt; 0 and uscite &gt;= _uscite) is given 1, which ranks it behind any
        /// car with more progress.
        /// </summary>
        private int ProgressScore(Piloti pilota)
        {
            if (pilota.uscite >= _uscite && _uscite > 0)
            {
                return 1;
            }
            else
            {
                return pilota.Lap * _settori + pilota.Settore;
            }

        }

        /// <summary>
        /// Restarts the timing form in the requested mode, race (gara) and/or qualifying (qual). It
        /// closes the child windows, turns the light window off, then opens a new Principale with
        /// the same serial port and settings on the same screen.
        /// </summary>
        private void resetta(bool gara, bool qual) //crea nuova reset dello strumento
        {
            //fermo i timer

            timer1_stat = false;

            //chiudo finestre aperte
            if (_av != null)
            {
                // Fields are nulled after Close so later checks such as Semaforo's `_av != null`
                // skip the disposed window.
                _av.Close();
                _av = null;
            }

            if (timingBoard != null)
            {
                // Setting close before Close lets the timing board tell this shutdown apart from a
                // user closing it.
                timingBoard.close = true;
                timingBoard.Close();
            }
            if (_clpro != null)
            {
                _clpro.Close();
                _clpro = null;
            }
            if (semaforo != null)
            {
                semaforo.stato(0);
                semaforo.Close();
            }

            _garozzo = gara;
            _qual = qual;
            // In qualifying with _restartpaut set, the session time handed to the new form is
            // reduced by _PautSec.
            if (_qual && _restartpaut)
            {
                _timeRacenp -= _PautSec;
            }



            // The new form gets every setting through its constructor. _avvisoBenza is divided by
            // 10, the inverse of whatever scaling the constructor applies.
            Principale resetta = new Principale(serial_cu, _settori, _avvisoBenza / 10, _garozzo, _giri, salvnomi, _f1mod, _uscite, _voce, picArr, _qual, _speedtrap, _cmpista, _mintgiro, _confSett, _fuel, _savelap, _saveDatiRota, _timeRacenp, _temFuel, _carb, _real, _danni, _ctrlVel, _fuelperf, _stopego, _uscitedanni, _basepower, _PautSec, scrivoCG, terminagiro, falsapar, _respaut, _usrele);
            resetta.Location = Screen.FromControl(this).WorkingArea.Location;
            // reset must be true before Close: Principale_FormClosing skips the rotation warning
            // and the "[s]" and power-reset commands only when reset is set.
            reset = true;
            Close();
            resetta.Show();

        }
        /// <summary>
        /// Processes one light state from carData.semaforost. Values above 8 report a false start
        /// on lane semaforost - 9 (9 is lane 1). 1 opens the light window. Values below 8 go to
        /// that window, 5 releases cars before a start, 6 ends a pause, and 0 is green. chiudosema
        /// stops the below-8 branch from running again once green has been handled.
        /// </summary>
        private void Semaforo()  // routine semaforo
        {
            // A false start only counts before the race has started, with the false-start option
            // on, in race mode, and for a car whose TdaFine is 0.
            if (carData.semaforost > 8 && falsapar && !_start  && _garozzo && Pilo[carData.semaforost - 9].TdaFine == 0) //false partenza pre avvio 
            {
                int corsiaPenalitàStart = carData.semaforost - 9;
              
                if (_voce)
                {
                    _vocal?.Dispose();
                    _vocal = new SpeechSynthesizer();
                    if (IsEnglish)
                    {
                        _vocal.SpeakAsync(Pilo[corsiaPenalitàStart].Nome + ", False Start!");
                    }
                    else
                    {
                        _vocal.SpeakAsync(Globals._falsapartdi + Pilo[corsiaPenalitàStart].Nome + ", corsia" + (corsiaPenalitàStart+1).ToString());
                    }
                    
                }
                grpbxArr[corsiaPenalitàStart].Visible = true;
                // With _scontaPenPart and an exit limit, the lane is sent the "s" command right
                // away and datadanno records when that began.
                if (_scontaPenPart)
                {
                    if (_uscite > 0)
                    {
                        ControlUnit.programma(serial_cu, "[" + (corsiaPenalitàStart+1).ToString() + "s]");
                        Pilo[corsiaPenalitàStart].datadanno = DateTime.Now;
                        
                    }
                }
                if (_uscite > 0)
                {
                    // hofattofalsa stops repeated false-start reports in one light sequence from
                    // adding more than one exit. It is cleared again when the green-light penalty
                    // is applied.
                    if (!Pilo[corsiaPenalitàStart].hofattofalsa)
                    {
                        Pilo[corsiaPenalitàStart].uscite += 1;
                        Pilo[corsiaPenalitàStart].hofattofalsa = true;
                    }
                    // Each lane has its own exit label, so the switch refreshes only the lane that
                    // jumped.
                    switch (corsiaPenalitàStart)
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
                }
                siamoinfalsa = true;
            }
            // The light window is opened only once: semaforo must still be null, and sema must be
            // clear so a pause already under way does not open it twice.
            if (carData.semaforost == 1 && semaforo == null && !sema)
            {
                ControlUnit.programma(serial_cu, "[al]");
                // Red while the session is running means a pause. sema marks it, and _tstoppa
                // holds its start so the pause length can later be added to the clocks.
                if (_start)
                {
                    sema = true;
                    _tstoppa = DateTime.Now;
                }
                // Before a timed race start with terminagiro, and likewise in penalty-start mode,
                // the control unit is sent "[u]". The status text records which of the two cases
                // applied.
                if (!_start && terminagiro && !_qual && _garozzo && _timeRace>0) // lancia sessione()
                {
                    ControlUnit.programma(serial_cu, "[u]");
                    screen.Text = "start";
                }
                if (!_start && !_qual && _garozzo && !terminagiro && _scontaPenPart && _uscite > 0)
                {
                    ControlUnit.programma(serial_cu, "[u]");
                    screen.Text = "modePenStart";
                }

                if (_av != null)
                {
                    _av.Close();
                    _av = null;
                }
                semaforo = new Semaforo(_uscite > 0, Pilo, salvnomi, beepSemaforoToolStripMenuItem.Checked, IsItalian, serial_cu, TeleAvArr);
                semaforo.Location = Screen.FromControl(this).WorkingArea.Location;
                int alte = Screen.FromControl(this).WorkingArea.Height;
                int larg = Screen.FromControl(this).WorkingArea.Width;
                // Centres the light window in the working area, assuming it is about 1000 by 600
                // pixels.
                semaforo.Top = (semaforo.Location.Y) + ((alte - 600) / 2);
                semaforo.Left = (semaforo.Location.X) + ((larg - 1000) / 2);
                semaforo.Show();
                semaforo.stato(1);
                menuStrip1.BackColor = Color.Red;
                // With AccettaOff checked, the MsgApp/ON flag file is removed when the lights
                // appear. Delete errors are ignored, so a file locked elsewhere does not stop the
                // start.
                if (AccettaOff.Checked)
                {
                    if (File.Exists("MsgApp/ON"))
                    {
                        try
                        {
                            File.Delete("MsgApp/ON");
                        }
                        catch { }
                    }
                }

                // During a running session the light window can be nearly invisible (5% opacity),
                // with semapicbox showing the lights on the main form instead.
                if (semaTrasp && _start)
                {
                    semaforo.Opacity = 0.05;
                    semapicbox.Visible = true;
                }

            }

            if (carData.semaforost < 8 && semaforo != null && !chiudosema)
            {
                semaforo.stato(carData.semaforost);
                // On light state 5 before a race start with false starts enabled, each car with
                // TdaFine 0 is released with "[n c]". A car still serving a start penalty (exits
                // counted and scontapar not yet set) gets "[u]" instead.
                if (!_start && falsapar && _garozzo && carData.semaforost == 5)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (Pilo[i].TdaFine == 0)
                        {
                            if (_scontaPenPart && _uscite > 0 && !Pilo[i].scontapar && Pilo[i].uscite > 0)
                            {
                                ControlUnit.programma(serial_cu, "[u]");
                            }
                            else
                            {
                                ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "c]");
                            }
                        }


                    }
                }

                // State 6 closes a pause. The pause length plus one extra second is added to the
                // base time, the race clock (whole seconds), the total pause time and, after the
                // race end, the finish delay. For example, 12 345 ms of pause gives spaziot = 13
                // 345 and _timeRace grows by 13.
                if (carData.semaforost == 6 && sema && _start)
                {
                    int spaziot = (int)(DateTime.Now - _tstoppa).TotalMilliseconds + 1000;

                    if (_tempobase > 0)
                    {
                        _tempobase += spaziot;
                    }
                    if (_timeRace > 0)
                    {
                        _timeRace += spaziot / 1000;
                        lapStatusItem.Text = Orologio.Text + " check OK";
                        _tempopausa += spaziot;
                        if (_finegara)
                        {
                            _tpausfinefudo += spaziot;
                        }
                        // With automatic pauses (_PautSec > 0), their timer restarts from now and
                        // _pautAut is cleared.
                        if (_PautSec > 0)
                        {
                            _pautsecdt = DateTime.Now;
                            _pautAut = false;
                        }
                    }
                    // Clearing sema here means the green-light branch below will not add the same
                    // pause again.
                    sema = false;
                }

                // Green light. This branch runs once per light window, because chiudosema is set
                // at its end.
                if (carData.semaforost == 0)
                {
                    
                    if (_start)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            // partorota set on every car stops calcoloposArrRota from announcing a
                            // new leader for these cars.
                            Pilo[i].partorota = true;
                            // Cars waiting in the pit box restart their box timer from the green
                            // light, so pause time is not counted as box time.
                            if (Pilo[i].inbox)
                            {
                                Pilo[i].databox = DateTime.Now;
                            }
                        }
                        // If state 6 was never seen, the pause is still open and is added here.
                        // Unlike state 6, this does not add the extra second.
                        if (sema)
                        {
                            int spaziot = (int)(DateTime.Now - _tstoppa).TotalMilliseconds;

                            if (_tempobase > 0)
                            {
                                _tempobase += spaziot;
                            }

                            if (_timeRace > 0)
                            {
                                _timeRace += spaziot / 1000;
                                _tempopausa += spaziot;

                                screen.Text = "verificare passaggi durante la pausa";
                                if (_finegara)
                                {
                                    _tpausfinefudo += spaziot;
                                }
                                if (_PautSec > 0)
                                {
                                    _pautsecdt = DateTime.Now;
                                    _pautAut = false;
                                }
                            }
                        }
                    }
                    if (!_start)
                    {

                        // At the start of a timed race with terminagiro, cars with TdaFine 0 and
                        // no start penalty to serve are released with "[n c]". Cars with TdaFine
                        // above 0 have their name and total-time cells turned maroon.
                        if (terminagiro && !_qual && _garozzo && _timeRace>0)
                        {
                            for (int i = 0; i < 6; i++)
                            {
                                if (Pilo[i].TdaFine == 0)
                                {
                                    if (!_scontaPenPart || _uscite <= 0 || Pilo[i].uscite <= 0)
                                    {
                                        ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "c]");
                                    }

                                }

                                else if (Pilo[i].TdaFine > 0)
                                {
                                    nomiarr[i].BackColor = Color.Maroon;
                                    ttotArr[i].BackColor = Color.Maroon;
                                }
                            }
                        }

                        ControlUnit.programma(serial_cu, "[mn]");
                        screen.Text = "-";
                        // In penalty-start mode, every car with at least one exit begins serving
                        // it ("[n s]", with datadanno set) and its false-start flag is cleared for
                        // the next light sequence. Without terminagiro, cars with no exits are
                        // released here.
                        if (_uscite > 0 && _scontaPenPart && _garozzo)
                        {
                            
                            for (int i = 0; i < 6; i++)
                            {
                                if (Pilo[i].uscite > 0)
                                {
                                    ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "s]");
                                    Pilo[i].datadanno = DateTime.Now;
                                    Pilo[i].hofattofalsa = false;
                                }
                                if (Pilo[i].uscite == 0 && !terminagiro)
                                {
                                    ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "c]");
                                }

                            }
                        }
                    }

                    // Exits can also be served at a restart after a pause. When start penalties
                    // are on as well, only cars with scontapar set are timed here.
                    if (_start && _scontaPenPau && _uscite > 0)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            if (Pilo[i].uscite > 0)
                            {
                                ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "s]");
                                if (_scontaPenPart)
                                {
                                    if (Pilo[i].scontapar)
                                    {
                                        Pilo[i].datadanno = DateTime.Now;
                                        Pilo[i].scontaPau = true;
                                    }
                                }
                                else
                                {
                                    Pilo[i].datadanno = DateTime.Now;
                                    Pilo[i].scontaPau = true;
                                }
                            }
                        }
                    }

                    // After the race end, each finished car is sent "[n s]" again when the session
                    // resumes.
                    if (_start && terminagiro && _finegara)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            if (Pilo[i].finegara)
                            {
                                ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "s]");
                            }
                        }
                    }

                    // This command is written straight to the port instead of going through
                    // ControlUnit.programma.
                    serial_cu.Write("[sl]");  //fa cambiare al centralina stato carburante


                    if (_uscite > 0)
                    {
                        usciteA.Text = Pilo[0].uscite.ToString();
                        usciteB.Text = Pilo[1].uscite.ToString();
                        usciteC.Text = Pilo[2].uscite.ToString();
                        usciteD.Text = Pilo[3].uscite.ToString();
                        usciteE.Text = Pilo[4].uscite.ToString();
                        usciteF.Text = Pilo[5].uscite.ToString();
                        for (int i = 0; i < 6; i++)
                        {

                            // Box colour shows the exit state: DarkSlateGray while the car is
                            // damaged, dark red at or over the limit, dark brown one exit short,
                            // and transparent otherwise. For example, with _uscite = 3, 3 exits is
                            // red and 2 is brown.
                            if(Pilo[i].indanno)
                            {
                                grpbxArr[i].BackColor = Color.DarkSlateGray;
                            }
                            else if(Pilo[i].uscite >= _uscite)
                            { 
                                grpbxArr[i].BackColor = Color.DarkRed;
                            }
                            else if (Pilo[i].uscite+1 == _uscite)
                            {
                                grpbxArr[i].BackColor = Color.FromArgb(58, 46, 1);
                            }
                            else
                            {
                                grpbxArr[i].BackColor = Color.Transparent;
                            }
                        }
                    }

                    // When the light window reports changes, race-mode lanes whose shown lap or
                    // sector no longer matches the model are re-ranked and relabelled.
                    if (semaforo.variazioni)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            // calcola pos corsia
                            if (_garozzo && !_qual)
                            {
                                if (giriArr[i].Text != Pilo[i].Lap.ToString() || settArr[i].Text != Pilo[i].Settore.ToString())
                                {
                                    calcoloposArr(Pilo[i]);
                                    giriArr[i].Text = Pilo[i].Lap.ToString();
                                    // While scrivoCG is set the sector label is left alone.
                                    if (!scrivoCG)
                                    {
                                        settArr[i].Text = Pilo[i].Settore.ToString();
                                    }

                                    // Reaching _giri laps marks the car finished and shows its
                                    // flag, and the last TempoP is added to TempoT. With _f1mod, a
                                    // leader finishing ends the race for everyone.
                                    if (Pilo[i].Lap >= _giri)
                                    {
                                        Pilo[i].finegara = true;
                                        picArr[i].Visible = true;
                                        if (Pilo[i].Pos == 1 && _f1mod)
                                        {
                                            _finegara = true;
                                        }
                                        Pilo[i].TempoT += Pilo[i].TempoP;
                                    }

                                }
                            }
                        }
                    }
                    // chiudosema stops the below-8 branch from handling this light window again.
                    // temposema stamps when green was shown.
                    chiudosema = true;
                    temposema = DateTime.Now;
                    if (AccettaOff.Checked)
                    {
                        if (_tOff)
                        {
                            _tOff = false;
                        }
                    }

                    try
                    {
                        // The MsgApp/OFF flag file is removed at green unless Globals.porcOff is
                        // set. File errors are ignored.
                        if (File.Exists("MsgApp/OFF"))
                        {
                            if (!Globals.porcOff)
                            {
                                File.Delete("MsgApp/OFF");
                            }

                        }
                    }
                    catch { }
                    // Menu colour shows the mode: aqua for qualifying, yellow for race, dark grey
                    // for the non-race mode.
                    if (_garozzo)
                    {
                        if (_qual)
                        {
                            menuStrip1.BackColor = Color.Aqua;
                        }
                        else
                        {
                            menuStrip1.BackColor = Color.Yellow;
                        }
                    }
                    else
                    {
                        menuStrip1.BackColor = Color.DarkGray;
                    }

                    // A timed race also starts tempogara, the race clock. Because _start is then
                    // true, the next block runs only for untimed races, which start just the lap
                    // clock. Both raise timer1 to at least 40 ms.
                    if (_timeRace > 0 && _garozzo && !_start)
                    {
                        tempogara = DateTime.Now;
                        tempogaragiri = DateTime.Now;
                        _start = true;
                        if (timer1.Interval < 40)
                        {
                            timer1.Interval = 40;
                            lapStatusItem.Text = "40";
                        }
                    }
                    if (!_start && _garozzo) 
                    {
                        _start = true;
                        tempogaragiri = DateTime.Now;
                        if (timer1.Interval < 40)
                        {
                            timer1.Interval = 40;
                            lapStatusItem.Text = "40";
                        }
                    }
                    sema = false;
                }
            }
        }
        /// <summary>
        /// Ranks px by race progress: the car with more sectors completed is ahead, and with equal
        /// progress the lower TempoRota is ahead. Each other car that is not behind px pushes it
        /// down one place. It then shifts the cars px passed and highlights the leader, with no gap
        /// display.
        /// </summary>
        private void calcoloposArrRota(Piloti px)
        {
            int pos1;
            pos1 = px.Pos;
            px.Pos = 1;
            for (int i = 0; i < 6; i++)
            {
                    Piloti py = Pilo[i];
                // A car with no time gets 999999990 + ID, which puts it behind timed cars at the
                // same progress. Between two cars without times, the higher ID comes last.
                int tempoPx = px.TempoRota == 0 ? (999999990 + px.ID) : px.TempoRota;
                int tempoPy = py.TempoRota == 0 ? (999999990 + py.ID) : py.TempoRota;
                // The comparison uses >=, so an equal real time also counts against px. Two cars
                // with the same progress and time are each pushed behind the other.
                if (ProgressScore(px) < ProgressScore(py)||
                    
                    
                    (ProgressScore(px) == ProgressScore(py) && tempoPx >= tempoPy))
                
                {
                    if (px.ID != py.ID)
                    {
                        px.Pos++;
                    }
                }
            }
            
            posArr[px.ID -1].Text = px.Pos.ToString();
            pos1 = pos1 - px.Pos;
            // The new leader is announced only when px climbed into first place, voice is on, and
            // partorota is still false on that car.
            if (pos1 > 0 && px.Pos == 1 && _voce && !px.partorota)
            {
                _vocal?.Dispose();
                _vocal = new SpeechSynthesizer();
                if (IsEnglish)
                {
                    _vocal.SpeakAsync(px.Nome + " is the new leader!");
                }
                else
                {
                    _vocal.SpeakAsync(px.Nome + Globals._epintesta);
                }
            }
            for (int i = 0; i < 6; i++)
            {
                    Piloti py = Pilo[i];
               



                if (py.ID != px.ID && pos1 > 0)
                {
                    // Same shift as in calcoloposArrBL: cars from px's new place up to its old
                    // place minus one move down one.
                    if (py.Pos - px.Pos < pos1 && py.Pos - px.Pos >= 0)
                    {
                        py.Pos++;
                        posArr[i].Text = py.Pos.ToString();
                       
                    }
                }
            }

            for (int g = 0; g < 6; g++)
            {
                if (posArr[g].Text == "1")
                {
                    posArr[g].BackColor = Color.Sienna;
                }
                else
                {
                    posArr[g].BackColor = Color.Transparent;
                }
            }

        }

        /// <summary>
        /// Cars with name "-" (empty lanes) take the positions after the highest rank held by a
        /// named car.
        /// </summary>
        private void assgnoTuttePos()
        {
            // Slot k holds the ID of the named car in place k + 1. A slot left at 0 means no named
            // car holds that place, which relies on IDs being above 0.
            int[] arrayPos = new int[6];
            for (int i = 0; i < 6; i++)
            {
                Piloti piloto1 = Pilo[i];
                if (Pilo[i].Nome != "-")
                {
                    switch (piloto1.Pos)
                    {
                        case 1:
                            arrayPos[0] = piloto1.ID;
                            break;
                        case 2:
                            arrayPos[1] = piloto1.ID;
                            break;
                        case 3:
                            arrayPos[2] = piloto1.ID;
                            break;
                        case 4:
                            arrayPos[3] = piloto1.ID;
                            break;
                        case 5:
                            arrayPos[4] = piloto1.ID;
                            break;
                        case 6:
                            arrayPos[5] = piloto1.ID;
                            break;
                    }
                }
            }
            int idmax;
            idmax = 0;
            // idmax ends as the highest place held by a named car. For example, named cars on 1
            // and 3 give idmax = 3, so the unnamed lanes get 4, 5 and 6 in lane order.
            for (int i = 0; i < 6; i++)
            {
                if (arrayPos[i] > 0)
                {
                    idmax = i + 1;
                }
            }
            int pos;
            pos = idmax + 1;
            for (int i = 0; i < 6; i++)
            {
                if (Pilo[i].Nome == "-")
                {
                    Pilo[i].Pos = pos;
                    // screen.Text is overwritten for each unnamed lane, so it ends showing the
                    // last place handed out.
                    screen.Text = pos.ToString();
                    grpbxArr[i].Visible = true;
                    nomiarr[i].Text = "POS " + Pilo[i].Pos.ToString();
                    pos++;
                }
            }
        }

        /// <summary>
        /// Moves each lane's group box to the layout slot for its place. It does this only when
        /// places 1 to 6 all occur among the six cars, that is, when they are all different.
        /// </summary>
        private void riordino()
        {
            bool p1;
            bool p2;
            bool p3;
            bool p4;
            bool p5;
            bool p6;

            p1 = false;
            p2 = false;
            p3 = false;
            p4 = false;
            p5 = false;
            p6 = false;
            for (int i = 0; i < 6; i++)
            {
                switch (Pilo[i].Pos)
                {
                    case 1:
                        p1 = true;
                        break;
                    case 2:
                        p2 = true;
                        break;
                    case 3:
                        p3 = true;
                        break;
                    case 4:
                        p4 = true;
                        break;
                    case 5:
                        p5 = true;
                        break;
                    case 6:
                        p6 = true;
                        break;
                }
            }
            
            // On a tie or an out-of-range place some flag stays false, and the boxes keep their
            // previous layout.
            if (p1 && p2 && p3 && p4 && p5 && p6)
            {
                for (int i = 0; i < 6; i++)
                {
                    switch (Pilo[i].Pos)
                    {
                        case 1:
                            grpbxArr[i].Location = layoutPoint1;
                            break;
                        case 2:
                            grpbxArr[i].Location = layoutPoint2;
                            break;
                        case 3:
                            grpbxArr[i].Location = layoutPoint3;
                            break;
                        case 4:
                            grpbxArr[i].Location = layoutPoint4;
                            break;
                        case 5:
                            grpbxArr[i].Location = layoutPoint5;
                            break;
                        case 6:
                            grpbxArr[i].Location = layoutPoint6;
                            break;
                    }
                }

            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }
        private void prova(object sender, MouseEventArgs e)
        {


        }
        /// <summary>
        /// Sorting by place and sorting by ID are mutually exclusive in qualifying. Checking one
        /// clears the other, and the choice is saved with salvaconfig.
        /// </summary>
        private void OrdinamentoPos_Click(object sender, EventArgs e)
        {
            if (OrdinamentoPos.Checked && OrdinamentoID.Checked)
            {

                OrdinamentoID.Checked = false;

            }
            salvaconfig();
        }

        private void OrdinamentoID_Click(object sender, EventArgs e)
        {
            if (OrdinamentoID.Checked && OrdinamentoPos.Checked)
            {

                OrdinamentoPos.Checked = false;

            }
            salvaconfig();
        }

        /// <summary>
        /// Cycles a label's text colour Black, Orange, Red, Blue, ForestGreen, Gray, then back to
        /// Black. Any other colour is left unchanged.
        /// </summary>
        private void coloralabel(Label x)
        {

            if (x.ForeColor == Color.Black)
            {
                x.ForeColor = Color.Orange;
            }
            else if (x.ForeColor == Color.Orange)
            {
                x.ForeColor = Color.Red;
            }
            else if (x.ForeColor == Color.Red)
            {
                x.ForeColor = Color.Blue;
            }
            else if (x.ForeColor == Color.Blue)
            {
                x.ForeColor = Color.ForestGreen;
            }
            else if (x.ForeColor == Color.ForestGreen)
            {
                x.ForeColor = Color.Gray;
            }
            else if (x.ForeColor == Color.Gray)
            {
                x.ForeColor = Color.Black;

            }

        }

        private void label2_Click(object sender, EventArgs e)
        {
            // Each car-ID label's click handler cycles the colour of its own lane label.
            coloralabel(carIdLabel2);
        }

        private void label1_Click(object sender, EventArgs e)
        {
            coloralabel(carIdLabel1);
        }


        private void Tank1_Click(object sender, EventArgs e)
        {

        }

        private void usciteB_Click(object sender, EventArgs e)
        {

        }

        private void label16_Click(object sender, EventArgs e)
        {
            coloralabel(carIdLabel3);
        }

        private void resettaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            resetta(_garozzo, _qual);
        }

        private void label27_Click(object sender, EventArgs e)
        {
            coloralabel(carIdLabel4);
        }

        private void label18_Click(object sender, EventArgs e)
        {
            coloralabel(carIdLabel5);
        }

        private void label33_Click(object sender, EventArgs e)
        {
            coloralabel(carIdLabel6);
        }

        private void label10_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking label10 also cycles lane 2's label.
            coloralabel(carIdLabel2);
        }
        /// <summary>
        /// Saves a PNG of the working area of the screen showing this form. The bitmap size is
        /// scaled by getScalingFactor so that, on a scaled display, it matches physical pixels.
        /// </summary>
        private void catturaSchermataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Screen foundScreen = Screen.FromControl(this);
            float getwidSR = foundScreen.WorkingArea.Width;
            float getheiSR = foundScreen.WorkingArea.Height;
            System.Drawing.Point location;
            location = new System.Drawing.Point(0, 0);
            var screenwid = getwidSR * getScalingFactor();
            getheiSR = getheiSR * getScalingFactor();
            // определяем область, которая попадает в рабочую область экрана
            using Bitmap srcImg = new Bitmap((int)screenwid, (int)getheiSR, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            //делаем скриншот
            using (Graphics copia = Graphics.FromImage(srcImg))
                copia.CopyFromScreen(foundScreen.WorkingArea.Location,
                                                       location, srcImg.Size,
                                                 CopyPixelOperation.SourceCopy);
            //сохраняем скриншот
            screen.Text = @"Tab_" + DateTime.Now.ToString("yyMMdd-HHmmss") + ".png" + " salvato";
            // The file goes to the Screen folder relative to the working directory, named with a
            // yyMMdd-HHmmss timestamp.
            srcImg.Save("Screen/sessione" + DateTime.Now.ToString("yyMMdd-HHmmss") + ".png");

        }
        /// <summary>
        /// The ratio of the physical to the logical screen height.
        /// </summary>
        private float getScalingFactor()
        {
            // Graphics.FromHwnd(IntPtr.Zero) gives a device context for the whole desktop, which
            // GetDeviceCaps then queries.
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            IntPtr desktop = g.GetHdc();
            int LogicalScreenHeight = GetDeviceCaps(desktop, (int)ClasAvanzata.DeviceCap.VERTRES);
            int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)ClasAvanzata.DeviceCap.DESKTOPVERTRES);
            // An hdc still held when the Graphics is finalized kills the process on Mono.
            g.ReleaseHdc(desktop);
            g.Dispose();
            // For example, 1080 physical rows shown as 720 logical rows gives 1.5. At 100% scaling
            // the result is 1.
            return (float)PhysicalScreenHeight / (float)LogicalScreenHeight;
        }

        private void qUALIFICAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first Form1 found is checked. If a rotation is running there
                // (rotazione[0] > 0 with button2 disabled), the switch is refused. Errors in this
                // search are swallowed, and the reset goes ahead.
                foreach (Form m in Application.OpenForms)
                {
                    if (m is Form1)
                    {
                        Form1 wert = m as Form1;
                        if (wert.rotazione[0] > 0 && !wert.button2.Enabled)
                        {
                            MessageBox.Show(IsItalian ? "Rotazione attiva, non puoi cambiare tipo di sessione" : "Rotation is active, you cannot change type of session", IsItalian ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    }
                }
            }
            catch { }


            // Qualifying is restarted with the race flag off.
            resetta(false, true);

        }

        private void gARAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Switching to race is refused while a qualifying session is running (_avviaQ).
            if (_avviaQ)
            {
                MessageBox.Show(IsItalian ? "Qualifica attiva, non puoi cambiare tipo di sessione" : "Qualify is active, you cannot change type of session", IsItalian ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            resetta(true, false);
        }

        private void pRATICAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Form m in Application.OpenForms)
                {
                    if (m is Form1)
                    {
                        Form1 wert = m as Form1;
                        if (wert.rotazione[0] > 0 && !wert.button2.Enabled)
                        {
                            MessageBox.Show(IsItalian ? "Rotazione attiva, non puoi cambiare tipo di sessione" : "Rotation is active, you cannot change type of session", IsItalian ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The _avviaQ check here runs only once a Form1 has been found, since it
                        // sits inside that loop.
                        if (_avviaQ)
                        {
                            MessageBox.Show(IsItalian ? "Qualifica attiva, non puoi cambiare tipo di sessione" : "Qualify is active, you cannot change type of session", IsItalian ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    }
                }
            }
            catch { }
            // Both flags false restarts the form in the non-race, non-qualifying mode.
            resetta(false, false);
        }

        private void Principale_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close caused by resetta is skipped entirely, so the replacement form keeps the
            // control unit's state and the child windows it manages.
            if (!reset)
            {
                try
                {
                    foreach (Form m in Application.OpenForms)
                    {
                        if (m is Form1)
                        {
                            Form1 wert = m as Form1;
                            // The warning appears only for a running rotation and only when riss
                            // is false. Answering No cancels the close, and Yes only explains how
                            // to recover before closing goes on.
                            if (wert.rotazione[0] > 0 && !wert.button2.Enabled && !riss && !reset)
                            {
                                DialogResult f;
                                f = (IsItalian ?
                                MessageBox.Show("ROTAZIONE ATTIVA: Per riavviare la sessione senza chiudere premi su 'Configurazione -> resetta'.  Chiudendo comprometterai la rotazione. Confermi la chiusura?", "ATTENZIONE - ROTAZIONE ATTIVA", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                                :
                                MessageBox.Show("Rotation is active, by closing you will lose all data. Are you sure to close Time table?", "WARNING!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning));

                                if (f == DialogResult.No)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                if (f == DialogResult.Yes)
                                {
                                    MessageBox.Show(IsItalian ?
                                        "Hai compromesso la rotazione in corso. Per ripristinare l'ultima manche valida riavvia Bistlap, spunta 'AVVIA ROTAZIONE' e apri il tabellone dei tempi. Ti verrà chiesto se vuoi ripristinare la rotazione precendente."
                                        :
                                        "For restart rotation, reload QuadalioLap. If you want to continue with previus rotation flag 'START ROTATION' and then open time table."
                                        , IsItalian ? "INFORMAZIONE RIPRISTINO" : "RECOVERY INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }

                            // The Form1 power button is set back, it is told which screen this
                            // form was on, and it takes focus unless riss is set.
                            wert.power.Image = Properties.Resources.powerON;
                            wert.power.Text = "OFF";

                            wert.monitor = Screen.FromControl(this);
                            if (!riss)
                            {
                                wert.Focus();
                            }

                            break;
                        }

                    }
                }

                catch { }
                // On a real close the control unit is sent "[s]". In _real mode each lane's
                // progPrest is reset and its power set back to _basepower.
                ControlUnit.programma(serial_cu, "[s]");
                if (_real)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        Pilo[i].progPrest = 0;
                        ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "]" + _basepower.ToString());
                    }
                }
                if (_av != null)
                {
                    _av.Close();
                }
                if (timingBoard != null)
                {
                    // With riss set, the timing board stays open.
                    if (!riss)
                    {
                        timingBoard.close = true;
                        timingBoard.Close();
                    }


                }
                if (semaforo != null)
                {
                    // timer1_stat is cleared before the light window is set to state 0 and closed.
                    timer1_stat = false;
                    semaforo.stato(0);
                    semaforo.Close();
                }
                if (_clpro != null)
                {
                    _clpro.Close();
                }

            }
        }

        private void terminaSessioneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            apro_risultati();
        }

        private void PratPos_Click(object sender, EventArgs e)
        {
            // Same exclusive pair as the qualifying sort options, but for the other mode: PratPos
            // against pratID.
            if (PratPos.Checked && pratID.Checked)
            {
                pratID.Checked = false;
            }
            salvaconfig();
        }

        private void pratID_Click(object sender, EventArgs e)
        {
            if (PratPos.Checked && pratID.Checked)
            {
                PratPos.Checked = false;
            }
            salvaconfig();
        }

        /// <summary>
        /// Clicking lane 1's name undoes one power reduction step. This happens only when progPrest
        /// is above 0 and in speed-control mode, not in _real, _danni or _uscitedanni.
        /// </summary>
        private void nome1_Click(object sender, EventArgs e)
        {
            if (Pilo[0].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[0].progPrest -= 1;
                // The status shows the steps left out of 10. For example, progPrest 3 becomes 2,
                // which shows "+L 1: 8".
                lapStatusItem.Text = "+L 1: " + (10 - Math.Abs(Pilo[0].progPrest)).ToString();
                lapStatusItem.ForeColor = Color.DarkGreen;
                // Each step is worth 10 power units below _basepower, so progPrest 2 sends "[1]"
                // followed by _basepower - 20. Values above 9 after the decrement send nothing.
                switch (Pilo[0].progPrest)
                {
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + 1 + "]" + _basepower.ToString());
                        // The 20 ms sleep runs on the UI thread and spaces this command from the
                        // next serial write.
                        Thread.Sleep(20);
                        break;
                    case 1:
                        ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 10).ToString());
                        Thread.Sleep(20);
                        break;
                    case 2:
                        ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 20).ToString());
                        Thread.Sleep(20);
                        break;
                    case 3:
                        ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 30).ToString());
                        Thread.Sleep(20);
                        break;
                    case 4:
                        ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 40).ToString());
                        Thread.Sleep(20);
                        break;
                    case 5:
                        ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 50).ToString());
                        Thread.Sleep(20);
                        break;
                    case 6:
                        ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 60).ToString());
                        Thread.Sleep(20);
                        break;
                    case 7:
                        ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 70).ToString());
                        Thread.Sleep(20);
                        break;
                    case 8:
                        ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 80).ToString());
                        Thread.Sleep(20);
                        break;
                    case 9:
                        ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 90).ToString());
                        Thread.Sleep(20);
                        break;
                }
            }
        }
    }
}
