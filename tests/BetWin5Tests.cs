using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BriviLin.Tests
{
    public class BetWin5Tests : BetFileTests
    {
        private int Bet(out List<string> seen, params string[] lines)
        {
            return Bet(controller => controller.betWin5(), out seen, DialogResult.OK, lines);
        }

        [Fact]
        public void Win5BetsAreConfirmedSentLoggedAndShown()
        {
            using (new StandIn())
            {
                List<string> seen;
                // The second line picks 2, 1, 3, 1 and 2 horses over the five legs, giving 12
                // combinations; with 1 from the first line that makes 13 bets and 1,300円.
                int result = Bet(out seen, "20261220,01-02-03-04-05,1", "20261220,0102-03-040506-07-0809,1");

                Assert.Equal(0, result);
                Assert.Equal(2, seen.Count);
                Assert.StartsWith("BetCheckScreenWin5", seen[0]);
                Assert.Contains("投票ベット数：13", seen[0]);
                Assert.Contains("1,300円", seen[0]);
                Assert.StartsWith("BetFinishScreenWin5", seen[1]);
                Assert.Contains("受付ベット数：13", seen[1]);
                Assert.Equal("026870000001221", StandIn.Balance());

                string[] log = Log();
                Assert.Equal(13, log.Count(line => line.Contains(",WIN5,")));
                Assert.Contains(log, line => line.EndsWith(",2,2026年12月20日(日),2,3,6,7,9,100"));
            }
        }

        /// <summary>
        /// Cases: four legs, no amount, horse 00, a seven-digit date and an amount of 10000 units.
        /// </summary>
        [Theory]
        [InlineData("20261220,01-02-03-04,1")]
        [InlineData("20261220,01-02-03-04-05")]
        [InlineData("20261220,01-02-03-04-00,1")]
        [InlineData("2026122,01-02-03-04-05,1")]
        [InlineData("20261220,01-02-03-04-05,10000")]
        public void BadWin5LineEndsInItsNumber(string badLine)
        {
            using (new StandIn())
            {
                List<string> seen;
                Assert.Equal(402, Bet(out seen, "20261220,01-02-03-04-05,1", badLine));
                Assert.Contains("2件目の投票データが不正です。(402)", Assert.Single(seen));
            }
        }
    }
}
