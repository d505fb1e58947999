namespace FenvaNex
{
    public partial class Principale : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Principale));
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            configurazioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            pausaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ordinamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            OrdinamentoPos = new System.Windows.Forms.ToolStripMenuItem();
            OrdinamentoID = new System.Windows.Forms.ToolStripMenuItem();
            ordinamentoPraticaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            PratPos = new System.Windows.Forms.ToolStripMenuItem();
            pratID = new System.Windows.Forms.ToolStripMenuItem();
            distaccoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            dalPrimoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            daChiPrecedeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mostraGiritempoSessioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mostraTempoRimanenteIngranditoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            catturaSchermataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            effettiSonoriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            giroMiglioreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            giroMigliorePilotaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ultimoGiroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            fineSessioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            dannoAutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            giroLentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            beepSemaforoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            monitorUltimiGiriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            apriERegistraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            chiudiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            gestioneAPPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            AppVocale = new System.Windows.Forms.ToolStripMenuItem();
            AccettaOff = new System.Windows.Forms.ToolStripMenuItem();
            resettaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            terminaSessioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            lapStatusItem = new System.Windows.Forms.ToolStripMenuItem();
            TIPO = new System.Windows.Forms.ToolStripMenuItem();
            pRATICAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            qUALIFICAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            gARAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ccToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            screen = new System.Windows.Forms.ToolStripMenuItem();
            pAUSAToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            serialPort1 = new System.IO.Ports.SerialPort(components);
            groupBox1 = new myGroupBoxz();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            nome1 = new System.Windows.Forms.Label();
            TgiroA = new System.Windows.Forms.Label();
            BestA = new System.Windows.Forms.Label();
            carIdLabel1 = new System.Windows.Forms.Label();
            PosA = new System.Windows.Forms.Label();
            Tank1 = new System.Windows.Forms.ProgressBar();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            gapA = new System.Windows.Forms.Label();
            usciteA = new System.Windows.Forms.Label();
            carPictureA = new System.Windows.Forms.PictureBox();
            boxLabel1 = new System.Windows.Forms.Label();
            Tsett1A = new System.Windows.Forms.Label();
            settA = new System.Windows.Forms.Label();
            pictureBox3 = new System.Windows.Forms.PictureBox();
            pictureBox15 = new System.Windows.Forms.PictureBox();
            giriA = new System.Windows.Forms.Label();
            TtotA = new System.Windows.Forms.Label();
            veloA = new System.Windows.Forms.Label();
            groupBox2 = new myGroupBoxz();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            nome2 = new System.Windows.Forms.Label();
            TgiroB = new System.Windows.Forms.Label();
            BestB = new System.Windows.Forms.Label();
            carIdLabel2 = new System.Windows.Forms.Label();
            PosB = new System.Windows.Forms.Label();
            gapB = new System.Windows.Forms.Label();
            usciteB = new System.Windows.Forms.Label();
            carPictureB = new System.Windows.Forms.PictureBox();
            Tank2 = new System.Windows.Forms.ProgressBar();
            boxLabel2 = new System.Windows.Forms.Label();
            Tsett1B = new System.Windows.Forms.Label();
            settB = new System.Windows.Forms.Label();
            pictureBox4 = new System.Windows.Forms.PictureBox();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            pictureBox16 = new System.Windows.Forms.PictureBox();
            giriB = new System.Windows.Forms.Label();
            TtotB = new System.Windows.Forms.Label();
            veloB = new System.Windows.Forms.Label();
            titoligbox = new System.Windows.Forms.GroupBox();
            Orologio = new System.Windows.Forms.Label();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            pictureBox13 = new System.Windows.Forms.PictureBox();
            label9 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            pictureBox14 = new System.Windows.Forms.PictureBox();
            timeLeft = new System.Windows.Forms.Label();
            timer1 = new System.Windows.Forms.Timer(components);
            groupBox3 = new myGroupBoxz();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            nome3 = new System.Windows.Forms.Label();
            TgiroC = new System.Windows.Forms.Label();
            BestC = new System.Windows.Forms.Label();
            carIdLabel3 = new System.Windows.Forms.Label();
            PosC = new System.Windows.Forms.Label();
            gapC = new System.Windows.Forms.Label();
            usciteC = new System.Windows.Forms.Label();
            carPictureC = new System.Windows.Forms.PictureBox();
            Tank3 = new System.Windows.Forms.ProgressBar();
            boxLabel3 = new System.Windows.Forms.Label();
            Tsett1C = new System.Windows.Forms.Label();
            settC = new System.Windows.Forms.Label();
            pictureBox5 = new System.Windows.Forms.PictureBox();
            pictureBox6 = new System.Windows.Forms.PictureBox();
            pictureBox17 = new System.Windows.Forms.PictureBox();
            giriC = new System.Windows.Forms.Label();
            TtotC = new System.Windows.Forms.Label();
            veloC = new System.Windows.Forms.Label();
            groupBox4 = new myGroupBoxz();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            nome4 = new System.Windows.Forms.Label();
            TgiroD = new System.Windows.Forms.Label();
            BestD = new System.Windows.Forms.Label();
            carIdLabel4 = new System.Windows.Forms.Label();
            Tank4 = new System.Windows.Forms.ProgressBar();
            PosD = new System.Windows.Forms.Label();
            gapD = new System.Windows.Forms.Label();
            usciteD = new System.Windows.Forms.Label();
            carPictureD = new System.Windows.Forms.PictureBox();
            boxLabel4 = new System.Windows.Forms.Label();
            Tsett1D = new System.Windows.Forms.Label();
            settD = new System.Windows.Forms.Label();
            pictureBox7 = new System.Windows.Forms.PictureBox();
            pictureBox8 = new System.Windows.Forms.PictureBox();
            pictureBox18 = new System.Windows.Forms.PictureBox();
            giriD = new System.Windows.Forms.Label();
            TtotD = new System.Windows.Forms.Label();
            veloD = new System.Windows.Forms.Label();
            groupBox5 = new myGroupBoxz();
            tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            nome5 = new System.Windows.Forms.Label();
            TgiroE = new System.Windows.Forms.Label();
            BestE = new System.Windows.Forms.Label();
            carIdLabel5 = new System.Windows.Forms.Label();
            Tank5 = new System.Windows.Forms.ProgressBar();
            PosE = new System.Windows.Forms.Label();
            gapE = new System.Windows.Forms.Label();
            usciteE = new System.Windows.Forms.Label();
            carPictureE = new System.Windows.Forms.PictureBox();
            boxLabel5 = new System.Windows.Forms.Label();
            Tsett1E = new System.Windows.Forms.Label();
            settE = new System.Windows.Forms.Label();
            pictureBox9 = new System.Windows.Forms.PictureBox();
            pictureBox10 = new System.Windows.Forms.PictureBox();
            pictureBox19 = new System.Windows.Forms.PictureBox();
            giriE = new System.Windows.Forms.Label();
            TtotE = new System.Windows.Forms.Label();
            veloE = new System.Windows.Forms.Label();
            groupBox6 = new myGroupBoxz();
            tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            nome6 = new System.Windows.Forms.Label();
            TgiroF = new System.Windows.Forms.Label();
            BestF = new System.Windows.Forms.Label();
            carIdLabel6 = new System.Windows.Forms.Label();
            Tank6 = new System.Windows.Forms.ProgressBar();
            PosF = new System.Windows.Forms.Label();
            gapF = new System.Windows.Forms.Label();
            usciteF = new System.Windows.Forms.Label();
            carPictureF = new System.Windows.Forms.PictureBox();
            boxLabel6 = new System.Windows.Forms.Label();
            Tsett1F = new System.Windows.Forms.Label();
            settF = new System.Windows.Forms.Label();
            pictureBox11 = new System.Windows.Forms.PictureBox();
            pictureBox12 = new System.Windows.Forms.PictureBox();
            pictureBox20 = new System.Windows.Forms.PictureBox();
            giriF = new System.Windows.Forms.Label();
            TtotF = new System.Windows.Forms.Label();
            veloF = new System.Windows.Forms.Label();
            semapicbox = new System.Windows.Forms.PictureBox();
            menuStrip1.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)carPictureA).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox15).BeginInit();
            groupBox2.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)carPictureB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox16).BeginInit();
            titoligbox.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox13).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox14).BeginInit();
            groupBox3.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)carPictureC).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox17).BeginInit();
            groupBox4.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)carPictureD).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox18).BeginInit();
            groupBox5.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)carPictureE).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox19).BeginInit();
            groupBox6.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)carPictureF).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox20).BeginInit();
            ((System.ComponentModel.ISupportInitialize)semapicbox).BeginInit();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.BackColor = System.Drawing.Color.DarkGray;
            menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { configurazioneToolStripMenuItem, lapStatusItem, TIPO, ccToolStripMenuItem, screen, pAUSAToolStripMenuItem2 });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(1347, 32);
            menuStrip1.TabIndex = 2;
            menuStrip1.Text = "menuStrip1";
            // 
            // configurazioneToolStripMenuItem
            // 
            configurazioneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { pausaToolStripMenuItem, ordinamentoToolStripMenuItem, ordinamentoPraticaToolStripMenuItem, distaccoToolStripMenuItem, mostraGiritempoSessioneToolStripMenuItem, mostraTempoRimanenteIngranditoToolStripMenuItem, catturaSchermataToolStripMenuItem, effettiSonoriToolStripMenuItem, monitorUltimiGiriToolStripMenuItem, gestioneAPPToolStripMenuItem, resettaToolStripMenuItem, terminaSessioneToolStripMenuItem });
            configurazioneToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            configurazioneToolStripMenuItem.Name = "configurazioneToolStripMenuItem";
            configurazioneToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt;
            configurazioneToolStripMenuItem.Size = new System.Drawing.Size(150, 28);
            configurazioneToolStripMenuItem.Text = "&Configurazione";
            configurazioneToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            configurazioneToolStripMenuItem.DropDownClosed += configurazioneToolStripMenuItem_DropDownClosed;
            // 
            // pausaToolStripMenuItem
            // 
            pausaToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            pausaToolStripMenuItem.Name = "pausaToolStripMenuItem";
            pausaToolStripMenuItem.ShortcutKeyDisplayString = "Space";
            pausaToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            pausaToolStripMenuItem.Text = "Pausa";
            pausaToolStripMenuItem.Click += pausaToolStripMenuItem_Click;
            // 
            // ordinamentoToolStripMenuItem
            // 
            ordinamentoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { OrdinamentoPos, OrdinamentoID });
            ordinamentoToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ordinamentoToolStripMenuItem.Name = "ordinamentoToolStripMenuItem";
            ordinamentoToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            ordinamentoToolStripMenuItem.Text = "Ordinamento Q / G";
            // 
            // OrdinamentoPos
            // 
            OrdinamentoPos.CheckOnClick = true;
            OrdinamentoPos.Name = "OrdinamentoPos";
            OrdinamentoPos.ShortcutKeys = System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Alt;
            OrdinamentoPos.Size = new System.Drawing.Size(459, 54);
            OrdinamentoPos.Text = "Per &Posizione";
            OrdinamentoPos.Click += OrdinamentoPos_Click;
            // 
            // OrdinamentoID
            // 
            OrdinamentoID.Checked = true;
            OrdinamentoID.CheckOnClick = true;
            OrdinamentoID.CheckState = System.Windows.Forms.CheckState.Checked;
            OrdinamentoID.Name = "OrdinamentoID";
            OrdinamentoID.ShortcutKeys = System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Alt;
            OrdinamentoID.Size = new System.Drawing.Size(459, 54);
            OrdinamentoID.Text = "Per &ID";
            OrdinamentoID.Click += OrdinamentoID_Click;
            // 
            // ordinamentoPraticaToolStripMenuItem
            // 
            ordinamentoPraticaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { PratPos, pratID });
            ordinamentoPraticaToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold);
            ordinamentoPraticaToolStripMenuItem.Name = "ordinamentoPraticaToolStripMenuItem";
            ordinamentoPraticaToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            ordinamentoPraticaToolStripMenuItem.Text = "Ordinamento Pratica";
            // 
            // PratPos
            // 
            PratPos.CheckOnClick = true;
            PratPos.Name = "PratPos";
            PratPos.Size = new System.Drawing.Size(338, 54);
            PratPos.Text = "Per Posizione";
            PratPos.Click += PratPos_Click;
            // 
            // pratID
            // 
            pratID.Checked = true;
            pratID.CheckOnClick = true;
            pratID.CheckState = System.Windows.Forms.CheckState.Checked;
            pratID.Name = "pratID";
            pratID.Size = new System.Drawing.Size(338, 54);
            pratID.Text = "Per ID";
            pratID.Click += pratID_Click;
            // 
            // distaccoToolStripMenuItem
            // 
            distaccoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { dalPrimoToolStripMenuItem, daChiPrecedeToolStripMenuItem });
            distaccoToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            distaccoToolStripMenuItem.Name = "distaccoToolStripMenuItem";
            distaccoToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            distaccoToolStripMenuItem.Text = "Distacco";
            // 
            // dalPrimoToolStripMenuItem
            // 
            dalPrimoToolStripMenuItem.Checked = true;
            dalPrimoToolStripMenuItem.CheckOnClick = true;
            dalPrimoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            dalPrimoToolStripMenuItem.Name = "dalPrimoToolStripMenuItem";
            dalPrimoToolStripMenuItem.Size = new System.Drawing.Size(362, 54);
            dalPrimoToolStripMenuItem.Text = "Dal primo";
            dalPrimoToolStripMenuItem.Click += dalPrimoToolStripMenuItem_Click;
            // 
            // daChiPrecedeToolStripMenuItem
            // 
            daChiPrecedeToolStripMenuItem.CheckOnClick = true;
            daChiPrecedeToolStripMenuItem.Name = "daChiPrecedeToolStripMenuItem";
            daChiPrecedeToolStripMenuItem.Size = new System.Drawing.Size(362, 54);
            daChiPrecedeToolStripMenuItem.Text = "Da chi precede";
            daChiPrecedeToolStripMenuItem.Click += daChiPrecedeToolStripMenuItem_Click;
            // 
            // mostraGiritempoSessioneToolStripMenuItem
            // 
            mostraGiritempoSessioneToolStripMenuItem.Checked = true;
            mostraGiritempoSessioneToolStripMenuItem.CheckOnClick = true;
            mostraGiritempoSessioneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            mostraGiritempoSessioneToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold);
            mostraGiritempoSessioneToolStripMenuItem.Name = "mostraGiritempoSessioneToolStripMenuItem";
            mostraGiritempoSessioneToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            mostraGiritempoSessioneToolStripMenuItem.Text = "Mostra giri/tempo sessione";
            mostraGiritempoSessioneToolStripMenuItem.CheckedChanged += mostraGiritempoSessioneToolStripMenuItem_CheckedChanged;
            mostraGiritempoSessioneToolStripMenuItem.Click += mostraGiritempoSessioneToolStripMenuItem_Click;
            // 
            // mostraTempoRimanenteIngranditoToolStripMenuItem
            // 
            mostraTempoRimanenteIngranditoToolStripMenuItem.CheckOnClick = true;
            mostraTempoRimanenteIngranditoToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold);
            mostraTempoRimanenteIngranditoToolStripMenuItem.Name = "mostraTempoRimanenteIngranditoToolStripMenuItem";
            mostraTempoRimanenteIngranditoToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            mostraTempoRimanenteIngranditoToolStripMenuItem.Text = "Mostra tempo rimanente ingrandito";
            mostraTempoRimanenteIngranditoToolStripMenuItem.Click += mostraTempoRimanenteIngranditoToolStripMenuItem_Click;
            // 
            // catturaSchermataToolStripMenuItem
            // 
            catturaSchermataToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            catturaSchermataToolStripMenuItem.Name = "catturaSchermataToolStripMenuItem";
            catturaSchermataToolStripMenuItem.RightToLeftAutoMirrorImage = true;
            catturaSchermataToolStripMenuItem.ShortcutKeyDisplayString = "";
            catturaSchermataToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt;
            catturaSchermataToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            catturaSchermataToolStripMenuItem.Text = "Cattura &schermata";
            catturaSchermataToolStripMenuItem.Click += catturaSchermataToolStripMenuItem_Click;
            // 
            // effettiSonoriToolStripMenuItem
            // 
            effettiSonoriToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem1, giroMiglioreToolStripMenuItem, giroMigliorePilotaToolStripMenuItem, ultimoGiroToolStripMenuItem, fineSessioneToolStripMenuItem, dannoAutoToolStripMenuItem, giroLentoToolStripMenuItem, beepSemaforoToolStripMenuItem });
            effettiSonoriToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24f, System.Drawing.FontStyle.Bold);
            effettiSonoriToolStripMenuItem.Name = "effettiSonoriToolStripMenuItem";
            effettiSonoriToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            effettiSonoriToolStripMenuItem.Text = "Effetti sonori";
            effettiSonoriToolStripMenuItem.DropDownItemClicked += effettiSonoriToolStripMenuItem_DropDownItemClicked;
            effettiSonoriToolStripMenuItem.MouseLeave += effettiSonoriToolStripMenuItem_MouseLeave;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Checked = true;
            toolStripMenuItem1.CheckOnClick = true;
            toolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(486, 54);
            toolStripMenuItem1.Text = "Intertempo migliore";
            toolStripMenuItem1.Click += sfx_click;
            // 
            // giroMiglioreToolStripMenuItem
            // 
            giroMiglioreToolStripMenuItem.Checked = true;
            giroMiglioreToolStripMenuItem.CheckOnClick = true;
            giroMiglioreToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            giroMiglioreToolStripMenuItem.Name = "giroMiglioreToolStripMenuItem";
            giroMiglioreToolStripMenuItem.Size = new System.Drawing.Size(486, 54);
            giroMiglioreToolStripMenuItem.Text = "Giro migliore assoluto";
            giroMiglioreToolStripMenuItem.Click += sfx_click;
            // 
            // giroMigliorePilotaToolStripMenuItem
            // 
            giroMigliorePilotaToolStripMenuItem.Checked = true;
            giroMigliorePilotaToolStripMenuItem.CheckOnClick = true;
            giroMigliorePilotaToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            giroMigliorePilotaToolStripMenuItem.Name = "giroMigliorePilotaToolStripMenuItem";
            giroMigliorePilotaToolStripMenuItem.Size = new System.Drawing.Size(486, 54);
            giroMigliorePilotaToolStripMenuItem.Text = "Giro migliore pilota";
            giroMigliorePilotaToolStripMenuItem.Click += giroMigliorePilotaToolStripMenuItem_Click;
            // 
            // ultimoGiroToolStripMenuItem
            // 
            ultimoGiroToolStripMenuItem.Checked = true;
            ultimoGiroToolStripMenuItem.CheckOnClick = true;
            ultimoGiroToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            ultimoGiroToolStripMenuItem.Name = "ultimoGiroToolStripMenuItem";
            ultimoGiroToolStripMenuItem.Size = new System.Drawing.Size(486, 54);
            ultimoGiroToolStripMenuItem.Text = "Ultimo giro";
            ultimoGiroToolStripMenuItem.Click += sfx_click;
            // 
            // fineSessioneToolStripMenuItem
            // 
            fineSessioneToolStripMenuItem.Checked = true;
            fineSessioneToolStripMenuItem.CheckOnClick = true;
            fineSessioneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            fineSessioneToolStripMenuItem.Name = "fineSessioneToolStripMenuItem";
            fineSessioneToolStripMenuItem.Size = new System.Drawing.Size(486, 54);
            fineSessioneToolStripMenuItem.Text = "Fine Sessione";
            fineSessioneToolStripMenuItem.Click += sfx_click;
            // 
            // dannoAutoToolStripMenuItem
            // 
            dannoAutoToolStripMenuItem.CheckOnClick = true;
            dannoAutoToolStripMenuItem.Name = "dannoAutoToolStripMenuItem";
            dannoAutoToolStripMenuItem.Size = new System.Drawing.Size(486, 54);
            dannoAutoToolStripMenuItem.Text = "Giro valido";
            dannoAutoToolStripMenuItem.Click += sfx_click;
            // 
            // giroLentoToolStripMenuItem
            // 
            giroLentoToolStripMenuItem.Checked = true;
            giroLentoToolStripMenuItem.CheckOnClick = true;
            giroLentoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            giroLentoToolStripMenuItem.Name = "giroLentoToolStripMenuItem";
            giroLentoToolStripMenuItem.Size = new System.Drawing.Size(486, 54);
            giroLentoToolStripMenuItem.Text = "Giro lento";
            giroLentoToolStripMenuItem.Click += sfx_click;
            // 
            // beepSemaforoToolStripMenuItem
            // 
            beepSemaforoToolStripMenuItem.Checked = true;
            beepSemaforoToolStripMenuItem.CheckOnClick = true;
            beepSemaforoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            beepSemaforoToolStripMenuItem.Name = "beepSemaforoToolStripMenuItem";
            beepSemaforoToolStripMenuItem.Size = new System.Drawing.Size(486, 54);
            beepSemaforoToolStripMenuItem.Text = "Beep semaforo";
            beepSemaforoToolStripMenuItem.Click += sfx_click;
            // 
            // monitorUltimiGiriToolStripMenuItem
            // 
            monitorUltimiGiriToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { apriERegistraToolStripMenuItem, chiudiToolStripMenuItem });
            monitorUltimiGiriToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            monitorUltimiGiriToolStripMenuItem.Name = "monitorUltimiGiriToolStripMenuItem";
            monitorUltimiGiriToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            monitorUltimiGiriToolStripMenuItem.Text = "Monitor ultimi giri";
            // 
            // apriERegistraToolStripMenuItem
            // 
            apriERegistraToolStripMenuItem.Name = "apriERegistraToolStripMenuItem";
            apriERegistraToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Alt;
            apriERegistraToolStripMenuItem.Size = new System.Drawing.Size(486, 54);
            apriERegistraToolStripMenuItem.Text = "Apri e registra";
            apriERegistraToolStripMenuItem.Click += apriERegistraToolStripMenuItem_Click;
            // 
            // chiudiToolStripMenuItem
            // 
            chiudiToolStripMenuItem.Name = "chiudiToolStripMenuItem";
            chiudiToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Alt;
            chiudiToolStripMenuItem.Size = new System.Drawing.Size(486, 54);
            chiudiToolStripMenuItem.Text = "Chiudi";
            chiudiToolStripMenuItem.Click += chiudiToolStripMenuItem_Click;
            // 
            // gestioneAPPToolStripMenuItem
            // 
            gestioneAPPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { AppVocale, AccettaOff });
            gestioneAPPToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24f, System.Drawing.FontStyle.Bold);
            gestioneAPPToolStripMenuItem.Name = "gestioneAPPToolStripMenuItem";
            gestioneAPPToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            gestioneAPPToolStripMenuItem.Text = "Gestione APP";
            // 
            // AppVocale
            // 
            AppVocale.CheckOnClick = true;
            AppVocale.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            AppVocale.Name = "AppVocale";
            AppVocale.Size = new System.Drawing.Size(337, 54);
            AppVocale.Text = "QuadalioApp";
            AppVocale.Click += AppVocale_Click;
            // 
            // AccettaOff
            // 
            AccettaOff.CheckOnClick = true;
            AccettaOff.Name = "AccettaOff";
            AccettaOff.Size = new System.Drawing.Size(337, 54);
            AccettaOff.Text = "Accetta STOP";
            AccettaOff.Click += AccettaOff_Click;
            // 
            // resettaToolStripMenuItem
            // 
            resettaToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            resettaToolStripMenuItem.Name = "resettaToolStripMenuItem";
            resettaToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            resettaToolStripMenuItem.Text = "Resetta";
            resettaToolStripMenuItem.Click += resettaToolStripMenuItem_Click;
            // 
            // terminaSessioneToolStripMenuItem
            // 
            terminaSessioneToolStripMenuItem.Font = new System.Drawing.Font("Calibri", 24f, System.Drawing.FontStyle.Bold);
            terminaSessioneToolStripMenuItem.Name = "terminaSessioneToolStripMenuItem";
            terminaSessioneToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12 | System.Windows.Forms.Keys.Control;
            terminaSessioneToolStripMenuItem.Size = new System.Drawing.Size(707, 54);
            terminaSessioneToolStripMenuItem.Text = "Termina sessione";
            terminaSessioneToolStripMenuItem.Click += terminaSessioneToolStripMenuItem_Click;
            // 
            // lapStatusItem
            // 
            lapStatusItem.AutoSize = false;
            lapStatusItem.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            lapStatusItem.Name = "lapStatusItem";
            lapStatusItem.Size = new System.Drawing.Size(250, 23);
            // 
            // TIPO
            // 
            TIPO.AutoSize = false;
            TIPO.BackColor = System.Drawing.Color.Black;
            TIPO.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { pRATICAToolStripMenuItem, qUALIFICAToolStripMenuItem, gARAToolStripMenuItem });
            TIPO.Font = new System.Drawing.Font("Calibri", 12.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            TIPO.ForeColor = System.Drawing.Color.White;
            TIPO.Name = "TIPO";
            TIPO.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Alt;
            TIPO.Size = new System.Drawing.Size(300, 25);
            TIPO.Text = "PRATICA ";
            // 
            // pRATICAToolStripMenuItem
            // 
            pRATICAToolStripMenuItem.Name = "pRATICAToolStripMenuItem";
            pRATICAToolStripMenuItem.Size = new System.Drawing.Size(194, 32);
            pRATICAToolStripMenuItem.Text = "PRATICA";
            pRATICAToolStripMenuItem.Click += pRATICAToolStripMenuItem_Click;
            // 
            // qUALIFICAToolStripMenuItem
            // 
            qUALIFICAToolStripMenuItem.Name = "qUALIFICAToolStripMenuItem";
            qUALIFICAToolStripMenuItem.Size = new System.Drawing.Size(194, 32);
            qUALIFICAToolStripMenuItem.Text = "QUALIFICA";
            qUALIFICAToolStripMenuItem.Click += qUALIFICAToolStripMenuItem_Click;
            // 
            // gARAToolStripMenuItem
            // 
            gARAToolStripMenuItem.Name = "gARAToolStripMenuItem";
            gARAToolStripMenuItem.Size = new System.Drawing.Size(194, 32);
            gARAToolStripMenuItem.Text = "GARA";
            gARAToolStripMenuItem.Click += gARAToolStripMenuItem_Click;
            // 
            // ccToolStripMenuItem
            // 
            ccToolStripMenuItem.AutoSize = false;
            ccToolStripMenuItem.Name = "ccToolStripMenuItem";
            ccToolStripMenuItem.Size = new System.Drawing.Size(200, 28);
            // 
            // screen
            // 
            screen.AutoSize = false;
            screen.Name = "screen";
            screen.Size = new System.Drawing.Size(200, 28);
            screen.Text = "-";
            // 
            // pAUSAToolStripMenuItem2
            // 
            pAUSAToolStripMenuItem2.BackColor = System.Drawing.Color.OrangeRed;
            pAUSAToolStripMenuItem2.Font = new System.Drawing.Font("Segoe UI", 8.830189F, System.Drawing.FontStyle.Bold);
            pAUSAToolStripMenuItem2.ForeColor = System.Drawing.Color.Black;
            pAUSAToolStripMenuItem2.Name = "pAUSAToolStripMenuItem2";
            pAUSAToolStripMenuItem2.Size = new System.Drawing.Size(72, 28);
            pAUSAToolStripMenuItem2.Text = "PAUSA";
            pAUSAToolStripMenuItem2.Click += pAUSAToolStripMenuItem2_Click;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox1.BackColor = System.Drawing.Color.Transparent;
            groupBox1.BorderColor = System.Drawing.Color.Black;
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox1.Location = new System.Drawing.Point(0, 69);
            groupBox1.Margin = new System.Windows.Forms.Padding(2);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(2);
            groupBox1.Size = new System.Drawing.Size(1347, 130);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 10;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.00101F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.07273F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.20202F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.20202F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.05151F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.470708F));
            tableLayoutPanel1.Controls.Add(nome1, 3, 0);
            tableLayoutPanel1.Controls.Add(TgiroA, 7, 0);
            tableLayoutPanel1.Controls.Add(BestA, 7, 1);
            tableLayoutPanel1.Controls.Add(carIdLabel1, 0, 0);
            tableLayoutPanel1.Controls.Add(PosA, 1, 0);
            tableLayoutPanel1.Controls.Add(Tank1, 3, 1);
            tableLayoutPanel1.Controls.Add(pictureBox1, 4, 0);
            tableLayoutPanel1.Controls.Add(gapA, 6, 1);
            tableLayoutPanel1.Controls.Add(usciteA, 5, 1);
            tableLayoutPanel1.Controls.Add(carPictureA, 2, 0);
            tableLayoutPanel1.Controls.Add(boxLabel1, 4, 1);
            tableLayoutPanel1.Controls.Add(Tsett1A, 8, 1);
            tableLayoutPanel1.Controls.Add(settA, 9, 1);
            tableLayoutPanel1.Controls.Add(pictureBox3, 1, 1);
            tableLayoutPanel1.Controls.Add(pictureBox15, 5, 0);
            tableLayoutPanel1.Controls.Add(giriA, 6, 0);
            tableLayoutPanel1.Controls.Add(TtotA, 8, 0);
            tableLayoutPanel1.Controls.Add(veloA, 9, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(2, 24);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            tableLayoutPanel1.Size = new System.Drawing.Size(1343, 104);
            tableLayoutPanel1.TabIndex = 1;
            tableLayoutPanel1.Paint += tableLayoutPanel1_Paint;
            // 
            // nome1
            // 
            nome1.AutoSize = true;
            nome1.BackColor = System.Drawing.Color.Transparent;
            nome1.Dock = System.Windows.Forms.DockStyle.Fill;
            nome1.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            nome1.ForeColor = System.Drawing.Color.Black;
            nome1.Location = new System.Drawing.Point(239, 0);
            nome1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            nome1.Name = "nome1";
            nome1.Size = new System.Drawing.Size(286, 57);
            nome1.TabIndex = 18;
            nome1.DoubleClick += nome1_Click;
            // 
            // TgiroA
            // 
            TgiroA.AutoSize = true;
            TgiroA.BackColor = System.Drawing.Color.Transparent;
            TgiroA.Dock = System.Windows.Forms.DockStyle.Fill;
            TgiroA.Font = new System.Drawing.Font("Verdana", 33F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            TgiroA.ForeColor = System.Drawing.Color.White;
            TgiroA.Location = new System.Drawing.Point(855, 0);
            TgiroA.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            TgiroA.Name = "TgiroA";
            TgiroA.Size = new System.Drawing.Size(245, 57);
            TgiroA.TabIndex = 12;
            TgiroA.Text = "0.000";
            TgiroA.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BestA
            // 
            BestA.AutoSize = true;
            BestA.BackColor = System.Drawing.Color.Transparent;
            BestA.Cursor = System.Windows.Forms.Cursors.Hand;
            BestA.Dock = System.Windows.Forms.DockStyle.Fill;
            BestA.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BestA.ForeColor = System.Drawing.Color.Teal;
            BestA.Location = new System.Drawing.Point(855, 57);
            BestA.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            BestA.Name = "BestA";
            BestA.Size = new System.Drawing.Size(245, 47);
            BestA.TabIndex = 14;
            BestA.Text = "0.000";
            BestA.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            BestA.DoubleClick += BestA_DoubleClick;
            // 
            // carIdLabel1
            // 
            carIdLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            carIdLabel1.BackColor = System.Drawing.Color.Transparent;
            carIdLabel1.Font = new System.Drawing.Font("Impact", 33F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            carIdLabel1.ForeColor = System.Drawing.Color.Silver;
            carIdLabel1.Location = new System.Drawing.Point(2, 14);
            carIdLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            carIdLabel1.Name = "carIdLabel1";
            tableLayoutPanel1.SetRowSpan(carIdLabel1, 2);
            carIdLabel1.Size = new System.Drawing.Size(39, 75);
            carIdLabel1.TabIndex = 0;
            carIdLabel1.Text = "1";
            carIdLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            carIdLabel1.DoubleClick += label1_Click;
            // 
            // PosA
            // 
            PosA.BackColor = System.Drawing.Color.Transparent;
            PosA.Dock = System.Windows.Forms.DockStyle.Fill;
            PosA.Font = new System.Drawing.Font("Verdana", 24.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            PosA.ForeColor = System.Drawing.Color.White;
            PosA.Location = new System.Drawing.Point(44, 0);
            PosA.Margin = new System.Windows.Forms.Padding(0);
            PosA.Name = "PosA";
            PosA.Size = new System.Drawing.Size(82, 57);
            PosA.TabIndex = 7;
            PosA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            PosA.DoubleClick += PosA_DoubleClick;
            // 
            // Tank1
            // 
            Tank1.AccessibleName = "";
            Tank1.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            Tank1.Dock = System.Windows.Forms.DockStyle.Fill;
            Tank1.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            Tank1.Location = new System.Drawing.Point(239, 59);
            Tank1.Margin = new System.Windows.Forms.Padding(2);
            Tank1.MarqueeAnimationSpeed = 0;
            Tank1.Maximum = 1000;
            Tank1.Name = "Tank1";
            Tank1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            Tank1.Size = new System.Drawing.Size(286, 43);
            Tank1.Step = 100;
            Tank1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            Tank1.TabIndex = 16;
            Tank1.Value = 1000;
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = System.Drawing.Color.Transparent;
            pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox1.Image = Properties.Resources.benza;
            pictureBox1.Location = new System.Drawing.Point(529, 2);
            pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(47, 53);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 17;
            pictureBox1.TabStop = false;
            pictureBox1.Visible = false;
            // 
            // gapA
            // 
            gapA.AutoSize = true;
            gapA.BackColor = System.Drawing.Color.Transparent;
            gapA.Dock = System.Windows.Forms.DockStyle.Fill;
            gapA.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            gapA.ForeColor = System.Drawing.Color.Coral;
            gapA.Location = new System.Drawing.Point(630, 57);
            gapA.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            gapA.Name = "gapA";
            gapA.Size = new System.Drawing.Size(223, 47);
            gapA.TabIndex = 13;
            gapA.Text = "0.000";
            gapA.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // usciteA
            // 
            usciteA.AutoSize = true;
            usciteA.BackColor = System.Drawing.Color.Transparent;
            usciteA.Dock = System.Windows.Forms.DockStyle.Fill;
            usciteA.Font = new System.Drawing.Font("Impact", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            usciteA.ForeColor = System.Drawing.Color.Yellow;
            usciteA.Location = new System.Drawing.Point(580, 57);
            usciteA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            usciteA.Name = "usciteA";
            usciteA.Size = new System.Drawing.Size(47, 47);
            usciteA.TabIndex = 23;
            usciteA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // carPictureA
            // 
            carPictureA.BackColor = System.Drawing.Color.Transparent;
            carPictureA.BackgroundImage = Properties.Resources.Uno;
            carPictureA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            carPictureA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            carPictureA.Dock = System.Windows.Forms.DockStyle.Fill;
            carPictureA.Location = new System.Drawing.Point(128, 2);
            carPictureA.Margin = new System.Windows.Forms.Padding(2);
            carPictureA.Name = "carPictureA";
            tableLayoutPanel1.SetRowSpan(carPictureA, 2);
            carPictureA.Size = new System.Drawing.Size(107, 100);
            carPictureA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            carPictureA.TabIndex = 28;
            carPictureA.TabStop = false;
            carPictureA.DoubleClick += picA_DoubleClick;
            // 
            // boxLabel1
            // 
            boxLabel1.AutoSize = true;
            boxLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            boxLabel1.Font = new System.Drawing.Font("Impact", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            boxLabel1.Location = new System.Drawing.Point(529, 57);
            boxLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            boxLabel1.Name = "boxLabel1";
            boxLabel1.Size = new System.Drawing.Size(47, 47);
            boxLabel1.TabIndex = 29;
            boxLabel1.Text = "0";
            boxLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Tsett1A
            // 
            Tsett1A.AutoSize = true;
            Tsett1A.BackColor = System.Drawing.Color.Transparent;
            Tsett1A.Dock = System.Windows.Forms.DockStyle.Fill;
            Tsett1A.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            Tsett1A.ForeColor = System.Drawing.Color.Gainsboro;
            Tsett1A.Location = new System.Drawing.Point(1102, 57);
            Tsett1A.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            Tsett1A.Name = "Tsett1A";
            Tsett1A.Size = new System.Drawing.Size(143, 47);
            Tsett1A.TabIndex = 11;
            Tsett1A.Text = "0.000";
            Tsett1A.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // settA
            // 
            settA.AutoSize = true;
            settA.BackColor = System.Drawing.Color.Transparent;
            settA.Dock = System.Windows.Forms.DockStyle.Fill;
            settA.Font = new System.Drawing.Font("Verdana", 21.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            settA.ForeColor = System.Drawing.Color.Khaki;
            settA.Location = new System.Drawing.Point(1248, 57);
            settA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            settA.Name = "settA";
            settA.Size = new System.Drawing.Size(93, 47);
            settA.TabIndex = 15;
            settA.Text = "0";
            settA.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox3
            // 
            pictureBox3.BackColor = System.Drawing.Color.Transparent;
            pictureBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox3.Image = Properties.Resources.bandiera;
            pictureBox3.Location = new System.Drawing.Point(46, 59);
            pictureBox3.Margin = new System.Windows.Forms.Padding(2);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(78, 43);
            pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox3.TabIndex = 20;
            pictureBox3.TabStop = false;
            pictureBox3.Visible = false;
            // 
            // pictureBox15
            // 
            pictureBox15.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox15.Image = (System.Drawing.Image)resources.GetObject("pictureBox15.Image");
            pictureBox15.Location = new System.Drawing.Point(582, 4);
            pictureBox15.Margin = new System.Windows.Forms.Padding(4);
            pictureBox15.Name = "pictureBox15";
            pictureBox15.Size = new System.Drawing.Size(43, 49);
            pictureBox15.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox15.TabIndex = 31;
            pictureBox15.TabStop = false;
            pictureBox15.Visible = false;
            // 
            // giriA
            // 
            giriA.AutoSize = true;
            giriA.BackColor = System.Drawing.Color.Transparent;
            giriA.Cursor = System.Windows.Forms.Cursors.Hand;
            giriA.Dock = System.Windows.Forms.DockStyle.Fill;
            giriA.Font = new System.Drawing.Font("Verdana", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            giriA.ForeColor = System.Drawing.Color.WhiteSmoke;
            giriA.Location = new System.Drawing.Point(629, 0);
            giriA.Margin = new System.Windows.Forms.Padding(0);
            giriA.Name = "giriA";
            giriA.Size = new System.Drawing.Size(225, 57);
            giriA.TabIndex = 19;
            giriA.Text = "0";
            giriA.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            giriA.DoubleClick += giriA_DoubleClick;
            // 
            // TtotA
            // 
            TtotA.AutoSize = true;
            TtotA.BackColor = System.Drawing.Color.Transparent;
            TtotA.Dock = System.Windows.Forms.DockStyle.Bottom;
            TtotA.Font = new System.Drawing.Font("Verdana", 19.2F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            TtotA.ForeColor = System.Drawing.Color.FromArgb(255, 255, 128);
            TtotA.Location = new System.Drawing.Point(1103, 17);
            TtotA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            TtotA.Name = "TtotA";
            TtotA.Size = new System.Drawing.Size(141, 40);
            TtotA.TabIndex = 10;
            TtotA.Text = "0.000";
            TtotA.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // veloA
            // 
            veloA.AutoSize = true;
            veloA.BackColor = System.Drawing.Color.Transparent;
            veloA.Dock = System.Windows.Forms.DockStyle.Fill;
            veloA.Font = new System.Drawing.Font("Impact", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            veloA.Location = new System.Drawing.Point(1248, 0);
            veloA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            veloA.Name = "veloA";
            veloA.Size = new System.Drawing.Size(93, 57);
            veloA.TabIndex = 30;
            veloA.Text = "-";
            veloA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox2.BackColor = System.Drawing.Color.Transparent;
            groupBox2.BorderColor = System.Drawing.Color.Black;
            groupBox2.Controls.Add(tableLayoutPanel2);
            groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox2.Location = new System.Drawing.Point(0, 198);
            groupBox2.Margin = new System.Windows.Forms.Padding(2);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new System.Windows.Forms.Padding(2);
            groupBox2.Size = new System.Drawing.Size(1347, 130);
            groupBox2.TabIndex = 7;
            groupBox2.TabStop = false;
            groupBox2.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel2.ColumnCount = 10;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.00101F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.07273F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.20202F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.20202F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.05152F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.470707F));
            tableLayoutPanel2.Controls.Add(nome2, 3, 0);
            tableLayoutPanel2.Controls.Add(TgiroB, 7, 0);
            tableLayoutPanel2.Controls.Add(BestB, 7, 1);
            tableLayoutPanel2.Controls.Add(carIdLabel2, 0, 0);
            tableLayoutPanel2.Controls.Add(PosB, 1, 0);
            tableLayoutPanel2.Controls.Add(gapB, 6, 1);
            tableLayoutPanel2.Controls.Add(usciteB, 5, 1);
            tableLayoutPanel2.Controls.Add(carPictureB, 2, 0);
            tableLayoutPanel2.Controls.Add(Tank2, 3, 1);
            tableLayoutPanel2.Controls.Add(boxLabel2, 4, 1);
            tableLayoutPanel2.Controls.Add(Tsett1B, 8, 1);
            tableLayoutPanel2.Controls.Add(settB, 9, 1);
            tableLayoutPanel2.Controls.Add(pictureBox4, 1, 1);
            tableLayoutPanel2.Controls.Add(pictureBox2, 4, 0);
            tableLayoutPanel2.Controls.Add(pictureBox16, 5, 0);
            tableLayoutPanel2.Controls.Add(giriB, 6, 0);
            tableLayoutPanel2.Controls.Add(TtotB, 8, 0);
            tableLayoutPanel2.Controls.Add(veloB, 9, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(2, 24);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            tableLayoutPanel2.Size = new System.Drawing.Size(1343, 104);
            tableLayoutPanel2.TabIndex = 1;
            // 
            // nome2
            // 
            nome2.AutoSize = true;
            nome2.BackColor = System.Drawing.Color.Transparent;
            nome2.Dock = System.Windows.Forms.DockStyle.Fill;
            nome2.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            nome2.ForeColor = System.Drawing.Color.Black;
            nome2.Location = new System.Drawing.Point(239, 0);
            nome2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            nome2.Name = "nome2";
            nome2.Size = new System.Drawing.Size(286, 57);
            nome2.TabIndex = 18;
            nome2.DoubleClick += nome2_Click;
            // 
            // TgiroB
            // 
            TgiroB.AutoSize = true;
            TgiroB.BackColor = System.Drawing.Color.Transparent;
            TgiroB.Dock = System.Windows.Forms.DockStyle.Fill;
            TgiroB.Font = new System.Drawing.Font("Verdana", 33F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            TgiroB.ForeColor = System.Drawing.Color.White;
            TgiroB.Location = new System.Drawing.Point(855, 0);
            TgiroB.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            TgiroB.Name = "TgiroB";
            TgiroB.Size = new System.Drawing.Size(245, 57);
            TgiroB.TabIndex = 12;
            TgiroB.Text = "0.000";
            TgiroB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BestB
            // 
            BestB.AutoSize = true;
            BestB.BackColor = System.Drawing.Color.Transparent;
            BestB.Cursor = System.Windows.Forms.Cursors.Hand;
            BestB.Dock = System.Windows.Forms.DockStyle.Fill;
            BestB.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BestB.ForeColor = System.Drawing.Color.Teal;
            BestB.Location = new System.Drawing.Point(855, 57);
            BestB.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            BestB.Name = "BestB";
            BestB.Size = new System.Drawing.Size(245, 47);
            BestB.TabIndex = 14;
            BestB.Text = "0.000";
            BestB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            BestB.DoubleClick += BestB_DoubleClick;
            // 
            // carIdLabel2
            // 
            carIdLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            carIdLabel2.BackColor = System.Drawing.Color.Transparent;
            carIdLabel2.Font = new System.Drawing.Font("Impact", 33F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            carIdLabel2.ForeColor = System.Drawing.Color.Silver;
            carIdLabel2.Location = new System.Drawing.Point(2, 14);
            carIdLabel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            carIdLabel2.Name = "carIdLabel2";
            tableLayoutPanel2.SetRowSpan(carIdLabel2, 2);
            carIdLabel2.Size = new System.Drawing.Size(39, 75);
            carIdLabel2.TabIndex = 0;
            carIdLabel2.Text = "2";
            carIdLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            carIdLabel2.DoubleClick += label10_DoubleClick;
            // 
            // PosB
            // 
            PosB.BackColor = System.Drawing.Color.Transparent;
            PosB.Dock = System.Windows.Forms.DockStyle.Fill;
            PosB.Font = new System.Drawing.Font("Verdana", 24.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            PosB.ForeColor = System.Drawing.Color.White;
            PosB.Location = new System.Drawing.Point(44, 0);
            PosB.Margin = new System.Windows.Forms.Padding(0);
            PosB.Name = "PosB";
            PosB.Size = new System.Drawing.Size(82, 57);
            PosB.TabIndex = 7;
            PosB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            PosB.DoubleClick += PosA_DoubleClick;
            // 
            // gapB
            // 
            gapB.AutoSize = true;
            gapB.BackColor = System.Drawing.Color.Transparent;
            gapB.Dock = System.Windows.Forms.DockStyle.Fill;
            gapB.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            gapB.ForeColor = System.Drawing.Color.Coral;
            gapB.Location = new System.Drawing.Point(630, 57);
            gapB.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            gapB.Name = "gapB";
            gapB.Size = new System.Drawing.Size(223, 47);
            gapB.TabIndex = 13;
            gapB.Text = "0.000";
            gapB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // usciteB
            // 
            usciteB.AutoSize = true;
            usciteB.BackColor = System.Drawing.Color.Transparent;
            usciteB.Dock = System.Windows.Forms.DockStyle.Fill;
            usciteB.Font = new System.Drawing.Font("Impact", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            usciteB.ForeColor = System.Drawing.Color.Yellow;
            usciteB.Location = new System.Drawing.Point(580, 57);
            usciteB.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            usciteB.Name = "usciteB";
            usciteB.Size = new System.Drawing.Size(47, 47);
            usciteB.TabIndex = 22;
            usciteB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // carPictureB
            // 
            carPictureB.BackColor = System.Drawing.Color.Transparent;
            carPictureB.BackgroundImage = Properties.Resources.due;
            carPictureB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            carPictureB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            carPictureB.Dock = System.Windows.Forms.DockStyle.Fill;
            carPictureB.Location = new System.Drawing.Point(128, 2);
            carPictureB.Margin = new System.Windows.Forms.Padding(2);
            carPictureB.Name = "carPictureB";
            tableLayoutPanel2.SetRowSpan(carPictureB, 2);
            carPictureB.Size = new System.Drawing.Size(107, 100);
            carPictureB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            carPictureB.TabIndex = 23;
            carPictureB.TabStop = false;
            carPictureB.DoubleClick += picB_DoubleClick;
            // 
            // Tank2
            // 
            Tank2.AccessibleName = "";
            Tank2.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            Tank2.Dock = System.Windows.Forms.DockStyle.Fill;
            Tank2.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            Tank2.Location = new System.Drawing.Point(239, 59);
            Tank2.Margin = new System.Windows.Forms.Padding(2);
            Tank2.MarqueeAnimationSpeed = 0;
            Tank2.Maximum = 1000;
            Tank2.Name = "Tank2";
            Tank2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            Tank2.Size = new System.Drawing.Size(286, 43);
            Tank2.Step = 100;
            Tank2.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            Tank2.TabIndex = 21;
            Tank2.Value = 1000;
            // 
            // boxLabel2
            // 
            boxLabel2.AutoSize = true;
            boxLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            boxLabel2.Font = new System.Drawing.Font("Impact", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            boxLabel2.Location = new System.Drawing.Point(529, 57);
            boxLabel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            boxLabel2.Name = "boxLabel2";
            boxLabel2.Size = new System.Drawing.Size(47, 47);
            boxLabel2.TabIndex = 30;
            boxLabel2.Text = "0";
            boxLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Tsett1B
            // 
            Tsett1B.AutoSize = true;
            Tsett1B.BackColor = System.Drawing.Color.Transparent;
            Tsett1B.Dock = System.Windows.Forms.DockStyle.Fill;
            Tsett1B.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            Tsett1B.ForeColor = System.Drawing.Color.Gainsboro;
            Tsett1B.Location = new System.Drawing.Point(1102, 57);
            Tsett1B.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            Tsett1B.Name = "Tsett1B";
            Tsett1B.Size = new System.Drawing.Size(143, 47);
            Tsett1B.TabIndex = 11;
            Tsett1B.Text = "0.000";
            Tsett1B.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // settB
            // 
            settB.AutoSize = true;
            settB.BackColor = System.Drawing.Color.Transparent;
            settB.Dock = System.Windows.Forms.DockStyle.Fill;
            settB.Font = new System.Drawing.Font("Verdana", 21.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            settB.ForeColor = System.Drawing.Color.Khaki;
            settB.Location = new System.Drawing.Point(1248, 57);
            settB.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            settB.Name = "settB";
            settB.Size = new System.Drawing.Size(93, 47);
            settB.TabIndex = 15;
            settB.Text = "0";
            settB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox4
            // 
            pictureBox4.BackColor = System.Drawing.Color.Transparent;
            pictureBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox4.Image = Properties.Resources.bandiera;
            pictureBox4.Location = new System.Drawing.Point(46, 59);
            pictureBox4.Margin = new System.Windows.Forms.Padding(2);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(78, 43);
            pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox4.TabIndex = 21;
            pictureBox4.TabStop = false;
            pictureBox4.Visible = false;
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = System.Drawing.Color.Transparent;
            pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox2.Image = Properties.Resources.benza;
            pictureBox2.Location = new System.Drawing.Point(529, 2);
            pictureBox2.Margin = new System.Windows.Forms.Padding(2);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(47, 53);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox2.TabIndex = 17;
            pictureBox2.TabStop = false;
            pictureBox2.Visible = false;
            // 
            // pictureBox16
            // 
            pictureBox16.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox16.Image = (System.Drawing.Image)resources.GetObject("pictureBox16.Image");
            pictureBox16.Location = new System.Drawing.Point(582, 4);
            pictureBox16.Margin = new System.Windows.Forms.Padding(4);
            pictureBox16.Name = "pictureBox16";
            pictureBox16.Size = new System.Drawing.Size(43, 49);
            pictureBox16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox16.TabIndex = 32;
            pictureBox16.TabStop = false;
            pictureBox16.Visible = false;
            // 
            // giriB
            // 
            giriB.AutoSize = true;
            giriB.BackColor = System.Drawing.Color.Transparent;
            giriB.Cursor = System.Windows.Forms.Cursors.Hand;
            giriB.Dock = System.Windows.Forms.DockStyle.Fill;
            giriB.Font = new System.Drawing.Font("Verdana", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            giriB.ForeColor = System.Drawing.Color.WhiteSmoke;
            giriB.Location = new System.Drawing.Point(629, 0);
            giriB.Margin = new System.Windows.Forms.Padding(0);
            giriB.Name = "giriB";
            giriB.Size = new System.Drawing.Size(225, 57);
            giriB.TabIndex = 20;
            giriB.Text = "0";
            giriB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            giriB.DoubleClick += giriB_DoubleClick;
            // 
            // TtotB
            // 
            TtotB.AutoSize = true;
            TtotB.BackColor = System.Drawing.Color.Transparent;
            TtotB.Dock = System.Windows.Forms.DockStyle.Bottom;
            TtotB.Font = new System.Drawing.Font("Verdana", 19.2F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            TtotB.ForeColor = System.Drawing.Color.FromArgb(255, 255, 128);
            TtotB.Location = new System.Drawing.Point(1103, 17);
            TtotB.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            TtotB.Name = "TtotB";
            TtotB.Size = new System.Drawing.Size(141, 40);
            TtotB.TabIndex = 10;
            TtotB.Text = "0.000";
            TtotB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // veloB
            // 
            veloB.AutoSize = true;
            veloB.Dock = System.Windows.Forms.DockStyle.Fill;
            veloB.Font = new System.Drawing.Font("Impact", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            veloB.Location = new System.Drawing.Point(1248, 0);
            veloB.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            veloB.Name = "veloB";
            veloB.Size = new System.Drawing.Size(93, 57);
            veloB.TabIndex = 31;
            veloB.Text = "-";
            veloB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // titoligbox
            // 
            titoligbox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            titoligbox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            titoligbox.BackColor = System.Drawing.Color.Transparent;
            titoligbox.Controls.Add(Orologio);
            titoligbox.Controls.Add(tableLayoutPanel3);
            titoligbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            titoligbox.Location = new System.Drawing.Point(-1, 18);
            titoligbox.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            titoligbox.Name = "titoligbox";
            titoligbox.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
            titoligbox.Size = new System.Drawing.Size(1347, 68);
            titoligbox.TabIndex = 8;
            titoligbox.TabStop = false;
            titoligbox.Enter += titoligbox_Enter;
            // 
            // Orologio
            // 
            Orologio.BackColor = System.Drawing.Color.Transparent;
            Orologio.Font = new System.Drawing.Font("GF Vienna heavy", 30F, System.Drawing.FontStyle.Bold);
            Orologio.ForeColor = System.Drawing.Color.White;
            Orologio.Location = new System.Drawing.Point(4, 18);
            Orologio.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            Orologio.Name = "Orologio";
            Orologio.Size = new System.Drawing.Size(536, 54);
            Orologio.TabIndex = 13;
            Orologio.Text = "00:00:00";
            Orologio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Orologio.Visible = false;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.ColumnCount = 10;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.00101F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.07273F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.20202F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.20202F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.05151F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.470707F));
            tableLayoutPanel3.Controls.Add(pictureBox13, 4, 0);
            tableLayoutPanel3.Controls.Add(label9, 9, 0);
            tableLayoutPanel3.Controls.Add(label6, 6, 0);
            tableLayoutPanel3.Controls.Add(label5, 3, 0);
            tableLayoutPanel3.Controls.Add(label4, 1, 0);
            tableLayoutPanel3.Controls.Add(label2, 0, 0);
            tableLayoutPanel3.Controls.Add(label7, 7, 0);
            tableLayoutPanel3.Controls.Add(label8, 8, 0);
            tableLayoutPanel3.Controls.Add(pictureBox14, 5, 0);
            tableLayoutPanel3.Controls.Add(timeLeft, 2, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(2, 23);
            tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(2);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            tableLayoutPanel3.Size = new System.Drawing.Size(1343, 43);
            tableLayoutPanel3.TabIndex = 1;
            // 
            // pictureBox13
            // 
            pictureBox13.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox13.Image = Properties.Resources.benza;
            pictureBox13.Location = new System.Drawing.Point(529, 2);
            pictureBox13.Margin = new System.Windows.Forms.Padding(2);
            pictureBox13.Name = "pictureBox13";
            pictureBox13.Size = new System.Drawing.Size(47, 44);
            pictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox13.TabIndex = 16;
            pictureBox13.TabStop = false;
            pictureBox13.Visible = false;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.BackColor = System.Drawing.Color.Transparent;
            label9.Dock = System.Windows.Forms.DockStyle.Fill;
            label9.Font = new System.Drawing.Font("Impact", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label9.ForeColor = System.Drawing.Color.FromArgb(255, 192, 128);
            label9.Location = new System.Drawing.Point(1248, 0);
            label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(93, 48);
            label9.TabIndex = 14;
            label9.Text = "Km/h-S";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.BackColor = System.Drawing.Color.Transparent;
            label6.Cursor = System.Windows.Forms.Cursors.Default;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Font = new System.Drawing.Font("Impact", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.ForeColor = System.Drawing.Color.FromArgb(255, 192, 128);
            label6.Location = new System.Drawing.Point(631, 0);
            label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(221, 48);
            label6.TabIndex = 14;
            label6.Text = "Giri / Distacco";
            label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.Cursor = System.Windows.Forms.Cursors.Default;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Font = new System.Drawing.Font("Impact", 18F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            label5.ForeColor = System.Drawing.Color.FromArgb(255, 192, 128);
            label5.Location = new System.Drawing.Point(239, 0);
            label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(286, 48);
            label5.TabIndex = 13;
            label5.Text = "Pilota";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Font = new System.Drawing.Font("Impact", 18F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            label4.ForeColor = System.Drawing.Color.FromArgb(255, 192, 128);
            label4.Location = new System.Drawing.Point(53, 0);
            label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(71, 48);
            label4.TabIndex = 12;
            label4.Text = "Pos";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Font = new System.Drawing.Font("Impact", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.Color.FromArgb(255, 192, 128);
            label2.Location = new System.Drawing.Point(2, 0);
            label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(47, 48);
            label2.TabIndex = 13;
            label2.Text = "ID";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.BackColor = System.Drawing.Color.Transparent;
            label7.Cursor = System.Windows.Forms.Cursors.Default;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Font = new System.Drawing.Font("Impact", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label7.ForeColor = System.Drawing.Color.FromArgb(255, 192, 128);
            label7.Location = new System.Drawing.Point(856, 0);
            label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(243, 48);
            label7.TabIndex = 15;
            label7.Text = "Ultimo/Migl.";
            label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.Dock = System.Windows.Forms.DockStyle.Fill;
            label8.Font = new System.Drawing.Font("Impact", 13.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label8.ForeColor = System.Drawing.Color.FromArgb(255, 192, 128);
            label8.Location = new System.Drawing.Point(1103, 0);
            label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(141, 48);
            label8.TabIndex = 13;
            label8.Text = "Intert./ d.g.m.";
            label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox14
            // 
            pictureBox14.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox14.Image = Properties.Resources.Uscite;
            pictureBox14.Location = new System.Drawing.Point(580, 2);
            pictureBox14.Margin = new System.Windows.Forms.Padding(2);
            pictureBox14.Name = "pictureBox14";
            pictureBox14.Size = new System.Drawing.Size(47, 44);
            pictureBox14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox14.TabIndex = 17;
            pictureBox14.TabStop = false;
            pictureBox14.Visible = false;
            // 
            // timeLeft
            // 
            timeLeft.AutoSize = true;
            timeLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            timeLeft.Font = new System.Drawing.Font("Impact", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            timeLeft.Location = new System.Drawing.Point(128, 0);
            timeLeft.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            timeLeft.Name = "timeLeft";
            timeLeft.Size = new System.Drawing.Size(107, 48);
            timeLeft.TabIndex = 18;
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Interval = 70;
            timer1.Tick += timer1_Tick;
            // 
            // groupBox3
            // 
            groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox3.BackColor = System.Drawing.Color.Transparent;
            groupBox3.BorderColor = System.Drawing.Color.Black;
            groupBox3.Controls.Add(tableLayoutPanel4);
            groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox3.Location = new System.Drawing.Point(0, 328);
            groupBox3.Margin = new System.Windows.Forms.Padding(2);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new System.Windows.Forms.Padding(2);
            groupBox3.Size = new System.Drawing.Size(1347, 130);
            groupBox3.TabIndex = 9;
            groupBox3.TabStop = false;
            groupBox3.Visible = false;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.AutoSize = true;
            tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel4.ColumnCount = 10;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.00101F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.07273F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.20202F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.20202F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.05151F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.470708F));
            tableLayoutPanel4.Controls.Add(nome3, 3, 0);
            tableLayoutPanel4.Controls.Add(TgiroC, 7, 0);
            tableLayoutPanel4.Controls.Add(BestC, 7, 1);
            tableLayoutPanel4.Controls.Add(carIdLabel3, 0, 0);
            tableLayoutPanel4.Controls.Add(PosC, 1, 0);
            tableLayoutPanel4.Controls.Add(gapC, 6, 1);
            tableLayoutPanel4.Controls.Add(usciteC, 5, 1);
            tableLayoutPanel4.Controls.Add(carPictureC, 2, 0);
            tableLayoutPanel4.Controls.Add(Tank3, 3, 1);
            tableLayoutPanel4.Controls.Add(boxLabel3, 4, 1);
            tableLayoutPanel4.Controls.Add(Tsett1C, 8, 1);
            tableLayoutPanel4.Controls.Add(settC, 9, 1);
            tableLayoutPanel4.Controls.Add(pictureBox5, 1, 1);
            tableLayoutPanel4.Controls.Add(pictureBox6, 4, 0);
            tableLayoutPanel4.Controls.Add(pictureBox17, 5, 0);
            tableLayoutPanel4.Controls.Add(giriC, 6, 0);
            tableLayoutPanel4.Controls.Add(TtotC, 8, 0);
            tableLayoutPanel4.Controls.Add(veloC, 9, 0);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(2, 24);
            tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(2);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 2;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            tableLayoutPanel4.Size = new System.Drawing.Size(1343, 104);
            tableLayoutPanel4.TabIndex = 1;
            // 
            // nome3
            // 
            nome3.AutoSize = true;
            nome3.BackColor = System.Drawing.Color.Transparent;
            nome3.Dock = System.Windows.Forms.DockStyle.Fill;
            nome3.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            nome3.ForeColor = System.Drawing.Color.Black;
            nome3.Location = new System.Drawing.Point(239, 0);
            nome3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            nome3.Name = "nome3";
            nome3.Size = new System.Drawing.Size(286, 57);
            nome3.TabIndex = 18;
            nome3.DoubleClick += nome3_Click;
            // 
            // TgiroC
            // 
            TgiroC.AutoSize = true;
            TgiroC.BackColor = System.Drawing.Color.Transparent;
            TgiroC.Dock = System.Windows.Forms.DockStyle.Fill;
            TgiroC.Font = new System.Drawing.Font("Verdana", 33F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            TgiroC.ForeColor = System.Drawing.Color.White;
            TgiroC.Location = new System.Drawing.Point(855, 0);
            TgiroC.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            TgiroC.Name = "TgiroC";
            TgiroC.Size = new System.Drawing.Size(245, 57);
            TgiroC.TabIndex = 12;
            TgiroC.Text = "0.000";
            TgiroC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BestC
            // 
            BestC.AutoSize = true;
            BestC.BackColor = System.Drawing.Color.Transparent;
            BestC.Cursor = System.Windows.Forms.Cursors.Hand;
            BestC.Dock = System.Windows.Forms.DockStyle.Fill;
            BestC.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BestC.ForeColor = System.Drawing.Color.Teal;
            BestC.Location = new System.Drawing.Point(855, 57);
            BestC.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            BestC.Name = "BestC";
            BestC.Size = new System.Drawing.Size(245, 47);
            BestC.TabIndex = 14;
            BestC.Text = "0.000";
            BestC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            BestC.DoubleClick += BestC_DoubleClick;
            // 
            // carIdLabel3
            // 
            carIdLabel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            carIdLabel3.BackColor = System.Drawing.Color.Transparent;
            carIdLabel3.Font = new System.Drawing.Font("Impact", 33F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            carIdLabel3.ForeColor = System.Drawing.Color.Silver;
            carIdLabel3.Location = new System.Drawing.Point(2, 14);
            carIdLabel3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            carIdLabel3.Name = "carIdLabel3";
            tableLayoutPanel4.SetRowSpan(carIdLabel3, 2);
            carIdLabel3.Size = new System.Drawing.Size(39, 75);
            carIdLabel3.TabIndex = 0;
            carIdLabel3.Text = "3";
            carIdLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            carIdLabel3.DoubleClick += label16_Click;
            // 
            // PosC
            // 
            PosC.BackColor = System.Drawing.Color.Transparent;
            PosC.Dock = System.Windows.Forms.DockStyle.Fill;
            PosC.Font = new System.Drawing.Font("Verdana", 24.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            PosC.ForeColor = System.Drawing.Color.White;
            PosC.Location = new System.Drawing.Point(44, 0);
            PosC.Margin = new System.Windows.Forms.Padding(0);
            PosC.Name = "PosC";
            PosC.Size = new System.Drawing.Size(82, 57);
            PosC.TabIndex = 7;
            PosC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            PosC.DoubleClick += PosA_DoubleClick;
            // 
            // gapC
            // 
            gapC.AutoSize = true;
            gapC.BackColor = System.Drawing.Color.Transparent;
            gapC.Dock = System.Windows.Forms.DockStyle.Fill;
            gapC.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            gapC.ForeColor = System.Drawing.Color.Coral;
            gapC.Location = new System.Drawing.Point(630, 57);
            gapC.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            gapC.Name = "gapC";
            gapC.Size = new System.Drawing.Size(223, 47);
            gapC.TabIndex = 13;
            gapC.Text = "0.000";
            gapC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // usciteC
            // 
            usciteC.AutoSize = true;
            usciteC.BackColor = System.Drawing.Color.Transparent;
            usciteC.Dock = System.Windows.Forms.DockStyle.Fill;
            usciteC.Font = new System.Drawing.Font("Impact", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            usciteC.ForeColor = System.Drawing.Color.Yellow;
            usciteC.Location = new System.Drawing.Point(580, 57);
            usciteC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            usciteC.Name = "usciteC";
            usciteC.Size = new System.Drawing.Size(47, 47);
            usciteC.TabIndex = 22;
            usciteC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // carPictureC
            // 
            carPictureC.BackColor = System.Drawing.Color.Transparent;
            carPictureC.BackgroundImage = Properties.Resources.tre;
            carPictureC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            carPictureC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            carPictureC.Dock = System.Windows.Forms.DockStyle.Fill;
            carPictureC.Location = new System.Drawing.Point(128, 2);
            carPictureC.Margin = new System.Windows.Forms.Padding(2);
            carPictureC.Name = "carPictureC";
            tableLayoutPanel4.SetRowSpan(carPictureC, 2);
            carPictureC.Size = new System.Drawing.Size(107, 100);
            carPictureC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            carPictureC.TabIndex = 23;
            carPictureC.TabStop = false;
            carPictureC.DoubleClick += picC_DoubleClick;
            // 
            // Tank3
            // 
            Tank3.AccessibleName = "";
            Tank3.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            Tank3.Dock = System.Windows.Forms.DockStyle.Fill;
            Tank3.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            Tank3.Location = new System.Drawing.Point(239, 59);
            Tank3.Margin = new System.Windows.Forms.Padding(2);
            Tank3.MarqueeAnimationSpeed = 0;
            Tank3.Maximum = 1000;
            Tank3.Name = "Tank3";
            Tank3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            Tank3.Size = new System.Drawing.Size(286, 43);
            Tank3.Step = 100;
            Tank3.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            Tank3.TabIndex = 21;
            Tank3.Value = 1000;
            // 
            // boxLabel3
            // 
            boxLabel3.AutoSize = true;
            boxLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            boxLabel3.Font = new System.Drawing.Font("Impact", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            boxLabel3.Location = new System.Drawing.Point(529, 57);
            boxLabel3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            boxLabel3.Name = "boxLabel3";
            boxLabel3.Size = new System.Drawing.Size(47, 47);
            boxLabel3.TabIndex = 30;
            boxLabel3.Text = "0";
            boxLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Tsett1C
            // 
            Tsett1C.AutoSize = true;
            Tsett1C.BackColor = System.Drawing.Color.Transparent;
            Tsett1C.Dock = System.Windows.Forms.DockStyle.Fill;
            Tsett1C.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            Tsett1C.ForeColor = System.Drawing.Color.Gainsboro;
            Tsett1C.Location = new System.Drawing.Point(1102, 57);
            Tsett1C.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            Tsett1C.Name = "Tsett1C";
            Tsett1C.Size = new System.Drawing.Size(143, 47);
            Tsett1C.TabIndex = 11;
            Tsett1C.Text = "0.000";
            Tsett1C.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // settC
            // 
            settC.AutoSize = true;
            settC.BackColor = System.Drawing.Color.Transparent;
            settC.Dock = System.Windows.Forms.DockStyle.Fill;
            settC.Font = new System.Drawing.Font("Verdana", 21.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            settC.ForeColor = System.Drawing.Color.Khaki;
            settC.Location = new System.Drawing.Point(1248, 57);
            settC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            settC.Name = "settC";
            settC.Size = new System.Drawing.Size(93, 47);
            settC.TabIndex = 15;
            settC.Text = "0";
            settC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox5
            // 
            pictureBox5.BackColor = System.Drawing.Color.Transparent;
            pictureBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox5.Image = Properties.Resources.bandiera;
            pictureBox5.Location = new System.Drawing.Point(46, 59);
            pictureBox5.Margin = new System.Windows.Forms.Padding(2);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new System.Drawing.Size(78, 43);
            pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox5.TabIndex = 21;
            pictureBox5.TabStop = false;
            pictureBox5.Visible = false;
            // 
            // pictureBox6
            // 
            pictureBox6.BackColor = System.Drawing.Color.Transparent;
            pictureBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox6.Image = Properties.Resources.benza;
            pictureBox6.Location = new System.Drawing.Point(529, 2);
            pictureBox6.Margin = new System.Windows.Forms.Padding(2);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new System.Drawing.Size(47, 53);
            pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox6.TabIndex = 17;
            pictureBox6.TabStop = false;
            pictureBox6.Visible = false;
            // 
            // pictureBox17
            // 
            pictureBox17.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox17.Image = (System.Drawing.Image)resources.GetObject("pictureBox17.Image");
            pictureBox17.Location = new System.Drawing.Point(582, 4);
            pictureBox17.Margin = new System.Windows.Forms.Padding(4);
            pictureBox17.Name = "pictureBox17";
            pictureBox17.Size = new System.Drawing.Size(43, 49);
            pictureBox17.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox17.TabIndex = 32;
            pictureBox17.TabStop = false;
            pictureBox17.Visible = false;
            // 
            // giriC
            // 
            giriC.AutoSize = true;
            giriC.BackColor = System.Drawing.Color.Transparent;
            giriC.Cursor = System.Windows.Forms.Cursors.Hand;
            giriC.Dock = System.Windows.Forms.DockStyle.Fill;
            giriC.Font = new System.Drawing.Font("Verdana", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            giriC.ForeColor = System.Drawing.Color.WhiteSmoke;
            giriC.Location = new System.Drawing.Point(629, 0);
            giriC.Margin = new System.Windows.Forms.Padding(0);
            giriC.Name = "giriC";
            giriC.Size = new System.Drawing.Size(225, 57);
            giriC.TabIndex = 20;
            giriC.Text = "0";
            giriC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            giriC.DoubleClick += giriC_DoubleClick;
            // 
            // TtotC
            // 
            TtotC.AutoSize = true;
            TtotC.BackColor = System.Drawing.Color.Transparent;
            TtotC.Dock = System.Windows.Forms.DockStyle.Bottom;
            TtotC.Font = new System.Drawing.Font("Verdana", 19.2F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            TtotC.ForeColor = System.Drawing.Color.FromArgb(255, 255, 128);
            TtotC.Location = new System.Drawing.Point(1103, 17);
            TtotC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            TtotC.Name = "TtotC";
            TtotC.Size = new System.Drawing.Size(141, 40);
            TtotC.TabIndex = 10;
            TtotC.Text = "0.000";
            TtotC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // veloC
            // 
            veloC.AutoSize = true;
            veloC.Dock = System.Windows.Forms.DockStyle.Fill;
            veloC.Font = new System.Drawing.Font("Impact", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            veloC.Location = new System.Drawing.Point(1248, 0);
            veloC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            veloC.Name = "veloC";
            veloC.Size = new System.Drawing.Size(93, 57);
            veloC.TabIndex = 31;
            veloC.Text = "-";
            veloC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox4.BackColor = System.Drawing.Color.Transparent;
            groupBox4.BorderColor = System.Drawing.Color.Black;
            groupBox4.Controls.Add(tableLayoutPanel5);
            groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox4.Location = new System.Drawing.Point(0, 457);
            groupBox4.Margin = new System.Windows.Forms.Padding(2);
            groupBox4.Name = "groupBox4";
            groupBox4.Padding = new System.Windows.Forms.Padding(2);
            groupBox4.Size = new System.Drawing.Size(1347, 130);
            groupBox4.TabIndex = 10;
            groupBox4.TabStop = false;
            groupBox4.Visible = false;
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.AutoSize = true;
            tableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel5.ColumnCount = 10;
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.00101F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.07273F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.20202F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.20202F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.05151F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.470708F));
            tableLayoutPanel5.Controls.Add(nome4, 3, 0);
            tableLayoutPanel5.Controls.Add(TgiroD, 7, 0);
            tableLayoutPanel5.Controls.Add(BestD, 7, 1);
            tableLayoutPanel5.Controls.Add(carIdLabel4, 0, 0);
            tableLayoutPanel5.Controls.Add(Tank4, 3, 1);
            tableLayoutPanel5.Controls.Add(PosD, 1, 0);
            tableLayoutPanel5.Controls.Add(gapD, 6, 1);
            tableLayoutPanel5.Controls.Add(usciteD, 5, 1);
            tableLayoutPanel5.Controls.Add(carPictureD, 2, 0);
            tableLayoutPanel5.Controls.Add(boxLabel4, 4, 1);
            tableLayoutPanel5.Controls.Add(Tsett1D, 8, 1);
            tableLayoutPanel5.Controls.Add(settD, 9, 1);
            tableLayoutPanel5.Controls.Add(pictureBox7, 1, 1);
            tableLayoutPanel5.Controls.Add(pictureBox8, 4, 0);
            tableLayoutPanel5.Controls.Add(pictureBox18, 5, 0);
            tableLayoutPanel5.Controls.Add(giriD, 6, 0);
            tableLayoutPanel5.Controls.Add(TtotD, 8, 0);
            tableLayoutPanel5.Controls.Add(veloD, 9, 0);
            tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel5.Location = new System.Drawing.Point(2, 24);
            tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(2);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 2;
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            tableLayoutPanel5.Size = new System.Drawing.Size(1343, 104);
            tableLayoutPanel5.TabIndex = 1;
            // 
            // nome4
            // 
            nome4.AutoSize = true;
            nome4.BackColor = System.Drawing.Color.Transparent;
            nome4.Dock = System.Windows.Forms.DockStyle.Fill;
            nome4.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            nome4.ForeColor = System.Drawing.Color.DimGray;
            nome4.Location = new System.Drawing.Point(239, 0);
            nome4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            nome4.Name = "nome4";
            nome4.Size = new System.Drawing.Size(286, 57);
            nome4.TabIndex = 18;
            nome4.DoubleClick += nome4_Click;
            // 
            // TgiroD
            // 
            TgiroD.AutoSize = true;
            TgiroD.BackColor = System.Drawing.Color.Transparent;
            TgiroD.Dock = System.Windows.Forms.DockStyle.Fill;
            TgiroD.Font = new System.Drawing.Font("Verdana", 33F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            TgiroD.ForeColor = System.Drawing.Color.White;
            TgiroD.Location = new System.Drawing.Point(855, 0);
            TgiroD.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            TgiroD.Name = "TgiroD";
            TgiroD.Size = new System.Drawing.Size(245, 57);
            TgiroD.TabIndex = 12;
            TgiroD.Text = "0.000";
            TgiroD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BestD
            // 
            BestD.AutoSize = true;
            BestD.BackColor = System.Drawing.Color.Transparent;
            BestD.Cursor = System.Windows.Forms.Cursors.Hand;
            BestD.Dock = System.Windows.Forms.DockStyle.Fill;
            BestD.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BestD.ForeColor = System.Drawing.Color.Teal;
            BestD.Location = new System.Drawing.Point(855, 57);
            BestD.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            BestD.Name = "BestD";
            BestD.Size = new System.Drawing.Size(245, 47);
            BestD.TabIndex = 14;
            BestD.Text = "0.000";
            BestD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            BestD.DoubleClick += BestD_DoubleClick;
            // 
            // carIdLabel4
            // 
            carIdLabel4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            carIdLabel4.BackColor = System.Drawing.Color.Transparent;
            carIdLabel4.Font = new System.Drawing.Font("Impact", 33F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            carIdLabel4.ForeColor = System.Drawing.Color.Silver;
            carIdLabel4.Location = new System.Drawing.Point(2, 14);
            carIdLabel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            carIdLabel4.Name = "carIdLabel4";
            tableLayoutPanel5.SetRowSpan(carIdLabel4, 2);
            carIdLabel4.Size = new System.Drawing.Size(39, 75);
            carIdLabel4.TabIndex = 0;
            carIdLabel4.Text = "4";
            carIdLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            carIdLabel4.DoubleClick += label27_Click;
            // 
            // Tank4
            // 
            Tank4.AccessibleName = "";
            Tank4.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            Tank4.Dock = System.Windows.Forms.DockStyle.Fill;
            Tank4.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            Tank4.Location = new System.Drawing.Point(239, 59);
            Tank4.Margin = new System.Windows.Forms.Padding(2);
            Tank4.MarqueeAnimationSpeed = 0;
            Tank4.Maximum = 1000;
            Tank4.Name = "Tank4";
            Tank4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            Tank4.Size = new System.Drawing.Size(286, 43);
            Tank4.Step = 100;
            Tank4.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            Tank4.TabIndex = 21;
            Tank4.Value = 1000;
            // 
            // PosD
            // 
            PosD.BackColor = System.Drawing.Color.Transparent;
            PosD.Dock = System.Windows.Forms.DockStyle.Fill;
            PosD.Font = new System.Drawing.Font("Verdana", 24.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            PosD.ForeColor = System.Drawing.Color.White;
            PosD.Location = new System.Drawing.Point(44, 0);
            PosD.Margin = new System.Windows.Forms.Padding(0);
            PosD.Name = "PosD";
            PosD.Size = new System.Drawing.Size(82, 57);
            PosD.TabIndex = 7;
            PosD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            PosD.DoubleClick += PosA_DoubleClick;
            // 
            // gapD
            // 
            gapD.AutoSize = true;
            gapD.BackColor = System.Drawing.Color.Transparent;
            gapD.Dock = System.Windows.Forms.DockStyle.Fill;
            gapD.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            gapD.ForeColor = System.Drawing.Color.Coral;
            gapD.Location = new System.Drawing.Point(630, 57);
            gapD.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            gapD.Name = "gapD";
            gapD.Size = new System.Drawing.Size(223, 47);
            gapD.TabIndex = 13;
            gapD.Text = "0.000";
            gapD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // usciteD
            // 
            usciteD.AutoSize = true;
            usciteD.BackColor = System.Drawing.Color.Transparent;
            usciteD.Dock = System.Windows.Forms.DockStyle.Fill;
            usciteD.Font = new System.Drawing.Font("Impact", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            usciteD.ForeColor = System.Drawing.Color.Yellow;
            usciteD.Location = new System.Drawing.Point(580, 57);
            usciteD.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            usciteD.Name = "usciteD";
            usciteD.Size = new System.Drawing.Size(47, 47);
            usciteD.TabIndex = 22;
            usciteD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // carPictureD
            // 
            carPictureD.BackColor = System.Drawing.Color.Transparent;
            carPictureD.BackgroundImage = Properties.Resources.quattro;
            carPictureD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            carPictureD.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            carPictureD.Dock = System.Windows.Forms.DockStyle.Fill;
            carPictureD.Location = new System.Drawing.Point(128, 2);
            carPictureD.Margin = new System.Windows.Forms.Padding(2);
            carPictureD.Name = "carPictureD";
            tableLayoutPanel5.SetRowSpan(carPictureD, 2);
            carPictureD.Size = new System.Drawing.Size(107, 100);
            carPictureD.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            carPictureD.TabIndex = 23;
            carPictureD.TabStop = false;
            carPictureD.DoubleClick += picD_DoubleClick;
            // 
            // boxLabel4
            // 
            boxLabel4.AutoSize = true;
            boxLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            boxLabel4.Font = new System.Drawing.Font("Impact", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            boxLabel4.Location = new System.Drawing.Point(529, 57);
            boxLabel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            boxLabel4.Name = "boxLabel4";
            boxLabel4.Size = new System.Drawing.Size(47, 47);
            boxLabel4.TabIndex = 30;
            boxLabel4.Text = "0";
            boxLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Tsett1D
            // 
            Tsett1D.AutoSize = true;
            Tsett1D.BackColor = System.Drawing.Color.Transparent;
            Tsett1D.Dock = System.Windows.Forms.DockStyle.Fill;
            Tsett1D.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            Tsett1D.ForeColor = System.Drawing.Color.Gainsboro;
            Tsett1D.Location = new System.Drawing.Point(1102, 57);
            Tsett1D.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            Tsett1D.Name = "Tsett1D";
            Tsett1D.Size = new System.Drawing.Size(143, 47);
            Tsett1D.TabIndex = 11;
            Tsett1D.Text = "0.000";
            Tsett1D.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // settD
            // 
            settD.AutoSize = true;
            settD.BackColor = System.Drawing.Color.Transparent;
            settD.Dock = System.Windows.Forms.DockStyle.Fill;
            settD.Font = new System.Drawing.Font("Verdana", 21.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            settD.ForeColor = System.Drawing.Color.Khaki;
            settD.Location = new System.Drawing.Point(1248, 57);
            settD.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            settD.Name = "settD";
            settD.Size = new System.Drawing.Size(93, 47);
            settD.TabIndex = 15;
            settD.Text = "0";
            settD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox7
            // 
            pictureBox7.BackColor = System.Drawing.Color.Transparent;
            pictureBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox7.Image = Properties.Resources.bandiera;
            pictureBox7.Location = new System.Drawing.Point(46, 59);
            pictureBox7.Margin = new System.Windows.Forms.Padding(2);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new System.Drawing.Size(78, 43);
            pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox7.TabIndex = 21;
            pictureBox7.TabStop = false;
            pictureBox7.Visible = false;
            // 
            // pictureBox8
            // 
            pictureBox8.BackColor = System.Drawing.Color.Transparent;
            pictureBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox8.Image = Properties.Resources.benza;
            pictureBox8.Location = new System.Drawing.Point(529, 2);
            pictureBox8.Margin = new System.Windows.Forms.Padding(2);
            pictureBox8.Name = "pictureBox8";
            pictureBox8.Size = new System.Drawing.Size(47, 53);
            pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox8.TabIndex = 17;
            pictureBox8.TabStop = false;
            pictureBox8.Visible = false;
            // 
            // pictureBox18
            // 
            pictureBox18.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox18.Image = (System.Drawing.Image)resources.GetObject("pictureBox18.Image");
            pictureBox18.Location = new System.Drawing.Point(582, 4);
            pictureBox18.Margin = new System.Windows.Forms.Padding(4);
            pictureBox18.Name = "pictureBox18";
            pictureBox18.Size = new System.Drawing.Size(43, 49);
            pictureBox18.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox18.TabIndex = 32;
            pictureBox18.TabStop = false;
            pictureBox18.Visible = false;
            // 
            // giriD
            // 
            giriD.AutoSize = true;
            giriD.BackColor = System.Drawing.Color.Transparent;
            giriD.Cursor = System.Windows.Forms.Cursors.Hand;
            giriD.Dock = System.Windows.Forms.DockStyle.Fill;
            giriD.Font = new System.Drawing.Font("Verdana", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            giriD.ForeColor = System.Drawing.Color.WhiteSmoke;
            giriD.Location = new System.Drawing.Point(629, 0);
            giriD.Margin = new System.Windows.Forms.Padding(0);
            giriD.Name = "giriD";
            giriD.Size = new System.Drawing.Size(225, 57);
            giriD.TabIndex = 20;
            giriD.Text = "0";
            giriD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            giriD.DoubleClick += giriD_DoubleClick;
            // 
            // TtotD
            // 
            TtotD.AutoSize = true;
            TtotD.BackColor = System.Drawing.Color.Transparent;
            TtotD.Dock = System.Windows.Forms.DockStyle.Bottom;
            TtotD.Font = new System.Drawing.Font("Verdana", 19.2F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            TtotD.ForeColor = System.Drawing.Color.FromArgb(255, 255, 128);
            TtotD.Location = new System.Drawing.Point(1103, 17);
            TtotD.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            TtotD.Name = "TtotD";
            TtotD.Size = new System.Drawing.Size(141, 40);
            TtotD.TabIndex = 10;
            TtotD.Text = "0.000";
            TtotD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // veloD
            // 
            veloD.AutoSize = true;
            veloD.Dock = System.Windows.Forms.DockStyle.Fill;
            veloD.Font = new System.Drawing.Font("Impact", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            veloD.Location = new System.Drawing.Point(1248, 0);
            veloD.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            veloD.Name = "veloD";
            veloD.Size = new System.Drawing.Size(93, 57);
            veloD.TabIndex = 31;
            veloD.Text = "-";
            veloD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox5
            // 
            groupBox5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox5.BackColor = System.Drawing.Color.Transparent;
            groupBox5.BorderColor = System.Drawing.Color.Black;
            groupBox5.Controls.Add(tableLayoutPanel6);
            groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox5.Location = new System.Drawing.Point(0, 586);
            groupBox5.Margin = new System.Windows.Forms.Padding(2);
            groupBox5.Name = "groupBox5";
            groupBox5.Padding = new System.Windows.Forms.Padding(2);
            groupBox5.Size = new System.Drawing.Size(1347, 130);
            groupBox5.TabIndex = 11;
            groupBox5.TabStop = false;
            groupBox5.Visible = false;
            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.AutoSize = true;
            tableLayoutPanel6.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel6.ColumnCount = 10;
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.00101F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.07273F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.20202F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.20202F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.05151F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.470708F));
            tableLayoutPanel6.Controls.Add(nome5, 3, 0);
            tableLayoutPanel6.Controls.Add(TgiroE, 7, 0);
            tableLayoutPanel6.Controls.Add(BestE, 7, 1);
            tableLayoutPanel6.Controls.Add(carIdLabel5, 0, 0);
            tableLayoutPanel6.Controls.Add(Tank5, 3, 1);
            tableLayoutPanel6.Controls.Add(PosE, 1, 0);
            tableLayoutPanel6.Controls.Add(gapE, 6, 1);
            tableLayoutPanel6.Controls.Add(usciteE, 5, 1);
            tableLayoutPanel6.Controls.Add(carPictureE, 2, 0);
            tableLayoutPanel6.Controls.Add(boxLabel5, 4, 1);
            tableLayoutPanel6.Controls.Add(Tsett1E, 8, 1);
            tableLayoutPanel6.Controls.Add(settE, 9, 1);
            tableLayoutPanel6.Controls.Add(pictureBox9, 1, 1);
            tableLayoutPanel6.Controls.Add(pictureBox10, 4, 0);
            tableLayoutPanel6.Controls.Add(pictureBox19, 5, 0);
            tableLayoutPanel6.Controls.Add(giriE, 6, 0);
            tableLayoutPanel6.Controls.Add(TtotE, 8, 0);
            tableLayoutPanel6.Controls.Add(veloE, 9, 0);
            tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel6.Location = new System.Drawing.Point(2, 24);
            tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(2);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 2;
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            tableLayoutPanel6.Size = new System.Drawing.Size(1343, 104);
            tableLayoutPanel6.TabIndex = 1;
            // 
            // nome5
            // 
            nome5.AutoSize = true;
            nome5.BackColor = System.Drawing.Color.Transparent;
            nome5.Dock = System.Windows.Forms.DockStyle.Fill;
            nome5.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            nome5.ForeColor = System.Drawing.Color.Black;
            nome5.Location = new System.Drawing.Point(239, 0);
            nome5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            nome5.Name = "nome5";
            nome5.Size = new System.Drawing.Size(286, 57);
            nome5.TabIndex = 18;
            nome5.DoubleClick += nome5_Click;
            // 
            // TgiroE
            // 
            TgiroE.AutoSize = true;
            TgiroE.BackColor = System.Drawing.Color.Transparent;
            TgiroE.Dock = System.Windows.Forms.DockStyle.Fill;
            TgiroE.Font = new System.Drawing.Font("Verdana", 33F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            TgiroE.ForeColor = System.Drawing.Color.White;
            TgiroE.Location = new System.Drawing.Point(855, 0);
            TgiroE.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            TgiroE.Name = "TgiroE";
            TgiroE.Size = new System.Drawing.Size(245, 57);
            TgiroE.TabIndex = 12;
            TgiroE.Text = "0.000";
            TgiroE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BestE
            // 
            BestE.AutoSize = true;
            BestE.BackColor = System.Drawing.Color.Transparent;
            BestE.Cursor = System.Windows.Forms.Cursors.Hand;
            BestE.Dock = System.Windows.Forms.DockStyle.Fill;
            BestE.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BestE.ForeColor = System.Drawing.Color.Teal;
            BestE.Location = new System.Drawing.Point(855, 57);
            BestE.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            BestE.Name = "BestE";
            BestE.Size = new System.Drawing.Size(245, 47);
            BestE.TabIndex = 14;
            BestE.Text = "0.000";
            BestE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            BestE.DoubleClick += BestE_DoubleClick;
            // 
            // carIdLabel5
            // 
            carIdLabel5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            carIdLabel5.BackColor = System.Drawing.Color.Transparent;
            carIdLabel5.Font = new System.Drawing.Font("Impact", 33F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            carIdLabel5.ForeColor = System.Drawing.Color.Silver;
            carIdLabel5.Location = new System.Drawing.Point(2, 14);
            carIdLabel5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            carIdLabel5.Name = "carIdLabel5";
            tableLayoutPanel6.SetRowSpan(carIdLabel5, 2);
            carIdLabel5.Size = new System.Drawing.Size(39, 75);
            carIdLabel5.TabIndex = 0;
            carIdLabel5.Text = "5";
            carIdLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            carIdLabel5.DoubleClick += label18_Click;
            // 
            // Tank5
            // 
            Tank5.AccessibleName = "";
            Tank5.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            Tank5.Dock = System.Windows.Forms.DockStyle.Fill;
            Tank5.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            Tank5.Location = new System.Drawing.Point(239, 59);
            Tank5.Margin = new System.Windows.Forms.Padding(2);
            Tank5.MarqueeAnimationSpeed = 0;
            Tank5.Maximum = 1000;
            Tank5.Name = "Tank5";
            Tank5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            Tank5.Size = new System.Drawing.Size(286, 43);
            Tank5.Step = 100;
            Tank5.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            Tank5.TabIndex = 21;
            Tank5.Value = 1000;
            // 
            // PosE
            // 
            PosE.BackColor = System.Drawing.Color.Transparent;
            PosE.Dock = System.Windows.Forms.DockStyle.Fill;
            PosE.Font = new System.Drawing.Font("Verdana", 24.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            PosE.ForeColor = System.Drawing.Color.White;
            PosE.Location = new System.Drawing.Point(44, 0);
            PosE.Margin = new System.Windows.Forms.Padding(0);
            PosE.Name = "PosE";
            PosE.Size = new System.Drawing.Size(82, 57);
            PosE.TabIndex = 7;
            PosE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            PosE.DoubleClick += PosA_DoubleClick;
            // 
            // gapE
            // 
            gapE.AutoSize = true;
            gapE.BackColor = System.Drawing.Color.Transparent;
            gapE.Dock = System.Windows.Forms.DockStyle.Fill;
            gapE.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            gapE.ForeColor = System.Drawing.Color.Coral;
            gapE.Location = new System.Drawing.Point(630, 57);
            gapE.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            gapE.Name = "gapE";
            gapE.Size = new System.Drawing.Size(223, 47);
            gapE.TabIndex = 13;
            gapE.Text = "0.000";
            gapE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // usciteE
            // 
            usciteE.AutoSize = true;
            usciteE.BackColor = System.Drawing.Color.Transparent;
            usciteE.Dock = System.Windows.Forms.DockStyle.Fill;
            usciteE.Font = new System.Drawing.Font("Impact", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            usciteE.ForeColor = System.Drawing.Color.Yellow;
            usciteE.Location = new System.Drawing.Point(580, 57);
            usciteE.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            usciteE.Name = "usciteE";
            usciteE.Size = new System.Drawing.Size(47, 47);
            usciteE.TabIndex = 22;
            usciteE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // carPictureE
            // 
            carPictureE.BackColor = System.Drawing.Color.Transparent;
            carPictureE.BackgroundImage = Properties.Resources.cinque;
            carPictureE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            carPictureE.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            carPictureE.Dock = System.Windows.Forms.DockStyle.Fill;
            carPictureE.Location = new System.Drawing.Point(128, 2);
            carPictureE.Margin = new System.Windows.Forms.Padding(2);
            carPictureE.Name = "carPictureE";
            tableLayoutPanel6.SetRowSpan(carPictureE, 2);
            carPictureE.Size = new System.Drawing.Size(107, 100);
            carPictureE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            carPictureE.TabIndex = 23;
            carPictureE.TabStop = false;
            carPictureE.DoubleClick += picE_DoubleClick;
            // 
            // boxLabel5
            // 
            boxLabel5.AutoSize = true;
            boxLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            boxLabel5.Font = new System.Drawing.Font("Impact", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            boxLabel5.Location = new System.Drawing.Point(529, 57);
            boxLabel5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            boxLabel5.Name = "boxLabel5";
            boxLabel5.Size = new System.Drawing.Size(47, 47);
            boxLabel5.TabIndex = 30;
            boxLabel5.Text = "0";
            boxLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Tsett1E
            // 
            Tsett1E.AutoSize = true;
            Tsett1E.BackColor = System.Drawing.Color.Transparent;
            Tsett1E.Dock = System.Windows.Forms.DockStyle.Fill;
            Tsett1E.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            Tsett1E.ForeColor = System.Drawing.Color.Gainsboro;
            Tsett1E.Location = new System.Drawing.Point(1102, 57);
            Tsett1E.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            Tsett1E.Name = "Tsett1E";
            Tsett1E.Size = new System.Drawing.Size(143, 47);
            Tsett1E.TabIndex = 11;
            Tsett1E.Text = "0.000";
            Tsett1E.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // settE
            // 
            settE.AutoSize = true;
            settE.BackColor = System.Drawing.Color.Transparent;
            settE.Dock = System.Windows.Forms.DockStyle.Fill;
            settE.Font = new System.Drawing.Font("Verdana", 21.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            settE.ForeColor = System.Drawing.Color.Khaki;
            settE.Location = new System.Drawing.Point(1248, 57);
            settE.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            settE.Name = "settE";
            settE.Size = new System.Drawing.Size(93, 47);
            settE.TabIndex = 15;
            settE.Text = "0";
            settE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox9
            // 
            pictureBox9.BackColor = System.Drawing.Color.Transparent;
            pictureBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox9.Image = Properties.Resources.bandiera;
            pictureBox9.Location = new System.Drawing.Point(46, 59);
            pictureBox9.Margin = new System.Windows.Forms.Padding(2);
            pictureBox9.Name = "pictureBox9";
            pictureBox9.Size = new System.Drawing.Size(78, 43);
            pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox9.TabIndex = 21;
            pictureBox9.TabStop = false;
            pictureBox9.Visible = false;
            // 
            // pictureBox10
            // 
            pictureBox10.BackColor = System.Drawing.Color.Transparent;
            pictureBox10.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox10.Image = Properties.Resources.benza;
            pictureBox10.Location = new System.Drawing.Point(529, 2);
            pictureBox10.Margin = new System.Windows.Forms.Padding(2);
            pictureBox10.Name = "pictureBox10";
            pictureBox10.Size = new System.Drawing.Size(47, 53);
            pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox10.TabIndex = 17;
            pictureBox10.TabStop = false;
            pictureBox10.Visible = false;
            // 
            // pictureBox19
            // 
            pictureBox19.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox19.Image = (System.Drawing.Image)resources.GetObject("pictureBox19.Image");
            pictureBox19.Location = new System.Drawing.Point(582, 4);
            pictureBox19.Margin = new System.Windows.Forms.Padding(4);
            pictureBox19.Name = "pictureBox19";
            pictureBox19.Size = new System.Drawing.Size(43, 49);
            pictureBox19.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox19.TabIndex = 32;
            pictureBox19.TabStop = false;
            pictureBox19.Visible = false;
            // 
            // giriE
            // 
            giriE.AutoSize = true;
            giriE.BackColor = System.Drawing.Color.Transparent;
            giriE.Cursor = System.Windows.Forms.Cursors.Hand;
            giriE.Dock = System.Windows.Forms.DockStyle.Fill;
            giriE.Font = new System.Drawing.Font("Verdana", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            giriE.ForeColor = System.Drawing.Color.WhiteSmoke;
            giriE.Location = new System.Drawing.Point(629, 0);
            giriE.Margin = new System.Windows.Forms.Padding(0);
            giriE.Name = "giriE";
            giriE.Size = new System.Drawing.Size(225, 57);
            giriE.TabIndex = 20;
            giriE.Text = "0";
            giriE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            giriE.DoubleClick += giriE_DoubleClick;
            // 
            // TtotE
            // 
            TtotE.AutoSize = true;
            TtotE.BackColor = System.Drawing.Color.Transparent;
            TtotE.Dock = System.Windows.Forms.DockStyle.Bottom;
            TtotE.Font = new System.Drawing.Font("Verdana", 19.2F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            TtotE.ForeColor = System.Drawing.Color.FromArgb(255, 255, 128);
            TtotE.Location = new System.Drawing.Point(1103, 17);
            TtotE.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            TtotE.Name = "TtotE";
            TtotE.Size = new System.Drawing.Size(141, 40);
            TtotE.TabIndex = 10;
            TtotE.Text = "0.000";
            TtotE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // veloE
            // 
            veloE.AutoSize = true;
            veloE.Dock = System.Windows.Forms.DockStyle.Fill;
            veloE.Font = new System.Drawing.Font("Impact", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            veloE.Location = new System.Drawing.Point(1248, 0);
            veloE.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            veloE.Name = "veloE";
            veloE.Size = new System.Drawing.Size(93, 57);
            veloE.TabIndex = 31;
            veloE.Text = "-";
            veloE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox6
            // 
            groupBox6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox6.BackColor = System.Drawing.Color.Transparent;
            groupBox6.BorderColor = System.Drawing.Color.Black;
            groupBox6.Controls.Add(tableLayoutPanel7);
            groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox6.Location = new System.Drawing.Point(0, 715);
            groupBox6.Margin = new System.Windows.Forms.Padding(2);
            groupBox6.Name = "groupBox6";
            groupBox6.Padding = new System.Windows.Forms.Padding(2);
            groupBox6.Size = new System.Drawing.Size(1347, 130);
            groupBox6.TabIndex = 12;
            groupBox6.TabStop = false;
            groupBox6.Visible = false;
            // 
            // tableLayoutPanel7
            // 
            tableLayoutPanel7.AutoSize = true;
            tableLayoutPanel7.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel7.ColumnCount = 10;
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.00101F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.07273F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.20202F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.20202F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.05151F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.470708F));
            tableLayoutPanel7.Controls.Add(nome6, 3, 0);
            tableLayoutPanel7.Controls.Add(TgiroF, 7, 0);
            tableLayoutPanel7.Controls.Add(BestF, 7, 1);
            tableLayoutPanel7.Controls.Add(carIdLabel6, 0, 0);
            tableLayoutPanel7.Controls.Add(Tank6, 3, 1);
            tableLayoutPanel7.Controls.Add(PosF, 1, 0);
            tableLayoutPanel7.Controls.Add(gapF, 6, 1);
            tableLayoutPanel7.Controls.Add(usciteF, 5, 1);
            tableLayoutPanel7.Controls.Add(carPictureF, 2, 0);
            tableLayoutPanel7.Controls.Add(boxLabel6, 4, 1);
            tableLayoutPanel7.Controls.Add(Tsett1F, 8, 1);
            tableLayoutPanel7.Controls.Add(settF, 9, 1);
            tableLayoutPanel7.Controls.Add(pictureBox11, 1, 1);
            tableLayoutPanel7.Controls.Add(pictureBox12, 4, 0);
            tableLayoutPanel7.Controls.Add(pictureBox20, 5, 0);
            tableLayoutPanel7.Controls.Add(giriF, 6, 0);
            tableLayoutPanel7.Controls.Add(TtotF, 8, 0);
            tableLayoutPanel7.Controls.Add(veloF, 9, 0);
            tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel7.Location = new System.Drawing.Point(2, 24);
            tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(2);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 2;
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            tableLayoutPanel7.Size = new System.Drawing.Size(1343, 104);
            tableLayoutPanel7.TabIndex = 1;
            // 
            // nome6
            // 
            nome6.AutoSize = true;
            nome6.BackColor = System.Drawing.Color.Transparent;
            nome6.Dock = System.Windows.Forms.DockStyle.Fill;
            nome6.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            nome6.ForeColor = System.Drawing.Color.Black;
            nome6.Location = new System.Drawing.Point(239, 0);
            nome6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            nome6.Name = "nome6";
            nome6.Size = new System.Drawing.Size(286, 57);
            nome6.TabIndex = 18;
            nome6.DoubleClick += nome6_Click;
            // 
            // TgiroF
            // 
            TgiroF.AutoSize = true;
            TgiroF.BackColor = System.Drawing.Color.Transparent;
            TgiroF.Dock = System.Windows.Forms.DockStyle.Fill;
            TgiroF.Font = new System.Drawing.Font("Verdana", 33F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            TgiroF.ForeColor = System.Drawing.Color.White;
            TgiroF.Location = new System.Drawing.Point(855, 0);
            TgiroF.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            TgiroF.Name = "TgiroF";
            TgiroF.Size = new System.Drawing.Size(245, 57);
            TgiroF.TabIndex = 12;
            TgiroF.Text = "0.000";
            TgiroF.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BestF
            // 
            BestF.AutoSize = true;
            BestF.BackColor = System.Drawing.Color.Transparent;
            BestF.Cursor = System.Windows.Forms.Cursors.Hand;
            BestF.Dock = System.Windows.Forms.DockStyle.Fill;
            BestF.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BestF.ForeColor = System.Drawing.Color.Teal;
            BestF.Location = new System.Drawing.Point(855, 57);
            BestF.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            BestF.Name = "BestF";
            BestF.Size = new System.Drawing.Size(245, 47);
            BestF.TabIndex = 14;
            BestF.Text = "0.000";
            BestF.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            BestF.DoubleClick += BestF_DoubleClick;
            // 
            // carIdLabel6
            // 
            carIdLabel6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            carIdLabel6.BackColor = System.Drawing.Color.Transparent;
            carIdLabel6.Font = new System.Drawing.Font("Impact", 33F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            carIdLabel6.ForeColor = System.Drawing.Color.Silver;
            carIdLabel6.Location = new System.Drawing.Point(2, 14);
            carIdLabel6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            carIdLabel6.Name = "carIdLabel6";
            tableLayoutPanel7.SetRowSpan(carIdLabel6, 2);
            carIdLabel6.Size = new System.Drawing.Size(39, 75);
            carIdLabel6.TabIndex = 0;
            carIdLabel6.Text = "6";
            carIdLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            carIdLabel6.DoubleClick += label33_Click;
            // 
            // Tank6
            // 
            Tank6.AccessibleName = "";
            Tank6.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            Tank6.Dock = System.Windows.Forms.DockStyle.Fill;
            Tank6.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            Tank6.Location = new System.Drawing.Point(239, 59);
            Tank6.Margin = new System.Windows.Forms.Padding(2);
            Tank6.MarqueeAnimationSpeed = 0;
            Tank6.Maximum = 1000;
            Tank6.Name = "Tank6";
            Tank6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            Tank6.Size = new System.Drawing.Size(286, 43);
            Tank6.Step = 100;
            Tank6.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            Tank6.TabIndex = 21;
            Tank6.Value = 1000;
            // 
            // PosF
            // 
            PosF.BackColor = System.Drawing.Color.Transparent;
            PosF.Dock = System.Windows.Forms.DockStyle.Fill;
            PosF.Font = new System.Drawing.Font("Verdana", 24.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            PosF.ForeColor = System.Drawing.Color.White;
            PosF.Location = new System.Drawing.Point(44, 0);
            PosF.Margin = new System.Windows.Forms.Padding(0);
            PosF.Name = "PosF";
            PosF.Size = new System.Drawing.Size(82, 57);
            PosF.TabIndex = 7;
            PosF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            PosF.DoubleClick += PosA_DoubleClick;
            // 
            // gapF
            // 
            gapF.AutoSize = true;
            gapF.BackColor = System.Drawing.Color.Transparent;
            gapF.Dock = System.Windows.Forms.DockStyle.Fill;
            gapF.Font = new System.Drawing.Font("Verdana", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            gapF.ForeColor = System.Drawing.Color.Coral;
            gapF.Location = new System.Drawing.Point(630, 57);
            gapF.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            gapF.Name = "gapF";
            gapF.Size = new System.Drawing.Size(223, 47);
            gapF.TabIndex = 13;
            gapF.Text = "0.000";
            gapF.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // usciteF
            // 
            usciteF.AutoSize = true;
            usciteF.BackColor = System.Drawing.Color.Transparent;
            usciteF.Dock = System.Windows.Forms.DockStyle.Fill;
            usciteF.Font = new System.Drawing.Font("Impact", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            usciteF.ForeColor = System.Drawing.Color.Yellow;
            usciteF.Location = new System.Drawing.Point(580, 57);
            usciteF.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            usciteF.Name = "usciteF";
            usciteF.Size = new System.Drawing.Size(47, 47);
            usciteF.TabIndex = 22;
            usciteF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // carPictureF
            // 
            carPictureF.BackColor = System.Drawing.Color.Transparent;
            carPictureF.BackgroundImage = Properties.Resources.sei;
            carPictureF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            carPictureF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            carPictureF.Dock = System.Windows.Forms.DockStyle.Fill;
            carPictureF.Location = new System.Drawing.Point(128, 2);
            carPictureF.Margin = new System.Windows.Forms.Padding(2);
            carPictureF.Name = "carPictureF";
            tableLayoutPanel7.SetRowSpan(carPictureF, 2);
            carPictureF.Size = new System.Drawing.Size(107, 100);
            carPictureF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            carPictureF.TabIndex = 23;
            carPictureF.TabStop = false;
            carPictureF.DoubleClick += picF_DoubleClick;
            // 
            // boxLabel6
            // 
            boxLabel6.AutoSize = true;
            boxLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            boxLabel6.Font = new System.Drawing.Font("Impact", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            boxLabel6.Location = new System.Drawing.Point(529, 57);
            boxLabel6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            boxLabel6.Name = "boxLabel6";
            boxLabel6.Size = new System.Drawing.Size(47, 47);
            boxLabel6.TabIndex = 30;
            boxLabel6.Text = "0";
            boxLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Tsett1F
            // 
            Tsett1F.AutoSize = true;
            Tsett1F.BackColor = System.Drawing.Color.Transparent;
            Tsett1F.Dock = System.Windows.Forms.DockStyle.Fill;
            Tsett1F.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            Tsett1F.ForeColor = System.Drawing.Color.Gainsboro;
            Tsett1F.Location = new System.Drawing.Point(1102, 57);
            Tsett1F.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            Tsett1F.Name = "Tsett1F";
            Tsett1F.Size = new System.Drawing.Size(143, 47);
            Tsett1F.TabIndex = 11;
            Tsett1F.Text = "0.000";
            Tsett1F.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // settF
            // 
            settF.AutoSize = true;
            settF.BackColor = System.Drawing.Color.Transparent;
            settF.Dock = System.Windows.Forms.DockStyle.Fill;
            settF.Font = new System.Drawing.Font("Verdana", 21.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            settF.ForeColor = System.Drawing.Color.Khaki;
            settF.Location = new System.Drawing.Point(1248, 57);
            settF.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            settF.Name = "settF";
            settF.Size = new System.Drawing.Size(93, 47);
            settF.TabIndex = 15;
            settF.Text = "0";
            settF.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox11
            // 
            pictureBox11.BackColor = System.Drawing.Color.Transparent;
            pictureBox11.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox11.Image = Properties.Resources.bandiera;
            pictureBox11.Location = new System.Drawing.Point(46, 59);
            pictureBox11.Margin = new System.Windows.Forms.Padding(2);
            pictureBox11.Name = "pictureBox11";
            pictureBox11.Size = new System.Drawing.Size(78, 43);
            pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox11.TabIndex = 21;
            pictureBox11.TabStop = false;
            pictureBox11.Visible = false;
            // 
            // pictureBox12
            // 
            pictureBox12.BackColor = System.Drawing.Color.Transparent;
            pictureBox12.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox12.Image = Properties.Resources.benza;
            pictureBox12.Location = new System.Drawing.Point(529, 2);
            pictureBox12.Margin = new System.Windows.Forms.Padding(2);
            pictureBox12.Name = "pictureBox12";
            pictureBox12.Size = new System.Drawing.Size(47, 53);
            pictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox12.TabIndex = 17;
            pictureBox12.TabStop = false;
            pictureBox12.Visible = false;
            // 
            // pictureBox20
            // 
            pictureBox20.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox20.Image = (System.Drawing.Image)resources.GetObject("pictureBox20.Image");
            pictureBox20.Location = new System.Drawing.Point(582, 4);
            pictureBox20.Margin = new System.Windows.Forms.Padding(4);
            pictureBox20.Name = "pictureBox20";
            pictureBox20.Size = new System.Drawing.Size(43, 49);
            pictureBox20.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox20.TabIndex = 32;
            pictureBox20.TabStop = false;
            pictureBox20.Visible = false;
            // 
            // giriF
            // 
            giriF.AutoSize = true;
            giriF.BackColor = System.Drawing.Color.Transparent;
            giriF.Cursor = System.Windows.Forms.Cursors.Hand;
            giriF.Dock = System.Windows.Forms.DockStyle.Fill;
            giriF.Font = new System.Drawing.Font("Verdana", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            giriF.ForeColor = System.Drawing.Color.WhiteSmoke;
            giriF.Location = new System.Drawing.Point(629, 0);
            giriF.Margin = new System.Windows.Forms.Padding(0);
            giriF.Name = "giriF";
            giriF.Size = new System.Drawing.Size(225, 57);
            giriF.TabIndex = 20;
            giriF.Text = "0";
            giriF.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            giriF.DoubleClick += giriF_DoubleClick;
            // 
            // TtotF
            // 
            TtotF.AutoSize = true;
            TtotF.BackColor = System.Drawing.Color.Transparent;
            TtotF.Dock = System.Windows.Forms.DockStyle.Bottom;
            TtotF.Font = new System.Drawing.Font("Verdana", 19.2F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            TtotF.ForeColor = System.Drawing.Color.FromArgb(255, 255, 128);
            TtotF.Location = new System.Drawing.Point(1103, 17);
            TtotF.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            TtotF.Name = "TtotF";
            TtotF.Size = new System.Drawing.Size(141, 40);
            TtotF.TabIndex = 10;
            TtotF.Text = "0.000";
            TtotF.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // veloF
            // 
            veloF.AutoSize = true;
            veloF.Dock = System.Windows.Forms.DockStyle.Fill;
            veloF.Font = new System.Drawing.Font("Impact", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            veloF.Location = new System.Drawing.Point(1248, 0);
            veloF.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            veloF.Name = "veloF";
            veloF.Size = new System.Drawing.Size(93, 57);
            veloF.TabIndex = 31;
            veloF.Text = "-";
            veloF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // semapicbox
            // 
            semapicbox.BackColor = System.Drawing.Color.Transparent;
            semapicbox.BackgroundImage = Properties.Resources.sempic;
            semapicbox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            semapicbox.Cursor = System.Windows.Forms.Cursors.Cross;
            semapicbox.InitialImage = null;
            semapicbox.Location = new System.Drawing.Point(933, 1);
            semapicbox.Margin = new System.Windows.Forms.Padding(4);
            semapicbox.Name = "semapicbox";
            semapicbox.Size = new System.Drawing.Size(188, 32);
            semapicbox.TabIndex = 14;
            semapicbox.TabStop = false;
            semapicbox.Visible = false;
            // 
            // Principale
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.Black;
            ClientSize = new System.Drawing.Size(1347, 851);
            Controls.Add(semapicbox);
            Controls.Add(menuStrip1);
            Controls.Add(titoligbox);
            Controls.Add(groupBox6);
            Controls.Add(groupBox5);
            Controls.Add(groupBox4);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Cursor = System.Windows.Forms.Cursors.Default;
            DoubleBuffered = true;
            ForeColor = System.Drawing.Color.White;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2);
            Name = "Principale";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "QuadalioLap - www.lapcounter.example";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += Principale_FormClosing;
            Load += Principale_Load;
            ResizeEnd += Principale_ResizeEnd;
            KeyUp += Principale_KeyUp;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)carPictureA).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox15).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)carPictureB).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox16).EndInit();
            titoligbox.ResumeLayout(false);
            titoligbox.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox13).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox14).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)carPictureC).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox5).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox6).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox17).EndInit();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)carPictureD).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox7).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox8).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox18).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)carPictureE).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox9).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox10).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox19).EndInit();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)carPictureF).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox11).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox12).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox20).EndInit();
            ((System.ComponentModel.ISupportInitialize)semapicbox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
