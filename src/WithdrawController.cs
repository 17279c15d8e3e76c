/*
 * Carries out a withdrawal through IPAT's web pages. After the initial screen and authentication
 * it records the balance, runs sendScreenFrameRequest (labeled as the cookie fetch) and loads the
 * deposit/withdraw menu. It then requests the withdrawal entry page and posts the order with the
 * PIN. After a ten-second pause it authenticates again to read the new balance and shows both
 * balances. Each step returns 0 or an error code, and the first nonzero code ends withdraw. The
 * page requests send the inherited bankCode, cookie and mParameter, so the order of steps matters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Net.Http;
using System.Net;

namespace BriviLin
{
    /// <summary>
    /// 出金処理コントローラー
    /// </summary>
    public partial class WithdrawController : DepositWithdrawBase
    {
        /// <summary>
        /// Gets the balance from the first authentication and the balance from the second, and is
        /// passed whole to showBalanceTransition.
        /// </summary>
        private BalanceTransitionInformation balanceTransitionInformation;

        /// <summary>
        /// 出金処理コントローラーの初期化処理を行います。
        /// </summary>
        /// <param name="subscriberInformation">会員情報</param>
        public WithdrawController(SubscriberInformation subscriberInformation) : base(subscriberInformation)
        {
            this.balanceTransitionInformation = new BalanceTransitionInformation();
        }

        /// <summary>
        /// 出金処理を行います。
        /// </summary>
        /// <returns>処理結果</returns>
        public int withdraw()
        {
            // The -1 is overwritten at once by getInitialScreen's result.
            int resultCode = -1;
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

            //金融機関コードを取得する
            this.bankCode = this.subscriberInformation.memberType.Substring(2, 4);

            // Taken after authentication, so subscriberInformation.balanceInformation holds the
            // balance from before the order.
            this.balanceTransitionInformation.beforeBalanceInformation = subscriberInformation.balanceInformation;

            //クッキー取得処理を行う
            resultCode = this.sendScreenFrameRequest();
            if (resultCode != 0)
            {
                return resultCode;
            }

            //出金/入金選択初期画面を取得する
            resultCode = this.getDepositWithdrawMenuScreen();
            if (resultCode != 0)
            {
                return resultCode;
            }

            //出金初期画面要求送信処理を行う
            resultCode = this.getWithdrawInitialDisplay();
            if (resultCode != 0)
            {
                return resultCode;
            }

            //出金注文画面要求送信処理を行う
            resultCode = this.sendWithdrawOrderScreen();
            if (resultCode != 0)
            {
                return resultCode;
            }

            // Blocks the calling thread for 10,000 ms. The second authentication that follows
            // supplies the balance used as the after value.
            Thread.Sleep(10000);

            //認証要求送信処理を行う
            resultCode = this.sendAuthenticationRequest(true);
            if (resultCode != 0)
            {
                return resultCode;
            }

            this.balanceTransitionInformation.afterBalanceInformation = subscriberInformation.balanceInformation;

            //出金完了画面を表示する
            this.balanceTransitionDisplay();

            return 0;
        }

        /// <summary>
        /// 出金処理前後の残高推移を表示します。
        /// </summary>
        public void balanceTransitionDisplay()
        {
            // The two message constants and the title are handed to the inherited
            // showBalanceTransition along with both balances.
            this.showBalanceTransition(this.balanceTransitionInformation, Const.WITHDRAW_TRANSITION_MSG, Const.WITHDRAW_TRANSITION_NOT_DETECTED_MSG, Const.WITHDRAW_TRANSITION_TITLE);
        }

        /// <summary>
        /// 出金初期画面要求送信処理を行います。
        /// </summary>
        /// <returns>処理結果・エラーコード（処理結果OK）</returns>
        public int getWithdrawInitialDisplay()
        {
            try
            {
                //出金初期画面要求パラメータを設定する。
                Dictionary<string, string> param = new Dictionary<string, string>();
                // The empty command together with the m parameter asks for the withdrawal entry
                // page rather than an order.
                param.Add(Const.PARAM_COMMAND, string.Empty);
                param.Add(Const.PARAM_M, this.mParameter);

                var content = new FormUrlEncodedContent(param);
                content.Headers.Add("Cookie", this.cookie);

                //出金初期画面要求送信処理を行う
                string withdrawInitialDisplayAddress = String.Format(Const.WITHDRAW_ORDER_INITIAL_URL, this.bankCode);
                HttpResponseMessage responseMessage = IpatBase.httpClient.PostAsync(withdrawInitialDisplayAddress, content).Result;

                //ステータスコードがOK（200）でない場合、エラー画面を表示する
                if (responseMessage.StatusCode != HttpStatusCode.OK)
                {
                    ErrorInformation errorInformation = new ErrorInformation();
                    errorInformation.errorMessage = Const.WITHDRAW_CONNECTION_ERROR_MSG;
                    errorInformation.resultCode = Const.WITHDRAW_CONNECTION_ERROR;

                    ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                    errorScreen.initialDisplay(false);

                    return errorInformation.resultCode;
                }

                //レスポンスのタイトルが正常の場合
                var resultByte = responseMessage.Content.ReadAsByteArrayAsync().Result;
                // The page bytes are decoded as Shift_JIS before being handed to the browser
                // control.
                var html = System.Text.Encoding.GetEncoding("shift_jis").GetString(resultByte);

                // The HTML is loaded into a WebBrowser only to read its title. DoEvents pumps the
                // message queue so the control can finish loading, and the loop has no time limit.
                WebBrowser web = new WebBrowser();
                web.DocumentText = html;

                while (web.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                }

                //レスポンスが異常、かつ、画面タイトルにエラーを含む場合
                if (web.DocumentTitle.Contains(Const.ORDER_SCREEN_TITLE_ERROR_WORD))
                {
                    web.Dispose();
                    ErrorInformation errorInformation = new ErrorInformation();
                    errorInformation.errorMessage = Const.WITHDRAW_SCREEN_TRANSITION_ERROR_MSG;
                    errorInformation.resultCode = Const.WITHDRAW_SCREEN_TRANSITION_ERROR;

                    ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                    errorScreen.initialDisplay(false);

                    return errorInformation.resultCode;
                }
                web.Dispose();
            }
            catch (Exception)
            {
                ErrorInformation errorInformation = new ErrorInformation();
                errorInformation.errorMessage = Const.WITHDRAW_CONNECTION_ERROR_MSG;
                errorInformation.resultCode = Const.WITHDRAW_CONNECTION_ERROR;

                ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                errorScreen.initialDisplay(false);

                return errorInformation.resultCode;
            }

            return 0;
        }

        /// <summary>
        /// 出金注文画面要求送信処理を行います。
        /// </summary>
        /// <returns>処理結果・エラーコード（処理結果OK）</returns>
        public int sendWithdrawOrderScreen()
        {
            try
            {
                //出金注文画面要求パラメータを設定する。
                Dictionary<string, string> param = new Dictionary<string, string>();
                // Unlike the entry page request, this one carries the order command and the
                // member's password, so it is the step that places the order.
                param.Add(Const.PARAM_COMMAND, Const.COMMAND_WITHDRAW_ORDER);
                param.Add(Const.PARAM_M, this.mParameter);
                param.Add(Const.PARAM_PASS_WORD, this.subscriberInformation.password);

                var content = new FormUrlEncodedContent(param);
                content.Headers.Add("Cookie", this.cookie);

                //出金注文画面要求送信処理を行う
                var url = String.Format(Const.WITHDRAW_ORDER_URL, this.bankCode);
                HttpResponseMessage responseMessage = IpatBase.httpClient.PostAsync(url, content).Result;

                //ステータスコードがOK（200）でない場合、エラー画面を表示する
                if (responseMessage.StatusCode != HttpStatusCode.OK)
                {
                    ErrorInformation errorInformation = new ErrorInformation();
                    errorInformation.errorMessage = Const.WITHDRAW_CONNECTION_ERROR_MSG;
                    errorInformation.resultCode = Const.WITHDRAW_CONNECTION_ERROR;

                    ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                    errorScreen.initialDisplay(false);

                    return errorInformation.resultCode;
                }

                //レスポンスのタイトルが正常の場合
                var resultByte = responseMessage.Content.ReadAsByteArrayAsync().Result;
                var html = System.Text.Encoding.GetEncoding("shift_jis").GetString(resultByte);

                WebBrowser web = new WebBrowser();
                web.DocumentText = html;

                while (web.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                }

                //レスポンスが異常、かつ、画面タイトルにエラーを含む場合
                if (web.DocumentTitle.Contains(Const.ORDER_SCREEN_TITLE_ERROR_WORD))
                {
                    web.Dispose();
                    ErrorInformation errorInformation = new ErrorInformation();
                    errorInformation.errorMessage = Const.WITHDRAW_SCREEN_TRANSITION_ERROR_MSG;
                    errorInformation.resultCode = Const.WITHDRAW_SCREEN_TRANSITION_ERROR;

                    ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                    errorScreen.initialDisplay(false);

                    return errorInformation.resultCode;
                }
                web.Dispose();
            }
            catch (Exception)
            {
                ErrorInformation errorInformation = new ErrorInformation();
                errorInformation.errorMessage = Const.WITHDRAW_CONNECTION_ERROR_MSG;
                errorInformation.resultCode = Const.WITHDRAW_CONNECTION_ERROR;

                ErrorScreen errorScreen = new ErrorScreen(errorInformation);
                errorScreen.initialDisplay(false);

                return errorInformation.resultCode;
            }

            return 0;
        }
    }
}
