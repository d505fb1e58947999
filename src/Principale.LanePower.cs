/*
 * Lets the operator raise or lower the power of a single lane one step at a time. Each step sends
 * a bracketed lane command over serial_cu through ControlUnit.programma and shows the new level in
 * lapStatusItem. Every lane's step count lives in Pilo[i].progPrest, which both the click handlers
 * (lower the count) and the double-click handlers (raise it) change, so the two stay in step. The
 * file also writes the settings file confTab.cfg, opens and closes the Tab20 timing board, keeps
 * the sound-effects submenu open while items are ticked, and sends the pause and start commands.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Security.Permissions;
using System.Management;
using System.Speech.Synthesis;
using ClosedXML.Excel;


namespace FenvaNex
{
    public partial class Principale : Form {
        /// <summary>
        /// Handles lane 2, which is array slot Pilo[1]. Each click lowers progPrest by one, the
        /// opposite of picB_DoubleClick, and re-sends the lane's power. Power is _basepower minus
        /// 10 per step, so one click raises the output by 10.
        /// </summary>
        private void nome2_Click(object sender, EventArgs e)
        {
            // The step is refused when progPrest is already 0, so the count never goes below 0
            // here. It is also refused unless _ctrlVel is set and _real, _danni and _uscitedanni
            // are all false. When refused, neither the label nor the unit changes.
            if (Pilo[1].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            { Pilo[1].progPrest--;
          // The label shows 10 minus the step count, with green for a rise. Worked case: progPrest
          // 3 becomes 2, so the label reads "+L 2: 8". The switch then picks case 2. If _basepower
          // were 100, the unit would get "[2]80".
          lapStatusItem.Text = "+L 2: " + (10 - Math.Abs(Pilo[1].progPrest)); lapStatusItem.ForeColor = Color.DarkGreen; switch(Pilo[1].progPrest) {
          // At step 0 the lane gets the full _basepower with no reduction. The lane number is
          // joined as text, so the command starts with "[2]".
          case 0: ControlUnit.programma(serial_cu, "[" + 2 + "]" + _basepower);
                           // Holds the UI thread for 20 ms after each command. This spaces out
                           // sends when the user clicks quickly.
                           Thread.Sleep(20);
                                            break;
          case 1: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-10));
                           Thread.Sleep(20);
                                            break;
          case 2: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-20));
                           Thread.Sleep(20);
                                            break;
          case 3: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-30));
                           Thread.Sleep(20);
                                            break;
          case 4: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-40));
                           Thread.Sleep(20);
                                            break;
          case 5: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-50));
                           Thread.Sleep(20);
                                            break;
          case 6: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-60));
                           Thread.Sleep(20);
               break;
          case 7: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-70));
                           Thread.Sleep(20);
               break;
          case 8: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-80));
                           Thread.Sleep(20);
               break;
          // Only values 0 to 9 have a case. If progPrest were still above 9 after the decrement,
          // the label would change but nothing would be sent.
          case 9: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-90));
                           Thread.Sleep(20);
               break; }
            }
        }

        /// <summary>
        /// Same step-down as nome2_Click, for lane 3 (slot Pilo[2]). The command starts with "[3]".
        /// </summary>
        private void nome3_Click(object sender, EventArgs e)
        {
            // Uses the same lower bound of 0 and the same state flags as the other lane handlers.
            // Keep them matched when changing one.
            if (Pilo[2].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[2].progPrest--;
                // Worked case: progPrest 1 becomes 0. The label reads "+L 3: 10" and case 0 sends
                // the unreduced _basepower.
                lapStatusItem.Text = "+L 3: " + (10-Math.Abs(Pilo[2].progPrest));
                lapStatusItem.ForeColor = Color.DarkGreen; switch(Pilo[2].progPrest) {
      case 0: ControlUnit.programma(serial_cu, "[" + 3 + "]" + _basepower);
                           Thread.Sleep(20);
                                            break;
      case 1: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-10));
                           Thread.Sleep(20);
                                            break;
      case 2: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-20));
                           Thread.Sleep(20);
                                            break;
      case 3: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-30));
                           Thread.Sleep(20);
                                            break;
      case 4: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-40));
                           Thread.Sleep(20);
                                            break;
      case 5: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-50));
                           Thread.Sleep(20);
                                            break;
      case 6: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-60));
                           Thread.Sleep(20);
               break;
      case 7: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-70));
                           Thread.Sleep(20);
               break;
      case 8: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-80));
                           Thread.Sleep(20);
               break;
      // Step 9 is the lowest power a lane can reach, at _basepower minus 90.
      case 9: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-90));
                           Thread.Sleep(20);
               break; }
            }
        }

        /// <summary>
        /// Step-down for lane 4 (slot Pilo[3]). It updates the same status label the other lanes
        /// share, so the most recent change on any lane is the one shown.
        /// </summary>
        private void nome4_Click(object sender, EventArgs e)
        {
            if (Pilo[3].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            { Pilo[3].progPrest--;
          // Worked case: progPrest 5 becomes 4, so the label reads "+L 4: 6" and case 4 sends
          // "[4]" plus _basepower minus 40.
          lapStatusItem.Text = "+L 4: " + (10 - Math.Abs(Pilo[3].progPrest)); lapStatusItem.ForeColor = Color.DarkGreen; switch(Pilo[3].progPrest) {
          case 0: ControlUnit.programma(serial_cu, "[" + 4 + "]" + _basepower);
                           Thread.Sleep(20);
                                            break;
          case 1: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-10));
                           Thread.Sleep(20);
                                            break;
          case 2: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-20));
                           Thread.Sleep(20);
                                            break;
          case 3: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-30));
                           Thread.Sleep(20);
                                            break;
          case 4: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-40));
                           Thread.Sleep(20);
                                            break;
          case 5: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-50));
                           Thread.Sleep(20);
                                            break;
          case 6: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-60));
                           Thread.Sleep(20);
               break;
          case 7: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-70));
                           Thread.Sleep(20);
               break;
          case 8: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-80));
                           Thread.Sleep(20);
               break;
          case 9: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-90));
                           Thread.Sleep(20);
               break; }
            }
        }

        /// <summary>
        /// Step-down for lane 5 (slot Pilo[4]). The lane number inside the brackets is one more
        /// than the array index.
        /// </summary>
        private void nome5_Click(object sender, EventArgs e)
        {
            if (Pilo[4].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            { Pilo[4].progPrest--;
          // The level shown is 10 minus the step count. For example, progPrest 0 shows 10 and 9
          // shows 1.
          lapStatusItem.Text = "+L 5: " + (10 - Math.Abs(Pilo[4].progPrest)); lapStatusItem.ForeColor = Color.DarkGreen; switch(Pilo[4].progPrest) {
          case 0: ControlUnit.programma(serial_cu, "[" + 5 + "]" + _basepower);
                           Thread.Sleep(20);
                                            break;
          case 1: ControlUnit.programma(serial_cu, "[" + 5 + "]" + (_basepower-10));
                           Thread.Sleep(20);
                                            break;
          case 2: ControlUnit.programma(serial_cu, "[" + 5 + "]" + (_basepower-20));
                           Thread.Sleep(20);
                                            break;
          case 3: ControlUnit.programma(serial_cu, "[" + 5 + "]" + (_basepower-30));
                           Thread.Sleep(20);
                                            break;
          case 4: ControlUnit.programma(serial_cu, "[" + 5 + "]" + (_basepower-40));
                           Thread.Sleep(20);
                                            break;
          case 5: ControlUnit.programma(serial_cu, "[" + 5 + "]" + (_basepower-50));
                           Thread.Sleep(20);
                                            break;
          case 6: ControlUnit.programma(serial_cu, "[" + 5 + "]" + (_basepower-60));
                           Thread.Sleep(20);
               break;
          case 7: ControlUnit.programma(serial_cu, "[" + 5 + "]" + (_basepower-70));
                           Thread.Sleep(20);
               break;
          case 8: ControlUnit.programma(serial_cu, "[" + 5 + "]" + (_basepower-80));
                           Thread.Sleep(20);
               break;
          case 9: ControlUnit.programma(serial_cu, "[" + 5 + "]" + (_basepower-90));
                           Thread.Sleep(20);
               break; }
            }
        }

        /// <summary>
        /// Step-down for lane 6 (slot Pilo[5]). It uses the same guard, label format and power
        /// table as the lane 2 to 5 handlers.
        /// </summary>
        private void nome6_Click(object sender, System.EventArgs e)
        {
            if (Pilo[5].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            { Pilo[5].progPrest--;
          // Worked case: progPrest 9 becomes 8, so the label reads "+L 6: 2" and case 8 sends
          // "[6]" plus _basepower minus 80.
          lapStatusItem.Text = "+L 6: " + (10 - Math.Abs(Pilo[5].progPrest)); lapStatusItem.ForeColor = Color.DarkGreen; switch(Pilo[5].progPrest) {
          case 0: ControlUnit.programma(serial_cu, "[" + 6 + "]" + _basepower);
                           Thread.Sleep(20);
                                            break;
          case 1: ControlUnit.programma(serial_cu, "[" + 6 + "]" + (_basepower-10));
                           Thread.Sleep(20);
                                            break;
          case 2: ControlUnit.programma(serial_cu, "[" + 6 + "]" + (_basepower-20));
                           Thread.Sleep(20);
                                            break;
          case 3: ControlUnit.programma(serial_cu, "[" + 6 + "]" + (_basepower-30));
                           Thread.Sleep(20);
                                            break;
          case 4: ControlUnit.programma(serial_cu, "[" + 6 + "]" + (_basepower-40));
                           Thread.Sleep(20);
                                            break;
          case 5: ControlUnit.programma(serial_cu, "[" + 6 + "]" + (_basepower-50));
                           Thread.Sleep(20);
                                            break;
          case 6: ControlUnit.programma(serial_cu, "[" + 6 + "]" + (_basepower-60));
                           Thread.Sleep(20);
               break;
          case 7: ControlUnit.programma(serial_cu, "[" + 6 + "]" + (_basepower-70));
                           Thread.Sleep(20);
               break;
          case 8: ControlUnit.programma(serial_cu, "[" + 6 + "]" + (_basepower-80));
                           Thread.Sleep(20);
               break;
          case 9: ControlUnit.programma(serial_cu, "[" + 6 + "]" + (_basepower-90));
                           Thread.Sleep(20);
               break; }
            }
        }

         /// <summary>
         /// Called by the sound-effect menu items. It saves every setting straight away, so ticking
         /// an item is persisted without a separate save.
         /// </summary>
         private void sfx_click(object sender, EventArgs e)
        {
            salvaconfig();
        }

        /// <summary>
        /// Writes all current settings to confTab.cfg in the working directory, replacing the file
        /// each time. Each setting is one "key:value" line. Bools come out as "True" or "False",
        /// and other values use ToString under the current culture. The lines starting with dashes
        /// are notes for anyone hand-editing the file and hold no value.
        /// </summary>
        void salvaconfig()
        { StreamWriter sw = new StreamWriter("confTab.cfg");

            sw.WriteLine("OrdinamentoPos:" + OrdinamentoPos.Checked.ToString());
            sw.WriteLine("PratPos:" + PratPos.Checked.ToString());
            // Only the "from the car ahead" item is stored, under the key Dist. Because the two
            // distance items are mutually exclusive, its value alone records which of them is
            // active.
            sw.WriteLine("Dist:" + daChiPrecedeToolStripMenuItem.Checked.ToString());
            sw.WriteLine("Preci:" + preciso.ToString());
            sw.WriteLine("sfxit:" + this.toolStripMenuItem1.Checked.ToString());
            sw.WriteLine("sfxgm:" + this.giroMiglioreToolStripMenuItem.Checked.ToString());
            sw.WriteLine("sfxgmp:" + this.giroMigliorePilotaToolStripMenuItem.Checked.ToString());
            sw.WriteLine("sfxug:" + this.ultimoGiroToolStripMenuItem.Checked.ToString());
            sw.WriteLine("sfxfg:" + this.fineSessioneToolStripMenuItem.Checked.ToString());
            sw.WriteLine("sfxd:" + this.dannoAutoToolStripMenuItem.Checked.ToString());
            sw.WriteLine("sfxgl:" + this.giroLentoToolStripMenuItem.Checked.ToString());
            sw.WriteLine("sfxsema:" + this.beepSemaforoToolStripMenuItem.Checked.ToString());
            // Unlike the lines around it, this setting comes from a field rather than a menu check
            // state.
            sw.WriteLine("sfxspdt:" + _sountspdtrp.ToString());
            sw.WriteLine("mostra:" + this.mostraGiritempoSessioneToolStripMenuItem.Checked.ToString());
            sw.WriteLine("mtgrande:" + this.mostraTempoRimanenteIngranditoToolStripMenuItem.Checked.ToString());
            sw.WriteLine("AppSmart:" + AppVocale.Checked.ToString());
            sw.WriteLine("AppStop:" + AccettaOff.Checked.ToString());
            sw.WriteLine("---------VALORI EDITABILI / VEDI MANUALE PER ISTRUZIONI----------");
            sw.WriteLine("---Funzione LED (pin13) 1000=passaggio/ 1001=disattivo / 1002=box / <1000=con speedtrap, Autovelox---");
            // This value and the ones below it come from fields, not menu items. The Italian note
            // lines beside them state the codes and ranges for each.
            sw.WriteLine("ledl:" + _velox.ToString());
            sw.WriteLine("---------moltiplicatore velocità rilevata/media----------");
            sw.WriteLine("convvel:" + _convvel.ToString());
            sw.WriteLine("---------distanza sensori speedtrap in metri (25 cm = 0,25)----------");
            sw.WriteLine("mtSpTrap:" + _mtspdtrp.ToString());
            sw.WriteLine("-----consumo costante:riducendo tfuel si consuma maggiormente (min 40, max 400, standard = 150)----");
            sw.WriteLine("tfuel:" + _velFuel.ToString());
            sw.WriteLine("---------capienza serbatoio. valori da 1 a 5 (valore standard = 2)----------");
            sw.WriteLine("xfuel:" + _xFuel.ToString());
            sw.WriteLine("---------se fuelgiro >0 il consumo carburante è fisso in % ad ogni giro (min 0 max 25)----------");
            sw.WriteLine("fuelgiro:" + fuelgiro.ToString());
            sw.WriteLine("----secondi per ripresa da pausa automatica (0 = no ripresa automatica, min 10 max 120)----");
            sw.WriteLine("pasec:" + _paurip.ToString());
            sw.WriteLine("---------secondi necessari per scontare 1 penalita'(partenza, falsa partenza e stop&go)----------");
            sw.WriteLine("tStGo:" + _tempostgo.ToString());
            sw.WriteLine("---------secondi necessari per scontare 1 penalita' dopo lo stato di PAUSA----------");
            sw.WriteLine("tStPa:" + _tempostpau.ToString());
            sw.WriteLine("---solo per BISTBOX PRO, se true in stop&GO mantiene la corsia alimentata----------");
            sw.WriteLine("stopAlim:" + _stopAlim.ToString());
            sw.WriteLine("---solo per BISTBOX PRO, In PARTENZA se True alimenta la corsia solo quando le penalita sono a 0---");
            sw.WriteLine("PenStart:" + _scontaPenPart.ToString());
            sw.WriteLine("---solo per BISTBOX PRO, dopo una PAUSA se True alimenta la corsia solo quando le penalita sono a 0---");
            sw.WriteLine("PenPau:" + _scontaPenPau.ToString());
            sw.WriteLine("---solo per BISTBOX PRO, se True la gara si resetta dopo una falsa partenza---");
            sw.WriteLine("ResetFP:" + _resetFalseStart.ToString());
            sw.WriteLine("---Mostrare al posto dello scostamento il tempo medio a giro---");
            sw.WriteLine("Tmedio:" + _medio.ToString());
            sw.WriteLine("---Mostrare accanto al giri effettuati la previsione dei giri a fine sessione---");
            sw.WriteLine("PreGir:" + _previsione.ToString());
            sw.WriteLine("---Mostra il semaforo trasparente---");
            sw.WriteLine("SemaTrasp:" + semaTrasp.ToString());
            sw.WriteLine("---In modo Pratica e se voce e'attiva, riproduce l'ultimo tempo del giro---");
            sw.WriteLine("VoceLap:" + _vLap.ToString());
            sw.WriteLine("---Se True elimina i bordi coloroati delle corsie nel tabellone dei tempi---");
            sw.WriteLine("NoBordi:" + _vBordi.ToString());
            sw.WriteLine("---Se True, premendo il tasto stop dall'APP, assegna automaticamente una penalità---");
            sw.WriteLine("PenApp:" + _penApp.ToString());
            // The stream is closed here. Until this runs, the written lines may not have reached
            // the file.
            sw.Close();

        }


        /// <summary>
        /// Opens the timing board the first time. It passes each lane's name and colour, taken from
        /// nome1 to nome6, so the board matches the main form. If a board already exists, it warns
        /// in Italian or English, depending on IsItalian, and brings the open board to the front
        /// instead of making a second one.
        /// </summary>
        private void apriERegistraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (timingBoard == null)
            {
                timingBoard = new Tab20(nome1.Text, nome1.ForeColor, nome2.Text, nome2.ForeColor,
                nome3.Text, nome3.ForeColor, nome4.Text, nome4.ForeColor, nome5.Text, nome5.ForeColor, nome6.Text, nome6.ForeColor);
                timingBoard.Show();
            }
            else { MessageBox.Show((IsItalian ? "La schermata con i tempi risulta già aperta!" : "Table already open!"), (IsItalian ? "ATTENZIONE" : "ATTENTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning); timingBoard.Activate(); }
        }

        /// <summary>
        /// Sets the board's close flag before calling Close, then drops the reference. Setting
        /// timingBoard to null is what lets apriERegistraToolStripMenuItem_Click create a new board
        /// next time. Nothing happens if no board is open.
        /// </summary>
        private void chiudiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (timingBoard != null) { timingBoard.close = true; timingBoard.Close(); timingBoard = null; } 
        }

        /// <summary>
        /// Turning AutoClose off keeps the sound-effects submenu open after an item is clicked, so
        /// several items can be ticked in a row.
        /// </summary>
        private void effettiSonoriToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
          effettiSonoriToolStripMenuItem.DropDown.AutoClose = false;
        }

        /// <summary>
        /// Turns AutoClose back on once the mouse leaves. Without this, the submenu would stay open
        /// after the user moves away.
        /// </summary>
        private void effettiSonoriToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
          effettiSonoriToolStripMenuItem.DropDown.AutoClose = true; 
        }

        /// <summary>
        /// When the parent configuration menu closes, the sound-effects submenu is closed too,
        /// because it may still have AutoClose off. Any exception from Close is ignored.
        /// </summary>
        private void configurazioneToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
                 try { effettiSonoriToolStripMenuItem.DropDown.Close(); } catch { }
        }

        /// <summary>
        /// Sends the bare "[p]" command, which carries no lane number.
        /// </summary>
        private void pausaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ControlUnit.programma(serial_cu, "[p]");
        }

        /// <summary>
        /// Sends the bare "[v]" command to the unit.
        /// </summary>
        private void sTARTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ControlUnit.programma(serial_cu, "[v]");
        }

        /// <summary>
        /// Makes the two distance items mutually exclusive. If both are checked after this click,
        /// the other item is cleared, then the settings are saved.
        /// </summary>
        private void dalPrimoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (daChiPrecedeToolStripMenuItem.Checked && dalPrimoToolStripMenuItem.Checked) { daChiPrecedeToolStripMenuItem.Checked = false; }
            salvaconfig();
        }

        /// <summary>
        /// Mirror of dalPrimoToolStripMenuItem_Click. It clears the "from the leader" item when
        /// both end up checked, then saves.
        /// </summary>
        private void daChiPrecedeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (daChiPrecedeToolStripMenuItem.Checked && dalPrimoToolStripMenuItem.Checked) { dalPrimoToolStripMenuItem.Checked = false; }
            salvaconfig();
        }

        /// <summary>
        /// Sends the same "[p]" command as pausaToolStripMenuItem_Click, but only while semaforo is
        /// null. Otherwise the click does nothing.
        /// </summary>
        private void pAUSAToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (semaforo == null) { ControlUnit.programma(serial_cu, "[p]"); }
        }

        /// <summary>
        /// Saves the settings so the new check state of this sound item is written to confTab.cfg.
        /// </summary>
        private void giroMigliorePilotaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            salvaconfig();
        }

        /// <summary>
        /// Handles lane 1, which is array slot Pilo[0]. A double-click raises progPrest by one,
        /// lowering the lane's power by 10. It is the opposite of the click handlers, which step
        /// power back up.
        /// </summary>
        private void picA_DoubleClick(object sender, EventArgs e)
        {
            // Blocked at 9, so the count never goes above 9 here. It is also blocked by the same
            // _ctrlVel, _real, _danni and _uscitedanni conditions as the step-up handlers.
            if (Pilo[0].progPrest < 9 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[0].progPrest++;

                // The label uses "-L" and dark red to show a drop. Worked case: progPrest 0
                // becomes 1, so it reads "-L 1: 9" and case 1 sends "[1]" plus _basepower minus
                // 10.
                lapStatusItem.Text = "-L 1: " + (10 - Math.Abs(Pilo[0].progPrest));
                lapStatusItem.ForeColor = Color.DarkRed; switch(Pilo[0].progPrest) {
          case 0: ControlUnit.programma(serial_cu, "[" + 1 + "]" + _basepower);
                           Thread.Sleep(20);
                                            break;
          case 1: ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower-10));
                           Thread.Sleep(20);
                                            break;
          case 2: ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower-20));
                           Thread.Sleep(20);
                                            break;
          case 3: ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower-30));
                           Thread.Sleep(20);
                                            break;
          case 4: ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower-40));
                           Thread.Sleep(20);
                                            break;
          case 5: ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower-50));
                           Thread.Sleep(20);
                                            break;
          case 6: ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower-60));
                           Thread.Sleep(20);
               break;
          case 7: ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower-70));
                           Thread.Sleep(20);
               break;
          case 8: ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower-80));
                           Thread.Sleep(20);
               break;
          // Worked case: at step 9 a lane with a _basepower of 100 would be sent "[1]10".
          case 9: ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower-90));
                           Thread.Sleep(20);
               break; }
            }
        }

        /// <summary>
        /// Step-down in power for lane 2 (slot Pilo[1]). It pairs with nome2_Click, which undoes
        /// each step.
        /// </summary>
        private void picB_DoubleClick(object sender, EventArgs e)
        {
            // A negative progPrest would pass this check, but after the increment it would match
            // no case. The label would change and no command would be sent.
            if (Pilo[1].progPrest < 9 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[1].progPrest++;

                // Worked case: progPrest 6 becomes 7, so the label reads "-L 2: 3" and case 7
                // sends "[2]" plus _basepower minus 70.
                lapStatusItem.Text = "-L 2: " + (10 - Math.Abs(Pilo[1].progPrest));
                lapStatusItem.ForeColor = Color.DarkRed; switch(Pilo[1].progPrest) {
          case 0: ControlUnit.programma(serial_cu, "[" + 2 + "]" + _basepower);
                           Thread.Sleep(20);
                                            break;
          case 1: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-10));
                           Thread.Sleep(20);
                                            break;
          case 2: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-20));
                           Thread.Sleep(20);
                                            break;
          case 3: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-30));
                           Thread.Sleep(20);
                                            break;
          case 4: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-40));
                           Thread.Sleep(20);
                                            break;
          case 5: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-50));
                           Thread.Sleep(20);
                                            break;
          case 6: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-60));
                           Thread.Sleep(20);
               break;
          case 7: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-70));
                           Thread.Sleep(20);
               break;
          case 8: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-80));
                           Thread.Sleep(20);
               break;
          case 9: ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower-90));
                           Thread.Sleep(20);
               break; }
            }
        }

        /// <summary>
        /// Power reduction for lane 3 (slot Pilo[2]). It pairs with nome3_Click.
        /// </summary>
        private void picC_DoubleClick(object sender, EventArgs e)
        {
            if (Pilo[2].progPrest < 9 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[2].progPrest++;

                // Worked case: progPrest 2 becomes 3, so the label reads "-L 3: 7" and case 3
                // sends "[3]" plus _basepower minus 30.
                lapStatusItem.Text = "-L 3: " + (10 - Math.Abs(Pilo[2].progPrest));
                lapStatusItem.ForeColor = Color.DarkRed; switch(Pilo[2].progPrest) {
          case 0: ControlUnit.programma(serial_cu, "[" + 3 + "]" + _basepower);
                           Thread.Sleep(20);
                                            break;
          case 1: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-10));
                           Thread.Sleep(20);
                                            break;
          case 2: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-20));
                           Thread.Sleep(20);
                                            break;
          case 3: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-30));
                           Thread.Sleep(20);
                                            break;
          case 4: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-40));
                           Thread.Sleep(20);
                                            break;
          case 5: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-50));
                           Thread.Sleep(20);
                                            break;
          case 6: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-60));
                           Thread.Sleep(20);
               break;
          case 7: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-70));
                           Thread.Sleep(20);
               break;
          case 8: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-80));
                           Thread.Sleep(20);
               break;
          case 9: ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower-90));
                           Thread.Sleep(20);
               break; }
            }
        }

        /// <summary>
        /// Power reduction for lane 4 (slot Pilo[3]). It pairs with nome4_Click and uses the same
        /// 10-per-step table.
        /// </summary>
        private void picD_DoubleClick(object sender, EventArgs e)
        {
            if (Pilo[3].progPrest < 9 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[3].progPrest++;

                // Worked case: progPrest 8 becomes 9, so the label reads "-L 4: 1". After this,
                // further double-clicks are refused until a click steps the lane back up.
                lapStatusItem.Text = "-L 4: " + (10 - Math.Abs(Pilo[3].progPrest));
                lapStatusItem.ForeColor = Color.DarkRed; switch(Pilo[3].progPrest) {
          case 0: ControlUnit.programma(serial_cu, "[" + 4 + "]" + _basepower);
                           Thread.Sleep(20);
                                            break;
          case 1: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-10));
                           Thread.Sleep(20);
                                            break;
          case 2: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-20));
                           Thread.Sleep(20);
                                            break;
          case 3: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-30));
                           Thread.Sleep(20);
                                            break;
          case 4: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-40));
                           Thread.Sleep(20);
                                            break;
          case 5: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-50));
                           Thread.Sleep(20);
                                            break;
          case 6: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-60));
                           Thread.Sleep(20);
               break;
          case 7: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-70));
                           Thread.Sleep(20);
               break;
          case 8: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-80));
                           Thread.Sleep(20);
               break;
          // The 20 ms pause here, as in every case, blocks the form briefly after each command.
          case 9: ControlUnit.programma(serial_cu, "[" + 4 + "]" + (_basepower-90));
                           Thread.Sleep(20);
               break; }
            }
        }
    }
}
