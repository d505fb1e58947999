/*
 * Turns the control unit's start-light state into actions on the main timing form, and handles
 * several of its menu and label events. Semaforo reads cuData.semaforost on every call: values
 * above 8 report a false start on one lane, 1 opens the start-light window, values below 8 step
 * it, and 0 ends the sequence, sending per-lane commands over serial_cu, accounting for paused
 * time and setting _start. The fields sema, chiudosema and semaforo carry the progress of a
 * sequence from one call to the next. assgnoTuttePos and riordino fill in and lay out driver
 * positions. The other handlers guard session changes and closing against an active Form1
 * rotation, capture the screen, keep sort options exclusive, cycle label colours and lower
 * per-lane power.
 */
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
		/// <summary>
		/// Reacts to the current light state in cuData.semaforost. The branches are independent
		/// ifs, so one call can run more than one of them.
		/// </summary>
		private void Semaforo()
		{
			// False-start branch. It runs only before the start, with false-start checking
			// (falsapar) and _garozzo on, and only for a lane whose TdaFine is 0. The lane index
			// is semaforost - 9, so a state of 11 points at Pilo[2], the third lane.
			if (cuData.semaforost > 8 && falsapar && !_start && _garozzo && Pilo[cuData.semaforost - 9].TdaFine == 0)
			{
				int corsiaPenalitàStart = cuData.semaforost - 9;
				if (_voce)
				{
					// The previous synthesizer is disposed and a new one is made, so each
					// announcement gets a fresh instance.
					_vocal?.Dispose();
					_vocal = new SpeechSynthesizer();
					// The English text uses the driver name only. The other text starts with
					// Globals._falsapartdi and adds the 1-based lane number, e.g. lane index 2 is
					// spoken as lane 3.
					_vocal.SpeakAsync(englishVoice ? (Pilo[corsiaPenalitàStart].Nome + ", False Start!") : (Globals._falsapartdi + Pilo[corsiaPenalitàStart].Nome + ", corsia" + (corsiaPenalitàStart + 1).ToString()));
				}
				driverGroupBoxes[corsiaPenalitàStart].Visible = true;
				// When penalties are served at the start and an exit limit is set, the lane gets
				// its "[n s]" command and datadanno is stamped with the current time.
				if (_scontaPenPart && _uscite > 0)
				{
					ControlUnit.programma(serial_cu, "[" + (corsiaPenalitàStart + 1).ToString() + "s]");
					Pilo[corsiaPenalitàStart].datadanno = DateTime.Now;
				}
				if (_uscite > 0)
				{
					// hofattofalsa lets one false start raise uscite only once, even if later
					// calls still report the same state. It is cleared again at state 0.
					if (!Pilo[corsiaPenalitàStart].hofattofalsa)
					{
						Pilo[corsiaPenalitàStart].uscite++;
						Pilo[corsiaPenalitàStart].hofattofalsa = true;
					}
					// Only the exit counter label of the offending lane is refreshed.
					switch (corsiaPenalitàStart)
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
			// Opening branch for state 1. It runs only while no lights window exists and sema is
			// false. If the race is already running, this is a restart after a pause: sema is set
			// and _tstoppa records when the stop began.
			if (cuData.semaforost == 1 && semaforo == null && !sema)
			{
				ControlUnit.programma(serial_cu, "[al]");
				if (_start)
				{
					sema = true;
					_tstoppa = DateTime.Now;
				}
				// "[u]" is sent in two exclusive setups, and the screen label shows which one
				// applied: terminagiro with a timed race, or start penalties without terminagiro.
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
				// A pending start notice is closed before the lights window replaces it.
				if (_startNotice != null)
				{
					_startNotice.Close();
					_startNotice = null;
				}
				semaforo = new Semaforo(_uscite > 0, Pilo, savedNameBoxes, beepSemaforoToolStripMenuItem.Checked, italianUi, serial_cu, TeleAvArr);
				semaforo.Location = Screen.FromControl(this).WorkingArea.Location;
				int alte = Screen.FromControl(this).WorkingArea.Height;
				int larg = Screen.FromControl(this).WorkingArea.Width;
				// Centres a window taken as 1000×600 inside the working area. For example, a
				// 1920×1040 area at (0,0) gives Left 460 and Top 220.
				semaforo.Top = semaforo.Location.Y + (alte - 600) / 2;
				semaforo.Left = semaforo.Location.X + (larg - 1000) / 2;
				semaforo.Show();
				semaforo.stato(1);
				menuStrip1.BackColor = Color.Red;
				// With AccettaOff checked, an existing MsgApp/ON file is removed. A failed delete
				// is ignored.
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
				// On a restart after a pause with semaTrasp set, the lights window is shown at 5%
				// opacity and semapicbox is shown in its place.
				if (semaTrasp && _start)
				{
					semaforo.Opacity = 0.05;
					semapicbox.Visible = true;
				}
			}
			// Step branch. It runs while the window exists and chiudosema is false. chiudosema is
			// set at the end of state 0, so later calls skip this branch until something else
			// clears it.
			if (cuData.semaforost < 8 && semaforo != null && !chiudosema)
			{
				semaforo.stato(cuData.semaforost);
				// At state 5 before the start, each lane with TdaFine 0 gets "[u]" if it still
				// owes a start penalty (exits counted and scontapar false). Every other such lane
				// gets "[n c]".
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
					// base time and to the pause total, and spaziot / 1000 whole seconds are added to
					// _timeRace, so the race clock excludes the stop.
					int spaziot = (int)(DateTime.Now - _tstoppa).TotalMilliseconds + 1000;
					if (_tempobase > 0)
					{
						_tempobase += spaziot;
					}
					if (_timeRace > 0)
					{
						_timeRace += spaziot / 1000;
						ExtraMenuItem.Text = Orologio.Text + " check OK";
						_tempopausa += spaziot;
						if (_finegara)
						{
							_tpausfinefudo += spaziot;
						}
						if (_PautSec > 0)
						{
							_pautsecdt = DateTime.Now;
							_pautAut = false;
						}
					}
					sema = false;
				}
				// State 0 ends the sequence, with separate handling for a restart (_start true)
				// and a first start.
				if (cuData.semaforost == 0)
				{
					if (_start)
					{
						// Every lane is marked partorota. A lane that is in the box has its
						// databox time restarted.
						for (int j = 0; j < 6; j++)
						{
							Pilo[j].partorota = true;
							if (Pilo[j].inbox)
							{
								Pilo[j].databox = DateTime.Now;
							}
						}
						// Pause accounting is repeated here only if state 6 did not already clear
						// sema. No 1000 ms margin is added here: a 3.5 s stop adds 3500 ms to the
						// base and pause totals and 3 seconds to _timeRace. The screen asks for
						// laps crossed during the pause to be checked.
						if (sema)
						{
							int spaziot = (int)(DateTime.Now - _tstoppa).TotalMilliseconds;
							if (_tempobase > 0)
							{
								_tempobase += spaziot;
							}
							if (_timeRace > 0)
							{
								_timeRace += spaziot / 1000;
								_tempopausa += spaziot;
								screen.Text = "verificare passaggi durante la pausa";
								if (_finegara)
								{
									_tpausfinefudo += spaziot;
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
						// In a timed race with terminagiro, lanes with TdaFine 0 get "[n c]",
						// except lanes that must serve a start penalty. Lanes with TdaFine above 0
						// get maroon name and time cells.
						if (terminagiro && !_qual && _garozzo && _timeRace > 0)
						{
							for (int k = 0; k < 6; k++)
							{
								if (Pilo[k].TdaFine == 0)
								{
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
						// For start penalties, lanes with exits get "[n s]" and a new datadanno.
						// Their hofattofalsa is cleared, so a later false start counts again.
						// Lanes with no exits get "[n c]" unless terminagiro is set.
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
								if (Pilo[l].uscite == 0 && !terminagiro)
								{
									ControlUnit.programma(serial_cu, "[" + (l + 1).ToString() + "c]");
								}
							}
						}
					}
					// After a pause with pause penalties on, every lane with exits gets "[n s]".
					// If start penalties are also on, only lanes already marked scontapar get
					// datadanno and scontaPau.
					if (_start && _scontaPenPau && _uscite > 0)
					{
						for (int m = 0; m < 6; m++)
						{
							if (Pilo[m].uscite > 0)
							{
								ControlUnit.programma(serial_cu, "[" + (m + 1).ToString() + "s]");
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
					// After a pause in an ended race, each lane that has finished gets "[n s]".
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
					// This command is written straight to the port, not through
					// ControlUnit.programma.
					serial_cu.Write("[sl]");
					if (_uscite > 0)
					{
						usciteA.Text = Pilo[0].uscite.ToString();
						usciteB.Text = Pilo[1].uscite.ToString();
						usciteC.Text = Pilo[2].uscite.ToString();
						usciteD.Text = Pilo[3].uscite.ToString();
						usciteE.Text = Pilo[4].uscite.ToString();
						usciteF.Text = Pilo[5].uscite.ToString();
						// Colour rule, checked in order: a damaged lane (indanno) is slate grey, a
						// lane at or over the limit is dark red, a lane one exit short has its own
						// colour, and any other lane is transparent. With _uscite 3, a lane with 3
						// exits is dark red, 2 gets the custom colour, and 0 or 1 is transparent.
						for (int i = 0; i < 6; i++)
						{
							if (Pilo[i].indanno)
							{
								driverGroupBoxes[i].BackColor = Color.DarkSlateGray;
							}
							else if (Pilo[i].uscite >= _uscite)
							{
								driverGroupBoxes[i].BackColor = Color.DarkRed;
							}
							else if (Pilo[i].uscite + 1 == _uscite)
							{
								driverGroupBoxes[i].BackColor = Color.FromArgb(-12964351);
							}
							else
							{
								driverGroupBoxes[i].BackColor = Color.Transparent;
							}
						}
					}
					// If the lights window reports variazioni, any lane whose shown lap or sector
					// differs from Pilo has its position recalculated and its labels refreshed. A
					// lane at or past _giri is marked finished and TempoP is added to TempoT. If
					// that lane leads in _f1mod, the whole race is marked finished.
					if (semaforo.variazioni)
					{
						for (int i = 0; i < 6; i++)
						{
							if (_garozzo && !_qual && (giriArr[i].Text != Pilo[i].Lap.ToString() || settArr[i].Text != Pilo[i].Settore.ToString()))
							{
								calcoloposArr(Pilo[i], false);
								giriArr[i].Text = Pilo[i].Lap.ToString();
								if (!scrivoCG)
								{
									settArr[i].Text = Pilo[i].Settore.ToString();
								}
								if (Pilo[i].Lap >= _giri)
								{
									Pilo[i].finegara = true;
									picArr[i].Visible = true;
									if (Pilo[i].Pos == 1 && _f1mod)
									{
										_finegara = true;
									}
									Pilo[i].TempoT += Pilo[i].TempoP;
								}
							}
						}
					}
					// chiudosema stops the step branch from running again, and temposema records
					// when the sequence ended.
					chiudosema = true;
					temposema = DateTime.Now;
					if (AccettaOff.Checked && _tOff)
					{
						_tOff = false;
					}
					try
					{
						// MsgApp/OFF is removed unless Globals.porcOff is set. A failed delete is
						// ignored.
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
					// A timed race also starts tempogara. Once _start is true, the next if is
					// skipped, so tempogaragiri is set only once. In both cases timer1 is raised
					// to at least 40 ms.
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
			int[] arrayPos = new int[6];
			for (int i = 0; i < 6; i++)
			{
				Piloti piloti = Pilo[i];
				if (driverGroupBoxes[i].Visible)
				{
					switch (piloti.Pos)
					{
						case 1:
							arrayPos[0] = piloti.ID;
							continue;
						case 2:
							arrayPos[1] = piloti.ID;
							continue;
						case 3:
							arrayPos[2] = piloti.ID;
							continue;
						case 4:
							arrayPos[3] = piloti.ID;
							continue;
						case 5:
							arrayPos[4] = piloti.ID;
							continue;
						case 6:
							arrayPos[5] = piloti.ID;
							continue;
						default:
							continue;
					}
				}
			}
			// idmax becomes one more than the highest filled slot. A slot holding ID 0 does not
			// count, so a driver whose ID is 0 leaves no trace here.
			int idmax = 0;
			for (int j = 0; j < 6; j++)
			{
				if (arrayPos[j] > 0)
				{
					idmax = j + 1;
				}
			}
			int pos = idmax + 1;
			for (int k = 0; k < 6; k++)
			{
				if (!driverGroupBoxes[k].Visible)
				{
					Pilo[k].Pos = pos;
					pos++;
				}
			}
		}

		/// <summary>
		/// Moves each driver box to position1…position6 by its Pos, but only when each of the
		/// positions 1–6 is held by some lane. If two lanes share Pos 2 and none has Pos 1, the
		/// layout is left unchanged. A Pos outside 1–6 is skipped.
		/// </summary>
		private void riordino()
		{
			bool[] p1 = new bool[6];
			bool[] p2 = new bool[6];
			bool[] p3 = new bool[6];
			bool[] p4 = new bool[6];
			bool[] p5 = new bool[6];
			bool[] p6 = new bool[6];
			for (int i = 0; i < 6; i++)
			{
				int pos = Pilo[i].Pos;
				switch (pos)
				{
					case 1:
						p1[0] = true;
						break;
					case 2:
						p2[1] = true;
						break;
					case 3:
						p3[2] = true;
						break;
					case 4:
						p4[3] = true;
						break;
					case 5:
						p5[4] = true;
						break;
					case 6:
						p6[5] = true;
						break;
					default:
						continue;
				}
			}
			if (p1[0] && p2[1] && p3[2] && p4[3] && p5[4] && p6[5])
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
		/// Keeps the two sort options exclusive: the one just checked unchecks the other. Both may
		/// still be unchecked. The choice is then saved.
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
		/// Cycles the fore colour Black → Orange → Red → Blue → ForestGreen → Gray → Black. A label
		/// in any other colour is left unchanged.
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

		/// <summary>
		/// Each of these label handlers cycles the colour of one lane's ID label. label10
		/// double-click also cycles IdB.
		/// </summary>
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
		/// Captures the monitor's working area scaled to physical pixels and saves it as a
		/// timestamped PNG under Screen/. For example, 1920×1040 at a factor of 1.25 gives a
		/// 2400×1300 bitmap. The status text and the file name each take their own timestamp.
		/// </summary>
		private void catturaSchermataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			float getwidSR = Screen.FromControl(this).WorkingArea.Width;
			float getheiSR = Screen.FromControl(this).WorkingArea.Height;
			Point point = new Point(0, 0);
			float screenwid = getwidSR * getScalingFactor();
			getheiSR *= getScalingFactor();
			using Bitmap bitmap = new Bitmap((int)screenwid, (int)getheiSR, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			using (Graphics copia = Graphics.FromImage(bitmap))
				copia.CopyFromScreen(Screen.FromControl(this).WorkingArea.Location, point, bitmap.Size, CopyPixelOperation.SourceCopy);
			screen.Text = "Tab_" + DateTime.Now.ToString("yyMMdd-HHmmss") + ".png salvato";
			bitmap.Save("Screen/sessione" + DateTime.Now.ToString("yyMMdd-HHmmss") + ".png");
		}

		/// <summary>
		/// DESKTOPVERTRES is the desktop's physical vertical resolution and VERTRES the logical
		/// one. Their ratio is the display scaling, for example 1.25 at 125%.
		/// </summary>
		private float getScalingFactor()
		{
			// A null window handle gives a Graphics for the whole screen. The HDC is released
			// before the Graphics is disposed.
			Graphics g = Graphics.FromHwnd(IntPtr.Zero);
			IntPtr hdc = g.GetHdc();
			int LogicalScreenHeight = GetDeviceCaps(hdc, (int)DeviceCap.VERTRES);
			float fattore = (float)GetDeviceCaps(hdc, (int)DeviceCap.DESKTOPVERTRES) / (float)LogicalScreenHeight;
			g.ReleaseHdc(hdc);
			g.Dispose();
			return fattore;
		}

		/// <summary>
		/// Switches to a qualifying session. It is blocked only when an open Form1 has rotazione[0]
		/// above 0 and button2 disabled. An exception during the scan is ignored and the reset goes
		/// ahead.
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
		/// Switches to a race session, unless a qualifying session is running (_avviaQ).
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
		/// Switches to practice. With a Form1 open, an active rotation blocks it; without an active
		/// rotation, a running qualifying session (_avviaQ) blocks it. With no Form1 open, neither
		/// check is reached and the reset always runs.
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
		/// Closing work runs only when reset is false. When a Form1 rotation is active and riss is
		/// false, the user must confirm; No cancels the close.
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
								// After any prompt, an open Form1 has its power button reset and
								// its monitor set to this form's screen. It gets focus only when
								// riss is false.
								form2.power.Image = Resources.powerON;
								form2.power.Text = "OFF";
								form2.monitor = Screen.FromControl(this);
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
				// Sends "[s]" to the control unit. In _real mode, each lane's progPrest is zeroed
				// and the lane is sent back to _basepower.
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
				// The timing board stays open when riss is set.
				if (timingBoard != null && !riss)
				{
					timingBoard.close = true;
					timingBoard.Close();
				}
				// timer1_stat is cleared before the lights window is set to state 0 and closed.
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
			// The two practice sort options are kept exclusive, and the one just clicked wins. The
			// choice is then saved.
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
		/// Each click lowers lane 1's progPrest by one and sends power _basepower - 10 × progPrest.
		/// It works only outside _real mode, with _danni and _uscitedanni off and _ctrlVel on. For
		/// example, with _basepower 100 and progPrest 3, the click sends 80 and the menu shows "+L
		/// 1: 8". At progPrest 1 the click sends the base power, and at 0 nothing happens.
		/// </summary>
		private void nome1_Click(object sender, EventArgs e)
		{
			if (Pilo[0].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
			{
				Pilo[0].progPrest--;
				ExtraMenuItem.Text = "+L 1: " + (10 - Math.Abs(Pilo[0].progPrest));
				ExtraMenuItem.ForeColor = Color.DarkGreen;
				switch (Pilo[0].progPrest)
				{
				case 0:
					ControlUnit.programma(serial_cu, "[" + 1 + "]" + _basepower.ToString());
					// The 20 ms sleep blocks the UI thread after each power command.
					Thread.Sleep(20);
					return;
				case 1:
					ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 10).ToString());
					Thread.Sleep(20);
					return;
				case 2:
					ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 20).ToString());
					Thread.Sleep(20);
					return;
				case 3:
					ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 30).ToString());
					Thread.Sleep(20);
					return;
				case 4:
					ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 40).ToString());
					Thread.Sleep(20);
					return;
				case 5:
					ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 50).ToString());
					Thread.Sleep(20);
					return;
				case 6:
					ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 60).ToString());
					Thread.Sleep(20);
					return;
				case 7:
					ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 70).ToString());
					Thread.Sleep(20);
					return;
				case 8:
					ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 80).ToString());
					Thread.Sleep(20);
					return;
				case 9:
					ControlUnit.programma(serial_cu, "[" + 1 + "]" + (_basepower - 90).ToString());
					Thread.Sleep(20);
					return;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Same stepping as nome1_Click, for lane 2.
		/// </summary>
		private void nome2_Click(object sender, EventArgs e)
		{
			if (Pilo[1].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
			{
				Pilo[1].progPrest--;
				ExtraMenuItem.Text = "+L 2: " + (10 - Math.Abs(Pilo[1].progPrest));
				ExtraMenuItem.ForeColor = Color.DarkGreen;
				switch (Pilo[1].progPrest)
				{
				case 0:
					ControlUnit.programma(serial_cu, "[" + 2 + "]" + _basepower.ToString());
					Thread.Sleep(20);
					return;
				case 1:
					ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower - 10).ToString());
					Thread.Sleep(20);
					return;
				case 2:
					ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower - 20).ToString());
					Thread.Sleep(20);
					return;
				case 3:
					ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower - 30).ToString());
					Thread.Sleep(20);
					return;
				case 4:
					ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower - 40).ToString());
					Thread.Sleep(20);
					return;
				case 5:
					ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower - 50).ToString());
					Thread.Sleep(20);
					return;
				case 6:
					ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower - 60).ToString());
					Thread.Sleep(20);
					return;
				case 7:
					ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower - 70).ToString());
					Thread.Sleep(20);
					return;
				case 8:
					ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower - 80).ToString());
					Thread.Sleep(20);
					return;
				case 9:
					ControlUnit.programma(serial_cu, "[" + 2 + "]" + (_basepower - 90).ToString());
					Thread.Sleep(20);
					return;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Same stepping as nome1_Click, for lane 3.
		/// </summary>
		private void nome3_Click(object sender, EventArgs e)
		{
			if (Pilo[2].progPrest > 0 && !_real && !_danni && _ctrlVel && !_uscitedanni)
			{
				Pilo[2].progPrest--;
				ExtraMenuItem.Text = "+L 3: " + (10 - Math.Abs(Pilo[2].progPrest));
				ExtraMenuItem.ForeColor = Color.DarkGreen;
				switch (Pilo[2].progPrest)
				{
				case 0:
					ControlUnit.programma(serial_cu, "[" + 3 + "]" + _basepower.ToString());
					Thread.Sleep(20);
					return;
				case 1:
					ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower - 10).ToString());
					Thread.Sleep(20);
					return;
				case 2:
					ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower - 20).ToString());
					Thread.Sleep(20);
					return;
				case 3:
					ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower - 30).ToString());
					Thread.Sleep(20);
					return;
				case 4:
					ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower - 40).ToString());
					Thread.Sleep(20);
					return;
				case 5:
					ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower - 50).ToString());
					Thread.Sleep(20);
					return;
				case 6:
					ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower - 60).ToString());
					Thread.Sleep(20);
					return;
				case 7:
					ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower - 70).ToString());
					Thread.Sleep(20);
					return;
				case 8:
					ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower - 80).ToString());
					Thread.Sleep(20);
					return;
				case 9:
					ControlUnit.programma(serial_cu, "[" + 3 + "]" + (_basepower - 90).ToString());
					Thread.Sleep(20);
					return;
				default:
					return;
				}
			}
		}
	}
}
