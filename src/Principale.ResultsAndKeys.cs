/*
 * Ends a session and handles operator keys while it runs, for a form that tracks six drivers held
 * in Pilo. apro_risultati runs a fixed sequence. It optionally writes sector and best-lap data,
 * then pushes the drivers into the first open Form1 while updating their accumulated times. It
 * then writes a rotation file in a timed or lap-count layout, a provisional classification CSV and
 * per-driver message files. Finally it opens Risultati with the updated Pilo and closes this form.
 * Principale_KeyUp maps End, Space, F1–F6 and D1–D6 to race, reset and exit-count actions.
 * calcoloposArr ranks one driver against the others by ProgressScore and shifts the drivers it
 * overtook.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Speech.Synthesis;
using System.Windows.Forms;

namespace FenvaNex
{
	public partial class Principale : Form
	{
		/// <summary>
		/// Each save step sits in its own try block, so a failure in one still lets the later
		/// steps, the Risultati form and the close run. All file writes finish before Risultati is
		/// built from Pilo.
		/// </summary>
		private void apro_risultati()
		{
			if (this._savelap)
			{
				try
				{
					// The relative name resolves against the current working directory, unlike
					// ClassProv.csv and the MsgApp files, which use Application.StartupPath. Each
					// line is "key:value", and sectorTimes must hold at least four entries. Any
					// error here is swallowed silently.
					StreamWriter streamWriter = new StreamWriter("Sessione.tem");
					streamWriter.WriteLine("sett1:" + this.sectorTimes[0]);
					streamWriter.WriteLine("sett2:" + this.sectorTimes[1]);
					streamWriter.WriteLine("sett3:" + this.sectorTimes[2]);
					streamWriter.WriteLine("sett4:" + this.sectorTimes[3]);
					streamWriter.WriteLine("bestl:" + this.bestlap);
					streamWriter.Close();
				}
				catch
				{
				}
			}
			if (this._saveDatiRota)
			{
				try
				{
					// Only the first open Form1 is used, because the loop breaks after it. If no
					// Form1 is open, no driver is updated and TempoT is not accumulated in this
					// branch.
					foreach (Form form in Application.OpenForms)
					{
						if (!(form is Form1 form1))
						{
							continue;
						}
						form1.A1 = this.Pilo[0];
						// Form1 gets its driver before TempoT is updated here, and later reads
						// such as TempoP and TdaFine go through form1.A1, so keep the assignment
						// above these steps. TempoT first adds the rotation time and TempoPgRT to
						// the running total.
						this.Pilo[0].TempoT = this.Pilo[0].TempoT + this.Pilo[0].TempoRota + this.Pilo[0].TempoPgRT;
						// These steps run only when _timeRace is positive, the same case in which
						// rotaz.tem gets a time: line below.
						if (this._timeRace > 0)
						{
							if (!this.terminagiro && form1.A1.TempoP > 0)
							{
								// Worked example: _timeRace 10, TempoProgGiro 4000 and _tempopausa
								// 500 give (10 + 1) * 1000 - 4000 - 500 = 6500. This is set only
								// when the lap is not being closed and the driver has a lap time.
								form1.A1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[0].TempoProgGiro - this._tempopausa;
								form1.A1.TdaFine = 1;
							}
							form1.A1.rotaTempoS = false;
							if (form1.A1.TempoP > 0)
							{
								if (this.terminagiro)
								{
									// When terminagiro is set, this replaces the sum computed a
									// few lines above rather than adding to it. Example: TempoRota
									// 2000, _timeRacenp 10 and TdaFine 1 give 2000 + 10000 + 1 =
									// 12001.
									this.Pilo[0].TempoT = this.Pilo[0].TempoRota + this._timeRacenp * 1000 + this.Pilo[0].TdaFine;
								}
								// On the first rotation a zero counter becomes 1. In every other
								// case the counter is incremented by one, so it grows once per
								// call for drivers with a lap time.
								if (this.numrotazione == 0 && form1.A1.numPilRota[0] == 0)
								{
									form1.A1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form1.A1.numPilRota[0]++;
								}
							}
						}
						if (this.Pilo[0].TempoP > 0)
						{
							// Drivers without a lap time (TempoP 0) keep their previous TempoRota
							// on the Form1 side.
							form1.A1.TempoRota = this.Pilo[0].TempoT;
						}
						// The same sequence repeats for Pilo[1] to Pilo[5], assigned to B1 to F1
						// in order. Any change to one block has to be made in all six.
						form1.B1 = this.Pilo[1];
						this.Pilo[1].TempoT = this.Pilo[1].TempoT + this.Pilo[1].TempoRota + this.Pilo[1].TempoPgRT;
						if (this._timeRace > 0)
						{
							if (!this.terminagiro && form1.B1.TempoP > 0)
							{
								form1.B1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[1].TempoProgGiro - this._tempopausa;
								form1.B1.TdaFine = 1;
							}
							form1.B1.rotaTempoS = false;
							if (form1.B1.TempoP > 0)
							{
								if (this.terminagiro)
								{
									this.Pilo[1].TempoT = this.Pilo[1].TempoRota + this._timeRacenp * 1000 + this.Pilo[1].TdaFine;
								}
								if (this.numrotazione == 0 && form1.B1.numPilRota[0] == 0)
								{
									form1.B1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form1.B1.numPilRota[0]++;
								}
							}
						}
						if (this.Pilo[1].TempoP > 0)
						{
							form1.B1.TempoRota = this.Pilo[1].TempoT;
						}
						form1.C1 = this.Pilo[2];
						this.Pilo[2].TempoT = this.Pilo[2].TempoT + this.Pilo[2].TempoRota + this.Pilo[2].TempoPgRT;
						if (this._timeRace > 0)
						{
							if (!this.terminagiro && form1.C1.TempoP > 0)
							{
								form1.C1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[2].TempoProgGiro - this._tempopausa;
								form1.C1.TdaFine = 1;
							}
							form1.C1.rotaTempoS = false;
							if (form1.C1.TempoP > 0)
							{
								if (this.terminagiro)
								{
									this.Pilo[2].TempoT = this.Pilo[2].TempoRota + this._timeRacenp * 1000 + this.Pilo[2].TdaFine;
								}
								if (this.numrotazione == 0 && form1.C1.numPilRota[0] == 0)
								{
									form1.C1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form1.C1.numPilRota[0]++;
								}
							}
						}
						if (this.Pilo[2].TempoP > 0)
						{
							form1.C1.TempoRota = this.Pilo[2].TempoT;
						}
						form1.D1 = this.Pilo[3];
						this.Pilo[3].TempoT = this.Pilo[3].TempoT + this.Pilo[3].TempoRota + this.Pilo[3].TempoPgRT;
						if (this._timeRace > 0)
						{
							if (!this.terminagiro && form1.D1.TempoP > 0)
							{
								form1.D1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[3].TempoProgGiro - this._tempopausa;
								form1.D1.TdaFine = 1;
							}
							form1.D1.rotaTempoS = false;
							if (form1.D1.TempoP > 0)
							{
								if (this.terminagiro)
								{
									this.Pilo[3].TempoT = this.Pilo[3].TempoRota + this._timeRacenp * 1000 + this.Pilo[3].TdaFine;
								}
								if (this.numrotazione == 0 && form1.D1.numPilRota[0] == 0)
								{
									form1.D1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form1.D1.numPilRota[0]++;
								}
							}
						}
						if (this.Pilo[3].TempoP > 0)
						{
							form1.D1.TempoRota = this.Pilo[3].TempoT;
						}
						form1.E1 = this.Pilo[4];
						this.Pilo[4].TempoT = this.Pilo[4].TempoT + this.Pilo[4].TempoRota + this.Pilo[4].TempoPgRT;
						if (this._timeRace > 0)
						{
							if (!this.terminagiro && form1.E1.TempoP > 0)
							{
								form1.E1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[4].TempoProgGiro - this._tempopausa;
								form1.E1.TdaFine = 1;
							}
							form1.E1.rotaTempoS = false;
							if (form1.E1.TempoP > 0)
							{
								if (this.terminagiro)
								{
									this.Pilo[4].TempoT = this.Pilo[4].TempoRota + this._timeRacenp * 1000 + this.Pilo[4].TdaFine;
								}
								if (this.numrotazione == 0 && form1.E1.numPilRota[0] == 0)
								{
									form1.E1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form1.E1.numPilRota[0]++;
								}
							}
						}
						if (this.Pilo[4].TempoP > 0)
						{
							form1.E1.TempoRota = this.Pilo[4].TempoT;
						}
						form1.F1 = this.Pilo[5];
						this.Pilo[5].TempoT = this.Pilo[5].TempoT + this.Pilo[5].TempoRota + this.Pilo[5].TempoPgRT;
						if (this._timeRace > 0)
						{
							if (!this.terminagiro && form1.F1.TempoP > 0)
							{
								form1.F1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[5].TempoProgGiro - this._tempopausa;
								form1.F1.TdaFine = 1;
							}
							form1.F1.rotaTempoS = false;
							if (form1.F1.TempoP > 0)
							{
								if (this.terminagiro)
								{
									this.Pilo[5].TempoT = this.Pilo[5].TempoRota + this._timeRacenp * 1000 + this.Pilo[5].TdaFine;
								}
								if (this.numrotazione == 0 && form1.F1.numPilRota[0] == 0)
								{
									form1.F1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form1.F1.numPilRota[0]++;
								}
							}
						}
						if (this.Pilo[5].TempoP > 0)
						{
							form1.F1.TempoRota = this.Pilo[5].TempoT;
						}
						break;
					}
				}
				catch
				{
					// An exception stops the loop at that driver, so the drivers after it keep
					// their old TempoT. The later file writes still run.
					MessageBox.Show("errore nella salvataggio dati pilota");
				}
				// Timed layout of rotaz.tem: m is numrotazione + 1, time is _timeRacenp, then one
				// group of keys per driver with suffixes 1 to 6. nrot is written only for drivers
				// with a lap time, so readers must cope with it being absent.
				if (this._timeRace > 0)
				{
					try
					{
						StreamWriter streamWriter = new StreamWriter("rotaz.tem");
						streamWriter.WriteLine("m:" + (this.numrotazione + 1));
						streamWriter.WriteLine("time:" + this._timeRacenp);
						for (int i = 0; i < 6; i++)
						{
							streamWriter.WriteLine("cor" + (i + 1) + ":" + this.Pilo[i].Nome);
							streamWriter.WriteLine("lap" + (i + 1) + ":" + this.Pilo[i].Lap);
							streamWriter.WriteLine("best" + (i + 1) + ":" + this.Pilo[i].BTempoP);
							streamWriter.WriteLine("cbl" + (i + 1) + ":" + this.Pilo[i].corBl);
							streamWriter.WriteLine("tRot" + (i + 1) + ":" + this.Pilo[i].TempoT);
							streamWriter.WriteLine("temS" + (i + 1) + ":" + this.Pilo[i].TempoS);
							streamWriter.WriteLine("tank" + (i + 1) + ":" + this.Pilo[i].tank);
							streamWriter.WriteLine("tminv" + (i + 1) + ":" + this.Pilo[i].tminvar);
							streamWriter.WriteLine("tdafi" + (i + 1) + ":" + this.Pilo[i].TdaFine);
							if (this.Pilo[i].TempoP > 0)
							{
								// The stored value is one more than the counter, for example 3 for
								// numPilRota[0] = 2.
								streamWriter.WriteLine("nrot" + (i + 1) + ":" + (this.Pilo[i].numPilRota[0] + 1));
							}
						}
						streamWriter.Close();
					}
					catch
					{
						MessageBox.Show("errore nella salvataggio dati pilota");
					}
				}
				else
				{
					// Lap-based layout: only exactly zero reaches here, so a negative _timeRace
					// writes no rotation file. This layout has no tminv key.
					if (this._timeRace == 0)
					{
						try
						{
							StreamWriter streamWriter = new StreamWriter("rotaz.tem");
							streamWriter.WriteLine("m:" + (this.numrotazione + 1));
							// Integer division gives laps per rotation. For example, _giri 30 or
							// 31 with numrotazione 2 both give 10.
							streamWriter.WriteLine("giri:" + this._giri / (this.numrotazione + 1));
							for (int j = 0; j < 6; j++)
							{
								streamWriter.WriteLine("cor" + (j + 1) + ":" + this.Pilo[j].Nome);
								streamWriter.WriteLine("lap" + (j + 1) + ":" + this.Pilo[j].Lap);
								streamWriter.WriteLine("best" + (j + 1) + ":" + this.Pilo[j].BTempoP);
								streamWriter.WriteLine("cbl" + (j + 1) + ":" + this.Pilo[j].corBl);
								streamWriter.WriteLine("tRot" + (j + 1) + ":" + this.Pilo[j].TempoT);
								streamWriter.WriteLine("temS" + (j + 1) + ":" + this.Pilo[j].TempoS);
								streamWriter.WriteLine("tank" + (j + 1) + ":" + this.Pilo[j].tank);
								streamWriter.WriteLine("tdafi" + (j + 1) + ":" + this.Pilo[j].TdaFine);
								if (this.Pilo[j].TempoP > 0)
								{
									streamWriter.WriteLine("nrot" + (j + 1) + ":" + (this.Pilo[j].numPilRota[0] + 1));
								}
							}
							streamWriter.Close();
						}
						catch
						{
							MessageBox.Show("errore nella salvataggio dati pilota");
						}
					}
				}
			}
			else
			{
				// Without rotation saving, a closing lap sets each driver's TempoT to _timeRacenp
				// * 1000 + TdaFine. Drivers whose TempoT is 0, such as those reset with F1–F6,
				// stay at 0.
				if (this.terminagiro)
				{
					for (int i = 0; i < 6; i++)
					{
						if (this.Pilo[i].TempoT > 0)
						{
							this.Pilo[i].TempoT = this._timeRacenp * 1000 + this.Pilo[i].TdaFine;
						}
					}
				}
			}
			// Writes one semicolon-separated line per ArrClassGen entry, each ending with a
			// semicolon. An empty list writes nothing and leaves any earlier file in place.
			// Errors, including a cast failure partway through, are swallowed and stop the
			// remaining lines.
			if (this.scrivoCG)
			{
				try
				{
					if (this.ArrClassGen.Count > 0)
					{
						StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\Avanzate\\Tmp\\ClassProv.csv");
						for (int i = 0; i < this.ArrClassGen.Count; i++)
						{
							ClassGen classGen = (ClassGen)this.ArrClassGen[i];
							string text = classGen.nom + ";" + classGen.minuto + ";" + classGen.giri + ";" + classGen.tprg + ";";
							streamWriter.WriteLine(text);
						}
						streamWriter.Close();
					}
				}
				catch
				{
				}
			}
			this.riss = true;
			// Writes a fixed marker line to a file named after each driver's upper-cased name.
			// Drivers with the same name share one file. Each driver has its own try block, so one
			// failure does not skip the rest.
			if (this.AppVocale.Checked)
			{
				for (int i = 0; i < 6; i++)
				{
					try
					{
						StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\MsgApp\\" + this.Pilo[i].Nome.ToUpper() + ".txt");
						streamWriter.WriteLine("99???");
						streamWriter.Close();
					}
					catch
					{
					}
				}
			}
			// Risultati gets Pilo after all the time updates above. It is placed at the top-left
			// of the working area of the screen showing this form, and Show runs before Close so
			// the results are already on screen when this form closes.
			Risultati risultati = new Risultati(this.Pilo, this.bestlap, this.picArr, this.TeleArr, this._qual, this._garozzo, this._uscite, this._cmpista, this._saveDatiRota, 0, this.TeleAvArr);
			risultati.Location = Screen.FromControl(this).WorkingArea.Location;
			risultati.Show();
			base.Close();
		}

		private void Principale_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Each of F1–F6 and D1–D6 acts on driver n, that is Pilo[n-1], its n-th group box and
		/// labels, and its own uscite label.
		/// </summary>
		private void Principale_KeyUp(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			case Keys.End:
			{
				// End flags the end of the race unless _garozzo is set. The last-lap sound plays
				// only if its menu item is checked.
				if (!this._garozzo)
				{
					this._finegara = true;
					if (this.ultimoGiroToolStripMenuItem.Checked)
					{
						SoundPlayer soundPlayer = new SoundPlayer("Sfx/LastLap.wav");
						soundPlayer.Play();
						soundPlayer.Dispose();
					}
				}
				break;
			}
			case Keys.Space:
				// Space sends this command to the control unit in every mode, with no state check.
				ControlUnit.programma(this.serial_cu, "[p]");
				break;
			case Keys.F1:
			{
				// The reset is blocked in _garozzo and _qual modes. It zeroes every counter and
				// time, refills tank to 1000, sets finegara, hides the group box and puts the
				// labels back to "0". Because TempoT becomes 0, the closing-lap branch of
				// apro_risultati leaves this driver at 0.
				if (!this._garozzo && !this._qual)
				{
					this.Pilo[0].uscite = 0;
					this.Pilo[0].BTempoP = 0;
					this.Pilo[0].TempoMedio = 0;
					this.Pilo[0].TempoP = 0;
					this.Pilo[0].TempoPex = 0;
					this.Pilo[0].TempoS = 0;
					this.Pilo[0].TempoSet = 0;
					this.Pilo[0].TempoT = 0;
					this.Pilo[0].tank = 1000;
					this.Pilo[0].velmax = 0.0;
					this.Pilo[0].TempoSex = 0;
					this.Pilo[0].Settore = 0;
					this.Pilo[0].Lap = 0;
					this.Pilo[0].giriDaBox = 0;
					this.Pilo[0].gap = 0;
					this.Pilo[0].lapbestlap = 0;
					this.Pilo[0].lastLapTank = 0;
					this.Pilo[0].soste = 0;
					this.Pilo[0].TempoP = 0;
					this.Pilo[0].finegara = true;
					this.grpbxArr[0].Visible = false;
					this.gapArr[0].Text = "0";
					this.tsett1Arr[0].Text = "0";
					this.tgiroArr[0].Text = "0";
					this.giriArr[0].Text = "0";
					this.bestArr[0].Text = "0";
					this.veloArr[0].Text = "0";
					this.ttotArr[0].Text = "0";
					this.contsost[0].Text = "0";
					this.posArr[0].Text = " ";
					this.usciteA.Text = this.Pilo[0].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					this.bestArr[0].BackColor = Color.Transparent;
					if (this.timingBoard != null)
					{
						// The driver number is passed as both the first and the last argument, and
						// the row is filled with dashes.
						this.timingBoard.aggLap(1, 1, "-", "-", "-", "-", 1);
					}
				}
				break;
			}
			// F2–F6 repeat the F1 reset for Pilo[1] to Pilo[5], each with timing-board number n.
			case Keys.F2:
			{
				if (!this._garozzo && !this._qual)
				{
					this.Pilo[1].uscite = 0;
					this.Pilo[1].TempoMedio = 0;
					this.Pilo[1].BTempoP = 0;
					this.Pilo[1].TempoP = 0;
					this.Pilo[1].TempoPex = 0;
					this.Pilo[1].TempoS = 0;
					this.Pilo[1].TempoSet = 0;
					this.Pilo[1].TempoT = 0;
					this.Pilo[1].tank = 1000;
					this.Pilo[1].velmax = 0.0;
					this.Pilo[1].TempoSex = 0;
					this.Pilo[1].Settore = 0;
					this.Pilo[1].Lap = 0;
					this.Pilo[1].giriDaBox = 0;
					this.Pilo[1].gap = 0;
					this.Pilo[1].lapbestlap = 0;
					this.Pilo[1].lastLapTank = 0;
					this.Pilo[1].soste = 0;
					this.Pilo[1].TempoP = 0;
					this.Pilo[1].finegara = true;
					this.grpbxArr[1].Visible = false;
					this.gapArr[1].Text = "0";
					this.tsett1Arr[1].Text = "0";
					this.tgiroArr[1].Text = "0";
					this.giriArr[1].Text = "0";
					this.bestArr[1].Text = "0";
					this.veloArr[1].Text = "0";
					this.ttotArr[1].Text = "0";
					this.contsost[1].Text = "0";
					this.posArr[1].Text = " ";
					this.usciteB.Text = this.Pilo[1].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					this.bestArr[1].BackColor = Color.Transparent;
					if (this.timingBoard != null)
					{
						this.timingBoard.aggLap(2, 1, "-", "-", "-", "-", 2);
					}
				}
				break;
			}
			case Keys.F3:
			{
				if (!this._garozzo && !this._qual)
				{
					this.Pilo[2].uscite = 0;
					this.Pilo[2].TempoMedio = 0;
					this.Pilo[2].BTempoP = 0;
					this.Pilo[2].TempoP = 0;
					this.Pilo[2].TempoPex = 0;
					this.Pilo[2].TempoS = 0;
					this.Pilo[2].TempoSet = 0;
					this.Pilo[2].TempoT = 0;
					this.Pilo[2].tank = 1000;
					this.Pilo[2].velmax = 0.0;
					this.Pilo[2].TempoSex = 0;
					this.Pilo[2].Settore = 0;
					this.Pilo[2].Lap = 0;
					this.Pilo[2].giriDaBox = 0;
					this.Pilo[2].gap = 0;
					this.Pilo[2].lapbestlap = 0;
					this.Pilo[2].lastLapTank = 0;
					this.Pilo[2].soste = 0;
					this.Pilo[2].TempoP = 0;
					this.Pilo[2].finegara = true;
					this.grpbxArr[2].Visible = false;
					this.gapArr[2].Text = "0";
					this.tsett1Arr[2].Text = "0";
					this.tgiroArr[2].Text = "0";
					this.giriArr[2].Text = "0";
					this.bestArr[2].Text = "0";
					this.veloArr[2].Text = "0";
					this.ttotArr[2].Text = "0";
					this.contsost[2].Text = "0";
					this.posArr[2].Text = " ";
					this.usciteC.Text = this.Pilo[2].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					this.bestArr[2].BackColor = Color.Transparent;
					if (this.timingBoard != null)
					{
						this.timingBoard.aggLap(3, 1, "-", "-", "-", "-", 3);
					}
				}
				break;
			}
			case Keys.F4:
			{
				if (!this._garozzo && !this._qual)
				{
					this.Pilo[3].uscite = 0;
					this.Pilo[3].TempoMedio = 0;
					this.Pilo[3].BTempoP = 0;
					this.Pilo[3].TempoP = 0;
					this.Pilo[3].TempoPex = 0;
					this.Pilo[3].TempoS = 0;
					this.Pilo[3].TempoSet = 0;
					this.Pilo[3].TempoT = 0;
					this.Pilo[3].tank = 1000;
					this.Pilo[3].velmax = 0.0;
					this.Pilo[3].TempoSex = 0;
					this.Pilo[3].Settore = 0;
					this.Pilo[3].Lap = 0;
					this.Pilo[3].giriDaBox = 0;
					this.Pilo[3].gap = 0;
					this.Pilo[3].lapbestlap = 0;
					this.Pilo[3].lastLapTank = 0;
					this.Pilo[3].soste = 0;
					this.Pilo[3].TempoP = 0;
					this.Pilo[3].finegara = true;
					this.grpbxArr[3].Visible = false;
					this.gapArr[3].Text = "0";
					this.tsett1Arr[3].Text = "0";
					this.tgiroArr[3].Text = "0";
					this.giriArr[3].Text = "0";
					this.bestArr[3].Text = "0";
					this.veloArr[3].Text = "0";
					this.ttotArr[3].Text = "0";
					this.contsost[3].Text = "0";
					this.posArr[3].Text = " ";
					this.usciteD.Text = this.Pilo[3].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					this.bestArr[3].BackColor = Color.Transparent;
					if (this.timingBoard != null)
					{
						this.timingBoard.aggLap(4, 1, "-", "-", "-", "-", 4);
					}
				}
				break;
			}
			case Keys.F5:
			{
				if (!this._garozzo && !this._qual)
				{
					this.Pilo[4].uscite = 0;
					this.Pilo[4].TempoMedio = 0;
					this.Pilo[4].BTempoP = 0;
					this.Pilo[4].TempoP = 0;
					this.Pilo[4].TempoPex = 0;
					this.Pilo[4].TempoS = 0;
					this.Pilo[4].TempoSet = 0;
					this.Pilo[4].TempoT = 0;
					this.Pilo[4].tank = 1000;
					this.Pilo[4].velmax = 0.0;
					this.Pilo[4].TempoSex = 0;
					this.Pilo[4].Settore = 0;
					this.Pilo[4].Lap = 0;
					this.Pilo[4].giriDaBox = 0;
					this.Pilo[4].gap = 0;
					this.Pilo[4].lapbestlap = 0;
					this.Pilo[4].lastLapTank = 0;
					this.Pilo[4].soste = 0;
					this.Pilo[4].TempoP = 0;
					this.Pilo[4].finegara = true;
					this.grpbxArr[4].Visible = false;
					this.gapArr[4].Text = "0";
					this.tsett1Arr[4].Text = "0";
					this.tgiroArr[4].Text = "0";
					this.giriArr[4].Text = "0";
					this.bestArr[4].Text = "0";
					this.veloArr[4].Text = "0";
					this.ttotArr[4].Text = "0";
					this.contsost[4].Text = "0";
					this.posArr[4].Text = " ";
					this.usciteE.Text = this.Pilo[4].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					this.bestArr[4].BackColor = Color.Transparent;
					if (this.timingBoard != null)
					{
						this.timingBoard.aggLap(5, 1, "-", "-", "-", "-", 5);
					}
				}
				break;
			}
			case Keys.F6:
			{
				if (!this._garozzo && !this._qual)
				{
					this.Pilo[5].uscite = 0;
					this.Pilo[5].BTempoP = 0;
					this.Pilo[5].TempoMedio = 0;
					this.Pilo[5].TempoP = 0;
					this.Pilo[5].TempoPex = 0;
					this.Pilo[5].TempoS = 0;
					this.Pilo[5].TempoSet = 0;
					this.Pilo[5].TempoT = 0;
					this.Pilo[5].tank = 1000;
					this.Pilo[5].velmax = 0.0;
					this.Pilo[5].TempoSex = 0;
					this.Pilo[5].Settore = 0;
					this.Pilo[5].Lap = 0;
					this.Pilo[5].giriDaBox = 0;
					this.Pilo[5].gap = 0;
					this.Pilo[5].lapbestlap = 0;
					this.Pilo[5].lastLapTank = 0;
					this.Pilo[5].soste = 0;
					this.Pilo[5].TempoP = 0;
					this.Pilo[5].finegara = true;
					this.grpbxArr[5].Visible = false;
					this.gapArr[5].Text = "0";
					this.tsett1Arr[5].Text = "0";
					this.tgiroArr[5].Text = "0";
					this.giriArr[5].Text = "0";
					this.bestArr[5].Text = "0";
					this.veloArr[5].Text = "0";
					this.ttotArr[5].Text = "0";
					this.contsost[5].Text = "0";
					this.posArr[5].Text = " ";
					this.usciteF.Text = this.Pilo[5].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					this.bestArr[5].BackColor = Color.Transparent;
					if (this.timingBoard != null)
					{
						this.timingBoard.aggLap(6, 1, "-", "-", "-", "-", 6);
					}
				}
				break;
			}
			case Keys.D1:
			{
				// An exit is counted only when an exit limit is set, the driver's group box is
				// visible, and semaforo is null. A driver hidden by an F-key reset therefore
				// cannot get exits.
				if (this._uscite > 0 && this.grpbxArr[0].Visible && this.semaforo == null)
				{
					this.Pilo[0].scontapar = true;
					this.Pilo[0].uscite++;
					this.usciteA.Text = this.Pilo[0].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/Din.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					// Colour priority: indanno wins first. Otherwise reaching or passing the limit
					// gives DarkRed, one short of the limit gives the custom colour, and anything
					// lower is transparent. With _uscite 3, counts 1, 2 and 3 give transparent,
					// custom and DarkRed.
					if (this.Pilo[0].indanno)
					{
						this.grpbxArr[0].BackColor = Color.DarkSlateGray;
					}
					else
					{
						if (this.Pilo[0].uscite >= this._uscite)
						{
							this.grpbxArr[0].BackColor = Color.DarkRed;
						}
						else
						{
							if (this.Pilo[0].uscite + 1 == this._uscite)
							{
								this.grpbxArr[0].BackColor = Color.FromArgb(-12964351);
							}
							else
							{
								this.grpbxArr[0].BackColor = Color.Transparent;
							}
						}
					}
				}
				break;
			}
			// D2–D6 repeat the D1 logic for Pilo[1] to Pilo[5].
			case Keys.D2:
			{
				if (this._uscite > 0 && this.grpbxArr[1].Visible && this.semaforo == null)
				{
					this.Pilo[1].scontapar = true;
					this.Pilo[1].uscite++;
					this.usciteB.Text = this.Pilo[1].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/Din.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					if (this.Pilo[1].indanno)
					{
						this.grpbxArr[1].BackColor = Color.DarkSlateGray;
					}
					else
					{
						if (this.Pilo[1].uscite >= this._uscite)
						{
							this.grpbxArr[1].BackColor = Color.DarkRed;
						}
						else
						{
							if (this.Pilo[1].uscite + 1 == this._uscite)
							{
								this.grpbxArr[1].BackColor = Color.FromArgb(-12964351);
							}
							else
							{
								this.grpbxArr[1].BackColor = Color.Transparent;
							}
						}
					}
				}
				break;
			}
			case Keys.D3:
			{
				if (this._uscite > 0 && this.grpbxArr[2].Visible && this.semaforo == null)
				{
					this.Pilo[2].scontapar = true;
					this.Pilo[2].uscite++;
					this.usciteC.Text = this.Pilo[2].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/Din.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					if (this.Pilo[2].indanno)
					{
						this.grpbxArr[2].BackColor = Color.DarkSlateGray;
					}
					else
					{
						if (this.Pilo[2].uscite >= this._uscite)
						{
							this.grpbxArr[2].BackColor = Color.DarkRed;
						}
						else
						{
							if (this.Pilo[2].uscite + 1 == this._uscite)
							{
								this.grpbxArr[2].BackColor = Color.FromArgb(-12964351);
							}
							else
							{
								this.grpbxArr[2].BackColor = Color.Transparent;
							}
						}
					}
				}
				break;
			}
			case Keys.D4:
			{
				if (this._uscite > 0 && this.grpbxArr[3].Visible && this.semaforo == null)
				{
					this.Pilo[3].scontapar = true;
					this.Pilo[3].uscite++;
					this.usciteD.Text = this.Pilo[3].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/Din.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					if (this.Pilo[3].indanno)
					{
						this.grpbxArr[3].BackColor = Color.DarkSlateGray;
					}
					else
					{
						if (this.Pilo[3].uscite >= this._uscite)
						{
							this.grpbxArr[3].BackColor = Color.DarkRed;
						}
						else
						{
							if (this.Pilo[3].uscite + 1 == this._uscite)
							{
								this.grpbxArr[3].BackColor = Color.FromArgb(-12964351);
							}
							else
							{
								this.grpbxArr[3].BackColor = Color.Transparent;
							}
						}
					}
				}
				break;
			}
			case Keys.D5:
			{
				if (this._uscite > 0 && this.grpbxArr[4].Visible && this.semaforo == null)
				{
					this.Pilo[4].scontapar = true;
					this.Pilo[4].uscite++;
					this.usciteE.Text = this.Pilo[4].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/Din.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					if (this.Pilo[4].indanno)
					{
						this.grpbxArr[4].BackColor = Color.DarkSlateGray;
					}
					else
					{
						if (this.Pilo[4].uscite >= this._uscite)
						{
							this.grpbxArr[4].BackColor = Color.DarkRed;
						}
						else
						{
							if (this.Pilo[4].uscite + 1 == this._uscite)
							{
								this.grpbxArr[4].BackColor = Color.FromArgb(-12964351);
							}
							else
							{
								this.grpbxArr[4].BackColor = Color.Transparent;
							}
						}
					}
				}
				break;
			}
			case Keys.D6:
			{
				if (this._uscite > 0 && this.grpbxArr[5].Visible && this.semaforo == null)
				{
					this.Pilo[5].scontapar = true;
					this.Pilo[5].uscite++;
					this.usciteF.Text = this.Pilo[5].uscite.ToString();
					SoundPlayer soundPlayer = new SoundPlayer("Sfx/Din.wav");
					soundPlayer.Play();
					soundPlayer.Dispose();
					if (this.Pilo[5].indanno)
					{
						this.grpbxArr[5].BackColor = Color.DarkSlateGray;
					}
					else
					{
						if (this.Pilo[5].uscite >= this._uscite)
						{
							this.grpbxArr[5].BackColor = Color.DarkRed;
						}
						else
						{
							if (this.Pilo[5].uscite + 1 == this._uscite)
							{
								this.grpbxArr[5].BackColor = Color.FromArgb(-12964351);
							}
							else
							{
								this.grpbxArr[5].BackColor = Color.Transparent;
							}
						}
					}
				}
				break;
			}
			}
		}

		/// <summary>
		/// Position is 1 plus the number of other drivers whose ProgressScore is at least px's, so
		/// a tie ranks px below the other driver. Example: px at 50 against 60, 50, 40, 30 and 20
		/// gives position 3.
		/// </summary>
		private void calcoloposArr(Piloti px)
		{
			int num = px.Pos;
			px.Pos = 1;
			for (int i = 0; i < 6; i++)
			{
				Piloti piloti = this.Pilo[i];
				if (this.ProgressScore(px) <= this.ProgressScore(piloti) && px.ID != piloti.ID)
				{
					px.Pos++;
				}
			}
			// px's label is found by ID - 1, while the loops below use index j, so each Pilo[j] is
			// expected to have ID j + 1.
			this.posArr[px.ID - 1].Text = px.Pos.ToString();
			// num becomes the number of places gained. For example, moving from 4th to 2nd gives
			// 2, and a loss or no change gives 0 or less.
			num -= px.Pos;
			// Leadership is announced only when places were gained and px is now first, voice is
			// on, and partorota is false.
			if (num > 0 && px.Pos == 1 && this._voce && !px.partorota)
			{
				// Only one synthesizer is kept in _vocal. The previous one is disposed before a
				// new one is created.
				this._vocal?.Dispose();
				this._vocal = new SpeechSynthesizer();
				this._vocal.SpeakAsync(this.IsEnglish ? (px.Nome + " is the new leader!") : (px.Nome + Globals._epintesta));
			}
			for (int j = 0; j < 6; j++)
			{
				Piloti piloti2 = this.Pilo[j];
				// Drivers at positions from px's new position up to just before its old one move
				// down one place. In the 4th-to-2nd example, drivers at 2 and 3 become 3 and 4.
				if (piloti2.ID != px.ID && num > 0 && piloti2.Pos - px.Pos < num && piloti2.Pos - px.Pos >= 0)
				{
					piloti2.Pos++;
					this.posArr[j].Text = piloti2.Pos.ToString();
				}
			}
			// The leader highlight follows the label text "1", not the Pos fields, so every label
			// is recoloured on each call.
			for (int i = 0; i < 6; i++)
			{
				if (this.posArr[i].Text == "1")
				{
					this.posArr[i].BackColor = Color.Sienna;
				}
				else
				{
					this.posArr[i].BackColor = Color.Transparent;
				}
			}
			// The display is reordered only when position ordering is switched on.
			if (this.OrdinamentoPos.Checked)
			{
				this.riordino();
			}
		}
	}
}
