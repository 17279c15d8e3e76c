/*
 * Tests that MainController refuses bad start arguments with 201 and a wrong launch key with 202,
 * each shown on a single error screen.
 */
using System.Collections.Generic;
using BriviLin;
using Xunit;

namespace BriviLin.Tests
{
    public class MainControllerTests
    {
        private const string Key = "0123456789abcdef0123456789abcdef0123456789abcdef0123456789abcdef";

        /// <summary>
        /// Cases: a seven-character inetId, an unknown command, a missing key, and a deposit whose
        /// amount is 99.
        /// </summary>
        [Theory]
        [InlineData("disp", "ABCD123", "12345678", "1234", "5678", Key)]
        [InlineData("show", "ABCD1234", "12345678", "1234", "5678", Key)]
        [InlineData("disp", "ABCD1234", "12345678", "1234", "5678")]
        [InlineData("deposit", "ABCD1234", "12345678", "1234", "5678", "99", Key)]
        public void StartRefusesBadArguments(params string[] args)
        {
            int result;
            List<string> seen = Screens.Answer(() => new MainController(args).execute(), out result);

            Assert.Equal(201, result);
            Assert.Contains("起動に失敗しました。(201)", Assert.Single(seen));
        }

        [Fact]
        public void WrongLaunchKeyIsRefused()
        {
            int result;
            List<string> seen = Screens.Answer(() => new MainController(new[] { "disp", "ABCD1234", "12345678", "1234", "5678", Key }).execute(), out result);

            Assert.Equal(202, result);
            Assert.Contains("起動に失敗しました。(202)", Assert.Single(seen));
        }
    }
}
