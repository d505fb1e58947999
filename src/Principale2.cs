/*
 * Declares the state held by a Windows Forms window as fields. The state includes a speech
 * synthesizer, a serial port, a WinForms timer, race counters, flags, DateTime marks and a large
 * integer table. The controls come as six parallel display groups, lettered A to F or numbered 1
 * to 6, plus menu items. Every field is private except timer1_stat. Several fields are created
 * eagerly, so they exist as soon as the form object does, while the rest stay null, false, zero or
 * DateTime.MinValue until assigned.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Media;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Speech.Synthesis;
using System.Threading;
using System.Windows.Forms;



namespace FenvaNex
{
	public partial class Principale2 : Form
	{
		/// <summary>
		/// Created together with the form, so each Principale2 instance owns its own synthesizer.
		/// </summary>
		SpeechSynthesizer _vocal = new SpeechSynthesizer();
		/// <summary>
		/// Created eagerly, like _vocal, so it is non-null from construction onward.
		/// </summary>
		Semaforo semaforo = new Semaforo();

		/// <summary>
		/// Not initialized, so it stays null until a form instance is assigned; test it before use.
		/// </summary>
		AvvisoStart startNoticeForm;

		Tab10 timeTableForm;
		ClassProvv _clpro = new ClassProvv();

		
		
		
		bool speedControl = false;
		int _settori;

		int _giri=0;
		int _avvisoBenza;
		
		/// <summary>
		/// Both start at 9999999 instead of zero, because a zero start would beat every positive
		/// value in a less-than comparison.
		/// </summary>
		int bestlap=9999999;
		int bestlapEX=9999999;

		/// <summary>
		/// Built eagerly, so reading its members never meets a null reference even before any data
		/// has arrived.
		/// </summary>
		dati_cu CarState=new dati_cu();

		/// <summary>
		/// The only non-private field here, so code outside the form can read or set it directly.
		/// </summary>
		public bool timer1_stat=false;


		private bool _garozzo;
		
		bool _qual;
		bool _f1mod;
		
		bool _finegara;

		int _tempobase=0;
		int _temporeset=0;
		bool _partenza;
		bool _stopego=false;
		bool _sountspdtrp;
		int _uscite=0;
		int _mintgiro;
		bool _penApp;
		bool aggiornocla;
		
		bool _voce;
		int _step;

		/// <summary>
		/// _pautsecdt, _pauripT and the other DateTime fields below are structs, so until assigned
		/// they hold DateTime.MinValue rather than null.
		/// </summary>
		int _PautSec;
		int _paurip=0;
		DateTime _pautsecdt;
		bool _pautAut;
		DateTime _pauripT;
		/// <summary>
		/// Declared separately from the serialPort1 field further down and given no instance, so it
		/// is null until assigned.
		/// </summary>
		SerialPort serial_cu;
		/// <summary>
		/// The six points share X = 15 and step down by 70 pixels each, for example the sixth at Y
		/// = 55 + 5 × 70 = 405. Changing the spacing means editing all six.
		/// </summary>
		Point SectorPoint1 = new Point(15, 55);
		Point SectorPoint2 = new Point(15, 125);//125+70= 195+70 =265 +70= 335 +70=405
		Point SectorPoint3 = new Point(15, 195);
		Point SectorPoint4 = new Point(15, 265);
		Point SectorPoint5 = new Point(15, 335);
		Point SectorPoint6 = new Point(15, 405);
		bool _danni;
		
		bool _resizzata;
		int _speedtrap;
		int _cmpista;
		bool riss;
		int _stdan;
		bool _fuel;
		
		
		
		bool _start=false;
		/// <summary>
		/// Declared without an array, so it is null until one is assigned, unlike _carb.
		/// </summary>
		int[] _confSett;

		bool _previsione;
		bool _medio;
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
		/// Allocated with the form and zero-filled. Valid indexes run 0 to 65534, and index 65535
		/// or any negative index throws IndexOutOfRangeException.
		/// </summary>
		int[] _carb = new int[65535];
		bool _real=false;
		bool reset=false;

		
		int _fuelperf;
		int fuelgiro;
		bool _uscitedanni;
		int _basepower;
		bool qualifyStarted;
		int numrotazione;
		int _tempopausa=0;
		/// <summary>
		/// Both fields start at the same value, 12.
		/// </summary>
		int _tpausfinefudo = 12;
		int _tpausfinefudo2 = 12;

		int _nmex;
		bool _tOff;
		bool chiudosema;
		DateTime temposema;
		bool scrivoCG=false;
		int minutprim=0;
		bool terminagiro;
		
		bool falsapar=false;
		bool siamoinfalsa=false;


		bool _scontaPenPart;
		bool _scontaPenPau;
		bool _stopAlim;
		int _ledstep = 0;
		
		bool _resetFalseStart;

		int tempoCuTdaprimo=0;
		bool _respaut;
		bool _restartpaut=false;
		bool resetbb;

		bool sema;
		
		private System.ComponentModel.IContainer components = null;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem configurazioneToolStripMenuItem;
		private SerialPort serialPort1;
		private ToolStripMenuItem ordinamentoToolStripMenuItem;
		private ToolStripMenuItem OrdinamentoPos;
		private ToolStripMenuItem OrdinamentoID;
		private TableLayoutPanel tableLayoutPanel1;
		
		/// <summary>
		/// First of six parallel control groups, A to F. Each group has the same kinds of labels, a
		/// ProgressBar and PictureBoxes, so a layout change in one group must be repeated in the
		/// other five. Some members of a group are declared away from its block, for example Tank2,
		/// usciteA, usciteB, veloA and TtotB.
		/// </summary>
		private Label DriverId1;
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
		
		private TableLayoutPanel tableLayoutPanel2;
		private Label nome2;
		private Label Tsett1B;
		private Label TgiroB;
		private Label BestB;
		private Label settB;
		private Label gapB;
		private Label DriverId2;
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
		/// Fully qualified because System.Threading is also imported and declares its own Timer. A
		/// bare Timer would be ambiguous and fail to compile.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private ProgressBar Tank2;
		private PictureBox pictureBox3;
		private PictureBox pictureBox4;
		
		private Label usciteB;
		private Label usciteA;
		

		private TableLayoutPanel tableLayoutPanel4;
		private PictureBox pictureBox5;
		private Label giriC;
		private Label nome3;
		
		private Label Tsett1C;
		private Label TgiroC;
		private Label BestC;
		private Label settC;
		private Label DriverId3;
		private PictureBox pictureBox6;
		private ProgressBar Tank3;
		private Label PosC;
		private Label gapC;
		private Label TtotC;
		private Label usciteC;
		
		private TableLayoutPanel tableLayoutPanel5;
		private PictureBox pictureBox7;
		private Label giriD;
		private Label nome4;
		private Label Tsett1D;
		private Label TgiroD;
		private Label BestD;
		private Label settD;
		private Label DriverId4;
		private PictureBox pictureBox8;
		private ProgressBar Tank4;
		private Label PosD;
		private Label gapD;
		private Label TtotD;
		private Label usciteD;
		
		private TableLayoutPanel tableLayoutPanel6;
		private PictureBox pictureBox9;
		private Label giriE;
		private Label nome5;
		private Label Tsett1E;
		private Label TgiroE;
		private Label BestE;
		private Label settE;
		private Label DriverId5;
		private PictureBox pictureBox10;
		private ProgressBar Tank5;
		private Label PosE;
		private Label gapE;
		private Label TtotE;
		private Label usciteE;
		
		private TableLayoutPanel tableLayoutPanel7;
		private PictureBox pictureBox11;
		private Label giriF;
		private Label nome6;
		private Label Tsett1F;
		private Label TgiroF;
		private Label BestF;
		private Label settF;
		private Label DriverId6;
		private PictureBox pictureBox12;
		private ProgressBar Tank6;
		private Label PosF;
		private Label gapF;
		private Label TtotF;
		private Label usciteF;
		
		private ToolStripMenuItem resettaToolStripMenuItem;
		private PictureBox PictureA;
		private PictureBox PictureB;
		private PictureBox PictureC;
		private PictureBox PictureD;
		private PictureBox PictureE;
		private PictureBox PictureF;

		private ToolStripMenuItem PlaceholderMenuItem;
		private ToolStripMenuItem TIPO;
		private ToolStripMenuItem catturaSchermataToolStripMenuItem;
		private ToolStripMenuItem screen;
		private ToolStripMenuItem qUALIFICAToolStripMenuItem;
		private ToolStripMenuItem gARAToolStripMenuItem;
		private ToolStripMenuItem pRATICAToolStripMenuItem;
		private ToolStripMenuItem ccToolStripMenuItem;
		private PictureBox pictureBox13;
		private PictureBox pictureBox14;
		
		
		/// <summary>
		/// One box label per display group, numbered 1 to 6 to match the groups lettered A to F.
		/// </summary>
		private Label BoxLabel1;
		private Label BoxLabel2;
		private Label BoxLabel3;
		private Label BoxLabel4;
		private Label BoxLabel5;
		private Label BoxLabel6;
		

		/// <summary>
		/// P/Invoke into the Win32 GDI function, which returns the capability selected by nIndex
		/// for the device context hdc.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
		private ToolStripMenuItem terminaSessioneToolStripMenuItem;
		private ToolStripMenuItem ordinamentoPraticaToolStripMenuItem;
		private ToolStripMenuItem PratPos;
		private ToolStripMenuItem pratID;
		/// <summary>
		/// Six more per-group labels, A to F, declared after the group blocks.
		/// </summary>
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
		private Label TtotB;
		private bool _usrele;
		/// <summary>
		/// Six myGroupBoxz fields, numbered 1 to 6, one for each display group.
		/// </summary>
		private myGroupBoxz groupBox1;
		private myGroupBoxz groupBox2;
		private myGroupBoxz groupBox3;
		private myGroupBoxz groupBox4;
		private myGroupBoxz groupBox5;
		private myGroupBoxz groupBox6;

		bool _vLap;
		bool _vBordi;

		private bool semaTrasp;
		DateTime _tstoppa;

	}
}
