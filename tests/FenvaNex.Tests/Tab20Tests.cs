/*
 * Checks that Tab20 keeps one lap list per named lane, with the newest lap on top.
 */
using System.Drawing;
using Xunit;

namespace FenvaNex.Tests
{
    public class Tab20Tests
    {
        [Fact]
        public void LapsGoOnTopOfTheirLaneAndAResetClearsIt()
        {
            // Lanes named "-" get no list, so giri[1] is null.
            using (var board = new Tab20("Rossi", Color.Red, "-", Color.Blue, "Verdi", Color.Green, "-", Color.White, "-", Color.White, "-", Color.White))
            {
                Assert.Null(board.giri[1]);
                board.aggLap(1, 1, "5.100", "5.100", "20", "5.100", 0);
                board.aggLap(1, 2, "4.900", "10.000", "21", "4.900", 0);
                board.aggLap(3, 1, "6.000", "6.000", "18", "6.000", 0);
                Assert.Equal(2, board.giri[0].Items.Count);
                Assert.Equal("2", board.giri[0].Items[0].Text);
                Assert.Equal("4.900", board.giri[0].Items[0].SubItems[1].Text);

                // This call on lane 3 with last argument 3 empties only that lane's list, giri[2].
                board.aggLap(3, 1, "-", "-", "-", "-", 3);
                Assert.Empty(board.giri[2].Items);
                Assert.Equal(2, board.giri[0].Items.Count);
            }
        }
    }
}
