/*
 * Turns menu and mouse events on the main form into actions: per-lane step changes, commands for
 * the control unit, saved settings, the times window and a general classification list. Each
 * lane's step count is kept in Pilo[n].progPrest between 0 and 9. The pic*_DoubleClick handlers
 * raise the count and the nome*_Click handlers lower it, and both send _basepower minus ten per
 * step for that lane through ControlUnit.programma on serial_cu. Most settings toggles end by
 * calling salvaconfig, which rewrites confTab.cfg from the current menu checks and fields.
 * timeTableForm is set when the times window is opened here and cleared when it is closed through
 * the menu, and ArrClassGen is filled by CaricaClassGeneraleCSV and searched by
 * verificaDoppioinCG.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Media;
using System.Speech;
using System.Speech.Synthesis;
using ClosedXML.Excel;
using System.Management;

namespace FenvaNex {
	public partial class Principale2 : System.Windows.Forms.Form {

		/// <summary>
		/// Lowers lane 4's step count by one, so the value sent for the lane goes up by ten.
		/// Pilo[3] holds lane 4 because lane n sits at index n - 1, which the expressions 5 - 2 and
		/// 5 - 1 encode.
		/// </summary>
		private void nome4_Click(object sender, System.EventArgs e) {
			// Nothing happens when the count is already 0, when _real, _danni or _uscitedanni is
			// set, or when speedControl is false. The floor of 0 keeps the count inside the 0 to 9
			// range that the switch below covers.
			if (!(this.Pilo[5 - 2].progPrest <= 0 || this._real || this._danni || !this.speedControl || this._uscitedanni)) {
				this.Pilo[5 - 2].progPrest -= 1;
				// Shows the remaining steps as 10 minus the count, so a count falling from 4 to 3
				// displays "+L 4: 7" in dark green.
				this.PlaceholderMenuItem.Text = "+L " + (5 - 1) + ": " + (10 - Math.Abs(this.Pilo[5 - 2].progPrest)).ToString();
				this.PlaceholderMenuItem.ForeColor = Color.DarkGreen;

				// Each case sends "[4]" followed by _basepower less ten per step; with _basepower
				// at 100 and a count of 3 the string is "[4]70". The 20 ms sleep after each send
				// runs on the UI thread, so the form pauses briefly on every click.
				switch (this.Pilo[5 - 2].progPrest) {
					case 0:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + _basepower);
						Thread.Sleep(20);
						break;
					case 1:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 10));
						Thread.Sleep(20);
						break;
					case 2:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 20));
						Thread.Sleep(20);
						break;
					case 3:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 30));
						Thread.Sleep(20);
						break;
					case 4:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 40));
						Thread.Sleep(20);
						break;
					case 5:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 50));
						Thread.Sleep(20);
						break;
					case 6:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 60));
						Thread.Sleep(20);
						break;
					case 7:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 70));
						Thread.Sleep(20);
						break;
					case 8:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 80));
						Thread.Sleep(20);
						break;
					case 9:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 90));
						Thread.Sleep(20);
						break;
					// A count outside 0 to 9 sends nothing, but the count and the label above have
					// already changed.
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Same as nome4_Click for lane 5: it lowers Pilo[4].progPrest to no less than 0, shows "+L
		/// 5: " with 10 minus the count, and sends "[5]" followed by _basepower minus ten per step.
		/// </summary>
		private void nome5_Click(object sender, System.EventArgs e) {
			if (!(this.Pilo[6 - 2].progPrest <= 0 || this._real || this._danni || !this.speedControl || this._uscitedanni)) {
				this.Pilo[6 - 2].progPrest -= 1;
				this.PlaceholderMenuItem.Text = "+L " + (6 - 1) + ": " + (10 - Math.Abs(this.Pilo[6 - 2].progPrest)).ToString();
				this.PlaceholderMenuItem.ForeColor = Color.DarkGreen;

				switch (this.Pilo[6 - 2].progPrest) {
					case 0:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + _basepower);
						Thread.Sleep(20);
						break;
					case 1:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 10));
						Thread.Sleep(20);
						break;
					case 2:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 20));
						Thread.Sleep(20);
						break;
					case 3:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 30));
						Thread.Sleep(20);
						break;
					case 4:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 40));
						Thread.Sleep(20);
						break;
					case 5:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 50));
						Thread.Sleep(20);
						break;
					case 6:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 60));
						Thread.Sleep(20);
						break;
					case 7:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 70));
						Thread.Sleep(20);
						break;
					case 8:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 80));
						Thread.Sleep(20);
						break;
					case 9:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 90));
						Thread.Sleep(20);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Same for lane 6 through Pilo[5] and "[6]". From a count of 1, a click sends "[6]" plus
		/// _basepower unchanged and displays "+L 6: 10".
		/// </summary>
		private void nome6_Click(object sender, System.EventArgs e) {
			if (!(this.Pilo[7 - 2].progPrest <= 0 || this._real || this._danni || !this.speedControl || this._uscitedanni)) {
				this.Pilo[7 - 2].progPrest -= 1;
				this.PlaceholderMenuItem.Text = "+L " + (7 - 1) + ": " + (10 - Math.Abs(this.Pilo[7 - 2].progPrest)).ToString();
				this.PlaceholderMenuItem.ForeColor = Color.DarkGreen;

				switch (this.Pilo[7 - 2].progPrest) {
					case 0:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + _basepower);
						Thread.Sleep(20);
						break;
					case 1:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 10));
						Thread.Sleep(20);
						break;
					case 2:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 20));
						Thread.Sleep(20);
						break;
					case 3:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 30));
						Thread.Sleep(20);
						break;
					case 4:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 40));
						Thread.Sleep(20);
						break;
					case 5:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 50));
						Thread.Sleep(20);
						break;
					case 6:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 60));
						Thread.Sleep(20);
						break;
					case 7:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 70));
						Thread.Sleep(20);
						break;
					case 8:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 80));
						Thread.Sleep(20);
						break;
					case 9:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 90));
						Thread.Sleep(20);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Saves every setting whenever the sound-effects item is clicked, so the file reflects the
		/// check states at that moment.
		/// </summary>
		private void sfx_click(Object sender, System.EventArgs e) {

			salvaconfig();
		}

		/// <summary>
		/// Writes one key:value pair per line, with booleans shown as True or False and other
		/// fields through their own ToString. Lines of dashes are explanatory text for people who
		/// edit the file by hand and carry no value. Dist stores only
		/// daChiPrecedeToolStripMenuItem, so the state of dalPrimoToolStripMenuItem is not written
		/// here.
		/// </summary>
		private void salvaconfig() {
			// The relative name resolves against the process's current directory, and this
			// constructor overwrites any existing file instead of appending to it.
			StreamWriter sw = new StreamWriter("confTab.cfg");
			sw.WriteLine("OrdinamentoPos:" + this.OrdinamentoPos.Checked.ToString());
			sw.WriteLine("PratPos:" + this.PratPos.Checked.ToString());
			sw.WriteLine("Dist:" + this.daChiPrecedeToolStripMenuItem.Checked.ToString());
			sw.WriteLine("Preci:" + this.preciso.ToString());
			sw.WriteLine("sfxit:" + this.toolStripMenuItem1.Checked.ToString());
			sw.WriteLine("sfxgm:" + this.giroMiglioreToolStripMenuItem.Checked.ToString());
			sw.WriteLine("sfxgmp:" + this.giroMigliorePilotaToolStripMenuItem.Checked.ToString());
			sw.WriteLine("sfxug:" + this.ultimoGiroToolStripMenuItem.Checked.ToString());
			sw.WriteLine("sfxfg:" + this.fineSessioneToolStripMenuItem.Checked.ToString());
			sw.WriteLine("sfxd:" + this.dannoAutoToolStripMenuItem.Checked.ToString());
			sw.WriteLine("sfxgl:" + this.giroLentoToolStripMenuItem.Checked.ToString());
			sw.WriteLine("sfxsema:" + this.beepSemaforoToolStripMenuItem.Checked.ToString());
			sw.WriteLine("sfxspdt:" + this._sountspdtrp.ToString());
			sw.WriteLine("mostra:" + this.mostraGiritempoSessioneToolStripMenuItem.Checked.ToString());
			sw.WriteLine("mtgrande:" + this.mostraTempoRimanenteIngranditoToolStripMenuItem.Checked.ToString());
			sw.WriteLine("AppSmart:" + this.AppVocale.Checked.ToString());
			sw.WriteLine("AppStop:" + this.AccettaOff.Checked.ToString());
			// Everything after this header is a field value rather than a menu check. The ranges
			// stated in the header lines are advice for hand edits only, since nothing in this
			// method clamps the values.
			sw.WriteLine("---------VALORI EDITABILI / VEDI MANUALE PER ISTRUZIONI----------");
			sw.WriteLine("---Funzione LED (pin13) 1000=passaggio/ 1001=disattivo / 1002=box / <1000=con speedtrap, Autovelox---");
			sw.WriteLine("ledl:" + this._velox.ToString());
			sw.WriteLine("---------moltiplicatore velocità rilevata/media----------");
			sw.WriteLine("convvel:" + this._convvel.ToString());
			sw.WriteLine("---------distanza sensori speedtrap in metri (25 cm = 0,25)----------");
			sw.WriteLine("mtSpTrap:" + this.speedTrapMultiplier.ToString());
			sw.WriteLine("-----consumo costante:riducendo tfuel si consuma maggiormente (min 40, max 400, standard = 150)----");
			sw.WriteLine("tfuel:" + this._velFuel.ToString());
			sw.WriteLine("---------capienza serbatoio. valori da 1 a 5 (valore standard = 2)----------");
			sw.WriteLine("xfuel:" + this._xFuel.ToString());
			sw.WriteLine("---------se fuelgiro >0 il consumo carburante è fisso in % ad ogni giro (min 0 max 25)----------");
			sw.WriteLine("fuelgiro:" + this.fuelgiro.ToString());
			sw.WriteLine("----secondi per ripresa da pausa automatica (0 = no ripresa automatica, min 10 max 120)----");
			sw.WriteLine("pasec:" + this._paurip.ToString());
			sw.WriteLine("---------secondi necessari per scontare 1 penalita'(partenza, falsa partenza e stop&go)----------");
			sw.WriteLine("tStGo:" + this._tempostgo.ToString());
			sw.WriteLine("---------secondi necessari per scontare 1 penalita' dopo lo stato di PAUSA----------");
			sw.WriteLine("tStPa:" + this._tempostpau.ToString());
			sw.WriteLine("---solo per BISTBOX PRO, se true in stop&GO mantiene la corsia alimentata----------");
			sw.WriteLine("stopAlim:" + this._stopAlim.ToString());
			sw.WriteLine("---solo per BISTBOX PRO, In PARTENZA se True alimenta la corsia solo quando le penalita sono a 0---");
			sw.WriteLine("PenStart:" + this._scontaPenPart.ToString());
			sw.WriteLine("---solo per BISTBOX PRO, dopo una PAUSA se True alimenta la corsia solo quando le penalita sono a 0---");
			sw.WriteLine("PenPau:" + this._scontaPenPau.ToString());
			sw.WriteLine("---solo per BISTBOX PRO, se True la gara si resetta dopo una falsa partenza---");
			sw.WriteLine("ResetFP:" + this._resetFalseStart.ToString());
			sw.WriteLine("---Mostrare al posto dello scostamento il tempo medio a giro---");
			sw.WriteLine("Tmedio:" + this._medio.ToString());
			sw.WriteLine("---Mostrare accanto al giri effettuati la previsione dei giri a fine sessione---");
			sw.WriteLine("PreGir:" + this._previsione.ToString());
			sw.WriteLine("---Mostra il semaforo trasparente---");
			sw.WriteLine("SemaTrasp:" + this.semaTrasp.ToString());
			sw.WriteLine("---In modo Pratica e se voce e'attiva, riproduce l'ultimo tempo del giro---");
			sw.WriteLine("VoceLap:" + this._vLap.ToString());
			sw.WriteLine("---Se True elimina i bordi coloroati delle corsie nel tabellone dei tempi---");
			sw.WriteLine("NoBordi:" + this._vBordi.ToString());
			sw.WriteLine("---Se True, premendo il tasto stop dall'APP, assegna automaticamente una penalità---");
			sw.WriteLine("PenApp:" + this._penApp.ToString());
			// Close flushes the buffered lines to disk; until it runs, the file on disk may hold
			// only part of the settings.
			sw.Close();
		}

		/// <summary>
		/// Opens the times table only when none is tracked. It passes the six lane labels' texts
		/// and colours so the new window starts with the same names and colours as this form.
		/// </summary>
		private void apriERegistraToolStripMenuItem_Click(object sender, EventArgs e) {

			if (this.timeTableForm == null) {

				this.timeTableForm = new Tab10(this.nome1.Text, this.nome1.ForeColor, this.nome2.Text, this.nome2.ForeColor, this.nome3.Text, this.nome3.ForeColor, this.nome4.Text, this.nome4.ForeColor, this.nome5.Text, this.nome5.ForeColor, this.nome6.Text, this.nome6.ForeColor);
				this.timeTableForm.Show();
			} else {
				// A second request shows a warning in Italian or English, depending on isItalian,
				// and brings the existing window to the front instead of creating another.
				System.Windows.Forms.MessageBox.Show(isItalian ? "La schermata con i tempi risulta già aperta!" : "Table already open!", isItalian ? "ATTENZIONE" : "ATTENTION", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				this.timeTableForm.Activate();
			}

		}

		/// <summary>
		/// Closes the tracked times table, if there is one, and forgets it so the next open creates
		/// a fresh one.
		/// </summary>
		private void chiudiToolStripMenuItem_Click(Object sender, EventArgs e) {
			if (this.timeTableForm != null) {
				// The flag is raised first so that it is already true by the time Close runs.
				this.timeTableForm.close = true;
				this.timeTableForm.Close();
				// Clearing the reference is what lets apriERegistraToolStripMenuItem_Click open a
				// new table afterwards.
				this.timeTableForm = null;
			}
		}

		/// <summary>
		/// Turning AutoClose off after an item is clicked keeps the sound-effects submenu open, so
		/// several options can be toggled in a row.
		/// </summary>
		private void effettiSonoriToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			this.effettiSonoriToolStripMenuItem.DropDown.AutoClose = false;
		}

		/// <summary>
		/// Restores normal closing once the pointer leaves the item, undoing the lock set when an
		/// item was clicked.
		/// </summary>
		private void effettiSonoriToolStripMenuItem_MouseLeave(object sender, EventArgs e) {
			this.effettiSonoriToolStripMenuItem.DropDown.AutoClose = true;
		}

		/// <summary>
		/// Closes the sound-effects submenu together with the configuration menu, since with
		/// AutoClose off it could otherwise stay open. Any exception from Close is swallowed.
		/// </summary>
		private void configurazioneToolStripMenuItem_DropDownClosed(object sender, EventArgs e) {
			try {
				this.effettiSonoriToolStripMenuItem.DropDown.Close();
			} catch {
			}
		}

		/// <summary>
		/// Sends the fixed command "[p]" to the control unit without checking any state.
		/// </summary>
		private void pausaToolStripMenuItem_Click(object sender, EventArgs e) {
			ControlUnit.programma(this.serial_cu, "[p]");
		}

		/// <summary>
		/// Sends the fixed command "[v]" the same way, with no check of the race state.
		/// </summary>
		private void sTARTToolStripMenuItem_Click(object sender, EventArgs e) {
			ControlUnit.programma(this.serial_cu, "[v]");
		}

		/// <summary>
		/// Keeps dalPrimoToolStripMenuItem and daChiPrecedeToolStripMenuItem from both being
		/// checked: the item just clicked wins, the other is unchecked, and then settings are
		/// saved. Both can still be unchecked at the same time.
		/// </summary>
		private void dalPrimoToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.daChiPrecedeToolStripMenuItem.Checked == true && this.dalPrimoToolStripMenuItem.Checked == true) {
				this.daChiPrecedeToolStripMenuItem.Checked = false;
			}
			salvaconfig();
		}

		/// <summary>
		/// Mirror of dalPrimoToolStripMenuItem_Click: here daChiPrecedeToolStripMenuItem wins and
		/// dalPrimoToolStripMenuItem is cleared.
		/// </summary>
		private void daChiPrecedeToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.daChiPrecedeToolStripMenuItem.Checked == true && this.dalPrimoToolStripMenuItem.Checked == true) {
				this.dalPrimoToolStripMenuItem.Checked = false;
			}
			salvaconfig();
		}

		/// <summary>
		/// Sends "[p]" like pausaToolStripMenuItem_Click, but only while semaforo is null;
		/// otherwise the click is ignored.
		/// </summary>
		private void pAUSAToolStripMenuItem2_Click(object sender, EventArgs e) {
			if (semaforo == null) {
				ControlUnit.programma(this.serial_cu, "[p]");
			}
		}

		/// <summary>
		/// Saves settings at once so the new check state of this sound option is stored.
		/// </summary>
		private void giroMigliorePilotaToolStripMenuItem_Click(object sender, System.EventArgs e) {
			salvaconfig();
		}

		/// <summary>
		/// Raises lane 1's step count by one, so the value sent drops by ten. The upper bound of 9
		/// matches the last case of the switch, where "[1]" gets _basepower minus 90.
		/// </summary>
		private void picA_DoubleClick(object sender, System.EventArgs e) {
			// Blocked by the same flags as the nome handlers, and also when the count is already
			// 9.
			if (!(this.Pilo[2 - 2].progPrest >= 9 || this._real || this._danni || !this.speedControl || this._uscitedanni)) {
				this.Pilo[2 - 2].progPrest += 1;
				// The label reads "-L 1: " followed by 10 minus the new count, in dark red; a
				// count going from 0 to 1 shows "-L 1: 9".
				this.PlaceholderMenuItem.Text = "-L " + (2 - 1) + ": " + (10 - Math.Abs(this.Pilo[2 - 2].progPrest)).ToString();
				this.PlaceholderMenuItem.ForeColor = Color.DarkRed;
				// Case 0 cannot be reached from here, because the count is at least 1 after the
				// increment.
				switch (this.Pilo[2 - 2].progPrest) {
					case 0:
						ControlUnit.programma(this.serial_cu, "[" + 1 + "]" + _basepower);
						Thread.Sleep(20);
						break;
					case 1:
						ControlUnit.programma(this.serial_cu, "[" + 1 + "]" + (_basepower - 10));
						Thread.Sleep(20);
						break;
					case 2:
						ControlUnit.programma(this.serial_cu, "[" + 1 + "]" + (_basepower - 20));
						Thread.Sleep(20);
						break;
					case 3:
						ControlUnit.programma(this.serial_cu, "[" + 1 + "]" + (_basepower - 30));
						Thread.Sleep(20);
						break;
					case 4:
						ControlUnit.programma(this.serial_cu, "[" + 1 + "]" + (_basepower - 40));
						Thread.Sleep(20);
						break;
					case 5:
						ControlUnit.programma(this.serial_cu, "[" + 1 + "]" + (_basepower - 50));
						Thread.Sleep(20);
						break;
					case 6:
						ControlUnit.programma(this.serial_cu, "[" + 1 + "]" + (_basepower - 60));
						Thread.Sleep(20);
						break;
					case 7:
						ControlUnit.programma(this.serial_cu, "[" + 1 + "]" + (_basepower - 70));
						Thread.Sleep(20);
						break;
					case 8:
						ControlUnit.programma(this.serial_cu, "[" + 1 + "]" + (_basepower - 80));
						Thread.Sleep(20);
						break;
					case 9:
						ControlUnit.programma(this.serial_cu, "[" + 1 + "]" + (_basepower - 90));
						Thread.Sleep(20);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Same as picA_DoubleClick for lane 2, using Pilo[1], the label "-L 2" and the prefix
		/// "[2]".
		/// </summary>
		private void picB_DoubleClick(object sender, System.EventArgs e) {
			if (!(this.Pilo[3 - 2].progPrest >= 9 || this._real || this._danni || !this.speedControl || this._uscitedanni)) {
				this.Pilo[3 - 2].progPrest += 1;
				this.PlaceholderMenuItem.Text = "-L " + (3 - 1) + ": " + (10 - Math.Abs(this.Pilo[3 - 2].progPrest)).ToString();
				this.PlaceholderMenuItem.ForeColor = Color.DarkRed;
				switch (this.Pilo[3 - 2].progPrest) {
					case 0:
						ControlUnit.programma(this.serial_cu, "[" + 2 + "]" + _basepower);
						Thread.Sleep(20);
						break;
					case 1:
						ControlUnit.programma(this.serial_cu, "[" + 2 + "]" + (_basepower - 10));
						Thread.Sleep(20);
						break;
					case 2:
						ControlUnit.programma(this.serial_cu, "[" + 2 + "]" + (_basepower - 20));
						Thread.Sleep(20);
						break;
					case 3:
						ControlUnit.programma(this.serial_cu, "[" + 2 + "]" + (_basepower - 30));
						Thread.Sleep(20);
						break;
					case 4:
						ControlUnit.programma(this.serial_cu, "[" + 2 + "]" + (_basepower - 40));
						Thread.Sleep(20);
						break;
					case 5:
						ControlUnit.programma(this.serial_cu, "[" + 2 + "]" + (_basepower - 50));
						Thread.Sleep(20);
						break;
					case 6:
						ControlUnit.programma(this.serial_cu, "[" + 2 + "]" + (_basepower - 60));
						Thread.Sleep(20);
						break;
					case 7:
						ControlUnit.programma(this.serial_cu, "[" + 2 + "]" + (_basepower - 70));
						Thread.Sleep(20);
						break;
					case 8:
						ControlUnit.programma(this.serial_cu, "[" + 2 + "]" + (_basepower - 80));
						Thread.Sleep(20);
						break;
					case 9:
						ControlUnit.programma(this.serial_cu, "[" + 2 + "]" + (_basepower - 90));
						Thread.Sleep(20);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Same for lane 3 with Pilo[2] and "[3]"; a count of 5 sends _basepower minus 50.
		/// </summary>
		private void picC_DoubleClick(object sender, System.EventArgs e) {
			if (!(this.Pilo[4 - 2].progPrest >= 9 || this._real || this._danni || !this.speedControl || this._uscitedanni)) {
				this.Pilo[4 - 2].progPrest += 1;
				this.PlaceholderMenuItem.Text = "-L " + (4 - 1) + ": " + (10 - Math.Abs(this.Pilo[4 - 2].progPrest)).ToString();
				this.PlaceholderMenuItem.ForeColor = Color.DarkRed;
				switch (this.Pilo[4 - 2].progPrest) {
					case 0:
						ControlUnit.programma(this.serial_cu, "[" + 3 + "]" + _basepower);
						Thread.Sleep(20);
						break;
					case 1:
						ControlUnit.programma(this.serial_cu, "[" + 3 + "]" + (_basepower - 10));
						Thread.Sleep(20);
						break;
					case 2:
						ControlUnit.programma(this.serial_cu, "[" + 3 + "]" + (_basepower - 20));
						Thread.Sleep(20);
						break;
					case 3:
						ControlUnit.programma(this.serial_cu, "[" + 3 + "]" + (_basepower - 30));
						Thread.Sleep(20);
						break;
					case 4:
						ControlUnit.programma(this.serial_cu, "[" + 3 + "]" + (_basepower - 40));
						Thread.Sleep(20);
						break;
					case 5:
						ControlUnit.programma(this.serial_cu, "[" + 3 + "]" + (_basepower - 50));
						Thread.Sleep(20);
						break;
					case 6:
						ControlUnit.programma(this.serial_cu, "[" + 3 + "]" + (_basepower - 60));
						Thread.Sleep(20);
						break;
					case 7:
						ControlUnit.programma(this.serial_cu, "[" + 3 + "]" + (_basepower - 70));
						Thread.Sleep(20);
						break;
					case 8:
						ControlUnit.programma(this.serial_cu, "[" + 3 + "]" + (_basepower - 80));
						Thread.Sleep(20);
						break;
					case 9:
						ControlUnit.programma(this.serial_cu, "[" + 3 + "]" + (_basepower - 90));
						Thread.Sleep(20);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Same for lane 4 with Pilo[3] and "[4]"; it is the counterpart of nome4_Click and works
		/// on the same count.
		/// </summary>
		private void picD_DoubleClick(object sender, System.EventArgs e) {
			if (!(this.Pilo[5 - 2].progPrest >= 9 || this._real || this._danni || !this.speedControl || this._uscitedanni)) {
				this.Pilo[5 - 2].progPrest += 1;
				this.PlaceholderMenuItem.Text = "-L " + (5 - 1) + ": " + (10 - Math.Abs(this.Pilo[5 - 2].progPrest)).ToString();
				this.PlaceholderMenuItem.ForeColor = Color.DarkRed;
				switch (this.Pilo[5 - 2].progPrest) {
					case 0:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + _basepower);
						Thread.Sleep(20);
						break;
					case 1:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 10));
						Thread.Sleep(20);
						break;
					case 2:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 20));
						Thread.Sleep(20);
						break;
					case 3:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 30));
						Thread.Sleep(20);
						break;
					case 4:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 40));
						Thread.Sleep(20);
						break;
					case 5:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 50));
						Thread.Sleep(20);
						break;
					case 6:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 60));
						Thread.Sleep(20);
						break;
					case 7:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 70));
						Thread.Sleep(20);
						break;
					case 8:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 80));
						Thread.Sleep(20);
						break;
					case 9:
						ControlUnit.programma(this.serial_cu, "[" + 4 + "]" + (_basepower - 90));
						Thread.Sleep(20);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Same for lane 5 with Pilo[4] and "[5]"; it is the counterpart of nome5_Click.
		/// </summary>
		private void picE_DoubleClick(object sender, System.EventArgs e) {
			if (!(this.Pilo[6 - 2].progPrest >= 9 || this._real || this._danni || !this.speedControl || this._uscitedanni)) {
				this.Pilo[6 - 2].progPrest += 1;
				this.PlaceholderMenuItem.Text = "-L " + (6 - 1) + ": " + (10 - Math.Abs(this.Pilo[6 - 2].progPrest)).ToString();
				this.PlaceholderMenuItem.ForeColor = Color.DarkRed;
				switch (this.Pilo[6 - 2].progPrest) {
					case 0:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + _basepower);
						Thread.Sleep(20);
						break;
					case 1:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 10));
						Thread.Sleep(20);
						break;
					case 2:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 20));
						Thread.Sleep(20);
						break;
					case 3:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 30));
						Thread.Sleep(20);
						break;
					case 4:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 40));
						Thread.Sleep(20);
						break;
					case 5:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 50));
						Thread.Sleep(20);
						break;
					case 6:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 60));
						Thread.Sleep(20);
						break;
					case 7:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 70));
						Thread.Sleep(20);
						break;
					case 8:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 80));
						Thread.Sleep(20);
						break;
					case 9:
						ControlUnit.programma(this.serial_cu, "[" + 5 + "]" + (_basepower - 90));
						Thread.Sleep(20);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Same for lane 6 with Pilo[5] and "[6]"; it is the counterpart of nome6_Click, and a
		/// double-click at count 9 does nothing.
		/// </summary>
		private void picF_DoubleClick(object sender, System.EventArgs e) {
			if (!(this.Pilo[7 - 2].progPrest >= 9 || this._real || this._danni || !this.speedControl || this._uscitedanni)) {
				this.Pilo[7 - 2].progPrest += 1;
				this.PlaceholderMenuItem.Text = "-L " + (7 - 1) + ": " + (10 - Math.Abs(this.Pilo[7 - 2].progPrest)).ToString();
				this.PlaceholderMenuItem.ForeColor = Color.DarkRed;
				switch (this.Pilo[7 - 2].progPrest) {
					case 0:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + _basepower);
						Thread.Sleep(20);
						break;
					case 1:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 10));
						Thread.Sleep(20);
						break;
					case 2:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 20));
						Thread.Sleep(20);
						break;
					case 3:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 30));
						Thread.Sleep(20);
						break;
					case 4:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 40));
						Thread.Sleep(20);
						break;
					case 5:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 50));
						Thread.Sleep(20);
						break;
					case 6:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 60));
						Thread.Sleep(20);
						break;
					case 7:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 70));
						Thread.Sleep(20);
						break;
					case 8:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 80));
						Thread.Sleep(20);
						break;
					case 9:
						ControlUnit.programma(this.serial_cu, "[" + 6 + "]" + (_basepower - 90));
						Thread.Sleep(20);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Copies the item's check state into _mostra each time it changes, whether the change
		/// comes from a click or from code.
		/// </summary>
		private void mostraGiritempoSessioneToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
			if (this.mostraGiritempoSessioneToolStripMenuItem.Checked == false) {
				_mostra = false;
			}
			if (this.mostraGiritempoSessioneToolStripMenuItem.Checked == true) {
				_mostra = true;
			}
		}

		/// <summary>
		/// Only saves settings; _mostra is updated in the CheckedChanged handler.
		/// </summary>
		private void mostraGiritempoSessioneToolStripMenuItem_Click(object sender, EventArgs e) {

			salvaconfig();
		}

		/// <summary>
		/// Returns the 1-based qualifying position for pqual: 1 plus the number of times in
		/// tempiqualarr that are strictly below pqual.TempoP once converted to milliseconds.
		/// </summary>
		private int riordinoposaq(Piloti pqual) {
			// Starting at 1 means an empty tempiqualarr yields position 1.
			int pq = 1;
			for (int tt = 0; tt < tempiqualarr.Count; tt++) {
				// Each entry is read as a double of seconds, multiplied by 1000 and truncated.
				// With entries 1.2345, 1.5 and 2.0 and a TempoP of 1600, the values 1234 and 1500
				// count, giving 3. Equal times do not count, so tied drivers share a position, and
				// pqual's own time, if listed, does not push it down.
				if ((int)((double)tempiqualarr[tt] * 1000) < pqual.TempoP) {
					pq = pq + 1;
				}
			}
			return pq;
		}

		/// <summary>
		/// Saves settings so the AppSmart key follows this item's check.
		/// </summary>
		private void AppVocale_Click(object sender, EventArgs e) {
			salvaconfig();
		}

		/// <summary>
		/// Saves settings so the AppStop key follows this item's check.
		/// </summary>
		private void AccettaOff_Click(object sender, EventArgs e) {
			salvaconfig();
		}

		/// <summary>
		/// Saves first, then applies the change to Orologio only while _timeRace is above 0 and
		/// _garozzo is true.
		/// </summary>
		private void mostraTempoRimanenteIngranditoToolStripMenuItem_Click(object sender, EventArgs e) {
			salvaconfig();
			// Outside that case Orologio keeps whatever visibility it had, though the setting is
			// still saved.
			if (this._timeRace > 0 && this._garozzo == true) {
				if (mostraTempoRimanenteIngranditoToolStripMenuItem.Checked == true) {
					this.Orologio.Visible = true;
				} else {
					this.Orologio.Visible = false;
				}
			}
		}

		#region funzione classifica Generale LoL IMix
		/// <summary>
		/// Appends rows from Avanzate\Tmp\ClassProv.csv under the program folder to ArrClassGen.
		/// Each row is semicolon-separated as name;minute;laps;tprg, and the row whose first field
		/// is "Nome" is skipped as the header. Any error, such as a missing file, a short row or a
		/// non-numeric field, stops the load silently and keeps the rows already added.
		/// </summary>
		private void CaricaClassGeneraleCSV() {
			try {
				using StreamReader sr = new StreamReader(Application.StartupPath + "\\Avanzate\\Tmp\\ClassProv.csv");
				String line;
				while ((line = sr.ReadLine()) != null) {
					string[] fields = line.Split(';');
					// Only an exact "Nome" in the first field counts as the header; any other
					// first line is parsed as data, and a non-numeric field there ends the load.
					if (fields[0] != "Nome") {
						ClassGen cls = new ClassGen();
						cls.nom = fields[0];
						cls.minuto = Convert.ToInt32(fields[1]);
						cls.giri = Convert.ToInt32(fields[2]);
						cls.tprg = Convert.ToInt32(fields[3]);
						// Rows are appended to whatever ArrClassGen already holds, so loading
						// twice adds each row twice; verificaDoppioinCG can detect a repeated name
						// and minute.
						this.ArrClassGen.Add(cls);
					}
				}
				sr.Close();
			} catch { }
		}
		/// <summary>
		/// Returns true when no ArrClassGen entry has both this name and this minute, and returns
		/// false as soon as one does. An empty list gives true.
		/// </summary>
		private Boolean verificaDoppioinCG(string nom, int min) {
			for (int i = 0; i < ArrClassGen.Count; i++) {
				ClassGen classGen = (ClassGen)ArrClassGen[i];
				// Both values must match. With an entry for "A" at minute 5, ("A", 5) gives false,
				// while ("A", 6) and ("B", 5) give true.
				if (classGen.minuto == min && classGen.nom == nom) {
					return false;
				}
			}
			return true;
		}
		#endregion

	}
}
