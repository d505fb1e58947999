/*
 * Per-lane manual edits for a six-lane race form: double-click handlers on each lane's labels call
 * shared helpers that add a lap, roll back the last best lap, or toggle the classification panel.
 * Lane data lives in the Pilo array and is shown through parallel label arrays indexed 0 to 5,
 * while the global bestlap and bestlapEX values decide which best-lap label is highlighted.
 * verificaPosCG ranks a pilot against ArrClassGen entries for one minute. Resizing below a width
 * threshold shrinks all lane fonts once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Speech.Synthesis;
using ClosedXML.Excel;

namespace FenvaNex
{
    public partial class Principale4 : Form
    {
        /// <summary>
        /// Position starts at 1 and goes up by one for each entry at the same minute, under another
        /// name, with more laps, or equal laps and a lower tprg. Example: one rival with more laps
        /// and one level on laps but lower tprg gives 3. ID is 1-based, hence ID - 1.
        /// </summary>
        private void verificaPosCG(Piloti pilota, int min)//ORDINA PILOTI NEL CG
        {
            int i = 1;
            for (int y = 0; y < ArrClassGen.Count; y++)
            {
                ClassGen h = (ClassGen)ArrClassGen[y];
                if (h.minuto == min)
                    if (h.nom != pilota.Nome)
                        if (h.giri > pilota.Lap)
                            i += 1;
                        else if (h.giri == pilota.Lap)
                            if (h.tprg < pilota.TempoProgGiro)
                                i += 1;
            }
            if (!settArr[pilota.ID - 1].Visible)
                settArr[pilota.ID - 1].Visible = true;
            settArr[pilota.ID - 1].Text = i.ToString();
        }

        private void assegnagiro(Piloti po)//assegna giro a pilota (SIMUL)
        {
            // A lap is added only after a first timed lap exists and once _step has reached lamp +
            // 25.
            if (po.Lap > 0 && po.TempoP > 0 && po.lamp + 25 <= _step)
            {
                po.Lap += 1; po.varset = true;
                giriArr[po.ID - 1].Text = po.Lap.ToString();
                System.Media.SoundPlayer beep = new System.Media.SoundPlayer("Sfx/Din.wav");
                beep.Play();
                beep.Dispose();
                // Setting lamp to _step - 15 makes the next lap count from _step + 10. Example:
                // accepted at _step 100, lamp becomes 85, so the next double-click counts from
                // 110.
                po.lamp = _step - 15;
            }
        }

        private void giriF_DoubleClick(object sender, EventArgs e)
        {
            // Label F belongs to the sixth lane, index 5. Labels A to E map to indices 0 to 4.
            assegnagiro(Pilo[5]);
        }

        private void giriA_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[0]);
        }

        private void giriB_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[1]);
        }

        private void giriC_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[2]);
        }

        private void giriD_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[3]);
        }

        private void giriE_DoubleClick(object sender, EventArgs e)
        {
            assegnagiro(Pilo[4]);
        }

        private void aproClassP()
        {
            // The panel can only be toggled while scrivoCG is set.
            if (scrivoCG)
            {
                if (!_clpro.Visible)
                {
                    _clpro.Visible = true;
                    // Focus is taken back by the form once the panel is shown.
                    this.Focus();
                }
                else if (_clpro.Visible)
                    _clpro.Visible = false;
            }
        }

        private void PosA_DoubleClick(object sender, EventArgs e)
        {
            aproClassP();
        }
        private void cancellaUltGV(int npilota)//cancella ultimo giro valido
        {
            int id = npilota;
            // It acts only if a timed lap exists and the current time is better than the stored
            // previous one, or no previous one exists.
            if (Pilo[id].TempoP > 0)
            {
                if (Pilo[id].TempoP < Pilo[id].TempoPex || Pilo[id].TempoPex == 0)
                {
                    // If this lap held the overall best, the overall best reverts to bestlapEX.
                    if (bestlap == Pilo[id].TempoP)
                    {
                        bestlap = bestlapEX;
                    }
                    // When the current time is also the pilot's best, the best falls back to
                    // TempoPex, or to TempoSex when that is lower or no TempoPex exists.
                    if (Pilo[id].BTempoP == Pilo[id].TempoP)
                    {
                        if (Pilo[id].TempoPex == 0 || Pilo[id].TempoPex > Pilo[id].TempoSex)
                            if (Pilo[id].TempoSex != Pilo[id].TempoP)
                            {
                                Pilo[id].TempoP = Pilo[id].TempoSex;
                                Pilo[id].TempoPex = Pilo[id].TempoSex;
                            }
                        Pilo[id].BTempoP = Pilo[id].TempoPex;
                    }
                    // With TempoPex at 0 the lane's time goes back to 0 and the label shows
                    // "0.000".
                    Pilo[id].TempoP = Pilo[id].TempoPex;
                    // Times are milliseconds, shown in seconds with three decimals: 61234 becomes
                    // "61.234".
                    bestArr[id].Text = (Pilo[id].TempoP / 1000.0).ToString("0.000");
                    if (Pilo[id].TempoP == bestlap && bestlap > 0)
                    {
                        bestArr[id].BackColor = Color.Yellow;
                    }
                    else
                    {
                        // When this lane no longer holds the best, every lane is checked again so
                        // only the lane(s) matching bestlap stay yellow.
                        for (int i = 0; i < 6; i++)
                        {
                            if (Pilo[i].TempoP == bestlap && bestlap > 0)
                            {
                                bestArr[i].BackColor = Color.Yellow;
                            }
                            else
                                bestArr[i].BackColor = Color.Transparent;
                        }
                    }
                    System.Media.SoundPlayer beep = new System.Media.SoundPlayer("Sfx/beepV.wav");
                    beep.Play();
                    beep.Dispose();
                }
            }
        }

        private void BestA_DoubleClick(object sender, EventArgs e)
        {
            // The Best label handlers map lanes A to D onto indices 0 to 3.
            cancellaUltGV(0);
        }

        private void BestB_DoubleClick(object sender, EventArgs e)
        {
            cancellaUltGV(1);
        }

        private void BestC_DoubleClick(object sender, EventArgs e)
        {
            cancellaUltGV(2);
        }

        private void BestD_DoubleClick(object sender, EventArgs e)
        {
            cancellaUltGV(3);
        }

        #region DISPOSE

        private void Principale4_ResizeEnd(object sender, EventArgs e)
        {
            // _resizzata limits the font reduction to a single pass, so further resizes below 1199
            // pixels do not shrink text again.
            if (this.Width < 1199 && !_resizzata)//intero screen
            {
                try
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // Each lane label gets a new Font 4 points smaller in the same face and
                        // style; position labels lose 3 points.
                        gapArr[i].Font = new Font(gapArr[i].Font.Name, gapArr[i].Font.SizeInPoints - 4, gapArr[i].Font.Style);
                        posArr[i].Font = new Font(posArr[i].Font.Name, posArr[i].Font.SizeInPoints - 3, posArr[i].Font.Style);
                        nomiarr[i].Font = new Font(nomiarr[i].Font.Name, nomiarr[i].Font.SizeInPoints - 4, nomiarr[i].Font.Style);
                        giriArr[i].Font = new Font(giriArr[i].Font.Name, giriArr[i].Font.SizeInPoints - 4, giriArr[i].Font.Style);
                        tgiroArr[i].Font = new Font(tgiroArr[i].Font.Name, tgiroArr[i].Font.SizeInPoints - 4, tgiroArr[i].Font.Style);
                        bestArr[i].Font = new Font(bestArr[i].Font.Name, bestArr[i].Font.SizeInPoints - 4, bestArr[i].Font.Style);
                        ttotArr[i].Font = new Font(ttotArr[i].Font.Name, ttotArr[i].Font.SizeInPoints - 4, ttotArr[i].Font.Style);
                        tsett1Arr[i].Font = new Font(tsett1Arr[i].Font.Name, tsett1Arr[i].Font.SizeInPoints - 4, tsett1Arr[i].Font.Style);
                        veloArr[i].Font = new Font(veloArr[i].Font.Name, veloArr[i].Font.SizeInPoints - 4, veloArr[i].Font.Style);
                        settArr[i].Font = new Font(settArr[i].Font.Name, settArr[i].Font.SizeInPoints - 4, settArr[i].Font.Style);
                    }
                    // The flag is set only after all six lanes finish without an exception.
                    _resizzata = true;
                }
                catch
                {

                }

            }
        }

        private void Principale4_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on explicit disposal, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
    }
}
