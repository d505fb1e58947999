/*
 * Shows the start lights and hosts the manual lap editor. stato maps each light code from the unit
 * onto five round panels and beeps when the lit count changes. F2 toggles an editor panel with
 * boxes for each used lane. Those boxes write straight into the shared Piloti objects and set
 * variazioni. mostraEditor refills the boxes under the caricando flag, so loading them does not
 * count as an edit.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Media;
using System.Windows.Forms;

namespace FenvaNex
{
    /// <summary>
    /// Start-lights window of the race screen, fed with the control unit's light states. F2 opens
    /// the manual lap editor; the race screen reads <see cref="variazioni"/> at green.
    /// </summary>
    public class Semaforo : Form
    {
        /// <summary>True once the editor has changed a driver's laps, sectors or penalties.</summary>
        public bool variazioni;

        internal Panel[] lampade = new Panel[5];
        internal Panel editor;
        /// <summary>
        /// Indexed [lane, column]; a lane named "-" keeps null boxes, and so does the penalty
        /// column when penalties are off.
        /// </summary>
        internal NumericUpDown[,] valori = new NumericUpDown[6, 3];
        Label avviso;
        Label suggerimento;
        readonly bool penalita;
        readonly bool beep;
        readonly Piloti[] piloti;
        readonly TextBox[] nomi;
        readonly SerialPort serial;
        readonly ArrayList teleAv;
        /// <summary>
        /// Last lamp count shown, -1 for green; starting at -1 means a first green state does not
        /// beep.
        /// </summary>
        int accese = -1;
        /// <summary>
        /// True while mostraEditor writes box values, so valore_Changed ignores those writes.
        /// </summary>
        bool caricando;

        public Semaforo(bool penalties, Piloti[] drivers, TextBox[] names, bool beep, bool italian, SerialPort serial, ArrayList teleAv)
        {
            penalita = penalties;
            this.beep = beep;
            piloti = drivers;
            nomi = names;
            this.serial = serial;
            this.teleAv = teleAv;
            InitializeComponent();
        }

        /// <summary>
        /// Shows a light state of the unit: 1 ready (no lamp lit), 2..6 one to five lamps lit,
        /// 7 all lit, 0 lights out: green.
        /// </summary>
        public void stato(int n)
        {
            // For example, code 4 lights 3 lamps, 7 lights all 5, and 1 lights none; out-of-range
            // codes are clamped to 0..5.
            int lit = n == 0 ? 0 : n == 7 ? 5 : Math.Max(0, Math.Min(5, n - 1));
            for (int i = 0; i < 5; i++)
                lampade[i].BackColor = n == 0 ? Color.Lime : i < lit ? Color.Red : Color.FromArgb(50, 0, 0);
            // Green is stored as -1 so it differs from code 1's zero lamps, and the switch to
            // green beeps.
            int segno = n == 0 ? -1 : lit;
            if (segno != accese && beep)
            {
                // A missing or unplayable sound file is ignored, so the lights keep updating.
                try
                {
                    SoundPlayer player = new SoundPlayer(@"Sfx/beepV.wav");
                    player.Play();
                    player.Dispose();
                }
                catch { }
            }
            accese = segno;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F2 || (keyData == Keys.Escape && editor.Visible))
            {
                // F2 opens a closed editor and closes an open one; Escape only closes. Returning
                // true consumes the key.
                mostraEditor(keyData == Keys.F2 && !editor.Visible);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Opens the editor on the drivers' current values, or closes it.</summary>
        internal void mostraEditor(bool apri)
        {
            // Setting Value raises ValueChanged, so the flag must be on before the loop.
            caricando = true;
            for (int i = 0; i < 6; i++)
                for (int c = 0; c < 3; c++)
                    if (valori[i, c] != null) valori[i, c].Value = c == 0 ? piloti[i].Lap : c == 1 ? piloti[i].Settore : piloti[i].uscite;
            caricando = false;
            editor.Visible = apri;
            suggerimento.Text = apri ? Globals._seffed : Globals._seffedaft;
        }

        void valore_Changed(object sender, EventArgs e)
        {
            var box = (NumericUpDown)sender;
            if (caricando) return;
            // Tag is lane × 3 + column: Tag 7 is the third lane, sector column.
            int corsia = (int)box.Tag / 3;
            switch ((int)box.Tag % 3)
            {
                case 0: piloti[corsia].Lap = (int)box.Value; break;
                case 1: piloti[corsia].Settore = (int)box.Value; break;
                case 2: piloti[corsia].uscite = (int)box.Value; break;
            }
            // Nothing here clears variazioni; once an edit is made, it stays true.
            variazioni = true;
            avviso.Visible = true;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.Black;
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(1000, 600);
            Font = new Font("Arial", 12F);
            KeyPreview = true;
            Text = Globals._intext;

            editor = new Panel { Location = new Point(50, 20), Size = new Size(900, 520), BackColor = Color.FromArgb(30, 30, 30), Visible = false };
            editor.Controls.Add(new Label { Text = Globals._smanlap, Location = new Point(10, 10), Size = new Size(600, 30), Font = new Font("Arial", 16F, FontStyle.Bold) });
            string[] intestazioni = { Globals._slap, Globals._ssect, Globals._spenalties };
            for (int c = 0; c < (penalita ? 3 : 2); c++)
                editor.Controls.Add(new Label { Text = intestazioni[c], Location = new Point(300 + 150 * c, 50), Size = new Size(140, 25) });
            string[] corsie = { Globals._scorsiau, Globals._scorsiad, Globals._scorsiat, Globals._scorsiaq, Globals._scorsiac, Globals._scorsias };
            int riga = 0;
            for (int i = 0; i < 6; i++)
            {
                if (nomi[i] == null || nomi[i].Text == "-") continue;
                int y = 85 + 45 * riga++;
                editor.Controls.Add(new Label { Text = corsie[i] + "  " + nomi[i].Text, ForeColor = nomi[i].ForeColor, Location = new Point(10, y), Size = new Size(280, 30) });
                for (int c = 0; c < (penalita ? 3 : 2); c++)
                {
                    var box = new NumericUpDown { Maximum = 1000000, Tag = i * 3 + c, Location = new Point(300 + 150 * c, y), Size = new Size(120, 30) };
                    box.ValueChanged += valore_Changed;
                    valori[i, c] = box;
                    editor.Controls.Add(box);
                }
            }
            avviso = new Label { Text = Globals._sdopvar, ForeColor = Color.Yellow, Location = new Point(10, 400), Size = new Size(880, 50), Visible = false };
            var torna = new Button { Text = Globals._stornmen, Location = new Point(10, 470), Size = new Size(250, 35), ForeColor = Color.Black, BackColor = Color.Gainsboro };
            torna.Click += (s, e) => mostraEditor(false);
            editor.Controls.Add(avviso);
            editor.Controls.Add(torna);
            Controls.Add(editor);

            for (int i = 0; i < 5; i++)
            {
                lampade[i] = new Panel { Location = new Point(75 + 175 * i, 180), Size = new Size(150, 150), BackColor = Color.FromArgb(50, 0, 0) };
                var cerchio = new System.Drawing.Drawing2D.GraphicsPath();
                cerchio.AddEllipse(0, 0, 150, 150);
                lampade[i].Region = new Region(cerchio);
                Controls.Add(lampade[i]);
            }
            suggerimento = new Label { Text = Globals._seffedaft, Location = new Point(20, 555), Size = new Size(960, 30), TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(suggerimento);
            ResumeLayout(false);
        }
    }
}
