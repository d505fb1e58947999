/*
 * Wraps one public seven-element int array that starts zero-filled; the constructor does nothing
 * else.
 */
namespace FenvaNex
{
    internal class TeleAvanzate
    {
        public int[] datiTelAv = new int[7];

        public TeleAvanzate()
        {
        }
    }
}
