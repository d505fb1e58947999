using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace FenvaNex
{
    /// <summary>
    /// Configuration window: connects the track control unit, holds the drivers and the session
    /// settings, and opens the race screen. The race screen reads and writes the public members.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>Interface language read by the race screen and the results: Italian by default.</summary>
        public bool ita = true;
        public SerialPort serial = new SerialPort();
        public ComboBox porta;
        public Button connetti;
        public Label statoCU;

        /// <summary>Qualifying against earlier groups: their times (s) in column 2 of dataGridView1.</summary>
        public CheckBox avviaq;
        public DataGridView dataGridView1;
        /// <summary>Rotation: number of heats, and the heat under way counted from 0.</summary>
        public int[] rotazione = new int[2];
        /// <summary>Starts a rotation; disabled while one runs.</summary>
        public Button button2;
        /// <summary>Track power: its text is the state, its image the action.</summary>
        public Button power;
        /// <summary>Screen of the last race screen, where the next one opens.</summary>
        public Screen monitor;
        /// <summary>The drivers handed back by the race screen at the end of a rotation heat.</summary>
        public Piloti A1 = new Piloti(), B1 = new Piloti(), C1 = new Piloti(), D1 = new Piloti(), E1 = new Piloti(), F1 = new Piloti();

        public TextBox[] nomi = new TextBox[6];
        public PictureBox[] auto = new PictureBox[6];
        public RadioButton pratica, qualifica, gara;
        public NumericUpDown giri, minuti, settori, avvisoB, usc, speedtrap, cmpista, temmin, tempofuel, fuelperf, basepowerT, pasec, manche;
        public CheckBox f1m, vox, fuel, saveLap, real, damage, ultra, stgo, uscitedanni, scrCG, terminalap, falsap, respaut, usrele;
        /// <summary>Sensor map (8 values) and initial fuel of each lane (6 values), comma separated.</summary>
        public TextBox confSett, carbIn;
        public Button avvia;

        /// <summary>The drivers Form1 held when the heat under way started.</summary>
        Piloti[] consegnati = new Piloti[6];

        static readonly Color[] colori = { Color.Red, Color.DodgerBlue, Color.Lime, Color.Yellow, Color.Orange, Color.Magenta };

        public Form1()
        {
            InitializeComponent();
            porta.Items.AddRange(SerialPort.GetPortNames());
            if (porta.Items.Count > 0) porta.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens the typed or chosen port and asks the unit for its version; without an answer the
        /// port is closed again and the window stays usable.
        /// </summary>
        public void connetti_Click(object sender, EventArgs e)
        {
            try
            {
                if (serial.IsOpen) serial.Close();
                serial.PortName = porta.Text;
            }
            catch (Exception ex)
            {
                statoCU.Text = ex.Message;
                return;
            }
            if (ControlUnit.status(serial))
            {
                statoCU.Text = "CU " + ControlUnit.versione(serial);
                statoCU.ForeColor = Color.Green;
            }
            else
            {
                try { serial.Close(); } catch { }
                statoCU.Text = "Nessuna risposta dalla CU su " + porta.Text;
                statoCU.ForeColor = Color.Red;
            }
        }

        /// <summary>Opens the race screen of the chosen session on the connected unit.</summary>
        public Principale avvia_Click(object sender, EventArgs e)
        {
            if (!serial.IsOpen)
            {
                MessageBox.Show(ita ? "Connetti prima la CU" : "Connect the CU first");
                return null;
            }
            verificaManche();
            bool aTempo = minuti.Value > 0;
            var principale = new Principale(serial, (int)settori.Value, (int)avvisoB.Value, gara.Checked, aTempo ? 1000000 : (int)giri.Value, nomi, f1m.Checked,
                (int)usc.Value, vox.Checked, auto, qualifica.Checked, (int)speedtrap.Value, (int)cmpista.Value, (int)temmin.Value, Numeri(confSett, 20), fuel.Checked,
                saveLap.Checked, !button2.Enabled, (int)(minuti.Value * 60), (int)tempofuel.Value, Numeri(carbIn, 6), real.Checked, damage.Checked, ultra.Checked,
                (int)fuelperf.Value, stgo.Checked, uscitedanni.Checked, (int)basepowerT.Value, (int)pasec.Value, scrCG.Checked, terminalap.Checked, falsap.Checked,
                respaut.Checked, usrele.Checked);
            if (monitor != null)
            {
                principale.StartPosition = FormStartPosition.Manual;
                principale.Location = monitor.WorkingArea.Location;
            }
            principale.FormClosed += (s, a) => verificaManche();
            principale.Show();
            return principale;
        }

        Piloti[] piloti => new[] { A1, B1, C1, D1, E1, F1 };

        /// <summary>
        /// Starts a rotation of manche heats; an unfinished one left in rotaz.tem can be taken up again.
        /// </summary>
        public void button2_Click(object sender, EventArgs e)
        {
            rotazione[0] = (int)manche.Value;
            rotazione[1] = 0;
            A1 = new Piloti(); B1 = new Piloti(); C1 = new Piloti(); D1 = new Piloti(); E1 = new Piloti(); F1 = new Piloti();
            if (File.Exists("rotaz.tem") && MessageBox.Show(ita ? "C'è una rotazione non finita: riprenderla?" : "An unfinished rotation was found: take it up again?",
                "ROTAZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                riprendiRotazione();
            consegnati = piloti;
            button2.Enabled = false;
        }

        /// <summary>The heat number and the drivers saved by the race screen at the end of the last heat.</summary>
        void riprendiRotazione()
        {
            var valori = new Dictionary<string, string>();
            foreach (string riga in File.ReadAllLines("rotaz.tem"))
                if (riga.Contains(":")) valori[riga.Substring(0, riga.IndexOf(':'))] = riga.Substring(riga.IndexOf(':') + 1);
            int Valore(string chiave) => valori.ContainsKey(chiave) ? Convert.ToInt32(valori[chiave]) : 0;
            rotazione[1] = Valore("m");
            Piloti[] salvati = piloti;
            for (int i = 0; i < 6; i++)
            {
                string n = (i + 1).ToString();
                salvati[i].Nome = valori["cor" + n];
                salvati[i].Lap = Valore("lap" + n);
                salvati[i].BTempoP = Valore("best" + n);
                salvati[i].corBl = Valore("cbl" + n);
                salvati[i].TempoRota = Valore("tRot" + n);
                salvati[i].TempoS = Valore("temS" + n);
                salvati[i].tank = Valore("tank" + n);
                salvati[i].tminvar = Valore("tminv" + n);
                salvati[i].TdaFine = Valore("tdafi" + n);
                salvati[i].numPilRota[0] = Math.Max(0, Valore("nrot" + n) - 1);
            }
            for (int i = 0; i < 6; i++)
                nomi[(i + 1) % 6].Text = salvati[i].Nome;
        }

        /// <summary>
        /// When the race screen has handed its drivers back (the heat ended), the next heat comes up
        /// with the drivers one lane on; after the last one the rotation is over.
        /// </summary>
        void verificaManche()
        {
            if (button2.Enabled || A1 == consegnati[0]) return;
            consegnati = piloti;
            rotazione[1]++;
            if (rotazione[1] >= rotazione[0])
            {
                rotazione[1] = 0;
                button2.Enabled = true;
                File.Delete("rotaz.tem");
                return;
            }
            string ultimo = nomi[5].Text;
            for (int i = 5; i > 0; i--)
                nomi[i].Text = nomi[i - 1].Text;
            nomi[0].Text = ultimo;
        }

        /// <summary>Comma-separated whole numbers, padded with zeros to length.</summary>
        static int[] Numeri(TextBox box, int length)
        {
            int[] valori = new int[length];
            int[] letti = box.Text.Split(',').Select(v => Convert.ToInt32(v.Trim())).ToArray();
            Array.Copy(letti, valori, Math.Min(length, letti.Length));
            return valori;
        }

        /// <summary>Stops ([s]) or starts ([v]) the track.</summary>
        public void power_Click(object sender, EventArgs e)
        {
            bool accendi = power.Text == "OFF";
            ControlUnit.programma(serial, accendi ? "[v]" : "[s]");
            power.Text = accendi ? "ON" : "OFF";
            power.Image = accendi ? Properties.Resources.powerOFF : Properties.Resources.powerON;
        }

        void auto_Click(object sender, EventArgs e)
        {
            using (var scelta = new OpenFileDialog { Filter = "Immagini|*.jpg;*.jpeg;*.png;*.bmp|*.*|*.*" })
                if (scelta.ShowDialog() == DialogResult.OK) ((PictureBox)sender).ImageLocation = scelta.FileName;
        }

        T Aggiungi<T>(T control, string etichetta, int x, int y, int larghezza = 60) where T : Control
        {
            if (etichetta != null) Controls.Add(new Label { Text = etichetta, Location = new Point(x, y + 3), AutoSize = true });
            control.Location = new Point(x + (etichetta == null ? 0 : 130), y);
            control.Width = larghezza;
            Controls.Add(control);
            return control;
        }

        NumericUpDown Numero(string etichetta, int valore, int x, int y) =>
            Aggiungi(new NumericUpDown { Maximum = 1000000, Value = valore }, etichetta, x, y, 80);

        CheckBox Opzione(string testo, bool valore, int x, int y) =>
            Aggiungi(new CheckBox { Text = testo, Checked = valore }, null, x, y, 200);

        private void InitializeComponent()
        {
            SuspendLayout();
            porta = Aggiungi(new ComboBox(), null, 12, 12, 200);
            connetti = Aggiungi(new Button { Text = "Connetti", Height = 25 }, null, 220, 10, 90);
            connetti.Click += connetti_Click;
            statoCU = Aggiungi(new Label { Text = "CU non connessa" }, null, 320, 15, 300);
            power = Aggiungi(new Button { Text = "OFF", Image = Properties.Resources.powerON, ImageAlign = ContentAlignment.MiddleLeft, Height = 30 }, null, 640, 8, 100);
            power.Click += power_Click;

            for (int i = 0; i < 6; i++)
            {
                nomi[i] = Aggiungi(new TextBox { Text = i < 2 ? "Pilota " + (i + 1) : "-", ForeColor = colori[i], BackColor = Color.Black }, "Corsia " + (i + 1), 12, 50 + 30 * i, 150);
                auto[i] = Aggiungi(new PictureBox { ImageLocation = "", BackColor = colori[i], SizeMode = PictureBoxSizeMode.Zoom, Height = 25 }, null, 300, 50 + 30 * i, 40);
                auto[i].Click += auto_Click;
            }

            pratica = Aggiungi(new RadioButton { Text = Globals._mpRATICA, Checked = true }, null, 360, 50, 110);
            qualifica = Aggiungi(new RadioButton { Text = Globals._mqUALIFICA }, null, 360, 75, 110);
            gara = Aggiungi(new RadioButton { Text = Globals._mgARA }, null, 360, 100, 110);
            giri = Numero("Giri", 10, 360, 130);
            minuti = Numero("Minuti (0 = a giri)", 0, 360, 160);
            minuti.DecimalPlaces = 1;
            avvia = Aggiungi(new Button { Text = "AVVIA SESSIONE", Height = 40, Font = new Font("Arial", 11F, FontStyle.Bold) }, null, 600, 50, 180);
            avvia.Click += (s, e) => avvia_Click(s, e);

            string[] numeri = { "Settori", "Avviso benzina", "Penalità max", "Speed trap", "Pista (cm)", "Giro minimo (ms)", "Tempo rifornimento", "Prestazione benzina", "Potenza base", "Pausa auto (s)", "Manche rotazione" };
            int[] valori = { 1, 20, 0, 0, 1500, 1000, 3, 5, 100, 0, 2 };
            var campi = numeri.Select((n, k) => Numero(n, valori[k], 12 + 280 * (k / 6), 240 + 30 * (k % 6))).ToArray();
            settori = campi[0]; avvisoB = campi[1]; usc = campi[2]; speedtrap = campi[3]; cmpista = campi[4]; temmin = campi[5];
            tempofuel = campi[6]; fuelperf = campi[7]; basepowerT = campi[8]; pasec = campi[9]; manche = campi[10];
            confSett = Aggiungi(new TextBox { Text = "1,2,3,4,5,6,0,0" }, "Sensori", 292, 420, 150);
            carbIn = Aggiungi(new TextBox { Text = "10,10,10,10,10,10" }, "Benzina iniziale", 292, 450, 150);

            string[] opzioni = { "F1", "Voce", "Benzina", "Salva giri", "Potenza reale", "Danni", "Potenza a mano", "Stop && go", "Penalità danni", "Classifica provvisoria", "Termina sul giro", "Falsa partenza", "Ripresa automatica", "Relè" };
            var scelte = opzioni.Select((n, k) => Opzione(n, k == 13, 600 + 200 * (k / 7), 240 + 28 * (k % 7))).ToArray();
            f1m = scelte[0]; vox = scelte[1]; fuel = scelte[2]; saveLap = scelte[3]; real = scelte[4]; damage = scelte[5]; ultra = scelte[6];
            stgo = scelte[7]; uscitedanni = scelte[8]; scrCG = scelte[9]; terminalap = scelte[10]; falsap = scelte[11]; respaut = scelte[12]; usrele = scelte[13];

            button2 = Aggiungi(new Button { Text = "AVVIA ROTAZIONE", Height = 30 }, null, 12, 500, 180);
            button2.Click += button2_Click;
            avviaq = Opzione("Qualifica a gruppi", false, 12, 540);
            dataGridView1 = Aggiungi(new DataGridView { Height = 120, AllowUserToAddRows = true }, null, 220, 500, 360);
            dataGridView1.Columns.Add("gruppo", "Gruppo");
            dataGridView1.Columns.Add("pilota", Globals._labmPilota);
            dataGridView1.Columns.Add("tempo", "Tempo (s)");

            ClientSize = new Size(1010, 640);
            Text = Globals._intext;
            ResumeLayout(false);
        }
    }
}
