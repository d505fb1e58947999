/*
 * Declares the state and controls of Principale, a partial WinForms Form. A region of private
 * fields holds counters, flags, timestamps and arrays, along with several helper objects that are
 * built as soon as the form is constructed. These sit beside a serial port and menu items, and six
 * parallel sets of display controls, each built from a myGroupBoxz, a TableLayoutPanel, labels
 * suffixed A to F, a ProgressBar and PictureBoxes. A form Timer and a P/Invoke declaration of
 * gdi32's GetDeviceCaps complete this part.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Net.NetworkInformation;
using System.Management;
using System.IO.Ports;
using System.Runtime.InteropServices;



namespace FenvaNex
{
    public partial class Principale : Form
   
    {

       
        #region VARIABILI GLOBALI
        /// <summary>
        /// Fields without an access modifier are private by C# default. Reference-typed ones with
        /// no initializer, like this one, start as null; ints start at 0, bools at false and
        /// DateTime values at DateTime.MinValue until code assigns them.
        /// </summary>
        Semaforo semaforo;

        /// <summary>
        /// Field initializers run in textual order before any constructor body. That covers this
        /// synthesizer, _av, _clpro, serial_cu, the six points and _confSett, so these objects
        /// already exist when a Principale constructor starts. The SpeechSynthesizer speaks with
        /// the default system voice unless one is selected, and it is IDisposable.
        /// </summary>
        System.Speech.Synthesis.SpeechSynthesizer _vocal = new System.Speech.Synthesis.SpeechSynthesizer();

        AvvisoStart _av = new AvvisoStart();
        /// <summary>
        /// There is no initializer, so timingBoard is null until assigned, and any member access
        /// before then throws NullReferenceException.
        /// </summary>
        Tab20 timingBoard;
        ClassProvv _clpro = new ClassProvv();

        bool _ctrlVel;

        int _settori;
        int _giri;
        int _avvisoBenza;
        int bestlap;
        int bestlapEX;
        dati_cu carData;
        /// <summary>
        /// This is the only public field in the region, so any class holding a reference to the
        /// form can read or change it.
        /// </summary>
        public bool timer1_stat;
        
        bool _garozzo;

        bool _qual;

        bool _f1mod;

        bool _finegara;

        int _tempobase;

        int _temporeset;

        bool _partenza;

        bool _stopego;

        bool _previsione;

        bool _medio;

        int _uscite;

        int _mintgiro;

        bool _penApp;

        bool _voce;

        int _step;

        int _PautSec;
        int _paurip;
        /// <summary>
        /// Two DateTime fields share this declaration and both start at DateTime.MinValue.
        /// </summary>
        DateTime _pautsecdt,_pauripT;
        bool _pautAut, _sountspdtrp;
        
        /// <summary>
        /// The parameterless SerialPort constructor leaves the port closed with the library
        /// defaults of COM1, 9600 baud, no parity, 8 data bits and one stop bit. PortName and the
        /// line settings must be set before Open is called. This instance is separate from
        /// serialPort1.
        /// </summary>
        SerialPort serial_cu = new SerialPort();
        /// <summary>
        /// The six points form three columns at x = 275, 700 and 1135, with two rows at y = 30 and
        /// 150. Each column holds two points 120 apart vertically, and neighbouring columns are 425
        /// and 435 apart.
        /// </summary>
        Point layoutPoint1 = new Point(275, 30);
        Point layoutPoint2 = new Point(275, 150);
        Point layoutPoint3 = new Point(700, 30);
        Point layoutPoint4 = new Point(700, 150);
        Point layoutPoint5 = new Point(1135, 30);
        Point layoutPoint6 = new Point(1135, 150);


        /// <summary>
        /// This is the only field in the region with an explicit private modifier; it starts false
        /// like the others.
        /// </summary>
        private bool _resizzata;

        bool _danni;
        int _speedtrap;

        int _cmpista;

        bool riss;

        int _stdan;
        bool _fuel;
        bool _start;

        /// <summary>
        /// The array holds twenty slots, all zero at construction, so valid indices run from 0 to
        /// 19. Any index of 20 or more throws IndexOutOfRangeException.
        /// </summary>
        int[] _confSett = new int[20];
        bool _savelap;

        string dataBB;

        bool _saveDatiRota;
        int _timeRace;
        int _timeRacenp;
        DateTime tempogara;
        DateTime tempogaragiri;
        int _temFuel;

        DateTime finecorsa;


        /// <summary>
        /// The array is declared without being created, so _carb is null until an array is
        /// assigned, and indexing it earlier throws NullReferenceException.
        /// </summary>
        int[] _carb;
        bool _real;

        bool reset;

        int _fuelperf;

        int fuelgiro;

        bool _uscitedanni;

        int _basepower;

        bool aggiornocla;
        bool _avviaQ;

        int numrotazione;

        int _tempopausa;
        int _tpausfinefudo;

        int _tpausfinefudo2;

        int _nmex;

        bool _tOff;

        bool chiudosema;

        DateTime temposema;

        bool scrivoCG;

        int minutprim;

        bool terminagiro;
        bool falsapar;
        bool siamoinfalsa;

        bool _scontaPenPart;

        bool _scontaPenPau;

        bool _stopAlim;

        int _ledstep;

        bool _resetFalseStart;

        int tempoCuTdaprimo;

        bool _respaut;

        bool _restartpaut;

        bool resetbb;

        bool semaTrasp;

        bool _usrele;

        bool _vLap;

        bool _vBordi;

        DateTime _tstoppa;



        bool sema;
        #endregion

        /// <summary>
        /// The container is only declared here and stays null until something assigns it.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem configurazioneToolStripMenuItem;
        /// <summary>
        /// This port is declared without an initializer, unlike serial_cu, so it remains null until
        /// it is created elsewhere.
        /// </summary>
        private SerialPort serialPort1;
        private myGroupBoxz groupBox1;
        private ToolStripMenuItem ordinamentoToolStripMenuItem;
        private ToolStripMenuItem OrdinamentoPos;
        private ToolStripMenuItem OrdinamentoID;
        private TableLayoutPanel tableLayoutPanel1;
        private Label carIdLabel1;
        private Label PosA;
        private Label TtotA;
        private Label Tsett1A;
        private Label TgiroA;
        private Label gapA;
        private Label BestA;
        private Label settA;
        /// <summary>
        /// A ProgressBar's Value must stay within Minimum and Maximum, which default to 0 and 100.
        /// Setting a value outside that range throws ArgumentOutOfRangeException, so the same rule
        /// applies to Tank1 through Tank6.
        /// </summary>
        private ProgressBar Tank1;
        private PictureBox pictureBox1;
        private Label nome1;
        private myGroupBoxz groupBox2;
        private TableLayoutPanel tableLayoutPanel2;
        private Label nome2;
        private Label Tsett1B;
        private Label TgiroB;
        private Label BestB;
        private Label settB;
        private Label gapB;
        private Label TtotB;
        private Label carIdLabel2;
        private Label PosB;
        private PictureBox pictureBox2;
        private Label giriA;
        private Label giriB;
        private GroupBox titoligbox;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label9;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label2;
        private Label label7;
        private Label label8;
        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread, so a Tick handler can update these
        /// labels and pictures directly without Invoke.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ProgressBar Tank2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private Label usciteB;
        private Label usciteA;
        private myGroupBoxz groupBox3;
        private TableLayoutPanel tableLayoutPanel4;
        private PictureBox pictureBox5;
        private Label giriC;
        private Label nome3;
        private Label Tsett1C;
        private Label TgiroC;
        private Label BestC;
        private Label settC;
        private Label carIdLabel3;
        private PictureBox pictureBox6;
        private ProgressBar Tank3;
        private Label PosC;
        private Label gapC;
        private Label TtotC;
        private Label usciteC;
        private myGroupBoxz groupBox4;
        private TableLayoutPanel tableLayoutPanel5;
        private PictureBox pictureBox7;
        private Label giriD;
        private Label nome4;
        private Label Tsett1D;
        private Label TgiroD;
        private Label BestD;
        private Label settD;
        private Label carIdLabel4;
        private PictureBox pictureBox8;
        private ProgressBar Tank4;
        private Label PosD;
        private Label gapD;
        private Label TtotD;
        private Label usciteD;
        private myGroupBoxz groupBox5;
        private TableLayoutPanel tableLayoutPanel6;
        private PictureBox pictureBox9;
        private Label giriE;
        private Label nome5;
        private Label Tsett1E;
        private Label TgiroE;
        private Label BestE;
        private Label settE;
        private Label carIdLabel5;
        private PictureBox pictureBox10;
        private ProgressBar Tank5;
        private Label PosE;
        private Label gapE;
        private Label TtotE;
        private Label usciteE;
        private myGroupBoxz groupBox6;
        private TableLayoutPanel tableLayoutPanel7;
        private PictureBox pictureBox11;
        private Label giriF;
        private Label nome6;
        private Label Tsett1F;
        private Label TgiroF;
        private Label BestF;
        private Label settF;
        private Label carIdLabel6;
        private PictureBox pictureBox12;
        private ProgressBar Tank6;
        private Label PosF;
        private Label gapF;
        private Label TtotF;
        private Label usciteF;
        private ToolStripMenuItem resettaToolStripMenuItem;
        private PictureBox carPictureA;
        private PictureBox carPictureB;
        private PictureBox carPictureC;
        private PictureBox carPictureD;
        private PictureBox carPictureE;
        private PictureBox carPictureF;
        private ToolStripMenuItem lapStatusItem;
        private ToolStripMenuItem TIPO;
        private ToolStripMenuItem catturaSchermataToolStripMenuItem;
        private ToolStripMenuItem screen;
        private ToolStripMenuItem qUALIFICAToolStripMenuItem;
        private ToolStripMenuItem gARAToolStripMenuItem;
        private ToolStripMenuItem pRATICAToolStripMenuItem;
        private ToolStripMenuItem ccToolStripMenuItem;
        private PictureBox pictureBox13;
        private PictureBox pictureBox14;
        private Label boxLabel1;
        private Label boxLabel2;
        private Label boxLabel3;
        private Label boxLabel4;
        private Label boxLabel5;
        private Label boxLabel6;
        private ToolStripMenuItem terminaSessioneToolStripMenuItem;
        private ToolStripMenuItem ordinamentoPraticaToolStripMenuItem;
        private ToolStripMenuItem PratPos;
        private ToolStripMenuItem pratID;
        private Label veloA;
        private Label veloB;
        private Label veloC;
        private Label veloD;
        private Label veloE;
        private Label veloF;
        private ToolStripMenuItem effettiSonoriToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem giroMiglioreToolStripMenuItem;
        private ToolStripMenuItem ultimoGiroToolStripMenuItem;
        private ToolStripMenuItem fineSessioneToolStripMenuItem;
        private ToolStripMenuItem dannoAutoToolStripMenuItem;
        private ToolStripMenuItem monitorUltimiGiriToolStripMenuItem;
        private ToolStripMenuItem apriERegistraToolStripMenuItem;
        private ToolStripMenuItem chiudiToolStripMenuItem;
        private ToolStripMenuItem giroLentoToolStripMenuItem;
        private Label timeLeft;
        private ToolStripMenuItem pausaToolStripMenuItem;
        private ToolStripMenuItem distaccoToolStripMenuItem;
        private ToolStripMenuItem dalPrimoToolStripMenuItem;
        private ToolStripMenuItem daChiPrecedeToolStripMenuItem;
        private ToolStripMenuItem pAUSAToolStripMenuItem2;
        private ToolStripMenuItem giroMigliorePilotaToolStripMenuItem;
        private ToolStripMenuItem mostraGiritempoSessioneToolStripMenuItem;
        private PictureBox pictureBox15;
        private PictureBox pictureBox16;
        private PictureBox pictureBox17;
        private PictureBox pictureBox18;
        private PictureBox pictureBox19;
        private PictureBox pictureBox20;
        private ToolStripMenuItem AppVocale;
        private ToolStripMenuItem gestioneAPPToolStripMenuItem;
        private ToolStripMenuItem AccettaOff;
        private ToolStripMenuItem beepSemaforoToolStripMenuItem;
        private Label Orologio;
        private ToolStripMenuItem mostraTempoRimanenteIngranditoToolStripMenuItem;
        private PictureBox semapicbox;

        /// <summary>
        /// The extern method binds to the GetDeviceCaps export of gdi32.dll, where hdc is a
        /// device-context handle and nIndex selects which device capability is returned as an int.
        /// A handle obtained with Graphics.GetHdc must be released with ReleaseHdc after the call.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        
    }
}
