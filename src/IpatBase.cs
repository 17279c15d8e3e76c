/*
 * Performs the first two sign-in steps against the betting service over one shared, blocking
 * HttpClient. getInitialScreen posts an empty body and takes the operation date out of the
 * returned page into the shared SubscriberInformation. sendAuthenticationRequest then posts the
 * subscriber's credentials together with that date and copies the returned account fields back
 * into the same object. getInitialScreen must therefore succeed first, or "uh" is sent without a
 * date. Both methods return 0 on success; otherwise they fill errorInformation, show a modal
 * ErrorScreen and return its result code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;


namespace BriviLin
{
    public class IpatBase
    {
        /// <summary>
        /// Owned by the caller and changed in place: operationDate, userInformation, memberType and
        /// balanceInformation are written here.
        /// </summary>
        protected SubscriberInformation subscriberInformation;
        /// <summary>
        /// One instance serves every failure of this object; each failure overwrites both message
        /// and code before the dialog shows them.
        /// </summary>
        protected ErrorInformation errorInformation;

        /// <summary>
        /// One client for all instances, created once in the static constructor. Because redirects
        /// are not followed, a redirect reply arrives as a non-OK status and is treated as a
        /// failure. The handler keeps no cookies between calls.
        /// </summary>
        protected static HttpClient httpClient;
        static IpatBase()
        {
            var handler = new HttpClientHandler()
            {
                AllowAutoRedirect = false,
                UseCookies = false,
            };

            // IPAT_SERVICE_URL, when set, sends every request to that address with the same path
            // and query (the stand-in server of stubs/); unset, the addresses in the code are used.
            string serviceUrl = Environment.GetEnvironmentVariable("IPAT_SERVICE_URL");
            httpClient = string.IsNullOrEmpty(serviceUrl) ? new HttpClient(handler) : new HttpClient(new ServiceAddressHandler(new Uri(serviceUrl), handler));
        }

        private class ServiceAddressHandler : DelegatingHandler
        {
            private readonly Uri serviceAddress;

            public ServiceAddressHandler(Uri serviceAddress, HttpMessageHandler innerHandler) : base(innerHandler)
            {
                this.serviceAddress = serviceAddress;
            }

            protected override System.Threading.Tasks.Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
            {
                request.RequestUri = new Uri(serviceAddress, request.RequestUri.PathAndQuery);
                return base.SendAsync(request, cancellationToken);
            }
        }

        public IpatBase(SubscriberInformation subscriberInformation)
        {
            this.subscriberInformation = subscriberInformation;

            errorInformation = new ErrorInformation();

        }

        /// <summary>
        /// 初期表示（０回目）を取得し、運用日付を設定します。
        /// ２回目（認証要求）以降とは処理が大きく異なります。
        /// </summary>
        public int getInitialScreen()
        {
            string responseString = null;

            int dateIndex;

            HttpResponseMessage res = null;

            try
            {
                HttpContent content = new StringContent("");

                // .Result blocks the calling thread until the reply arrives. A transport failure
                // surfaces as an AggregateException and lands in the catch below with code 303.
                res = httpClient.PostAsync(Const.BETTING_INITIAL_SCREEN_URL, content).Result;

                if (res.StatusCode != HttpStatusCode.OK)
                {
                    errorInformation.errorMessage = Const.AUTH_CONNECTION_ERROR_MSG;
                    errorInformation.resultCode = Const.AUTH_CONNECTION_ERROR;
                    ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                    errorScreen.initialDisplay(false);
                    return errorInformation.resultCode;
                }

                responseString = res.Content.ReadAsStringAsync().Result;

                // A page without the marker is reported with code 301 and no date is stored.
                if (!responseString.Contains(Const.SEARCH_OPERATION_DATE))
                {
                    errorInformation.errorMessage = Const.BETTING_RECEPTION_TIMEOVER_MSG;
                    errorInformation.resultCode = Const.BETTING_RECEPTION_TIMEOVER;
                    ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                    errorScreen.initialDisplay(false);
                    return errorInformation.resultCode;
                }

                // Worked trace: if the marker starts at index 100, the start becomes 100 + 14 (the
                // marker's length) + 1 = 115, so one character after the marker is skipped and
                // characters 115 to 120 become the six-character date. If the page ends sooner,
                // Substring throws and the catch returns 303.
                dateIndex = responseString.IndexOf(Const.SEARCH_OPERATION_DATE);
                dateIndex = Const.SEARCH_OPERATION_DATE.Length + dateIndex + 1;
                string operationDate = responseString.Substring(dateIndex, Const.OPERATION_DATE_DIGIT);
                subscriberInformation.operationDate = operationDate;

            }
            catch (Exception)
            {
                errorInformation.errorMessage = Const.AUTH_CONNECTION_ERROR_MSG;
                errorInformation.resultCode = Const.AUTH_CONNECTION_ERROR;
                ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                errorScreen.initialDisplay(false);
                return errorInformation.resultCode;
            }
            return 0;
        }

        /// <summary>
        /// getAfterBalanceInformationFlag picks the message set. false gives codes 303 (status or
        /// exception) and 302 (rejection carrying the service text). true gives code 603 for every
        /// failure, with one fixed message.
        /// </summary>
        public int sendAuthenticationRequest(bool getAfterBalanceInformationFlag)
        {
            AuthenticationResponse authenticationResponse = null;

            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add(Const.PARAM_REQID, Const.REQID_AUTH);
            data.Add(Const.PARAM_INETID, subscriberInformation.inetId);
            data.Add(Const.PARAM_UH, subscriberInformation.operationDate);
            // Subscriber number, password and pArsNumber are joined with no separator into one
            // field. A null part contributes nothing to the joined string.
            data.Add(Const.PARAM_U, subscriberInformation.subscriberNumber + subscriberInformation.password + subscriberInformation.pArsNumber);
            // Sent as application/x-www-form-urlencoded, so each value is escaped by
            // FormUrlEncodedContent.
            FormUrlEncodedContent encodedContent = new FormUrlEncodedContent(data);

            HttpResponseMessage res = null;
            DataContractJsonSerializer serializer = null;
            string responseString = null;
            System.IO.MemoryStream ms = null;
            ErrorScreen authenticationError = null;

            try
            {
                res = httpClient.PostAsync(Const.AUTH_REQUEST_SEND_URL, encodedContent).Result;
                if (res.StatusCode != HttpStatusCode.OK)
                {
                    if (getAfterBalanceInformationFlag == false)
                    {
                        errorInformation.errorMessage = Const.AUTH_CONNECTION_ERROR_MSG;
                        errorInformation.resultCode = Const.AUTH_CONNECTION_ERROR;
                    }
                    else
                    {
                        errorInformation.errorMessage = Const.DEPOSIT_WITHDRAW_AFTER_BALANCE_GET_ERROR_MSG;
                        errorInformation.resultCode = Const.DEPOSIT_WITHDRAW_AFTER_BALANCE_GET_ERROR;
                    }
                    ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                    errorScreen.initialDisplay(false);
                    return errorInformation.resultCode;
                }

                authenticationResponse = new AuthenticationResponse();
                serializer = new DataContractJsonSerializer(authenticationResponse.GetType());
                responseString = res.Content.ReadAsStringAsync().Result;
                // The body is turned back into UTF-8 bytes because DataContractJsonSerializer
                // reads from a stream. Malformed JSON throws and ends in the catch.
                ms = new System.IO.MemoryStream(System.Text.Encoding.GetEncoding("utf-8").GetBytes(responseString));
                authenticationResponse = (AuthenticationResponse)serializer.ReadObject(ms);

                // Only "000" counts as success. In sign-in mode the service's erm text is appended
                // after <br> tags so it appears on its own lines in the HTML dialog.
                if (authenticationResponse.erc != Const.IPAT_RESPONSE_OK)
                {
                    if (getAfterBalanceInformationFlag == false)
                    {
                        errorInformation.errorMessage = string.Format(Const.AUTH_ERROR_MSG, authenticationResponse.erm);
                        errorInformation.resultCode = Const.AUTH_ERROR;
                    }
                    else
                    {
                        errorInformation.errorMessage = Const.DEPOSIT_WITHDRAW_AFTER_BALANCE_GET_ERROR_MSG;
                        errorInformation.resultCode = Const.DEPOSIT_WITHDRAW_AFTER_BALANCE_GET_ERROR;
                    }
                    authenticationError = new ErrorScreen(errorInformation);
                    authenticationError.initialDisplay(false);
                    return errorInformation.resultCode;
                }

                // Fields are copied only after a "000" reply, so a rejection leaves the previous
                // values in subscriberInformation untouched.
                subscriberInformation.userInformation = authenticationResponse.u;                       // U　ユーザー情報（未定義なので使用しない）
                subscriberInformation.memberType = authenticationResponse.nm;                           // NM　法人代表者区分
                subscriberInformation.balanceInformation = authenticationResponse.mzj;                  // MZJ　残高情報
            }
            catch (Exception)
            {
                if (getAfterBalanceInformationFlag == false)
                {
                    errorInformation.errorMessage = Const.AUTH_CONNECTION_ERROR_MSG;
                    errorInformation.resultCode = Const.AUTH_CONNECTION_ERROR;
                }
                else
                {
                    errorInformation.errorMessage = Const.DEPOSIT_WITHDRAW_AFTER_BALANCE_GET_ERROR_MSG;
                    errorInformation.resultCode = Const.DEPOSIT_WITHDRAW_AFTER_BALANCE_GET_ERROR;
                }
                ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                errorScreen.initialDisplay(false);
                return errorInformation.resultCode;
            }
            // 0 means the reply was OK, parsed, and accepted with "000".
            return 0;
        }
    }
}
