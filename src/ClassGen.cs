namespace FenvaNex
{
    /// <summary>
    /// One row of the provisional general classification: a driver's laps and race time at a minute.
    /// </summary>
    public class ClassGen
    {
        public string nom;
        public int minuto;
        public int giri;
        public int tprg;
    }
}
