/*
 * Holds the manual corrections and display tweaks for a six-lane race form, driven by
 * double-clicks on lane labels. A double-click on a lap label adds a lap to that lane's driver. A
 * double-click on a best-lap label rolls back that driver's latest best time and re-marks the
 * overall best in yellow. Other handlers compute and show a driver's overall position for a given
 * minute, toggle the `_clpro` window, and shrink the label fonts once when the form gets narrow.
 * Drivers live in `Pilo` by zero-based index, while `settArr` is indexed by `ID - 1`.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using System.Media;
using System.Speech.Synthesis;
using ClosedXML.Excel;
using System.Management;

namespace FenvaNex {
    public partial class Principale2 : Form {

        #region Metodi
        /// <summary>
        /// Ranks the driver among the `ArrClassGen` entries recorded for minute `min`, skipping
        /// entries with the driver's own name. Each other entry with more laps, or equal laps and a
        /// lower `tprg`, pushes the position down by one. For example, one entry ahead on laps plus
        /// one tied on laps with a smaller `tprg` gives position 3.
        /// </summary>
        void verificaPosCG(Piloti pilota, int min) {
            int posiz;
            posiz = 1;
            for (int k = 0; k < ArrClassGen.Count; k++) {
                ClassGen classGen = (ClassGen)ArrClassGen[k];
                if (classGen.minuto == min) {
                    if (classGen.nom != pilota.Nome) {
                        if (classGen.giri > pilota.Lap) {
                            posiz += 1;
                        } else if (classGen.giri == pilota.Lap && classGen.tprg < pilota.TempoProgGiro) {
                            posiz += 1;
                        }
                    }
                }
            }
            // The position label may start hidden, so it is shown the first time a position is
            // written.
            if (!settArr[pilota.ID - 1].Visible) {
                settArr[pilota.ID - 1].Visible = true;
            }
            settArr[pilota.ID - 1].Text = posiz.ToString();
        }
        /// <summary>
        /// Adds one lap only if the driver already has laps and a lap time. It also requires that
        /// at least 25 `_step` units have passed since `lamp`.
        /// </summary>
        void assegnagiro(Piloti po) {
            if (po.Lap > 0 && po.TempoP > 0 && po.lamp + 25 <= _step) {
                po.Lap++;
                po.varset = true;
                giriArr[po.ID - 1].Text = po.Lap.ToString();
                SoundPlayer play = new SoundPlayer("Sfx/Din.wav");
                play.Play();
                play.Dispose();
                // Setting `lamp` 15 steps back shortens the next wait to 10 steps. For example, a
                // lap added at `_step` 100 stores 85, so the next one is allowed at step 110.
                po.lamp = _step - 15;
            }
        }
        #endregion

        #region Eventi

        /// <summary>
        /// Lane F maps to the sixth driver; lanes A to E below map to indices 0 to 4.
        /// </summary>
        private void giriF_DoubleClick(object sender, EventArgs e) {
            assegnagiro(Pilo[5]);
        }
        private void giriA_DoubleClick(object sender, EventArgs e) {
            assegnagiro(Pilo[0]);
        }
        private void giriB_DoubleClick(object sender, EventArgs e) {
            assegnagiro(Pilo[1]);
        }
        private void giriC_DoubleClick(object sender, EventArgs e) {
            assegnagiro(Pilo[2]);
        }
        private void giriD_DoubleClick(object sender, EventArgs e) {
            assegnagiro(Pilo[3]);
        }
        private void giriE_DoubleClick(object sender, EventArgs e) {
            assegnagiro(Pilo[4]);
        }
        /// <summary>
        /// Only works while `scrivoCG` is set. Showing the window hands focus back to this form; a
        /// second call hides it.
        /// </summary>
        private void aproClassP() {
            if (scrivoCG) {
                if (!_clpro.Visible) {
                    _clpro.Visible = true;
                    this.Focus();
                } else if (_clpro.Visible) {
                    _clpro.Visible = false;
                }
            }
        }
        private void PosA_DoubleClick(object sender, EventArgs e) {
            aproClassP();
        }
        /// <summary>
        /// Undoes the driver's newest lap time `TempoP` only when it is positive and beats the
        /// previous `TempoPex` (or no previous time exists). It restores the global best from
        /// `bestlapEX` when this lap held it.
        /// </summary>
        private void cancellaUltGV(int npilota) {
            int _pil = npilota;
            if (this.Pilo[_pil].TempoP > 0 && (Pilo[_pil].TempoP < Pilo[_pil].TempoPex || Pilo[_pil].TempoPex == 0)) {
                if (bestlap == this.Pilo[_pil].TempoP) {
                    bestlap = bestlapEX;
                }
                // When the undone time is also the driver's best, the best falls back to
                // `TempoPex`. `TempoSex` is first copied into both fields when it beats
                // `TempoPex`, or when `TempoPex` is zero.
                if (this.Pilo[_pil].BTempoP == this.Pilo[_pil].TempoP) {
                    if (this.Pilo[_pil].TempoPex > this.Pilo[_pil].TempoSex || Pilo[_pil].TempoPex == 0) {
                        if (this.Pilo[_pil].TempoSex != this.Pilo[_pil].TempoP) {
                            this.Pilo[_pil].TempoP = Pilo[_pil].TempoSex;
                            this.Pilo[_pil].TempoPex = Pilo[_pil].TempoSex;
                        }
                    }
                    this.Pilo[_pil].BTempoP = this.Pilo[_pil].TempoPex;
                }
                this.Pilo[_pil].TempoP = this.Pilo[_pil].TempoPex;
                // Times are in milliseconds, so 83456 is shown as "83.456".
                this.bestArr[_pil].Text = (this.Pilo[_pil].TempoP / 1000.0).ToString("0.000");
                // If this driver still holds the best, only its label is turned yellow. Otherwise
                // all six labels are repainted so that whoever now matches `bestlap` is
                // highlighted.
                if (Pilo[_pil].TempoP == bestlap && bestlap > 0) {
                    bestArr[_pil].BackColor = Color.Yellow;
                } else {
                    for (int i = 0; i < 6; i++) {
                        if (Pilo[i].TempoP == bestlap && bestlap > 0) {
                            bestArr[i].BackColor = Color.Yellow;
                        } else {
                            bestArr[i].BackColor = Color.Transparent;
                        }
                    }
                }
                SoundPlayer play = new SoundPlayer("Sfx/beepV.wav");
                play.Play();
                play.Dispose();
            }
        }
        private void BestA_DoubleClick(object sender, EventArgs e) {
            cancellaUltGV(0);
        }
        private void BestB_DoubleClick(object sender, EventArgs e) {
            cancellaUltGV(1);
        }
        private void BestC_DoubleClick(object sender, EventArgs e) {
            cancellaUltGV(2);
        }
        private void BestD_DoubleClick(object sender, EventArgs e) {
            cancellaUltGV(3);
        }
        /// <summary>
        /// Shrinks every lane label's font by 4 points (position labels by 3) the first time the
        /// form ends a resize narrower than 1199 pixels. `_resizzata` stops it from shrinking
        /// again; an exception skips setting that flag.
        /// </summary>
        private void Principale_ResizeEnd(object sender, EventArgs e) {
            if (this.Width < 1199 && !_resizzata) {
                try {
                    for (int i = 0; i < 6; i++) {
                        this.gapArr[i].Font = new Font(gapArr[i].Font.Name, gapArr[i].Font.SizeInPoints - 4,
                                                    gapArr[i].Font.Style);
                        this.posArr[i].Font = new Font(posArr[i].Font.Name, posArr[i].Font.SizeInPoints - 3,
                                                    posArr[i].Font.Style);
                        this.nomiarr[i].Font = new Font(nomiarr[i].Font.Name, nomiarr[i].Font.SizeInPoints - 4,
                                                    nomiarr[i].Font.Style);
                        this.giriArr[i].Font = new Font(giriArr[i].Font.Name, giriArr[i].Font.SizeInPoints - 4,
                                                    giriArr[i].Font.Style);
                        this.tgiroArr[i].Font = new Font(tgiroArr[i].Font.Name, tgiroArr[i].Font.SizeInPoints - 4,
                                                    tgiroArr[i].Font.Style);
                        this.bestArr[i].Font = new Font(bestArr[i].Font.Name, bestArr[i].Font.SizeInPoints - 4,
                                                    bestArr[i].Font.Style);
                        this.ttotArr[i].Font = new Font(ttotArr[i].Font.Name, ttotArr[i].Font.SizeInPoints - 4,
                                                    ttotArr[i].Font.Style);
                        this.tsett1Arr[i].Font = new Font(tsett1Arr[i].Font.Name, tsett1Arr[i].Font.SizeInPoints - 4,
                                                    tsett1Arr[i].Font.Style);
                        this.veloArr[i].Font = new Font(veloArr[i].Font.Name, veloArr[i].Font.SizeInPoints - 4,
                                                    veloArr[i].Font.Style);
                        this.settArr[i].Font = new Font(settArr[i].Font.Name, settArr[i].Font.SizeInPoints - 4,
                                                    settArr[i].Font.Style);
                    }
                    _resizzata = true;
                } catch {
                }
            }
        }
        private void Principale_FormClosed(object sender, FormClosedEventArgs e) {
        }

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
