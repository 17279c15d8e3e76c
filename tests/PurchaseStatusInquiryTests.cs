using System.Collections.Generic;
using BriviLin;
using Xunit;

namespace BriviLin.Tests
{
    public class PurchaseStatusInquiryTests
    {
        [Fact]
        public void BalanceScreenShowsTheAccountsFigures()
        {
            using (new StandIn())
            {
                int result;
                List<string> seen = Screens.Answer(() => new PurchaseStatusInquiryController(StandIn.Subscriber()).purchaseStatusInquiry(), out result);

                Assert.Equal(0, result);
                string screen = Assert.Single(seen);
                Assert.StartsWith("PurchaseStatusInquiryScreen", screen);
                Assert.Contains("123,400円", screen);
                Assert.Contains("2,700件", screen);
            }
        }

        [Fact]
        public void WrongPasswordShowsTheServicesMessage()
        {
            using (new StandIn())
            {
                int result;
                List<string> seen = Screens.Answer(() => new PurchaseStatusInquiryController(StandIn.Subscriber("9999")).purchaseStatusInquiry(), out result);

                Assert.Equal(302, result);
                Assert.Contains("認証処理に失敗しました。(302)", Assert.Single(seen));
                Assert.Contains("暗証番号", seen[0]);
            }
        }

        [Fact]
        public void StandInNotListeningIsAConnectionError()
        {
            // Creating a StandIn runs its static constructor, which sets IPAT_SERVICE_URL to the
            // chosen port; disposing it at once leaves nothing listening there.
            new StandIn().Dispose();
            int result;
            List<string> seen = Screens.Answer(() => new PurchaseStatusInquiryController(StandIn.Subscriber()).purchaseStatusInquiry(), out result);

            Assert.Equal(303, result);
            Assert.Contains("(303)", Assert.Single(seen));
        }
    }
}
