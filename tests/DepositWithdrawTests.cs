using System.Collections.Generic;
using BriviLin;
using Xunit;

namespace BriviLin.Tests
{
    public class DepositWithdrawTests
    {
        [Fact]
        public void DepositMovesMoneyFromTheBankAndShowsTheTransition()
        {
            using (new StandIn())
            {
                SubscriberInformation subscriber = StandIn.Subscriber();
                // A deposit of 1000 moves the balance from 123,400円 to 124,400円, and the trailing
                // digits of the balance figure from 1234 to 1244.
                subscriber.depositAmount = "1000";
                int result;
                List<string> seen = Screens.Answer(() => new DepositController(subscriber).deposit(), out result);

                Assert.Equal(0, result);
                Assert.Contains("入金処理前後の残高推移 123,400円 → 124,400円", Assert.Single(seen));
                Assert.Equal("027000000001244", StandIn.Balance());
            }
        }

        [Fact]
        public void WithdrawPaysTheBalanceOutAndShowsTheTransition()
        {
            using (new StandIn())
            {
                // Withdrawal is given no amount: the whole 123,400円 is paid out, which leaves the
                // balance figure's trailing digits at 0000.
                int result;
                List<string> seen = Screens.Answer(() => new WithdrawController(StandIn.Subscriber()).withdraw(), out result);

                Assert.Equal(0, result);
                Assert.Contains("出金処理前後の残高推移 123,400円 → 0円", Assert.Single(seen));
                Assert.Equal("027000000000000", StandIn.Balance());
            }
        }

        [Fact]
        public void DepositLargerThanTheBankHoldsIsRefused()
        {
            using (new StandIn())
            {
                SubscriberInformation subscriber = StandIn.Subscriber();
                subscriber.depositAmount = "1000000";
                int result;
                List<string> seen = Screens.Answer(() => new DepositController(subscriber).deposit(), out result);

                Assert.Equal(702, result);
                Assert.Contains("即PAT入金処理に失敗しました。(702)", Assert.Single(seen));
                Assert.Equal("027000000001234", StandIn.Balance());
            }
        }
    }
}
