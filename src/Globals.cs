/*
 * Holds program-wide text as public static mutable fields, mostly Italian messages, menu captions,
 * column headers and lane names, plus two Boolean flags that start false. None of them is readonly
 * or const, so any code can overwrite a value at run time and every later reader sees the new
 * text. Nothing here synchronises access across threads.
 */
namespace FenvaNex
{
    using System;

    /// <summary>
    /// The field initialisers run once, before the first field access, and the values stay shared
    /// for the life of the process.
    /// </summary>
    static class Globals
    {


        /// <summary>
        /// A flag with no logic of its own here; it starts false and changes only when other code
        /// assigns it.
        /// </summary>
        public static Boolean _traduzione = false;
        public static String _LinkFisso = "";
        public static String _intext = "QuadalioLap - www.laptimer.example";
        public static String _avvattivati = "Avvisi vocali attivati";
        /// <summary>
        /// The leading space in this and similar messages lets them be appended straight after a
        /// name, e.g. "Car 3" + _riserva gives "Car 3 Ha quasi finito la benzina".
        /// </summary>
        public static String _riserva = " Ha quasi finito la benzina";
        public static String _riservaB = " sta per rimanere senza benzina!";
        public static String _squalifi = " è squalificato!";
        public static String _girovelocedi = "giro veloce di ";
        public static String _posizia = "posizione numero";
        public static String _vantaggio = "di vantaggio";
        public static String _ultimogdg = "ultimo giro di gara";
        /// <summary>
        /// Ends with a space, so a value concatenated after it stays separated from "per".
        /// </summary>
        public static String _ultimogp = "ultimo giro per ";
        public static String _vincelg = " vince la gara!";
        public static String _unminalt = "Un minuto al termine!";
        public static String _epintesta = " è passato in testa!";
        /// <summary>
        /// The trailing comma and space sit between the prefix and whatever is appended to it.
        /// </summary>
        public static String _falsapartdi = "FALSA PARTENZA di, ";
        /// <summary>
        /// Unlike the messages above, these two start with no space, so whatever precedes them must
        /// supply its own separator.
        /// </summary>
        public static String _appmint = "minuti al termine";
        public static String _appgirt = "giri al termine";
        public static String _appgiro = "giro";
        public static String _mconfigurazione = "Configurazione";
        public static String _mpausa = "Pausa";
        public static String _mordinamento = "Ordinamento Q/G";
        public static String _mOrdinamentoPos = "Per Posizione";
        public static String _mOrdinamentoID = "Per ID";
        public static String _mordinamentoPratica = "Ordinamento Pratica";
        public static String _mdistacco = "Distacco";
        public static String _mdalPrimo = "Dal primo";
        public static String _mdaChiPrecede = "Da chi precede";
        public static String _mmostraGiritempo = "Mostra giri/tempo sessione";
        public static String _mmostraTRING = "Mostra tempo rimanente ingrandito";
        public static String _mcatturaSchermata = "Cattura schermata";
        public static String _meffettiSonori = "Effetti sonori";
        public static String _mintertempomigliore = "Intertempo migliore";
        public static String _mgiroMigliore = "Giro migliore assoluto";
        public static String _mgiroMigliorePilota = "Giro migliore pilota";
        public static String _multimoGiro = "Ultimo giro";
        public static String _mfineSessione = "Fine sessione";
        public static String _mdannoAuto = "Giro valido";
        public static String _mgiroLento = "Giro lento";
        /// <summary>
        /// The leading space is part of the caption text itself.
        /// </summary>
        public static String _mbeepSemaforo = " Beep semaforo";
        public static String _mmonitorUltimiGiri = "Monitor ultimi giri";
        public static String _mapriERegistra = "Apri e registra";
        public static String _mchiudi = "Chiudi";
        public static String _mgestioneAPP = "Gestione APP";
        public static String _mAppVocale = "QuadalioApp";
        public static String _mAccettaOff = "Accetta stop";
        public static String _mresetta = "Resetta";
        public static String _mterminaSessione = "Termina sessione";
        public static String _mpRATICA = "PRATICA";
        public static String _mqUALIFICA = "QUALIFICA";
        public static String _mgARA = "GARA";
        public static String _labmDistacco = "Giri/Dist.";
        /// <summary>
        /// Contains the non-ASCII "±" sign, as other fields contain "è"; the source file's encoding
        /// must keep these characters intact.
        /// </summary>
        public static String _labmDistacco2 = "± Medio/d.g.m.";
        public static String _labmUltim = "Ultimo/Migl.";
        public static String _labmKmh = "Int./d.g.m.";

        /// <summary>
        /// The text "Km/h-S" is held in _labmGiri while _labmKmh holds "Int./d.g.m."; callers get
        /// whatever text the field holds, regardless of its name.
        /// </summary>
        public static String _labmGiri = "Km/h-S";
        public static String _labmPilota = "Pilota";
        public static String _spenalties = "PENALITA'";
        public static String _smanlap = "Regolazione manuale GIRI";
        public static String _slap = "Giri";
        public static String _ssect = "Settori";
        public static String _sdopvar = "Dopo la variazione, il distacco e altri dati legati al tempo potrebbero risultare inesatti.";
        public static String _seffed = "Premi F2 per chiudere la gestione dei giri";
        public static String _seffedaft = "Premi F2 per modifcare manualmente i giri";
        public static String _stornmen = "TORNA AL MENU (ESC)";

        /// <summary>
        /// One name per lane, six lanes in all, while the control unit's decoder maps up to eight
        /// sensors.
        /// </summary>
        public static String _scorsiau = "Corsia1";
        public static String _scorsiad = "Corsia2";
        public static String _scorsiat = "Corsia3";
        public static String _scorsiaq = "Corsia4";
        public static String _scorsiac = "Corsia5";
        public static String _scorsias = "Corsia6";
        /// <summary>
        /// A second Boolean flag that starts false and is set and read directly by other code.
        /// </summary>
        public static Boolean porcOff = false;

        public static String _rgara = "RISULTATI GARA";
        public static String _rquali = "RISULTATI QUALIFICA";
        public static String _rprat = "RISULTATI SESSIONE";
        public static String _rttot = "Tempo Tot.";
        public static String _rgmigliore = "BestLap";
        /// <summary>
        /// The embedded \r\n splits this caption into two lines wherever the control renders line
        /// breaks, as in the next few headers.
        /// </summary>
        public static String _rsoste = "Soste\r\n% Carb.";
        public static String _rpen = "N° Pen.";
        public static String _rvelmm = "Km/h max\r\n average";
        public static String _rcatsQR = "Capture Screenshot\r\n Generate QRcode";
        public static String _rlapsec = "Laps\r\nSect";
    }
}
