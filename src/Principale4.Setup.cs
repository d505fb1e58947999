/*
 * Builds the six-driver timing board: the constructor reads settings files and its own arguments
 * into the form's fields, restores race state carried over from a previous rotation, binds the
 * per-driver controls into arrays and starts timer1 last. Data comes in a fixed order:
 * confTab.cfg, then the arguments, then consumi.txt and riporti.txt, then the first open Form1 for
 * language, qualifying times and driver state, then Sessione.tem. Pilo and every control array are
 * indexed by the same driver slot 0 to 5, so slot i in one array pairs with slot i in the others.
 * When the serial port is open, the control unit is cleared and sent commands, including
 * per-driver power values chosen from the fuel level. Later steps read fields set by earlier ones,
 * so reordering blocks changes behaviour.
 */
using System;
using System.IO.Ports;
using System.Collections;
using System.Windows.Forms;

namespace FenvaNex
{
    public partial class Principale4 : Form
    {
        /// <summary>
        /// Holds up to four sector times. They are filled only from the sett1 to sett4 lines of
        /// Sessione.tem when lap saving is on in a race or qualifying, and a missing key leaves 0.
        /// </summary>
        private int[] sectorTimes = new int[4];
        private Piloti driverA = new Piloti();
        private Piloti driverB = new Piloti();
        private Piloti driverC = new Piloti();
        private Piloti driverD = new Piloti();
        private Piloti driverE = new Piloti();
        private Piloti driverF = new Piloti();
        /// <summary>
        /// Filled with driverA to driverF in the constructor, so driverA is Pilo[0] and driverF is
        /// Pilo[5]. Every per-driver array below uses the same slot index, so Pilo[i] and, for
        /// example, giriArr[i] describe the same car.
        /// </summary>
        private Piloti[] Pilo = new Piloti[6];
        private System.Collections.ArrayList StocazzoArr = new System.Collections.ArrayList();
        private System.Collections.ArrayList TeleArr = new System.Collections.ArrayList();
        /// <summary>
        /// These control arrays start with null elements and are bound to designer controls in the
        /// constructor, so code that reads them must run after that binding.
        /// </summary>
        private PictureBox[] picFinArr = new PictureBox[6];
        private PictureBox[] picBoxArr = new PictureBox[6];
        private ProgressBar[] tankArr = new ProgressBar[6];
        private Label[] tsett1Arr = new Label[6];
        private Label[] ttotArr = new Label[6];
        private Label[] bestArr = new Label[6];
        private Label[] gapArr = new Label[6];
        private Label[] settArr = new Label[6];
        private Label[] giriArr = new Label[6];
        private Label[] posArr = new Label[6];
        private Label[] nomiarr = new Label[6];
        private Label[] tgiroArr = new Label[6];
        /// <summary>
        /// Shows each driver's pit stop count (soste) when fuel is on.
        /// </summary>
        private Label[] contsost = new Label[6];
        private Label[] veloArr = new Label[6];
        private myGroupBoxz[] driverGroupBoxes = new myGroupBoxz[6];
        private PictureBox[] picArr = new PictureBox[6];
        /// <summary>
        /// Replaced by the nomi array passed to the constructor, so the boxes allocated here are
        /// not used.
        /// </summary>
        private TextBox[] savedNameBoxes = new TextBox[6];
        private PictureBox[] picChiArr = new PictureBox[6];
        /// <summary>
        /// Set to false when voice is on and the default speech voice's culture name does not start
        /// with "en".
        /// </summary>
        private bool englishVoice = true;
        private System.Random rnd = new Random();
        /// <summary>
        /// Copied from the open Form1's ita flag. When it is false, the menu and column labels are
        /// switched to English.
        /// </summary>
        private bool italianUi = true;
        /// <summary>
        /// Read from the convvel: line of confTab.cfg and stays 1.0 when the key is absent.
        /// </summary>
        private double _convvel = 1.0;
        /// <summary>
        /// Read from the mtSpTrap: line, with a default of 0.25.
        /// </summary>
        private double _mtspdtrp = 0.25;
        /// <summary>
        /// Read from tfuel: and clamped to 40 through 400, so tfuel:500 gives 400 and tfuel:10
        /// gives 40.
        /// </summary>
        private int _velFuel = 150;
        /// <summary>
        /// Read from xfuel: and clamped to 1 through 5.
        /// </summary>
        private int _xFuel = 2;
        /// <summary>
        /// Stays true in this constructor, so the session header built here includes the time or
        /// lap count.
        /// </summary>
        private bool _mostra = true;
        /// <summary>
        /// The tStGo: and tStPa: values are stored as given, with no range check.
        /// </summary>
        private int _tempostgo = 1;
        private int _tempostpau = 1;
        /// <summary>
        /// Holds qualifying times parsed as double from column 2 of Form1's grid, read only when
        /// its avviaq box is checked.
        /// </summary>
        private System.Collections.ArrayList tempiqualarr = new System.Collections.ArrayList();
        private System.Collections.ArrayList TeleAvArr = new System.Collections.ArrayList();
        private System.Collections.ArrayList ArrClassGen = new System.Collections.ArrayList();
        private int[] uscinit = new int[6];
        /// <summary>
        /// Per-driver consumption: 10 by default, and 0 to 100 after reading consumi.txt.
        /// </summary>
        private int[] _cons = new int[6];
        /// <summary>
        /// Read from the ledl: line, with a default of 1001.0.
        /// </summary>
        private double _velox = 1001.0;
        private int[] TdaPrimo = new int[6];
        /// <summary>
        /// Set to false only by a Preci:False line.
        /// </summary>
        private bool preciso = true;
        private int[] dimchar = new int[6];
        private int[] dimcharLastInt = new int[6];

        /// <summary>
        /// Setup runs in a fixed order: controls first, because the config file sets menu check
        /// states; then config, arguments and files; then state from Form1; then control binding
        /// and labels; timer1 last. A read or parse error inside any file block is swallowed, and
        /// the values read before the error stay in place.
        /// </summary>
        public Principale4(SerialPort serial, int settori, int avvisoB, bool gara, int giri, TextBox[] nomi, bool f1m,
            int usc, bool vox, PictureBox[] picar, bool qual, int speedtrap, int cmpista, int temmin, int[] confSett, bool fuel,
            bool saveLap, bool saveDatiRota, int timerace, int tempofuel, int[] carbIn, bool real, bool damage, bool ultra,
            int fuelperf, bool stgo, bool uscitedanni, int basepowerT, int pasec, bool scrCG, bool terminalap, bool falsap, bool respaut, bool usrele)
        {
            // Timer interval in milliseconds. It is 40 unless a tmint: line replaces it, and it is
            // also the divisor for _stdan.
            int sott = 40;
            // Must run before the config loop, which sets Checked and Text on menu items created
            // here.
            InitializeComponent();

            // CARICA CONFIGURAZIONE
            try
            {
                using System.IO.StreamReader fic = new System.IO.StreamReader("confTab.cfg");
                string linea;
                // An exception in the loop, such as a number that does not parse, jumps to the
                // catch and skips the rest of the file. Settings read before it keep their new
                // values; the rest keep their defaults.
                while ((linea = fic.ReadLine()) != null)
                {
                    // Each key is matched as a prefix: the first N characters, or the whole line
                    // if it is shorter, are compared with the key. So "OrdinamentoPos:True"
                    // matches with or without trailing text, while "OrdinamentoPos:Tru" does not.
                    if (linea.Substring(0, Math.Min(linea.Length, 19)) == "OrdinamentoPos:True")
                    {
                        OrdinamentoPos.Checked = true;
                        OrdinamentoID.Checked = false;
                    }

                    if (linea.Substring(0, Math.Min(linea.Length, 12)) == "PratPos:True")
                    {
                        PratPos.Checked = true;
                        pratID.Checked = false;
                    }

                    if (linea.Substring(0, Math.Min(linea.Length, 9)) == "Dist:True")
                    {
                        daChiPrecedeToolStripMenuItem.Checked = true;
                        dalPrimoToolStripMenuItem.Checked = false;
                    }

                    // Each boolean key acts in one direction only. For example, sfxit:False
                    // unchecks the item, while a line reading sfxit:True matches nothing and
                    // leaves the designer state unchanged.
                    if (linea.Substring(0, Math.Min(linea.Length, 11)) == "Preci:False")
                        preciso = false;
                    if (linea.Substring(0, Math.Min(linea.Length, 11)) == "sfxit:False")
                        toolStripMenuItem1.Checked = false;
                    if (linea.Substring(0, Math.Min(linea.Length, 11)) == "sfxgm:False")
                        giroMiglioreToolStripMenuItem.Checked = false;
                    if (linea.Substring(0, Math.Min(linea.Length, 12)) == "sfxgmp:False")
                        giroMigliorePilotaToolStripMenuItem.Checked = false;
                    if (linea.Substring(0, Math.Min(linea.Length, 11)) == "sfxug:False")
                        ultimoGiroToolStripMenuItem.Checked = false;
                    if (linea.Substring(0, Math.Min(linea.Length, 11)) == "sfxfg:False")
                        fineSessioneToolStripMenuItem.Checked = false;
                    if (linea.Substring(0, Math.Min(linea.Length, 9)) == "sfxd:True")
                        dannoAutoToolStripMenuItem.Checked = true;
                    if (linea.Substring(0, Math.Min(linea.Length, 11)) == "sfxgl:False")
                        giroLentoToolStripMenuItem.Checked = false;
                    if (linea.Substring(0, Math.Min(linea.Length, 12)) == "sfxspdt:True")
                        _sountspdtrp = true;
                    if (linea.Substring(0, Math.Min(linea.Length, 13)) == "sfxsema:False")
                        beepSemaforoToolStripMenuItem.Checked = false;
                    if (linea.Substring(0, Math.Min(linea.Length, 8)) == "convvel:")
                        _convvel = (Convert.ToDouble(linea.Substring(8, linea.Length - 8)));
                    if (linea.Substring(0, Math.Min(linea.Length, 9)) == "mtSpTrap:")
                        _mtspdtrp = (Convert.ToDouble(linea.Substring(9, linea.Length - 9)));
                    // The tmint value is also shown on ExtraMenuItem as "ttm " followed by the
                    // number.
                    if (linea.Substring(0, Math.Min(linea.Length, 6)) == "tmint:")
                    {
                        sott = (Convert.ToInt32(linea.Substring(6, linea.Length - 6)));
                        ExtraMenuItem.Text = "ttm " + sott.ToString();
                    }
                    if (linea.Substring(0, Math.Min(linea.Length, 6)) == "tfuel:")
                    {
                        _velFuel = (Convert.ToInt32(linea.Substring(6, linea.Length - 6)));
                        if (_velFuel < 40)
                            _velFuel = 40;
                        if (_velFuel > 400)
                            _velFuel = 400;
                    }
                    // Clamped so that any value below 1 becomes 0 and any value above 25 becomes
                    // 25.
                    if (linea.Substring(0, Math.Min(linea.Length, 9)) == "fuelgiro:")
                    {
                        fuelgiro = (Convert.ToInt32(linea.Substring(9, linea.Length - 9)));
                        if (fuelgiro < 1)
                            fuelgiro = 0;
                        if (fuelgiro > 25)
                            fuelgiro = 25;
                    }
                    if (linea.Substring(0, Math.Min(linea.Length, 6)) == "xfuel:")
                    {
                        _xFuel = (Convert.ToInt32(linea.Substring(6, linea.Length - 6)));
                        if (_xFuel < 1)
                            _xFuel = 1;
                        if (_xFuel > 5)
                            _xFuel = 5;
                    }
                    if (linea.Substring(0, Math.Min(linea.Length, 6)) == "tStGo:")
                        _tempostgo = (Convert.ToInt32(linea.Substring(6, linea.Length - 6)));
                    if (linea.Substring(0, Math.Min(linea.Length, 6)) == "tStPa:")
                        _tempostpau = (Convert.ToInt32(linea.Substring(6, linea.Length - 6)));
                    // Clamped so that values above 120 become 120 and values from 1 to 9 become
                    // 10, while 0 and negatives are kept. For example, pasec:5 gives 10 and
                    // pasec:300 gives 120.
                    if (linea.Substring(0, Math.Min(linea.Length, 6)) == "pasec:")
                    {
                        _paurip = (Convert.ToInt32(linea.Substring(6, linea.Length - 6)));
                        if (_paurip > 120)
                            _paurip = 120;
                        if (_paurip > 0 && _paurip < 10)
                            _paurip = 10;
                    }

                    if (linea.Substring(0, Math.Min(linea.Length, 12)) == "mostra:False")
                        mostraGiritempoSessioneToolStripMenuItem.Checked = false;
                    if (linea.Substring(0, Math.Min(linea.Length, 13)) == "mtgrande:True")
                        mostraTempoRimanenteIngranditoToolStripMenuItem.Checked = true;
                    if (linea.Substring(0, Math.Min(linea.Length, 13)) == "AppSmart:True")
                        AppVocale.Checked = true;
                    if (linea.Substring(0, Math.Min(linea.Length, 12)) == "AppStop:True")
                        AccettaOff.Checked = true;
                    if (linea.Substring(0, Math.Min(linea.Length, 13)) == "PenStart:True")
                        _scontaPenPart = true;
                    // The else-if chain that follows is attached to this PenPau test. Each of its
                    // keys is therefore checked only on lines that are not PenPau:True, and a
                    // single line can set at most one of them.
                    if (linea.Substring(0, Math.Min(linea.Length, 11)) == "PenPau:True")
                        _scontaPenPau = true;

                    else if (linea.Substring(0, Math.Min(linea.Length, 12)) == "ResetFP:True")
                        _resetFalseStart = true;
                    else if (linea.Substring(0, Math.Min(linea.Length, 5)) == "ledl:")
                        _velox = Convert.ToDouble(linea.Substring(5, linea.Length - 5));
                    else if (linea.Substring(0, Math.Min(linea.Length, 13)) == "stopAlim:True")
                        _stopAlim = true;
                    else if (linea.Substring(0, Math.Min(linea.Length, 11)) == "Tmedio:True")
                        _medio = true;
                    else if (linea.Substring(0, Math.Min(linea.Length, 11)) == "PreGir:True")
                        _previsione = true;
                    else if (linea.Substring(0, Math.Min(linea.Length, 14)) == "SemaTrasp:True")
                        semaTrasp = true;
                    else if (linea.Substring(0, Math.Min(linea.Length, 12)) == "VoceLap:True")
                        _vLap = true;
                    else if (linea.Substring(0, Math.Min(linea.Length, 12)) == "NoBordi:True")
                        _vBordi = true;
                    else if (linea.Substring(0, Math.Min(linea.Length, 11)) == "PenApp:True")
                        _penApp = true;
                }

                // If bl.ver exists, salvaconfig is called and the marker file is deleted. This
                // happens whether or not confTab.cfg was read cleanly.
                fic.Close();
                if (System.IO.File.Exists("bl.ver"))
                {
                    salvaconfig();
                    System.IO.File.Delete("bl.ver");
                }
            }
            catch
            {
                // Also reached when confTab.cfg is missing, so the bl.ver step still runs in that
                // case.
                if (System.IO.File.Exists("bl.ver"))
                {
                    salvaconfig();
                    System.IO.File.Delete("bl.ver");
                }
            }

            // Applied after the loop so that a tmint: value takes effect. With the default 40,
            // _stdan is 40000 / 40 = 1000; with tmint:20 it is 2000.
            timer1.Interval = sott;
            _stdan = 40000 / sott;

            // FINE CARICA CONFIGURAZIONE
            serial_cu = serial;
            // Scaled by 10 to match the 0 to 1000 tank scale used below. An avvisoB of 20 gives
            // 200, the level at which the tank bar turns red.
            _avvisoBenza = avvisoB * 10;
            _garozzo = gara;
            _f1mod = f1m;
            _tempobase = 0;
            _settori = settori;
            scrivoCG = scrCG;
            terminagiro = terminalap;
            falsapar = falsap;
            _usrele = usrele;

            // Placed after config loading because _medio comes from a Tmedio:True line.
            if (_settori == 1)
            {
                if (_medio)
                    label8.Text = " T.Medio/d.g.m.";
                else
                    label8.Text = "± GiroPrec/d.g.m.";
            }
            // The ClassProvv window is shown and then hidden at once, so it exists from the start
            // without being visible. The speed column label gains "-P".
            if (scrivoCG)
            {
                label9.Text = "Km/h-P";
                _clpro = new ClassProvv();
                _clpro.Show();
                _clpro.Visible = false;
            }

            _giri = giri;
            _uscite = usc;
            // These icons appear only when their option is on: the exit count for pictureBox14,
            // and fuel or stop-and-go for pictureBox13.
            if (_uscite > 0) pictureBox14.Visible = true;
            _voce = vox;
            // The passed boxes replace savedNameBoxes, and nomi is still read directly below for
            // names and colours.
            savedNameBoxes = nomi;
            _qual = qual;
            _speedtrap = speedtrap;
            _cmpista = cmpista;
            _mintgiro = temmin;
            _confSett = confSett;
            _fuel = fuel;
            if (fuel) pictureBox13.Visible = true;
            _savelap = saveLap;
            _saveDatiRota = saveDatiRota;
            _timeRace = timerace;
            // The time limit is kept in two fields that both start equal.
            _timeRacenp = timerace;
            _PautSec = pasec;
            // respaut is stored only when a positive pause time is given. Otherwise _respaut keeps
            // its prior value and _pautAut is not set.
            if (_PautSec > 0)
            {
                _respaut = respaut;
                if (respaut)
                {
                    _pauripT = System.DateTime.Now;
                    _pautAut = true;
                }
            }

            _temFuel = tempofuel;
            _carb = carbIn;
            _real = real;
            _danni = damage;
            _ctrlVel = ultra;
            _fuelperf = fuelperf;
            _stopego = stgo;
            if (_stopego) pictureBox13.Visible = true;
            _uscitedanni = uscitedanni;
            _basepower = basepowerT;

            // Pilo must be filled before any Pilo[i] access below.
            Pilo[0] = driverA; Pilo[1] = driverB; Pilo[2] = driverC; Pilo[3] = driverD; Pilo[4] = driverE; Pilo[5] = driverF;
            for (int i = 0; i < 6; i++)
            {
                // Every driver starts marked as finished. Only drivers restored from a previous
                // rotation are set back to false.
                Pilo[i].finegara = true;
            }

            // Only the first four slots take names from nomi. Slots 5 and 6 are named "-", which
            // later checks treat as an unused slot.
            Pilo[0].Nome = nomi[0].Text; Pilo[1].Nome = nomi[1].Text; Pilo[2].Nome = nomi[2].Text; Pilo[3].Nome = nomi[3].Text; Pilo[4].Nome = "-"; Pilo[5].Nome = "-";
            Pilo[0].tminvar = _mintgiro; Pilo[1].tminvar = _mintgiro; Pilo[2].tminvar = _mintgiro; Pilo[3].tminvar = _mintgiro; Pilo[4].tminvar = _mintgiro; Pilo[5].tminvar = _mintgiro;
            contsost[0] = BoxLabel1; contsost[1] = BoxLabel2; contsost[2] = BoxLabel3; contsost[3] = BoxLabel4; contsost[4] = BoxLabel5; contsost[5] = BoxLabel6;
            // With this option on and none of real, damage or exits, progPrest becomes 10 minus
            // the starting fuel value, so carbIn 7 gives 3.
            if (_ctrlVel && !_real && !_danni && !_uscitedanni)
            {
                Pilo[0].progPrest = 10 - _carb[0];
                Pilo[1].progPrest = 10 - _carb[1];
                Pilo[2].progPrest = 10 - _carb[2];
                Pilo[3].progPrest = 10 - _carb[3];
                Pilo[4].progPrest = 10 - _carb[4];
                Pilo[5].progPrest = 10 - _carb[5];
            }
            // Starting fuel is scaled by 100, so carbIn 8 gives a tank of 800 on the 0 to 1000
            // scale.
            Pilo[0].tank = carbIn[0] * 100; Pilo[1].tank = carbIn[1] * 100; Pilo[2].tank = carbIn[2] * 100;
            Pilo[3].tank = carbIn[3] * 100; Pilo[4].tank = carbIn[4] * 100; Pilo[5].tank = carbIn[5] * 100;
            Pilo[0].SettRot = 0; Pilo[1].SettRot = 0; Pilo[2].SettRot = 0; Pilo[3].SettRot = 0; Pilo[4].SettRot = 0; Pilo[5].SettRot = 0;
            Pilo[0].partorota = false; Pilo[1].partorota = false; Pilo[2].partorota = false; Pilo[3].partorota = false; Pilo[4].partorota = false; Pilo[5].partorota = false;

            // Under the same condition as above, the tank is then forced full at 1000, replacing
            // the scaled value.
            if (_ctrlVel && !_real && !_danni && !_uscitedanni)
            {
                Pilo[0].tank = 1000; Pilo[1].tank = 1000; Pilo[2].tank = 1000; Pilo[3].tank = 1000; Pilo[4].tank = 1000; Pilo[5].tank = 1000;
            }
            // Default consumption, kept unless consumi.txt exists and fuel is on.
            _cons[0] = 10; _cons[1] = 10; _cons[2] = 10; _cons[3] = 10; _cons[4] = 10; _cons[5] = 10;
            if (System.IO.File.Exists("consumi.txt") && _fuel)
            {
                try
                {
                    using System.IO.StreamReader fic = new System.IO.StreamReader("consumi.txt");
                    string linea;
                    while ((linea = fic.ReadLine()) != null)
                    {
                        for (int tdt = 0; tdt < 6; tdt++)
                        {
                            // The key "cor" plus the slot number and a colon is five characters
                            // long for slots 1 to 6, so the value starts at index 5. The value is
                            // clamped to 0 to 10 and multiplied by 10, so "cor3:7" gives _cons[2]
                            // = 70 and "cor1:15" gives 100.
                            if (linea.Substring(0, Math.Min(linea.Length, 5)) == "cor" + (tdt + 1).ToString() + ":")
                            {
                                _cons[tdt] = Math.Max(0, Math.Min(10, Convert.ToInt32(linea.Substring(5, linea.Length - 5)))) * 10;
                            }
                        }
                    }
                    // The status text lists all six values joined by dashes, for example
                    // 10-10-70-10-10-10.
                    screen.Text = _cons[0].ToString() + "-" + _cons[1].ToString() + "-" + _cons[2].ToString() + "-" + _cons[3].ToString() + "-" + _cons[4].ToString() + "-" + _cons[5].ToString();
                    fic.Close();
                }
                catch { }
            }

            // Largest lap count found in riporti.txt, or 0 when the file is absent or its first
            // line fails to parse.
            int maxGiriRiporto = 0;
            if (System.IO.File.Exists("riporti.txt"))
            {
                try
                {
                    using System.IO.StreamReader ficr = new System.IO.StreamReader("riporti.txt");
                    string lineaR;
                    while ((lineaR = ficr.ReadLine()) != null)
                    {
                        for (int rp = 0; rp < 6; rp++)
                        {
                            // A line "Name;laps" matches a driver when it starts with that
                            // driver's name followed by a semicolon, and its number becomes both
                            // Lap and LapPrec. Two slots with the same name both take the value.
                            if (lineaR.Substring(0, Math.Min(lineaR.Length, Pilo[rp].Nome.Length + 1)) == Pilo[rp].Nome + ";")
                            {
                                Pilo[rp].Lap = Convert.ToInt32(lineaR.Substring(Pilo[rp].Nome.Length + 1, lineaR.Length - (Pilo[rp].Nome.Length + 1)));
                                Pilo[rp].LapPrec = Pilo[rp].Lap;
                            }
                        }
                        // Every line, matched or not, also feeds the maximum from the text after
                        // the first semicolon. A line without a semicolon, or with a non-number
                        // there, throws, and the catch ends the reading with the status text
                        // unchanged.
                        int giriRiga = Convert.ToInt32(lineaR.Substring(lineaR.IndexOf(";") + 1));
                        maxGiriRiporto = Math.Max(maxGiriRiporto, giriRiga);
                    }
                    screen.Text = "old Lap loaded";
                    ficr.Close();
                }
                catch { }
            }

            try
            {
                // Only the first open Form1 is used, and the loop breaks after it. If none is
                // open, italianUi stays true and no driver state is restored.
                foreach (Form olded in Application.OpenForms)
                {
                    if (olded is Form1)
                    {
                        Form1 ristatistiche = olded as Form1;
                        italianUi = ristatistiche.ita;
                        if (ristatistiche.avviaq.Checked)
                        {
                            _avviaQ = true;
                            for (int lppq = 0; lppq < ristatistiche.dataGridView1.Rows.Count; lppq++)
                            {
                                // Null and empty cells and cells holding "0" are skipped, so
                                // tempiqualarr holds only real qualifying times.
                                if (ristatistiche.dataGridView1.Rows[lppq].Cells[2].Value != null && ristatistiche.dataGridView1.Rows[lppq].Cells[2].Value.ToString() != "0" && ristatistiche.dataGridView1.Rows[lppq].Cells[2].Value.ToString() != "")
                                {
                                    string str = ristatistiche.dataGridView1.Rows[lppq].Cells[2].Value.ToString();
                                    tempiqualarr.Add(Convert.ToDouble(str));
                                }
                            }
                        }

                        if (_saveDatiRota && _garozzo)
                            if (_timeRace == 0)
                                _giri = _giri * (ristatistiche.rotazione[1] + 1) + maxGiriRiporto;

                        // When a rotation is under way, each driver's rotation timing flags are
                        // cleared. Then all of its race state is copied from the Form1 driver with
                        // the same name, if that driver has a positive TempoRota. A1 to F1 are
                        // tried in order, and the first match wins.
                        if (_saveDatiRota && ristatistiche.rotazione[1] > 0)
                        {
                            numrotazione = ristatistiche.rotazione[1];
                            for (int i = 0; i < 6; i++)
                            {
                                Pilo[i].TempoP = 0;
                                Pilo[i].TempoPgRT = 0;
                                Pilo[i].scontapar = false;
                                Pilo[i].hofattofalsa = false;
                                // The name comparison is exact and case-sensitive. A driver that
                                // matches none keeps the cleared values and stays marked finished.
                                if (Pilo[i].Nome == ristatistiche.A1.Nome && ristatistiche.A1.TempoRota > 0)
                                {
                                    Pilo[i].databox = ristatistiche.A1.databox;
                                    Pilo[i].gap = ristatistiche.A1.gap;
                                    Pilo[i].giriDaBox = ristatistiche.A1.giriDaBox;
                                    Pilo[i].Lap = ristatistiche.A1.Lap;
                                    Pilo[i].Pos = ristatistiche.A1.Pos;
                                    Pilo[i].Settore = ristatistiche.A1.Settore;
                                    Pilo[i].soste = ristatistiche.A1.soste;
                                    Pilo[i].tank = ristatistiche.A1.tank;
                                    Pilo[i].BTempoP = ristatistiche.A1.BTempoP;
                                    Pilo[i].TempoS = ristatistiche.A1.TempoS;
                                    Pilo[i].TempoRota = ristatistiche.A1.TempoRota;
                                    Pilo[i].tse = ristatistiche.A1.tse;
                                    Pilo[i].uscite = ristatistiche.A1.uscite;
                                    Pilo[i].velmax = ristatistiche.A1.velmax;
                                    Pilo[i].vmg = ristatistiche.A1.vmg;
                                    Pilo[i].finegara = false;
                                    Pilo[i].corBl = ristatistiche.A1.corBl;
                                    Pilo[i].tminvar = ristatistiche.A1.tminvar;
                                    Pilo[i].numPilRota = ristatistiche.A1.numPilRota;
                                    Pilo[i].TdaFine = ristatistiche.A1.TdaFine;
                                }
                                else if (Pilo[i].Nome == ristatistiche.B1.Nome && ristatistiche.B1.TempoRota > 0)
                                {
                                    Pilo[i].databox = ristatistiche.B1.databox;
                                    Pilo[i].gap = ristatistiche.B1.gap;
                                    Pilo[i].giriDaBox = ristatistiche.B1.giriDaBox;
                                    Pilo[i].Lap = ristatistiche.B1.Lap;
                                    Pilo[i].Pos = ristatistiche.B1.Pos;
                                    Pilo[i].Settore = ristatistiche.B1.Settore;
                                    Pilo[i].soste = ristatistiche.B1.soste;
                                    Pilo[i].tank = ristatistiche.B1.tank;
                                    Pilo[i].BTempoP = ristatistiche.B1.BTempoP;
                                    Pilo[i].TempoS = ristatistiche.B1.TempoS;
                                    Pilo[i].TempoRota = ristatistiche.B1.TempoRota;
                                    Pilo[i].tse = ristatistiche.B1.tse;
                                    Pilo[i].uscite = ristatistiche.B1.uscite;
                                    Pilo[i].velmax = ristatistiche.B1.velmax;
                                    Pilo[i].vmg = ristatistiche.B1.vmg;
                                    Pilo[i].finegara = false;
                                    Pilo[i].corBl = ristatistiche.B1.corBl;
                                    Pilo[i].tminvar = ristatistiche.B1.tminvar;
                                    Pilo[i].numPilRota = ristatistiche.B1.numPilRota;
                                    Pilo[i].TdaFine = ristatistiche.B1.TdaFine;
                                }
                                else if (Pilo[i].Nome == ristatistiche.C1.Nome && ristatistiche.C1.TempoRota > 0)
                                {
                                    Pilo[i].databox = ristatistiche.C1.databox;
                                    Pilo[i].gap = ristatistiche.C1.gap;
                                    Pilo[i].giriDaBox = ristatistiche.C1.giriDaBox;
                                    Pilo[i].Lap = ristatistiche.C1.Lap;
                                    Pilo[i].Pos = ristatistiche.C1.Pos;
                                    Pilo[i].Settore = ristatistiche.C1.Settore;
                                    Pilo[i].soste = ristatistiche.C1.soste;
                                    Pilo[i].tank = ristatistiche.C1.tank;
                                    Pilo[i].BTempoP = ristatistiche.C1.BTempoP;
                                    Pilo[i].TempoS = ristatistiche.C1.TempoS;
                                    Pilo[i].TempoRota = ristatistiche.C1.TempoRota;
                                    Pilo[i].tse = ristatistiche.C1.tse;
                                    Pilo[i].uscite = ristatistiche.C1.uscite;
                                    Pilo[i].velmax = ristatistiche.C1.velmax;
                                    Pilo[i].vmg = ristatistiche.C1.vmg;
                                    Pilo[i].finegara = false;
                                    Pilo[i].corBl = ristatistiche.C1.corBl;
                                    Pilo[i].tminvar = ristatistiche.C1.tminvar;
                                    Pilo[i].numPilRota = ristatistiche.C1.numPilRota;
                                    Pilo[i].TdaFine = ristatistiche.C1.TdaFine;
                                }
                                else if (Pilo[i].Nome == ristatistiche.D1.Nome && ristatistiche.D1.TempoRota > 0)
                                {
                                    Pilo[i].databox = ristatistiche.D1.databox;
                                    Pilo[i].gap = ristatistiche.D1.gap;
                                    Pilo[i].giriDaBox = ristatistiche.D1.giriDaBox;
                                    Pilo[i].Lap = ristatistiche.D1.Lap;
                                    Pilo[i].Pos = ristatistiche.D1.Pos;
                                    Pilo[i].Settore = ristatistiche.D1.Settore;
                                    Pilo[i].soste = ristatistiche.D1.soste;
                                    Pilo[i].tank = ristatistiche.D1.tank;
                                    Pilo[i].BTempoP = ristatistiche.D1.BTempoP;
                                    Pilo[i].TempoS = ristatistiche.D1.TempoS;
                                    Pilo[i].TempoRota = ristatistiche.D1.TempoRota;
                                    Pilo[i].tse = ristatistiche.D1.tse;
                                    Pilo[i].uscite = ristatistiche.D1.uscite;
                                    Pilo[i].velmax = ristatistiche.D1.velmax;
                                    Pilo[i].vmg = ristatistiche.D1.vmg;
                                    Pilo[i].finegara = false;
                                    Pilo[i].corBl = ristatistiche.D1.corBl;
                                    Pilo[i].tminvar = ristatistiche.D1.tminvar;
                                    Pilo[i].numPilRota = ristatistiche.D1.numPilRota;
                                    Pilo[i].TdaFine = ristatistiche.D1.TdaFine;
                                }
                                else if (Pilo[i].Nome == ristatistiche.E1.Nome && ristatistiche.E1.TempoRota > 0)
                                {
                                    Pilo[i].databox = ristatistiche.E1.databox;
                                    Pilo[i].gap = ristatistiche.E1.gap;
                                    Pilo[i].giriDaBox = ristatistiche.E1.giriDaBox;
                                    Pilo[i].Lap = ristatistiche.E1.Lap;
                                    Pilo[i].Pos = ristatistiche.E1.Pos;
                                    Pilo[i].Settore = ristatistiche.E1.Settore;
                                    Pilo[i].soste = ristatistiche.E1.soste;
                                    Pilo[i].tank = ristatistiche.E1.tank;
                                    Pilo[i].BTempoP = ristatistiche.E1.BTempoP;
                                    Pilo[i].TempoS = ristatistiche.E1.TempoS;
                                    Pilo[i].TempoRota = ristatistiche.E1.TempoRota;
                                    Pilo[i].tse = ristatistiche.E1.tse;
                                    Pilo[i].uscite = ristatistiche.E1.uscite;
                                    Pilo[i].velmax = ristatistiche.E1.velmax;
                                    Pilo[i].vmg = ristatistiche.E1.vmg;
                                    Pilo[i].finegara = false;
                                    Pilo[i].corBl = ristatistiche.E1.corBl;
                                    Pilo[i].tminvar = ristatistiche.E1.tminvar;
                                    Pilo[i].numPilRota = ristatistiche.E1.numPilRota;
                                    Pilo[i].TdaFine = ristatistiche.E1.TdaFine;
                                }
                                else if (Pilo[i].Nome == ristatistiche.F1.Nome && ristatistiche.F1.TempoRota > 0)
                                {
                                    Pilo[i].databox = ristatistiche.F1.databox;
                                    Pilo[i].gap = ristatistiche.F1.gap;
                                    Pilo[i].giriDaBox = ristatistiche.F1.giriDaBox;
                                    Pilo[i].Lap = ristatistiche.F1.Lap;
                                    Pilo[i].Pos = ristatistiche.F1.Pos;
                                    Pilo[i].Settore = ristatistiche.F1.Settore;
                                    Pilo[i].soste = ristatistiche.F1.soste;
                                    Pilo[i].tank = ristatistiche.F1.tank;
                                    Pilo[i].BTempoP = ristatistiche.F1.BTempoP;
                                    Pilo[i].TempoS = ristatistiche.F1.TempoS;
                                    Pilo[i].TempoRota = ristatistiche.F1.TempoRota;
                                    Pilo[i].tse = ristatistiche.F1.tse;
                                    Pilo[i].uscite = ristatistiche.F1.uscite;
                                    Pilo[i].velmax = ristatistiche.F1.velmax;
                                    Pilo[i].vmg = ristatistiche.F1.vmg;
                                    Pilo[i].finegara = false;
                                    Pilo[i].corBl = ristatistiche.F1.corBl;
                                    Pilo[i].tminvar = ristatistiche.F1.tminvar;
                                    Pilo[i].numPilRota = ristatistiche.F1.numPilRota;
                                    Pilo[i].TdaFine = ristatistiche.F1.TdaFine;
                                }

                                // Pit stop counts are written for every slot, whether restored or
                                // not.
                                if (_fuel)
                                {
                                    contsost[i].Text = Pilo[i].soste.ToString();
                                }
                            }
                        }
                        break;
                    }
                }
            }
            catch { }

            // Qualifying runs as a race with f1 mode off. Because this comes after the Form1
            // block, the lap multiplication above did not see it, while the Sessione.tem load
            // below does.
            if (_qual) { _garozzo = true; _f1mod = false; }
            if (_savelap && _garozzo)
            {
                try
                {
                    using System.IO.StreamReader fico = new System.IO.StreamReader("Sessione.tem");
                    string linea;
                    while ((linea = fico.ReadLine()) != null)
                    {
                        // Sessione.tem holds one key per line: sett1 to sett4 fill sectorTimes and
                        // bestl sets bestlap. Other lines are ignored.
                        if (linea.Substring(0, Math.Min(linea.Length, 6)) == "sett1:")
                            sectorTimes[0] = Convert.ToInt32(linea.Substring(6, linea.Length - 6));
                        if (linea.Substring(0, Math.Min(linea.Length, 6)) == "sett2:")
                            sectorTimes[1] = Convert.ToInt32(linea.Substring(6, linea.Length - 6));
                        if (linea.Substring(0, Math.Min(linea.Length, 6)) == "sett3:")
                            sectorTimes[2] = Convert.ToInt32(linea.Substring(6, linea.Length - 6));
                        if (linea.Substring(0, Math.Min(linea.Length, 6)) == "sett4:")
                            sectorTimes[3] = Convert.ToInt32(linea.Substring(6, linea.Length - 6));
                        if (linea.Substring(0, Math.Min(linea.Length, 6)) == "bestl:")
                            bestlap = Convert.ToInt32(linea.Substring(6, linea.Length - 6));

                    }
                    fico.Close();
                    // The status text is set only if the whole file is read without error.
                    screen.Text = "Bestlap loaded";
                }
                catch { }
            }
            if (_voce)
            {
                // The synthesizer is created only to read its default voice's culture and is
                // disposed at once. The first two letters of a name such as "en-US" decide
                // englishVoice.
                System.Speech.Synthesis.SpeechSynthesizer synth_ = new System.Speech.Synthesis.SpeechSynthesizer();
                if (synth_.Voice.Culture.ToString().Substring(0, 2) != "en")
                    englishVoice = false;
                synth_.Dispose();
            }

            CarPicA.ImageLocation = picar[0].ImageLocation; CarPicB.ImageLocation = picar[1].ImageLocation; CarPicC.ImageLocation = picar[2].ImageLocation;
            CarPicD.ImageLocation = picar[3].ImageLocation; CarPicE.ImageLocation = picar[4].ImageLocation; CarPicF.ImageLocation = picar[5].ImageLocation;
            picArr[0] = CarPicA; picArr[1] = CarPicB; picArr[2] = CarPicC; picArr[3] = CarPicD; picArr[4] = CarPicE; picArr[5] = CarPicF;
            // With the port open, the control unit is cleared and sent "[p]", and timer1_stat is
            // set. With the port closed, timer1_stat is false. The fuel power commands further
            // down go out through the same port.
            if (serial_cu.IsOpen)
            {
                ControlUnit.clear_cu(serial_cu);
                timer1_stat = true;
                ControlUnit.programma(serial_cu, "[p]");
            }
            else
            {
                timer1_stat = false;
            }

            // IDs run 1 to 6 and equal the slot index plus one, the same numbering the power
            // commands below use.
            Pilo[0].ID = 1; Pilo[1].ID = 2; Pilo[2].ID = 3; Pilo[3].ID = 4; Pilo[4].ID = 5; Pilo[5].ID = 6;

            // The designer locations of the six group boxes are saved before anything moves them.
            position1 = groupBox1.Location; position2 = groupBox2.Location; position3 = groupBox3.Location;
            position4 = groupBox4.Location; position5 = groupBox5.Location; position6 = groupBox6.Location;

            nomiarr[0] = nome1; nomiarr[1] = nome2; nomiarr[2] = nome3; nomiarr[3] = nome4; nomiarr[4] = nome5; nomiarr[5] = nome6;
            tankArr[0] = Tank1; tankArr[1] = Tank2; tankArr[2] = Tank3; tankArr[3] = Tank4; tankArr[4] = Tank5; tankArr[5] = Tank6;
            tsett1Arr[0] = Tsett1A; tsett1Arr[1] = Tsett1B; tsett1Arr[2] = Tsett1C; tsett1Arr[3] = Tsett1D; tsett1Arr[4] = Tsett1E; tsett1Arr[5] = Tsett1F;
            ttotArr[0] = TtotA; ttotArr[1] = TtotB; ttotArr[2] = TtotC; ttotArr[3] = TtotD; ttotArr[4] = TtotE; ttotArr[5] = TtotF;
            bestArr[0] = BestA; bestArr[1] = BestB; bestArr[2] = BestC; bestArr[3] = BestD; bestArr[4] = BestE; bestArr[5] = BestF;
            gapArr[0] = gapA; gapArr[1] = gapB; gapArr[2] = gapC; gapArr[3] = gapD; gapArr[4] = gapE; gapArr[5] = gapF;
            settArr[0] = settA; settArr[1] = settB; settArr[2] = settC; settArr[3] = settD; settArr[4] = settE; settArr[5] = settF;
            // With scrivoCG on, the sector column is hidden for every driver, and the per-driver
            // loop below leaves its text alone.
            if (scrivoCG)
            {
                for (int scg = 0; scg < 6; scg++)
                {
                    settArr[scg].Visible = false;
                }
            }
            giriArr[0] = giriA; giriArr[1] = giriB; giriArr[2] = giriC; giriArr[3] = giriD; giriArr[4] = giriE; giriArr[5] = giriF;
            posArr[0] = PosA; posArr[1] = PosB; posArr[2] = PosC; posArr[3] = PosD; posArr[4] = PosE; posArr[5] = PosF;
            // These arrays bind by slot, so picBoxArr[2] is pictureBox6 and picFinArr[2] is
            // pictureBox5. Renaming or replacing a designer control means updating its slot here.
            picBoxArr[0] = pictureBox1; picBoxArr[1] = pictureBox2; picBoxArr[2] = pictureBox6;
            picBoxArr[3] = pictureBox8; picBoxArr[4] = pictureBox10; picBoxArr[5] = pictureBox12;
            picChiArr[0] = pictureBox15; picChiArr[1] = pictureBox16; picChiArr[2] = pictureBox17; picChiArr[3] = pictureBox18; picChiArr[4] = pictureBox19; picChiArr[5] = pictureBox20;
            picFinArr[0] = pictureBox3; picFinArr[1] = pictureBox4; picFinArr[2] = pictureBox5;
            picFinArr[3] = pictureBox7; picFinArr[4] = pictureBox9; picFinArr[5] = pictureBox11;
            tgiroArr[0] = TgiroA; tgiroArr[1] = TgiroB; tgiroArr[2] = TgiroC; tgiroArr[3] = TgiroD; tgiroArr[4] = TgiroE; tgiroArr[5] = TgiroF;
            driverGroupBoxes[0] = groupBox1; driverGroupBoxes[1] = groupBox2; driverGroupBoxes[2] = groupBox3; driverGroupBoxes[3] = groupBox4; driverGroupBoxes[4] = groupBox5; driverGroupBoxes[5] = groupBox6;
            veloArr[0] = veloA; veloArr[1] = veloB; veloArr[2] = veloC; veloArr[3] = veloD; veloArr[4] = veloE; veloArr[5] = veloF;

            // Per-slot pass that needs the arrays bound above and the Pilo state restored from
            // Form1.
            for (int lp = 0; lp < 6; lp++)
            {
                // With the voice app option on, each named driver gets a file under MsgApp, named
                // by the upper-cased name, with "00?**" written to it. Any old content is
                // replaced, and failures such as a missing folder are ignored.
                if (AppVocale.Checked && Pilo[lp].Nome != "-")
                {
                    try
                    {
                        using (System.IO.StreamWriter messaggioapp = new System.IO.StreamWriter(Application.StartupPath + @"\MsgApp\" + Pilo[lp].Nome.ToUpper() + ".txt"))
                            try
                            {
                                messaggioapp.WriteLine("00?**");
                            }
                            catch { }
                    }
                    catch { }
                }
                // A positive TempoRota marks a driver restored from a previous rotation. Its box
                // is shown and its lap, sector and stop counts are put back on screen, and without
                // fuel its tank is set to full.
                if (Pilo[lp].TempoRota > 0)
                {
                    driverGroupBoxes[lp].Visible = true;
                    Pilo[lp].LapPrec = Pilo[lp].Lap;
                    giriArr[lp].Text = Pilo[lp].Lap.ToString();
                    if (!scrivoCG) settArr[lp].Text = Pilo[lp].Settore.ToString();
                    if (_fuel) contsost[lp].Text = Pilo[lp].soste.ToString();
                    if (!_fuel) Pilo[lp].tank = 1000;
                    // TdaFine is in milliseconds and is shown in seconds with two decimals, so
                    // 12340 shows as 12.34.
                    if (terminagiro && Pilo[lp].TdaFine > 0)
                        ttotArr[lp].Text = (Pilo[lp].TdaFine / 1000.0).ToString("0.00");
                }
                if (_saveDatiRota && _garozzo)
                {
                    // With rotation saving in a race, a lap-limited session restarts the sector
                    // count at 0. A timed session shows the stored best time instead, so 8512 ms
                    // shows as 8.512.
                    if (_timeRace == 0)
                    {
                        Pilo[lp].Settore = 0;
                    }
                    else if (_timeRace > 0)
                    {
                        bestArr[lp].Text = (Pilo[lp].TempoP / 1000.0).ToString("0.000");
                        // When a driver's positive time beats bestlap, it becomes the new best.
                        // All best labels are reset to transparent and only that driver's label is
                        // made yellow.
                        if (bestlap > Pilo[lp].TempoP && Pilo[lp].TempoP > 0)
                        {
                            bestlap = Pilo[lp].TempoP;
                            for (int i = 0; i < 6; i++)
                            {
                                bestArr[i].BackColor = System.Drawing.Color.Transparent;
                            }
                            bestArr[lp].BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                }
                // Names are copied only for the first four slots, matching the Pilo names above.
                // Colours are copied for all six slots.
                if (lp < 4)
                {
                    nomiarr[lp].Text = nomi[lp].Text;
                }
                nomiarr[lp].ForeColor = nomi[lp].ForeColor;
                if (!_vBordi)
                    driverGroupBoxes[lp].BorderColor = nomi[lp].ForeColor;
                // With lap prediction on in a timed race that is not qualifying, the lap label
                // font becomes five points smaller.
                if (_previsione && _timeRace > 0 && !_qual)
                {
                    giriArr[lp].Font = new System.Drawing.Font(giriArr[lp].Font.Name, giriArr[lp].Font.SizeInPoints - 5F, giriArr[lp].Font.Style);
                }
                // With position ordering during a rotation, calcoloposArrRota sets the position.
                // Otherwise, by operator precedence, a driver with TempoRota == 0, or a restored
                // driver in a lap race outside f1 mode, gets position slot + 1. Other restored
                // drivers keep their copied Pos.
                if (OrdinamentoPos.Checked && _saveDatiRota && numrotazione > 0)
                    calcoloposArrRota(Pilo[lp]);
                else if (Pilo[lp].TempoRota == 0 || Pilo[lp].TempoRota > 0 && _timeRace == 0 && !_f1mod)
                    Pilo[lp].Pos = lp + 1;
            }
            for (int i = 0; i < 4; i++)
            {
                // A driver photo is loaded only for the first four slots, and only when the name
                // is not "-", no image path is set yet, and Immagini\Piloti\<name>.jpg exists with
                // a size of at most 100000 bytes.
                if (nomiarr[i].Text != "-" && System.IO.File.Exists(Application.StartupPath + @"\Immagini\Piloti\" + nomiarr[i].Text + ".jpg")
                    && picArr[i].ImageLocation.Length < 1 && (new System.IO.FileInfo(Application.StartupPath + @"\Immagini\Piloti\" + nomiarr[i].Text + ".jpg").Length <= 100000))
                {
                    picArr[i].ImageLocation = Application.StartupPath + @"\Immagini\Piloti\" + nomiarr[i].Text + ".jpg";
                }
            }
            // picpres becomes true when any named slot among the first four has an image path
            // longer than four characters.
            bool picpres = false;
            for (int i = 0; i < 4; i++)
            {
                if (picArr[i].ImageLocation.Length > 4 && nomiarr[i].Text != "-")
                {
                    picpres = true;
                }
            }
            // If some drivers have photos, only those without one get their name colour and the
            // bordonero background. If none do, all four get their colour and the ID labels and
            // label2 are hidden.
            if (picpres)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (picArr[i].ImageLocation.Length < 4)
                    {
                        picArr[i].BackColor = nomi[i].ForeColor;
                        picArr[i].BackgroundImage = Properties.Resources.bordonero;
                    }
                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    picArr[i].BackColor = nomi[i].ForeColor;
                }

                IdA.Visible = false; label2.Visible = false; IdB.Visible = false;
                IdC.Visible = false; IdD.Visible = false;
            }
            // Each ID label's colour follows its slot's name colour, for all six slots.
            IdA.ForeColor = nomi[0].ForeColor; IdB.ForeColor = nomi[1].ForeColor;
            IdC.ForeColor = nomi[2].ForeColor; IdD.ForeColor = nomi[3].ForeColor;
            IdE.ForeColor = nomi[4].ForeColor; IdF.ForeColor = nomi[5].ForeColor;

            // traduce voci di menu
            if (!italianUi)
            {
                // English labels are applied when Form1's language flag is off. The Globals
                // translation block further down runs later and replaces many of these texts.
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

                // label8 is set first and then replaced when there is a single sector, following
                // _medio as in the Italian text above.
                label8.Text = " Sec.Time/gap b.l."; if (_settori == 1)
                {
                    if (_medio)
                        label8.Text = "AvgTime/gap b.l.";
                    else
                        label8.Text = "± Prev.Lap/gap b.l.";
                }

                label5.Text = "Driver";
                label7.Text = "Last L./Best";
                label9.Text = "speed/s."; if (scrivoCG) label9.Text = "speed/P";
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

            // The header text depends on the mode, the language, whether the limit is time or
            // laps, and _mostra.
            if (_garozzo)
            {
                if (italianUi)
                {
                    if (_timeRace > 0)
                    {
                        // _timeRace is in seconds and is split into hours, minutes and rounded
                        // seconds. For example, 5415 s gives about 1.504 h, so ore is 1, min 30
                        // and sec 15, shown as 01:30:15. If rounding gives 60 seconds, sec becomes
                        // 0 and the minute goes up by one.
                        double tempo = _timeRace / 3600.0;
                        int ore = (int)tempo;
                        double minuti = (tempo - ore);
                        int min = (int)(minuti * 60);
                        int sec = (int)((((minuti * 60) - min) * 60) + 0.5);
                        if (sec == 60) { sec = 0; min = min + 1; }
                        if (_mostra)
                        {
                            if (_qual)
                                TIPO.Text = "QUALIFICA " + ore.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
                            else
                                TIPO.Text = "GARA " + ore.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
                            // The big clock is shown only in a timed session with its menu item
                            // checked.
                            if (mostraTempoRimanenteIngranditoToolStripMenuItem.Checked) Orologio.Visible = true;
                        }
                        else
                        {
                            if (_qual) TIPO.Text = "QUALIFICA"; else TIPO.Text = "GARA";
                        }
                    }
                    else
                    {
                        if (_mostra)
                        {
                            if (_qual)
                                TIPO.Text = "QUALIFICA giri: " + _giri.ToString();
                            else
                                TIPO.Text = "GARA giri: " + _giri.ToString();
                        }
                        else
                        {
                            if (_qual) TIPO.Text = "QUALIFICA"; else TIPO.Text = "GARA";
                        }
                    }
                }
                else
                {
                    if (_timeRace > 0)
                    {
                        // The same split is done for the English label. For example, 3600 s is
                        // shown as 01:00:00. A rounded 60 is carried into the minutes.
                        float tempo = _timeRace / 3600f;
                        int ore = (int)tempo;
                        float minuti = (tempo - ore);
                        int min = (int)(minuti * 60);
                        int sec = (int)((((minuti * 60) - min) * 60) + 0.5);
                        if (sec == 60) { sec = 0; min = min + 1; }
                        if (_mostra)
                        {
                            if (_qual)
                                TIPO.Text = "QUALIFYING " + ore.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
                            else
                                TIPO.Text = "RACE " + ore.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
                            if (mostraTempoRimanenteIngranditoToolStripMenuItem.Checked) Orologio.Visible = true;
                        }
                        else
                        {
                            if (_qual) TIPO.Text = "QUALIFYING"; else TIPO.Text = "RACE";
                        }
                    }
                    else
                    {
                        if (_mostra)
                        {
                            if (_qual)
                                TIPO.Text = "QUALIFYING laps: " + _giri.ToString();
                            else
                                TIPO.Text = "RACE laps: " + _giri.ToString();
                        }
                        else
                        {
                            if (_qual) TIPO.Text = "QUALIFYING"; else TIPO.Text = "RACE";
                        }
                    }
                }
                // During a rotation the header is prefixed with the one-based rotation number, so
                // numrotazione 1 gives "r 2 ".
                if (numrotazione > 0)
                {
                    TIPO.Text = "r " + (numrotazione + 1).ToString() + " " + TIPO.Text;
                }
                // Aqua marks qualifying and yellow marks a race, on both the header and the menu
                // bar.
                TIPO.ForeColor = _qual ? System.Drawing.Color.Aqua : System.Drawing.Color.Yellow;
                menuStrip1.BackColor = _qual ? System.Drawing.Color.Aqua : System.Drawing.Color.Yellow;
            }

            if (_fuel)
            {
                for (int i = 0; i < 6; i++)
                {
                    tankArr[i].Visible = true;
                    // At or below 600 the tank bar turns orange, and at or below the warning level
                    // it turns red. The red test runs second, so it wins when both hold.
                    if (Pilo[i].tank <= 600) tankArr[i].ForeColor = System.Drawing.Color.Orange;
                    if (Pilo[i].tank <= _avvisoBenza) tankArr[i].ForeColor = System.Drawing.Color.Red;
                    // In real mode, for drivers not in damage, the tank level picks a power band,
                    // and a command is sent only when the band changes. 801 to 1000 sends base
                    // minus 4 times fuelperf, 601 to 800 minus 3 times, and so on down to 2 to
                    // 200, which sends the base. For example, base 15 and fuelperf 2 at tank 1000
                    // send "[1]7" for slot 1. A tank of 1 or less sends nothing.
                    if (_real && !Pilo[i].indanno)
                    {
                        if (Pilo[i].tank > 800 && Pilo[i].tank <= 1000 && Pilo[i].progPrest != 1)
                        {
                            Pilo[i].progPrest = 1;
                            ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "]" + (_basepower - (_fuelperf * 4)).ToString());
                        }
                        else if (Pilo[i].tank > 600 && Pilo[i].tank <= 800 && Pilo[i].progPrest != 2)
                        {
                            Pilo[i].progPrest = 2;
                            ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "]" + (_basepower - (_fuelperf * 3)).ToString());
                        }
                        else if (Pilo[i].tank > 400 && Pilo[i].tank <= 600 && Pilo[i].progPrest != 3)
                        {
                            Pilo[i].progPrest = 3;
                            ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "]" + (_basepower - (_fuelperf * 2)).ToString());
                        }
                        else if (Pilo[i].tank > 200 && Pilo[i].tank <= 400 && Pilo[i].progPrest != 4)
                        {
                            Pilo[i].progPrest = 4;
                            ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "]" + (_basepower - (_fuelperf)).ToString());
                        }
                        else if (Pilo[i].tank <= 200 && Pilo[i].tank > 1 && Pilo[i].progPrest != 5)
                        {
                            Pilo[i].progPrest = 5;
                            ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "]" + (_basepower).ToString());
                        }
                    }
                }

            }
            else
            {
                // Without fuel, all tank bars are hidden.
                for (int i = 0; i < 6; i++)
                {
                    tankArr[i].Visible = false;
                }
            }

            if (scrivoCG)
            {
                try
                {
                    // Any error while loading the CSV is ignored.
                    CaricaClassGeneraleCSV();
                }
                catch { }
            }
            // TRADUZIONE
            #region
            if (Globals._traduzione)
            {
                // When a translation is loaded, these texts replace both the Italian defaults and
                // the English texts set above. PratPos and pratID reuse the same strings as the
                // position and ID ordering items.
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

                // label8 takes _labmKmh, or _labmDistacco2 when there is a single sector.
                label8.Text = Globals._labmKmh;
                if (_settori == 1) label8.Text = Globals._labmDistacco2;
                label5.Text = Globals._labmPilota;
                label7.Text = Globals._labmUltim;
                label9.Text = Globals._labmGiri;
            }
            #endregion
            // When the working area is narrower than 1199 pixels, most per-driver label fonts
            // shrink by 4 points and the position font by 3. giriArr may already be 5 points
            // smaller from the prediction step, so the two cuts add up. _resizzata is set only if
            // every resize succeeds, because an exception, such as a font size reaching zero, ends
            // the block.
            if (System.Windows.Forms.Screen.FromControl(this).WorkingArea.Width < 1199)
            {try
                {
                    for (int i = 0; i < 6; i++)
                    {
                        gapArr[i].Font = new System.Drawing.Font(gapArr[i].Font.Name, gapArr[i].Font.SizeInPoints - 4F, gapArr[i].Font.Style);
                        posArr[i].Font = new System.Drawing.Font(posArr[i].Font.Name, posArr[i].Font.SizeInPoints - 3F, posArr[i].Font.Style);
                        nomiarr[i].Font = new System.Drawing.Font(nomiarr[i].Font.Name, nomiarr[i].Font.SizeInPoints - 4F, nomiarr[i].Font.Style);
                        giriArr[i].Font = new System.Drawing.Font(giriArr[i].Font.Name, giriArr[i].Font.SizeInPoints - 4F, giriArr[i].Font.Style);
                        tgiroArr[i].Font = new System.Drawing.Font(tgiroArr[i].Font.Name, tgiroArr[i].Font.SizeInPoints - 4F, tgiroArr[i].Font.Style);
                        bestArr[i].Font = new System.Drawing.Font(bestArr[i].Font.Name, bestArr[i].Font.SizeInPoints - 4F, bestArr[i].Font.Style);
                        ttotArr[i].Font = new System.Drawing.Font(ttotArr[i].Font.Name, ttotArr[i].Font.SizeInPoints - 4F, ttotArr[i].Font.Style);
                        tsett1Arr[i].Font = new System.Drawing.Font(tsett1Arr[i].Font.Name, tsett1Arr[i].Font.SizeInPoints - 4F, tsett1Arr[i].Font.Style);
                        veloArr[i].Font = new System.Drawing.Font(veloArr[i].Font.Name, veloArr[i].Font.SizeInPoints - 4F, veloArr[i].Font.Style);
                        settArr[i].Font = new System.Drawing.Font(settArr[i].Font.Name, settArr[i].Font.SizeInPoints - 4F, settArr[i].Font.Style);
                    }
                    _resizzata = true;
                }
                catch { }
            }
            // Started last, at the interval taken from tmint, so the first tick sees fully bound
            // arrays and restored state.
            timer1.Start();
        }
    }
}
