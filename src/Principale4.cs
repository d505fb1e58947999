/*
 * Holds the state of a Windows Forms window declared as a partial class. The state is made of
 * private flags, counters and DateTime marks, a SerialPort created with the object, references to
 * other objects that start out null, and the form's own controls. Each letter A to F gets an
 * identical set of controls: labels Id, Pos, Ttot, Tsett1, Tgiro, gap, Best, sett, giri, uscite
 * and velo, plus a numbered Tank progress bar, nome label, BoxLabel and CarPic picture box. Any
 * change to one set therefore has five siblings to match. The class also imports gdi32's
 * GetDeviceCaps to query a device context. Every field keeps the value given here, or its type's
 * default, until other code of the class assigns it.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using ClosedXML.Excel;
using System.Speech.Synthesis;
using System.Runtime.InteropServices;
using System.Threading;

namespace FenvaNex
{
    public partial class Principale4 : Form
    {
        /// <summary>
        /// There is no access modifier here, so the field is private, as are all fields without
        /// one. Like every reference field without an initializer, it starts null.
        /// </summary>
        Semaforo semaforo;
        /// <summary>
        /// Setting this to null explicitly gives the same result as the default. It stays null
        /// until assigned, so any call on it before then throws NullReferenceException. An instance
        /// stored here holds speech resources that Dispose releases.
        /// </summary>
        SpeechSynthesizer _vocal = null;
        AvvisoStart _startNotice=null;
        Tab10 timingBoard=null;

        ClassProvv _clpro = null;


        #region dichiarazioni
        bool _ctrlVel;
        private int _settori = 0;
        private int _giri = 0;
        /// <summary>
        /// This is the only int field given a nonzero start value, 5. Every other int counter in
        /// the class begins at 0.
        /// </summary>
        private int _avvisoBenza = 5;
        private int bestlap = 0;
        private int bestlapEX = 0;
        private dati_cu cuData;
        /// <summary>
        /// This is the only public field of the class, so code outside the form can read and change
        /// it directly. It starts false.
        /// </summary>
        public bool timer1_stat = false;
        private bool _garozzo = false;
        private bool _qual = false;
        private bool _f1mod = false;
        private bool _finegara = false;
        private int _tempobase;
        private int _temporeset;
        private bool _partenza;
        private bool _stopego = false;
        private bool _sountspdtrp = false;
        private int _uscite;
        private int _mintgiro;
        private bool _penApp=false;
        private bool aggiornocla;
        private bool _voce;
        int _step;
        int _PautSec;
        int _paurip;
        DateTime _pautsecdt;
        bool _pautAut;
        DateTime _pauripT;
        /// <summary>
        /// A field initializer creates this SerialPort, so it exists before the constructor body
        /// runs. The port starts closed, and reading or writing needs a successful Open first; Open
        /// throws if the port is missing or already in use.
        /// </summary>
        SerialPort serial_cu = new SerialPort();
        /// <summary>
        /// new Point(0, 0) here and the parameterless new Point() used for position2 to position6
        /// give the same value, X = 0 and Y = 0. All six positions therefore start at the origin.
        /// </summary>
        Point position1 = new Point(0, 0);
        Point position2 = new Point();
        Point position3 = new Point();
        Point position4 = new Point();
        Point position5 = new Point();
        Point position6 = new Point();
        bool _danni;
        bool _resizzata;
        private int _speedtrap;
        private int _cmpista;
        bool riss = false;
        private int _stdan;      
        bool _fuel = false;
        bool _start = false;
        /// <summary>
        /// The array has twenty slots, indexes 0 to 19, all starting at 0. Index 20 or a negative
        /// index throws IndexOutOfRangeException.
        /// </summary>
        int[] _confSett=new int[20];
        private bool _previsione;
        private bool _medio;
        bool _savelap = false;
        string dataBB = "";
        bool _saveDatiRota = false;
        int _timeRace = 0;
        int _timeRacenp = 0;
        /// <summary>
        /// Like the other DateTime fields without an initializer, this starts at DateTime.MinValue.
        /// Subtracting it from the current time before it is assigned yields a span of many
        /// centuries rather than zero.
        /// </summary>
        DateTime tempogara;
        DateTime tempogaragiri;
        /// <summary>
        /// Two fields share this line: the int _temFuel, starting at 0, and the DateTime finecorsa,
        /// starting at DateTime.MinValue.
        /// </summary>
        int _temFuel = 0; DateTime finecorsa;
        /// <summary>
        /// The array has three elements, indexes 0 to 2. The explicit zeros match what new int[3]
        /// would hold anyway.
        /// </summary>
        private int[] _carb = new int[3] { 0, 0, 0 };
        private bool _real = false;
        bool reset;
        private int _fuelperf = 0;
        private int fuelgiro = 0;
        /// <summary>
        /// One line declares two fields: the bool _uscitedanni, starting false, and the int
        /// _basepower, starting at 0.
        /// </summary>
        bool _uscitedanni = false; int _basepower = 0;
        bool _avviaQ = false;
        int numrotazione = 0;
        int _tempopausa;
        /// <summary>
        /// Both ints are declared on one line and both start at 0.
        /// </summary>
        int _tpausfinefudo = 0, _tpausfinefudo2 = 0;
        private int _nmex;
        private bool _tOff = false;
        private bool chiudosema = false;
        DateTime temposema;
        bool scrivoCG = false;
        int minutprim = 0;
        bool terminagiro = false;
        bool falsapar = false;
        private bool siamoinfalsa = false;
        bool _scontaPenPart;
        bool _scontaPenPau;
        bool _stopAlim;
        int _ledstep;
        bool _resetFalseStart=false;
        int tempoCuTdaprimo = 0;
        bool _respaut;
        bool _restartpaut;
        bool resetbb;
        private bool semaTrasp;
        bool _usrele;
        private bool _vLap;
        private bool _vBordi;
        DateTime _tstoppa;
        #endregion
        /// <summary>
        /// This field sits outside the dichiarazioni region but behaves like the flags inside it: a
        /// private bool starting false.
        /// </summary>
        private bool sema = false;

        /// <summary>
        /// The container and controls from here down are only declared. Each is null until created
        /// and assigned, so touching one earlier throws NullReferenceException.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem configurazioneToolStripMenuItem;
        /// <summary>
        /// This is a second SerialPort field. Unlike serial_cu it has no initializer, so it is null
        /// until assigned.
        /// </summary>
        private SerialPort serialPort1;
        /// <summary>
        /// groupBox1 to groupBox6 use the myGroupBoxz type, while titoligbox further down is a
        /// plain GroupBox.
        /// </summary>
        private myGroupBoxz groupBox1;
        private ToolStripMenuItem ordinamentoToolStripMenuItem;
        private ToolStripMenuItem OrdinamentoPos;
        private ToolStripMenuItem OrdinamentoID;
        private TableLayoutPanel tableLayoutPanel1;
        private Label IdA;
        private Label PosA;
        private Label TtotA;
        private Label Tsett1A;
        private Label TgiroA;
        private Label gapA;
        private Label BestA;
        private Label settA;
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
        private Label IdB;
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
        /// The type is fully qualified because System.Threading, also imported, has its own Timer
        /// class; a bare Timer would be ambiguous and would not compile. A Windows Forms timer
        /// raises Tick on the UI thread, so its handler can update these controls without
        /// marshalling.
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
        private Label IdC;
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
        private Label IdD;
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
        private Label IdE;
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
        private Label IdF;
        private PictureBox pictureBox12;
        private ProgressBar Tank6;
        private Label PosF;
        private Label gapF;
        private Label TtotF;
        private Label usciteF;
        private ToolStripMenuItem resettaToolStripMenuItem;
        private PictureBox CarPicA;
        private PictureBox CarPicB;
        private PictureBox CarPicC;
        private PictureBox CarPicD;
        private PictureBox CarPicE;
        private PictureBox CarPicF;
        private ToolStripMenuItem ExtraMenuItem;
        private ToolStripMenuItem TIPO;
        private ToolStripMenuItem catturaSchermataToolStripMenuItem;
        private ToolStripMenuItem screen;
        private ToolStripMenuItem qUALIFICAToolStripMenuItem;
        private ToolStripMenuItem gARAToolStripMenuItem;
        private ToolStripMenuItem pRATICAToolStripMenuItem;
        private ToolStripMenuItem ccToolStripMenuItem;
        private PictureBox pictureBox13;
        private PictureBox pictureBox14;
        private Label BoxLabel1;
        private Label BoxLabel2;
        private Label BoxLabel3;
        private Label BoxLabel4;
        private Label BoxLabel5;
        private Label BoxLabel6;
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
        /// This imports the Win32 GetDeviceCaps from gdi32.dll, which returns the capability
        /// selected by nIndex for the device context hdc. Callers must pass a valid handle, for
        /// example one from Graphics.GetHdc, and release it afterward with ReleaseHdc.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
    }
}
