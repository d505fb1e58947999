/*
 * Sets up the timing window for six drivers in one long constructor whose steps run in a fixed
 * order. It first reads key:value lines from confTab.cfg into menu checks and option fields. It
 * then copies the constructor arguments into fields and binds DriverA to DriverF into Pilo. The
 * designer controls go into six-slot arrays, so index i means the same driver in every array.
 * Saved consumption, laps and best times come from consumi.txt, riporti.txt and Sessione.tem, and
 * rotation state is copied from an open Form1. Finally it sets texts and fuel bars, sends power
 * levels to the serial control unit, shrinks fonts on narrow screens and starts timer1.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Media;
using System.IO.Ports;
using System.Speech.Synthesis;
using System.Management;

namespace FenvaNex
{
	public partial class Principale : Form
	{
		/// <summary>
		/// Four sector times read from the sett1: to sett4: lines of Sessione.tem; an entry stays 0
		/// when the file or its key is absent.
		/// </summary>
		private int[] sectorTimes = new int[4];
		/// <summary>
		/// The array arguments nomi, picar and carbIn are indexed 0 to 5 below, so each needs at
		/// least six entries. The optional usrele defaults to true.
		/// </summary>
		public Principale(SerialPort serial, int settori, int avvisoB, bool gara, int giri, TextBox[] nomi, bool f1m, int usc, bool vox, PictureBox[] picar, bool qual, int speedtrap, int cmpista, int temmin, int[] confSett, bool fuel, bool saveLap, bool saveDatiRota, int timerace, int tempofuel, int[] carbIn, bool real, bool damage, bool ultra, int fuelperf, bool stgo, bool uscitedanni, int basepowerT, int pasec, bool scrCG, bool terminalap, bool falsap, bool respaut, bool usrele = true)
		{
			// Timer interval in milliseconds. It is 40 unless the tmint: key overrides it, and it
			// also sets _stdan below.
			int tempoint = 40;
			this.InitializeComponent();
			// Any exception in the loop jumps to the catch, for example a missing file or a value
			// Convert can't parse. The settings read up to that point are kept and the rest of the
			// file is skipped.
			try {
				using StreamReader sr = new StreamReader("confTab.cfg");
				string line;
				while ((line = sr.ReadLine()) != null) {
					// Each key is matched on the first n characters of the line, where n is the
					// key's length. Math.Min keeps Substring from throwing on a shorter line,
					// which then simply fails to match. A flag key acts only on the value spelled
					// out, so OrdinamentoPos:False leaves the checks as they are.
					if (line.Substring(0, Math.Min(line.Length, 19)) == "OrdinamentoPos:True") {
						this.OrdinamentoPos.Checked = true;
						this.OrdinamentoID.Checked = false;
					}
					if (line.Substring(0, Math.Min(line.Length, 12)) == "PratPos:True") {
						this.PratPos.Checked = true;
						this.pratID.Checked = false;
					}
					if (line.Substring(0, Math.Min(line.Length, 9)) == "Dist:True") {
						this.daChiPrecedeToolStripMenuItem.Checked = true;
						this.dalPrimoToolStripMenuItem.Checked = false;
					}
					// preciso is only cleared here; without this key it keeps its true default.
					if (line.Substring(0, Math.Min(line.Length, 11)) == "Preci:False") {
						preciso = false;
					}
					if (line.Substring(0, Math.Min(line.Length, 11)) == "sfxit:False") {
						toolStripMenuItem1.Checked = false;
					}
					if (line.Substring(0, Math.Min(line.Length, 11)) == "sfxgm:False") {
						giroMiglioreToolStripMenuItem.Checked = false;
					}
					if (line.Substring(0, Math.Min(line.Length, 12)) == "sfxgmp:False") {
						giroMigliorePilotaToolStripMenuItem.Checked = false;
					}
					if (line.Substring(0, Math.Min(line.Length, 11)) == "sfxug:False") {
						ultimoGiroToolStripMenuItem.Checked = false;
					}
					if (line.Substring(0, Math.Min(line.Length, 11)) == "sfxfg:False") {
						fineSessioneToolStripMenuItem.Checked = false;
					}
					if (line.Substring(0, Math.Min(line.Length, 9)) == "sfxd:True") {
						dannoAutoToolStripMenuItem.Checked = true;
					}
					if (line.Substring(0, Math.Min(line.Length, 11)) == "sfxgl:False") {
						giroLentoToolStripMenuItem.Checked = false;
					}
					if (line.Substring(0, Math.Min(line.Length, 12)) == "sfxspdt:True") {
						_sountspdtrp = true;
					}
					if (line.Substring(0, Math.Min(line.Length, 13)) == "sfxsema:False") {
						beepSemaforoToolStripMenuItem.Checked = false;
					}
					if (line.Substring(0, Math.Min(line.Length, 8)) == "convvel:") {
						_convvel = Convert.ToDouble(line.Substring(8, line.Length - 8));
					}
					if (line.Substring(0, Math.Min(line.Length, 9)) == "mtSpTrap:") {
						_mtspdtrp = Convert.ToDouble(line.Substring(9, line.Length - 9));
					}
					if (line.Substring(0, Math.Min(line.Length, 6)) == "tmint:") {
						tempoint = Convert.ToInt32(line.Substring(6, line.Length - 6));
					}
					// tfuel is clamped to 40..400; for example tfuel:20 becomes 40 and tfuel:500
					// becomes 400.
					if (line.Substring(0, Math.Min(line.Length, 6)) == "tfuel:") {
						_velFuel = Convert.ToInt32(line.Substring(6, line.Length - 6));
						if (_velFuel < 40) {
							_velFuel = 40;
						}

						if (_velFuel > 400) {
							_velFuel = 400;
						}
					}

					// fuelgiro ends up in 0..25, because zero and negatives both become 0. For
					// example fuelgiro:-3 gives 0 and fuelgiro:30 gives 25.
					if (line.Substring(0, Math.Min(line.Length, 9)) == "fuelgiro:") {
						fuelgiro = Convert.ToInt32(line.Substring(9, line.Length - 9));
						if (fuelgiro < 1) {
							fuelgiro = 0;
						}

						if (fuelgiro > 25) {
							fuelgiro = 25;
						}
					}

					// xfuel is clamped to 1..5, so _xFuel is never zero after this key.
					if (line.Substring(0, Math.Min(line.Length, 6)) == "xfuel:") {
						_xFuel = Convert.ToInt32(line.Substring(6, line.Length - 6));
						if (_xFuel < 1) {
							_xFuel = 1;
						}

						if (_xFuel > 5) {
							_xFuel = 5;
						}
					}

					if (line.Substring(0, Math.Min(line.Length, 6)) == "tStGo:") {
						_tempostgo = Convert.ToInt32(line.Substring(6, line.Length - 6));
					}

					if (line.Substring(0, Math.Min(line.Length, 6)) == "tStPa:") {
						_tempostpau = Convert.ToInt32(line.Substring(6, line.Length - 6));
					}

					// Values above 120 become 120 and values from 1 to 9 become 10, while 0 and
					// negatives pass through unchanged. For example pasec:5 gives 10 and pasec:0
					// stays 0.
					if (line.Substring(0, Math.Min(line.Length, 6)) == "pasec:") {
						_paurip = Convert.ToInt32(line.Substring(6, line.Length - 6));
						if (_paurip > 120) {
							_paurip = 120;
						}

						if (_paurip > 0 && _paurip < 10) {
							_paurip = 10;
						}
					}

					if (line.Substring(0, Math.Min(line.Length, 12)) == "mostra:False") {
						this.mostraGiritempoSessioneToolStripMenuItem.Checked = false;
					}

					if (line.Substring(0, Math.Min(line.Length, 13)) == "mtgrande:True") {
						this.mostraTempoRimanenteIngranditoToolStripMenuItem.Checked = true;
					}

					if (line.Substring(0, Math.Min(line.Length, 13)) == "AppSmart:True") {
						this.AppVocale.Checked = true;
					}

					if (line.Substring(0, Math.Min(line.Length, 12)) == "AppStop:True") {
						this.AccettaOff.Checked = true;
					}

					if (line.Substring(0, Math.Min(line.Length, 13)) == "PenStart:True") {
						this._scontaPenPart = true;
					}

					// From here the keys form an else-if chain, so once one of them matches, the
					// later ones aren't tested on that line. Their prefixes all differ, so a line
					// can match only one of them anyway.
					if (line.Substring(0, Math.Min(line.Length, 11)) == "PenPau:True") {
						this._scontaPenPau = true;
					}
					else if (line.Substring(0, Math.Min(line.Length, 12)) == "ResetFP:True") {
						this._resetFalseStart = true;
					}
					else if (line.Substring(0, Math.Min(line.Length, 5)) == "ledl:") {
						// ledl: replaces the 1001.0 default of _velox.
						this._velox = Convert.ToDouble(line.Substring(5, line.Length - 5));
					}
					else if (line.Substring(0, Math.Min(line.Length, 13)) == "stopAlim:True") {
						this._stopAlim = true;
					}
					else if (line.Substring(0, Math.Min(line.Length, 11)) == "Tmedio:True") {
						this._medio = true;
					}
					else if (line.Substring(0, Math.Min(line.Length, 11)) == "PreGir:True") {
						this._previsione = true;
					}
					else if (line.Substring(0, Math.Min(line.Length, 14)) == "SemaTrasp:True") {
						this.semaTrasp = true;
					}
					else if (line.Substring(0, Math.Min(line.Length, 12)) == "VoceLap:True") {
						this._vLap = true;
					}
					else if (line.Substring(0, Math.Min(line.Length, 12)) == "NoBordi:True") {
						this._vBordi = true;
					}
					else if (line.Substring(0, Math.Min(line.Length, 11)) == "PenApp:True") {
						this._penApp = true;
					}
				}

				// When the marker file bl.ver exists, salvaconfig is called and the marker is then
				// deleted, so this happens once per marker.
				sr.Close();
				if (File.Exists("bl.ver")) {
					this.salvaconfig();
					File.Delete("bl.ver");
				}
			}
			catch {
				// Same marker handling on the failure path, for example when confTab.cfg doesn't
				// exist.
				if (File.Exists("bl.ver")) {
					this.salvaconfig();
					File.Delete("bl.ver");
				}
			}

			// Example: with the default 40 ms, _stdan is 40000 / 40 = 1000; with tmint:20 it is
			// 2000.
			this.timer1.Interval = tempoint;
			this._stdan = (40000 / tempoint);
			this.serial_cu = serial;
			// Scaled by 10 to the units of tank, which is carbIn * 100 or 1000 below. For example
			// avvisoB 20 gives 200, which the fuel bars are compared against.
			this._avvisoBenza = avvisoB * 10;
			this._garozzo = gara;
			this._f1mod = f1m;
			this._tempobase = 0;
			this._settori = settori;
			this.scrivoCG = scrCG;
			this.terminagiro = terminalap;
			this.falsapar = falsap;
			this._usrele = usrele;
			// With a single sector, the header shows the average or the ± previous-lap text
			// instead of the sector time. The English and Globals blocks below can rewrite label8
			// again.
			if (this._settori == 1) {
				if (_medio) {
					this.label8.Text = " T.Medio/d.g.m.";
				}
				else {
					this.label8.Text = "\u00b1 GiroPrec/d.g.m.";
				}
			}

			// ClassProvv is shown and hidden at once, so the instance exists but isn't visible.
			// The speed header also gets the -P suffix.
			if (this.scrivoCG) {
				this.label9.Text = "Km/h-P";
				_clpro = new ClassProvv();
				_clpro.Show();
				_clpro.Visible = false;
			}

			this._giri = giri;
			this._uscite = usc;
			// pictureBox14 is shown only for a positive usc.
			if (this._uscite > 0) {
				this.pictureBox14.Visible = true;
			}

			this._voce = vox;
			this.salvnomi = nomi;
			this._qual = qual;
			this._speedtrap = speedtrap;
			this._cmpista = cmpista;
			this._mintgiro = temmin;
			this._confSett = confSett;
			this._fuel = fuel;
			if (this._fuel) {
				this.pictureBox13.Visible = true;
			}

			this._savelap = saveLap;
			this._saveDatiRota = saveDatiRota;
			this._timeRace = timerace;
			this._timeRacenp = timerace;
			this._PautSec = pasec;
			// The restart time is stamped only when pasec is positive and respaut is set.
			// Otherwise _pautAut isn't touched here.
			if (this._PautSec > 0) {
				this._respaut = respaut;
				if (respaut) {
					this._pauripT = DateTime.Now;
					this._pautAut = true;
				}
			}

			this._temFuel = tempofuel;
			// _carb holds the caller's array itself, not a copy, since arrays are reference types.
			this._carb = carbIn;
			this._real = real;
			this._danni = damage;
			this._ctrlVel = ultra;
			this._fuelperf = fuelperf;
			this._stopego = stgo;
			if (this._stopego) {
				this.pictureBox13.Visible = true;
			}

			this._uscitedanni = uscitedanni;
			this._basepower = basepowerT;
			// All six drivers start with finegara set; the rotation block clears it only for
			// drivers it restores.
			this.DriverA.finegara = true;
			this.DriverB.finegara = true;
			this.DriverD.finegara = true;
			this.DriverE.finegara = true;
			this.DriverF.finegara = true;
			this.DriverC.finegara = true;
			// Pilo[i] and every *Arr[i] below refer to the same driver: A is slot 0, B is 1, and
			// so on up to F at 5.
			this.Pilo[0] = this.DriverA;
			this.Pilo[1] = this.DriverB;
			this.Pilo[2] = this.DriverC;
			this.Pilo[3] = this.DriverD;
			this.Pilo[4] = this.DriverE;
			this.Pilo[5] = this.DriverF;
			this.Pilo[0].Nome = nomi[0].Text;
			this.Pilo[1].Nome = nomi[1].Text;
			this.Pilo[2].Nome = nomi[2].Text;
			this.Pilo[3].Nome = nomi[3].Text;
			this.Pilo[4].Nome = nomi[4].Text;
			this.Pilo[5].Nome = nomi[5].Text;
			this.Pilo[0].tminvar = this._mintgiro;
			this.Pilo[1].tminvar = this._mintgiro;
			this.Pilo[2].tminvar = this._mintgiro;
			this.Pilo[3].tminvar = this._mintgiro;
			this.Pilo[4].tminvar = this._mintgiro;
			this.Pilo[5].tminvar = this._mintgiro;
			this.contsost[0] = this.boxLabel1;
			this.contsost[1] = this.boxLabel2;
			this.contsost[2] = this.boxLabel3;
			this.contsost[3] = this.boxLabel4;
			this.contsost[4] = this.boxLabel5;
			this.contsost[5] = this.boxLabel6;
			// Applies only in ctrlVel mode with real, damage and uscitedanni all off. progPrest is
			// 10 minus the car's carbIn, so carbIn 8 gives 2, and the tank is later fixed at 1000
			// under the same condition.
			if (this._ctrlVel && !this._real && !this._danni && !this._uscitedanni) {
				this.Pilo[0].progPrest = 10 - this._carb[0];
				this.Pilo[1].progPrest = 10 - this._carb[1];
				this.Pilo[2].progPrest = 10 - this._carb[2];
				this.Pilo[3].progPrest = 10 - this._carb[3];
				this.Pilo[4].progPrest = 10 - this._carb[4];
				this.Pilo[5].progPrest = 10 - this._carb[5];
			}

			// Each tank starts at carbIn * 100, so 8 gives 800. The ctrlVel block below and the
			// rotation copy may overwrite it.
			this.Pilo[0].tank = carbIn[0] * 100;
			this.Pilo[1].tank = carbIn[1] * 100;
			this.Pilo[2].tank = carbIn[2] * 100;
			this.Pilo[3].tank = carbIn[3] * 100;
			this.Pilo[4].tank = carbIn[4] * 100;
			this.Pilo[5].tank = carbIn[5] * 100;
			this.Pilo[0].SettRot = 0;
			this.Pilo[1].SettRot = 0;
			this.Pilo[2].SettRot = 0;
			this.Pilo[3].SettRot = 0;
			this.Pilo[4].SettRot = 0;
			this.Pilo[5].SettRot = 0;
			this.Pilo[0].partorota = false;
			this.Pilo[1].partorota = false;
			this.Pilo[2].partorota = false;
			this.Pilo[3].partorota = false;
			this.Pilo[4].partorota = false;
			this.Pilo[5].partorota = false;
			if (this._ctrlVel && !this._real && !this._danni && !this._uscitedanni) {
				this.Pilo[0].tank = 1000;
				this.Pilo[1].tank = 1000;
				this.Pilo[2].tank = 1000;
				this.Pilo[3].tank = 1000;
				this.Pilo[4].tank = 1000;
				this.Pilo[5].tank = 1000;
			}

			// Each car's value defaults to 10; consumi.txt can override it only when fuel is on.
			this._cons[0] = 10;
			this._cons[1] = 10;
			this._cons[2] = 10;
			this._cons[3] = 10;
			this._cons[4] = 10;
			this._cons[5] = 10;
			if (File.Exists("consumi.txt") && this._fuel) {
				try {
					using StreamReader sr2 = new StreamReader("consumi.txt");
					string line;
					while ((line = sr2.ReadLine()) != null) {
						for (int i = 0; i < 6; i++) {
							// Lines look like cor1:7, and the five-character prefix covers cor1:
							// to cor6:. Values are clamped to 0..10, so cor3:14 gives 10. A bad
							// value throws, which leaves the remaining cars at 10 and skips the
							// screen text.
							if (line.Substring(0, Math.Min(line.Length, 5)) == "cor" + (i + 1).ToString() + ":") {
								this._cons[i] = Math.Max(0, Math.Min(10, Convert.ToInt32(line.Substring(5, line.Length - 5))));
							}
						}
					}

					this.screen.Text = this._cons[0].ToString() + "-" + this._cons[1].ToString() + "-" + this._cons[2].ToString() + "-" + this._cons[3].ToString() + "-" + this._cons[4].ToString() + "-" + this._cons[5].ToString();
					sr2.Close();
				}
				catch {
				}
			}

			// Highest lap count found in riporti.txt, used below to extend a lap-based race across
			// rotations.
			var ngiri = 0;
			if (File.Exists("riporti.txt")) {
				try {
					using StreamReader sr = new StreamReader("riporti.txt");
					string line;
					while ((line = sr.ReadLine()) != null) {
						for (int i = 0; i < 6; i++) {
							// A line of the form Name;laps sets that driver's Lap and LapPrec. If
							// several drivers share the name, they all get it.
							if (line.Substring(0, Math.Min(line.Length, this.Pilo[i].Nome.Length + 1)) == this.Pilo[i].Nome + ";") {
								this.Pilo[i].Lap = Convert.ToInt32(line.Substring(this.Pilo[i].Nome.Length + 1, line.Length - (this.Pilo[i].Nome.Length + 1)));
								this.Pilo[i].LapPrec = this.Pilo[i].Lap;
							}
						}

						// Every line contributes the number after its first semicolon, so lines
						// X;12 and Y;15 give ngiri 15. A non-numeric tail throws and ends reading,
						// keeping what was loaded so far.
						int nlrip = Convert.ToInt32(line.Substring(line.IndexOf(";") + 1));
						ngiri = Math.Max(ngiri, nlrip);
					}

					this.screen.Text = "old Lap loaded";
					sr.Close();
				}
				catch {
				}
			}

			try {
				// Options come from the first open Form1 only, because of the break below. Any
				// exception silently abandons the rest, and drivers not yet copied keep their own
				// state.
				foreach (Form frm in Application.OpenForms) {
					if (frm is Form1) {
						Form1 mi = frm as Form1;
						this.IsItalian = mi.ita;
						if (mi.avviaq.Checked) {
							this._avviaQ = true;
							for (int i = 0; i < mi.dataGridView1.Rows.Count; i++) {
								// Only non-null, non-empty, non-zero cells of the third column are
								// kept. Each is parsed as a double, so tempiqualarr follows the
								// order of the grid rows.
								if (mi.dataGridView1.Rows[i].Cells[2].Value != null && mi.dataGridView1.Rows[i].Cells[2].Value.ToString() != "0" && mi.dataGridView1.Rows[i].Cells[2].Value.ToString() != "") {
									var str = mi.dataGridView1.Rows[i].Cells[2].Value.ToString();
									this.tempiqualarr.Add(Convert.ToDouble(str));
								}
							}
						}

						// For a lap-based race with saved rotation data, total laps grow by one
						// run per rotation plus the laps already done. For example giri 10,
						// rotazione[1] 2 and ngiri 5 give 10 * 3 + 5 = 35. _garozzo is still the
						// gara argument here, because the qualifying override comes later.
						if (this._saveDatiRota && this._garozzo && this._timeRace == 0) {
							this._giri = this._giri * (mi.rotazione[1] + 1) + ngiri;
						}

						if (this._saveDatiRota && mi.rotazione[1] > 0) {
							this.numrotazione = mi.rotazione[1];
							for (int i = 0; i < 6; i++) {
								// These per-session values are reset for every driver before any
								// name matching, so drivers without a saved match are cleared too.
								this.Pilo[i].TempoP = 0;
								this.Pilo[i].TempoPgRT = 0;
								this.Pilo[i].scontapar = false;
								this.Pilo[i].hofattofalsa = false;
								// A driver takes the saved state of the first of A1 to F1 whose
								// name equals his and whose TempoRota is positive. finegara is
								// cleared only on such a match.
								if (this.Pilo[i].Nome == mi.A1.Nome && mi.A1.TempoRota > 0f) {
									this.Pilo[i].databox = mi.A1.databox;
									this.Pilo[i].gap = mi.A1.gap;
									this.Pilo[i].giriDaBox = mi.A1.giriDaBox;
									this.Pilo[i].Lap = mi.A1.Lap;
									this.Pilo[i].Pos = mi.A1.Pos;
									this.Pilo[i].Settore = mi.A1.Settore;
									this.Pilo[i].soste = mi.A1.soste;
									this.Pilo[i].tank = mi.A1.tank;
									this.Pilo[i].BTempoP = mi.A1.BTempoP;
									this.Pilo[i].TempoS = mi.A1.TempoS;
									this.Pilo[i].TempoRota = mi.A1.TempoRota;
									this.Pilo[i].tse = mi.A1.tse;
									this.Pilo[i].uscite = mi.A1.uscite;
									this.Pilo[i].velmax = mi.A1.velmax;
									this.Pilo[i].vmg = mi.A1.vmg;
									this.Pilo[i].finegara = false;
									this.Pilo[i].corBl = mi.A1.corBl;
									this.Pilo[i].tminvar = mi.A1.tminvar;
									this.Pilo[i].numPilRota = mi.A1.numPilRota;
									this.Pilo[i].TdaFine = mi.A1.TdaFine;
								}
								else if (this.Pilo[i].Nome == mi.B1.Nome && mi.B1.TempoRota > 0f) {
									this.Pilo[i].databox = mi.B1.databox;
									this.Pilo[i].gap = mi.B1.gap;
									this.Pilo[i].giriDaBox = mi.B1.giriDaBox;
									this.Pilo[i].Lap = mi.B1.Lap;
									this.Pilo[i].Pos = mi.B1.Pos;
									this.Pilo[i].Settore = mi.B1.Settore;
									this.Pilo[i].soste = mi.B1.soste;
									this.Pilo[i].tank = mi.B1.tank;
									this.Pilo[i].BTempoP = mi.B1.BTempoP;
									this.Pilo[i].TempoS = mi.B1.TempoS;
									this.Pilo[i].TempoRota = mi.B1.TempoRota;
									this.Pilo[i].tse = mi.B1.tse;
									this.Pilo[i].uscite = mi.B1.uscite;
									this.Pilo[i].velmax = mi.B1.velmax;
									this.Pilo[i].vmg = mi.B1.vmg;
									this.Pilo[i].finegara = false;
									this.Pilo[i].corBl = mi.B1.corBl;
									this.Pilo[i].tminvar = mi.B1.tminvar;
									this.Pilo[i].numPilRota = mi.B1.numPilRota;
									this.Pilo[i].TdaFine = mi.B1.TdaFine;
								}
								else if (this.Pilo[i].Nome == mi.C1.Nome && mi.C1.TempoRota > 0f) {
									this.Pilo[i].databox = mi.C1.databox;
									this.Pilo[i].gap = mi.C1.gap;
									this.Pilo[i].giriDaBox = mi.C1.giriDaBox;
									this.Pilo[i].Lap = mi.C1.Lap;
									this.Pilo[i].Pos = mi.C1.Pos;
									this.Pilo[i].Settore = mi.C1.Settore;
									this.Pilo[i].soste = mi.C1.soste;
									this.Pilo[i].tank = mi.C1.tank;
									this.Pilo[i].BTempoP = mi.C1.BTempoP;
									this.Pilo[i].TempoS = mi.C1.TempoS;
									this.Pilo[i].TempoRota = mi.C1.TempoRota;
									this.Pilo[i].tse = mi.C1.tse;
									this.Pilo[i].uscite = mi.C1.uscite;
									this.Pilo[i].velmax = mi.C1.velmax;
									this.Pilo[i].vmg = mi.C1.vmg;
									this.Pilo[i].finegara = false;
									this.Pilo[i].corBl = mi.C1.corBl;
									this.Pilo[i].tminvar = mi.C1.tminvar;
									this.Pilo[i].numPilRota = mi.C1.numPilRota;
									this.Pilo[i].TdaFine = mi.C1.TdaFine;
								}
								else if (this.Pilo[i].Nome == mi.D1.Nome && mi.D1.TempoRota > 0f) {
									this.Pilo[i].databox = mi.D1.databox;
									this.Pilo[i].gap = mi.D1.gap;
									this.Pilo[i].giriDaBox = mi.D1.giriDaBox;
									this.Pilo[i].Lap = mi.D1.Lap;
									this.Pilo[i].Pos = mi.D1.Pos;
									this.Pilo[i].Settore = mi.D1.Settore;
									this.Pilo[i].soste = mi.D1.soste;
									this.Pilo[i].tank = mi.D1.tank;
									this.Pilo[i].BTempoP = mi.D1.BTempoP;
									this.Pilo[i].TempoS = mi.D1.TempoS;
									this.Pilo[i].TempoRota = mi.D1.TempoRota;
									this.Pilo[i].tse = mi.D1.tse;
									this.Pilo[i].uscite = mi.D1.uscite;
									this.Pilo[i].velmax = mi.D1.velmax;
									this.Pilo[i].vmg = mi.D1.vmg;
									this.Pilo[i].finegara = false;
									this.Pilo[i].corBl = mi.D1.corBl;
									this.Pilo[i].tminvar = mi.D1.tminvar;
									this.Pilo[i].numPilRota = mi.D1.numPilRota;
									this.Pilo[i].TdaFine = mi.D1.TdaFine;
								}
								else if (this.Pilo[i].Nome == mi.E1.Nome && mi.E1.TempoRota > 0f) {
									this.Pilo[i].databox = mi.E1.databox;
									this.Pilo[i].gap = mi.E1.gap;
									this.Pilo[i].giriDaBox = mi.E1.giriDaBox;
									this.Pilo[i].Lap = mi.E1.Lap;
									this.Pilo[i].Pos = mi.E1.Pos;
									this.Pilo[i].Settore = mi.E1.Settore;
									this.Pilo[i].soste = mi.E1.soste;
									this.Pilo[i].tank = mi.E1.tank;
									this.Pilo[i].BTempoP = mi.E1.BTempoP;
									this.Pilo[i].TempoS = mi.E1.TempoS;
									this.Pilo[i].TempoRota = mi.E1.TempoRota;
									this.Pilo[i].tse = mi.E1.tse;
									this.Pilo[i].uscite = mi.E1.uscite;
									this.Pilo[i].velmax = mi.E1.velmax;
									this.Pilo[i].vmg = mi.E1.vmg;
									this.Pilo[i].finegara = false;
									this.Pilo[i].corBl = mi.E1.corBl;
									this.Pilo[i].tminvar = mi.E1.tminvar;
									this.Pilo[i].numPilRota = mi.E1.numPilRota;
									this.Pilo[i].TdaFine = mi.E1.TdaFine;
								}
								else if (this.Pilo[i].Nome == mi.F1.Nome && mi.F1.TempoRota > 0f) {
									this.Pilo[i].databox = mi.F1.databox;
									this.Pilo[i].gap = mi.F1.gap;
									this.Pilo[i].giriDaBox = mi.F1.giriDaBox;
									this.Pilo[i].Lap = mi.F1.Lap;
									this.Pilo[i].Pos = mi.F1.Pos;
									this.Pilo[i].Settore = mi.F1.Settore;
									this.Pilo[i].soste = mi.F1.soste;
									this.Pilo[i].tank = mi.F1.tank;
									this.Pilo[i].BTempoP = mi.F1.BTempoP;
									this.Pilo[i].TempoS = mi.F1.TempoS;
									this.Pilo[i].TempoRota = mi.F1.TempoRota;
									this.Pilo[i].tse = mi.F1.tse;
									this.Pilo[i].uscite = mi.F1.uscite;
									this.Pilo[i].velmax = mi.F1.velmax;
									this.Pilo[i].vmg = mi.F1.vmg;
									this.Pilo[i].finegara = false;
									this.Pilo[i].corBl = mi.F1.corBl;
									this.Pilo[i].tminvar = mi.F1.tminvar;
									this.Pilo[i].numPilRota = mi.F1.numPilRota;
									this.Pilo[i].TdaFine = mi.F1.TdaFine;
								}

								// The stops label is refreshed for every driver, matched or not.
								if (this._fuel) {
									this.contsost[i].Text = this.Pilo[i].soste.ToString();
								}
							}
						}

						break;
					}
				}
			}
			catch {
			}

			// From here on, qualifying is handled as a race without f1 mode. The blocks above saw
			// the original gara and f1m values.
			if (this._qual) {
				this._garozzo = true;
				this._f1mod = false;
			}

			// Sector and best-lap records load only when laps are saved and the session is a race
			// or qualifying. A read error keeps what was parsed and skips the status text.
			if (this._savelap && this._garozzo) {
				try {
					using StreamReader sr = new StreamReader("Sessione.tem");
					string line;
					while ((line = sr.ReadLine()) != null) {
						if (line.Substring(0, Math.Min(line.Length, 6)) == "sett1:") {
							this.sectorTimes[0] = Convert.ToInt32(line.Substring(6, line.Length - 6));
						}

						if (line.Substring(0, Math.Min(line.Length, 6)) == "sett2:") {
							this.sectorTimes[1] = Convert.ToInt32(line.Substring(6, line.Length - 6));
						}

						if (line.Substring(0, Math.Min(line.Length, 6)) == "sett3:") {
							this.sectorTimes[2] = Convert.ToInt32(line.Substring(6, line.Length - 6));
						}

						if (line.Substring(0, Math.Min(line.Length, 6)) == "sett4:") {
							this.sectorTimes[3] = Convert.ToInt32(line.Substring(6, line.Length - 6));
						}

						if (line.Substring(0, Math.Min(line.Length, 6)) == "bestl:") {
							this.bestlap = Convert.ToInt32(line.Substring(6, line.Length - 6));
						}
					}

					sr.Close();
					this.screen.Text = "Bestlap loaded";
				}
				catch {
				}
			}

			// If the default voice's culture name doesn't start with en, IsEnglish is cleared. The
			// synthesizer is created only for this check and then disposed.
			if (this._voce) {
				var sp = new SpeechSynthesizer();
				if (sp.Voice.Culture.ToString().Substring(0, 2) != "en") {
					this.IsEnglish = false;
				}

				sp.Dispose();
			}

			// Only the ImageLocation string is taken from the caller's picture boxes.
			this.carPictureA.ImageLocation = picar[0].ImageLocation;
			this.carPictureB.ImageLocation = picar[1].ImageLocation;
			this.carPictureC.ImageLocation = picar[2].ImageLocation;
			this.carPictureD.ImageLocation = picar[3].ImageLocation;
			this.carPictureE.ImageLocation = picar[4].ImageLocation;
			this.carPictureF.ImageLocation = picar[5].ImageLocation;
			this.picArr[0] = this.carPictureA;
			this.picArr[1] = this.carPictureB;
			this.picArr[2] = this.carPictureC;
			this.picArr[3] = this.carPictureD;
			this.picArr[4] = this.carPictureE;
			this.picArr[5] = this.carPictureF;
			// With the port open, the control unit is cleared, sent [p], and timer1_stat is set.
			// Otherwise timer1_stat is false and nothing is sent here.
			if (this.serial_cu.IsOpen) {
				ControlUnit.clear_cu(this.serial_cu);
				this.timer1_stat = true;
				ControlUnit.programma(this.serial_cu, "[p]");
			}
			else {
				this.timer1_stat = false;
			}

			// IDs are 1-based while array slots are 0-based, so ID = index + 1.
			this.Pilo[0].ID = 1;
			this.Pilo[1].ID = 2;
			this.Pilo[2].ID = 3;
			this.Pilo[3].ID = 4;
			this.Pilo[4].ID = 5;
			this.Pilo[5].ID = 6;
			// Starting locations of the six group boxes, stored before any later change.
			this.layoutPoint1 = this.groupBox1.Location;
			this.layoutPoint2 = this.groupBox2.Location;
			this.layoutPoint3 = this.groupBox3.Location;
			this.layoutPoint4 = this.groupBox4.Location;
			this.layoutPoint5 = this.groupBox5.Location;
			this.layoutPoint6 = this.groupBox6.Location;
			this.nomiarr[0] = this.nome1;
			this.nomiarr[1] = this.nome2;
			this.nomiarr[2] = this.nome3;
			this.nomiarr[3] = this.nome4;
			this.nomiarr[4] = this.nome5;
			this.nomiarr[5] = this.nome6;
			this.tankArr[0] = this.Tank1;
			this.tankArr[1] = this.Tank2;
			this.tankArr[2] = this.Tank3;
			this.tankArr[3] = this.Tank4;
			this.tankArr[4] = this.Tank5;
			this.tankArr[5] = this.Tank6;
			this.tsett1Arr[0] = this.Tsett1A;
			this.tsett1Arr[1] = this.Tsett1B;
			this.tsett1Arr[2] = this.Tsett1C;
			this.tsett1Arr[3] = this.Tsett1D;
			this.tsett1Arr[4] = this.Tsett1E;
			this.tsett1Arr[5] = this.Tsett1F;
			this.ttotArr[0] = this.TtotA;
			this.ttotArr[1] = this.TtotB;
			this.ttotArr[2] = this.TtotC;
			this.ttotArr[3] = this.TtotD;
			this.ttotArr[4] = this.TtotE;
			this.ttotArr[5] = this.TtotF;
			this.bestArr[0] = this.BestA;
			this.bestArr[1] = this.BestB;
			this.bestArr[2] = this.BestC;
			this.bestArr[3] = this.BestD;
			this.bestArr[4] = this.BestE;
			this.bestArr[5] = this.BestF;
			this.gapArr[0] = this.gapA;
			this.gapArr[1] = this.gapB;
			this.gapArr[2] = this.gapC;
			this.gapArr[3] = this.gapD;
			this.gapArr[4] = this.gapE;
			this.gapArr[5] = this.gapF;
			this.settArr[0] = this.settA;
			this.settArr[1] = this.settB;
			this.settArr[2] = this.settC;
			this.settArr[3] = this.settD;
			this.settArr[4] = this.settE;
			this.settArr[5] = this.settF;
			// When scrivoCG is on, the sector column is hidden, and the per-driver pass below
			// skips writing to settArr.
			if (this.scrivoCG) {
				for (int i = 0; i < 6; i++) {
					this.settArr[i].Visible = false;
				}
			}

			this.giriArr[0] = this.giriA;
			this.giriArr[1] = this.giriB;
			this.giriArr[2] = this.giriC;
			this.giriArr[3] = this.giriD;
			this.giriArr[4] = this.giriE;
			this.giriArr[5] = this.giriF;
			this.posArr[0] = this.PosA;
			this.posArr[1] = this.PosB;
			this.posArr[2] = this.PosC;
			this.posArr[3] = this.PosD;
			this.posArr[4] = this.PosE;
			this.posArr[5] = this.PosF;
			this.picBoxArr[0] = this.pictureBox1;
			this.picBoxArr[1] = this.pictureBox2;
			this.picBoxArr[2] = this.pictureBox6;
			this.picBoxArr[3] = this.pictureBox8;
			this.picBoxArr[4] = this.pictureBox10;
			this.picBoxArr[5] = this.pictureBox12;
			this.picChiArr[0] = this.pictureBox15;
			this.picChiArr[1] = this.pictureBox16;
			this.picChiArr[2] = this.pictureBox17;
			this.picChiArr[3] = this.pictureBox18;
			this.picChiArr[4] = this.pictureBox19;
			this.picChiArr[5] = this.pictureBox20;
			this.picFinArr[0] = this.pictureBox3;
			this.picFinArr[1] = this.pictureBox4;
			this.picFinArr[2] = this.pictureBox5;
			this.picFinArr[3] = this.pictureBox7;
			this.picFinArr[4] = this.pictureBox9;
			this.picFinArr[5] = this.pictureBox11;
			this.tgiroArr[0] = this.TgiroA;
			this.tgiroArr[1] = this.TgiroB;
			this.tgiroArr[2] = this.TgiroC;
			this.tgiroArr[3] = this.TgiroD;
			this.tgiroArr[4] = this.TgiroE;
			this.tgiroArr[5] = this.TgiroF;
			this.grpbxArr[0] = this.groupBox1;
			this.grpbxArr[1] = this.groupBox2;
			this.grpbxArr[2] = this.groupBox3;
			this.grpbxArr[3] = this.groupBox4;
			this.grpbxArr[4] = this.groupBox5;
			this.grpbxArr[5] = this.groupBox6;
			this.veloArr[0] = this.veloA;
			this.veloArr[1] = this.veloB;
			this.veloArr[2] = this.veloC;
			this.veloArr[3] = this.veloD;
			this.veloArr[4] = this.veloE;
			this.veloArr[5] = this.veloF;
			// Per-driver pass: it writes the app message file, shows restored rotation data, sets
			// names and colours, and chooses the starting position.
			for (int i = 0; i < 6; i++) {
				// When AppVocale is on, each named driver (name not -) gets MsgApp\NAME.txt, with
				// the name in upper case, overwritten with 00?**. A missing folder or a write
				// error is ignored.
				if (this.AppVocale.Checked && this.Pilo[i].Nome != "-") {
					try {
						using (var writer = new System.IO.StreamWriter(Application.StartupPath + "\\MsgApp\\" + this.Pilo[i].Nome.ToUpper() + ".txt")) {
							try {
								writer.WriteLine("00?**");
							}
							catch {
							}
						}
					}
					catch {
					}
				}

				// A positive TempoRota marks a driver restored from a previous rotation. Without
				// fuel the tank is refilled to 1000, and TdaFine is shown in seconds with two
				// decimals, so 83456 gives 83.46.
				if (this.Pilo[i].TempoRota > 0f) {
					this.grpbxArr[i].Visible = true;
					this.Pilo[i].LapPrec = this.Pilo[i].Lap;
					this.giriArr[i].Text = this.Pilo[i].Lap.ToString();
					if (!this.scrivoCG) {
						this.settArr[i].Text = this.Pilo[i].Settore.ToString();
					}

					if (this._fuel) {
						this.contsost[i].Text = this.Pilo[i].soste.ToString();
					}

					if (!this._fuel) {
						this.Pilo[i].tank = 1000;
					}

					if (this.terminagiro && this.Pilo[i].TdaFine > 0) {
						this.ttotArr[i].Text = (this.Pilo[i].TdaFine / 1000.0).ToString("0.00");
					}
				}

				// In a saved lap race the sector goes back to 0. In a timed race TempoP is shown
				// as the best lap in seconds with three decimals, and a positive TempoP below
				// bestlap becomes the new bestlap, with only that driver's cell turned yellow.
				if (this._saveDatiRota && this._garozzo) {
					if (this._timeRace == 0) {
						this.Pilo[i].Settore = 0;
					}
					else if (this._timeRace > 0) {
						this.bestArr[i].Text = (this.Pilo[i].TempoP / 1000.0).ToString("0.000");
						if (this.bestlap > this.Pilo[i].TempoP && this.Pilo[i].TempoP > 0) {
							this.bestlap = this.Pilo[i].TempoP;
							for (int j = 0; j < 6; j++) {
								this.bestArr[j].BackColor = Color.Transparent;
							}

							this.bestArr[i].BackColor = Color.Yellow;
						}
					}
				}

				// Names and colours come from the caller's text boxes; the border takes the colour
				// unless NoBordi was set.
				this.nomiarr[i].Text = nomi[i].Text;
				this.nomiarr[i].ForeColor = nomi[i].ForeColor;
				if (!_vBordi) {
					this.grpbxArr[i].BorderColor = nomi[i].ForeColor;
				}

				if (this._previsione && this._timeRace > 0 && !this._qual) {
					// The laps label takes carIdLabel1's font face and style but keeps its own
					// size.
					this.giriArr[i].Font = new Font(this.carIdLabel1.Font.Name, this.giriArr[i].Font.SizeInPoints, this.carIdLabel1.Font.Style);
				}

				// With position ordering during a rotation, calcoloposArrRota decides. A driver
				// not restored, or restored in a lap race without f1 mode, gets Pos = index + 1.
				// Otherwise the copied Pos stays.
				if (this.OrdinamentoPos.Checked && this._saveDatiRota && this.numrotazione > 0) {
					this.calcoloposArrRota(this.Pilo[i]);
				}
				else if (this.Pilo[i].TempoRota == 0f || (this.Pilo[i].TempoRota > 0f && this._timeRace == 0 && !this._f1mod)) {
					this.Pilo[i].Pos = i + 1;
				}
			}

			for (int i = 0; i < 6; i++) {
				// A driver photo from Immagini\Piloti\<name>.jpg is used only when the driver is
				// named, no car image is set and the file is at most 100000 bytes.
				if (this.nomiarr[i].Text != "-" && File.Exists(Application.StartupPath + "\\Immagini\\Piloti\\" + this.nomiarr[i].Text + ".jpg") && this.picArr[i].ImageLocation.Length < 1 && new FileInfo(Application.StartupPath + "\\Immagini\\Piloti\\" + this.nomiarr[i].Text + ".jpg").Length <= 100000L) {
					this.picArr[i].ImageLocation = Application.StartupPath + "\\Immagini\\Piloti\\" + this.nomiarr[i].Text + ".jpg";
				}
			}

			// picpres becomes true if any named driver has an image path longer than four
			// characters.
			bool picpres = false;
			for (int i = 0; i < 6; i++) {
				if (this.picArr[i].ImageLocation.Length > 4 && this.nomiarr[i].Text != "-") {
					picpres = true;
				}
			}

			// If some images exist, slots without one get the driver colour under the bordonero
			// frame. If none exist, every slot becomes a plain colour block and the car ID labels
			// and label2 are hidden.
			if (picpres) {
				for (int i = 0; i < 6; i++) {
					if (this.picArr[i].ImageLocation.Length < 4) {
						this.picArr[i].BackColor = nomi[i].ForeColor;
						this.picArr[i].BackgroundImage = FenvaNex.Properties.Resources.bordonero;
					}
				}
			}
			else {
				for (int i = 0; i < 6; i++) {
					this.picArr[i].BackColor = nomi[i].ForeColor;
				}

				this.carIdLabel1.Visible = false;
				this.label2.Visible = false;
				this.carIdLabel2.Visible = false;
				this.carIdLabel3.Visible = false;
				this.carIdLabel4.Visible = false;
				this.carIdLabel5.Visible = false;
				this.carIdLabel6.Visible = false;
			}

			this.carIdLabel1.ForeColor = nomi[0].ForeColor;
			this.carIdLabel2.ForeColor = nomi[1].ForeColor;
			this.carIdLabel3.ForeColor = nomi[2].ForeColor;
			this.carIdLabel4.ForeColor = nomi[3].ForeColor;
			this.carIdLabel5.ForeColor = nomi[4].ForeColor;
			this.carIdLabel6.ForeColor = nomi[5].ForeColor;
			// English texts replace the Italian ones when Form1 reported a non-Italian setting;
			// the Globals translations below can override them again.
			if (!this.IsItalian) {
				this.configurazioneToolStripMenuItem.Text = "&Config";
				this.ordinamentoToolStripMenuItem.Text = "Order Q / R";
				this.OrdinamentoPos.Text = "By &Position";
				this.OrdinamentoID.Text = "By &ID";
				this.ordinamentoPraticaToolStripMenuItem.Text = "Pratice Order";
				this.PratPos.Text = "By Position";
				this.pratID.Text = "By ID";
				this.catturaSchermataToolStripMenuItem.Text = "&Screenshot";
				this.resettaToolStripMenuItem.Text = "Reset";
				this.terminaSessioneToolStripMenuItem.Text = "End session";
				this.TIPO.Text = "PRATICE ";
				this.pRATICAToolStripMenuItem.Text = "PRATICE";
				this.qUALIFICAToolStripMenuItem.Text = "QUALIFYING";
				this.gARAToolStripMenuItem.Text = "RACE";
				this.label6.Text = "Giri/Gap";
				this.label8.Text = "Sec.Time-gap b.l.";
				if (this._settori == 1) {
					if (this._medio) {
						this.label8.Text = "AvgTime/gap b.l.";
					}
					else {
						this.label8.Text = "± Prev.Lap/gap b.l.";
					}
				}

				this.label5.Text = "Driver";
				this.label7.Text = "Last L./Best";
				this.label9.Text = "Speed/s.";
				if (this.scrivoCG) {
					this.label9.Text = "Speed/P";
				}

				this.dannoAutoToolStripMenuItem.Text = "Valid Lap";
				this.giroMiglioreToolStripMenuItem.Text = "Best Lap";
				this.ultimoGiroToolStripMenuItem.Text = "Last Lap";
				this.fineSessioneToolStripMenuItem.Text = "End of Race";
				this.toolStripMenuItem1.Text = "Fast sector";
				this.giroLentoToolStripMenuItem.Text = "Too slow";
				this.beepSemaforoToolStripMenuItem.Text = "Beep start light";
				this.effettiSonoriToolStripMenuItem.Text = "SFX";
				this.monitorUltimiGiriToolStripMenuItem.Text = "Monitor last laps";
				this.apriERegistraToolStripMenuItem.Text = "Open and record";
				this.mostraGiritempoSessioneToolStripMenuItem.Text = "Display time/laps left";
				this.mostraTempoRimanenteIngranditoToolStripMenuItem.Text = "Display time left 'BIG'";
				this.chiudiToolStripMenuItem.Text = "Close";
			}

			// The session title is built only for a race or qualifying. Timed sessions show
			// hh:mm:ss when _mostra is on, and lap-based ones show the lap count.
			if (this._garozzo) {
				if (this.IsItalian) {
					if (this._timeRace > 0) {
						// Example: 5400 s gives tempo 1.5, so ore 1, min 30, sec 0, shown as
						// 01:30:00. Seconds are rounded by adding 0.5, so a fraction like 0.9999
						// of a minute gives 60.49 and truncates to 60, which the next check
						// carries into min.
						double tempo = this._timeRace / 3600.0;
						int ore = (int)tempo;
						double minuti = tempo - ore;
						int min = (int)(minuti * 60.0);
						int sec = (int)(((minuti * 60.0) - min) * 60.0 + 0.5);
						if (sec == 60) {
							sec = 0;
							min++;
						}

						if (this._mostra) {
							this.TIPO.Text = this._qual ? "QUALIFICA " + ore.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00") : "GARA " + ore.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
							if (this.mostraTempoRimanenteIngranditoToolStripMenuItem.Checked) {
								this.Orologio.Visible = true;
							}
						}
						else {
							this.TIPO.Text = this._qual ? "QUALIFICA" : "GARA";
						}
					}
					else if (this._mostra) {
						this.TIPO.Text = this._qual ? "QUALIFICA giri: " + this._giri.ToString() : "GARA giri: " + this._giri.ToString();
					}
					else {
						this.TIPO.Text = this._qual ? "QUALIFICA" : "GARA";
					}
				}
				else if (this._timeRace > 0) {
					// Rounding can give 60 seconds, which is carried into the minutes.
					float tempo = this._timeRace / 3600f;
					// Same split as the Italian branch, done in float instead of double.
					var ore = (int)tempo;
					float minuti = tempo - ore;
					var min = (int)(minuti * 60);
					var sec = (int)(((minuti * 60) - min) * 60 + 0.5);
					if (sec == 60) {
						sec = 0;
						min++;
					}
					if (this._mostra) {
						this.TIPO.Text = this._qual ? "QUALIFYING " + ore.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00") : "RACE " + ore.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
						if (this.mostraTempoRimanenteIngranditoToolStripMenuItem.Checked) {
							this.Orologio.Visible = true;
						}
					}
					else {
						this.TIPO.Text = this._qual ? "QUALIFYING" : "RACE";
					}
				}
				else if (this._mostra) {
					this.TIPO.Text = this._qual ? "QUALIFYING laps: " + this._giri.ToString() : "RACE laps: " + this._giri.ToString();
				}
				else {
					this.TIPO.Text = this._qual ? "QUALIFYING" : "RACE";
				}

				// During a rotation the title is prefixed with the rotation number counted from 1,
				// so numrotazione 2 gives r 3.
				if (this.numrotazione > 0) {
					this.TIPO.Text = "r " + (this.numrotazione + 1).ToString() + " " + this.TIPO.Text;
				}

				// Aqua marks qualifying and yellow marks a race, on both the title and the menu
				// strip.
				this.TIPO.ForeColor = this._qual ? Color.Aqua : Color.Yellow;
				this.menuStrip1.BackColor = this._qual ? Color.Aqua : Color.Yellow;
			}

			if (this._fuel) {
				for (int i = 0; i < 6; i++) {
					this.tankArr[i].Visible = true;
					// The bar turns orange at 600 or less, then red at or below _avvisoBenza. Red
					// is checked second so it wins: tank 150 with _avvisoBenza 200 is red.
					if (this.Pilo[i].tank <= 600f) {
						this.tankArr[i].ForeColor = Color.Orange;
					}

					if (this.Pilo[i].tank <= (float)this._avvisoBenza) {
						this.tankArr[i].ForeColor = Color.Red;
					}

					// In real mode each undamaged car gets a power value by fuel band of 200
					// units, and heavier tanks get less. The value is basepower minus 4, 3, 2, 1
					// or 0 times fuelperf; with basepower 15 and fuelperf 2, tank 900 gives 7 and
					// tank 150 gives 15. progPrest records the band, so a value is sent only when
					// the band changes, and tanks of 1 or less, or over 1000, send nothing.
					if (this._real && !this.Pilo[i].indanno) {
						if (this.Pilo[i].tank > 800f && this.Pilo[i].tank <= 1000f && this.Pilo[i].progPrest != 1) {
							this.Pilo[i].progPrest = 1;
							// The command is the 1-based car number in brackets followed by the
							// value, for example [3]7.
							ControlUnit.programma(this.serial_cu, "[" + (i + 1).ToString() + "]" + (this._basepower - this._fuelperf * 4).ToString());
						}
						else if (this.Pilo[i].tank > 600f && this.Pilo[i].tank <= 800f && this.Pilo[i].progPrest != 2) {
							this.Pilo[i].progPrest = 2;
							ControlUnit.programma(this.serial_cu, "[" + (i + 1).ToString() + "]" + (this._basepower - this._fuelperf * 3).ToString());
						}
						else if (this.Pilo[i].tank > 400f && this.Pilo[i].tank <= 600f && this.Pilo[i].progPrest != 3) {
							this.Pilo[i].progPrest = 3;
							ControlUnit.programma(this.serial_cu, "[" + (i + 1).ToString() + "]" + (this._basepower - this._fuelperf * 2).ToString());
						}
						else if (this.Pilo[i].tank > 200f && this.Pilo[i].tank <= 400f && this.Pilo[i].progPrest != 4) {
							this.Pilo[i].progPrest = 4;
							ControlUnit.programma(this.serial_cu, "[" + (i + 1).ToString() + "]" + (this._basepower - this._fuelperf).ToString());
						}
						else if (this.Pilo[i].tank <= 200f && this.Pilo[i].tank > 1f && this.Pilo[i].progPrest != 5) {
							this.Pilo[i].progPrest = 5;
							ControlUnit.programma(this.serial_cu, "[" + (i + 1).ToString() + "]" + this._basepower.ToString());
						}
					}
				}
			}
			else {
				for (int i = 0; i < 6; i++) {
					this.tankArr[i].Visible = false;
				}
			}

			// A failed CSV load is ignored, leaving the general classification as it was.
			if (this.scrivoCG) {
				try {
					this.CaricaClassGeneraleCSV();
				}
				catch {
				}
			}

			// Applied after the English block, so these texts override both languages. For a
			// single sector, label8 uses the second distance text.
			if (Globals._traduzione) {
				this.configurazioneToolStripMenuItem.Text = Globals._mconfigurazione;
				this.pausaToolStripMenuItem.Text = Globals._mpausa;
				this.ordinamentoToolStripMenuItem.Text = Globals._mordinamento;
				this.OrdinamentoPos.Text = Globals._mOrdinamentoPos;
				this.OrdinamentoID.Text = Globals._mOrdinamentoID;
				this.ordinamentoPraticaToolStripMenuItem.Text = Globals._mordinamentoPratica;
				this.PratPos.Text = Globals._mOrdinamentoPos;
				this.pratID.Text = Globals._mOrdinamentoID;
				this.distaccoToolStripMenuItem.Text = Globals._mdistacco;
				this.dalPrimoToolStripMenuItem.Text = Globals._mdalPrimo;
				this.daChiPrecedeToolStripMenuItem.Text = Globals._mdaChiPrecede;
				this.mostraGiritempoSessioneToolStripMenuItem.Text = Globals._mmostraGiritempo;
				this.mostraTempoRimanenteIngranditoToolStripMenuItem.Text = Globals._mmostraTRING;
				this.catturaSchermataToolStripMenuItem.Text = Globals._mcatturaSchermata;
				this.effettiSonoriToolStripMenuItem.Text = Globals._meffettiSonori;
				this.toolStripMenuItem1.Text = Globals._mintertempomigliore;
				this.giroMiglioreToolStripMenuItem.Text = Globals._mgiroMigliore;
				this.giroMigliorePilotaToolStripMenuItem.Text = Globals._mgiroMigliorePilota;
				this.ultimoGiroToolStripMenuItem.Text = Globals._multimoGiro;
				this.fineSessioneToolStripMenuItem.Text = Globals._mfineSessione;
				this.dannoAutoToolStripMenuItem.Text = Globals._mdannoAuto;
				this.giroLentoToolStripMenuItem.Text = Globals._mgiroLento;
				this.beepSemaforoToolStripMenuItem.Text = Globals._mbeepSemaforo;
				this.monitorUltimiGiriToolStripMenuItem.Text = Globals._mmonitorUltimiGiri;
				this.apriERegistraToolStripMenuItem.Text = Globals._mapriERegistra;
				this.chiudiToolStripMenuItem.Text = Globals._mchiudi;
				this.gestioneAPPToolStripMenuItem.Text = Globals._mgestioneAPP;
				this.AppVocale.Text = Globals._mAppVocale;
				this.AccettaOff.Text = Globals._mAccettaOff;
				this.resettaToolStripMenuItem.Text = Globals._mresetta;
				this.terminaSessioneToolStripMenuItem.Text = Globals._mterminaSessione;
				this.pRATICAToolStripMenuItem.Text = Globals._mpRATICA;
				this.qUALIFICAToolStripMenuItem.Text = Globals._mqUALIFICA;
				this.gARAToolStripMenuItem.Text = Globals._mgARA;
				this.label6.Text = Globals._labmDistacco;
				this.label5.Text = Globals._labmPilota;
				this.label7.Text = Globals._labmUltim;
				this.label8.Text = Globals._labmKmh;
				if (this._settori == 1) {
					this.label8.Text = Globals._labmDistacco2;
				}

				this.label9.Text = Globals._labmGiri;
			}

			// On a work area narrower than 1199 pixels, the driver-row fonts shrink by 4 to 6
			// points. _resizzata is set only if every font was replaced without error.
			if (Screen.FromControl(this).WorkingArea.Width < 1199) {
				try {
					for (int i = 0; i < 6; i++) {
						this.gapArr[i].Font = new Font(this.gapArr[i].Font.Name, this.gapArr[i].Font.SizeInPoints - 6f, this.gapArr[i].Font.Style);
						this.posArr[i].Font = new Font(this.posArr[i].Font.Name, this.posArr[i].Font.SizeInPoints - 4f, this.posArr[i].Font.Style);
						this.nomiarr[i].Font = new Font(this.nomiarr[i].Font.Name, this.nomiarr[i].Font.SizeInPoints - 5f, this.nomiarr[i].Font.Style);
						this.giriArr[i].Font = new Font(this.giriArr[i].Font.Name, this.giriArr[i].Font.SizeInPoints - 5f, this.giriArr[i].Font.Style);
						this.tgiroArr[i].Font = new Font(this.tgiroArr[i].Font.Name, this.tgiroArr[i].Font.SizeInPoints - 5f, this.tgiroArr[i].Font.Style);
						this.bestArr[i].Font = new Font(this.bestArr[i].Font.Name, this.bestArr[i].Font.SizeInPoints - 5f, this.bestArr[i].Font.Style);
						this.ttotArr[i].Font = new Font(this.ttotArr[i].Font.Name, this.ttotArr[i].Font.SizeInPoints - 5f, this.ttotArr[i].Font.Style);
						this.tsett1Arr[i].Font = new Font(this.tsett1Arr[i].Font.Name, this.tsett1Arr[i].Font.SizeInPoints - 5f, this.tsett1Arr[i].Font.Style);
						this.veloArr[i].Font = new Font(this.veloArr[i].Font.Name, this.veloArr[i].Font.SizeInPoints - 5f, this.veloArr[i].Font.Style);
						this.settArr[i].Font = new Font(this.settArr[i].Font.Name, this.settArr[i].Font.SizeInPoints - 5f, this.settArr[i].Font.Style);
					}

					this._resizzata = true;
				}
				catch {
				}
			}

			// The timer starts last, once every array, driver and text above is set; its interval
			// is tempoint.
			this.timer1.Start();
		}

		#region Campi
		private Piloti DriverA = new Piloti();

		private Piloti DriverB = new Piloti();

		private Piloti DriverC = new Piloti();

		private Piloti DriverD = new Piloti();

		private Piloti DriverE = new Piloti();

		private Piloti DriverF = new Piloti();

		/// <summary>
		/// Slots 0 to 5 point to DriverA to DriverF once the constructor has run.
		/// </summary>
		private Piloti[] Pilo = new Piloti[6];

		private ArrayList StocazzoArr = new ArrayList();

		private ArrayList TeleArr = new ArrayList();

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
		/// Labels that show each driver's soste count when fuel is on.
		/// </summary>
		private Label[] contsost = new Label[6];

		private Label[] veloArr = new Label[6];

		/// <summary>
		/// Group boxes of the six driver rows; BorderColor is set from the driver colour unless
		/// NoBordi is on.
		/// </summary>
		private myGroupBoxz[] grpbxArr = new myGroupBoxz[6];

		private PictureBox[] picArr = new PictureBox[6];

		/// <summary>
		/// The caller's name text boxes, kept by reference.
		/// </summary>
		private TextBox[] salvnomi = new TextBox[6];

		private PictureBox[] picChiArr = new PictureBox[6];

		/// <summary>
		/// Cleared when the default speech voice's culture is not English.
		/// </summary>
		private bool IsEnglish = true;

		private Random rnd = new Random();

		/// <summary>
		/// Overwritten from Form1.ita when a Form1 is open.
		/// </summary>
		private bool IsItalian = true;

		/// <summary>
		/// Defaults from here hold unless confTab.cfg supplies convvel:, mtSpTrap:, tfuel:, xfuel:,
		/// tStGo: or tStPa:.
		/// </summary>
		private double _convvel = 1.0;

		private double _mtspdtrp = 0.25;

		/// <summary>
		/// Kept within 40..400 when read from the file.
		/// </summary>
		private int _velFuel = 150;

		/// <summary>
		/// Kept within 1..5 when read from the file.
		/// </summary>
		private int _xFuel = 2;

		private bool _mostra = true;

		private int _tempostgo = 1;

		private int _tempostpau = 1;

		/// <summary>
		/// Qualifying times parsed as doubles from Form1's grid when avviaq is checked.
		/// </summary>
		private ArrayList tempiqualarr = new ArrayList();

		private ArrayList TeleAvArr = new ArrayList();

		private ArrayList ArrClassGen = new ArrayList();

		private int[] uscinit = new int[6];

		/// <summary>
		/// Per-car value in 0..10, set to 10 in the constructor and read from cor1: to cor6: in
		/// consumi.txt.
		/// </summary>
		private int[] _cons = new int[6];

		/// <summary>
		/// Replaced by the ledl: value from confTab.cfg.
		/// </summary>
		private double _velox = 1001.0;

		private int[] TdaPrimo = new int[6];

		/// <summary>
		/// Cleared by Preci:False in confTab.cfg.
		/// </summary>
		private bool preciso = true;

		private int[] dimchar = new int[6];

		private int[] dimcharLastInt = new int[6];
		#endregion
	}
}
