using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace FenvaNex
{
    /// <summary>
    /// Configuration window: connects the track control unit on a serial port.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>Interface language read by the race screen and the results: Italian by default.</summary>
        public bool ita = true;
        public SerialPort serial = new SerialPort();
        public ComboBox porta;
        public Button connetti;
        public Label statoCU;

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

        private void InitializeComponent()
        {
            porta = new ComboBox();
            connetti = new Button();
            statoCU = new Label();
            SuspendLayout();
            porta.Location = new Point(12, 12);
            porta.Size = new Size(200, 21);
            connetti.Location = new Point(220, 10);
            connetti.Size = new Size(90, 25);
            connetti.Text = "Connetti";
            connetti.Click += connetti_Click;
            statoCU.Location = new Point(320, 15);
            statoCU.Size = new Size(300, 20);
            statoCU.Text = "CU non connessa";
            Controls.Add(porta);
            Controls.Add(connetti);
            Controls.Add(statoCU);
            ClientSize = new Size(640, 480);
            Text = Globals._intext;
            ResumeLayout(false);
        }
    }
}
