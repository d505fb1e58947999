/*
 * Talks to a control unit over a caller-owned SerialPort using short bracketed ASCII commands,
 * often pausing with Thread.Sleep before reading whatever text has arrived. status, versione,
 * clear_cu and programma catch every exception; leggistringa parses a reply into the dati_cu it is
 * given, then mutates and returns that same object. A reply is either a one-character light code
 * (state 2) or a bracketed "time s sensor" reading (state 1). Fields a path does not set keep
 * their previous values.
 */
namespace FenvaNex
{
    using System;

    using System.IO.Ports;
    using System.Threading;

    static class ControlUnit
    {
        /// <summary>
        /// Sends "[d]" then "[?]", and re-sends "[?]" up to ten more times, 25 ms apart, until any
        /// text comes back; it returns false if none arrives or any step throws.
        /// </summary>
        public static Boolean status(SerialPort serial)
        {

            Int32 avvolte = 10;
            Int32 cont = 0;
            String sta = "";
            try
            {
                if (!serial.IsOpen) serial.Open();
                // Discarding buffered bytes first keeps an old reply from being taken as the
                // answer to this query.
                serial.ReadExisting();
                Thread.Sleep(10);
                serial.Write("[d]");
                Thread.Sleep(20);
                serial.Write("[?]");
                Thread.Sleep(20);
                sta = serial.ReadExisting();
                while ((sta == "") && (cont < avvolte))
                {
                    serial.Write("[?]");
                    Thread.Sleep(25);
                    sta = serial.ReadExisting();
                    cont+=1;
                }
            }
            catch
            {
                sta = "";

            }
            return (sta != "");
        }

        /// <summary>
        /// Returns the first seven characters of the reply; a shorter reply comes back whole, for
        /// instance "V12" stays "V12", and an exception gives "????".
        /// </summary>
        public static String versione( SerialPort serial )
        {
            String ver = "????";
            try
            {
                if (!serial.IsOpen) serial.Open();

                serial.Write("[d]");
                Thread.Sleep(20);
                serial.Write("[?]");
                Thread.Sleep(20);


                ver = serial.ReadExisting();

            }
            catch
            {
                ver = "????";
            }
            if (ver == null || ver.Length < 7) return ver ?? "????";
            return ver.Substring(0,7);
        }

        /// <summary>
        /// Does not open the port, so on a closed port Write throws and the catch leaves the call
        /// silent.
        /// </summary>
        public static void clear_cu( SerialPort serial)
        {
            try
            {
                serial.Write("[d]");
                Thread.Sleep(20);
                serial.Write("[sl]");
                Thread.Sleep(10);
                serial.ReadExisting();
                Thread.Sleep(10);
                serial.ReadExisting();
            }
            catch (Exception)
            {

            }
        }

        public static dati_cu leggistringa(SerialPort serial, dati_cu datcu, int[] confsett)
        {


            // Opening and the "[b]" write sit outside the try, so their exceptions reach the
            // caller rather than marking the result invalid.
            if (!serial.IsOpen) serial.Open();

            String comando = "[b]";

            String input = "";

            serial.Write(comando);

            // The read follows the write with no pause, so it parses only the bytes already
            // buffered at that moment.
            input = serial.ReadExisting();

            datcu.datic = input;

            if (String.IsNullOrEmpty(input)) {  datcu.valido  = false ; return datcu; }



            try
            {
                int posi = input.IndexOf("[");
                int posf = input.IndexOf("]");

                if (posi < 0 || posf < 0)
                {

                    // Without both brackets only a one-character reply is accepted; digits 0 to 7
                    // map to themselves and letters a to h to 9 to 16, skipping 8, while any other
                    // character leaves codice at 0.
                    if (input.Length == 1)
                    {
                        int codice = 0;
                        switch (input)
                        {

                            case "0": codice = 0; break;
                            case "1": codice = 1; break;
                            case "2": codice = 2; break;
                            case "3": codice = 3; break;
                            case "4": codice = 4; break;
                            case "5": codice = 5; break;
                            case "6": codice = 6; break;
                            case "7": codice = 7; break;

                            case "a": codice = 9; break;
                            case "b": codice = 10; break;
                            case "c": codice = 11; break;
                            case "d": codice = 12; break;
                            case "e": codice = 13; break;
                            case "f": codice = 14; break;
                            case "g": codice = 15; break;
                            case "h": codice = 16; break;

                        }

                        // Light codes are remapped through the lane table. For example, "c" gives
                        // 11 (index 2), and with confsett[2] = 4 this becomes 4 - 1 + 9 = 12. The
                        // loop stops at the first match, and codes above 16 are left unchanged.
                        if (codice > 8) {//è un semaforo
                            for (int p = 0; p < 8; p++) {
                            
                                if (codice-9 == p)
                                {
                                    codice = confsett[p] - 1 + 9;
                                    break;
                                }

                            }
                        }

                        datcu.semaforost = codice;
                        datcu.state = 2;
                        datcu.valido = true;
                    }
                    else
                    {
                        datcu.valido = false;
                    }

                    return datcu;
                }

                // Keeps the text between the first "[" and the first "]"; if "]" comes first the
                // length is negative, Substring throws and the catch marks the result invalid.
                input = input.Substring(posi+1, posf - posi - 1);

                // Content of two characters or fewer sets nothing, so valido and the other fields
                // keep what the previous call left.
                if (input.Length > 2)
                {

                    // For "[12345s3]" this gives tempocu 12345, sensore 2 and pilota confsett[2] -
                    // 1; a missing "s" or non-digit text throws and is caught.
                    int posI = input.IndexOf("s");

                    datcu.tempocu = Convert.ToInt32(input.Substring(0, posI));
                    datcu.sensore = Convert.ToInt32(input.Substring(posI + 1, input.Length - posI - 1))-1;

                    for (int p = 0; p < 8; p++)
                    {

                        if (datcu.sensore == p)
                        {
                            datcu.pilota = confsett[p] - 1;
                        }

                    }

                    datcu.state = 1;

                    datcu.valido = true;

                }
            }
            catch
            {
                datcu.valido = false;

                return datcu;
            }
            return datcu;
        }

        public static void programma(SerialPort serial, String comando)
        {
            try
            {
                if (!serial.IsOpen) serial.Open();
                serial.Write(comando);



            }

            catch { }

        }



    }

    /// <summary>
    /// Result record reused across calls; valido tells whether the last parse succeeded, and datic
    /// keeps the raw reply even when it did not.
    /// </summary>
    class dati_cu
    {
        public String datic;
        public Boolean valido;
        public int state;
        public int tempocu;
        public int sensore;
        public int pilota;
        public int semaforost;
    }
}
