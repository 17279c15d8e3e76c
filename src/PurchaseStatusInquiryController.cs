/*
 * Runs a balance inquiry. It loads the IPAT initial screen and authenticates through IpatBase
 * methods, posts a balance request, keeps the returned mzj string and shows it in
 * PurchaseStatusInquiryScreen. Each step returns 0 on success, and the first nonzero code ends the
 * sequence and is passed back to MainController.execute. Connection, status and parse failures in
 * sendBalanceRequest show an ErrorScreen before returning their code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Net;

namespace BriviLin
{
    /// <summary>
    /// 残高照会処理コントローラー
    /// </summary>
    public class PurchaseStatusInquiryController : IpatBase
    {
        /// <summary>
        /// Written by sendBalanceRequest and read by the screen, so the screen must be created only
        /// after a successful request.
        /// </summary>
        private PurchaseStatusInquiryInformation purchaseStatusInquiryInformation;

        /// <summary>
        /// 残高照会処理コントローラーの初期化処理を行います。
        /// </summary>
        /// <param name="subscriberInformation">会員情報</param>
        public PurchaseStatusInquiryController(SubscriberInformation subscriberInformation) : base(subscriberInformation)
        {
            this.purchaseStatusInquiryInformation = new PurchaseStatusInquiryInformation();
        }

        /// <summary>
        /// 残高照会処理を行います。
        /// </summary>
        /// <returns>処理結果</returns>
        public int purchaseStatusInquiry()
        {
            int resultCode = 0;

            //IPATの初期画面を表示する。
            resultCode = this.getInitialScreen();
            if (resultCode != 0)
            {
                return resultCode;
            }

            //認証要求送信処理を行う
            resultCode = this.sendAuthenticationRequest(false);

            //処理結果が、成功（0）でない場合、処理結果を返す。
            if (resultCode != 0)
            {
                return resultCode;
            }

            //残高照会要求送信処理を行う
            resultCode = this.sendBalanceRequest();
            if (resultCode != 0)
            {
                return resultCode;
            }

            //残高照会画面表示処理を行う
            PurchaseStatusInquiryScreen purchaseStatusInquiryScreen = new PurchaseStatusInquiryScreen(purchaseStatusInquiryInformation);
            purchaseStatusInquiryScreen.initialDisplay();

            return 0;
        }

        /// <summary>
        /// 残高照会要求の送信処理を行います。
        /// </summary>
        /// <returns>処理結果・エラーコード</returns>
        public int sendBalanceRequest()
        {
            try
            {
                //残高照会ユーザー情報をインターネット投票システムに送信する
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add(Const.PARAM_REQID, Const.REQID_BALANCE);
                param.Add(Const.PARAM_INETID, subscriberInformation.inetId);
                param.Add(Const.PARAM_UH, subscriberInformation.operationDate);
                param.Add(Const.PARAM_U, subscriberInformation.userInformation);

                FormUrlEncodedContent content = new FormUrlEncodedContent(param);
                // .Result blocks until the POST finishes. A network failure surfaces as an
                // exception and is caught by the general catch below.
                HttpResponseMessage responseMessage = IpatBase.httpClient.PostAsync(Const.BALANCE_URL, content).Result;

                // Any status other than 200 is treated as a connection error, with the same code
                // and message as an exception.
                if (responseMessage.StatusCode != HttpStatusCode.OK)
                {
                    ErrorInformation errorInformation = new ErrorInformation();
                    errorInformation.errorMessage = Const.PURCHASE_STATUS_INQUIRY_CONNECTION_ERROR_MSG;
                    errorInformation.resultCode = Const.PURCHASE_STATUS_INQUIRY_CONNECTION_ERROR;

                    ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                    errorScreen.initialDisplay(false);

                    return Const.PURCHASE_STATUS_INQUIRY_CONNECTION_ERROR;
                }

                //レスポンスから、残高情報を取得する
                var responseString = responseMessage.Content.ReadAsStringAsync().Result;
                // The string is turned back into UTF-8 bytes only because
                // DataContractJsonSerializer reads from a stream.
                using (var stream = new MemoryStream(Encoding.GetEncoding("utf-8").GetBytes(responseString)))
                {
                    BalanceResponse balanceResponse = new BalanceResponse();

                    var js = new DataContractJsonSerializer(balanceResponse.GetType());
                    // Members are matched to JSON keys by name; a key missing from the body leaves
                    // its property null, and malformed JSON throws into the catch.
                    balanceResponse = (BalanceResponse)js.ReadObject(stream);

                    //残高情報
                    this.purchaseStatusInquiryInformation.balanceInformation
                        = balanceResponse.mzj;
                }
            }
            catch (Exception)
            {
                ErrorInformation errorInformation = new ErrorInformation();
                errorInformation.errorMessage = Const.PURCHASE_STATUS_INQUIRY_CONNECTION_ERROR_MSG;
                errorInformation.resultCode = Const.PURCHASE_STATUS_INQUIRY_CONNECTION_ERROR;

                ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                errorScreen.initialDisplay(false);

                return Const.PURCHASE_STATUS_INQUIRY_CONNECTION_ERROR;
            }

            return 0;
        }

        /// <summary>
        /// 残高照会画面表示処理を行います。
        /// </summary>
        /// <returns>処理結果・エラーコード</returns>
        public int displayPurchaseStatusInquiryScreen()
        {
            PurchaseStatusInquiryScreen purchaseStatusInquiryScreen = new PurchaseStatusInquiryScreen(purchaseStatusInquiryInformation);
            purchaseStatusInquiryScreen.initialDisplay();

            return 0;
        }
    }
}
