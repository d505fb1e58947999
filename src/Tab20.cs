using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FenvaNex
{
    /// <summary>
    /// Lap-times board ("Monitor ultimi giri"): one list per used lane, newest lap first.
    /// </summary>
    public partial class Tab20 : Form
    {
        /// <summary>Set by the race screen before it closes the board itself.</summary>
        public bool close;

        internal ListView[] giri = new ListView[6];

        public Tab20(string n1, Color c1, string n2, Color c2, string n3, Color c3, string n4, Color c4, string n5, Color c5, string n6, Color c6)
        {
            string[] nomi = { n1, n2, n3, n4, n5, n6 };
            Color[] colori = { c1, c2, c3, c4, c5, c6 };
            Text = Globals._mmonitorUltimiGiri;
            BackColor = Color.Black;
            ClientSize = new Size(1200, 500);
            var tabella = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 2 };
            tabella.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            tabella.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            for (int i = 0; i < 6; i++)
            {
                if (nomi[i] == "-") continue;
                tabella.ColumnCount++;
                tabella.Controls.Add(new Label { Text = nomi[i], ForeColor = colori[i], Dock = DockStyle.Fill, Font = new Font("Arial", 14F, FontStyle.Bold) }, tabella.ColumnCount - 1, 0);
                giri[i] = new ListView { View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true, BackColor = Color.Black, ForeColor = Color.White };
                foreach (string colonna in new[] { Globals._slap, Globals._multimoGiro, "Split", "Km/h", Globals._rgmigliore })
                    giri[i].Columns.Add(colonna, 60);
                tabella.Controls.Add(giri[i], tabella.ColumnCount - 1, 1);
            }
            for (int c = 0; c < tabella.ColumnCount; c++)
                tabella.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / tabella.ColumnCount));
            Controls.Add(tabella);
        }

        /// <summary>
        /// Closed by the user, the board has the race screen close it, so that the race screen drops
        /// it and its menu can open a new one.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Principale principale = Application.OpenForms.OfType<Principale>().FirstOrDefault();
            if (!close && principale != null)
            {
                e.Cancel = true;
                BeginInvoke((Action)(() => principale.resetdatab(9)));
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Adds lane id's lap, newest first; a non-zero reset only clears lane reset's list.
        /// </summary>
        public void aggLap(int id, int lap, string last, string split, string speed, string best, int reset)
        {
            if (reset != 0)
            {
                giri[reset - 1]?.Items.Clear();
                return;
            }
            giri[id - 1]?.Items.Insert(0, new ListViewItem(new[] { lap.ToString(), last, split, speed, best }));
        }
    }
}
