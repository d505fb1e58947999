/*
 * Wraps one public eight-element int array that starts zero-filled; the constructor does nothing
 * else.
 */
namespace FenvaNex
{
    internal class Telemetria
    {
        public int[] datiTel = new int[8];

        public Telemetria()
        {
        }
    }
}
