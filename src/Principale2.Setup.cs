/*
 * Builds the live timing window: its constructor reads the saved options, stores the session
 * settings it is given, and sets up six driver slots before the first timer tick. Settings come
 * from several places in a fixed order: key lines in confTab.cfg, the constructor's parameters,
 * per-slot values in consumi.txt and riporti.txt, data carried over from an open Form1, and best
 * times in Sessione.tem. After that it fills parallel arrays of labels, bars and pictures indexed
 * by slot, so slot i in Pilo, nomiarr, tankArr and the rest is always the same driver. It then
 * sets the menu and header text for the language and session type, and starts timer1 last.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic;
using FenvaNex.Properties;
using System.Speech.Synthesis;
using Microsoft.Win32;
using System.Collections;
using System.Management;
using static System.Math;

namespace FenvaNex
{
    public partial class Principale2 : Form
    {
		#region PAR
		/// <summary>
		/// Four sector times, loaded from the sett1: to sett4: lines of Sessione.tem when _savelap
		/// and _garozzo are both set; otherwise they stay 0.
		/// </summary>
		int[] sectorTimes = new int[4] {0,0,0,0};
        /// <summary>
        /// Six separate Piloti objects, which the constructor puts into Pilo in order A to F, so
        /// PilotA is always Pilo[0] and PilotF is Pilo[5].
        /// </summary>
        Piloti PilotA = new Piloti();
		Piloti PilotB = new Piloti();
		Piloti PilotC = new Piloti();
		Piloti PilotD = new Piloti();
		Piloti PilotE = new Piloti();
		Piloti PilotF = new Piloti();
		/// <summary>
		/// Slot table used by every per-driver loop; index 0-5 matches the index of every per-slot
		/// control array filled in the constructor, and Pilo[i].ID is set to i + 1.
		/// </summary>
		Piloti[] Pilo = new Piloti[6];
		
		ArrayList StocazzoArr = new ArrayList();
		ArrayList TeleArr = new ArrayList();
		
		PictureBox[] picFinArr;
		PictureBox[] picBoxArr;
		ProgressBar[] tankArr;
		Label[] tsett1Arr;
		Label[] ttotArr;
		Label[] bestArr;
		Label[] gapArr;
		Label[] settArr;
		Label[] giriArr;
		Label[] posArr;
		Label[] nomiarr;
		Label[] tgiroArr;
		/// <summary>
		/// The only control array created at declaration; the constructor fills it with BoxLabel1
		/// to BoxLabel6, and it shows each slot's soste count when fuel mode is on.
		/// </summary>
		Label[] contsost = new Label[6];
		Label[] veloArr;
		myGroupBoxz[] driverGroupBoxes;
		PictureBox[] picArr;
		TextBox[] driverNameBoxes;
		PictureBox[] picChiArr;
		/// <summary>
		/// Set to false when the default speech voice's culture does not start with "en"; this is
		/// checked only when the voice option is on.
		/// </summary>
		bool isEnglish = true;
		Random rnd = new Random();
		/// <summary>
		/// Overwritten with Form1.ita when a Form1 is open. When it is false, the English menu and
		/// header texts are used.
		/// </summary>
		bool isItalian = true;
		/// <summary>
		/// Default factor 1, replaced by the number after "convvel:" in confTab.cfg.
		/// </summary>
		double _convvel=1;
		/// <summary>
		/// Default 0.25, replaced by the number after "mtSpTrap:" in confTab.cfg.
		/// </summary>
		double speedTrapMultiplier=0.25;
		/// <summary>
		/// Read from "tfuel:" and clamped to 40..400; for example 500 becomes 400 and 10 becomes
		/// 40.
		/// </summary>
		int _velFuel = 150;
		/// <summary>
		/// Read from "xfuel:" and clamped to 1..5.
		/// </summary>
		int _xFuel = 2;
		bool _mostra = true;
		int _tempostgo = 1;
		int _tempostpau = 1;
		ArrayList tempiqualarr = new ArrayList();
		ArrayList TeleAvArr = new ArrayList();
		ArrayList ArrClassGen = new ArrayList();
		/// <summary>
		/// Six per-slot counters, all starting at zero.
		/// </summary>
		int[] uscinit = new int[6] { 0,0,0,0,0,0};
		/// <summary>
		/// Per-slot values that start at 10. The constructor sets them again to 10 and may then
		/// overwrite them from consumi.txt in steps of 10, from 0 to 100.
		/// </summary>
		int[] _cons = new int[6] {0,0,0,0,0,0 };
		/// <summary>
		/// Default 1001, replaced by the number after "ledl:" in confTab.cfg.
		/// </summary>
		double _velox = 1001;
		int[] TdaPrimo = new int[6] { 0, 0, 0, 0, 0, 0 };

        /// <summary>
        /// Stays true unless confTab.cfg holds a line starting with "Preci:False".
        /// </summary>
        bool preciso = true;

        int[] dimchar = new int[6] { 0, 0, 0, 0, 0, 0 };
        int[] dimcharLastInt = new int[6] { 0, 0, 0, 0, 0, 0 };
        #endregion

        /// <summary>
        /// Takes the open serial link, session options and per-slot inputs. nomi, picar and carbIn
        /// are read at indexes 0 to 5, so each needs at least six entries, and serial must not be
        /// null because IsOpen is read from it. The order of the steps matters: values read from
        /// files are later overwritten by data carried over from Form1, and fuel-based tank values
        /// are overwritten by the speedControl defaults.
        /// </summary>
        public Principale2(SerialPort serial, int settori, int avvisoB, bool gara, int giri, TextBox[] nomi, bool f1m, int usc, bool vox,PictureBox[] picar,bool qual,int speedtrap,int cmpista,int temmin,int[] confSett,bool fuel, bool saveLap, bool saveDatiRota, int timerace, int tempofuel, int[] carbIn, bool real, bool damage, bool ultra, int fuelperf, bool stgo, bool uscitedanni, int basepowerT,int pasec,bool scrCG,bool terminalap,bool falsap,bool respaut,bool usrele)
        {
			// Timer period in milliseconds; 40 unless confTab.cfg holds "tmint:", and it also sets
			// _stdan below.
			int basetimer = 40;
            
            InitializeComponent();
			try
			{
				using StreamReader sr = new StreamReader("confTab.cfg");
				string line;
                while ((line = sr.ReadLine()) != null)
                {
					// Each check compares a fixed-length prefix of the line with a key. Min keeps
					// Substring in range on short lines, so a short line simply fails the test,
					// and any text after the key is ignored. A line such as "OrdinamentoPos:True"
					// also clears OrdinamentoID, which keeps the two menu checks exclusive.
					if (line.Substring(0, Min(line.Length, 19)) == "OrdinamentoPos:True") { OrdinamentoPos.Checked = true; OrdinamentoID.Checked = false; }
                    if (line.Substring(0, Min(line.Length, 12)) == "PratPos:True") { PratPos.Checked = true; pratID.Checked = false; }
                    if (line.Substring(0, Min(line.Length, 9)) == "Dist:True") { daChiPrecedeToolStripMenuItem.Checked = true; dalPrimoToolStripMenuItem.Checked = false; }
                    // Most keys only move a setting away from its default, such as a menu check
                    // set at design time. A missing line leaves the default in place, and lines
                    // matching no key are ignored.
                    if (line.Substring(0, Min(line.Length, 11)) == "Preci:False") { preciso = false; }

                    if (line.Substring(0, Min(line.Length, 11)) == "sfxit:False") { toolStripMenuItem1.Checked = false; }
					if (line.Substring(0, Min(line.Length, 11)) == "sfxgm:False") { giroMiglioreToolStripMenuItem.Checked = false; }
                    if (line.Substring(0, Min(line.Length, 12)) == "sfxgmp:False") { giroMigliorePilotaToolStripMenuItem.Checked = false; }
                    if (line.Substring(0, Min(line.Length, 11)) == "sfxug:False") { ultimoGiroToolStripMenuItem.Checked = false; }
					if (line.Substring(0, Min(line.Length, 11)) == "sfxfg:False") { fineSessioneToolStripMenuItem.Checked = false; }
					if (line.Substring(0, Min(line.Length, 9)) == "sfxd:True") { dannoAutoToolStripMenuItem.Checked = true; }
					if (line.Substring(0, Min(line.Length, 11)) == "sfxgl:False") { giroLentoToolStripMenuItem.Checked = false; }
					// Turns on _sountspdtrp; no line in this file turns it off again.
					if (line.Substring(0, Min(line.Length, 12)) == "sfxspdt:True") { _sountspdtrp = true; }
					if (line.Substring(0, Min(line.Length, 13)) == "sfxsema:False") { beepSemaforoToolStripMenuItem.Checked = false; }

                    if (line.Substring(0, Min(line.Length, 8)) == "convvel:") { _convvel = Convert.ToDouble(line.Substring(8, line.Length - 8));}
                    if (line.Substring(0, Min(line.Length, 9)) == "mtSpTrap:") { speedTrapMultiplier = Convert.ToDouble(line.Substring(9, line.Length - 9));}

                    // Reading "tmint:20" sets basetimer to 20, which later gives timer1.Interval =
                    // 20 and _stdan = 2000.
                    if (line.Substring(0, Min(line.Length, 6)) == "tmint:") { basetimer = Convert.ToInt32(line.Substring(6, line.Length - 6));}
                    if (line.Substring(0, Min(line.Length, 6)) == "tfuel:") { _velFuel = Convert.ToInt32(line.Substring(6, line.Length - 6)); if (_velFuel < 40) { _velFuel = 40; } if (_velFuel > 400) { _velFuel = 400; } }
                    // Values below 1 become 0 and values above 25 become 25, so the stored value
                    // is always 0 or between 1 and 25.
                    if (line.Substring(0, Min(line.Length, 9)) == "fuelgiro:") { fuelgiro = Convert.ToInt32(line.Substring(9, line.Length - 9)); if (fuelgiro < 1) { fuelgiro = 0; } if (fuelgiro > 25) { fuelgiro = 25; } }
                    // Clamped to 1..5, so "xfuel:9" gives 5 and "xfuel:0" gives 1.
                    if (line.Substring(0, Min(line.Length, 6)) == "xfuel:") { _xFuel =  Convert.ToInt32(line.Substring(6, line.Length - 6));if (_xFuel < 1) { _xFuel = 1; } if (_xFuel > 5) { _xFuel = 5; } }
                    // Stored as read, with no range check.
                    if (line.Substring(0, Min(line.Length, 6)) == "tStGo:") { _tempostgo = Convert.ToInt32(line.Substring(6, line.Length - 6)); }
                    if (line.Substring(0, Min(line.Length, 6)) == "tStPa:") { _tempostpau = Convert.ToInt32(line.Substring(6, line.Length - 6)); }

                    // Zero stays zero, 1-9 is raised to 10 and anything above 120 is capped at
                    // 120; for example "pasec:5" gives 10. Negative values are left as they are.
                    if (line.Substring(0, Min(line.Length, 6)) == "pasec:") { _paurip = Convert.ToInt32(line.Substring(6, line.Length - 6)); if (_paurip > 120) { _paurip = 120; } if (_paurip > 0 && _paurip<10) { _paurip = 10; } }

                    if (line.Substring(0, Min(line.Length, 12)) == "mostra:False") { mostraGiritempoSessioneToolStripMenuItem.Checked = false; }
                    if (line.Substring(0, Min(line.Length, 13)) == "mtgrande:True") { mostraTempoRimanenteIngranditoToolStripMenuItem.Checked = true; }

                    if (line.Substring(0, Min(line.Length, 13)) == "AppSmart:True") { AppVocale.Checked = true; }
                    if (line.Substring(0, Min(line.Length, 12)) == "AppStop:True") { AccettaOff.Checked = true; }

                    // The PenPau test heads an else-if chain. The keys below it are checked only
                    // when a line does not start with "PenPau:True", and a line can set at most
                    // one of them.
                    if (line.Substring(0, Min(line.Length, 13)) == "PenStart:True") { _scontaPenPart = true; }
                    if (line.Substring(0, Min(line.Length, 11)) == "PenPau:True") { _scontaPenPau = true; }
                    else if (line.Substring(0, Min(line.Length, 12)) == "ResetFP:True") { _resetFalseStart = true; }
                    else if (line.Substring(0, Min(line.Length, 5)) == "ledl:") { _velox = Convert.ToDouble(line.Substring(5, line.Length - 5)); }
                    else if (line.Substring(0, Min(line.Length, 13)) == "stopAlim:True") { _stopAlim = true; } 
                    else if (line.Substring(0, Min(line.Length, 11)) == "Tmedio:True") { _medio = true; }
                    else if (line.Substring(0, Min(line.Length, 11)) == "PreGir:True") { _previsione = true; }
                    else if (line.Substring(0, Min(line.Length, 14)) == "SemaTrasp:True") { semaTrasp = true; }
                    else if (line.Substring(0, Min(line.Length, 12)) == "VoceLap:True") { _vLap = true; }
                    else if (line.Substring(0, Min(line.Length, 12)) == "NoBordi:True") { _vBordi = true; }
                    else if (line.Substring(0, Min(line.Length, 11)) == "PenApp:True") { _penApp = true; }

                
                }
				// If any conversion above throws, control jumps to the catch, the reader is closed
				// on the way, and the remaining lines are skipped.
				sr.Close();
				// When bl.ver exists, salvaconfig runs and the marker file is deleted. The catch
				// does the same, so this also happens when confTab.cfg is missing or a value fails
				// to parse.
				if (File.Exists("bl.ver")) {salvaconfig(); File.Delete("bl.ver");}
			}
			catch { if (File.Exists("bl.ver")) { salvaconfig(); File.Delete("bl.ver");} }

            // The timer period chosen above is applied before any other setup that depends on it.
            timer1.Interval = basetimer;
            // Number of ticks in 40 seconds at the chosen period: 40000 / 40 = 1000 ticks, or
            // 40000 / 20 = 2000.
            _stdan = 40000 / basetimer;


            serial_cu = serial;
            // Scaled by 10 to match the tank units, where a full tank is 1000. With avvisoB = 20
            // the warning level is 200, compared with Pilo[i].tank when the fuel bars are
            // coloured.
            _avvisoBenza = avvisoB * 10;
            _garozzo = gara;
            _f1mod = f1m;
            _tempobase = 0;
            _settori = settori;
            scrivoCG = scrCG;
            terminagiro = terminalap;
            falsapar = falsap;
            _usrele = usrele;

            // With one sector, the column heading depends on the Tmedio option read from the
            // config above, so this line has to come after the config loop.
            if (_settori == 1) { if (_medio) { label8.Text = " T.Medio/d.g.m."; } else { label8.Text = "± GiroPrec/d.g.m."; } }
            
            // The ClassProvv window is created and shown, then hidden straight away, so it exists
            // from here on without being on screen.
            if (scrivoCG) { label9.Text = "Km/h-P"; _clpro = new ClassProvv(); _clpro.Show(); _clpro.Visible = false; }

            _giri = giri;
            _uscite = usc;
            // The pictureBox14 indicator is shown only when a positive usc count was passed in.
            if(_uscite>0) pictureBox14.Visible = true;

            _voce = vox;
            driverNameBoxes = nomi;
            _qual = qual;
            _speedtrap = speedtrap;
            _cmpista = cmpista;
            _mintgiro = temmin;
            _confSett = confSett;
            _fuel = fuel;
            if(fuel) pictureBox13.Visible = true;
            _savelap = saveLap;
            _saveDatiRota = saveDatiRota;
            _timeRace = timerace;
            _timeRacenp = timerace;
            // _respaut is stored only when pasec is positive. With respaut also set, the current
            // time is recorded in _pauripT and _pautAut is turned on.
            _PautSec = pasec;
            if(_PautSec>0)
            {
                _respaut = respaut;
                if (respaut) { _pauripT = DateTime.Now; _pautAut = true; }
            }
            _temFuel = tempofuel;
            _carb = carbIn;
            _real = real;
            _danni = damage;
            speedControl = ultra;
            _fuelperf = fuelperf;
            _stopego = stgo;
            // pictureBox13 is shown when fuel mode or stgo is on; either flag is enough.
            if(_stopego) pictureBox13.Visible = true;
            _uscitedanni = uscitedanni;
            _basepower = basepowerT;
			///////////////////////////////////////////////
			///caricamento pilotino su Array Piloti/////
			///////////////////////////////////////////
			PilotA.finegara = true;
			PilotB.finegara = true;
			PilotD.finegara = true;
			PilotE.finegara = true;
			PilotF.finegara = true;
			PilotC.finegara = true;
			Pilo[0] = PilotA; 
			Pilo[1] = PilotB;
			Pilo[2] = PilotC;
			Pilo[3] = PilotD;
			Pilo[4] = PilotE;
			Pilo[5] = PilotF;
            // Only the first four slots take names from the passed text boxes; slots 4 and 5 are
            // named "-". Later checks use that name to skip empty slots, such as writing the voice
            // file and matching names in riporti.txt.
            Pilo[0].Nome=nomi[0].Text;
			Pilo[1].Nome=nomi[1].Text;
			Pilo[2].Nome=nomi[2].Text;
			Pilo[3].Nome=nomi[3].Text;
			Pilo[4].Nome="-";
			Pilo[5].Nome="-";
			// Every slot gets the same minimum lap time from temmin. A slot with carried-over data
			// later takes its own tminvar from Form1 instead.
			Pilo[0].tminvar=_mintgiro;
			Pilo[1].tminvar=_mintgiro;
			Pilo[2].tminvar=_mintgiro;
			Pilo[3].tminvar=_mintgiro;
			Pilo[4].tminvar=_mintgiro;
			Pilo[5].tminvar=_mintgiro;

			// Binds each slot to its stop-count label so the six labels can be updated in a loop
			// by slot index.
			contsost[0] = BoxLabel1;
            contsost[1] = BoxLabel2;
            contsost[2] = BoxLabel3;
            contsost[3] = BoxLabel4;
            contsost[4] = BoxLabel5;
            contsost[5] = BoxLabel6;

            // This branch runs only with speedControl on and the real, damage and exit-damage
            // modes all off. progPrest is set from the fuel input, for example carbIn 7 gives 3,
            // and the same condition below fixes every tank at 1000.
            if(speedControl && !_real && !_danni && !_uscitedanni)
            {
                Pilo[0].progPrest = 10 -_carb[0];
                Pilo[1].progPrest = 10 - _carb[1];
                Pilo[2].progPrest = 10 - _carb[2];
                Pilo[3].progPrest = 10 - _carb[3];
                Pilo[4].progPrest = 10 - _carb[4];
                Pilo[5].progPrest = 10 - _carb[5];
            }
			// Tank units are carbIn × 100, so an input of 10 gives a full 1000 and 6 gives 600.
			// The speedControl block below and the no-fuel rule later can replace this value.
			Pilo[0].tank = carbIn[0] * 100;
            Pilo[1].tank = carbIn[1] * 100;
            Pilo[2].tank = carbIn[2] * 100;
            Pilo[3].tank = carbIn[3] * 100;
            Pilo[4].tank = carbIn[4] * 100;
            Pilo[5].tank = carbIn[5] * 100;
            // Every slot's rotation sector count and partorota flag start cleared before any
            // carried-over data is applied.
            Pilo[0].SettRot = 0;
            Pilo[1].SettRot = 0;
            Pilo[2].SettRot = 0;
            Pilo[3].SettRot = 0;
            Pilo[4].SettRot = 0;
            Pilo[5].SettRot = 0;

            Pilo[0].partorota = false ;
            Pilo[1].partorota = false ;
            Pilo[2].partorota = false ;
            Pilo[3].partorota = false ;
            Pilo[4].partorota = false ;
            Pilo[5].partorota = false ;

            // Runs after the fuel-based tank values, so in this mode it overwrites them all with
            // 1000.
            if (speedControl && !_real && !_danni && !_uscitedanni)
            {
                Pilo[0].tank = 1000;
                Pilo[1].tank = 1000;
                Pilo[2].tank = 1000;
                Pilo[3].tank = 1000;
                Pilo[4].tank = 1000;
                Pilo[5].tank = 1000;
            }
            // Default value 10 for every slot. When a consumi.txt value is read, it is scaled by
            // 10 as well, so "cor1:1" gives this same 10.
            _cons[0] = 10;
            _cons[1] = 10;
            _cons[2] = 10;
            _cons[3] = 10;
            _cons[4] = 10;
            _cons[5] = 10;

            // Read only in fuel mode. A line "cor3:7" sets _cons[2] to 70; values are clamped to
            // 0..10 before the ×10 scaling, so "cor2:15" gives 100. The first line that fails to
            // parse ends the reading silently, and lines already read keep their values.
            if (File.Exists("consumi.txt") && _fuel)
            {
                try
                {
                    using StreamReader f = new StreamReader("consumi.txt");
                    string sc;
                    while ((sc = f.ReadLine()) != null)
                    {
                        for (int a = 0; a < 6; a++)
                        {
                            if (sc.Substring(0, Min(sc.Length, 5)) == "cor" + (a + 1) + ":") { _cons[a] = Max(0, Min(10, Convert.ToInt32(sc.Substring(5, sc.Length - 5)))) * 10; }
                        }

                    }
                    // Shows the six values joined by dashes, for example "70-100-100-100-100-100".
                    // It is skipped if any line failed to parse.
                    screen.Text = _cons[0] + "-" + _cons[1] + "-" + _cons[2] + "-" + _cons[3] + "-" + _cons[4] + "-" + _cons[5];
                    f.Close();
                }
                catch { }
            }

            // Highest lap number found in riporti.txt, or 0 when the file is missing or cannot be
            // parsed. It is added to the lap total when carried-over data is used.
            int rotalap = 0;

            // Each line must be "name;number". When the part before ';' equals a slot's name plus
            // ';', that slot's Lap and LapPrec are set to the number; for "ABC;12" the slot named
            // ABC gets 12. Both slots 4 and 5 are named "-", so a "-;" line sets both of them.
            if (File.Exists("riporti.txt"))
            {
                try
                {
                    using StreamReader f = new StreamReader("riporti.txt");
                    string sc;
                    while ((sc = f.ReadLine()) != null)
                    {
                        for (int a = 0; a < 6; a++)
                        {
                            if (sc.Substring(0, Min(sc.Length, Pilo[a].Nome.Length + 1)) == Pilo[a].Nome + ";") { Pilo[a].Lap = Convert.ToInt32(sc.Substring(Pilo[a].Nome.Length + 1, sc.Length - (Pilo[a].Nome.Length + 1))); Pilo[a].LapPrec = Pilo[a].Lap; }
                        }
                        // Every line's number is also taken after the first ';' and the highest is
                        // kept. A line with no ';' makes this parse the whole line, which throws
                        // and ends the reading with rotalap holding what was found so far.
                        int numriga = Convert.ToInt32(sc.Substring(sc.IndexOf(";") + 1));
                        rotalap = Max(rotalap, numriga);
                    }
                    // This status text appears only if every line parsed without an exception.
                    screen.Text = "old Lap loaded";
                    f.Close();
                }
                catch { }
            }
            

            try
            {
                
                // Scans the open forms for the first Form1, reads its language, qualifying grid
                // and carried-over slot data, then stops at the break. If there is no Form1, or
                // reading it throws, the defaults set above stay.
                foreach (Form FRM in Application.OpenForms)
                {
                    if (FRM is Form1)
                    {
                        Form1 frm = FRM as Form1;
                        isItalian = frm.ita;
                        if (frm.avviaq.Checked)
                        {
                            // When Form1's avviaq is checked, each usable value in column index 2
                            // of its grid is added to tempiqualarr as a double, in row order.
                            qualifyStarted = true;
                            for (int c = 0; c < frm.dataGridView1.Rows.Count; c++)
                            {
                                // Only nonzero, non-empty qualifying times are kept; null cells
                                // are skipped.
                                if (frm.dataGridView1.Rows[c].Cells[2].Value != null && frm.dataGridView1.Rows[c].Cells[2].Value.ToString() != "0" && frm.dataGridView1.Rows[c].Cells[2].Value.ToString() != "") { tempiqualarr.Add(Convert.ToDouble(frm.dataGridView1.Rows[c].Cells[2].Value.ToString())); }
                            }
                        }


                        // Uses _garozzo before the qualifying override below changes it. With
                        // _giri = 10, rotazione[1] = 2 and rotalap = 5, the lap target becomes 10
                        // × 3 + 5 = 35.
                        if (_saveDatiRota && _garozzo && _timeRace == 0) { _giri = (_giri * (frm.rotazione[1] + 1)) + rotalap; }
                        
                        // Carried-over data is applied only when rotazione[1] is above zero. Each
                        // slot first has its TempoP, TempoPgRT, scontapar and hofattofalsa
                        // cleared, whether or not a match is found below.
                        if (_saveDatiRota && frm.rotazione[1] > 0)
                        {
                            numrotazione = frm.rotazione[1];
                            for (int g = 0; g < 6; g++)
                            {
                                Pilo[g].TempoP = 0;
                                Pilo[g].TempoPgRT = 0;
                                Pilo[g].scontapar = false;
                                Pilo[g].hofattofalsa = false;
                                // A slot is matched by name against A1 to F1 in that order, and
                                // only a source with TempoRota above 0 counts. The first match
                                // wins, so two slots with the same name both copy the same source.
                                // Every field listed is copied and finegara is cleared so the slot
                                // takes part again.
                                if (Pilo[g].Nome == frm.A1.Nome && frm.A1.TempoRota > 0)
                                {
                                    Pilo[g].databox = frm.A1.databox;
                                    Pilo[g].gap = frm.A1.gap;
                                    Pilo[g].giriDaBox=frm.A1.giriDaBox;
                                    Pilo[g].Lap = frm.A1.Lap;
                                    
                                    Pilo[g].Pos = frm.A1.Pos;
                                    Pilo[g].Settore = frm.A1.Settore;
                                    Pilo[g].soste = frm.A1.soste;
                                    Pilo[g].tank = frm.A1.tank;
                                    Pilo[g].BTempoP = frm.A1.BTempoP;                                    
                                    Pilo[g].TempoS = frm.A1.TempoS;
                                    Pilo[g].TempoRota= frm.A1.TempoRota;
                                    Pilo[g].tse = frm.A1.tse;
                                    Pilo[g].uscite = frm.A1.uscite;
                                    Pilo[g].velmax = frm.A1.velmax;
                                    Pilo[g].vmg = frm.A1.vmg;
                                    Pilo[g].finegara = false;                                    
                                    Pilo[g].corBl = frm.A1.corBl;                                    
                                    Pilo[g].tminvar = frm.A1.tminvar;
                                    Pilo[g].numPilRota = frm.A1.numPilRota;
                                    Pilo[g].TdaFine = frm.A1.TdaFine;
                                    
                                }
                                else if (Pilo[g].Nome == frm.B1.Nome && frm.B1.TempoRota > 0)
                                {
                                    Pilo[g].databox = frm.B1.databox;
                                    Pilo[g].gap = frm.B1.gap;
                                    Pilo[g].giriDaBox = frm.B1.giriDaBox;
                                    Pilo[g].Lap = frm.B1.Lap;
                                    
                                    Pilo[g].Pos = frm.B1.Pos;
                                    Pilo[g].Settore = frm.B1.Settore;
                                    Pilo[g].soste = frm.B1.soste;
                                    Pilo[g].tank = frm.B1.tank;
                                    Pilo[g].BTempoP = frm.B1.BTempoP;                                    
                                    Pilo[g].TempoS = frm.B1.TempoS;
                                    Pilo[g].TempoRota = frm.B1.TempoRota;
                                    Pilo[g].tse = frm.B1.tse;
                                    Pilo[g].uscite = frm.B1.uscite;
                                    Pilo[g].velmax = frm.B1.velmax;
                                    Pilo[g].vmg = frm.B1.vmg;
                                    Pilo[g].finegara = false;                                    
                                    Pilo[g].corBl = frm.B1.corBl;
                                    Pilo[g].tminvar = frm.B1.tminvar;
                                    Pilo[g].numPilRota = frm.B1.numPilRota;
                                    Pilo[g].TdaFine = frm.B1.TdaFine;
                                    
                                }
                                else if (Pilo[g].Nome == frm.C1.Nome && frm.C1.TempoRota > 0)
                                {
                                    Pilo[g].databox = frm.C1.databox;
                                    Pilo[g].gap = frm.C1.gap;
                                    Pilo[g].giriDaBox = frm.C1.giriDaBox;
                                    Pilo[g].Lap = frm.C1.Lap;
                                    
                                    Pilo[g].Pos = frm.C1.Pos;
                                    Pilo[g].Settore = frm.C1.Settore;
                                    Pilo[g].soste = frm.C1.soste;
                                    Pilo[g].tank = frm.C1.tank;
                                    Pilo[g].BTempoP = frm.C1.BTempoP;                                    
                                    Pilo[g].TempoS = frm.C1.TempoS;
                                    Pilo[g].TempoRota = frm.C1.TempoRota;
                                    Pilo[g].tse = frm.C1.tse;
                                    Pilo[g].uscite = frm.C1.uscite;
                                    Pilo[g].velmax = frm.C1.velmax;
                                    Pilo[g].vmg = frm.C1.vmg;
                                    Pilo[g].finegara = false;                                    
                                    Pilo[g].corBl = frm.C1.corBl;
                                    Pilo[g].tminvar = frm.C1.tminvar;
                                    Pilo[g].numPilRota = frm.C1.numPilRota;
                                    Pilo[g].TdaFine = frm.C1.TdaFine;
                                    
                                }
                                else if (Pilo[g].Nome == frm.D1.Nome && frm.D1.TempoRota > 0)
                                {
                                    Pilo[g].databox = frm.D1.databox;
                                    Pilo[g].gap = frm.D1.gap;
                                    Pilo[g].giriDaBox = frm.D1.giriDaBox;
                                    Pilo[g].Lap = frm.D1.Lap;
                                    
                                    Pilo[g].Pos = frm.D1.Pos;
                                    Pilo[g].Settore = frm.D1.Settore;
                                    Pilo[g].soste = frm.D1.soste;
                                    Pilo[g].tank = frm.D1.tank;
                                    Pilo[g].BTempoP = frm.D1.BTempoP;                                    
                                    Pilo[g].TempoS = frm.D1.TempoS;
                                    Pilo[g].TempoRota = frm.D1.TempoRota;
                                    Pilo[g].tse = frm.D1.tse;
                                    Pilo[g].uscite = frm.D1.uscite;
                                    Pilo[g].velmax = frm.D1.velmax;
                                    Pilo[g].vmg = frm.D1.vmg;
                                    Pilo[g].finegara = false;                                    
                                    Pilo[g].corBl = frm.D1.corBl;
                                    Pilo[g].tminvar = frm.D1.tminvar;
                                    Pilo[g].numPilRota = frm.D1.numPilRota;
                                    Pilo[g].TdaFine = frm.D1.TdaFine;

                                }
                                else if (Pilo[g].Nome == frm.E1.Nome && frm.E1.TempoRota>0)
                                {
                                    Pilo[g].databox = frm.E1.databox;
                                    Pilo[g].gap = frm.E1.gap;
                                    Pilo[g].giriDaBox = frm.E1.giriDaBox;
                                    Pilo[g].Lap = frm.E1.Lap;
                                    
                                    Pilo[g].Pos = frm.E1.Pos;
                                    Pilo[g].Settore = frm.E1.Settore;
                                    Pilo[g].soste = frm.E1.soste;
                                    Pilo[g].tank = frm.E1.tank;
                                    Pilo[g].BTempoP = frm.E1.BTempoP;                                    
                                    Pilo[g].TempoS = frm.E1.TempoS;
                                    Pilo[g].TempoRota = frm.E1.TempoRota;
                                    Pilo[g].tse = frm.E1.tse;
                                    Pilo[g].uscite = frm.E1.uscite;
                                    Pilo[g].velmax = frm.E1.velmax;
                                    Pilo[g].vmg = frm.E1.vmg;
                                    Pilo[g].finegara = false;                                    
                                    Pilo[g].corBl = frm.E1.corBl;
                                    Pilo[g].tminvar = frm.E1.tminvar;
                                    Pilo[g].numPilRota = frm.E1.numPilRota;
                                    Pilo[g].TdaFine = frm.E1.TdaFine;
                                    
                                }
                                else if (Pilo[g].Nome == frm.F1.Nome && frm.F1.TempoRota > 0)
                                {
                                    Pilo[g].databox = frm.F1.databox;
                                    Pilo[g].gap = frm.F1.gap;
                                    Pilo[g].giriDaBox = frm.F1.giriDaBox;
                                    Pilo[g].Lap = frm.F1.Lap;
                                    
                                    Pilo[g].Pos = frm.F1.Pos;
                                    Pilo[g].Settore = frm.F1.Settore;
                                    Pilo[g].soste = frm.F1.soste;
                                    Pilo[g].tank = frm.F1.tank;
                                    Pilo[g].BTempoP = frm.F1.BTempoP;                                    
                                    Pilo[g].TempoS = frm.F1.TempoS;
                                    Pilo[g].TempoRota = frm.F1.TempoRota;
                                    Pilo[g].tse = frm.F1.tse;
                                    Pilo[g].uscite = frm.F1.uscite;
                                    Pilo[g].velmax = frm.F1.velmax;
                                    Pilo[g].vmg = frm.F1.vmg;
                                    Pilo[g].finegara = false;                                    
                                    Pilo[g].corBl = frm.F1.corBl;
                                    Pilo[g].tminvar = frm.F1.tminvar;
                                    Pilo[g].numPilRota = frm.F1.numPilRota;
                                    Pilo[g].TdaFine = frm.F1.TdaFine;
                                    
                                }
                                // With fuel mode on, the stop-count label is refreshed for every
                                // slot, matched or not.
                                if (_fuel) { contsost[g].Text = Pilo[g].soste.ToString(); }
                            }
                        }
                       

                      break;  
                    }
                }
            }
            catch { }
            // A qualifying session is run with _garozzo set and _f1mod cleared. Everything below
            // that checks _garozzo, such as loading Sessione.tem and setting the header, therefore
            // also runs for qualifying.
            if (_qual) { _garozzo = true; _f1mod = false; }
            if (_savelap && _garozzo)
            {
                // Loads the four sector times and bestlap from Sessione.tem when _savelap and
                // _garozzo are set. A missing file or a bad number ends the reading silently,
                // keeping what was read before it.
                try
                {
                        using StreamReader f = new StreamReader("Sessione.tem");
                        string sc;
                        while ((sc = f.ReadLine()) != null)
                        {
                            if (sc.Substring(0, Min(sc.Length, 6)) == "sett1:") { sectorTimes[0] = Convert.ToInt32(sc.Substring(6, sc.Length - 6)); }
                            if (sc.Substring(0, Min(sc.Length, 6)) == "sett2:") { sectorTimes[1] = Convert.ToInt32(sc.Substring(6, sc.Length - 6)); }
                            if (sc.Substring(0, Min(sc.Length, 6)) == "sett3:") { sectorTimes[2] = Convert.ToInt32(sc.Substring(6, sc.Length - 6)); }
                            if (sc.Substring(0, Min(sc.Length, 6)) == "sett4:") { sectorTimes[3] = Convert.ToInt32(sc.Substring(6, sc.Length - 6)); }
                            if (sc.Substring(0, Min(sc.Length, 6)) == "bestl:") { bestlap = Convert.ToInt32(sc.Substring(6, sc.Length - 6)); }
                        }
                        f.Close();
                        screen.Text = "Bestlap loaded";
                    }
                    catch { }
            }
            
            if(_voce)
            {
                // A synthesizer is created only to read the default voice's culture name, such as
                // "it-IT", and compare its first two letters with "en". It is then disposed.
                SpeechSynthesizer sp = new SpeechSynthesizer();
                if (sp.Voice.Culture.ToString().Substring(0, 2) != "en") { isEnglish = false;}
                sp.Dispose();
            }

            // Each slot's picture starts with the image location of the matching picar entry, so
            // picar also needs six entries.
            PictureA.ImageLocation = picar[0].ImageLocation;
            PictureB.ImageLocation = picar[1].ImageLocation;
            PictureC.ImageLocation = picar[2].ImageLocation;
            PictureD.ImageLocation = picar[3].ImageLocation;
            PictureE.ImageLocation = picar[4].ImageLocation;
            PictureF.ImageLocation = picar[5].ImageLocation;


            picArr = new PictureBox[6];
            picArr[0] = PictureA;
            picArr[1] = PictureB;
            picArr[2] = PictureC;
            picArr[3] = PictureD;
            picArr[4] = PictureE;
            picArr[5] = PictureF;
            
            // With the port open, the control unit buffer is cleared, timer1_stat is set and "[p]"
            // is sent. With the port closed, timer1_stat is false.
            if (serial_cu.IsOpen)
            {
                ControlUnit.clear_cu(serial_cu);
                timer1_stat = true;
                ControlUnit.programma(serial_cu, "[p]");
                
            }
            else { timer1_stat = false; }
            
            // IDs are 1-based, so Pilo[i].ID is always i + 1.
            Pilo[0].ID = 1;
            Pilo[1].ID = 2;
            Pilo[2].ID = 3;
            Pilo[3].ID = 4;
            Pilo[4].ID = 5;
            Pilo[5].ID = 6;
            // The starting positions of the six group boxes are saved here, before any code moves
            // them.
            SectorPoint1 = groupBox1.Location;
            SectorPoint2 = groupBox2.Location;
            SectorPoint3 = groupBox3.Location;
            SectorPoint4 = groupBox4.Location;
            SectorPoint5 = groupBox5.Location;
            SectorPoint6 = groupBox6.Location;

            // The arrays below all use slot order, though the control numbers do not always follow
            // it; for example picBoxArr uses pictureBox1, 2, 6, 8, 10 and 12.
            nomiarr = new Label[6];
            nomiarr[0] = nome1;
            nomiarr[1] = nome2;
            nomiarr[2] = nome3;
            nomiarr[3] = nome4;
            nomiarr[4] = nome5;
            nomiarr[5] = nome6;

            tankArr = new ProgressBar[6];
            tankArr[0] = Tank1;
            tankArr[1] = Tank2;
            tankArr[2] = Tank3;
            tankArr[3] = Tank4;
            tankArr[4] = Tank5;
            tankArr[5] = Tank6;

            tsett1Arr = new Label[6];
            tsett1Arr[0] = Tsett1A;
            tsett1Arr[1] = Tsett1B;
            tsett1Arr[2] = Tsett1C;
            tsett1Arr[3] = Tsett1D;
            tsett1Arr[4] = Tsett1E;
            tsett1Arr[5] = Tsett1F;

            ttotArr = new Label[6];
            ttotArr[0] = TtotA;
            ttotArr[1] = TtotB;
            ttotArr[2] = TtotC;
            ttotArr[3] = TtotD;
            ttotArr[4] = TtotE;
            ttotArr[5] = TtotF;

            bestArr = new Label[6];
            bestArr[0] = BestA;
            bestArr[1] = BestB;
            bestArr[2] = BestC;
            bestArr[3] = BestD;
            bestArr[4] = BestE;
            bestArr[5] = BestF;

            gapArr = new Label[6];
            gapArr[0] = gapA;
            gapArr[1] = gapB;
            gapArr[2] = gapC;
            gapArr[3] = gapD;
            gapArr[4] = gapE;
            gapArr[5] = gapF;

            settArr = new Label[6];
            settArr[0] = settA;
            settArr[1] = settB;
            settArr[2] = settC;
            settArr[3] = settD;
            settArr[4] = settE;
            settArr[5] = settF;
            // When scrivoCG is on, the per-slot sector labels are hidden, and the loop below also
            // skips writing them.
            if (scrivoCG) { for (int x = 0; x < 6; x++) { settArr[x].Visible = false; } }

            giriArr = new Label[6];
            giriArr[0] = giriA;
            giriArr[1] = giriB;
            giriArr[2] = giriC;
            giriArr[3] = giriD;
            giriArr[4] = giriE;
            giriArr[5] = giriF;

            posArr = new Label[6];
            posArr[0] = PosA;
            posArr[1] = PosB;
            posArr[2] = PosC;
            posArr[3] = PosD;
            posArr[4] = PosE;
            posArr[5] = PosF;

            picBoxArr = new PictureBox[6];
            picBoxArr[0] = pictureBox1;
            picBoxArr[1] = pictureBox2;
            picBoxArr[2] = pictureBox6;
            picBoxArr[3] = pictureBox8;
            picBoxArr[4] = pictureBox10;
            picBoxArr[5] = pictureBox12;
             
            picChiArr = new PictureBox[6];
            picChiArr[0] = pictureBox15;
            picChiArr[1] = pictureBox16;
            picChiArr[2] = pictureBox17;
            picChiArr[3] = pictureBox18;
            picChiArr[4] = pictureBox19;
            picChiArr[5] = pictureBox20;

            picFinArr = new PictureBox[6];
            picFinArr[0] = pictureBox3;
            picFinArr[1] = pictureBox4;
            picFinArr[2] = pictureBox5;
            picFinArr[3] = pictureBox7;
            picFinArr[4] = pictureBox9;
            picFinArr[5] = pictureBox11;
            

            tgiroArr = new Label[6];
            tgiroArr[0] = TgiroA;
            tgiroArr[1] = TgiroB;
            tgiroArr[2] = TgiroC;
            tgiroArr[3] = TgiroD;
            tgiroArr[4] = TgiroE;
            tgiroArr[5] = TgiroF;

            driverGroupBoxes = new myGroupBoxz[6];
            driverGroupBoxes[0] = groupBox1;
            driverGroupBoxes[1] = groupBox2;
            driverGroupBoxes[2] = groupBox3;
            driverGroupBoxes[3] = groupBox4;
            driverGroupBoxes[4] = groupBox5;
            driverGroupBoxes[5] = groupBox6;

            veloArr = new Label[6];
            veloArr[0] = veloA;
            veloArr[1] = veloB;
            veloArr[2] = veloC;
            veloArr[3] = veloD;
            veloArr[4] = veloE;
            veloArr[5] = veloF;

            // One pass per slot: write the voice message file, show carried-over values, set
            // best-time colours, copy names and colours, and choose the starting position.
            for (int i = 0; i < 6; i++)
            {
                // Writes a fixed first line to MsgApp\NAME.txt for each named slot, with the name
                // in upper case. Slots named "-" are skipped, and any write error is ignored.
                if (AppVocale.Checked && Pilo[i].Nome!="-")
                {
                    try { using (StreamWriter sw = new StreamWriter(Application.StartupPath + "\\MsgApp\\" + Pilo[i].Nome.ToUpper() + ".txt")){ try { sw.WriteLine("00?**"); } catch { } } }
                    catch { }
                }

                // Only slots that got data carried over (TempoRota > 0) are made visible and show
                // their restored lap, sector and stop counts. LapPrec is synced to Lap here.
                if (Pilo[i].TempoRota > 0)
                {
                    driverGroupBoxes[i].Visible = true;
                    Pilo[i].LapPrec = Pilo[i].Lap;
                    giriArr[i].Text = Pilo[i].Lap.ToString();
                    if(!scrivoCG) {settArr[i].Text = Pilo[i].Settore.ToString(); }
                    if(_fuel) contsost[i].Text = Pilo[i].soste.ToString();
                    // Without fuel mode, restored slots have their tank reset to the full 1000.
                    if (!_fuel) Pilo[i].tank = 1000;

                    // TdaFine is in milliseconds and is shown in seconds with two decimals, so
                    // 83456 shows "83.46".
                    if (terminagiro && Pilo[i].TdaFine>0){ttotArr[i].Text = (Pilo[i].TdaFine / 1000.0).ToString("0.00");} 

                }
                if (_saveDatiRota && _garozzo)
                {
                    
                    // In a lap-count session the sector is reset to 0. In a timed session the
                    // best-lap label shows TempoP in seconds with three decimals.
                    if (_timeRace == 0) {Pilo[i].Settore = 0; }
                    else if (_timeRace > 0)
                    {
                        bestArr[i].Text = (Pilo[i].TempoP / 1000.0).ToString("0.000");
                        // A positive TempoP lower than bestlap becomes the new bestlap, and only
                        // that slot's label is yellow. Because later slots can take it over, the
                        // yellow ends on the lowest positive value across all six.
                        if (bestlap > Pilo[i].TempoP && Pilo[i].TempoP>0)
                        {
                            bestlap = Pilo[i].TempoP;
                            for (int x = 0; x < 6; x++) { bestArr[x].BackColor = Color.Transparent; }
                            bestArr[i].BackColor = Color.Yellow;
                        }
                    }
                }

                // Only the first four slots take their text from the name boxes; slots 4 and 5
                // keep their existing label text but still take the colour.
                if (i < 4) { nomiarr[i].Text = nomi[i].Text; }
                nomiarr[i].ForeColor = nomi[i].ForeColor;
                // The group box border takes the driver colour unless the NoBordi option set
                // _vBordi.
                if (!_vBordi) { driverGroupBoxes[i].BorderColor = nomi[i].ForeColor; }
                // In a timed session that is not qualifying, with the PreGir option on, the lap
                // label font is made 5 points smaller.
                if(_previsione && _timeRace > 0 && !_qual) { giriArr[i].Font = new Font(giriArr[i].Font.Name, giriArr[i].Font.SizeInPoints - 5, giriArr[i].Font.Style); }
                // With position ordering and a rotation, calcoloposArrRota sets the slot's
                // position. Otherwise the position is the slot order i + 1, unless the slot was
                // restored in a timed session or with _f1mod, in which case the restored Pos
                // stays.
                if (OrdinamentoPos.Checked && _saveDatiRota && numrotazione > 0) { calcoloposArrRota(Pilo[i]); }
                else if (Pilo[i].TempoRota == 0 || (Pilo[i].TempoRota > 0 && _timeRace == 0 && !_f1mod)) { Pilo[i].Pos = i + 1; }
            }
            for (int i = 0; i < 4; i++)
            {
                // A file in Immagini\Piloti named after the driver is used only when the slot has
                // no image location yet and the file is at most 100000 bytes. Slots named "-" are
                // skipped.
                if (nomiarr[i].Text != "-" && File.Exists(Application.StartupPath + "\\Immagini\\Piloti\\" + nomiarr[i].Text + ".jpg") && picArr[i].ImageLocation.Length < 1 && new FileInfo(Application.StartupPath + "\\Immagini\\Piloti\\" + nomiarr[i].Text + ".jpg").Length <= 100000)
                {
                    picArr[i].ImageLocation = Application.StartupPath + "\\Immagini\\Piloti\\" + nomiarr[i].Text + ".jpg";
                }
            }
            // imgpil becomes true if any of the first four named slots has an image location
            // longer than 4 characters.
            bool imgpil = false;
            for (int i = 0; i < 4; i++)
            {
                if (picArr[i].ImageLocation.Length > 4 && nomiarr[i].Text != "-") { imgpil = true; }
            }

            // When some drivers have pictures, the ones without get the driver colour plus the
            // bordonero background. When none do, all four show just the colour, and DriverId1-4
            // and label2 are hidden; DriverId5 and DriverId6 stay visible.
            if (imgpil) { for (int i = 0; i < 4; i++) { if (picArr[i].ImageLocation.Length < 4) { picArr[i].BackColor = nomi[i].ForeColor; picArr[i].BackgroundImage = Resources.bordonero; } } }
            else
            {
                for (int i = 0; i < 4; i++) { picArr[i].BackColor = nomi[i].ForeColor; }
                DriverId1.Visible = false;
                label2.Visible = false;
                DriverId2.Visible = false;
                DriverId3.Visible = false;
                DriverId4.Visible = false;
            }
            DriverId1.ForeColor = nomi[0].ForeColor;
            DriverId2.ForeColor = nomi[1].ForeColor;
            DriverId3.ForeColor = nomi[2].ForeColor;
            DriverId4.ForeColor = nomi[3].ForeColor;
            DriverId5.ForeColor = nomi[4].ForeColor;
            DriverId6.ForeColor = nomi[5].ForeColor;

            // English texts for menus and headings. The Globals translation block further down
            // runs after this one, so its texts win when Globals._traduzione is set.
            if (!isItalian)
            {
                configurazioneToolStripMenuItem.Text = "&Config";
                ordinamentoToolStripMenuItem.Text = "Order Q / R";
                OrdinamentoPos.Text = "By &Position";
                OrdinamentoID.Text = "By &ID";
                ordinamentoPraticaToolStripMenuItem.Text = "Pratice Order";
                PratPos.Text = "By Position";
                pratID.Text = "By ID";
                catturaSchermataToolStripMenuItem.Text = "&Screenshot";
                resettaToolStripMenuItem.Text = "Reset";
                terminaSessioneToolStripMenuItem.Text = "End session";
                TIPO.Text = "PRATICE ";
                pRATICAToolStripMenuItem.Text = "PRATICE";
                qUALIFICAToolStripMenuItem.Text = "QUALIFYING";
                gARAToolStripMenuItem.Text = "RACE";
                label6.Text = "Lap/Gap";
                label8.Text = " Sec.Time/gap b.l.";
                // Same one-sector rule as the Italian heading above, but in English.
                if (_settori == 1) { if (_medio) { label8.Text = "AvgTime/gap b.l."; } else { label8.Text = "± Prev.Lap/gap b.l."; } }
                label5.Text = "Driver";
                label7.Text = "Last L./Best";
                label9.Text = "speed/s.";
                if (scrivoCG) { label9.Text = "speed/P"; }

                dannoAutoToolStripMenuItem.Text = "Valid Lap";
                giroMiglioreToolStripMenuItem.Text = "Best Lap";
                ultimoGiroToolStripMenuItem.Text = "Last Lap";
                fineSessioneToolStripMenuItem.Text = "End of Race";
                toolStripMenuItem1.Text = "Fast sector";
                giroLentoToolStripMenuItem.Text = "Too slow";
                beepSemaforoToolStripMenuItem.Text = "Beep start light";

                effettiSonoriToolStripMenuItem.Text = "SFX";
                monitorUltimiGiriToolStripMenuItem.Text = "Monitor last laps";
                apriERegistraToolStripMenuItem.Text = "Open and record";
                mostraGiritempoSessioneToolStripMenuItem.Text = "Display time/laps left";
                mostraTempoRimanenteIngranditoToolStripMenuItem.Text = "Display time left 'BIG'";
                chiudiToolStripMenuItem.Text = "Close";
            }

            // Sets the header for _garozzo sessions, replacing the default text set above. A timed
            // session shows its length as hh:mm:ss, and a lap session shows the lap target, unless
            // _mostra is false.
            if (_garozzo)
            {
                if (isItalian)
                {
                    if (_timeRace > 0)
                    {
                        // _timeRace is in seconds. For 5400: tempo = 1.5, ore = 1, minuti = 30,
                        // sec = 0, giving "01:30:00". Rounding can give sec = 60, which is carried
                        // into the minutes.
                        double tempo = _timeRace / 3600.0;
                        int ore = (int)tempo;
                        double rimanente = tempo - ore;
                        int minuti = (int)(rimanente * 60);
                        rimanente = (rimanente * 60) - minuti;
                        int sec = (int)((rimanente * 60) + 0.5);
                        if (sec == 60) { sec = 0; minuti++; }
                        // The larger Orologio clock is shown only for timed sessions with the
                        // header time on and the big-time menu option checked.
                        if (_mostra) { TIPO.Text = _qual ? "QUALIFICA " + ore.ToString("00") + ":" + minuti.ToString("00") + ":" + sec.ToString("00") : "GARA " + ore.ToString("00") + ":" + minuti.ToString("00") + ":" + sec.ToString("00"); if (mostraTempoRimanenteIngranditoToolStripMenuItem.Checked) { Orologio.Visible = true; } } else { TIPO.Text = _qual ? "QUALIFICA" : "GARA"; }
                    }
                    else
                    {
                        if (_mostra) { TIPO.Text = _qual ? "QUALIFICA giri: " + _giri.ToString() : "GARA giri: " + _giri.ToString(); } else { TIPO.Text = _qual ? "QUALIFICA" : "GARA"; }
                    }
                }
                else
                {
                    if (_timeRace > 0)
                    {
                        // Same split as the Italian branch but in float. For 3725 seconds the
                        // result is 1 h 2 min 5 s, so "RACE 01:02:05".
                        float tempo = _timeRace / 3600f;
                        int ore = (int)tempo;
                        float rimanente = tempo - ore;
                        int minuti = (int)(rimanente * 60);
                        rimanente = (rimanente * 60) - minuti;
                        int sec = (int)((rimanente * 60) + 0.5);
                        if (sec == 60) { sec = 0; minuti++; }
                        if (_mostra) { TIPO.Text = _qual ? "QUALIFYING " + ore.ToString("00") + ":" + minuti.ToString("00") + ":" + sec.ToString("00") : "RACE " + ore.ToString("00") + ":" + minuti.ToString("00") + ":" + sec.ToString("00"); if (mostraTempoRimanenteIngranditoToolStripMenuItem.Checked) { Orologio.Visible = true; } } else { TIPO.Text = _qual ? "QUALIFYING" : "RACE"; }
                    }
                    else
                    {
                        if (_mostra) { TIPO.Text = _qual ? "QUALIFYING laps: " + _giri.ToString() : "RACE laps: " + _giri.ToString(); } else { TIPO.Text = _qual ? "QUALIFYING" : "RACE"; }
                    }
                }
                // During a rotation the header gets the 1-based round number in front;
                // numrotazione 2 gives "r 3 ".
                if (numrotazione > 0) { TIPO.Text = "r " + (numrotazione + 1).ToString() + " " + TIPO.Text; }

                // Qualifying uses aqua and the other _garozzo sessions use yellow, for both the
                // header text and the menu strip.
                TIPO.ForeColor = _qual ? Color.Aqua : Color.Yellow;
                menuStrip1.BackColor = _qual ? Color.Aqua : Color.Yellow;
            }

            // Each fuel bar is orange at 600 or less, and red at the warning level or less.
            // Because the red check comes second, a tank below both levels ends red.
            if (_fuel)
            {
                for (int i = 0; i < 6; i++)
                {
                    tankArr[i].Visible = true;
                    if (Pilo[i].tank <= 600) { tankArr[i].ForeColor = Color.Orange; }
                    if (Pilo[i].tank <= _avvisoBenza) { tankArr[i].ForeColor = Color.Red; }

                    // In real mode, for each slot without damage, the tank band picks a level from
                    // 1 (over 800) to 5 (200 or less, but above 1). The new power value is sent
                    // only when the stored level changes. With _basepower 15 and _fuelperf 2, a
                    // tank of 700 is level 2, so slot 1 is sent "[1]9".
                    if (_real && !Pilo[i].indanno)
                    {
                        if (Pilo[i].tank > 800 && Pilo[i].tank <= 1000 && Pilo[i].progPrest != 1) { Pilo[i].progPrest = 1; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - (_fuelperf * 4))); }
                        else if (Pilo[i].tank > 600 && Pilo[i].tank <= 800 && Pilo[i].progPrest != 2) { Pilo[i].progPrest = 2; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - (_fuelperf * 3))); }
                        else if (Pilo[i].tank > 400 && Pilo[i].tank <= 600 && Pilo[i].progPrest != 3) { Pilo[i].progPrest = 3; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - (_fuelperf * 2))); }
                        else if (Pilo[i].tank > 200 && Pilo[i].tank <= 400 && Pilo[i].progPrest != 4) { Pilo[i].progPrest = 4; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower - (_fuelperf))); }
                        else if (Pilo[i].tank <= 200 && Pilo[i].tank > 1 && Pilo[i].progPrest != 5) { Pilo[i].progPrest = 5; ControlUnit.programma(serial_cu, "[" + (i + 1) + "]" + (_basepower)); }
                    }
                }
            }
            else
            {
                // Without fuel mode every fuel bar is hidden.
                for (int i = 0; i < 6; i++)
                {
                    tankArr[i].Visible = false;
                }
            }

            if (scrivoCG)
            {
                try
                {
                    // Errors from loading the general classification are ignored, so the window
                    // still opens.
                    CaricaClassGeneraleCSV();
                }
                catch { }
            }

            // When a translation is loaded, these texts replace both the Italian and English ones.
            // label8 uses the second distance text when there is a single sector.
            if (Globals._traduzione)
            {

                configurazioneToolStripMenuItem.Text = Globals._mconfigurazione;
                pausaToolStripMenuItem.Text = Globals._mpausa;
                ordinamentoToolStripMenuItem.Text = Globals._mordinamento;
                OrdinamentoPos.Text = Globals._mOrdinamentoPos;
                OrdinamentoID.Text = Globals._mOrdinamentoID;
                ordinamentoPraticaToolStripMenuItem.Text = Globals._mordinamentoPratica;
                PratPos.Text = Globals._mOrdinamentoPos;
                pratID.Text = Globals._mOrdinamentoID;
                distaccoToolStripMenuItem.Text = Globals._mdistacco;
                dalPrimoToolStripMenuItem.Text = Globals._mdalPrimo;
                daChiPrecedeToolStripMenuItem.Text = Globals._mdaChiPrecede;
                mostraGiritempoSessioneToolStripMenuItem.Text = Globals._mmostraGiritempo;
                mostraTempoRimanenteIngranditoToolStripMenuItem.Text = Globals._mmostraTRING;
                catturaSchermataToolStripMenuItem.Text = Globals._mcatturaSchermata;
                effettiSonoriToolStripMenuItem.Text = Globals._meffettiSonori;
                toolStripMenuItem1.Text = Globals._mintertempomigliore;
                giroMiglioreToolStripMenuItem.Text = Globals._mgiroMigliore;
                giroMigliorePilotaToolStripMenuItem.Text = Globals._mgiroMigliorePilota;
                ultimoGiroToolStripMenuItem.Text = Globals._multimoGiro;
                fineSessioneToolStripMenuItem.Text = Globals._mfineSessione;
                dannoAutoToolStripMenuItem.Text = Globals._mdannoAuto;
                giroLentoToolStripMenuItem.Text = Globals._mgiroLento;
                beepSemaforoToolStripMenuItem.Text = Globals._mbeepSemaforo;
                monitorUltimiGiriToolStripMenuItem.Text = Globals._mmonitorUltimiGiri;
                apriERegistraToolStripMenuItem.Text = Globals._mapriERegistra;
                chiudiToolStripMenuItem.Text = Globals._mchiudi;
                gestioneAPPToolStripMenuItem.Text = Globals._mgestioneAPP;
                AppVocale.Text = Globals._mAppVocale;
                AccettaOff.Text = Globals._mAccettaOff;
                resettaToolStripMenuItem.Text = Globals._mresetta;
                terminaSessioneToolStripMenuItem.Text = Globals._mterminaSessione;

                pRATICAToolStripMenuItem.Text = Globals._mpRATICA;
                qUALIFICAToolStripMenuItem.Text = Globals._mqUALIFICA;
                gARAToolStripMenuItem.Text = Globals._mgARA;
                label6.Text = Globals._labmDistacco;
                label8.Text = Globals._labmKmh;
                if (_settori == 1) { label8.Text = Globals._labmDistacco2; }
                label5.Text = Globals._labmPilota;
                label7.Text = Globals._labmUltim;
                label9.Text = Globals._labmGiri;
                
            }

            // On a working area narrower than 1199 pixels, the per-slot label fonts are made 3 or
            // 4 points smaller and _resizzata is set. If any resize throws, the rest are skipped
            // and the flag stays unset.
            if (Screen.FromControl(this).WorkingArea.Width < 1199)
            {
                try
                {
                    for (int ijk = 0; ijk < 6; ijk++)
                    {
                        gapArr[ijk].Font = new Font(gapArr[ijk].Font.Name, gapArr[ijk].Font.SizeInPoints - 4, gapArr[ijk].Font.Style);
                        posArr[ijk].Font = new Font(posArr[ijk].Font.Name, posArr[ijk].Font.SizeInPoints - 3, posArr[ijk].Font.Style);
                        nomiarr[ijk].Font = new Font(nomiarr[ijk].Font.Name, nomiarr[ijk].Font.SizeInPoints - 4, nomiarr[ijk].Font.Style);
                        giriArr[ijk].Font = new Font(giriArr[ijk].Font.Name, giriArr[ijk].Font.SizeInPoints - 4, giriArr[ijk].Font.Style);
                        tgiroArr[ijk].Font = new Font(tgiroArr[ijk].Font.Name, tgiroArr[ijk].Font.SizeInPoints - 4, tgiroArr[ijk].Font.Style);
                        bestArr[ijk].Font = new Font(bestArr[ijk].Font.Name, bestArr[ijk].Font.SizeInPoints - 4, bestArr[ijk].Font.Style);
                        ttotArr[ijk].Font = new Font(ttotArr[ijk].Font.Name, ttotArr[ijk].Font.SizeInPoints - 4, ttotArr[ijk].Font.Style);
                        tsett1Arr[ijk].Font = new Font(tsett1Arr[ijk].Font.Name, tsett1Arr[ijk].Font.SizeInPoints - 4, tsett1Arr[ijk].Font.Style);
                        veloArr[ijk].Font = new Font(veloArr[ijk].Font.Name, veloArr[ijk].Font.SizeInPoints - 4, veloArr[ijk].Font.Style);
                        settArr[ijk].Font = new Font(settArr[ijk].Font.Name, settArr[ijk].Font.SizeInPoints - 4, settArr[ijk].Font.Style);
                    }
                    _resizzata = true;
                } catch { }
            }

            // The timer is started last, so its first tick comes after all the slot, array and
            // label setup above.
            timer1.Start();
		}
	}
}
