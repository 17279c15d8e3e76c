/*
 * Deposits money into the subscriber's account by walking the deposit pages step by step and then
 * shows how the balance changed. deposit drives the run: it authenticates, derives bankCode from
 * the member type, records the balance, posts the three deposit pages in order, waits,
 * authenticates again and records the balance once more. Each page step sends a form POST with the
 * session cookie, reads the reply as Shift_JIS HTML, loads it into a WebBrowser and treats an
 * error word in the page title as failure. Every step returns 0 on success or a result code after
 * it has already shown an ErrorScreen, and deposit stops at the first nonzero code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Threading;

namespace BriviLin
{
    /// <summary>
    /// Holds the balance text from before the deposit and from after it. Both values start null and
    /// are stored exactly as given.
    /// </summary>
    public class BalanceTransitionInformation
    {
        private string beforeBalanceInformationValue;
        private string afterBalanceInformationValue;

        public string beforeBalanceInformation
        {
            get { return this.beforeBalanceInformationValue; }
            set { this.beforeBalanceInformationValue = value; }
        }


        public string afterBalanceInformation
        {
            get { return this.afterBalanceInformationValue; }
            set { this.afterBalanceInformationValue = value; }
        }
    }

    public partial class DepositController : DepositWithdrawBase
    {
        /// <summary>
        /// Created once per controller, so a second deposit call on the same instance overwrites
        /// both values.
        /// </summary>
        private BalanceTransitionInformation balanceTransitionInformation;

        public DepositController(SubscriberInformation subscriberInformation) : base(subscriberInformation)
        {
            this.balanceTransitionInformation = new BalanceTransitionInformation();
        }

        /// <summary>
        /// Returns the first nonzero result code unchanged and skips every later step. Returns 0
        /// only after all steps pass and the balance transition has been shown.
        /// </summary>
        public int deposit()
        {
            //初期処理
            int resultCode = this.getInitialScreen();
            if (resultCode != 0)
            {
                return resultCode;
            }

            //認証要求
            resultCode = this.sendAuthenticationRequest(false);
            if (resultCode != 0)
            {
                return resultCode;
            }

            // Takes four characters starting at index 2, so "xx1234yy" gives "1234". A memberType
            // shorter than six characters throws ArgumentOutOfRangeException, and deposit does not
            // catch it. This must run before the page steps, because each of them formats its URL
            // with bankCode.
            this.bankCode = this.subscriberInformation.memberType.Substring(2, 4);

            // Captured after the first authentication request and before any deposit page is
            // posted.
            this.balanceTransitionInformation.beforeBalanceInformation = this.subscriberInformation.balanceInformation;

            resultCode = this.sendScreenFrameRequest();
            if (resultCode != 0)
            {
                return resultCode;
            }
            resultCode = this.getDepositWithdrawMenuScreen();
            if (resultCode != 0)
            {
                return resultCode;
            }
            resultCode = this.getDepositInitialDisplay();
            if (resultCode != 0)
            {
                return resultCode;
            }
            resultCode = this.sendDepositAmountScreen();
            if (resultCode != 0)
            {
                return resultCode;
            }
            resultCode = this.sendDepositOrderScreen();
            if (resultCode != 0)
            {
                return resultCode;
            }

            // Blocks the calling thread for 10 seconds between the order post and the second
            // authentication request. On a UI thread, the window stops responding during the
            // pause.
            Thread.Sleep(10000);
            //認証要求
            resultCode = this.sendAuthenticationRequest(true);
            if (resultCode != 0)
            {
                return resultCode;
            }

            // Only reached when the second authentication returns 0. If it fails, this value stays
            // unset and nothing is displayed.
            this.balanceTransitionInformation.afterBalanceInformation = this.subscriberInformation.balanceInformation;
            this.balanceTransitionDisplay();
            return 0;
        }

        /// <summary>
        /// Passes both balances and the three deposit message constants to showBalanceTransition,
        /// which decides how before and after are compared and shown.
        /// </summary>
        public void balanceTransitionDisplay()
        {
            this.showBalanceTransition(this.balanceTransitionInformation, Const.DEPOSIT_TRANSITION_MSG, Const.DEPOSIT_TRANSITION_NOT_DETECTED_MSG, Const.DEPOSIT_TRANSITION_TITLE);
        }

        /// <summary>
        /// This is the first of three page steps that share one shape: build a form, POST it, check
        /// the status, render the HTML and check the title. It sends an empty command and the m
        /// parameter, and the URL is built from bankCode. It reads mParameter, cookie and bankCode
        /// as they are at call time, so it depends on deposit's earlier steps.
        /// </summary>
        public int getDepositInitialDisplay()
        {
            ErrorScreen errorScreen;
            try
            {
                HttpResponseMessage httpResponseMessage = null;
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add(Const.PARAM_COMMAND, string.Empty);
                dictionary.Add(Const.PARAM_M, this.mParameter);
                FormUrlEncodedContent content = new FormUrlEncodedContent(dictionary);
                content.Headers.Add("Cookie", this.cookie);
                string requestUri = string.Format(Const.DEPOSIT_ORDER_INITIAL_URL, this.bankCode);
                // .Result blocks until the response arrives. Any failure surfaces as an exception,
                // which the catch below handles.
                httpResponseMessage = httpClient.PostAsync(requestUri, content).Result;
                // Any status other than 200, including redirects, is reported as a connection
                // error.
                if (httpResponseMessage.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    this.errorInformation = new ErrorInformation();
                    this.errorInformation.errorMessage = Const.DEPOSIT_CONNECTION_ERROR_MSG;
                    this.errorInformation.resultCode = Const.DEPOSIT_CONNECTION_ERROR;
                    new ErrorScreen(this.errorInformation).initialDisplay(false);
                    return this.errorInformation.resultCode;
                }
                byte[] buffer = httpResponseMessage.Content.ReadAsByteArrayAsync().Result;
                // Decodes the bytes as Shift_JIS no matter what charset the response declares.
                string html = Encoding.GetEncoding("SHIFT_JIS").GetString(buffer);
                WebBrowser browser = new WebBrowser();
                browser.DocumentText = html;
                // Pumps window messages until the document finishes loading. There is no timeout,
                // so a page that never completes keeps this loop running. WebBrowser requires an
                // STA thread.
                while (browser.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                }
                // A page that returns HTTP 200 but has the error word in its title still counts as
                // a failure. It reports the screen transition code, not the connection code.
                if (browser.DocumentTitle.Contains(Const.ORDER_SCREEN_TITLE_ERROR_WORD))
                {
                    browser.Dispose();
                    this.errorInformation = new ErrorInformation();
                    this.errorInformation.errorMessage = Const.DEPOSIT_SCREEN_TRANSITION_ERROR_MSG;
                    this.errorInformation.resultCode = Const.DEPOSIT_SCREEN_TRANSITION_ERROR;
                    errorScreen = new ErrorScreen(this.errorInformation);
                    errorScreen.initialDisplay(false);
                    return this.errorInformation.resultCode;
                }
                browser.Dispose();
            }
            catch (Exception exception)
            {
                this.errorInformation = new ErrorInformation();
                this.errorInformation.errorMessage = Const.DEPOSIT_CONNECTION_ERROR_MSG;
                this.errorInformation.resultCode = Const.DEPOSIT_CONNECTION_ERROR;
                new ErrorScreen(this.errorInformation).initialDisplay(false);
                return this.errorInformation.resultCode;
            }
            return 0;
        }

        /// <summary>
        /// This is the second page step. It has the same shape as getDepositInitialDisplay, but
        /// sends the deposit input command and the deposit amount to the input URL.
        /// </summary>
        public int sendDepositAmountScreen()
        {
            ErrorScreen errorScreen;
            try
            {
                HttpResponseMessage httpResponseMessage = null;
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add(Const.PARAM_COMMAND, Const.COMMAND_DEPOSIT_INPUT);
                dictionary.Add(Const.PARAM_M, this.mParameter);
                // The amount is sent as the text stored in subscriberInformation, with no parsing
                // or range check here.
                dictionary.Add(Const.PARAM_NYUKIN, this.subscriberInformation.depositAmount);
                FormUrlEncodedContent content = new FormUrlEncodedContent(dictionary);
                content.Headers.Add("Cookie", this.cookie);
                string requestUri = string.Format(Const.DEPOSIT_ORDER_INPUT_URL, this.bankCode);
                httpResponseMessage = httpClient.PostAsync(requestUri, content).Result;
                if (httpResponseMessage.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    this.errorInformation = new ErrorInformation();
                    this.errorInformation.errorMessage = Const.DEPOSIT_CONNECTION_ERROR_MSG;
                    this.errorInformation.resultCode = Const.DEPOSIT_CONNECTION_ERROR;
                    new ErrorScreen(this.errorInformation).initialDisplay(false);
                    return this.errorInformation.resultCode;
                }
                byte[] buffer = httpResponseMessage.Content.ReadAsByteArrayAsync().Result;
                string html = Encoding.GetEncoding("SHIFT_JIS").GetString(buffer);
                WebBrowser browser = new WebBrowser();
                browser.DocumentText = html;
                while (browser.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                }
                // Same title check as in the initial step, so a rejected amount page stops deposit
                // before the order is sent.
                if (browser.DocumentTitle.Contains(Const.ORDER_SCREEN_TITLE_ERROR_WORD))
                {
                    browser.Dispose();
                    this.errorInformation = new ErrorInformation();
                    this.errorInformation.errorMessage = Const.DEPOSIT_SCREEN_TRANSITION_ERROR_MSG;
                    this.errorInformation.resultCode = Const.DEPOSIT_SCREEN_TRANSITION_ERROR;
                    errorScreen = new ErrorScreen(this.errorInformation);
                    errorScreen.initialDisplay(false);
                    return this.errorInformation.resultCode;
                }
                browser.Dispose();
            }
            catch (Exception exception)
            {
                this.errorInformation = new ErrorInformation();
                this.errorInformation.errorMessage = Const.DEPOSIT_CONNECTION_ERROR_MSG;
                this.errorInformation.resultCode = Const.DEPOSIT_CONNECTION_ERROR;
                new ErrorScreen(this.errorInformation).initialDisplay(false);
                return this.errorInformation.resultCode;
            }
            return 0;
        }

        /// <summary>
        /// This is the final page step. It sends the order command with the amount and the
        /// subscriber's password to the order URL. deposit only calls it after the amount step
        /// returns 0.
        /// </summary>
        public int sendDepositOrderScreen()
        {
            ErrorScreen errorScreen;
            try
            {
                HttpResponseMessage httpResponseMessage = null;
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add(Const.PARAM_COMMAND, Const.COMMAND_DEPOSIT_ORDER);
                dictionary.Add(Const.PARAM_M, this.mParameter);
                dictionary.Add(Const.PARAM_NYUKIN, this.subscriberInformation.depositAmount);
                // The password travels in the form body together with the amount, and this step is
                // the only one that includes it.
                dictionary.Add(Const.PARAM_PASS_WORD, this.subscriberInformation.password);
                FormUrlEncodedContent content = new FormUrlEncodedContent(dictionary);
                content.Headers.Add("Cookie", this.cookie);
                string requestUri = string.Format(Const.DEPOSIT_ORDER_URL, this.bankCode);
                httpResponseMessage = httpClient.PostAsync(requestUri, content).Result;
                if (httpResponseMessage.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    this.errorInformation = new ErrorInformation();
                    this.errorInformation.errorMessage = Const.DEPOSIT_CONNECTION_ERROR_MSG;
                    this.errorInformation.resultCode = Const.DEPOSIT_CONNECTION_ERROR;
                    new ErrorScreen(this.errorInformation).initialDisplay(false);
                    return this.errorInformation.resultCode;
                }
                byte[] buffer = httpResponseMessage.Content.ReadAsByteArrayAsync().Result;
                string html = Encoding.GetEncoding("SHIFT_JIS").GetString(buffer);
                WebBrowser browser = new WebBrowser();
                browser.DocumentText = html;
                while (browser.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                }
                // An error title at this stage means the order page rejected the request, so
                // deposit returns before the wait and the second authentication.
                if (browser.DocumentTitle.Contains(Const.ORDER_SCREEN_TITLE_ERROR_WORD))
                {
                    browser.Dispose();
                    this.errorInformation = new ErrorInformation();
                    this.errorInformation.errorMessage = Const.DEPOSIT_SCREEN_TRANSITION_ERROR_MSG;
                    this.errorInformation.resultCode = Const.DEPOSIT_SCREEN_TRANSITION_ERROR;
                    errorScreen = new ErrorScreen(this.errorInformation);
                    errorScreen.initialDisplay(false);
                    return this.errorInformation.resultCode;
                }
                browser.Dispose();
            }
            catch (Exception exception)
            {
                this.errorInformation = new ErrorInformation();
                this.errorInformation.errorMessage = Const.DEPOSIT_CONNECTION_ERROR_MSG;
                this.errorInformation.resultCode = Const.DEPOSIT_CONNECTION_ERROR;
                new ErrorScreen(this.errorInformation).initialDisplay(false);
                return this.errorInformation.resultCode;
            }
            return 0;
        }
    }
}
