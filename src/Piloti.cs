using System;

namespace FenvaNex
{
    /// <summary>
    /// One driver (one lane) of a session. The race screen, Form1 and the windows it opens share the
    /// same objects. Every value starts at 0/false/null, which means "not set yet".
    /// </summary>
    public class Piloti
    {
        public int ID, Lap, LapPrec, Pos, PosApp, SettRot, Settore, TdaFine, TempoMedio, TempoP, TempoPex,
            TempoPgRT, TempoProgGiro, TempoRota, TempoS, TempoSPTR, TempoSet, TempoSex, TempoSpre, TempoT,
            BTempoP, corBl, gap, gapApp, giriDaBox, lamp, lapbestlap, lastLapTank, progPrest, sensoreSPD,
            soste, spdtrp, tank, tminvar, uscite;
        public int[] numPilRota = new int[2];
        public int[] tse = new int[4];
        public string Nome, vmg;
        public double velmax;
        public DateTime databox, datadanno;
        public bool finegara, hofattofalsa, hopremutostop, inbox, indanno, partorota, rotaTempoS, scontaPau,
            scontapar, tdafisconta, userel, varset;
    }
}
