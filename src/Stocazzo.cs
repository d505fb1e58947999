namespace FenvaNex
{
    /// <summary>
    /// Passing times of the first five cars at one point of the race (ID = lap × sectors + sector),
    /// from which the gaps are taken.
    /// </summary>
    internal class Stocazzo
    {
        public int ID;
        public int TempoPrimo;
        public int TempoSecondo;
        public int TempoTerzo;
        public int TempoQuarto;
        public int TempoQuinto;
    }
}
