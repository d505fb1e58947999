/*
 * Builds the results window from the session's drivers. Tabella turns each used lane into one
 * table row, converting millisecond fields to seconds. The constructor hands that table to
 * ClasAvanzata with a title chosen by session type, pit-stop and penalty flags, and the lane
 * colours.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FenvaNex
{
    /// <summary>
    /// Results of the session just run, shown through the advanced classification.
    /// </summary>
    public class Risultati : ClasAvanzata
    {
        /// <summary>
        /// Title rule: qualifying wins over race, and practice is the fallback. The pit-stop flag
        /// is set when any used driver has stopped, and the penalty flag when the penalty limit is
        /// above zero.
        /// </summary>
        public Risultati(Piloti[] piloti, int bestlap, PictureBox[] pic, ArrayList tele, bool qual, bool gara, int uscite, int cmpista, bool saveDatiRota, int nonUsato, ArrayList teleAv)
            : base(Tabella(piloti, qual), Italiano(), false, false, false, false,
                  qual ? Globals._rquali : gara ? Globals._rgara : Globals._rprat,
                  piloti.Any(p => p.Nome != "-" && p.soste > 0), uscite > 0, pic.Select(p => p.BackColor).ToArray())
        {
        }

        /// <summary>Language of the configuration window, Italian when none is open.</summary>
        static bool Italiano()
        {
            // Takes the first open Form1; with none open, the result stays Italian.
            foreach (Form frm in Application.OpenForms)
                if (frm is Form1) return ((Form1)frm).ita;
            return true;
        }

        /// <summary>
        /// The 30 columns that ClasAvanzata reads, one row per used lane; times in seconds.
        /// </summary>
        internal static DataTable Tabella(Piloti[] piloti, bool qual)
        {
            var tabella = new DataTable();
            // Column order must match the row values below: P, 15 named columns, then cr1..cr6,
            // rit, blapR1..6 and Media, 30 in all.
            tabella.Columns.Add("P", typeof(int));
            string[] nomi = { Globals._labmPilota, "Qualifica", " ", Globals._slap, "r1", "r2", "r3", "r4", "r5", "r6", Globals._rgmigliore, "C", Globals._rttot, Globals._rsoste, Globals._rpen,
                "cr1", "cr2", "cr3", "cr4", "cr5", "cr6", "rit", "blapR1", "blapR2", "blapR3", "blapR4", "blapR5", "blapR6", "Media" };
            foreach (string nome in nomi)
                tabella.Columns.Add(nome);
            // Rows follow lane order, not position; a lane whose name is "-" gets no row.
            foreach (Piloti p in piloti.Where(p => p.Nome != "-"))
            {
                // For example, BTempoP 12345 ms gives 12.345 s, which fills the best-lap, blapR1
                // and, in qualifying, Qualifica cells.
                double best = p.BTempoP / 1000.0;
                tabella.Rows.Add(p.Pos, p.Nome, qual ? best.ToString() : "null", "", p.Lap, p.Lap, 0, 0, 0, 0, 0, best, p.corBl, (p.TempoT / 1000.0).ToString(), p.soste, p.uscite,
                    p.ID, 0, 0, 0, 0, 0, 0, best, 0, 0, 0, 0, 0, p.TempoMedio / 1000.0);
            }
            return tabella;
        }
    }
}
