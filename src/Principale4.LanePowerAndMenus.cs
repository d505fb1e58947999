/*
 * Handles menu and picture-box events of the main race form, mainly per-lane power steps sent to
 * the control unit, saving options to confTab.cfg, the timing board window and the general
 * classification list. Each lane's step is held in its Pilo entry's progPrest. A double-click on
 * picA to picF raises it by one toward 9, and a click on nome4, nome5 or nome6 lowers it toward 0.
 * Either path then sends "[lane]" followed by _basepower minus ten per step over serial_cu.
 * Several option handlers call salvaconfig, which rewrites the whole file each time, and
 * timingBoard holds the single timing board, created only while it is null. CaricaClassGeneraleCSV
 * fills ArrClassGen, which verificaDoppioinCG searches for a name and minute pair.
 */
#pragma warning disable 1591

namespace FenvaNex
{
    public partial class Principale4 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lowers lane 4's power-reduction step by one and sends the resulting power to the control
        /// unit. It acts only while progPrest is above 0 and the four flags allow it (_real, _danni
        /// and _uscitedanni false, _ctrlVel true); otherwise the click does nothing. Example: with
        /// _basepower 100 and progPrest 3, the step becomes 2, the menu shows "+L 4: 8" in green
        /// and "[4]80" is sent.
        /// </summary>
        private void nome4_Click(object sender, System.EventArgs e)
        {
            // A step of 0 means the lane already runs at full _basepower, so there is nothing left
            // to raise and the click is ignored.
            if (Pilo[3].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                // The step is changed before the switch, so the command sent and the label shown
                // both reflect the new step.
                Pilo[3].progPrest--;
                // The label shows the level as 10 minus the step, so step 0 reads 10 and step 9
                // reads 1; green marks a raise, while the double-click handlers use red for a cut.
                ExtraMenuItem.Text = "+L 4: " + (10 - System.Math.Abs(Pilo[3].progPrest)).ToString();
                ExtraMenuItem.ForeColor = System.Drawing.Color.DarkGreen;
                // Each case sends "[lane]" followed by _basepower minus ten times the step; a step
                // outside 0 to 9 still updates the label but sends nothing.
                switch (Pilo[3].progPrest)
                {
                    // Step 0 restores the unreduced _basepower, with no offset.
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + _basepower.ToString());
                        // The 20 ms sleep runs on the UI thread, so further clicks wait behind it
                        // and consecutive commands from these handlers reach programma at least 20
                        // ms apart.
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 1:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 10).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 2:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 20).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 3:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 30).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 4:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 40).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 5:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 50).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 6:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 60).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 7:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 70).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 8:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 80).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    // Step 9 is the deepest cut these handlers allow: _basepower minus 90, for
                    // example 10 when _basepower is 100.
                    case 9:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 90).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                }
            }
        }

        /// <summary>
        /// Same as nome4_Click for lane 5: it reads and changes Pilo[4], labels the menu "+L 5" and
        /// prefixes commands with "[5]".
        /// </summary>
        private void nome5_Click(object sender, System.EventArgs e)
        {
            if (Pilo[4].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                // Same step-then-send order as in nome4_Click, so the label and the command agree.
                Pilo[4].progPrest--;
                ExtraMenuItem.Text = "+L 5: " + (10 - System.Math.Abs(Pilo[4].progPrest)).ToString();
                ExtraMenuItem.ForeColor = System.Drawing.Color.DarkGreen;
                switch (Pilo[4].progPrest)
                {
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + _basepower.ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 1:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 10).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 2:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 20).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 3:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 30).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 4:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 40).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 5:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 50).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 6:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 60).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 7:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 70).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 8:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 80).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 9:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 90).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                }
            }
        }

        /// <summary>
        /// Same as nome4_Click for lane 6: it uses Pilo[5], labels the menu "+L 6" and prefixes
        /// commands with "[6]".
        /// </summary>
        private void nome6_Click(object sender, System.EventArgs e)
        {
            if (Pilo[5].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[5].progPrest--;
                ExtraMenuItem.Text = "+L 6: " + (10 - System.Math.Abs(Pilo[5].progPrest)).ToString();
                ExtraMenuItem.ForeColor = System.Drawing.Color.DarkGreen;
                switch (Pilo[5].progPrest)
                {
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + _basepower.ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 1:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 10).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 2:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 20).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 3:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 30).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 4:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 40).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 5:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 50).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 6:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 60).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 7:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 70).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 8:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 80).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 9:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 90).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                }
            }
        }

        /// <summary>
        /// Saves all options as soon as a sound-effect item is clicked.
        /// </summary>
        private void sfx_click(object sender, System.EventArgs e)
        {
            salvaconfig();
        }

        /// <summary>
        /// Rewrites confTab.cfg from scratch with one "key:value" line per option, so every call
        /// stores the full current state, not only the item that changed. The path is relative, so
        /// the file is written in the process's current working directory. Booleans go through
        /// ToString and appear as "True" or "False".
        /// </summary>
        private void salvaconfig()
        {
            // A StreamWriter built from a path alone overwrites any existing file rather than
            // appending to it.
            System.IO.StreamWriter file = new System.IO.StreamWriter("confTab.cfg");
            // This first block stores menu check states and a few fields with no help text; the
            // key before the colon is what identifies each value in the file.
            file.WriteLine("OrdinamentoPos:" + OrdinamentoPos.Checked.ToString());
            file.WriteLine("PratPos:" + PratPos.Checked.ToString());
            // Only daChiPrecede's check state is stored, under Dist; dalPrimo's state is not
            // written.
            file.WriteLine("Dist:" + daChiPrecedeToolStripMenuItem.Checked.ToString());
            file.WriteLine("Preci:" + preciso.ToString());
            file.WriteLine("sfxit:" + toolStripMenuItem1.Checked.ToString());
            file.WriteLine("sfxgm:" + giroMiglioreToolStripMenuItem.Checked.ToString());
            file.WriteLine("sfxgmp:" + giroMigliorePilotaToolStripMenuItem.Checked.ToString());
            file.WriteLine("sfxug:" + ultimoGiroToolStripMenuItem.Checked.ToString());
            file.WriteLine("sfxfg:" + fineSessioneToolStripMenuItem.Checked.ToString());
            file.WriteLine("sfxd:" + dannoAutoToolStripMenuItem.Checked.ToString());
            file.WriteLine("sfxgl:" + giroLentoToolStripMenuItem.Checked.ToString());
            file.WriteLine("sfxsema:" + beepSemaforoToolStripMenuItem.Checked.ToString());
            file.WriteLine("sfxspdt:" + _sountspdtrp.ToString());
            file.WriteLine("mostra:" + mostraGiritempoSessioneToolStripMenuItem.Checked.ToString());
            file.WriteLine("mtgrande:" + mostraTempoRimanenteIngranditoToolStripMenuItem.Checked.ToString());
            file.WriteLine("AppSmart:" + AppVocale.Checked.ToString());
            file.WriteLine("AppStop:" + AccettaOff.Checked.ToString());
            // Lines made of dashes and text carry help for someone editing the file by hand; the
            // editable values follow, each still in key:value form.
            file.WriteLine("---------VALORI EDITABILI / VEDI MANUALE PER ISTRUZIONI----------");
            file.WriteLine("---Funzione LED (pin13) 1000=passaggio/ 1001=disattivo / 1002=box / <1000=con speedtrap, Autovelox---");
            file.WriteLine("ledl:" + _velox.ToString());
            file.WriteLine("---------moltiplicatore velocità rilevata/media----------");
            file.WriteLine("convvel:" + _convvel.ToString());
            file.WriteLine("---------distanza sensori speedtrap in metri (25 cm = 0,25)----------");
            file.WriteLine("mtSpTrap:" + _mtspdtrp.ToString());
            // The limits quoted in these help lines are not checked here; each value is written as
            // currently held.
            file.WriteLine("-----consumo costante:riducendo tfuel si consuma maggiormente (min 40, max 400, standard = 150)----");
            file.WriteLine("tfuel:" + _velFuel.ToString());
            file.WriteLine("---------capienza serbatoio. valori da 1 a 5 (valore standard = 2)----------");
            file.WriteLine("xfuel:" + _xFuel.ToString());
            file.WriteLine("---------se fuelgiro >0 il consumo carburante è fisso in % ad ogni giro (min 0 max 25)----------");
            file.WriteLine("fuelgiro:" + fuelgiro.ToString());
            file.WriteLine("----secondi per ripresa da pausa automatica (0 = no ripresa automatica, min 10 max 120)----");
            file.WriteLine("pasec:" + _paurip.ToString());
            file.WriteLine("---------secondi necessari per scontare 1 penalita'(partenza, falsa partenza e stop&go)----------");
            file.WriteLine("tStGo:" + _tempostgo.ToString());
            file.WriteLine("---------secondi necessari per scontare 1 penalita' dopo lo stato di PAUSA----------");
            file.WriteLine("tStPa:" + _tempostpau.ToString());
            file.WriteLine("---solo per DRALADEX PRO, se true in stop&GO mantiene la corsia alimentata----------");
            file.WriteLine("stopAlim:" + _stopAlim.ToString());
            file.WriteLine("---solo per DRALADEX PRO, In PARTENZA se True alimenta la corsia solo quando le penalita sono a 0---");
            file.WriteLine("PenStart:" + _scontaPenPart.ToString());
            file.WriteLine("---solo per DRALADEX PRO, dopo una PAUSA se True alimenta la corsia solo quando le penalita sono a 0---");
            file.WriteLine("PenPau:" + _scontaPenPau.ToString());
            file.WriteLine("---solo per DRALADEX PRO, se True la gara si resetta dopo una falsa partenza---");
            file.WriteLine("ResetFP:" + _resetFalseStart.ToString());
            file.WriteLine("---Mostrare al posto dello scostamento il tempo medio a giro---");
            file.WriteLine("Tmedio:" + _medio.ToString());
            file.WriteLine("---Mostrare accanto al giri effettuati la previsione dei giri a fine sessione---");
            file.WriteLine("PreGir:" + _previsione.ToString());
            file.WriteLine("---Mostra il semaforo trasparente---");
            file.WriteLine("SemaTrasp:" + semaTrasp.ToString());
            file.WriteLine("---In modo Pratica e se voce e'attiva, riproduce l'ultimo tempo del giro---");
            file.WriteLine("VoceLap:" + _vLap.ToString());
            file.WriteLine("---Se True elimina i bordi coloroati delle corsie nel tabellone dei tempi---");
            file.WriteLine("NoBordi:" + _vBordi.ToString());

            file.WriteLine("---Se True, premendo il tasto stop da WebApp, assegna automaticamente una penalità---");
            file.WriteLine("PenApp:" + _penApp.ToString());

            // Closing flushes the buffered text to disk and releases the file.
            file.Close();
        }

        /// <summary>
        /// Opens the timing board with the six lanes' names and colors taken from nome1 to nome6,
        /// or, if one is already open, warns and brings it to the front. Only one board exists at a
        /// time through this path, because a new one is built only while timingBoard is null.
        /// </summary>
        private void apriERegistraToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (timingBoard == null)
            {
                // Names and colors are passed as they are at this moment; this call does not pass
                // later changes to nome1–nome6.
                timingBoard = new Tab10(nome1.Text, nome1.ForeColor, nome2.Text, nome2.ForeColor, nome3.Text, nome3.ForeColor, nome4.Text, nome4.ForeColor, nome5.Text, nome5.ForeColor, nome6.Text, nome6.ForeColor);
                timingBoard.Show();
            }
            else
            {
                // italianUi picks between Italian and English text for both the message and its
                // title.
                System.Windows.Forms.MessageBox.Show(italianUi ? "La schermata con i tempi risulta già aperta!" : "Table already open!", italianUi ? "ATTENZIONE" : "ATTENTION", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                // Activate brings the existing board forward instead of creating a second
                // instance.
                timingBoard.Activate();
            }
        }

        /// <summary>
        /// Closes the timing board if one is open and clears timingBoard so the open handler can
        /// create a fresh one; with no board open, nothing happens.
        /// </summary>
        private void chiudiToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (timingBoard != null)
            {
                // close is set before Close() is called, so it is already true while the board
                // runs its own closing code.
                timingBoard.close = true;
                timingBoard.Close();
                // Clearing the reference is what lets apriERegistraToolStripMenuItem_Click build a
                // new board next time.
                timingBoard = null;
            }
        }

        /// <summary>
        /// Turning AutoClose off keeps the sound-effects dropdown open after an item is clicked, so
        /// several items can be toggled in a row.
        /// </summary>
        private void effettiSonoriToolStripMenuItem_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            effettiSonoriToolStripMenuItem.DropDown.AutoClose = false;
        }

        /// <summary>
        /// AutoClose is restored once the pointer leaves the menu, so the dropdown can close
        /// normally again.
        /// </summary>
        private void effettiSonoriToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
        {
            effettiSonoriToolStripMenuItem.DropDown.AutoClose = true;
        }

        /// <summary>
        /// Because the sound dropdown may have AutoClose off, it is closed explicitly when the
        /// parent configuration menu closes; any exception from Close() is ignored.
        /// </summary>
        private void configurazioneToolStripMenuItem_DropDownClosed(object sender, System.EventArgs e)
        {
            try { effettiSonoriToolStripMenuItem.DropDown.Close(); } catch { }
        }

        /// <summary>
        /// Sends "[p]" to the control unit with no state check.
        /// </summary>
        private void pausaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ControlUnit.programma(serial_cu, "[p]");
        }

        /// <summary>
        /// Sends "[v]" to the control unit with no state check.
        /// </summary>
        private void sTARTToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ControlUnit.programma(serial_cu, "[v]");
        }

        /// <summary>
        /// Keeps dalPrimo and daChiPrecede from being checked together: if both are checked when
        /// this runs, the other one is unchecked. Both may still end up unchecked. The options are
        /// then saved.
        /// </summary>
        private void dalPrimoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (daChiPrecedeToolStripMenuItem.Checked && dalPrimoToolStripMenuItem.Checked)
            {
                daChiPrecedeToolStripMenuItem.Checked = false;
            }
            salvaconfig();
        }

        /// <summary>
        /// Mirror of dalPrimoToolStripMenuItem_Click: if both items are checked, dalPrimo is
        /// unchecked, and the options are saved.
        /// </summary>
        private void daChiPrecedeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (daChiPrecedeToolStripMenuItem.Checked && dalPrimoToolStripMenuItem.Checked)
            {
                dalPrimoToolStripMenuItem.Checked = false;
            }
            salvaconfig();
        }

        /// <summary>
        /// Sends "[p]" only while semaforo is null; otherwise the click is ignored, unlike
        /// pausaToolStripMenuItem_Click, which sends it unconditionally.
        /// </summary>
        private void pAUSAToolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            if (semaforo == null)
            {
                ControlUnit.programma(serial_cu, "[p]");
            }
        }

        /// <summary>
        /// Saves all options after this menu item is clicked.
        /// </summary>
        private void giroMigliorePilotaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            salvaconfig();
        }

        /// <summary>
        /// Raises lane 1's power-reduction step by one, up to 9, and sends the lowered power, under
        /// the same four flag conditions as nome4_Click. Example: with _basepower 100 and progPrest
        /// 0, the step becomes 1, the menu shows "-L 1: 9" in dark red and "[1]90" is sent.
        /// </summary>
        private void picA_DoubleClick(object sender, System.EventArgs e)
        {
            // Requiring a step below 9 keeps the result within the switch's last case, so power
            // cannot drop below _basepower minus 90 through these handlers.
            if (Pilo[0].progPrest < 9 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                // Incrementing before the switch makes the command match the new step.
                Pilo[0].progPrest++;
                ExtraMenuItem.Text = "-L 1: " + (10 - System.Math.Abs(Pilo[0].progPrest)).ToString();
                ExtraMenuItem.ForeColor = System.Drawing.Color.DarkRed;
                switch (Pilo[0].progPrest)
                {
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + (1).ToString() + "]" + _basepower.ToString());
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
        /// Same as picA_DoubleClick for lane 2: it changes Pilo[1], labels the menu "-L 2" and
        /// prefixes commands with "[2]".
        /// </summary>
        private void picB_DoubleClick(object sender, System.EventArgs e)
        {
            if (Pilo[1].progPrest < 9 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[1].progPrest++;
                ExtraMenuItem.Text = "-L 2: " + (10 - System.Math.Abs(Pilo[1].progPrest)).ToString();
                ExtraMenuItem.ForeColor = System.Drawing.Color.DarkRed;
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
        /// Same as picA_DoubleClick for lane 3: it changes Pilo[2], labels the menu "-L 3" and
        /// prefixes commands with "[3]".
        /// </summary>
        private void picC_DoubleClick(object sender, System.EventArgs e)
        {
            if (Pilo[2].progPrest < 9 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[2].progPrest++;
                ExtraMenuItem.Text = "-L 3: " + (10 - System.Math.Abs(Pilo[2].progPrest)).ToString();
                ExtraMenuItem.ForeColor = System.Drawing.Color.DarkRed;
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

        /// <summary>
        /// Same as picA_DoubleClick for lane 4, using Pilo[3] and "[4]"; together with nome4_Click
        /// it moves lane 4's step both ways within 0 to 9.
        /// </summary>
        private void picD_DoubleClick(object sender, System.EventArgs e)
        {
            if (Pilo[3].progPrest < 9 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[3].progPrest++;
                ExtraMenuItem.Text = "-L 4: " + (10 - System.Math.Abs(Pilo[3].progPrest)).ToString();
                ExtraMenuItem.ForeColor = System.Drawing.Color.DarkRed;
                switch (Pilo[3].progPrest)
                {
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + _basepower.ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 1:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 10).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 2:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 20).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 3:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 30).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 4:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 40).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 5:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 50).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 6:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 60).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 7:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 70).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 8:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 80).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 9:
                        ControlUnit.programma(serial_cu, "[" + (4).ToString() + "]" + (_basepower - 90).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                }
            }
        }

        /// <summary>
        /// Same as picA_DoubleClick for lane 5, using Pilo[4] and "[5]"; nome5_Click undoes each
        /// step.
        /// </summary>
        private void picE_DoubleClick(object sender, System.EventArgs e)
        {
            if (Pilo[4].progPrest < 9 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[4].progPrest++;
                ExtraMenuItem.Text = "-L 5: " + (10 - System.Math.Abs(Pilo[4].progPrest)).ToString();
                ExtraMenuItem.ForeColor = System.Drawing.Color.DarkRed;
                switch (Pilo[4].progPrest)
                {
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + _basepower.ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 1:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 10).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 2:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 20).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 3:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 30).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 4:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 40).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 5:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 50).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 6:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 60).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 7:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 70).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 8:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 80).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 9:
                        ControlUnit.programma(serial_cu, "[" + (5).ToString() + "]" + (_basepower - 90).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                }
            }
        }

        /// <summary>
        /// Same as picA_DoubleClick for lane 6, using Pilo[5] and "[6]"; nome6_Click undoes each
        /// step.
        /// </summary>
        private void picF_DoubleClick(object sender, System.EventArgs e)
        {
            if (Pilo[5].progPrest < 9 && !_real && !_danni && _ctrlVel && !_uscitedanni)
            {
                Pilo[5].progPrest++;
                ExtraMenuItem.Text = "-L 6: " + (10 - System.Math.Abs(Pilo[5].progPrest)).ToString();
                ExtraMenuItem.ForeColor = System.Drawing.Color.DarkRed;
                switch (Pilo[5].progPrest)
                {
                    case 0:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + _basepower.ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 1:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 10).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 2:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 20).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 3:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 30).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 4:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 40).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 5:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 50).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 6:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 60).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 7:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 70).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 8:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 80).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                    case 9:
                        ControlUnit.programma(serial_cu, "[" + (6).ToString() + "]" + (_basepower - 90).ToString());
                        System.Threading.Thread.Sleep(20);
                        break;
                }
            }
        }

        /// <summary>
        /// Copies the item's check state into _mostra. CheckedChanged also fires when Checked is
        /// set from code, so _mostra follows every change, not only user clicks.
        /// </summary>
        private void mostraGiritempoSessioneToolStripMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!mostraGiritempoSessioneToolStripMenuItem.Checked)
            {
                _mostra = false;
            }
            if (mostraGiritempoSessioneToolStripMenuItem.Checked)
            {
                _mostra = true;
            }
        }

        /// <summary>
        /// Saves all options after a click on this item.
        /// </summary>
        private void mostraGiritempoSessioneToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            salvaconfig();
        }

        /// <summary>
        /// Returns the 1-based qualifying position for pqual: 1 plus the count of times in
        /// tempiqualarr strictly below pqual.TempoP after scaling. Equal times do not push it down,
        /// so tied drivers share a position, and pqual's own time, if present, does not count
        /// against it. An empty list gives 1. Example: stored times 12.345, 12.5 and 13.0 with
        /// TempoP 12400 give scaled values 12345, 12500 and 13000; only the first is smaller, so
        /// the result is 2.
        /// </summary>
        private int riordinoposaq(Piloti pqual)
        {
            int pos = 1;
            for (int i = 0; i < tempiqualarr.Count; i++)
            {
                // Each stored value is multiplied by 1000 and truncated toward zero by the int
                // cast before comparing, so 12.3459 becomes 12345.
                if ((int)((double)tempiqualarr[i] * 1000) < pqual.TempoP) { pos++; }
            }
            return pos;
        }

        /// <summary>
        /// Saves all options after this item is clicked.
        /// </summary>
        private void AppVocale_Click(object sender, System.EventArgs e)
        {
            salvaconfig();
        }

        /// <summary>
        /// Saves all options after this item is clicked.
        /// </summary>
        private void AccettaOff_Click(object sender, System.EventArgs e)
        {
            salvaconfig();
        }

        /// <summary>
        /// Saves options, then shows or hides Orologio to match the item, but only while _timeRace
        /// is above 0 and _garozzo is set; otherwise the clock's visibility is left unchanged.
        /// </summary>
        private void mostraTempoRimanenteIngranditoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            salvaconfig();
            if (_timeRace > 0 && _garozzo)
            {
                if (mostraTempoRimanenteIngranditoToolStripMenuItem.Checked)
                    Orologio.Visible = true;
                else
                    Orologio.Visible = false;
            }
        }

        /// <summary>
        /// Appends rows from Avanzate\Tmp\ClassProv.csv under the application folder to
        /// ArrClassGen. Each line is split on ';', and a line whose first field is "Nome" is
        /// skipped as the header. Existing entries are not cleared, so loading twice adds every row
        /// again.
        /// </summary>
        private void CaricaClassGeneraleCSV()
        {
            // Any failure, including a missing file, ends loading silently; rows added before it
            // stay in ArrClassGen, and the using declaration still disposes the reader.
            try
            {
                using System.IO.StreamReader file = new System.IO.StreamReader(System.Windows.Forms.Application.StartupPath + "\\Avanzate\\Tmp\\ClassProv.csv");
                string linea;
                while ((linea = file.ReadLine()) != null)
                {
                    string[] vett = linea.Split(';');
                    // The header is recognised only by an exact match of the first field, so a
                    // header spelled differently is parsed as data and fails at the integer
                    // conversion, ending the load.
                    if (vett[0] != "Nome")
                    {
                        // Example: the line "A;5;12;61000" yields nom "A", minuto 5, giri 12 and
                        // tprg 61000.
                        ClassGen ClassIns = new ClassGen();
                        ClassIns.nom = vett[0];
                        // Fields 1 to 3 must be integers; a line with fewer than four fields or a
                        // non-numeric value throws, and the catch stops the whole load at that
                        // line.
                        ClassIns.minuto = System.Convert.ToInt32(vett[1]);
                        ClassIns.giri = System.Convert.ToInt32(vett[2]);
                        ClassIns.tprg = System.Convert.ToInt32(vett[3]);
                        ArrClassGen.Add(ClassIns);
                    }
                }
                file.Close();
            }
            catch { }
        }

        /// <summary>
        /// Returns true when no entry in ArrClassGen has both this name and this minute, and false
        /// as soon as one matches; an empty list gives true. A match needs both fields, so the same
        /// name at another minute does not count, and names are compared with ==, which is ordinal
        /// and case-sensitive.
        /// </summary>
        private bool verificaDoppioinCG(string nom, int min)
        {
            for (int i = 0; i < ArrClassGen.Count; i++)
            {
                // The cast requires every element to be a ClassGen; any other object makes it
                // throw.
                ClassGen Cl = (ClassGen)ArrClassGen[i];
                if (Cl.minuto == min && Cl.nom == nom)
                    return false;
            }
            return true;
        }
    }
}
