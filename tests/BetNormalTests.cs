using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BriviLin;
using Xunit;

namespace BriviLin.Tests
{
    public class BetNormalTests : BetFileTests
    {
        private int Bet(out List<string> seen, DialogResult answer, params string[] lines)
        {
            return Bet(controller => controller.betNormal(), out seen, answer, lines);
        }

        [Fact]
        public void BetsAreConfirmedSentLoggedAndShown()
        {
            using (new StandIn())
            {
                List<string> seen;
                int result = Bet(out seen, DialogResult.OK,
                    "20261220,5,1,1,0,0,01,1",
                    "20261220,5,2,4,2,0,010203,2",
                    "20261220,6,A,8,1,0,01-0203-020304,1",
                    "20261220,5,3,4,2,0,0102,1");

                Assert.Equal(0, result);
                Assert.Equal(2, seen.Count);
                Assert.StartsWith("BetCheckScreenNormal", seen[0]);
                Assert.Contains("投票ベット数：9", seen[0]);
                Assert.Contains("1,200円", seen[0]);
                Assert.StartsWith("BetFinishScreenNormal", seen[1]);
                Assert.Contains("受付番号：0001", seen[1]);
                Assert.Contains("受付ベット数：9", seen[1]);
                // The balance figure started at 027000000001234: its trailing digits fall by 12,
                // one per 100円 spent, and its leading part falls from 02700 to 02691, one per bet,
                // in line with the 2,700件 the balance screen shows.
                Assert.Equal("026910000001222", StandIn.Balance());

                string[] log = Log();
                Assert.Equal(9, log.Count(line => line.Contains(",通常投票,")));
                // The field before the date matches the bet file line (3 and 4); race A is logged
                // as race 10, place 6 as 中山 and place 5 as 東京, and each combination is logged at
                // 100円 per unit.
                Assert.Contains(log, line => line.EndsWith(",3,2026年12月20日(日),中山,10,3連単 1→3→4,100"));
                Assert.Contains(log, line => line.EndsWith(",4,2026年12月20日(日),東京,3,馬連 1-2,100"));
                // The job also writes a touhyoc_ log beside the touhyo_ log that Log reads.
                Assert.True(File.Exists(Path.Combine(folder, "tohyo_log", "touhyoc_" + DateTime.Now.ToString("yyyyMMdd") + ".log")));
            }
        }

        [Fact]
        public void CancelSendsNothing()
        {
            using (new StandIn())
            {
                List<string> seen;
                // Cancelling the check screen ends the job with 100 and leaves the balance
                // untouched.
                Assert.Equal(100, Bet(out seen, DialogResult.Cancel, "20261220,5,1,1,0,0,01,1"));
                Assert.Equal("027000000001234", StandIn.Balance());
            }
        }

        [Fact]
        public void ClosedRaceLeavesPartOfTheBetsUnaccepted()
        {
            using (new StandIn())
            {
                List<string> seen;
                int result = Bet(out seen, DialogResult.OK, "20261220,5,B,1,0,0,01,1", "20261220,5,1,1,0,0,02,1");

                Assert.Equal(0, result);
                Assert.Contains(seen, screen => screen.Contains("一部投票ができていない"));
                Assert.Contains("受付ベット数：1", seen.Last());
            }
        }

        [Fact]
        public void RefusedBetShowsTheServicesMessage()
        {
            using (new StandIn())
            {
                List<string> seen;
                int result = Bet(out seen, DialogResult.OK, "20261220,5,1,1,0,0,01,9999");

                Assert.Equal(403, result);
                Assert.Contains("1～1件目の投票処理に失敗しました。(403)", seen.Last());
                Assert.Contains("購入限度額を超えています。", seen.Last());
            }
        }

        [Theory]
        [InlineData("20261220,5,1,1,0,0,01")]
        [InlineData("20261231,5,1,1,0,0,0X,1")]
        [InlineData("20261232,5,1,1,0,0,01,1")]
        [InlineData("20261220,B,1,1,0,0,01,1")]
        [InlineData("20261220,5,F,1,0,0,01,1")]
        [InlineData("20261220,5,1,1,0,0,19,1")]
        [InlineData("20261220,5,1,1,0,0,01,0")]
        [InlineData("20261220,5,1,4,0,0,01,1")]
        [InlineData("20261220,5,1,1,2,0,0102,1")]
        public void BadLineEndsInItsNumber(string badLine)
        {
            using (new StandIn())
            {
                List<string> seen;
                Assert.Equal(402, Bet(out seen, DialogResult.OK, "20261220,5,1,1,0,0,01,1", badLine));
                Assert.Contains("2件目の投票データが不正です。(402)", Assert.Single(seen));
            }
        }

        [Fact]
        public void MissingBetFile()
        {
            using (new StandIn())
            {
                SubscriberInformation subscriber = StandIn.Subscriber();
                // Points the job at a file that does not exist, which gives 401 and a single error
                // screen.
                subscriber.betDataFilePath = Path.Combine(folder, "none.txt");
                int result;
                List<string> seen = Screens.Answer(() => new BetController(subscriber).betNormal(), out result);

                Assert.Equal(401, result);
                Assert.Contains("(401)", Assert.Single(seen));
            }
        }

        /// <summary>
        /// Each case sets the bet type, method and multi flag, then the horses per column, and
        /// lists the combinations MakeSubItems produces; the last case yields none.
        /// </summary>
        [Theory]
        [InlineData(8, 0, false, "01|02|03", "1-2-3")]
        [InlineData(8, 1, false, "01|0203|020304", "1-2-3 1-2-4 1-3-2 1-3-4")]
        [InlineData(4, 2, false, "010203", "1-2 1-3 2-3")]
        [InlineData(7, 2, false, "01020304", "1-2-3 1-2-4 1-3-4 2-3-4")]
        [InlineData(6, 3, true, "01||0203", "1-2 1-3 2-1 3-1")]
        [InlineData(7, 3, false, "01||020304", "1-2-3 1-2-4 1-3-4")]
        [InlineData(8, 7, false, "01|02|03", "1-3-2")]
        [InlineData(7, 6, false, "01|02|0304", "1-2-3 1-2-4")]
        [InlineData(1, 2, false, "0102", "")]
        public void KounyuItemExpandsEachMethod(int shikibetsu, int houshiki, bool multi, string columns, string expected)
        {
            CKounyuItem item = new CKounyuItem();
            item.SetShikibetsu(shikibetsu);
            item.SetHoushiki(houshiki);
            item.SetMulti(multi);
            string[] groups = columns.Split('|');
            for (int column = 0; column < groups.Length; column++)
            {
                // Each column string holds two-digit horse numbers, so "0203" sets horses 2 and 3
                // in that column.
                for (int i = 0; i < groups[column].Length; i += 2)
                {
                    item.SetKaime(column + 1, int.Parse(groups[column].Substring(i, 2)), true);
                }
            }

            // For type 8 method 1 with columns 1 | 2,3 | 2,3,4, repeats such as 1-2-2 are dropped,
            // which leaves 1-2-3, 1-2-4, 1-3-2 and 1-3-4.
            int count = item.MakeSubItems();

            // Unused horse slots in a sub-item hold 0 and are left out of the joined combination.
            string combinations = string.Join(" ", Enumerable.Range(0, count).Select(i => string.Join("-", item.GetSubItem(i).iKaime.Where(n => n != 0))));
            Assert.Equal(expected, combinations);
        }

        [Fact]
        public void KounyuItemReplacesEachPartOfItsRaceKey()
        {
            CKounyuItem item = new CKounyuItem();
            // The key splits into place (2 digits), year (4), kaiji (2), nichiji (2) and race (2),
            // and each setter replaces only its own slice.
            item.SetRaceKeyString("052026040801");
            item.SetJyoCD("06");
            item.SetYear("2027");
            item.SetKaiji("05");
            item.SetNichiji("09");
            item.SetR("11");

            Assert.Equal("062027050911", item.GetRaceKeyString());
        }
    }
}
