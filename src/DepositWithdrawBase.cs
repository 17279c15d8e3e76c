/*
 * Opens the deposit and withdrawal menu for a subscriber in two requests and keeps the values
 * later requests need. sendScreenFrameRequest posts a screen-frame request and keeps the nbc value
 * read from a JSON object inside its Set-Cookie header. getDepositWithdrawMenuScreen then posts
 * that value with subscriber data to a bank-specific menu URL, follows the redirect, and keeps the
 * M query parameter and the page cookie. bankCode is never assigned in this class, so it must be
 * set before the menu call. Every failure shows an error screen and returns a code; success
 * returns 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace BriviLin
{
    public class DepositWithdrawBase : IpatBase
    {
        /// <summary>
        /// Set by sendScreenFrameRequest and sent as PARAM_NBC in the menu request, so the
        /// screen-frame request must come first.
        /// </summary>
        protected string sokuPatAuthenticationInformation;
        /// <summary>
        /// The M query parameter taken from the menu redirect location.
        /// </summary>
        protected string mParameter;
        protected string bankCode;
        /// <summary>
        /// The first Set-Cookie value of the final menu page response, or null when there is none.
        /// </summary>
        protected string cookie;

        public DepositWithdrawBase(SubscriberInformation subscriberInformation) : base(subscriberInformation)
        {
        }

        public int sendScreenFrameRequest()
        {
            HttpResponseMessage httpResponseMessage = null;
            string setCookie = null;
            try
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add(Const.PARAM_REQID, Const.REQID_SCREEN_FRAME);
                dictionary.Add(Const.PARAM_INETID, this.subscriberInformation.inetId);
                dictionary.Add(Const.PARAM_UH, this.subscriberInformation.operationDate);
                dictionary.Add(Const.PARAM_U, this.subscriberInformation.userInformation);
                dictionary.Add(Const.PARAM_NM, this.subscriberInformation.memberType);
                dictionary.Add(Const.PARAM_MZJ, this.subscriberInformation.balanceInformation);
                dictionary.Add(Const.PARAM_FIDF, "1");
                FormUrlEncodedContent content = new FormUrlEncodedContent(dictionary);
                httpResponseMessage = httpClient.PostAsync(Const.SCREEN_FRAME_URL, content).Result;
                // A status other than OK, any exception, or a missing cookie all end in the same
                // connection error and error screen.
                if (httpResponseMessage.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    this.errorInformation = new ErrorInformation();
                    this.errorInformation.errorMessage = Const.DEPOSIT_WITHDRAW_CONNECTION_ERROR_MSG;
                    this.errorInformation.resultCode = Const.DEPOSIT_WITHDRAW_CONNECTION_ERROR;
                    new ErrorScreen(this.errorInformation).initialDisplay(false);
                    return this.errorInformation.resultCode;
                }
                IEnumerable<string> values = null;
                IEnumerator<string> enumerator = null;
                if (httpResponseMessage.Headers.TryGetValues("Set-Cookie", out values))
                {
                    enumerator = values.GetEnumerator();
                    if (enumerator.MoveNext())
                    {
                        setCookie = enumerator.Current;
                    }
                }
                // The JSON runs from the first "{" up to the first ";": a header such as k={...};
                // path=/ yields {...}. With no Set-Cookie header setCookie is null, the call
                // throws, and the catch below reports a connection error.
                int startIndex = setCookie.IndexOf("{");
                int length = setCookie.IndexOf(";") - startIndex;
                string screenFrameJson = setCookie.Substring(startIndex, length);
                MemoryStream stream = new MemoryStream(Encoding.GetEncoding("UTF-8").GetBytes(screenFrameJson));
                ScreenFrameResponse screenFrameResponse = new ScreenFrameResponse();
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(screenFrameResponse.GetType());
                screenFrameResponse = (ScreenFrameResponse)serializer.ReadObject(stream);
                this.sokuPatAuthenticationInformation = screenFrameResponse.nbc;
            }
            catch (Exception exception)
            {
                this.errorInformation = new ErrorInformation();
                this.errorInformation.errorMessage = Const.DEPOSIT_WITHDRAW_CONNECTION_ERROR_MSG;
                this.errorInformation.resultCode = Const.DEPOSIT_WITHDRAW_CONNECTION_ERROR;
                new ErrorScreen(this.errorInformation).initialDisplay(false);
                return this.errorInformation.resultCode;
            }
            return 0;
        }

        public int getDepositWithdrawMenuScreen()
        {
            ErrorScreen errorScreen;
            try
            {
                Uri location = null;
                string setCookie = null;
                HttpResponseMessage httpResponseMessage = null;
                System.Net.Http.Headers.HttpHeaders headers = null;
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add(Const.PARAM_INETID, this.subscriberInformation.inetId);
                dictionary.Add(Const.PARAM_UH, this.subscriberInformation.operationDate);
                dictionary.Add(Const.PARAM_U, this.subscriberInformation.userInformation);
                dictionary.Add(Const.PARAM_NBC, this.sokuPatAuthenticationInformation);
                dictionary.Add(Const.PARAM_I, this.subscriberInformation.subscriberNumber);
                // memberType must hold at least two characters: the first is sent as NBF and the
                // second as MPNF.
                dictionary.Add(Const.PARAM_NBF, this.subscriberInformation.memberType.Substring(0, 1));
                dictionary.Add(Const.PARAM_MPNF, this.subscriberInformation.memberType.Substring(1, 1));
                dictionary.Add(Const.PARAM_LOCAL, Const.LOCAL);
                FormUrlEncodedContent content = new FormUrlEncodedContent(dictionary);
                // The bank code is placed into the menu URL template, so it selects the
                // bank-specific endpoint.
                string requestUri = string.Format(Const.DEPOSIT_WITHDRAW_MENU_URL, this.bankCode);
                httpResponseMessage = httpClient.PostAsync(requestUri, content).Result;
                // A Found reply is expected, and its Location is followed below with a separate
                // GET.
                if (httpResponseMessage.StatusCode != System.Net.HttpStatusCode.Found)
                {
                    this.errorInformation = new ErrorInformation();
                    this.errorInformation.errorMessage = Const.DEPOSIT_WITHDRAW_CONNECTION_ERROR_MSG;
                    this.errorInformation.resultCode = Const.DEPOSIT_WITHDRAW_CONNECTION_ERROR;
                    new ErrorScreen(this.errorInformation).initialDisplay(false);
                    return this.errorInformation.resultCode;
                }
                location = httpResponseMessage.Headers.Location;
                string menuCookie = null;
                headers = httpResponseMessage.Headers;
                IEnumerable<string> values = null;
                IEnumerator<string> enumerator = null;
                if (headers.TryGetValues("Set-Cookie", out values))
                {
                    enumerator = values.GetEnumerator();
                    if (enumerator.MoveNext())
                    {
                        menuCookie = enumerator.Current;
                    }
                }
                // The redirect's first cookie is added to the shared client's default headers for
                // the GET. The finally block removes it on every path, so it is not sent with
                // later requests.
                httpClient.DefaultRequestHeaders.Add("Cookie", menuCookie);
                httpResponseMessage = httpClient.GetAsync(location).Result;
                if (httpResponseMessage.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    this.errorInformation = new ErrorInformation();
                    this.errorInformation.errorMessage = Const.DEPOSIT_WITHDRAW_CONNECTION_ERROR_MSG;
                    this.errorInformation.resultCode = Const.DEPOSIT_WITHDRAW_CONNECTION_ERROR;
                    errorScreen = new ErrorScreen(this.errorInformation);
                    errorScreen.initialDisplay(false);
                    return this.errorInformation.resultCode;
                }
                byte[] buffer = httpResponseMessage.Content.ReadAsByteArrayAsync().Result;
                // The page is decoded as Shift_JIS and loaded into a WebBrowser only to read its
                // title; messages are pumped until loading completes.
                string html = Encoding.GetEncoding("SHIFT_JIS").GetString(buffer);
                WebBrowser browser = new WebBrowser();
                browser.DocumentText = html;
                while (browser.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                }
                // A title containing the error word means the menu did not open; this is reported
                // as a transition error, not a connection error.
                if (browser.DocumentTitle.Contains(Const.ORDER_SCREEN_TITLE_ERROR_WORD))
                {
                    browser.Dispose();
                    this.errorInformation = new ErrorInformation();
                    this.errorInformation.errorMessage = Const.DEPOSIT_WITHDRAW_MENUSCREEN_TRANSITION_ERROR_MSG;
                    this.errorInformation.resultCode = Const.DEPOSIT_WITHDRAW_MENUSCREEN_TRANSITION_ERROR;
                    new ErrorScreen(this.errorInformation).initialDisplay(false);
                    return this.errorInformation.resultCode;
                }
                browser.Dispose();
                // M is read from the query of the redirect location, not from the final page.
                this.mParameter = System.Web.HttpUtility.ParseQueryString(location.Query).Get(Const.PARAM_M);
                this.cookie = null;
                headers = httpResponseMessage.Headers;
                if (headers.TryGetValues("Set-Cookie", out values))
                {
                    enumerator = values.GetEnumerator();
                    if (enumerator.MoveNext())
                    {
                        this.cookie = enumerator.Current;
                    }
                }
            }
            catch (Exception exception)
            {
                this.errorInformation = new ErrorInformation();
                this.errorInformation.errorMessage = Const.DEPOSIT_WITHDRAW_CONNECTION_ERROR_MSG;
                this.errorInformation.resultCode = Const.DEPOSIT_WITHDRAW_CONNECTION_ERROR;
                new ErrorScreen(this.errorInformation).initialDisplay(false);
                return this.errorInformation.resultCode;
            }
            finally
            {
                httpClient.DefaultRequestHeaders.Remove("Cookie");
            }
            return 0;
        }

        // 入出金処理前後の購入限度額（円）を比べ、残高推移または推移なしのメッセージを表示します。
        protected void showBalanceTransition(BalanceTransitionInformation balanceTransitionInformation, string transitionMessage, string notDetectedMessage, string title)
        {
            // Ten characters starting at index 5 of each balance string are read as purchase units
            // and converted to yen with PURCHASE_UNIT. The transition message gets the before and
            // after amounts with thousands separators as {0} and {1}; when they are equal, the
            // not-detected message is shown instead.
            long before = long.Parse(balanceTransitionInformation.beforeBalanceInformation.Substring(5, 10)) * Const.PURCHASE_UNIT;
            long after = long.Parse(balanceTransitionInformation.afterBalanceInformation.Substring(5, 10)) * Const.PURCHASE_UNIT;
            if (before != after)
            {
                MessageBox.Show(string.Format(transitionMessage, string.Format("{0:#,0}", before), string.Format("{0:#,0}", after)), title);
            }
            else
            {
                MessageBox.Show(notDetectedMessage, title);
            }
        }
    }
}
