using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FenvaNex
{
    /// <summary>
    /// Provisional general classification: the standings of one minute of the session. A close by
    /// the user only hides it; the race screen's own Close closes it.
    /// </summary>
    public class ClassProvv : Form
    {
        internal ListView classifica;
        bool chiudi;

        public ClassProvv()
        {
            Text = "Classifica provvisoria";
            ClientSize = new Size(420, 400);
            classifica = new ListView { View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true, Font = new Font("Arial", 14F) };
            classifica.Columns.Add("Pos", 60);
            classifica.Columns.Add(Globals._labmPilota, 240);
            classifica.Columns.Add(Globals._slap, 90);
            Controls.Add(classifica);
        }

        /// <summary>
        /// Shows the rows of minute: more laps first, then the shorter race time.
        /// </summary>
        public void aggiornaDati(int minuto, ArrayList rows)
        {
            var ordine = rows.Cast<ClassGen>().Where(r => r.minuto == minuto).OrderByDescending(r => r.giri).ThenBy(r => r.tprg);
            Text = "Classifica provvisoria - min " + minuto;
            classifica.BeginUpdate();
            classifica.Items.Clear();
            foreach (ClassGen riga in ordine)
                classifica.Items.Add(new ListViewItem(new[] { (classifica.Items.Count + 1).ToString(), riga.nom, riga.giri.ToString() }));
            classifica.EndUpdate();
        }

        public new void Close()
        {
            chiudi = true;
            base.Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!chiudi && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
