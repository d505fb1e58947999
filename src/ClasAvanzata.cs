/*
 * Shows a race classification in a read-only grid bound to a copy of the caller's table. It also
 * works out gaps to the leader and offers lane colouring, Excel and CSV export, and a screenshot
 * that can be uploaded and reached through a QR code. The constructor reshapes the data once:
 * cumulative round values become per-round values, totals become h:mm:ss,fff text, lap counts get
 * three decimals, rows are sorted by column 0 and gaps go into the added last column. Every later
 * handler reads the grid cells as the constructor left them, so the export's parsing of totals and
 * laps depends on those formats. The colour button flips colorato between painting lane and
 * best-value colours and clearing every cell. The screenshot handler sets LiveLink only after an
 * upload succeeds, and clicking the QR picture opens it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FenvaNex
{
    public class ClasAvanzata : Form
    {
        /// <summary>
        /// Win32 GetDeviceCaps indices: VERTRES is the logical screen height in rows,
        /// DESKTOPVERTRES the physical one.
        /// </summary>
        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117
        }

        /// <summary>
        /// Called only by getScalingFactor, with an hdc taken from a Graphics on the desktop
        /// window.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);


        /// <summary>How the total time of column 13 is read back: the text that the constructor writes there.</summary>
        const string formatoTempoTot = @"h\:mm\:ss\,fff";

        /// <summary>
        /// The grid is bound to this copy, so all the reformatting below changes it and never the
        /// caller's table.
        /// </summary>
        System.Data.DataTable dtracec = new System.Data.DataTable();
        /// <summary>
        /// True picks the Italian texts in the screenshot dialog and the gap note; false switches
        /// both to English.
        /// </summary>
        bool ita = true;
        /// <summary>
        /// Set only when coloraround finishes without throwing, and cleared by the reset branch of
        /// button1_Click.
        /// </summary>
        private bool colorato;
        private IContainer components;
        private PictureBox picQR;
        private TextBox textBox1;
        private Label label1;
        private PictureBox logocli;
        private PictureBox pictureBox1;
        private DataGridView DataGritClas;
        private Button esporta;
        private Button button1;
        private PictureBox pictureBox2;
        private Label gapex;
        string LiveLink = "";
        /// <summary>
        /// Default name offered by the CSV dialog.
        /// </summary>
        string nome = "";
        /// <summary>
        /// Replaced by the caller's array in the constructor. coloraround indexes it from 0 to 5,
        /// so it needs at least six entries.
        /// </summary>
        Color[] ccorsia = new System.Drawing.Color[6];

        /// <summary>
        /// gr3 to gr6 show rounds 3 to 6, benza and uscite pick one of four column layouts, and
        /// colocor gives the lane colours. The first row loop has no catch, so every row must hold
        /// numeric text in columns 4 to 10, 13 and 22, or the constructor throws.
        /// </summary>
        public ClasAvanzata(System.Data.DataTable dd, bool ital, bool gr3, bool gr4, bool gr5, bool gr6, string nomesessione, bool benza, bool uscite, Color[] colocor)
        {
            InitializeComponent();
            dtracec = dd.Copy();
            // Appended after the caller's columns; the code addresses it as column 30, where the
            // gap loop writes "+..." text.
            dtracec.Columns.Add("gap");
            ita = ital;
            // Mono binds the grid again when its handle is made, dropping the column settings below.
            _ = DataGritClas.Handle;
            DataGritClas.DataSource = dtracec;
            ccorsia = colocor;
            // These flags also decide whether the matching blapR columns 25 to 28 reach the Excel
            // sheet.
            DataGritClas.Columns[7].Visible = gr3;
            DataGritClas.Columns[8].Visible = gr4;
            DataGritClas.Columns[9].Visible = gr5;
            DataGritClas.Columns[10].Visible = gr6;
            DataGritClas.Columns[0].HeaderText = "P";
            DataGritClas.Columns[5].HeaderText = "r1";
            DataGritClas.Columns[6].HeaderText = "r2";
            DataGritClas.Columns[7].HeaderText = "r3";
            DataGritClas.Columns[8].HeaderText = "r4";
            DataGritClas.Columns[9].HeaderText = "r5";
            DataGritClas.Columns[10].HeaderText = "r6";
            textBox1.Text = DateTime.Now.ToShortDateString() + " " + nomesessione;
            // Slashes from the short date are removed because they would act as path separators in
            // the file name.
            nome = textBox1.Text.Replace("/", "");
            DataGritClas.Columns[23].HeaderText = "blapR1";
            DataGritClas.Columns[24].HeaderText = "blapR2";
            DataGritClas.Columns[25].HeaderText = "blapR3";
            DataGritClas.Columns[26].HeaderText = "blapR4";
            DataGritClas.Columns[27].HeaderText = "blapR5";
            DataGritClas.Columns[28].HeaderText = "blapR6";
            // Hidden on screen, yet the export still writes 23 and 24 always, and 25 to 28 when
            // their round is shown.
            DataGritClas.Columns[23].Visible = false;
            DataGritClas.Columns[24].Visible = false;
            DataGritClas.Columns[25].Visible = false;
            DataGritClas.Columns[26].Visible = false;
            DataGritClas.Columns[27].Visible = false;
            DataGritClas.Columns[28].Visible = false;
            // Columns 16 to 21 hold the lane numbers read by coloraround, and 22 holds the count
            // that is subtracted from round 1 below.
            DataGritClas.Columns[16].Visible = false;
            DataGritClas.Columns[17].Visible = false;
            DataGritClas.Columns[18].Visible = false;
            DataGritClas.Columns[19].Visible = false;
            DataGritClas.Columns[20].Visible = false;
            DataGritClas.Columns[21].Visible = false;
            DataGritClas.Columns[22].Visible = false;
            // Column 29 and the gap column 30 keep these widths in every layout.
            DataGritClas.Columns[29].Width = 60;
            DataGritClas.Columns[30].Width = 55;
            // The four layouts differ in whether columns 14 and 15 are shown and in the widths of
            // the first columns. A column set to its MinimumWidth is one to hide (.NET clamps a
            // smaller width to it, Mono throws).
            if (benza & uscite)
            {
                DataGritClas.Columns[0].Width = 23;
                DataGritClas.Columns[1].Width = 122;
                DataGritClas.Columns[2].Width = 80;
                DataGritClas.Columns[3].Width = 20;
                DataGritClas.Columns[4].Width = 75;
                DataGritClas.Columns[5].Width = 39;
                DataGritClas.Columns[6].Width = 39;
                DataGritClas.Columns[7].Width = 39;
                DataGritClas.Columns[8].Width = 39;
                DataGritClas.Columns[9].Width = 39;
                DataGritClas.Columns[10].Width = 39;
                DataGritClas.Columns[11].Width = 62;
                DataGritClas.Columns[12].Width = 18;
                DataGritClas.Columns[13].Width = 87;
                DataGritClas.Columns[14].Width = 20;
                DataGritClas.Columns[15].Width = DataGritClas.Columns[15].MinimumWidth;
                DataGritClas.Columns[15].Visible = false;
            }
            else if (benza)
            {
                DataGritClas.Columns[0].Width = 23;
                DataGritClas.Columns[1].Width = 130;
                DataGritClas.Columns[2].Width = 80;
                DataGritClas.Columns[3].Width = 20;
                DataGritClas.Columns[4].Width = 75;
                DataGritClas.Columns[5].Width = 39;
                DataGritClas.Columns[6].Width = 39;
                DataGritClas.Columns[7].Width = 39;
                DataGritClas.Columns[8].Width = 39;
                DataGritClas.Columns[9].Width = 39;
                DataGritClas.Columns[10].Width = 39;
                DataGritClas.Columns[11].Width = 62;
                DataGritClas.Columns[12].Width = 18;
                DataGritClas.Columns[13].Width = 87;
                DataGritClas.Columns[14].Width = 23;
                DataGritClas.Columns[15].Width = DataGritClas.Columns[15].MinimumWidth;
                DataGritClas.Columns[15].Visible = false;
            }
            else if (uscite)
            {
                DataGritClas.Columns[0].Width = 23;
                DataGritClas.Columns[1].Width = 130;
                DataGritClas.Columns[2].Width = 80;
                DataGritClas.Columns[3].Width = 20;
                DataGritClas.Columns[4].Width = 75;
                DataGritClas.Columns[5].Width = 39;
                DataGritClas.Columns[6].Width = 39;
                DataGritClas.Columns[7].Width = 39;
                DataGritClas.Columns[8].Width = 39;
                DataGritClas.Columns[9].Width = 39;
                DataGritClas.Columns[10].Width = 39;
                DataGritClas.Columns[11].Width = 62;
                DataGritClas.Columns[12].Width = 18;
                DataGritClas.Columns[13].Width = 87;
                DataGritClas.Columns[14].Width = DataGritClas.Columns[14].MinimumWidth;
                DataGritClas.Columns[15].Width = 20;
                DataGritClas.Columns[14].Visible = false;
            }
            else
            {
                DataGritClas.Columns[0].Width = 25;
                DataGritClas.Columns[1].Width = 135;
                DataGritClas.Columns[2].Width = 80;
                DataGritClas.Columns[3].Width = 25;
                DataGritClas.Columns[4].Width = 75;
                DataGritClas.Columns[5].Width = 39;
                DataGritClas.Columns[6].Width = 39;
                DataGritClas.Columns[7].Width = 39;
                DataGritClas.Columns[8].Width = 39;
                DataGritClas.Columns[9].Width = 39;
                DataGritClas.Columns[10].Width = 39;
                DataGritClas.Columns[11].Width = 62;
                DataGritClas.Columns[12].Width = 18;
                DataGritClas.Columns[13].Width = 87;
                DataGritClas.Columns[14].Width = DataGritClas.Columns[14].MinimumWidth;
                DataGritClas.Columns[15].Width = DataGritClas.Columns[15].MinimumWidth;
                DataGritClas.Columns[14].Visible = false;
                DataGritClas.Columns[15].Visible = false;
            }

            // Rounds 5 to 10 arrive cumulative and are turned into per-round values from the last
            // to the first, so each subtraction still sees the unchanged previous column. For
            // example, 12, 27, 40 become 12, 15, 13, and Math.Max turns a drop such as 27 then 0
            // into 0.
            for (int p = 0; p < DataGritClas.Rows.Count; p++)
            {
                DataGritClas.Rows[p].Cells[10].Value = Math.Max(0, (Convert.ToInt32(DataGritClas.Rows[p].Cells[10].Value.ToString()) - (Convert.ToInt32(DataGritClas.Rows[p].Cells[9].Value.ToString()))));
                DataGritClas.Rows[p].Cells[9].Value = Math.Max(0, (Convert.ToInt32(DataGritClas.Rows[p].Cells[9].Value.ToString()) - (Convert.ToInt32(DataGritClas.Rows[p].Cells[8].Value.ToString()))));
                DataGritClas.Rows[p].Cells[8].Value = Math.Max(0, (Convert.ToInt32(DataGritClas.Rows[p].Cells[8].Value.ToString()) - (Convert.ToInt32(DataGritClas.Rows[p].Cells[7].Value.ToString()))));
                DataGritClas.Rows[p].Cells[7].Value = Math.Max(0, (Convert.ToInt32(DataGritClas.Rows[p].Cells[7].Value.ToString()) - (Convert.ToInt32(DataGritClas.Rows[p].Cells[6].Value.ToString()))));
                DataGritClas.Rows[p].Cells[6].Value = Math.Max(0, (Convert.ToInt32(DataGritClas.Rows[p].Cells[6].Value.ToString()) - (Convert.ToInt32(DataGritClas.Rows[p].Cells[5].Value.ToString()))));
                // A positive count in column 22 is taken off round 1 and shown before the name.
                // For example, 14 with 3 gives 11 and "(3) name". The changed name also becomes
                // the leader's .llap file name below.
                if (Convert.ToInt32(DataGritClas.Rows[p].Cells[22].Value.ToString()) > 0)
                {
                    DataGritClas.Rows[p].Cells[5].Value = Math.Max(0, (Convert.ToInt32(DataGritClas.Rows[p].Cells[5].Value.ToString()) - Convert.ToInt32(DataGritClas.Rows[p].Cells[22].Value.ToString())));
                    DataGritClas.Rows[p].Cells[1].Value = "(" + DataGritClas.Rows[p].Cells[22].Value.ToString() + ") " + DataGritClas.Rows[p].Cells[1].Value.ToString();
                }
                // Fractions below a millisecond are cut: 83.4567 gives 83456. The int cast holds
                // totals only up to int.MaxValue ms, about 596 hours.
                int totalMilliseconds = (int)(1000 * Convert.ToDouble(DataGritClas.Rows[p].Cells[13].Value.ToString()));
                // Column 13 holds total seconds and becomes h:mm:ss,fff; 83.456 s gives 83456 ms
                // and "0:01:23,456". The gap code and the Excel export parse this text back with
                // formatoTempoTot, the same fixed format whatever the machine's culture, so format
                // and parse must change together.
                DataGritClas.Rows[p].Cells[13].Value = string.Format("{0:0}:{1:00}:{2:00},{3:000}", totalMilliseconds / 1000 / 3600, (totalMilliseconds / 1000 / 60) % 60, (totalMilliseconds / 1000) % 60, totalMilliseconds % 1000);
                // For example, 10 becomes "10.000", with the culture's decimal separator. The
                // leader test below converts this text back.
                double giri = Convert.ToDouble(DataGritClas.Rows[p].Cells[4].Value.ToString());
                DataGritClas.Rows[p].Cells[4].Value = giri.ToString("0.000");
            }
            // After the sort, row 0 is taken as the leader and both later loops go by this row
            // order.
            DataGritClas.Sort(DataGritClas.Columns[0], ListSortDirection.Ascending);
            double nlapleaderTime = 0;
            int nlapleader = 0;
            bool wleader = false;
            string pathleader = "";
            double salvatemp = 0;
            bool primavoltachenonexpath = false;
            try
            {
                // Gaps are worked out only when the leader's lap count is whole: "10.000" sets
                // wleader, "9.500" does not. With no rows, Rows[0] throws and the catch leaves
                // wleader false.
                double nlapleaderGiri = Convert.ToDouble(DataGritClas.Rows[0].Cells[4].Value);
                nlapleader = (int)(nlapleaderGiri);
                if (nlapleaderGiri == nlapleader)
                {

                    wleader = true;
                    nlapleaderTime = TimeSpan.ParseExact(DataGritClas.Rows[0].Cells[13].Value.ToString(), formatoTempoTot, null).TotalMilliseconds;

                    // Built from the name cell, including any "(n) " prefix added above.
                    pathleader = Application.StartupPath + @"\Avanzate\llapTmp\" + DataGritClas.Rows[0].Cells[1].Value.ToString() + ".llap";

                    if (File.Exists(pathleader))
                    {
                        try
                        {
                            using StreamReader leggi = new StreamReader(pathleader);
                            string linea;
                            while ((linea = leggi.ReadLine()) != null)
                            {
                                // Only the last line of the file is kept. It is subtracted from
                                // the leader's total in milliseconds, so it is read as
                                // milliseconds. A read or parse failure keeps the last good line.
                                salvatemp = Convert.ToInt32(linea);
                            }
                            leggi.Close();
                        }
                        catch
                        {
                        }

                    }
                    else
                    {
                        // Without the file, the extra lap in the gap loop is never granted and
                        // salvatemp stays 0.
                        primavoltachenonexpath= true;
                    }
                }
            }
            catch
            {
            }

            // With no whole-lap leader, the total time and gap columns are hidden and no gap is
            // written.
            if (!wleader)
            {
                DataGritClas.Columns[13].Width = DataGritClas.Columns[13].MinimumWidth;
                DataGritClas.Columns[13].Visible = false;
                DataGritClas.Columns[30].Visible= false;
            }

            // Row 0 is the leader and keeps an empty gap. Any parse failure skips only that row's
            // gap.
            for (int p = 0; p < DataGritClas.Rows.Count; p++)
            {
                if (p > 0 & wleader)
                {
                    try
                    {
                        int nlaptemp = (int) Convert.ToDouble(DataGritClas.Rows[p].Cells[4].Value);
                        double tempoTot = TimeSpan.ParseExact(DataGritClas.Rows[p].Cells[13].Value.ToString(), formatoTempoTot, null).TotalMilliseconds;
                        string gaptemp = "";
                        // A car with less total time than the leader is taken to be on the
                        // leader's lap. For example, the leader has 10 laps in 600000 ms and a car
                        // has 9 in 590000 ms, so nlaptemp becomes 10.
                        if(tempoTot<nlapleaderTime && primavoltachenonexpath == false)
                        {
                            nlaptemp = nlaptemp + 1;
                        }
                        // For example, leader 10 and car 8 give "2 L". This text is kept unless
                        // the laps are equal.
                        gaptemp=(nlapleader-nlaptemp).ToString() +" L";
                        if(nlaptemp == nlapleader)
                        {
                            double tempoLeader= nlapleaderTime;
                            if (tempoTot < nlapleaderTime)
                            {
                                // Continuing the example with salvatemp 62000: the leader
                                // reference is 538000 and the gap is (590000 − 538000) / 1000 =
                                // "52.00*". The star marks this case and shows the gapex note.
                                tempoLeader = nlapleaderTime - salvatemp;
                                gaptemp=((tempoTot - tempoLeader) / 1000).ToString("0.00") + "*";
                                gapex.Visible = true;
                                if (ita == false)
                                {
                                    gapex.Text = "* Gap calculated on previous lap";
                                }
                            }
                            else
                            {
                                // A car behind on time on the same lap: 605500 against 600000
                                // gives "5.5", with no fixed decimals.
                                gaptemp = ((tempoTot - tempoLeader) / 1000).ToString();
                            }
                        }
                        DataGritClas.Rows[p].Cells[30].Value = "+" + gaptemp;
                    }
                    catch
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Paints each round cell and its blapR cell with the colour of the lane used in that
        /// round.
        /// </summary>
        private void coloraround()
        {
            DataGritClas.Columns[16].Visible = false;
            DataGritClas.Columns[17].Visible = false;
            DataGritClas.Columns[18].Visible = false;
            DataGritClas.Columns[19].Visible = false;
            DataGritClas.Columns[20].Visible = false;
            DataGritClas.Columns[21].Visible = false;
            for (int p = 0; p < DataGritClas.Rows.Count; p++)
            {
                for (int g = 5; g < 11; g++)
                {
                    // The lane for round column g sits eleven columns on, so rounds 5 to 10 read
                    // lanes 16 to 21. Lanes 1 to 6 map to ccorsia[0] to [5]; 0 or above 6 leaves
                    // the cell uncoloured.
                    int corsia = Convert.ToInt32(DataGritClas.Rows[p].Cells[g + 11].Value.ToString());
                    if (corsia > 0 & corsia < 7)
                    {
                        DataGritClas.Rows[p].Cells[g].Style.BackColor = ccorsia[corsia - 1];
                    }
                }
                for (int h = 5; h < 11; h++)
                {
                    int corsia = Convert.ToInt32(DataGritClas.Rows[p].Cells[h + 11].Value.ToString());
                    if (corsia > 0 & corsia < 7)
                    {
                        // blapR columns 23 to 28 sit eighteen columns after lanes 5 to 10, so they
                        // get the same colour as their round.
                        DataGritClas.Rows[p].Cells[h + 18].Style.BackColor = ccorsia[corsia - 1];
                    }
                }
            }
            // Set last, so a throw earlier leaves it false and the next click paints again.
            colorato = true;
        }

        /// <summary>
        /// Highlights the lowest positive value in column 11, and the first row wins a tie. When no
        /// value is positive, row 0 is highlighted anyway. An empty grid throws on Rows[0], and
        /// button1_Click catches it.
        /// </summary>
        private void cercabest()
        {
            double tempomigliore = 999999999;
            int indicemiglioregiro = 0;
            for (int p = 0; p < DataGritClas.Rows.Count; p++)
            {
                double tempo = Convert.ToDouble(DataGritClas.Rows[p].Cells[11].Value.ToString());
                if (tempo < tempomigliore && tempo > 0)
                {
                    tempomigliore = tempo;
                    indicemiglioregiro = p;
                }
            }
            DataGritClas.Rows[indicemiglioregiro].Cells[11].Style.BackColor = Color.MediumSpringGreen;
        }
        /// <summary>
        /// Same search as cercabest, over column 29.
        /// </summary>
        private void cercabestavg()
        {
            double tempomigliore = 999999999;
            int indicemiglioregiro = 0;
            for (int p = 0; p < DataGritClas.Rows.Count; p++)
            {
                double tempo = Convert.ToDouble(DataGritClas.Rows[p].Cells[29].Value.ToString());
                if (tempo < tempomigliore && tempo > 0)
                {
                    tempomigliore = tempo;
                    indicemiglioregiro = p;
                }
            }
            DataGritClas.Rows[indicemiglioregiro].Cells[29].Style.BackColor = Color.MediumSpringGreen;
        }

        /// <summary>
        /// Same search over column 2, skipping cells whose text is "null".
        /// </summary>
        private void cercabestQ()
        {
            double tempomigliore = 999999999;
            int indicemiglioregiro = 0;
            for (int p = 0; p < DataGritClas.Rows.Count; p++)
            {
                if (DataGritClas.Rows[p].Cells[2].Value.ToString() != "null")
                {
                    double tempo = Convert.ToDouble(DataGritClas.Rows[p].Cells[2].Value.ToString());
                    if (tempo < tempomigliore && tempo > 0)
                    {
                        tempomigliore = tempo;
                        indicemiglioregiro = p;
                    }
                }
            }
            DataGritClas.Rows[indicemiglioregiro].Cells[2].Style.BackColor = Color.MediumSpringGreen;
        }

        /// <summary>
        /// For example, 1080 physical rows over 864 logical rows gives 1.25. Without scaling the
        /// result is 1.
        /// </summary>
        private float getScalingFactor()
        {
            Graphics screen = Graphics.FromHwnd(IntPtr.Zero);
            IntPtr desktop = screen.GetHdc();
            int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
            int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
            // An hdc still held when the Graphics is finalized kills the process on Mono.
            screen.ReleaseHdc(desktop);
            screen.Dispose();

            return (float)PhysicalScreenHeight / (float)LogicalScreenHeight;
        }

        /// <summary>
        /// Shared by pictureBox1 and pictureBox2. It moves the form to the screen's top-left corner
        /// and copies the screen from 32 pixels down, with the form's width and its height less 32,
        /// both times the scaling factor. It then offers to save the copy as PNG.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Screen myScreen = Screen.FromControl(this);
            float screenWidthS = (float)myScreen.WorkingArea.Width;
            float screenHeightS = (float)myScreen.WorkingArea.Height;

            Point myPoint = new Point(0, 0);
            Point myPointupper = new Point(0, 32);
            float screenWidth = this.Width;
            screenHeightS = this.Height - 32;
            this.Location = myPoint;
            // For example, a width of 1002 at factor 1.25 gives 1252 pixels, truncated by the int
            // cast.
            screenWidth = screenWidth * this.getScalingFactor();
            screenHeightS = screenHeightS * this.getScalingFactor();
            // Hidden so the export button is not in the captured image, and shown again at the
            // end.
            esporta.Hide();
            Bitmap bmp = new Bitmap((int)screenWidth, (int)screenHeightS, PixelFormat.Format24bppRgb);
            Graphics FromImg = Graphics.FromImage(bmp);
            FromImg.CopyFromScreen(myPointupper, myPoint, bmp.Size);
            FromImg.Dispose();
            SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "png files (*.png)|*.png";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.Title = (ita == true ? "Per generare QRcode non cambiare il nome del file" : "To generate QRcode dont change file's name");
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.InitialDirectory = Path.Combine(Application.StartupPath, "Screen");
            // A timestamp name; the upload below happens only if the user keeps it.
            string nomess = System.DateTime.Now.ToString("yyMMdd-HHmmss") + "_Classifica";
            saveFileDialog.FileName = nomess;
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bmp.Save(saveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
                // The dialog adds ".png", so an unchanged name matches here. Any other name saves
                // the file without uploading or drawing a QR code.
                if (nomess + ".png" == Path.GetFileName(saveFileDialog.FileName))
                {
                    try
                    {
                        FtpWebRequest request;
                        request = (FtpWebRequest)WebRequest.Create(("ftp://ftp.livepages.example/Live/" + Path.GetFileName(saveFileDialog.FileName)));
                        request.Method = WebRequestMethods.Ftp.UploadFile;
                        // The account is a setting in FenvaNex.exe.config, beside this assembly.
                        var ftp = System.Configuration.ConfigurationManager.OpenExeConfiguration(typeof(ClasAvanzata).Assembly.Location).AppSettings.Settings;
                        request.Credentials = new NetworkCredential(ftp["FtpUser"].Value, ftp["FtpPassword"].Value);
                        request.UsePassive = true;
                        request.UseBinary = true;
                        request.KeepAlive = false;
                        using FileStream stream = File.OpenRead(saveFileDialog.FileName);
                        // The whole file is read into memory and sent in one write.
                        byte[] buffer = new byte[stream.Length];
                        stream.Read(buffer, 0, buffer.Length);
                        stream.Close();

                        using Stream reqStream = request.GetRequestStream();
                        reqStream.Write(buffer, 0, buffer.Length);
                        reqStream.Close();

                        // Set only after the upload stream has been written. The QR code encodes
                        // it at size 200.
                        LiveLink = "livepages.example/livepage.php?sc=Live/" + Path.GetFileName(saveFileDialog.FileName);
                        Zen.Barcode.CodeQrBarcodeDraw qrcode = Zen.Barcode.BarcodeDrawFactory.CodeQr;
                        picQR.Image = qrcode.Draw(LiveLink, 200);
                    }
                    catch
                    {
                    }
                }
            }
            bmp.Dispose();
            esporta.Show();
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // Any failure to start the browser is ignored.
            try
            {
                System.Diagnostics.Process.Start("http://www.laptimer.example");
            }
            catch
            {
            }
        }

        private void picQR_Click(object sender, EventArgs e)
        {
            // Before any upload LiveLink is empty, and a failure to open the page is ignored.
            try
            {
                System.Diagnostics.Process.Start("http://" + LiveLink);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Grid column i goes to sheet column i+1, except the gap column 30, which goes to 32.
        /// Sheet column 31 holds an average lap time worked out here. Row 1 takes column Name, not
        /// the HeaderText set in the constructor, and data starts in row 2. Any throw outside the
        /// per-row try ends the method before SaveAs, so no file is written.
        /// </summary>
        public void ExportToExcelWithFormatting(DataGridView dataGridView1)
        {
            // Open a SaveFileDialog to choose the file location
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "xls files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            saveFileDialog.Title = "To Excel";
            saveFileDialog.FileName = "QuadalioLap(" + DateTime.Now.ToString("yyyy-MM-dd") + ")";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = saveFileDialog.FileName;



                var workbook = new ClosedXML.Excel.XLWorkbook();
                var worksheet = workbook.Worksheets.Add("QuadalioLap");
                // Add the header row
                for (int i = 0; i < dataGridView1.Columns.Count; i++)
                {
                    // A column goes into the sheet when it is visible; 23, 24 and 29 always go in;
                    // 25 to 28 go in only when round 3 to 6 is shown.
                    if ((dataGridView1.Columns[i]).Visible || i == 23 || i == 24 || i == 29 || (i == 25 && dataGridView1.Columns[7].Visible) || (i == 26 && dataGridView1.Columns[8].Visible) || (i == 27 && dataGridView1.Columns[9].Visible) || (i == 28 && dataGridView1.Columns[10].Visible))
                    {
                        if (i == 30)
                        {
                            worksheet.Cell(1, 32).Value = dataGridView1.Columns[i].Name;
                            worksheet.Cell(1, 32).Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Left;
                            worksheet.Cell(1, 32).Style.Font.SetBold();
                        }
                        else
                        {
                            worksheet.Cell(1, i + 1).Value = dataGridView1.Columns[i].Name;
                            worksheet.Cell(1, i + 1).Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Left;
                            worksheet.Cell(1, i + 1).Style.Font.SetBold();
                        }
                    }
                    else
                    {
                        worksheet.Column(i + 1).Hide();
                    }
                }
                worksheet.Cell(1, 31).Value = "avgTL";
                worksheet.Cell(1, 31).Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Left;
                worksheet.Cell(1, 31).Style.Font.SetBold();
                worksheet.Column(31).Unhide();
                // Add the data rows
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                    {
                        if ((dataGridView1.Columns[j]).Visible || j == 23 || j == 24 || j == 29 || (j == 25 && dataGridView1.Columns[7].Visible) || (j == 26 && dataGridView1.Columns[8].Visible) || (j == 27 && dataGridView1.Columns[9].Visible) || (j == 28 && dataGridView1.Columns[10].Visible))
                        {
                            if (j > 22 && j < 30)
                            {
                                // Columns 23 to 29 are written as numbers with three decimals.
                                // Text that is not numeric throws out of the method.
                                worksheet.Cell(i + 2, j + 1).Value = Convert.ToDouble(dataGridView1.Rows[i].Cells[j].Value.ToString());
                                worksheet.Cell(i + 2, j + 1).Style.NumberFormat.SetFormat("0.000");
                            }else if(j == 30)
                            {
                                worksheet.Cell(i + 2, j + 2).Value = dataGridView1.Rows[i].Cells[j].Value.ToString();
                            }
                            else
                            {
                                worksheet.Cell(i + 2, j + 1).Value = dataGridView1.Rows[i].Cells[j].Value.ToString();

                            }
                            if (j == 13)
                            {
                                worksheet.Cell(i + 2, j + 1).Style.DateFormat.SetFormat("[h]:mm:ss.000");
                            }
                            // Only non-empty cells get the grid's alignment, back colour and font;
                            // the gap sits in sheet column 32.
                            int colonna = (j == 30 ? j + 2 : j + 1);
                            if (worksheet.Cell(i + 2, colonna).Value.ToString().Length > 0)
                            {
                                worksheet.Cell(i + 2, colonna).Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Left;
                                ClosedXML.Excel.XLColor cellBackColor = ClosedXML.Excel.XLColor.FromColor(dataGridView1.Rows[i].Cells[j].Style.BackColor);
                                worksheet.Cell(i + 2, colonna).Style.Fill.SetBackgroundColor(cellBackColor);

                                worksheet.Cell(i + 2, colonna).Style.Font.FontName = dataGridView1.Font.Name;
                                worksheet.Cell(i + 2, colonna).Style.Font.FontSize = dataGridView1.Font.Size;
                            }
                        }                      
                    }
                    // Average lap in seconds. For example, "0:01:23,456" is 83456 ms, and 10 laps
                    // give 8.346. With 2 in column 22 the laps become 8, giving 10.432.
                    try
                    {
                        // Reads the form's own grid, whatever grid was passed in.
                        if(Convert.ToDouble(DataGritClas.Rows[i].Cells[4].Value)>0)
                        {
                            double lap = Convert.ToDouble(DataGritClas.Rows[i].Cells[4].Value);
                            if(Convert.ToInt32(DataGritClas.Rows[i].Cells[22].Value.ToString())>0)
                            {
                                lap = Convert.ToDouble(DataGritClas.Rows[i].Cells[4].Value) - Convert.ToInt32(DataGritClas.Rows[i].Cells[22].Value.ToString());
                            }
                            worksheet.Cell(i + 2, 31).Value = ((TimeSpan.ParseExact(DataGritClas.Rows[i].Cells[13].Value.ToString(), formatoTempoTot, null).TotalMilliseconds/lap)/1000);
                            worksheet.Cell(i + 2, 31).Style.NumberFormat.SetFormat("0.000");
                        }
                        else
                        {
                            // Zero laps give "-". A throw leaves this row's average cell empty.
                            worksheet.Cell(i + 2, 31).Value = "-";
                        }
                        worksheet.Cell(i + 2, 31).Style.Font.FontName = dataGridView1.Font.Name;
                        worksheet.Cell(i + 2, 31).Style.Font.FontSize = dataGridView1.Font.Size;
                    }
                    catch
                    {
                    }
                }
                // Adjust column width to fit the content
                worksheet.Columns().AdjustToContents();
                // Save the workbook to the specified file path
                workbook.SaveAs(filePath);
            }
        }

        /// <summary>
        /// Runs the Excel dialog, then always the CSV dialog. The CSV holds every column, hidden
        /// ones too, with the renamed header texts.
        /// </summary>
        private void esporta_Click(object sender, EventArgs e)
        {
            try
            {
                // An Excel failure is shown, and the CSV dialog still follows.
                ExportToExcelWithFormatting(DataGritClas);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "csv files (*.csv)|*.csv";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = false;
            saveFileDialog.FileName = nome;
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string columnsCsv = string.Empty;
                foreach (DataGridViewColumn column in DataGritClas.Columns)
                {
                    columnsCsv += column.HeaderText + ";";
                }
                columnsCsv += "\r\n";

                foreach (DataGridViewRow row in DataGritClas.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // A semicolon inside a value becomes a colon so it cannot split the field.
                        // Each line also ends with ";" before the CRLF.
                        columnsCsv += cell.Value.ToString().Replace(";", ":") + ";";
                    }
                    columnsCsv += "\r\n";
                }

                try
                {
                    File.WriteAllText(saveFileDialog.FileName, columnsCsv);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// With colorato false it paints colours; otherwise it clears them. Each painting step has
        /// its own try, so one failing step does not stop the others.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!colorato)
            {
                try
                {
                    coloraround();
                }
                catch
                {
                }
                try
                {
                    cercabestQ();
                }
                catch
                {
                }
                try
                {
                    cercabest();
                }
                catch
                {
                }
                try
                {
                    cercabestavg();
                }
                catch
                {
                }
            }
            else if (colorato)
            {
                // Every cell coloured above is reset: rounds, best laps and the best values.
                for (int p = 0; p < DataGritClas.Rows.Count; p++)
                {
                    // Color.Empty makes each cell fall back to the grid's default cell style.
                    for (int g = 0; g < DataGritClas.Columns.Count; g++)
                    {
                        DataGritClas.Rows[p].Cells[g].Style.BackColor = Color.Empty;
                    }
                }
                colorato = false;
            }
        }

        private void ClasAvanzata_Load(object sender, EventArgs e)
        {
            // Resets the cursor when the form loads.
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Disposes the designer's component container, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Designer layout. The grid is disabled, read-only and not resizable by the user.
        /// pictureBox2 shares the screenshot handler, and gapex starts hidden until the gap loop
        /// shows it. The form is a fixed tool window, placed manually and kept on top.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClasAvanzata));
            DataGritClas = new DataGridView();
            picQR = new PictureBox();
            textBox1 = new TextBox();
            label1 = new Label();
            logocli = new PictureBox();
            pictureBox1 = new PictureBox();
            esporta = new Button();
            button1 = new Button();
            pictureBox2 = new PictureBox();
            gapex = new Label();
            ((System.ComponentModel.ISupportInitialize)DataGritClas).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picQR).BeginInit();
            ((System.ComponentModel.ISupportInitialize)logocli).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            SuspendLayout();
            // 
            // DataGritClas
            // 
            DataGritClas.AllowUserToAddRows = false;
            DataGritClas.AllowUserToDeleteRows = false;
            DataGritClas.AllowUserToResizeColumns = false;
            DataGritClas.AllowUserToResizeRows = false;
            DataGritClas.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            DataGritClas.BackgroundColor = Color.WhiteSmoke;
            DataGritClas.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            DataGritClas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            DataGritClas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = Color.Gold;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            DataGritClas.DefaultCellStyle = dataGridViewCellStyle3;
            DataGritClas.Enabled = false;
            DataGritClas.GridColor = Color.FromArgb(64, 64, 64);
            DataGritClas.Location = new Point(134, 48);
            DataGritClas.Name = "DataGritClas";
            DataGritClas.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            DataGritClas.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            DataGritClas.RowHeadersVisible = false;
            DataGritClas.Size = new Size(866, 606);
            DataGritClas.TabIndex = 0;
            // 
            // picQR
            // 
            picQR.BackColor = Color.Transparent;
            picQR.Location = new Point(3, 401);
            picQR.Name = "picQR";
            picQR.Size = new Size(128, 139);
            picQR.SizeMode = PictureBoxSizeMode.Zoom;
            picQR.TabIndex = 2;
            picQR.TabStop = false;
            picQR.Click += picQR_Click;
            // 
            // textBox1
            // 
            textBox1.BackColor = Color.Gainsboro;
            textBox1.Font = new Font("Verdana", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox1.ForeColor = Color.Peru;
            textBox1.Location = new Point(134, 8);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(866, 40);
            textBox1.TabIndex = 3;
            textBox1.TextAlign = HorizontalAlignment.Center;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Cursor = Cursors.Hand;
            label1.Font = new Font("Verdana", 10.5F, FontStyle.Bold | FontStyle.Italic);
            label1.ForeColor = Color.Black;
            label1.Location = new Point(7, 595);
            label1.Name = "label1";
            label1.Size = new Size(121, 17);
            label1.TabIndex = 4;
            label1.Text = "www.laptimer.example";
            label1.Click += label1_Click;
            // 
            // logocli
            // 
            logocli.ImageLocation = "Logo170x80.jpg";
            logocli.Location = new Point(3, 8);
            logocli.Name = "logocli";
            logocli.Size = new Size(130, 60);
            logocli.SizeMode = PictureBoxSizeMode.StretchImage;
            logocli.TabIndex = 5;
            logocli.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Cursor = Cursors.Hand;
            pictureBox1.ImageLocation = "Logo160x340.jpg";
            pictureBox1.Location = new Point(3, 99);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(128, 272);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 6;
            pictureBox1.TabStop = false;
            pictureBox1.Click += pictureBox1_Click;
            // 
            // esporta
            // 
            esporta.Location = new Point(7, 571);
            esporta.Name = "esporta";
            esporta.Size = new Size(95, 20);
            esporta.TabIndex = 7;
            esporta.Text = "XLSX - CSV";
            esporta.UseVisualStyleBackColor = true;
            esporta.Click += esporta_Click;
            // 
            // button1
            // 
            button1.BackgroundImage = Properties.Resources.Preview;
            button1.BackgroundImageLayout = ImageLayout.Stretch;
            button1.Location = new Point(108, 571);
            button1.Margin = new Padding(1);
            button1.Name = "button1";
            button1.Size = new Size(20, 20);
            button1.TabIndex = 8;
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // pictureBox2
            // 
            pictureBox2.BorderStyle = BorderStyle.FixedSingle;
            pictureBox2.Cursor = Cursors.Hand;
            pictureBox2.Image = Properties.Resources.bistlapbb;
            pictureBox2.Location = new Point(7, 631);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(121, 33);
            pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox2.TabIndex = 9;
            pictureBox2.TabStop = false;
            pictureBox2.Click += pictureBox1_Click;
            // 
            // gapex
            // 
            gapex.AutoSize = true;
            gapex.Cursor = Cursors.Hand;
            gapex.Font = new Font("Verdana", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            gapex.ForeColor = Color.Black;
            gapex.Location = new Point(711, 653);
            gapex.Name = "gapex";
            gapex.Size = new Size(209, 13);
            gapex.TabIndex = 10;
            gapex.Text = "* Gap calcolato sul giro precedente";
            gapex.Visible = false;
            // 
            // ClasAvanzata
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(1002, 666);
            Controls.Add(gapex);
            Controls.Add(pictureBox2);
            Controls.Add(button1);
            Controls.Add(esporta);
            Controls.Add(pictureBox1);
            Controls.Add(logocli);
            Controls.Add(label1);
            Controls.Add(textBox1);
            Controls.Add(picQR);
            Controls.Add(DataGritClas);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "ClasAvanzata";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.Manual;
            Text = "QuadalioLap - www.laptimer.example";
            TopMost = true;
            Load += ClasAvanzata_Load;
            ((System.ComponentModel.ISupportInitialize)DataGritClas).EndInit();
            ((System.ComponentModel.ISupportInitialize)picQR).EndInit();
            ((System.ComponentModel.ISupportInitialize)logocli).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
