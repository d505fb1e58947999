/*
 * Runs the start-light sequence and the form's menu and click handlers. Semaforo reads
 * CarState.semaforost on each call. Values above 8 mark a false start for lane value minus 9,
 * value 1 opens a FenvaNex.Semaforo window, lower values advance it, and 0 finishes the sequence.
 * Along the way it sends command strings to the control unit through serial_cu and updates the
 * Pilo records, lane panels and timing totals. The fields sema, _tstoppa and chiudosema carry the
 * sequence across calls, so a pause is timed once and the closing work runs once. The other
 * handlers place lane panels by position, cycle label colours, reset the session type, capture the
 * screen, tidy up on close and step a lane's power back.
 */
using System;
using ClosedXML.Excel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Speech.Synthesis;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace FenvaNex
{
    public partial class Principale2 : Form
    {
        /// <summary>
        /// Does the work that CarState.semaforost and the session flags select. The blocks below
        /// are separate ifs rather than an else chain, so the false-start block can run in the same
        /// call as the later ones.
        /// </summary>
        private void Semaforo()
        {
            // False start. It needs falsapar and _garozzo, _start false, and a lane whose TdaFine
            // is 0. The lane index is semaforost minus 9, so state 11 means Pilo[2] and is
            // announced as corsia 3.
            if (CarState.semaforost > 8 && falsapar && !_start
                && _garozzo && Pilo[CarState.semaforost - 9].TdaFine == 0)//-----------------FALSA PARTENZA-------------------------------
            {
                int numpilota = CarState.semaforost - 9;
                if (_voce)
                {
                    // A new synthesizer replaces the last one on every false start; SpeakAsync
                    // returns at once, so the light sequence keeps running while it speaks.
                    _vocal?.Dispose();
                    _vocal = new SpeechSynthesizer();
                    // Speak a simple string.
                    _vocal.SpeakAsync(isEnglish ?
                         Pilo[numpilota].Nome + ", False Start!"
                      : FenvaNex.Globals._falsapartdi + Pilo[numpilota].Nome + ", corsia" + (numpilota + 1).ToString());
                }
                // The lane's panel is made visible even if it was hidden before.
                driverGroupBoxes[numpilota].Visible = true;
                // With _scontaPenPart on and an _uscite limit above 0, the lane gets its "[n s]"
                // command at once, n being the index plus 1, and datadanno stamps that moment.
                if (_scontaPenPart && _uscite > 0)
                {
                    ControlUnit.programma(serial_cu, "[" + (numpilota + 1).ToString() + "s]");
                    Pilo[numpilota].datadanno = System.DateTime.Now;
                }
                if (_uscite > 0)
                {
                    // hofattofalsa lets one false start add only one to uscite, even though later
                    // calls may arrive while the state stays above 8. It is cleared at state 0, in
                    // the _scontaPenPart branch, for lanes whose uscite is above 0.
                    if (!Pilo[numpilota].hofattofalsa)
                    {
                        Pilo[numpilota].uscite = Pilo[numpilota].uscite + 1;
                        Pilo[numpilota].hofattofalsa = true;
                    }

                    // Only lanes 0 to 5 have a counter label, and the matching label shows the new
                    // total.
                    switch (numpilota)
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
                // siamoinfalsa is set here and never cleared anywhere in this method.
                siamoinfalsa = true;
            }
            //--------------------------------------------INIZIO SEQUENZA VERDE 1,2,3--------------------
            if (CarState.semaforost == 1 && semaforo == null & !sema)
            {
                // Opening of the sequence. This block needs semaforo to be null and sema false,
                // and it ends by creating semaforo, so it runs once until semaforo is set back to
                // null.
                ControlUnit.programma(serial_cu, "[al]");

                // A sequence opened while _start is already true is a pause. sema marks it, and
                // _tstoppa stamps when it began so that the stopped time can be added back at
                // state 6 or 0.
                if (_start)
                {
                    sema = true;
                    _tstoppa = System.DateTime.Now;
                }

                // The two "[u]" blocks exclude each other through terminagiro. The first covers a
                // timed _garozzo session, and the second covers the _scontaPenPart case with an
                // _uscite limit; each also sets its own status text.
                if (!_start && terminagiro && !_qual && _garozzo && _timeRace > 0)
                {
                    ControlUnit.programma(serial_cu, "[u]");
                    screen.Text = "start";
                }

                if (!_start && !_qual && _garozzo && !terminagiro && _scontaPenPart && _uscite > 0)
                {
                    ControlUnit.programma(serial_cu, "[u]");
                    screen.Text = "modePenStart";
                }

                // Any start notice window is closed and its reference dropped before the lights
                // appear.
                if (startNoticeForm != null)
                {
                    startNoticeForm.Close();
                    startNoticeForm = null;
                }

                // The light window receives several values: whether an _uscite limit applies, the
                // lane records and name boxes, the beep menu state, the language flag, the serial
                // port and TeleAvArr.
                semaforo = new FenvaNex.Semaforo(_uscite > 0, Pilo, driverNameBoxes, beepSemaforoToolStripMenuItem.Checked, isItalian, serial_cu, TeleAvArr);

                // Centres a window taken as 1000 by 600 on the working area of this form's screen.
                // Example: a 1920 by 1040 area at 0,0 gives Left 460 and Top 220. An area narrower
                // than 1000 gives a negative offset, for example -100 for a width of 800.
                semaforo.Location = Screen.FromControl(this).WorkingArea.Location;
                int _heigH = Screen.FromControl(this).WorkingArea.Height;
                int _altezzaFormSemaforo = 600;
                semaforo.Top = semaforo.Location.Y + (_heigH - _altezzaFormSemaforo) / 2;
                int _widh = Screen.FromControl(this).WorkingArea.Width;
                int _largFormSemaforo = 1000;
                semaforo.Left = semaforo.Location.X + (_widh - _largFormSemaforo) / 2;
                semaforo.Show();
                semaforo.stato(1);

                //Se ho spuntato ON chiuso il messaggio sulla web app
                menuStrip1.BackColor = System.Drawing.Color.Red;

                // When AccettaOff is checked, the MsgApp/ON file, resolved against the working
                // directory, is removed. Any error from the delete is ignored, so the sequence
                // goes on.
                if (AccettaOff.Checked && System.IO.File.Exists("MsgApp/ON"))
                {
                    try
                    {
                        System.IO.File.Delete("MsgApp/ON");
                    }
                    catch
                    {
                    }
                }

                // During a pause with semaTrasp on, the window drops to 5% opacity and semapicbox
                // is shown in its place.
                if (semaTrasp && _start)
                {
                    semaforo.Opacity = 0.05;
                    semapicbox.Visible = true;
                }
            }
            //--------------------------------------------FINE SEQUENZA VERDE 1,2,3--------------------
            //--------------------------------------------INIZIO SEQUENZA CHIUSURA SEMAFORO--------------------
            if (CarState.semaforost < 8 && semaforo != null && !chiudosema)
            {
                // Every state below 8 seen while the window exists is forwarded to it. chiudosema
                // stops this block from running again once state 0 has been handled.
                semaforo.stato(CarState.semaforost);

                // Before _start, at state 5 each lane with TdaFine 0 gets a command. It gets "[u]"
                // when _scontaPenPart and an _uscite limit apply, its uscite is above 0 and
                // scontapar is false. Otherwise it gets "[n c]". "[u]" can therefore go out once
                // per matching lane.
                if (!_start && falsapar && _garozzo)
                {
                    if (CarState.semaforost == 5)
                    {
                        for (int si = 0; si < 6; si++)
                        {
                            if (Pilo[si].TdaFine == 0)
                            {
                                if (_scontaPenPart && _uscite > 0 && !Pilo[si].scontapar && Pilo[si].uscite > 0)
                                {
                                    ControlUnit.programma(serial_cu, "[u]");
                                }
                                else
                                {
                                    ControlUnit.programma(serial_cu, "[" + (si + 1).ToString() + "c]");
                                }
                            }
                        }
                    }
                }

                // A pause seen at state 6 adds the stopped time plus 1000 ms to the clocks. It
                // then clears sema, so the state 0 branch does not add the time a second time.
                if (CarState.semaforost == 6 && sema && _start)
                {
                    // Example: 4500 ms since _tstoppa gives 5500. _tempobase and _tempopausa gain
                    // 5500, and _timeRace gains 5 because the integer division drops the
                    // remainder.
                    int tfrenaggio = (int)(System.DateTime.Now - _tstoppa).TotalMilliseconds + 1000;
                    if (_tempobase > 0)
                    {
                        _tempobase += tfrenaggio;
                    }
                    if (_timeRace > 0)
                    {
                        _timeRace += tfrenaggio / 1000;
                        PlaceholderMenuItem.Text = Orologio.Text + " check OK";
                        _tempopausa += tfrenaggio;
                        if (_finegara)
                            {
                                _tpausfinefudo += tfrenaggio;
                            }
                            if (_PautSec > 0)
                            {
                                _pautsecdt = System.DateTime.Now;
                                _pautAut = false;
                            }
                        }
                        sema = false;
                    }

                    // State 0 closes the sequence, and everything down to chiudosema runs in this
                    // one call.
                    if (CarState.semaforost == 0)
                    {
                        if (_start)
                        {
                            // When _start is already true, every lane gets partorota, and lanes
                            // with inbox set have databox restamped to now.
                            for (int k = 0; k < 6; k++)
                            {
                                Pilo[k].partorota = true;

                                if (Pilo[k].inbox)
                                {
                                    {
                                        Pilo[k].databox = System.DateTime.Now;
                                    }
                                }
                            }
                            // This runs only if state 6 did not already clear sema. The time is
                            // added without the extra 1000 ms, so 4500 ms elapsed adds 4500 to
                            // _tempobase and _tempopausa and 4 to _timeRace.
                            if (sema)
                            {
                                int tfrenaggio = (int)(System.DateTime.Now - _tstoppa).TotalMilliseconds;
                                if (_tempobase > 0)
                                {
                                    _tempobase += tfrenaggio;
                                }

                                if (_timeRace > 0)
                                {
                                    _timeRace += tfrenaggio / 1000;
                                    _tempopausa += tfrenaggio;
                                    screen.Text = "verificare passaggi durante la pausa";
                                    if (_finegara)
                                    {
                                        _tpausfinefudo += tfrenaggio;
                                    }

                                    if (_PautSec > 0)
                                    {
                                        _pautsecdt = System.DateTime.Now;
                                        _pautAut = false;
                                    }

                                }
                            }
                        }
                        // When _start is false, lanes get their commands, "[mn]" is sent and lanes
                        // with uscite get their "[n s]" command.
                        if (!_start)
                        {
                            // In a timed, non-_qual session with terminagiro, a lane with TdaFine
                            // 0 gets "[n c]" unless _scontaPenPart applies to its uscite. A lane
                            // with TdaFine above 0 has its name and total boxes turned Maroon
                            // instead. A TdaFine 0 lane with _scontaPenPart applying gets neither.
                            if (terminagiro && !_qual && _garozzo && _timeRace > 0)
                            {
                                for (int y = 0; y < 6; y++)
                                {
                                    if ((Pilo[y].TdaFine == 0)
                                        && (_uscite <= 0 || !_scontaPenPart || Pilo[y].uscite <= 0))
                                    {
                                        ControlUnit.programma(serial_cu, "[" + (y + 1).ToString() + "c]");
                                    }
                                    else
                                    {
                                        if (Pilo[y].TdaFine > 0)
                                        {
                                            nomiarr[y].BackColor = Color.Maroon;
                                            ttotArr[y].BackColor = Color.Maroon;
                                        }
                                    }
                                }
                            }
                            ControlUnit.programma(serial_cu, "[mn]");
                            screen.Text = "-";
                            // Lanes with uscite above 0 get "[n s]", a datadanno stamp and a
                            // cleared hofattofalsa, so a later false start counts again. Lanes
                            // with none get "[n c]" only when terminagiro is off.
                            if (_uscite > 0 && _scontaPenPart && _garozzo)
                            {
                                for (int j = 0; j < 6; j++)
                                {
                                    if (Pilo[j].uscite > 0)
                                    {
                                        ControlUnit.programma(serial_cu, "[" + (j + 1).ToString() + "s]");
                                        Pilo[j].datadanno = System.DateTime.Now;
                                        Pilo[j].hofattofalsa = false;
                                    }
                                    if (Pilo[j].uscite == 0 && !terminagiro)
                                    {
                                        ControlUnit.programma(serial_cu, "[" + (j + 1).ToString() + "c]");
                                    }
                                }
                            }
                        }

                        // When _start is true and _scontaPauPau... is on — correction: with
                        // _scontaPenPau on, each lane with uscite above 0 gets "[n s]". If
                        // _scontaPenPart is also on, only lanes with scontapar get datadanno and
                        // scontaPau; otherwise every such lane gets them.
                        if (_start && _scontaPenPau && _uscite > 0)
                        {
                            for (int j = 0; j < 6; j++)
                            {
                                if (Pilo[j].uscite > 0)
                                {
                                    ControlUnit.programma(serial_cu, "[" + (j + 1).ToString() + "s]");
                                    if (_scontaPenPart)
                                    {
                                        if (Pilo[j].scontapar)
                                        {
                                            Pilo[j].datadanno = System.DateTime.Now;
                                            Pilo[j].scontaPau = true;
                                            //scontata da penalità falsa partenza
                                        }
                                    }
                                    else
                                    {
                                        Pilo[j].datadanno = System.DateTime.Now;
                                        Pilo[j].scontaPau = true;
                                    }
                                }
                            }
                        }

                        // With _start, terminagiro and _finegara all set, each lane flagged
                        // finegara gets "[n s]".
                        if (_start && terminagiro && _finegara)
                        {
                            for (int j = 0; j < 6; j++)
                            {
                                if (Pilo[j].finegara)
                                {
                                    ControlUnit.programma(serial_cu, "[" + (j + 1).ToString() + "s]");
                                }
                            }
                        }

                        // "[sl]" is written straight to the port rather than through
                        // ControlUnit.programma, after every lane command above has been sent.
                        serial_cu.Write("[sl]");
                        // Refreshes all six uscite labels and recolours each panel. indanno takes
                        // precedence with DarkSlateGray; otherwise a lane at or over _uscite is
                        // DarkRed, one short of it gets a fixed RGB colour, and any other lane is
                        // Transparent. Example with _uscite 3: a lane at 3 is DarkRed, a lane at 2
                        // gets the fixed colour, and lanes at 0 or 1 are Transparent.
                        if (_uscite > 0)
                        {
                            usciteA.Text = Pilo[0].uscite.ToString();
                            usciteB.Text = Pilo[1].uscite.ToString();
                            usciteC.Text = Pilo[2].uscite.ToString();
                            usciteD.Text = Pilo[3].uscite.ToString();
                            usciteE.Text = Pilo[4].uscite.ToString();
                            usciteF.Text = Pilo[5].uscite.ToString();
                            for (int j = 0; j < 6; j++)
                            {
                                if (Pilo[j].indanno)
                                {
                                    driverGroupBoxes[j].BackColor = System.Drawing.Color.DarkSlateGray;
                                }
                                else
                                {
                                    if (Pilo[j].uscite >= _uscite)
                                    {
                                        driverGroupBoxes[j].BackColor = System.Drawing.Color.DarkRed;
                                    }
                                    else
                                    {
                                        if (Pilo[j].uscite + 1 == _uscite)
                                        {
                                            driverGroupBoxes[j].BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(46)))), ((int)(((byte)(1)))));
                                        }
                                        else
                                        {
                                            driverGroupBoxes[j].BackColor = System.Drawing.Color.Transparent;
                                        }
                                    }
                                }
                            }
                        }

                        // When the light window reports variazioni in a _garozzo session without
                        // _qual, each lane's lap and sector boxes are compared with its record.
                        // Only a lane whose text differs is recalculated and redisplayed.
                        if (semaforo.variazioni)
                        {
                            for (int j = 0; j < 6; j++)
                            {
                                if (_garozzo && !_qual)
                                {
                                    if ((giriArr[j].Text != Pilo[j].Lap.ToString()) || (settArr[j].Text != Pilo[j].Settore.ToString()))
                                    {
                                        calcoloposArr(Pilo[j], false);

                                        giriArr[j].Text = Pilo[j].Lap.ToString();
                                        if (!scrivoCG)
                                        {
                                            settArr[j].Text = Pilo[j].Settore.ToString();
                                        }
                                        // A lane reaching _giri is flagged finegara, its picture
                                        // is shown and TempoP is added to TempoT. With _f1mod, a
                                        // lane in position 1 also sets the session's _finegara.
                                        // Example: with _giri 20, Lap 20 qualifies and Lap 19 does
                                        // not.
                                        if (Pilo[j].Lap >= _giri)
                                        {
                                            Pilo[j].finegara = true;
                                            picArr[j].Visible = true;
                                            if ((Pilo[j].Pos == 1) && _f1mod)
                                                _finegara = true;
                                            Pilo[j].TempoT += Pilo[j].TempoP;
                                        }
                                    }
                                }
                            }
                        }

                        // chiudosema ends the closing block for this sequence, and temposema
                        // stamps when the lights finished.
                        chiudosema = true;
                        temposema = System.DateTime.Now;

                        // A pending _tOff is dropped when AccettaOff is checked.
                        if (AccettaOff.Checked && _tOff)
                        {
                            _tOff = false;
                        }
                        // The MsgApp/OFF file is kept while Globals.porcOff is set, and any error
                        // from the delete is ignored.
                        try // RIMUOVO LO STOP SE PRESENTE
                        {
                            if (System.IO.File.Exists("MsgApp/OFF"))
                            {
                                if (!FenvaNex.Globals.porcOff)
                                    System.IO.File.Delete("MsgApp/OFF");
                            }
                        }
                        catch
                        {
                        }

                        // After the lights, the menu strip goes from Red to Aqua for a _garozzo
                        // session with _qual, Yellow for one without it, and DarkGray when
                        // _garozzo is false.
                        if (_garozzo)
                        {
                            menuStrip1.BackColor = _qual ? System.Drawing.Color.Aqua : System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            menuStrip1.BackColor = System.Drawing.Color.DarkGray;
                        }

                        // A timed _garozzo session starts both tempogara and tempogaragiri. The
                        // next block then sees _start true and is skipped, so a session without
                        // _timeRace sets only tempogaragiri. Both paths raise timer1 to at least
                        // 40 ms: 25 becomes 40, while 60 stays 60.
                        if (_timeRace > 0 && _garozzo && !_start)
                        {
                            tempogara = System.DateTime.Now;
                            tempogaragiri = System.DateTime.Now;
                            _start = true;
                            if (timer1.Interval < 40)
                            {
                                timer1.Interval = 40;
                                PlaceholderMenuItem.Text = "40";
                            }
                        }

                        if (!_start && _garozzo)
                        {
                            _start = true;
                            tempogaragiri = System.DateTime.Now;
                            if (timer1.Interval < 40)
                            {
                                timer1.Interval = 40;
                                PlaceholderMenuItem.Text = "40";
                            }
                        }
                        // sema is cleared whatever ran above, because the opening block needs it
                        // false before a new sequence can begin.
                        sema = false;
                    }
                }
        }

        /// <summary>
        /// Gives positions to hidden panels after the highest position held by a visible panel.
        /// Positions outside 1 to 6 are ignored. Example: visible drivers in positions 1 and 2
        /// give hidden lanes 3, 4, 5 and 6.
        /// </summary>
        private void assgnoTuttePos()
        {
            // Post[k] holds the ID of the visible lane in position k+1. If two visible lanes share
            // a position, the later lane's ID replaces the earlier one.
            int[] Post = { 0, 0, 0, 0, 0, 0 };
            for (int il = 0; il < 6; il++)
            {
                Piloti p1 = Pilo[il];
                if (driverGroupBoxes[il].Visible)
                {
                    switch (p1.Pos)
                    {
                        case 1:
                            Post[0] = p1.ID;
                            break;

                        case 2:
                            Post[1] = p1.ID;
                            break;

                        case 3:
                            Post[2] = p1.ID;
                            break;

                        case 4:
                            Post[3] = p1.ID;
                            break;

                        case 5:
                            Post[4] = p1.ID;
                            break;

                        case 6:
                            Post[5] = p1.ID;
                            break;
                    }
                }
            }

            // maxpos is the highest slot whose ID is above 0. A visible lane with ID 0 therefore
            // does not count, and empty slots below maxpos are left as gaps. Example: visible
            // lanes at positions 2 and 5 give maxpos 5.
            int maxpos = 0;
            for (int u = 0; u < 6; u++)
            {
                if (Post[u] > 0)
                {
                    maxpos = u + 1;
                }
            }
            // Hidden lanes take consecutive numbers in lane order starting at maxpos+1, and these
            // can go past 6. Example: with a visible lane at 6 and two hidden lanes, the hidden
            // ones get 7 and 8.
            int newpos = maxpos + 1;
            for (int a = 0; a < 6; a++)
            {
                if (!driverGroupBoxes[a].Visible)
                {
                    Pilo[a].Pos = newpos;
                    newpos++;
                }
            }
        }

        /// <summary>
        /// Moves each lane's panel to the SectorPoint for its position, but only when all of
        /// positions 1 to 6 are held. Duplicates or out-of-range values leave the layout unchanged;
        /// for example, two lanes in position 2 leave some position empty, so nothing moves.
        /// </summary>
        private void riordino()
        {
            Boolean p1insieme = false;
            Boolean p2insieme = false;
            Boolean p3insieme = false;
            Boolean p4insieme = false;
            Boolean p5insieme = false;
            Boolean p6insieme = false;

            for (int u = 0; u < 6; u++)
            {
                switch (Pilo[u].Pos)
                {
                    case 1:
                        p1insieme = true;
                        break;

                    case 2:
                        p2insieme = true;
                        break;

                    case 3:
                        p3insieme = true;
                        break;

                    case 4:
                        p4insieme = true;
                        break;

                    case 5:
                        p5insieme = true;
                        break;

                    case 6:
                        p6insieme = true;
                        break;
                }
            }

            if (p1insieme & p2insieme & p3insieme & p4insieme & p5insieme & p6insieme)
            {
                for (int u = 0; u < 6; u++)
                {
                    switch (Pilo[u].Pos)
                    {
                        case 1:
                            driverGroupBoxes[u].Location = SectorPoint1;
                            break;

                        case 2:
                            driverGroupBoxes[u].Location = SectorPoint2;
                            break;

                        case 3:
                            driverGroupBoxes[u].Location = SectorPoint3;
                            break;

                        case 4:
                            driverGroupBoxes[u].Location = SectorPoint4;
                            break;

                        case 5:
                            driverGroupBoxes[u].Location = SectorPoint5;
                            break;

                        case 6:
                            driverGroupBoxes[u].Location = SectorPoint6;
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
        /// OrdinamentoID is cleared only when both options are checked, so at most one stays
        /// checked. The configuration is saved on every click either way.
        /// </summary>
        private void OrdinamentoPos_Click(object sender, EventArgs e)
        {
            if (OrdinamentoPos.Checked && OrdinamentoID.Checked)
            {
                OrdinamentoID.Checked = false;
            }
            salvaconfig();
        }

        /// <summary>
        /// The same rule in the other direction: a checked OrdinamentoID clears OrdinamentoPos, and
        /// the configuration is saved each time.
        /// </summary>
        private void OrdinamentoID_Click(object sender, EventArgs e)
        {
            if (OrdinamentoID.Checked && OrdinamentoPos.Checked)
            {
                OrdinamentoPos.Checked = false;
            }

            salvaconfig();
        }

        /// <summary>
        /// Moves a label's text colour one step through Black, Orange, Red, Blue, ForestGreen, Gray
        /// and back to Black. Each match returns at once, so a call moves only one step. A colour
        /// outside this cycle is left unchanged.
        /// </summary>
        private void coloralabel(Label x)
        {
            if (x.ForeColor == Color.Black)
            {
                x.ForeColor = Color.Orange;
                return;
            }
            if (x.ForeColor == Color.Orange)
            {
                x.ForeColor = Color.Red;
                return;
            }
            if (x.ForeColor == Color.Red)
            {
                x.ForeColor = Color.Blue;
                return;
            }
            if (x.ForeColor == Color.Blue)
            {
                x.ForeColor = Color.ForestGreen;
                return;
            }
            if (x.ForeColor == Color.ForestGreen)
            {
                x.ForeColor = Color.Gray;
                return;
            }
            if (x.ForeColor == Color.Gray)
            {
                x.ForeColor = Color.Black;
                return;
            }
        }

        /// <summary>
        /// Each handler cycles one DriverId label. Both a label2 click and a label10 double click
        /// cycle DriverId2.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            coloralabel(DriverId2);
        }

        private void label1_Click(object sender, EventArgs e)
        {
            coloralabel(DriverId1);
        }

        private void Tank1_Click(object sender, EventArgs e)
        {
        }

        private void usciteB_Click(object sender, EventArgs e)
        {
        }

        private void label16_Click(object sender, EventArgs e)
        {
            coloralabel(DriverId3);
        }

        /// <summary>
        /// Passes the current _garozzo and _qual values, so the reset keeps the same session flags.
        /// </summary>
        private void resettaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            resetta(_garozzo, _qual);
        }

        private void label27_Click(object sender, EventArgs e)
        {
            coloralabel(DriverId4);
        }

        private void label18_Click(object sender, EventArgs e)
        {
            coloralabel(DriverId5);
        }

        private void label33_Click(object sender, EventArgs e)
        {
            coloralabel(DriverId6);
        }

        private void label10_DoubleClick(object sender, EventArgs e)
        {
            coloralabel(DriverId2);
        }

        /// <summary>
        /// Captures the working area of this form's screen as a PNG named from the current time,
        /// saved under Screen relative to the working directory. The status box then reports the
        /// file.
        /// </summary>
        private void catturaSchermataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Rectangle res = Screen.FromControl(this).WorkingArea;
            float width = (float)res.Width;
            float height = (float)res.Height;
            System.Drawing.Point topLeftCopyToPoint = new System.Drawing.Point(0, 0);
            // The bitmap is sized by getScalingFactor. Example: a 1920 by 1040 working area with a
            // factor of 1.5 gives a bitmap of 2880 by 1560.
            float wtot = width * getScalingFactor();
            height = height * getScalingFactor();
            using Bitmap screenShot = new Bitmap((int)wtot, (int)height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics copia = Graphics.FromImage(screenShot))
                copia.CopyFromScreen(res.Location, topLeftCopyToPoint, screenShot.Size, CopyPixelOperation.SourceCopy);

            screen.Text = "Tab_" + System.DateTime.Now.ToString("yyMMdd-HHmmss") + ".png salvato";
            screenShot.Save("Screen/sessione" + System.DateTime.Now.ToString("yyMMdd-HHmmss") + ".png");
        }

        /// <summary>
        /// Ratio of physical to logical desktop height, 1.0 when no scaling applies.
        /// </summary>
        private float getScalingFactor()
        {
            // Both heights are read from the desktop device context, and ReleaseHdc pairs with
            // GetHdc before the Graphics is disposed. Example: a physical height of 1620 over a
            // logical height of 1080 gives 1.5.
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            IntPtr desktop = g.GetHdc();
            int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
            int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
            g.ReleaseHdc(desktop);
            g.Dispose();

            return (float)PhysicalScreenHeight / (float)LogicalScreenHeight;
        }

        /// <summary>
        /// Changing the session type is refused while the first open Form1 has rotazione[0] above 0
        /// and its button2 disabled. Otherwise resetta gets false, true, in the order
        /// resettaToolStripMenuItem_Click uses for _garozzo and _qual.
        /// </summary>
        private void qUALIFICAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first Form1 found is checked. Any exception during the scan is
                // swallowed, and the reset still goes ahead.
                foreach (Form fns in Application.OpenForms)
                {
                    if (fns is Form1)
                    {
                        Form1 modulo1 = fns as Form1;
                        if (modulo1.rotazione[0] > 0 && !modulo1.button2.Enabled)
                        {
                            MessageBox.Show(isItalian ? "Rotazione attiva, non puoi cambiare tipo di sessione" : "Rotation is active, you cannot change type of session"
                                            , isItalian ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        break;
                    }
                }
            }
            catch
            {
            }
            resetta(false, true);
        }

        private void gARAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This option checks only qualifyStarted, not the rotation state, before resetting
            // with true, false.
            if (qualifyStarted)
            {
                MessageBox.Show(isItalian ? "Qualifica attiva, non puoi cambiare tipo di sessione" : "Qualify is active, you cannot change type of session"
                                            , isItalian ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            resetta(true, false);
        }

        /// <summary>
        /// Both the rotation guard and the qualifyStarted guard must pass before the reset with
        /// false, false.
        /// </summary>
        private void pRATICAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Form fns in Application.OpenForms)
                {
                    if (fns is Form1)
                    {
                        Form1 modulo1 = fns as Form1;
                        if (modulo1.rotazione[0] > 0 && !modulo1.button2.Enabled)
                        {
                            MessageBox.Show(isItalian ? "Rotazione attiva, non puoi cambiare tipo di sessione" : "Rotation is active, you cannot change type of session"
                                            , isItalian ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // qualifyStarted is tested inside the Form1 loop, so it is checked only
                        // when a Form1 is open; with none open, the reset runs.
                        if (qualifyStarted)
                        {
                            MessageBox.Show(isItalian ? "Qualifica attiva, non puoi cambiare tipo di sessione" : "Qualify is active, you cannot change type of session"
                                            , isItalian ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        break;
                    }
                }
            }
            catch
            {
            }
            resetta(false, false);
        }

        /// <summary>
        /// Nothing in here runs while reset is set. Otherwise a rotation warning can cancel the
        /// close; if it does not, Form1 is updated, the control unit gets its commands and the
        /// child windows are closed.
        /// </summary>
        private void Principale_FormClosing(object sender, FormClosingEventArgs e) //Evento di chiusura modulo
        {
            if (!reset)
            {
                try
                {
                    foreach (Form fns in Application.OpenForms)
                    {
                        if (fns is Form1)
                        {
                            Form1 modulo1 = fns as Form1;
                            // Answering No sets e.Cancel and returns at once, so the form stays
                            // open and no cleanup runs. Answering Yes only shows recovery advice,
                            // and closing continues.
                            if (modulo1.rotazione[0] > 0 && !modulo1.button2.Enabled && !riss && !reset)
                            {
                                DialogResult dockrot = MessageBox.Show(isItalian ? "ROTAZIONE ATTIVA: Per riavviare la sessione senza chiudere premi su 'Configurazione -> resetta'.  Chiudendo comprometterai la rotazione. Confermi la chiusura?"
                                    : "Rotation is active, by closing you will lose all data. Are you sure to close Time table?",
                                                                isItalian ? "ATTENZIONE - ROTAZIONE ATTIVA" : "WARNING!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                if (dockrot == DialogResult.No)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                else
                                if (dockrot == DialogResult.Yes)
                                {
                                    MessageBox.Show(isItalian ? "Hai compromesso la rotazione in corso. Per ripristinare l'ultima manche valida riavvia Bistlap, spunta 'AVVIA ROTAZIONE' e apri il tabellone dei tempi. Ti verrà chiesto se vuoi ripristinare la rotazione precendente."
                                        : "For restart rotation, reload QuadalioLap. If you want to continue with previus rotation flag 'START ROTATION' and then open time table.",
                                                                isItalian ? "INFORMAZIONE RIPRISTINO" : "RECOVERY INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }

                            // Form1's power button is set and it is given this form's screen.
                            // Focus moves to Form1 only when riss is false.
                            modulo1.power.Image = global::FenvaNex.Properties.Resources.powerON;
                            modulo1.power.Text = "OFF";
                            modulo1.monitor = Screen.FromControl(this);
                            if (!riss)
                            {
                                modulo1.Focus();
                            }
                            break;
                        }
                    }
                }
                catch
                {
                }
                // These commands are sent even if the Form1 scan threw, because exceptions there
                // are swallowed.
                ControlUnit.programma(serial_cu, "[s]");

                // With _real, each lane's progPrest returns to 0 and the lane gets _basepower, the
                // same command that case 0 of the nome handlers sends.
                if (_real)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        Pilo[j].progPrest = 0;
                        ControlUnit.programma(serial_cu, "[" + (j + 1).ToString() + "]" + _basepower.ToString());
                    }
                }
                if (startNoticeForm != null)
                {
                    startNoticeForm.Close();
                }
                // timeTableForm.close is set before Close, and the table is left open when riss is
                // set.
                if (timeTableForm != null && !riss)
                {
                    timeTableForm.close = true;
                    timeTableForm.Close();
                }
                // timer1_stat is cleared and the window is set to state 0 before it closes.
                if (semaforo != null)
                {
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

        /// <summary>
        /// A check on PratPos clears pratID when both are checked, and the configuration is saved
        /// on every click.
        /// </summary>
        private void PratPos_Click(object sender, EventArgs e)
        {
            if (PratPos.Checked && pratID.Checked)
            {
                pratID.Checked = false;
            }
            salvaconfig();
        }

        /// <summary>
        /// This tests the same condition as PratPos_Click but clears PratPos, so the box just
        /// clicked is the one that stays checked.
        /// </summary>
        private void pratID_Click(object sender, EventArgs e)
        {
            if (PratPos.Checked && pratID.Checked)
            {
                PratPos.Checked = false;
            }
            salvaconfig();
        }

        /// <summary>
        /// Steps lane 1 one level back. It runs only when progPrest is above 0, _real, _danni and
        /// _uscitedanni are all off, and speedControl is on.
        /// </summary>
        private void nome1_Click(object sender, EventArgs e)
        {
            if (Pilo[0].progPrest > 0 && !_real && !_danni && speedControl && !_uscitedanni)
            {
                // A progPrest of n maps to _basepower minus 10 times n. Example: 3 becomes 2, the
                // menu item reads "+L 1: 8", and with _basepower 100 the unit gets "[1]80".
                Pilo[0].progPrest--;
                PlaceholderMenuItem.Text = "+L 1: " + (10 - System.Math.Abs(Pilo[0].progPrest));
                PlaceholderMenuItem.ForeColor = Color.DarkGreen;
                // Only values 0 to 9 have a case. A value of 10 or more after the decrement sends
                // no command, although the menu text still changes.
                switch (Pilo[0].progPrest)
                {
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + _basepower.ToString());
                        // The 20 ms sleep runs on the UI thread, so the form pauses after each
                        // command.
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 1:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + (_basepower - 10).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 2:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + (_basepower - 20).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 3:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + (_basepower - 30).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 4:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + (_basepower - 40).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 5:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + (_basepower - 50).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 6:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + (_basepower - 60).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 7:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + (_basepower - 70).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 8:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + (_basepower - 80).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 9:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + (_basepower - 90).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                }
            }
        }

        /// <summary>
        /// The lane 2 version: commands start with "[2]" and the menu item reads "+L 2: " followed
        /// by 10 minus progPrest.
        /// </summary>
        private void nome2_Click(object sender, EventArgs e)
        {
            if (Pilo[1].progPrest > 0 && !_real && !_danni && speedControl && !_uscitedanni)
            {
                Pilo[1].progPrest--;
                PlaceholderMenuItem.Text = "+L 2: " + (10 - System.Math.Abs(Pilo[1].progPrest));
                PlaceholderMenuItem.ForeColor = Color.DarkGreen;

                switch (Pilo[1].progPrest)
                {
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + (2).ToString() + "]" + _basepower.ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 1:
                        ControlUnit.programma(serial_cu, "[" + (2).ToString() + "]" + (_basepower - 10).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 2:
                        ControlUnit.programma(serial_cu, "[" + (2).ToString() + "]" + (_basepower - 20).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 3:
                        ControlUnit.programma(serial_cu, "[" + (2).ToString() + "]" + (_basepower - 30).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 4:
                        ControlUnit.programma(serial_cu, "[" + (2).ToString() + "]" + (_basepower - 40).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 5:
                        ControlUnit.programma(serial_cu, "[" + (2).ToString() + "]" + (_basepower - 50).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 6:
                        ControlUnit.programma(serial_cu, "[" + (2).ToString() + "]" + (_basepower - 60).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 7:
                        ControlUnit.programma(serial_cu, "[" + (2).ToString() + "]" + (_basepower - 70).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 8:
                        ControlUnit.programma(serial_cu, "[" + (2).ToString() + "]" + (_basepower - 80).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 9:
                        ControlUnit.programma(serial_cu, "[" + (2).ToString() + "]" + (_basepower - 90).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                }
            }
        }

        /// <summary>
        /// The lane 3 version, sending "[3]" followed by the reduced power. Example: progPrest 1
        /// becomes 0 and sends _basepower unchanged.
        /// </summary>
        private void nome3_Click(object sender, EventArgs e)
        {
            if (Pilo[2].progPrest > 0 && !_real && !_danni && speedControl && !_uscitedanni)
            {
                Pilo[2].progPrest--;
                PlaceholderMenuItem.Text = "+L 3: " + (10 - System.Math.Abs(Pilo[2].progPrest));
                PlaceholderMenuItem.ForeColor = Color.DarkGreen;

                switch (Pilo[2].progPrest)
                {
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + (3).ToString() + "]" + _basepower.ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 1:
                        ControlUnit.programma(serial_cu, "[" + (3).ToString() + "]" + (_basepower - 10).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 2:
                        ControlUnit.programma(serial_cu, "[" + (3).ToString() + "]" + (_basepower - 20).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 3:
                        ControlUnit.programma(serial_cu, "[" + (3).ToString() + "]" + (_basepower - 30).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 4:
                        ControlUnit.programma(serial_cu, "[" + (3).ToString() + "]" + (_basepower - 40).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 5:
                        ControlUnit.programma(serial_cu, "[" + (3).ToString() + "]" + (_basepower - 50).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 6:
                        ControlUnit.programma(serial_cu, "[" + (3).ToString() + "]" + (_basepower - 60).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 7:
                        ControlUnit.programma(serial_cu, "[" + (3).ToString() + "]" + (_basepower - 70).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 8:
                        ControlUnit.programma(serial_cu, "[" + (3).ToString() + "]" + (_basepower - 80).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;

                    case 9:
                        ControlUnit.programma(serial_cu, "[" + (3).ToString() + "]" + (_basepower - 90).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                }
            }
        }
    }
}
