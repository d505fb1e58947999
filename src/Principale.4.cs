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
		/// Ends the heat. It saves session and rotation data and the standings, notifies the
		/// drivers' message files, then opens Risultati and closes this form. Each file step fails
		/// on its own without stopping the rest.
		/// </summary>
		private void apro_risultati()
		{
			if (this._savelap)
			{
				try
				{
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
					// The loop looks for the first open Form1 and the break at the end stops it
					// there. If no Form1 is open, no rotation data is handed over.
					FormCollection openForms = Application.OpenForms;
					foreach (object obj in openForms)
					{
						Form form = (Form)obj;
						bool flag = !(form is Form1);
						if (flag)
						{
							continue;
						}
						Form1 form2 = form as Form1;
						form2.A1 = this.Pilo[0];
						// Form1 gets its driver before TempoT is updated here, and later reads
						// such as TempoP and TdaFine go through form2.A1, so keep the assignment
						// above these steps. TempoT first adds the rotation time and TempoPgRT to
						// the running total.
						this.Pilo[0].TempoT = this.Pilo[0].TempoT + this.Pilo[0].TempoRota + this.Pilo[0].TempoPgRT;
						bool flag2 = this._timeRace > 0;
						if (flag2)
						{
							bool flag3 = !this.terminagiro && form2.A1.TempoP > 0;
							if (flag3)
							{
								// The remaining time in milliseconds is one second more than the
								// race time, minus this driver's lap progress and the pause time;
								// with _timeRace 5, TempoProgGiro 4000 and _tempopausa 1000 this
								// gives 6000 - 4000 - 1000 = 1000.
								form2.A1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[0].TempoProgGiro - this._tempopausa;
								form2.A1.TdaFine = 1;
							}
							form2.A1.rotaTempoS = false;
							bool flag4 = form2.A1.TempoP > 0;
							if (flag4)
							{
								bool flag5 = this.terminagiro;
								if (flag5)
								{
									// When the heat ends on a finished lap, TempoT is rebuilt from
									// the rotation time, the nominal race time in milliseconds and
									// TdaFine. This replaces the sum worked out just above.
									this.Pilo[0].TempoT = this.Pilo[0].TempoRota + this._timeRacenp * 1000 + this.Pilo[0].TdaFine;
								}
								// On the first rotation a driver whose counter is still zero
								// starts at numrotazione + 1. From then on the counter only goes
								// up by one per saved heat.
								bool flag6 = this.numrotazione == 0 && form2.A1.numPilRota[0] == 0;
								if (flag6)
								{
									form2.A1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form2.A1.numPilRota[0]++;
								}
							}
						}
						bool flag7 = this.Pilo[0].TempoP > 0;
						if (flag7)
						{
							// Only drivers who have set a lap time pass their total to the
							// rotation. A withdrawn driver has TempoP reset to zero and is
							// skipped.
							form2.A1.TempoRota = this.Pilo[0].TempoT;
						}
						form2.B1 = this.Pilo[1];
						this.Pilo[1].TempoT = this.Pilo[1].TempoT + this.Pilo[1].TempoRota + this.Pilo[1].TempoPgRT;
						bool flag8 = this._timeRace > 0;
						if (flag8)
						{
							bool flag9 = !this.terminagiro && form2.B1.TempoP > 0;
							if (flag9)
							{
								form2.B1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[1].TempoProgGiro - this._tempopausa;
								form2.B1.TdaFine = 1;
							}
							form2.B1.rotaTempoS = false;
							bool flag10 = form2.B1.TempoP > 0;
							if (flag10)
							{
								bool flag11 = this.terminagiro;
								if (flag11)
								{
									this.Pilo[1].TempoT = this.Pilo[1].TempoRota + this._timeRacenp * 1000 + this.Pilo[1].TdaFine;
								}
								bool flag12 = this.numrotazione == 0 && form2.B1.numPilRota[0] == 0;
								if (flag12)
								{
									form2.B1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form2.B1.numPilRota[0]++;
								}
							}
						}
						bool flag13 = this.Pilo[1].TempoP > 0;
						if (flag13)
						{
							form2.B1.TempoRota = this.Pilo[1].TempoT;
						}
						form2.C1 = this.Pilo[2];
						this.Pilo[2].TempoT = this.Pilo[2].TempoT + this.Pilo[2].TempoRota + this.Pilo[2].TempoPgRT;
						bool flag14 = this._timeRace > 0;
						if (flag14)
						{
							bool flag15 = !this.terminagiro && form2.C1.TempoP > 0;
							if (flag15)
							{
								form2.C1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[2].TempoProgGiro - this._tempopausa;
								form2.C1.TdaFine = 1;
							}
							form2.C1.rotaTempoS = false;
							bool flag16 = form2.C1.TempoP > 0;
							if (flag16)
							{
								bool flag17 = this.terminagiro;
								if (flag17)
								{
									this.Pilo[2].TempoT = this.Pilo[2].TempoRota + this._timeRacenp * 1000 + this.Pilo[2].TdaFine;
								}
								bool flag18 = this.numrotazione == 0 && form2.C1.numPilRota[0] == 0;
								if (flag18)
								{
									form2.C1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form2.C1.numPilRota[0]++;
								}
							}
						}
						bool flag19 = this.Pilo[2].TempoP > 0;
						if (flag19)
						{
							form2.C1.TempoRota = this.Pilo[2].TempoT;
						}
						form2.D1 = this.Pilo[3];
						this.Pilo[3].TempoT = this.Pilo[3].TempoT + this.Pilo[3].TempoRota + this.Pilo[3].TempoPgRT;
						bool flag20 = this._timeRace > 0;
						if (flag20)
						{
							bool flag21 = !this.terminagiro && form2.D1.TempoP > 0;
							if (flag21)
							{
								form2.D1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[3].TempoProgGiro - this._tempopausa;
								form2.D1.TdaFine = 1;
							}
							form2.D1.rotaTempoS = false;
							bool flag22 = form2.D1.TempoP > 0;
							if (flag22)
							{
								bool flag23 = this.terminagiro;
								if (flag23)
								{
									this.Pilo[3].TempoT = this.Pilo[3].TempoRota + this._timeRacenp * 1000 + this.Pilo[3].TdaFine;
								}
								bool flag24 = this.numrotazione == 0 && form2.D1.numPilRota[0] == 0;
								if (flag24)
								{
									form2.D1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form2.D1.numPilRota[0]++;
								}
							}
						}
						bool flag25 = this.Pilo[3].TempoP > 0;
						if (flag25)
						{
							form2.D1.TempoRota = this.Pilo[3].TempoT;
						}
						form2.E1 = this.Pilo[4];
						this.Pilo[4].TempoT = this.Pilo[4].TempoT + this.Pilo[4].TempoRota + this.Pilo[4].TempoPgRT;
						bool flag26 = this._timeRace > 0;
						if (flag26)
						{
							bool flag27 = !this.terminagiro && form2.E1.TempoP > 0;
							if (flag27)
							{
								form2.E1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[4].TempoProgGiro - this._tempopausa;
								form2.E1.TdaFine = 1;
							}
							form2.E1.rotaTempoS = false;
							bool flag28 = form2.E1.TempoP > 0;
							if (flag28)
							{
								bool flag29 = this.terminagiro;
								if (flag29)
								{
									this.Pilo[4].TempoT = this.Pilo[4].TempoRota + this._timeRacenp * 1000 + this.Pilo[4].TdaFine;
								}
								bool flag30 = this.numrotazione == 0 && form2.E1.numPilRota[0] == 0;
								if (flag30)
								{
									form2.E1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form2.E1.numPilRota[0]++;
								}
							}
						}
						bool flag31 = this.Pilo[4].TempoP > 0;
						if (flag31)
						{
							form2.E1.TempoRota = this.Pilo[4].TempoT;
						}
						form2.F1 = this.Pilo[5];
						this.Pilo[5].TempoT = this.Pilo[5].TempoT + this.Pilo[5].TempoRota + this.Pilo[5].TempoPgRT;
						bool flag32 = this._timeRace > 0;
						if (flag32)
						{
							bool flag33 = !this.terminagiro && form2.F1.TempoP > 0;
							if (flag33)
							{
								form2.F1.TempoS = (this._timeRace + 1) * 1000 - this.Pilo[5].TempoProgGiro - this._tempopausa;
								form2.F1.TdaFine = 1;
							}
							form2.F1.rotaTempoS = false;
							bool flag34 = form2.F1.TempoP > 0;
							if (flag34)
							{
								bool flag35 = this.terminagiro;
								if (flag35)
								{
									this.Pilo[5].TempoT = this.Pilo[5].TempoRota + this._timeRacenp * 1000 + this.Pilo[5].TdaFine;
								}
								bool flag36 = this.numrotazione == 0 && form2.F1.numPilRota[0] == 0;
								if (flag36)
								{
									form2.F1.numPilRota[0] = this.numrotazione + 1;
								}
								else
								{
									form2.F1.numPilRota[0]++;
								}
							}
						}
						bool flag37 = this.Pilo[5].TempoP <= 0;
						if (!flag37)
						{
							form2.F1.TempoRota = this.Pilo[5].TempoT;
						}
						// Only the first Form1 found gets the six drivers.
						break;
					}
				}
				catch
				{
					// The rotation files below are still written after this message.
					MessageBox.Show("errore nella salvataggio dati pilota");
				}
				bool flag38 = this._timeRace > 0;
				if (flag38)
				{
					try
					{
						StreamWriter streamWriter2 = new StreamWriter("rotaz.tem");
						// The rotation number in the file counts from one, while numrotazione
						// counts from zero.
						streamWriter2.WriteLine("m:" + (this.numrotazione + 1));
						// In a timed heat the nominal race time is saved, and tminv is written
						// only in this mode.
						streamWriter2.WriteLine("time:" + this._timeRacenp);
						for (int i = 0; i < 6; i++)
						{
							streamWriter2.WriteLine("cor" + (i + 1) + ":" + this.Pilo[i].Nome);
							streamWriter2.WriteLine("lap" + (i + 1) + ":" + this.Pilo[i].Lap);
							streamWriter2.WriteLine("best" + (i + 1) + ":" + this.Pilo[i].BTempoP);
							streamWriter2.WriteLine("cbl" + (i + 1) + ":" + this.Pilo[i].corBl);
							streamWriter2.WriteLine("tRot" + (i + 1) + ":" + this.Pilo[i].TempoT);
							streamWriter2.WriteLine("temS" + (i + 1) + ":" + this.Pilo[i].TempoS);
							streamWriter2.WriteLine("tank" + (i + 1) + ":" + this.Pilo[i].tank);
							streamWriter2.WriteLine("tminv" + (i + 1) + ":" + this.Pilo[i].tminvar);
							streamWriter2.WriteLine("tdafi" + (i + 1) + ":" + this.Pilo[i].TdaFine);
							bool flag39 = this.Pilo[i].TempoP > 0;
							if (flag39)
							{
								// The nrot line is written only for drivers with a lap time, so a
								// reader cannot expect all six nrot keys.
								streamWriter2.WriteLine("nrot" + (i + 1) + ":" + (this.Pilo[i].numPilRota[0] + 1));
							}
						}
						streamWriter2.Close();
					}
					catch
					{
						MessageBox.Show("errore nella salvataggio dati pilota");
					}
				}
				else
				{
					bool flag40 = this._timeRace == 0;
					if (flag40)
					{
						try
						{
							StreamWriter streamWriter3 = new StreamWriter("rotaz.tem");
							streamWriter3.WriteLine("m:" + (this.numrotazione + 1));
							// Laps per rotation use integer division: _giri 40 over 3 rotations
							// (numrotazione 2) gives 13. The divisor is at least one as long as
							// numrotazione is not negative.
							streamWriter3.WriteLine("giri:" + this._giri / (this.numrotazione + 1));
							for (int j = 0; j < 6; j++)
							{
								streamWriter3.WriteLine("cor" + (j + 1) + ":" + this.Pilo[j].Nome);
								streamWriter3.WriteLine("lap" + (j + 1) + ":" + this.Pilo[j].Lap);
								streamWriter3.WriteLine("best" + (j + 1) + ":" + this.Pilo[j].BTempoP);
								streamWriter3.WriteLine("cbl" + (j + 1) + ":" + this.Pilo[j].corBl);
								streamWriter3.WriteLine("tRot" + (j + 1) + ":" + this.Pilo[j].TempoT);
								streamWriter3.WriteLine("temS" + (j + 1) + ":" + this.Pilo[j].TempoS);
								streamWriter3.WriteLine("tank" + (j + 1) + ":" + this.Pilo[j].tank);
								streamWriter3.WriteLine("tdafi" + (j + 1) + ":" + this.Pilo[j].TdaFine);
								bool flag41 = this.Pilo[j].TempoP > 0;
								if (flag41)
								{
									streamWriter3.WriteLine("nrot" + (j + 1) + ":" + (this.Pilo[j].numPilRota[0] + 1));
								}
							}
							streamWriter3.Close();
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
				bool flag42 = this.terminagiro;
				if (flag42)
				{
					// Without rotation saving, a heat that ends on a finished lap gives each
					// driver with a total the nominal time plus TdaFine, in milliseconds.
					for (int k = 0; k < 6; k++)
					{
						bool flag43 = this.Pilo[k].TempoT > 0;
						if (flag43)
						{
							this.Pilo[k].TempoT = this._timeRacenp * 1000 + this.Pilo[k].TdaFine;
						}
					}
				}
			}
			bool flag44 = this.scrivoCG;
			if (flag44)
			{
				try
				{
					bool flag45 = this.ArrClassGen.Count > 0;
					if (flag45)
					{
						// The standings file uses one line per entry with semicolon-separated
						// fields: name, minute, laps, progress. It is written only when there are
						// entries.
						StreamWriter streamWriter4 = new StreamWriter(Application.StartupPath + "\\Avanzate\\Tmp\\ClassProv.csv");
						for (int l = 0; l < this.ArrClassGen.Count; l++)
						{
							ClassGen classGen = (ClassGen)this.ArrClassGen[l];
							string text = "";
							text = classGen.nom + ";" + classGen.minuto + ";" + classGen.giri + ";" + classGen.tprg + ";";
							streamWriter4.WriteLine(text);
						}
						streamWriter4.Close();
					}
				}
				catch
				{
				}
			}
			// riss is set before the results window opens and this form closes.
			this.riss = true;
			bool @checked = this.AppVocale.Checked;
			if (@checked)
			{
				for (int m = 0; m < 6; m++)
				{
					try
					{
						// Each driver gets a message file named after the upper-cased driver name.
						// A failure for one driver does not stop the others.
						StreamWriter streamWriter5 = new StreamWriter(Application.StartupPath + "\\MsgApp\\" + this.Pilo[m].Nome.ToUpper() + ".txt");
						streamWriter5.WriteLine("99???");
						streamWriter5.Close();
					}
					catch
					{
					}
				}
			}
			// The results window takes over the driver array and settings. This form then closes,
			// so nothing after Show may rely on it.
			Risultati risultati = new Risultati(this.Pilo, this.bestlap, this.picArr, this.TeleArr, this._qual, this._garozzo, this._uscite, this._cmpista, this._saveDatiRota, 0, this.TeleAvArr);
			risultati.Location = Screen.FromControl(this).WorkingArea.Location;
			risultati.Show();
			base.Close();
		}

		private void Principale_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Race keys: End flags the last lap, Space sends a command to the control unit, F1 to F6
		/// withdraw a lane's driver, and 1 to 6 count a track exit for that lane.
		/// </summary>
		private void Principale_KeyUp(object sender, KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;
			switch (keyCode)
			{
			case Keys.End:
			{
				// Outside _garozzo mode, End only sets the finish flag, so the heat ends later,
				// not at once. The sound plays only if the last-lap option is on.
				bool garozzo = this._garozzo;
				if (!garozzo)
				{
					this._finegara = true;
					bool @checked = this.ultimoGiroToolStripMenuItem.Checked;
					if (@checked)
					{
						SoundPlayer soundPlayer = new SoundPlayer("Sfx/LastLap.wav");
						soundPlayer.Play();
						soundPlayer.Dispose();
					}
				}
				break;
			}
			case Keys.Space:
				// Space sends the command regardless of race mode.
				ControlUnit.programma(this.serial_cu, "[p]");
				break;
			case Keys.F1:
			{
				// A driver can be withdrawn only outside qualifying and _garozzo mode. Every
				// counter goes back to its starting value and finegara marks the driver as done.
				bool flag19 = !this._garozzo && !this._qual;
				if (flag19)
				{
					this.Pilo[0].uscite = 0;
					this.Pilo[0].BTempoP = 0;
					this.Pilo[0].TempoMedio = 0;
					this.Pilo[0].TempoP = 0;
					this.Pilo[0].TempoPex = 0;
					this.Pilo[0].TempoS = 0;
					this.Pilo[0].TempoSet = 0;
					this.Pilo[0].TempoT = 0;
					// The tank goes back to the full value of 1000 rather than to zero.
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
					// Hiding the panel also stops exit counting for this lane, because the exit
					// keys check Visible.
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
					SoundPlayer soundPlayer8 = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer8.Play();
					soundPlayer8.Dispose();
					this.bestArr[0].BackColor = Color.Transparent;
					bool flag20 = this.timingBoard != null;
					if (flag20)
					{
						// The first and last arguments are the one-based lane number, and the
						// dashes blank the timing board row.
						this.timingBoard.aggLap(1, 1, "-", "-", "-", "-", 1);
					}
				}
				break;
			}
			case Keys.F2:
			{
				bool flag24 = !this._garozzo && !this._qual;
				if (flag24)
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
					SoundPlayer soundPlayer10 = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer10.Play();
					soundPlayer10.Dispose();
					this.bestArr[1].BackColor = Color.Transparent;
					bool flag25 = this.timingBoard != null;
					if (flag25)
					{
						this.timingBoard.aggLap(2, 1, "-", "-", "-", "-", 2);
					}
				}
				break;
			}
			case Keys.F3:
			{
				bool flag26 = !this._garozzo && !this._qual;
				if (flag26)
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
					SoundPlayer soundPlayer11 = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer11.Play();
					soundPlayer11.Dispose();
					this.bestArr[2].BackColor = Color.Transparent;
					bool flag27 = this.timingBoard != null;
					if (flag27)
					{
						this.timingBoard.aggLap(3, 1, "-", "-", "-", "-", 3);
					}
				}
				break;
			}
			case Keys.F4:
			{
				bool flag28 = !this._garozzo && !this._qual;
				if (flag28)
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
					SoundPlayer soundPlayer12 = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer12.Play();
					soundPlayer12.Dispose();
					this.bestArr[3].BackColor = Color.Transparent;
					bool flag29 = this.timingBoard != null;
					if (flag29)
					{
						this.timingBoard.aggLap(4, 1, "-", "-", "-", "-", 4);
					}
				}
				break;
			}
			case Keys.F5:
			{
				bool flag30 = !this._garozzo && !this._qual;
				if (flag30)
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
					SoundPlayer soundPlayer13 = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer13.Play();
					soundPlayer13.Dispose();
					this.bestArr[4].BackColor = Color.Transparent;
					bool flag31 = this.timingBoard != null;
					if (flag31)
					{
						this.timingBoard.aggLap(5, 1, "-", "-", "-", "-", 5);
					}
				}
				break;
			}
			case Keys.F6:
			{
				bool flag32 = !this._garozzo && !this._qual;
				if (flag32)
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
					SoundPlayer soundPlayer14 = new SoundPlayer("Sfx/beepV.wav");
					soundPlayer14.Play();
					soundPlayer14.Dispose();
					this.bestArr[5].BackColor = Color.Transparent;
					bool flag33 = this.timingBoard != null;
					if (flag33)
					{
						this.timingBoard.aggLap(6, 1, "-", "-", "-", "-", 6);
					}
				}
				break;
			}
			case Keys.D1:
			{
				// Exits are counted only when an exit limit is set, the lane panel is shown and no
				// start light is active.
				bool flag = this._uscite > 0 && this.grpbxArr[0].Visible && this.semaforo == null;
				if (flag)
				{
					// scontapar is set on every counted exit.
					this.Pilo[0].scontapar = true;
					Piloti piloti = this.Pilo[0];
					int uscite = piloti.uscite;
					piloti.uscite = uscite + 1;
					this.usciteA.Text = this.Pilo[0].uscite.ToString();
					SoundPlayer soundPlayer2 = new SoundPlayer("Sfx/Din.wav");
					soundPlayer2.Play();
					soundPlayer2.Dispose();
					// The damage colour takes priority over the exit-limit colours.
					bool indanno = this.Pilo[0].indanno;
					if (indanno)
					{
						this.grpbxArr[0].BackColor = Color.DarkSlateGray;
					}
					else
					{
						// At or above the limit the panel turns dark red. One exit below the limit
						// it shows the warning colour, so with a limit of 3, the second exit shows
						// the warning and the third turns it red.
						bool flag2 = this.Pilo[0].uscite >= this._uscite;
						if (flag2)
						{
							this.grpbxArr[0].BackColor = Color.DarkRed;
						}
						else
						{
							bool flag3 = this.Pilo[0].uscite + 1 == this._uscite;
							if (flag3)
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
			case Keys.D2:
			{
				bool flag4 = this._uscite > 0 && this.grpbxArr[1].Visible && this.semaforo == null;
				if (flag4)
				{
					this.Pilo[1].scontapar = true;
					Piloti piloti = this.Pilo[1];
					int uscite = piloti.uscite;
					piloti.uscite = uscite + 1;
					this.usciteB.Text = this.Pilo[1].uscite.ToString();
					SoundPlayer soundPlayer3 = new SoundPlayer("Sfx/Din.wav");
					soundPlayer3.Play();
					soundPlayer3.Dispose();
					bool indanno2 = this.Pilo[1].indanno;
					if (indanno2)
					{
						this.grpbxArr[1].BackColor = Color.DarkSlateGray;
					}
					else
					{
						bool flag5 = this.Pilo[1].uscite >= this._uscite;
						if (flag5)
						{
							this.grpbxArr[1].BackColor = Color.DarkRed;
						}
						else
						{
							bool flag6 = this.Pilo[1].uscite + 1 == this._uscite;
							if (flag6)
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
				bool flag7 = this._uscite > 0 && this.grpbxArr[2].Visible && this.semaforo == null;
				if (flag7)
				{
					this.Pilo[2].scontapar = true;
					Piloti piloti = this.Pilo[2];
					int uscite = piloti.uscite;
					piloti.uscite = uscite + 1;
					this.usciteC.Text = this.Pilo[2].uscite.ToString();
					SoundPlayer soundPlayer4 = new SoundPlayer("Sfx/Din.wav");
					soundPlayer4.Play();
					soundPlayer4.Dispose();
					bool indanno3 = this.Pilo[2].indanno;
					if (indanno3)
					{
						this.grpbxArr[2].BackColor = Color.DarkSlateGray;
					}
					else
					{
						bool flag8 = this.Pilo[2].uscite >= this._uscite;
						if (flag8)
						{
							this.grpbxArr[2].BackColor = Color.DarkRed;
						}
						else
						{
							bool flag9 = this.Pilo[2].uscite + 1 == this._uscite;
							if (flag9)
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
				bool flag10 = this._uscite > 0 && this.grpbxArr[3].Visible && this.semaforo == null;
				if (flag10)
				{
					this.Pilo[3].scontapar = true;
					Piloti piloti = this.Pilo[3];
					int uscite = piloti.uscite;
					piloti.uscite = uscite + 1;
					this.usciteD.Text = this.Pilo[3].uscite.ToString();
					SoundPlayer soundPlayer5 = new SoundPlayer("Sfx/Din.wav");
					soundPlayer5.Play();
					soundPlayer5.Dispose();
					bool indanno4 = this.Pilo[3].indanno;
					if (indanno4)
					{
						this.grpbxArr[3].BackColor = Color.DarkSlateGray;
					}
					else
					{
						bool flag11 = this.Pilo[3].uscite >= this._uscite;
						if (flag11)
						{
							this.grpbxArr[3].BackColor = Color.DarkRed;
						}
						else
						{
							bool flag12 = this.Pilo[3].uscite + 1 == this._uscite;
							if (flag12)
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
				bool flag13 = this._uscite > 0 && this.grpbxArr[4].Visible && this.semaforo == null;
				if (flag13)
				{
					this.Pilo[4].scontapar = true;
					Piloti piloti = this.Pilo[4];
					int uscite = piloti.uscite;
					piloti.uscite = uscite + 1;
					this.usciteE.Text = this.Pilo[4].uscite.ToString();
					SoundPlayer soundPlayer6 = new SoundPlayer("Sfx/Din.wav");
					soundPlayer6.Play();
					soundPlayer6.Dispose();
					bool indanno5 = this.Pilo[4].indanno;
					if (indanno5)
					{
						this.grpbxArr[4].BackColor = Color.DarkSlateGray;
					}
					else
					{
						bool flag14 = this.Pilo[4].uscite >= this._uscite;
						if (flag14)
						{
							this.grpbxArr[4].BackColor = Color.DarkRed;
						}
						else
						{
							bool flag15 = this.Pilo[4].uscite + 1 == this._uscite;
							if (flag15)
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
				bool flag16 = this._uscite > 0 && this.grpbxArr[5].Visible && this.semaforo == null;
				if (flag16)
				{
					this.Pilo[5].scontapar = true;
					Piloti piloti = this.Pilo[5];
					int uscite = piloti.uscite;
					piloti.uscite = uscite + 1;
					this.usciteF.Text = this.Pilo[5].uscite.ToString();
					SoundPlayer soundPlayer7 = new SoundPlayer("Sfx/Din.wav");
					soundPlayer7.Play();
					soundPlayer7.Dispose();
					bool indanno6 = this.Pilo[5].indanno;
					if (indanno6)
					{
						this.grpbxArr[5].BackColor = Color.DarkSlateGray;
					}
					else
					{
						bool flag17 = this.Pilo[5].uscite >= this._uscite;
						if (flag17)
						{
							this.grpbxArr[5].BackColor = Color.DarkRed;
						}
						else
						{
							bool flag18 = this.Pilo[5].uscite + 1 == this._uscite;
							if (flag18)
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
		/// Works out px's position from ProgressScore. Its position is 1 plus the number of other
		/// drivers with an equal or higher score, so a tie places px behind. It then shifts the
		/// drivers it has passed down by one.
		/// </summary>
		private void calcoloposArr(Piloti px)
		{
			// The old position is kept to see how many places px gained. After the subtraction, a
			// positive num means a gain, so going from 4 to 2 gives num 2.
			int num = px.Pos;
			px.Pos = 1;
			for (int i = 0; i < 6; i++)
			{
				Piloti piloti = this.Pilo[i];
				bool flag = this.ProgressScore(px) <= this.ProgressScore(piloti) && px.ID != piloti.ID;
				if (flag)
				{
					px.Pos++;
				}
			}
			this.posArr[px.ID - 1].Text = px.Pos.ToString();
			num -= px.Pos;
			// A new leader is announced only when px actually moved up to first, voice is on and
			// partorota is not set.
			bool flag2 = num > 0 && px.Pos == 1 && this._voce && !px.partorota;
			if (flag2)
			{
				this._vocal?.Dispose();
				this._vocal = new SpeechSynthesizer();
				this._vocal.SpeakAsync(this.IsEnglish ? (px.Nome + " is the new leader!") : (px.Nome + Globals._epintesta));
			}
			for (int j = 0; j < 6; j++)
			{
				Piloti piloti2 = this.Pilo[j];
				// Drivers whose position is from px's new position up to one less than its old one
				// drop one place. Going from 4 to 2, positions 2 and 3 become 3 and 4. Nobody
				// moves when px lost or kept its place.
				bool flag3 = piloti2.ID != px.ID && num > 0 && piloti2.Pos - px.Pos < num && piloti2.Pos - px.Pos >= 0;
				if (flag3)
				{
					Piloti piloti = piloti2;
					int pos = piloti.Pos;
					piloti.Pos = pos + 1;
					this.posArr[j].Text = piloti2.Pos.ToString();
				}
			}
			for (int k = 0; k < 6; k++)
			{
				// The leader highlight is taken from the label text, not from Pos, so it follows
				// whatever the labels show.
				bool flag4 = this.posArr[k].Text == "1";
				if (flag4)
				{
					this.posArr[k].BackColor = Color.Sienna;
				}
				else
				{
					this.posArr[k].BackColor = Color.Transparent;
				}
			}
			bool @checked = this.OrdinamentoPos.Checked;
			if (@checked)
			{
				// Reordering the panels is done only if that option is checked, and always after
				// the positions are updated.
				this.riordino();
			}
		}
	}
}
