using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Speech.Synthesis;
using System.Threading;
using System.Windows.Forms;
using FenvaNex.Properties;

namespace FenvaNex
{
	public partial class Principale4 : System.Windows.Forms.Form
	{
		private void Semaforo()
		{
			// False start reported by the light unit. Values above 8 carry the lane as
			// semaforostatus - 9, so 9 means lane 1 and 14 means lane 6. It is handled only before
			// the start, with false-start detection on, and only for a lane whose TdaFine is still
			// zero.
			if (cuData.semaforost > 8 && falsapar && !_start && _garozzo && Pilo[cuData.semaforost - 9].TdaFine == 0)
			{
				int num = cuData.semaforost - 9;
				if (_voce)
				{
					_vocal?.Dispose();
					_vocal = new SpeechSynthesizer();
					_vocal.SpeakAsync(englishVoice ? (Pilo[num].Nome + ", False Start!") : (Globals._falsapartdi + Pilo[num].Nome + ", corsia" + (num + 1).ToString()));
				}
				driverGroupBoxes[num].Visible = true;
				// When false starts are paid at the start, the lane is sent its "s" command right
				// away. datadanno marks when that penalty began.
				if (_scontaPenPart && _uscite > 0)
				{
					ControlUnit.programma(serial_cu, "[" + (num + 1).ToString() + "s]");
					Pilo[num].datadanno = DateTime.Now;
				}
				if (_uscite > 0)
				{
					// hofattofalsa stops a lane's count from rising more than once while the same
					// state keeps arriving. It is cleared again when the lights go out with
					// penalties served at the start.
					if (!Pilo[num].hofattofalsa)
					{
						Pilo[num].uscite++;
						Pilo[num].hofattofalsa = true;
					}
					switch (num)
					{
						case 0:
							usciteA.Text = Pilo[0].uscite.ToString();
							break;
						case 1:
							usciteB.Text = Pilo[1].uscite.ToString();
							break;
						case 2:
							usciteC.Text = Pilo[2].uscite.ToString();
							break;
						case 3:
							usciteD.Text = Pilo[3].uscite.ToString();
							break;
						case 4:
							usciteE.Text = Pilo[4].uscite.ToString();
							break;
						case 5:
							usciteF.Text = Pilo[5].uscite.ToString();
							break;
					}
				}
				siamoinfalsa = true;
			}
			// Light state 1 opens the start window only once. semaforo == null and !sema stop
			// repeated state-1 reports from opening a second window or restarting the pause timer.
			if (cuData.semaforost == 1 && semaforo == null && !sema)
			{
				ControlUnit.programma(serial_cu, "[al]");
				// Getting here after the start means a pause, so the pause start time is kept for
				// the resume arithmetic below.
				if (_start)
				{
					sema = true;
					_tstoppa = DateTime.Now;
				}
				if (!_start && terminagiro && !_qual && _garozzo && _timeRace > 0)
				{
					ControlUnit.programma(serial_cu, "[u]");
					screen.Text = "start";
				}
				if (!_start && !_qual && _garozzo && !terminagiro && _scontaPenPart && _uscite > 0)
				{
					ControlUnit.programma(serial_cu, "[u]");
					screen.Text = "modePenStart";
				}
				if (_startNotice != null)
				{
					_startNotice.Close();
					_startNotice = null;
				}
				semaforo = new Semaforo(_uscite > 0, Pilo, savedNameBoxes, beepSemaforoToolStripMenuItem.Checked, italianUi, serial_cu, TeleAvArr);
				semaforo.Location = Screen.FromControl(this).WorkingArea.Location;
				int num2 = Screen.FromControl(this).WorkingArea.Height;
				int num3 = Screen.FromControl(this).WorkingArea.Width;
				// Centres the light window on the working area of this form's screen. The window
				// is assumed to be 1000 by 600.
				semaforo.Top = semaforo.Location.Y + (num2 - 600) / 2;
				semaforo.Left = semaforo.Location.X + (num3 - 1000) / 2;
				semaforo.Show();
				semaforo.stato(1);
				menuStrip1.BackColor = Color.Red;
				if (AccettaOff.Checked && File.Exists("MsgApp/ON"))
				{
					try
					{
						File.Delete("MsgApp/ON");
					}
					catch
					{
					}
				}
				// During a pause the light window can be nearly transparent, with the picture box
				// standing in for it.
				if (semaTrasp && _start)
				{
					semaforo.Opacity = 0.05;
					semapicbox.Visible = true;
				}
			}
			// States below 8 are light steps. chiudosema stops them being handled again after
			// state 0 has already closed the sequence.
			if (cuData.semaforost < 8 && semaforo != null && !chiudosema)
			{
				semaforo.stato(cuData.semaforost);
				// At state 5 before the start, each lane still racing gets its "c" command. A lane
				// still owing a start penalty instead gets the global "u" command.
				if (!_start && falsapar && _garozzo && cuData.semaforost == 5)
				{
					for (int i = 0; i < 6; i++)
					{
						if (Pilo[i].TdaFine == 0)
						{
							if (_scontaPenPart && _uscite > 0 && !Pilo[i].scontapar && Pilo[i].uscite > 0)
							{
								ControlUnit.programma(serial_cu, "[u]");
							}
							else
							{
								ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "c]");
							}
						}
					}
				}
				if (cuData.semaforost == 6 && sema && _start)
				{
					// Resuming after a pause: the paused time is measured from _tstoppa, plus 1000
					// ms. For example, a 4.2 s stop gives 5200 ms. That amount is added to the
					// base time and to the pause total, and num4 / 1000 whole seconds are added to
					// _timeRace, so the race clock excludes the stop.
					int num4 = (int)(DateTime.Now - _tstoppa).TotalMilliseconds + 1000;
					if (_tempobase > 0)
					{
						_tempobase += num4;
					}
					if (_timeRace > 0)
					{
						_timeRace += num4 / 1000;
						ExtraMenuItem.Text = Orologio.Text + " check OK";
						_tempopausa += num4;
						if (_finegara)
						{
							_tpausfinefudo += num4;
						}
						if (_PautSec > 0)
						{
							_pautsecdt = DateTime.Now;
							_pautAut = false;
						}
					}
					sema = false;
				}
				// State 0 means the lights are out, either at the race start or when the race
				// resumes after a pause.
				if (cuData.semaforost == 0)
				{
					if (_start)
					{
						for (int j = 0; j < 6; j++)
						{
							Pilo[j].partorota = true;
							if (Pilo[j].inbox)
							{
								Pilo[j].databox = DateTime.Now;
							}
						}
						if (sema)
						{
							// Unlike the resume at state 6, this path adds no extra 1000 ms. It
							// also sets _tpausfinefudo rather than adding to it.
							int num5 = (int)(DateTime.Now - _tstoppa).TotalMilliseconds;
							if (_tempobase > 0)
							{
								_tempobase += num5;
							}
							if (_timeRace > 0)
							{
								_timeRace += num5 / 1000;
								_tempopausa += num5;
								screen.Text = "verificare passaggi durante la pausa";
								if (_finegara)
								{
									_tpausfinefudo += num5;
								}
								if (_PautSec > 0)
								{
									_pautsecdt = DateTime.Now;
									_pautAut = false;
								}
							}
						}
					}
					if (!_start)
					{
						if (terminagiro && !_qual && _garozzo && _timeRace > 0)
						{
							for (int k = 0; k < 6; k++)
							{
								if (Pilo[k].TdaFine == 0)
								{
									// Lanes that still have to serve a start penalty are skipped
									// here, so they get no "c" command. They are handled in the
									// penalty loop below.
									if (_uscite > 0 && _scontaPenPart && Pilo[k].uscite > 0)
									{
										continue;
									}
									ControlUnit.programma(serial_cu, "[" + (k + 1).ToString() + "c]");
								}
								if (Pilo[k].TdaFine > 0)
								{
									nomiarr[k].BackColor = Color.Maroon;
									ttotArr[k].BackColor = Color.Maroon;
								}
							}
						}
						ControlUnit.programma(serial_cu, "[mn]");
						screen.Text = "-";
						if (_uscite > 0 && _scontaPenPart && _garozzo)
						{
							for (int l = 0; l < 6; l++)
							{
								if (Pilo[l].uscite > 0)
								{
									ControlUnit.programma(serial_cu, "[" + (l + 1).ToString() + "s]");
									Pilo[l].datadanno = DateTime.Now;
									Pilo[l].hofattofalsa = false;
								}
								// When penalties are paid at the start, lanes with no false start
								// get "c". Lanes with false starts get "s" and their penalty
								// timestamp reset.
								if (Pilo[l].uscite == 0 && !terminagiro)
								{
									ControlUnit.programma(serial_cu, "[" + (l + 1).ToString() + "c]");
								}
							}
						}
					}
					if (_start && _scontaPenPau && _uscite > 0)
					{
						for (int m = 0; m < 6; m++)
						{
							if (Pilo[m].uscite > 0)
							{
								ControlUnit.programma(serial_cu, "[" + (m + 1).ToString() + "s]");
								// With start penalties on, only lanes marked scontapar serve their
								// penalty during the pause. Otherwise every lane with a false
								// start does.
								if (_scontaPenPart)
								{
									if (Pilo[m].scontapar)
									{
										Pilo[m].datadanno = DateTime.Now;
										Pilo[m].scontaPau = true;
									}
								}
								else
								{
									Pilo[m].datadanno = DateTime.Now;
									Pilo[m].scontaPau = true;
								}
							}
						}
					}
					if (_start && terminagiro && _finegara)
					{
						for (int n = 0; n < 6; n++)
						{
							if (Pilo[n].finegara)
							{
								ControlUnit.programma(serial_cu, "[" + (n + 1).ToString() + "s]");
							}
						}
					}
					// This write goes straight to the port, unlike the other commands, which go
					// through ControlUnit.programma.
					serial_cu.Write("[sl]");
					if (_uscite > 0)
					{
						usciteA.Text = Pilo[0].uscite.ToString();
						usciteB.Text = Pilo[1].uscite.ToString();
						usciteC.Text = Pilo[2].uscite.ToString();
						usciteD.Text = Pilo[3].uscite.ToString();
						usciteE.Text = Pilo[4].uscite.ToString();
						usciteF.Text = Pilo[5].uscite.ToString();
						// Panel colour follows penalty status: a damaged lane first, then lanes at
						// or over the limit, then lanes one short of the limit, then all others.
						for (int num6 = 0; num6 < 6; num6++)
						{
							if (Pilo[num6].indanno)
							{
								driverGroupBoxes[num6].BackColor = Color.DarkSlateGray;
							}
							else if (Pilo[num6].uscite >= _uscite)
							{
								driverGroupBoxes[num6].BackColor = Color.DarkRed;
							}
							else if (Pilo[num6].uscite + 1 == _uscite)
							{
								driverGroupBoxes[num6].BackColor = Color.FromArgb(-12964351);
							}
							else
							{
								driverGroupBoxes[num6].BackColor = Color.Transparent;
							}
						}
					}
					// Passes counted by the light window during the sequence are applied here.
					// Positions are recalculated and a lane is marked finished once its Lap
					// reaches _giri.
					if (semaforo.variazioni)
					{
						for (int num7 = 0; num7 < 6; num7++)
						{
							if (_garozzo && !_qual && (giriArr[num7].Text != Pilo[num7].Lap.ToString() || settArr[num7].Text != Pilo[num7].Settore.ToString()))
							{
								calcoloposArr(Pilo[num7], false);
								giriArr[num7].Text = Pilo[num7].Lap.ToString();
								if (!scrivoCG)
								{
									settArr[num7].Text = Pilo[num7].Settore.ToString();
								}
								if (Pilo[num7].Lap >= _giri)
								{
									Pilo[num7].finegara = true;
									picArr[num7].Visible = true;
									// In this mode the race ends for everyone once the leader
									// finishes.
									if (Pilo[num7].Pos == 1 && _f1mod)
									{
										_finegara = true;
									}
									Pilo[num7].TempoT += Pilo[num7].TempoP;
								}
							}
						}
					}
					// Marks the sequence as closed, so later light states are ignored until it is
					// reset.
					chiudosema = true;
					temposema = DateTime.Now;
					if (AccettaOff.Checked && _tOff)
					{
						_tOff = false;
					}
					try
					{
						if (File.Exists("MsgApp/OFF") && !Globals.porcOff)
						{
							File.Delete("MsgApp/OFF");
						}
					}
					catch
					{
					}
					if (_garozzo)
					{
						menuStrip1.BackColor = (_qual ? Color.Aqua : Color.Yellow);
					}
					else
					{
						menuStrip1.BackColor = Color.DarkGray;
					}
					// The first lights-out in a race starts the race clock and the lap clock. The
					// timer interval is never allowed below 40 ms once the race is running.
					if (_timeRace > 0 && _garozzo && !_start)
					{
						tempogara = DateTime.Now;
						tempogaragiri = DateTime.Now;
						_start = true;
						if (timer1.Interval < 40)
						{
							timer1.Interval = 40;
							ExtraMenuItem.Text = "40";
						}
					}
					if (!_start && _garozzo)
					{
						_start = true;
						tempogaragiri = DateTime.Now;
						if (timer1.Interval < 40)
						{
							timer1.Interval = 40;
							ExtraMenuItem.Text = "40";
						}
					}
					sema = false;
				}
			}
		}

		/// <summary>
		/// Lists the IDs of visible drivers by their position, takes the highest position held, and
		/// numbers hidden lanes from there. For example, if positions 1 to 4 are held, hidden lanes
		/// get positions 5 and 6 in lane order. An empty slot counts as ID 0.
		/// </summary>
		private void assgnoTuttePos()
		{
			int[] array = new int[6];
			for (int i = 0; i < 6; i++)
			{
				Piloti piloti = Pilo[i];
				if (driverGroupBoxes[i].Visible)
				{
					int pos = piloti.Pos;
					switch (pos)
					{
						case 1:
							array[0] = piloti.ID;
							continue;
						case 2:
							array[1] = piloti.ID;
							continue;
						case 3:
							array[2] = piloti.ID;
							continue;
						case 4:
							array[3] = piloti.ID;
							continue;
						case 5:
							array[4] = piloti.ID;
							continue;
						case 6:
							array[5] = piloti.ID;
							continue;
						default:
							continue;
					}
				}
			}
			int num = 0;
			for (int j = 0; j < 6; j++)
			{
				if (array[j] > 0)
				{
					num = j + 1;
				}
			}
			int pos2 = num + 1;
			for (int k = 0; k < 6; k++)
			{
				if (!driverGroupBoxes[k].Visible)
				{
					Pilo[k].Pos = pos2;
					pos2++;
				}
			}
		}

		/// <summary>
		/// Panels are moved only when positions 1 to 6 are each held by some driver. If any
		/// position is missing or duplicated, the layout stays as it is.
		/// </summary>
		private void riordino()
		{
			bool[] array = new bool[6];
			bool[] array2 = new bool[6];
			bool[] array3 = new bool[6];
			bool[] array4 = new bool[6];
			bool[] array5 = new bool[6];
			bool[] array6 = new bool[6];
			for (int i = 0; i < 6; i++)
			{
				int pos = Pilo[i].Pos;
				switch (pos)
				{
					case 1:
						array[0] = true;
						break;
					case 2:
						array2[1] = true;
						break;
					case 3:
						array3[2] = true;
						break;
					case 4:
						array4[3] = true;
						break;
					case 5:
						array5[4] = true;
						break;
					case 6:
						array6[5] = true;
						break;
					default:
						continue;
				}
			}
			if (array[0] && array2[1] && array3[2] && array4[3] && array5[4] && array6[5])
			{
				for (int j = 0; j < 6; j++)
				{
					int pos2 = Pilo[j].Pos;
					switch (pos2)
					{
						case 1:
							driverGroupBoxes[j].Location = position1;
							break;
						case 2:
							driverGroupBoxes[j].Location = position2;
							break;
						case 3:
							driverGroupBoxes[j].Location = position3;
							break;
						case 4:
							driverGroupBoxes[j].Location = position4;
							break;
						case 5:
							driverGroupBoxes[j].Location = position5;
							break;
						case 6:
							driverGroupBoxes[j].Location = position6;
							break;
					}
				}
			}
		}

		private void groupBox1_Enter(object sender, EventArgs e)
		{
		}

		private void richTextBox1_TextChanged(object sender, EventArgs e)
		{
		}

		private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
		{
		}

		private void prova(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Sorting by position and sorting by ID exclude each other. Checking one unchecks the
		/// other, and the choice is saved.
		/// </summary>
		private void OrdinamentoPos_Click(object sender, EventArgs e)
		{
			if (OrdinamentoPos.Checked && OrdinamentoID.Checked)
			{
				OrdinamentoID.Checked = false;
			}
			salvaconfig();
		}

		private void OrdinamentoID_Click(object sender, EventArgs e)
		{
			if (OrdinamentoID.Checked && OrdinamentoPos.Checked)
			{
				OrdinamentoPos.Checked = false;
			}
			salvaconfig();
		}

		/// <summary>
		/// Each click moves the label colour through black, orange, red, blue, green, gray and back
		/// to black. Any other colour is left alone.
		/// </summary>
		private void coloralabel(System.Windows.Forms.Label x)
		{
			if (x.ForeColor == Color.Black)
			{
				x.ForeColor = Color.Orange;
				return;
			}
			if (x.ForeColor == Color.Orange)
			{
				x.ForeColor = Color.Red;
				return;
			}
			if (x.ForeColor == Color.Red)
			{
				x.ForeColor = Color.Blue;
				return;
			}
			if (x.ForeColor == Color.Blue)
			{
				x.ForeColor = Color.ForestGreen;
				return;
			}
			if (x.ForeColor == Color.ForestGreen)
			{
				x.ForeColor = Color.Gray;
				return;
			}
			if (x.ForeColor == Color.Gray)
			{
				x.ForeColor = Color.Black;
			}
		}

		private void label2_Click(object sender, EventArgs e)
		{
			coloralabel(IdB);
		}

		private void label1_Click(object sender, EventArgs e)
		{
			coloralabel(IdA);
		}

		private void Tank1_Click(object sender, EventArgs e)
		{
		}

		private void usciteB_Click(object sender, EventArgs e)
		{
		}

		private void label16_Click(object sender, EventArgs e)
		{
			coloralabel(IdC);
		}

		private void resettaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			resetta(_garozzo, _qual);
		}

		private void label27_Click(object sender, EventArgs e)
		{
			coloralabel(IdD);
		}

		private void label18_Click(object sender, EventArgs e)
		{
			coloralabel(IdE);
		}

		private void label33_Click(object sender, EventArgs e)
		{
			coloralabel(IdF);
		}

		private void label10_DoubleClick(object sender, EventArgs e)
		{
			coloralabel(IdB);
		}

		/// <summary>
		/// The capture size is the working area scaled by the DPI factor, because the working area
		/// is given in logical units. The file is saved in the relative Screen folder. The name
		/// shown on screen and the file's name are built from two separate clock reads and use
		/// different prefixes.
		/// </summary>
		private void catturaSchermataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			float num = (float)Screen.FromControl(this).WorkingArea.Width;
			float num2 = (float)Screen.FromControl(this).WorkingArea.Height;
			Point point = new Point(0, 0);
			float num3 = num * getScalingFactor();
			num2 *= getScalingFactor();
			using Bitmap bitmap = new Bitmap((int)num3, (int)num2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			using (Graphics copia = Graphics.FromImage(bitmap))
				copia.CopyFromScreen(Screen.FromControl(this).WorkingArea.Location, point, bitmap.Size, CopyPixelOperation.SourceCopy);
			screen.Text = "Tab_" + DateTime.Now.ToString("yyMMdd-HHmmss") + ".png salvato";
			bitmap.Save("Screen/sessione" + DateTime.Now.ToString("yyMMdd-HHmmss") + ".png");
		}

		/// <summary>
		/// GetDeviceCaps index 117 is the desktop's physical vertical resolution and index 10 is
		/// the logical one. Their ratio is the display scaling, for example 1.25 at 125%.
		/// </summary>
		private float getScalingFactor()
		{
			Graphics g = Graphics.FromHwnd(IntPtr.Zero);
			IntPtr hdc = g.GetHdc();
			int deviceCaps = GetDeviceCaps(hdc, 10);
			float fattore = (float)GetDeviceCaps(hdc, 117) / (float)deviceCaps;
			g.ReleaseHdc(hdc);
			g.Dispose();
			return fattore;
		}

		/// <summary>
		/// Switching to qualifying is refused while the setup form shows an active rotation. Its
		/// button2 being disabled means the rotation is running.
		/// </summary>
		private void qUALIFICAToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				FormCollection openForms = Application.OpenForms;
				foreach (var obj in openForms)
				{
					var form = (System.Windows.Forms.Form)obj;
					if (form is Form1)
					{
						var form2 = form as Form1;
							if (form2 == null || form2.rotazione[0] <= 0 || form2.button2.Enabled) break;
							MessageBox.Show(italianUi ? "Rotazione attiva, non puoi cambiare tipo di sessione" : "Rotation is active, you cannot change type of session", italianUi ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
					}
				}
			}
			catch
			{
			}
			resetta(false, true);
		}

		/// <summary>
		/// Switching to a race is refused while qualifying is running.
		/// </summary>
		private void gARAToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_avviaQ)
			{
				MessageBox.Show(italianUi ? "Qualifica attiva, non puoi cambiare tipo di sessione" : "Qualify is active, you cannot change type of session", italianUi ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			resetta(true, false);
		}

		/// <summary>
		/// Switching to practice is refused during an active rotation or while qualifying is
		/// running.
		/// </summary>
		private void pRATICAToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				FormCollection openForms = Application.OpenForms;
				foreach (var obj in openForms)
				{
					var form = (System.Windows.Forms.Form)obj;
					if (form is Form1)
					{
						var form2 = form as Form1;
							if (form2 == null || form2.rotazione[0] <= 0 || form2.button2.Enabled)
							{
								if (form2 == null || _avviaQ)
								{
									MessageBox.Show(italianUi ? "Qualifica attiva, non puoi cambiare tipo di sessione" : "Qualify is active, you cannot change type of session", italianUi ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									return;
								}
								break;
							}
							else
							{
								MessageBox.Show(italianUi ? "Rotazione attiva, non puoi cambiare tipo di sessione" : "Rotation is active, you cannot change type of session", italianUi ? "ATTENZIONE" : "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return;
							}
						}
					}
				}
			catch
			{
			}
			resetta(false, false);
		}

		/// <summary>
		/// Closing is skipped during a reset. Otherwise, closing during an active rotation asks for
		/// confirmation. The setup form's power control is restored, every lane gets the "s"
		/// command, and in real mode each lane goes back to base power. The child windows are then
		/// closed.
		/// </summary>
		private void Principale_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!reset)
			{
				try
				{
					FormCollection openForms = Application.OpenForms;
					foreach (var obj in openForms)
					{
						var form = (System.Windows.Forms.Form)obj;
						if (form is Form1)
						{
							var form2 = form as Form1;
								if (form2 != null && form2.rotazione[0] > 0 && !form2.button2.Enabled && !riss && !reset)
								{
									var dialogResult = MessageBox.Show(italianUi ? "ROTAZIONE ATTIVA: Per riavviare la sessione senza chiudere premi su 'Configurazione -> resetta'.  Chiudendo comprometterai la rotazione. Confermi la chiusura?" : "Rotation is active, by closing you will lose all data. Are you sure to close Time table?", italianUi ? "ATTENZIONE - ROTAZIONE ATTIVA" : "WARNING!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
									if (dialogResult == DialogResult.No)
									{
										e.Cancel = true;
										return;
									}
									if (dialogResult == DialogResult.Yes)
									{
										MessageBox.Show(italianUi ? "Hai compromesso la rotazione in corso. Per ripristinare l'ultima manche valida riavvia Bistlap, spunta 'AVVIA ROTAZIONE' e apri il tabellone dei tempi. Ti verrà chiesto se vuoi ripristinare la rotazione precendente." : "For restart rotation, reload QuadalioLap. If you want to continue with previus rotation flag 'START ROTATION' and then open time table.", italianUi ? "INFORMAZIONE RIPRISTINO" : "RECOVERY INFO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									}
								}
								form2.power.Image = Resources.powerON;
								form2.power.Text = "OFF";
								form2.monitor = Screen.FromControl(this);
								// On riss, focus stays away from the setup form, and the timing
								// board below is not closed.
								if (riss)
								{
									break;
								}
								form2.Focus();
								break;
							}
					}
				}
				catch
				{
				}
				ControlUnit.programma(serial_cu, "[s]");
				if (_real)
				{
					for (int i = 0; i < 6; i++)
					{
						Pilo[i].progPrest = 0;
						ControlUnit.programma(serial_cu, "[" + (i + 1).ToString() + "]" + _basepower.ToString());
					}
				}
				if (_startNotice != null)
				{
					_startNotice.Close();
				}
				if (timingBoard != null && !riss)
				{
					timingBoard.close = true;
					timingBoard.Close();
				}
				if (semaforo != null)
				{
					timer1_stat = false;
					semaforo.stato(0);
					semaforo.Close();
				}
				if (_clpro != null)
				{
					_clpro.Close();
				}
			}
		}

		private void terminaSessioneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			apro_risultati();
		}

		private void PratPos_Click(object sender, EventArgs e)
		{
			if (PratPos.Checked && pratID.Checked)
			{
				pratID.Checked = false;
			}
			salvaconfig();
		}

		private void pratID_Click(object sender, EventArgs e)
		{
			if (PratPos.Checked && pratID.Checked)
			{
				PratPos.Checked = false;
			}
			salvaconfig();
		}

		/// <summary>
		/// Each click on a driver's name gives back one step of power. progPrest counts how many
		/// 10-unit cuts are applied, so lane power is _basepower - 10 × progPrest. For example, at
		/// step 3 with base 100, the lane gets 70. Steps outside 0 to 9 send nothing.
		/// </summary>
		private void nome1_Click(object sender, EventArgs e)
		{
			if (Pilo[0].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
			{
				Pilo[0].progPrest--;
				ToolStripMenuItem toolStripMenuItem = ExtraMenuItem;
				string text = "+L 1: ";
				int num = 10 - Math.Abs(Pilo[0].progPrest);
				toolStripMenuItem.Text = text + num.ToString();
				ExtraMenuItem.ForeColor = Color.DarkGreen;
				int progPrest = Pilo[0].progPrest;
				switch (progPrest)
				{
				case 0:
					ControlUnit.programma(serial_cu, "[" + 1.ToString() + "]" + _basepower.ToString());
					// Short pause after each serial command.
					Thread.Sleep(20);
					return;
				case 1:
					ControlUnit.programma(serial_cu, "[" + 1.ToString() + "]" + (_basepower - 10).ToString());
					Thread.Sleep(20);
					return;
				case 2:
					ControlUnit.programma(serial_cu, "[" + 1.ToString() + "]" + (_basepower - 20).ToString());
					Thread.Sleep(20);
					return;
				case 3:
					ControlUnit.programma(serial_cu, "[" + 1.ToString() + "]" + (_basepower - 30).ToString());
					Thread.Sleep(20);
					return;
				case 4:
					ControlUnit.programma(serial_cu, "[" + 1.ToString() + "]" + (_basepower - 40).ToString());
					Thread.Sleep(20);
					return;
				case 5:
					ControlUnit.programma(serial_cu, "[" + 1.ToString() + "]" + (_basepower - 50).ToString());
					Thread.Sleep(20);
					return;
				case 6:
					ControlUnit.programma(serial_cu, "[" + 1.ToString() + "]" + (_basepower - 60).ToString());
					Thread.Sleep(20);
					return;
				case 7:
					ControlUnit.programma(serial_cu, "[" + 1.ToString() + "]" + (_basepower - 70).ToString());
					Thread.Sleep(20);
					return;
				case 8:
					ControlUnit.programma(serial_cu, "[" + 1.ToString() + "]" + (_basepower - 80).ToString());
					Thread.Sleep(20);
					return;
				case 9:
					ControlUnit.programma(serial_cu, "[" + 1.ToString() + "]" + (_basepower - 90).ToString());
					Thread.Sleep(20);
					return;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Same as the lane 1 handler, for lane 2.
		/// </summary>
		private void nome2_Click(object sender, EventArgs e)
		{
			if (Pilo[1].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
			{
				Pilo[1].progPrest--;
				ToolStripMenuItem toolStripMenuItem = ExtraMenuItem;
				string text = "+L 2: ";
				int num = 10 - Math.Abs(Pilo[1].progPrest);
				toolStripMenuItem.Text = text + num.ToString();
				ExtraMenuItem.ForeColor = Color.DarkGreen;
				int progPrest = Pilo[1].progPrest;
				switch (progPrest)
				{
				case 0:
					ControlUnit.programma(serial_cu, "[" + 2.ToString() + "]" + _basepower.ToString());
					Thread.Sleep(20);
					return;
				case 1:
					ControlUnit.programma(serial_cu, "[" + 2.ToString() + "]" + (_basepower - 10).ToString());
					Thread.Sleep(20);
					return;
				case 2:
					ControlUnit.programma(serial_cu, "[" + 2.ToString() + "]" + (_basepower - 20).ToString());
					Thread.Sleep(20);
					return;
				case 3:
					ControlUnit.programma(serial_cu, "[" + 2.ToString() + "]" + (_basepower - 30).ToString());
					Thread.Sleep(20);
					return;
				case 4:
					ControlUnit.programma(serial_cu, "[" + 2.ToString() + "]" + (_basepower - 40).ToString());
					Thread.Sleep(20);
					return;
				case 5:
					ControlUnit.programma(serial_cu, "[" + 2.ToString() + "]" + (_basepower - 50).ToString());
					Thread.Sleep(20);
					return;
				case 6:
					ControlUnit.programma(serial_cu, "[" + 2.ToString() + "]" + (_basepower - 60).ToString());
					Thread.Sleep(20);
					return;
				case 7:
					ControlUnit.programma(serial_cu, "[" + 2.ToString() + "]" + (_basepower - 70).ToString());
					Thread.Sleep(20);
					return;
				case 8:
					ControlUnit.programma(serial_cu, "[" + 2.ToString() + "]" + (_basepower - 80).ToString());
					Thread.Sleep(20);
					return;
				case 9:
					ControlUnit.programma(serial_cu, "[" + 2.ToString() + "]" + (_basepower - 90).ToString());
					Thread.Sleep(20);
					return;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Same as the lane 1 handler, for lane 3.
		/// </summary>
		private void nome3_Click(object sender, EventArgs e)
		{
			if (Pilo[2].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
			{
				Pilo[2].progPrest--;
				ToolStripMenuItem toolStripMenuItem = ExtraMenuItem;
				string text = "+L 3: ";
				int num = 10 - Math.Abs(Pilo[2].progPrest);
				toolStripMenuItem.Text = text + num.ToString();
				ExtraMenuItem.ForeColor = Color.DarkGreen;
				int progPrest = Pilo[2].progPrest;
				switch (progPrest)
				{
				case 0:
					ControlUnit.programma(serial_cu, "[" + 3.ToString() + "]" + _basepower.ToString());
					Thread.Sleep(20);
					return;
				case 1:
					ControlUnit.programma(serial_cu, "[" + 3.ToString() + "]" + (_basepower - 10).ToString());
					Thread.Sleep(20);
					return;
				case 2:
					ControlUnit.programma(serial_cu, "[" + 3.ToString() + "]" + (_basepower - 20).ToString());
					Thread.Sleep(20);
					return;
				case 3:
					ControlUnit.programma(serial_cu, "[" + 3.ToString() + "]" + (_basepower - 30).ToString());
					Thread.Sleep(20);
					return;
				case 4:
					ControlUnit.programma(serial_cu, "[" + 3.ToString() + "]" + (_basepower - 40).ToString());
					Thread.Sleep(20);
					return;
				case 5:
					ControlUnit.programma(serial_cu, "[" + 3.ToString() + "]" + (_basepower - 50).ToString());
					Thread.Sleep(20);
					return;
				case 6:
					ControlUnit.programma(serial_cu, "[" + 3.ToString() + "]" + (_basepower - 60).ToString());
					Thread.Sleep(20);
					return;
				case 7:
					ControlUnit.programma(serial_cu, "[" + 3.ToString() + "]" + (_basepower - 70).ToString());
					Thread.Sleep(20);
					return;
				case 8:
					ControlUnit.programma(serial_cu, "[" + 3.ToString() + "]" + (_basepower - 80).ToString());
					Thread.Sleep(20);
					return;
				case 9:
					ControlUnit.programma(serial_cu, "[" + 3.ToString() + "]" + (_basepower - 90).ToString());
					Thread.Sleep(20);
					return;
				default:
					return;
				}
			}
		}
	}
}
