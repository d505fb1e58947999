/*
 * Ends a timing session and resets single lanes. apro_risultati first writes sector and best-lap
 * times to a temp file, then settles each driver's rotation totals in Pilo and passes them to the
 * first open Form1. It then writes a rotation snapshot file, an optional provisional standings CSV
 * and optional per-driver app message files, and finally opens Risultati with Pilo and closes this
 * form. resetdatab, called with a lane number from 1 to 6, clears that lane's driver record and
 * its display controls; called with 9, it closes the timing board. Both methods index Pilo and the
 * per-lane control arrays by lane minus one and depend on the _qual, _garozzo, _timeRace and
 * terminagiro flags.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Media;
using System.Speech.Synthesis;
using ClosedXML.Excel;
using Microsoft.Win32;
using System.Linq;

namespace FenvaNex
{
	public partial class Principale4 : Form
	{
		/// <summary>
		/// The file writes and Pilo adjustments all happen before Risultati is built, so the
		/// results window receives the totals as changed here. Close is the last step.
		/// </summary>
		private void apro_risultati()
		{
			// The relative file name resolves against the current working directory, not
			// Application.StartupPath as the later paths do. Any failure is swallowed, and the
			// method goes on.
			if (_savelap)
			{
				try
				{
					StreamWriter streamWriter = new StreamWriter("Sessione.tem");
					streamWriter.WriteLine("sett1:" + sectorTimes[0].ToString());
					streamWriter.WriteLine("sett2:" + sectorTimes[1].ToString());
					streamWriter.WriteLine("sett3:" + sectorTimes[2].ToString());
					streamWriter.WriteLine("sett4:" + sectorTimes[3].ToString());
					streamWriter.WriteLine("bestl:" + bestlap.ToString());
					streamWriter.Close();
				}
				catch
				{
				}
			}
			if (_saveDatiRota)
			{
				try
				{
					// Walks a snapshot of Application.OpenForms, so a change to the open-forms
					// collection during the loop cannot invalidate the enumeration.
					List<Form> list = new List<Form>();
					FormCollection formCollection = Application.OpenForms;
					foreach (Form form in formCollection)
					{
						list.Add(form);
					}
					foreach (Form form2 in list)
					{
						// Only the first Form1 found is updated, because both exits of the final
						// lane block break out of the loop. The six lane blocks below differ only
						// in the Pilo index and the A1 to F1 property.
						if (form2 is Form1)
						{
							Form1 form = form2 as Form1;
							form.A1 = Pilo[0];
							// Adds this rotation's time and TempoPgRT to the running total. For a
							// lap-time driver in a finished timed race, the line at 64 overwrites
							// this sum.
							Pilo[0].TempoT += Pilo[0].TempoRota +Pilo[0].TempoPgRT;
							if (_timeRace > 0)
							{
								if (!terminagiro && form.A1.TempoP > 0)
								{
									// Remaining time for a driver still on track. With _timeRace
									// 10, TempoProgGiro 4500 and _tempopausa 0, this gives 11000 -
									// 4500 = 6500. TdaFine is set to 1 only on this path, when the
									// race did not end through terminagiro and the driver has a
									// lap time.
									form.A1.TempoS =( _timeRace + 1) * 1000 - Pilo[0].TempoProgGiro-_tempopausa;
									form.A1.TdaFine = 1;
								}
								form.A1.rotaTempoS = false;

								if (form.A1.TempoP > 0)
								{
									// When terminagiro is set, TempoT is replaced rather than
									// accumulated. With TempoRota 60000, _timeRacenp 120 and
									// TdaFine 350, this gives 60000 + 120000 + 350 = 180350.
									if (terminagiro) { Pilo[0].TempoT = Pilo[0].TempoRota + (_timeRacenp * 1000) + Pilo[0].TdaFine; }
									// The rotation counter starts at 1 on the first rotation when
									// it is still 0, and otherwise goes up by one. For example,
									// the first call takes 0 to 1 and the next takes 1 to 2.
									if (numrotazione == 0 && form.A1.numPilRota[0] == 0)
									{
										form.A1.numPilRota[0] = (numrotazione + 1);
									}
									else
									{
										form.A1.numPilRota[0]++;
									}
								}
							}
							// Drivers with no lap time (TempoP not positive) keep their previous
							// TempoRota in Form1.
							if (Pilo[0].TempoP > 0)
							{
								form.A1.TempoRota = Pilo[0].TempoT;
							}
							// Lane B repeats the lane A steps with Pilo[1].
							form.B1 = Pilo[1];
							Pilo[1].TempoT += Pilo[1].TempoRota + Pilo[1].TempoPgRT;

							if (_timeRace > 0)
							{
								if (!terminagiro && form.B1.TempoP > 0)
								{
									form.B1.TempoS = (_timeRace + 1) * 1000 - Pilo[1].TempoProgGiro - _tempopausa;
									form.B1.TdaFine = 1;
								}
								form.B1.rotaTempoS = false;

								if (form.B1.TempoP > 0)
								{
									if (terminagiro) { Pilo[1].TempoT = Pilo[1].TempoRota + (_timeRacenp * 1000) + Pilo[1].TdaFine; }
									if (numrotazione == 0 && form.B1.numPilRota[0] == 0)
									{
										form.B1.numPilRota[0] = (numrotazione + 1);
									}
									else
									{
										form.B1.numPilRota[0]++;
									}
								}
							}
							if (Pilo[1].TempoP > 0)
							{
								form.B1.TempoRota = Pilo[1].TempoT;
							}
							// Lane C repeats the lane A steps with Pilo[2].
							form.C1 = Pilo[2];
							Pilo[2].TempoT += Pilo[2].TempoRota + Pilo[2].TempoPgRT;

							if (_timeRace > 0)
							{
								if (!terminagiro && form.C1.TempoP > 0)
								{
									form.C1.TempoS = (_timeRace + 1) * 1000 - Pilo[2].TempoProgGiro - _tempopausa;
									form.C1.TdaFine = 1;
								}
								form.C1.rotaTempoS = false;
								if (form.C1.TempoP > 0)
								{
									if (terminagiro) { Pilo[2].TempoT = Pilo[2].TempoRota + (_timeRacenp * 1000) + Pilo[2].TdaFine; }
									if (numrotazione == 0 && form.C1.numPilRota[0] == 0)
									{
										form.C1.numPilRota[0] = (numrotazione + 1);
									}
									else
									{
										form.C1.numPilRota[0]++;
									}
								}
							}
							if (Pilo[2].TempoP > 0)
							{
								form.C1.TempoRota = Pilo[2].TempoT;
							}
							// Lane D repeats the lane A steps with Pilo[3].
							form.D1 = Pilo[3];
							Pilo[3].TempoT += Pilo[3].TempoRota + Pilo[3].TempoPgRT;

							if (_timeRace > 0)
							{
								if (!terminagiro && form.D1.TempoP > 0)
								{
									form.D1.TempoS = (_timeRace + 1) * 1000 - Pilo[3].TempoProgGiro - _tempopausa;
									form.D1.TdaFine = 1;
								}
								form.D1.rotaTempoS = false;

								if (form.D1.TempoP > 0)
								{
									if (terminagiro) { Pilo[3].TempoT = Pilo[3].TempoRota + (_timeRacenp * 1000) + Pilo[3].TdaFine; }
									if (numrotazione == 0 && form.D1.numPilRota[0] == 0)
									{
										form.D1.numPilRota[0] = (numrotazione + 1);
									}
									else
									{
										form.D1.numPilRota[0]++;
									}
								}
							}
							if (Pilo[3].TempoP > 0)
							{
								form.D1.TempoRota = Pilo[3].TempoT;
							}
							// Lane E repeats the lane A steps with Pilo[4].
							form.E1 = Pilo[4];
							Pilo[4].TempoT += Pilo[4].TempoRota + Pilo[4].TempoPgRT;

							if (_timeRace > 0)
							{
								if (!terminagiro && form.E1.TempoP > 0)
								{
									form.E1.TempoS = (_timeRace + 1) * 1000 - Pilo[4].TempoProgGiro - _tempopausa;
									form.E1.TdaFine = 1;
								}
								form.E1.rotaTempoS = false;
								if (form.E1.TempoP > 0)
								{
									if (terminagiro) { Pilo[4].TempoT = Pilo[4].TempoRota + (_timeRacenp * 1000) + Pilo[4].TdaFine; }
									if (numrotazione == 0 && form.E1.numPilRota[0] == 0)
									{
										form.E1.numPilRota[0] = (numrotazione + 1);
									}
									else
									{
										form.E1.numPilRota[0]++;
									}
								}
							}
							if (Pilo[4].TempoP > 0)
							{
								form.E1.TempoRota = Pilo[4].TempoT;
							}
							// Lane F repeats the lane A steps with Pilo[5].
							form.F1 = Pilo[5];
							Pilo[5].TempoT += Pilo[5].TempoRota + Pilo[5].TempoPgRT;


							if (_timeRace > 0)
							{
								if (!terminagiro && form.F1.TempoP > 0)
								{
									form.F1.TempoS = (_timeRace + 1) * 1000 - Pilo[5].TempoProgGiro - _tempopausa;
									form.F1.TdaFine = 1;
								}
								form.F1.rotaTempoS = false;
								if (form.F1.TempoP > 0)
								{
									if (terminagiro) { Pilo[5].TempoT = Pilo[5].TempoRota + (_timeRacenp * 1000) + Pilo[5].TdaFine; }
									if (numrotazione == 0 && form.F1.numPilRota[0] == 0)
									{
										form.F1.numPilRota[0] = (numrotazione + 1);
									}
									else
									{
										form.F1.numPilRota[0]++;
									}
								}
							}
							// A sixth driver without a lap time leaves the loop without copying
							// TempoRota. Both this path and the one below end the search for
							// Form1.
							if (Pilo[5].TempoP <= 0)
							{
								break;
							}
							form.F1.TempoRota = Pilo[5].TempoT;
							break;
						}
					}
				}
				catch
				{
					// An exception anywhere in the Form1 update shows this message and stops the
					// remaining lane updates. The rotaz.tem write below still runs.
					MessageBox.Show("errore nella salvataggio dati pilota");
				}
				// In a timed race the header stores the rotation number plus one and _timeRacenp.
				// Each driver then gets key:value lines whose keys end with the lane number from 1
				// to 6.
				if (_timeRace > 0)
				{
					try
					{
						StreamWriter streamWriter = new StreamWriter("rotaz.tem");
						streamWriter.WriteLine("m:" + (numrotazione + 1).ToString());
						streamWriter.WriteLine("time:" + _timeRacenp.ToString());
						for (int i = 0; i < 6; i++)
						{
							streamWriter.WriteLine("cor" + (i + 1).ToString() + ":" + Pilo[i].Nome);
							streamWriter.WriteLine("lap" + (i + 1).ToString() + ":" + Pilo[i].Lap.ToString());
							streamWriter.WriteLine("best" + (i + 1).ToString() + ":" + Pilo[i].BTempoP.ToString());
							streamWriter.WriteLine("cbl" + (i + 1).ToString() + ":" + Pilo[i].corBl.ToString());
							streamWriter.WriteLine("tRot" + (i + 1).ToString() + ":" + Pilo[i].TempoT.ToString());
							streamWriter.WriteLine("temS" + (i + 1).ToString() + ":" + Pilo[i].TempoS.ToString());
							streamWriter.WriteLine("tank" + (i + 1).ToString() + ":" + Pilo[i].tank.ToString());
							streamWriter.WriteLine("tminv" + (i + 1).ToString() + ":" + Pilo[i].tminvar.ToString());
							streamWriter.WriteLine("tdafi" + (i + 1).ToString() + ":" + Pilo[i].TdaFine.ToString());
							if (Pilo[i].TempoP > 0)
							{
								// The nrot line is written only for drivers with a lap time, and
								// its value is the counter plus one. The same holds in the
								// lap-count branch.
								streamWriter.WriteLine("nrot" + (i + 1).ToString() + ":" + (Pilo[i].numPilRota[0] + 1).ToString());
							}
						}
						streamWriter.Close();
					}
					catch
					{
						MessageBox.Show("errore nella salvataggio dati pilota");
					}
				}
				else if (_timeRace == 0)
				{
					// A lap-count race (_timeRace 0) writes laps per rotation in place of time.
					// For example, _giri 60 with numrotazione 2 gives 60 / 3 = 20. This branch
					// omits the tminv line. A negative _timeRace writes no rotaz.tem at all.
					try
					{
						StreamWriter streamWriter = new StreamWriter("rotaz.tem");
						streamWriter.WriteLine("m:" + (numrotazione + 1).ToString());
						streamWriter.WriteLine("giri:" + (_giri / (numrotazione + 1)).ToString());
						for (int j = 0; j < 6; j++)
						{
							streamWriter.WriteLine("cor" + (j + 1).ToString() + ":" + Pilo[j].Nome);
							streamWriter.WriteLine("lap" + (j + 1).ToString() + ":" + Pilo[j].Lap.ToString());
							streamWriter.WriteLine("best" + (j + 1).ToString() + ":" + Pilo[j].BTempoP.ToString());
							streamWriter.WriteLine("cbl" + (j + 1).ToString() + ":" + Pilo[j].corBl.ToString());
							streamWriter.WriteLine("tRot" + (j + 1).ToString() + ":" + Pilo[j].TempoT.ToString());
							streamWriter.WriteLine("temS" + (j + 1).ToString() + ":" + Pilo[j].TempoS.ToString());
							streamWriter.WriteLine("tank" + (j + 1).ToString() + ":" + Pilo[j].tank.ToString());
							streamWriter.WriteLine("tdafi" + (j + 1).ToString() + ":" + Pilo[j].TdaFine.ToString());

							if (Pilo[j].TempoP > 0)
							{
								streamWriter.WriteLine("nrot" + (j + 1).ToString() + ":" + (Pilo[j].numPilRota[0] + 1).ToString());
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
			else
			{
				// Without rotation saving, a race ended by terminagiro sets each driver's total to
				// race time plus TdaFine. For example, 120 * 1000 + 350 = 120350. Drivers whose
				// TempoT is 0 are left at 0.
				if (terminagiro)
				{
					for (int j = 0; j < 6; j++)
					{
						if (Pilo[j].TempoT > 0) { Pilo[j].TempoT = (_timeRacenp * 1000) + Pilo[j].TdaFine; }
					}
				}
			}
			if (scrivoCG)
			{
				try
				{
					// An empty ArrClassGen writes nothing, so any earlier ClassProv.csv is left as
					// it was. Failures such as a missing folder are swallowed.
					if (ArrClassGen.Count > 0)
					{
						StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\Avanzate\\Tmp\\ClassProv.csv");
						for (int k = 0; k < ArrClassGen.Count; k++)
						{
							// Each row is name, minute, laps and tprg, separated by semicolons,
							// with a trailing semicolon. An element that is not a ClassGen throws
							// at this cast, and the catch ends the export.
							ClassGen classGen = (ClassGen)ArrClassGen[k];
							string value = "";
							value = string.Concat(new string[]
							{
							classGen.nom,
							";",
							classGen.minuto.ToString(),
							";",
							classGen.giri.ToString(),
							";",
							classGen.tprg.ToString(),
							";"
							});
							streamWriter.WriteLine(value);
						}
						streamWriter.Close();
					}
				}
				catch
				{
				}
			}
			riss = true;
			if (AppVocale.Checked)
			{
				// Each driver's file is written in its own try, so one failed write does not stop
				// the others. Drivers with the same upper-cased name share one file, and the later
				// write replaces the earlier one.
				for (int k = 0; k < 6; k++)
				{
					try
					{
						StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\MsgApp\\" + Pilo[k].Nome.ToUpper() + ".txt");
						streamWriter.WriteLine("99???");
						streamWriter.Close();
					}
					catch
					{
					}
				}
			}
			// The results window receives Pilo as adjusted above. It is placed at the top-left of
			// the working area of the screen that shows this form, and this form closes once it is
			// shown.
			new Risultati(Pilo, bestlap, picArr, TeleArr, _qual, _garozzo, _uscite, _cmpista, _saveDatiRota, 0, TeleAvArr)
			{
				Location = Screen.FromControl(this).WorkingArea.Location
			}.Show();
			Close();
		}

		private void Principale_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Lanes 1 to 6 map to Pilo[corsia - 1], the control arrays at the same index, and the
		/// uscite label for that lane. Code 9 closes the timing board, and any other value does
		/// nothing. When _garozzo is on outside qualifying, each lane case returns before changing
		/// anything.
		/// </summary>
		public void resetdatab(int corsia)
		{
			switch (corsia)
			{
			case 1:
				if (_garozzo)
				{
					if (!_qual)
					{
						return;
					}
				}
				Pilo[0].uscite = 0;
				Pilo[0].TempoMedio = 0;
				Pilo[0].BTempoP = 0;
				Pilo[0].TempoP = 0;
				Pilo[0].TempoPex = 0;
				Pilo[0].TempoS = 0;
				Pilo[0].TempoSet = 0;
				Pilo[0].TempoT = 0;
				// The tank is refilled to 1000 while the other counters go to zero. Lane 1 sets
				// finegara before updating its controls, while lanes 2 to 6 set it after, with the
				// same result.
				Pilo[0].tank = 1000;
				Pilo[0].velmax = 0.0;
				Pilo[0].TempoSex = 0;
				Pilo[0].Settore = 0;
				Pilo[0].Lap = 0;
				Pilo[0].giriDaBox = 0;
				Pilo[0].gap = 0;
				Pilo[0].lapbestlap = 0;
				Pilo[0].lastLapTank = 0;
				Pilo[0].soste = 0;
				Pilo[0].TempoP = 0;
				// Outside qualifying the cleared driver is also marked as finished. Since the
				// _garozzo check above has already returned in that mode, this only happens when
				// _garozzo is off.
				if (!_qual)
				{
					Pilo[0].finegara = true;
				}
				// Hides the lane's group box and resets its labels to "0". The position label
				// becomes a single space, and the best-lap highlight is cleared.
				driverGroupBoxes[0].Visible = false;
				gapArr[0].Text = "0";
				tsett1Arr[0].Text = "0";
				tgiroArr[0].Text = "0";
				giriArr[0].Text = "0";
				bestArr[0].Text = "0";
				veloArr[0].Text = "0";
				ttotArr[0].Text = "0";
				contsost[0].Text = "0";
				posArr[0].Text = " ";
				usciteA.Text = Pilo[0].uscite.ToString();
				bestArr[0].BackColor = Color.Transparent;
				return;
			case 2:
				if (_garozzo)
				{
					if (!_qual)
					{
						return;
					}
				}
				Pilo[1].uscite = 0;
				Pilo[1].TempoMedio = 0;
				Pilo[1].BTempoP = 0;
				Pilo[1].TempoP = 0;
				Pilo[1].TempoPex = 0;
				Pilo[1].TempoS = 0;
				Pilo[1].TempoSet = 0;
				Pilo[1].TempoT = 0;
				Pilo[1].tank = 1000;
				Pilo[1].velmax = 0.0;
				Pilo[1].TempoSex = 0;
				Pilo[1].Settore = 0;
				Pilo[1].Lap = 0;
				Pilo[1].giriDaBox = 0;
				Pilo[1].gap = 0;
				Pilo[1].lapbestlap = 0;
				Pilo[1].lastLapTank = 0;
				Pilo[1].soste = 0;
				Pilo[1].TempoP = 0;
				driverGroupBoxes[1].Visible = false;
				gapArr[1].Text = "0";
				tsett1Arr[1].Text = "0";
				tgiroArr[1].Text = "0";
				giriArr[1].Text = "0";
				bestArr[1].Text = "0";
				veloArr[1].Text = "0";
				ttotArr[1].Text = "0";
				contsost[1].Text = "0";
				posArr[1].Text = " ";
				usciteB.Text = Pilo[1].uscite.ToString();
				bestArr[1].BackColor = Color.Transparent;
				if (!_qual)
				{
					Pilo[1].finegara = true;
				}
				return;
			case 3:
				if (_garozzo)
				{
					if (!_qual)
					{
						return;
					}
				}
				Pilo[2].uscite = 0;
				Pilo[2].TempoMedio = 0;
				Pilo[2].BTempoP = 0;
				Pilo[2].TempoP = 0;
				Pilo[2].TempoPex = 0;
				Pilo[2].TempoS = 0;
				Pilo[2].TempoSet = 0;
				Pilo[2].TempoT = 0;
				Pilo[2].tank = 1000;
				Pilo[2].velmax = 0.0;
				Pilo[2].TempoSex = 0;
				Pilo[2].Settore = 0;
				Pilo[2].Lap = 0;
				Pilo[2].giriDaBox = 0;
				Pilo[2].gap = 0;
				Pilo[2].lapbestlap = 0;
				Pilo[2].lastLapTank = 0;
				Pilo[2].soste = 0;
				Pilo[2].TempoP = 0;
				driverGroupBoxes[2].Visible = false;
				gapArr[2].Text = "0";
				tsett1Arr[2].Text = "0";
				tgiroArr[2].Text = "0";
				giriArr[2].Text = "0";
				bestArr[2].Text = "0";
				veloArr[2].Text = "0";
				ttotArr[2].Text = "0";
				contsost[2].Text = "0";
				posArr[2].Text = " ";
				usciteC.Text = Pilo[2].uscite.ToString();
				bestArr[2].BackColor = Color.Transparent;
				if (!_qual)
				{
					Pilo[2].finegara = true;
				}
				return;
			case 4:
				if (_garozzo)
				{
					if (!_qual)
					{
						return;
					}
				}
				Pilo[3].TempoMedio = 0;
				Pilo[3].uscite = 0;
				Pilo[3].BTempoP = 0;
				Pilo[3].TempoP = 0;
				Pilo[3].TempoPex = 0;
				Pilo[3].TempoS = 0;
				Pilo[3].TempoSet = 0;
				Pilo[3].TempoT = 0;
				Pilo[3].tank = 1000;
				Pilo[3].velmax = 0.0;
				Pilo[3].TempoSex = 0;
				Pilo[3].Settore = 0;
				Pilo[3].Lap = 0;
				Pilo[3].giriDaBox = 0;
				Pilo[3].gap = 0;
				Pilo[3].lapbestlap = 0;
				Pilo[3].lastLapTank = 0;
				Pilo[3].soste = 0;
				Pilo[3].TempoP = 0;
				driverGroupBoxes[3].Visible = false;
				gapArr[3].Text = "0";
				tsett1Arr[3].Text = "0";
				tgiroArr[3].Text = "0";
				giriArr[3].Text = "0";
				bestArr[3].Text = "0";
				veloArr[3].Text = "0";
				ttotArr[3].Text = "0";
				contsost[3].Text = "0";
				posArr[3].Text = " ";
				usciteD.Text = Pilo[3].uscite.ToString();
				bestArr[3].BackColor = Color.Transparent;
				if (!_qual)
				{
					Pilo[3].finegara = true;
				}
				return;
			case 5:
				if (_garozzo)
				{
					if (!_qual)
					{
						return;
					}
				}
				Pilo[4].uscite = 0;
				Pilo[4].TempoMedio = 0;
				Pilo[4].BTempoP = 0;
				Pilo[4].TempoP = 0;
				Pilo[4].TempoPex = 0;
				Pilo[4].TempoS = 0;
				Pilo[4].TempoSet = 0;
				Pilo[4].TempoT = 0;
				Pilo[4].tank = 1000;
				Pilo[4].velmax = 0.0;
				Pilo[4].TempoSex = 0;
				Pilo[4].Settore = 0;
				Pilo[4].Lap = 0;
				Pilo[4].giriDaBox = 0;
				Pilo[4].gap = 0;
				Pilo[4].lapbestlap = 0;
				Pilo[4].lastLapTank = 0;
				Pilo[4].soste = 0;
				Pilo[4].TempoP = 0;
				driverGroupBoxes[4].Visible = false;
				gapArr[4].Text = "0";
				tsett1Arr[4].Text = "0";
				tgiroArr[4].Text = "0";
				giriArr[4].Text = "0";
				bestArr[4].Text = "0";
				veloArr[4].Text = "0";
				ttotArr[4].Text = "0";
				contsost[4].Text = "0";
				posArr[4].Text = " ";
				usciteE.Text = Pilo[4].uscite.ToString();
				bestArr[4].BackColor = Color.Transparent;
				if (!_qual)
				{
					Pilo[4].finegara = true;
				}
				return;
			case 6:
				if (_garozzo)
				{
					if (!_qual)
					{
						return;
					}
				}
				Pilo[5].uscite = 0;
				Pilo[5].TempoMedio = 0;
				Pilo[5].BTempoP = 0;
				Pilo[5].TempoP = 0;
				Pilo[5].TempoPex = 0;
				Pilo[5].TempoS = 0;
				Pilo[5].TempoSet = 0;
				Pilo[5].TempoT = 0;
				Pilo[5].tank = 1000;
				Pilo[5].velmax = 0.0;
				Pilo[5].TempoSex = 0;
				Pilo[5].Settore = 0;
				Pilo[5].Lap = 0;
				Pilo[5].giriDaBox = 0;
				Pilo[5].gap = 0;
				Pilo[5].lapbestlap = 0;
				Pilo[5].lastLapTank = 0;
				Pilo[5].soste = 0;
				Pilo[5].TempoP = 0;
				driverGroupBoxes[5].Visible = false;
				gapArr[5].Text = "0";
				tsett1Arr[5].Text = "0";
				tgiroArr[5].Text = "0";
				giriArr[5].Text = "0";
				bestArr[5].Text = "0";
				veloArr[5].Text = "0";
				ttotArr[5].Text = "0";
				contsost[5].Text = "0";
				posArr[5].Text = " ";
				usciteF.Text = Pilo[5].uscite.ToString();
				bestArr[5].BackColor = Color.Transparent;
				if (!_qual)
				{
					Pilo[5].finegara = true;
				}
				return;
			case 9:
				// A null timingBoard returns at once, so repeated calls with 9 do nothing. The
				// close flag is set before Close is called, and the field is then set to null so
				// the next call returns early.
				if (timingBoard == null)
				{
					return;
				}
				timingBoard.close = true;
				timingBoard.Close();
				timingBoard = null;
				return;
			default:
				return;
			}
		}
	}
}
