/*
 * Validates the command line, checks a startup key and then hands the work to one of five
 * controllers (normal bet, WIN5 bet, balance inquiry, deposit, withdraw). execute calls
 * checkInputParameter first, which fills subscriberInformation, executeMode and startUpKey from
 * args. checkBootSource then compares startUpKey with a key derived from two Const strings, and
 * only after both return 0 is the chosen controller built with the shared subscriberInformation.
 * Every failure sets errorInformation, shows an ErrorScreen and returns that nonzero result code,
 * so callers only pass the number on.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace BriviLin
{
    /// <summary>
    /// メイン画面のコントローラー
    /// </summary>
    public partial class MainController
    {
        //コマンドライン引数
        private string[] args;

        //会員情報
        private SubscriberInformation subscriberInformation; 

        //実行モード（投票、残高照会、入金、出金）
        private string executeMode;

        //KEY
        private string startUpKey;

        //エラー情報クラス
        private ErrorInformation errorInformation;

        /// <summary>
        /// メインコントローラーの初期化処理を行います。
        /// </summary>
        /// <param name="args">コマンドライン引数</param>
        public MainController(string[] args)
        {
            // The args array is kept as given; it is not read until execute runs
            // checkInputParameter.
            this.args = args;
            this.subscriberInformation = new SubscriberInformation();
            this.errorInformation = new ErrorInformation();
        }

        /// <summary>
        /// 実行モードに対応する処理を行います。
        /// </summary>
        /// <returns>処理結果</returns>
        public int execute()
        {
            //各メソッドを呼び出す前に入力チェックを行う。
            int returnResult = checkInputParameter();

            //処理結果が0でない場合、処理を抜ける。
            if (returnResult != 0)
            {
                // The error screen has already been shown inside checkInputParameter, so the code
                // is only passed up.
                return returnResult;
            }

            //KEYのチェックを行う
            returnResult = checkBootSource();

            //処理結果が0でない場合、処理を抜ける。
            if (returnResult != 0)
            {
                return returnResult;
            }


            // checkInputParameter returns 0 only when args[0] is one of the five mode constants,
            // so in practice one branch below runs; if none matched, 0 would be returned.
            var resultCode = 0;

            if (this.executeMode.Equals(Const.BET_NORMAL))
            {
                BetController betController = new BetController(this.subscriberInformation);
                resultCode = betController.betNormal();
            }
            else if (this.executeMode.Equals(Const.BET_WIN5))
            {
                BetController betController = new BetController(this.subscriberInformation);
                resultCode = betController.betWin5();
            }
            else if (this.executeMode.Equals(Const.PURCHASE_STATUS))
            {
                PurchaseStatusInquiryController purchaseStatusInquiryController = new PurchaseStatusInquiryController(this.subscriberInformation);
                resultCode = purchaseStatusInquiryController.purchaseStatusInquiry();
            }
            else if (this.executeMode.Equals(Const.DEPOSIT))
            {
                DepositController depositController = new DepositController(this.subscriberInformation);
                resultCode = depositController.deposit();
            }
            else if (this.executeMode.Equals(Const.WITHDRAW))
            {
                WithdrawController withdrawController = new WithdrawController(this.subscriberInformation);
                resultCode = withdrawController.withdraw();
            }

            return resultCode;
        }


        /// <summary>
        /// 入力パラメータのチェックを行います。
        /// </summary>
        /// <returns>チェック結果</returns>
        private int checkInputParameter()
        {
            // args[0] is compared against two groups. Group 1 (bet, WIN5, deposit) carries an
            // extra argument before the key, while group 2 (balance inquiry, withdraw) does not.
            // That difference moves the key between args[6] and args[5].
            int modeChecker = 0; //0:異常 1:投票・WIN5・入金 2:残高照会・出金
            var commandLineArgumentsCount = this.args.Length;

            string[] modeChecker1 = { Const.BET_NORMAL, Const.BET_WIN5, Const.DEPOSIT };
            string[] modeChecker2 = { Const.PURCHASE_STATUS, Const.WITHDRAW };

            int modeChecker1Count = modeChecker1.Length;
            int modeChecker2Count = modeChecker2.Length;
            for (int i = 0; i < modeChecker1Count; i++)
            {
                // The count check keeps an empty args array from being indexed; with no arguments
                // modeChecker stays 0 and control reaches the generic input error at the end.
                if (commandLineArgumentsCount > 0 && this.args[0] == modeChecker1[i])
                {
                    modeChecker = 1;
                }

            }

            for (int i = 0; i < modeChecker2Count; i++)
            {
                if (commandLineArgumentsCount > 0 && this.args[0] == modeChecker2[i])
                {
                    modeChecker = 2;
                }

            }

            switch (modeChecker)
            {
                case 1:
                case 2:
                    this.executeMode = this.args[0];
                    // Only argument counts equal to PARAM_CHECK_01 or PARAM_CHECK_02 get past this
                    // point. Any other count breaks out of the switch to the generic input error.
                    switch (commandLineArgumentsCount)
                    {
                        case Const.PARAM_CHECK_01:
                        case Const.PARAM_CHECK_02:
                            //INETID
                            Regex inetidRegex = new Regex("(^[0-9a-zA-Z]{" + Const.INETID_DIGIT + "})$");
                            string inetid = this.args[1];
                            if (inetidRegex.IsMatch(inetid))
                            {
                                // Each value goes into subscriberInformation only after its
                                // pattern matches. Checking stops at the first bad field, so later
                                // fields stay unset.
                                this.subscriberInformation.inetId = inetid;
                            }
                            else
                            {
                                //エラー情報
                                this.errorInformation.resultCode = Const.INPUT_CHECK_ERROR;
                                this.errorInformation.errorMessage = Const.INPUT_CHECK_ERROR_MSG;

                                ErrorScreen errorScreen = new ErrorScreen(this.errorInformation);
                                errorScreen.initialDisplay(false);

                                return this.errorInformation.resultCode;
                            }

                            //加入者番号
                            Regex subscriberNumberRegex = new Regex("(^[0-9]{" + Const.SUBSCRIBER_NO_DIGIT + "})$");
                            string subscriberNumber = this.args[2];
                            if (subscriberNumberRegex.IsMatch(subscriberNumber))
                            {
                                this.subscriberInformation.subscriberNumber = subscriberNumber;
                            }
                            else
                            {
                                //エラー情報
                                this.errorInformation.resultCode = Const.INPUT_CHECK_ERROR;
                                this.errorInformation.errorMessage = Const.INPUT_CHECK_ERROR_MSG;

                                ErrorScreen errorScreen = new ErrorScreen(this.errorInformation);
                                errorScreen.initialDisplay(false);

                                return this.errorInformation.resultCode;
                            }

                            //暗証番号
                            Regex passwordRegex = new Regex("(^[0-9]{" + Const.PASSWORD_DIGIT + "})$");
                            string password = this.args[3];
                            if (passwordRegex.IsMatch(password))
                            {
                                this.subscriberInformation.password = password;
                            }

                            else
                            {
                                //エラー情報
                                this.errorInformation.resultCode = Const.INPUT_CHECK_ERROR;
                                this.errorInformation.errorMessage = Const.INPUT_CHECK_ERROR_MSG;

                                ErrorScreen errorScreen = new ErrorScreen(this.errorInformation);
                                errorScreen.initialDisplay(false);

                                return this.errorInformation.resultCode;
                            }

                            //PARS番号
                            Regex pArsNumberRegex = new Regex("(^[0-9]{" + Const.PARSNO_DIGIT + "})$");
                            string pArsNumber = this.args[4];
                            if (pArsNumberRegex.IsMatch(pArsNumber))
                            {
                                this.subscriberInformation.pArsNumber = pArsNumber;
                            }
                            else
                            {
                                //エラー情報
                                this.errorInformation.resultCode = Const.INPUT_CHECK_ERROR;
                                this.errorInformation.errorMessage = Const.INPUT_CHECK_ERROR_MSG;

                                ErrorScreen errorScreen = new ErrorScreen(this.errorInformation);
                                errorScreen.initialDisplay(false);

                                return this.errorInformation.resultCode;
                            }

                            // Only deposit mode treats args[5] as an amount; in the bet modes the
                            // same position is the bet data file path, and in group 2 it is the
                            // key.
                            if (this.executeMode == Const.DEPOSIT)
                            {
                                //入金金額
                                Regex depositAmountRegex = new Regex("^([0-9])+$");
                                string depositAmount = this.args[5];
                                if (depositAmountRegex.IsMatch(depositAmount))
                                {
                                    // The amount must be at least DEPOSIT_MIN. A digit string
                                    // beyond Int32 range makes Convert.ToInt32 throw
                                    // OverflowException, and this method has no catch for it.
                                    if (Convert.ToInt32(depositAmount) >= Const.DEPOSIT_MIN)
                                    {
                                        this.subscriberInformation.depositAmount = depositAmount;
                                    }
                                    else
                                    {
                                        //エラー情報
                                        this.errorInformation.resultCode = Const.INPUT_CHECK_ERROR;
                                        this.errorInformation.errorMessage = Const.INPUT_CHECK_ERROR_MSG;

                                        ErrorScreen errorScreen = new ErrorScreen(this.errorInformation);
                                        errorScreen.initialDisplay(false);

                                        return this.errorInformation.resultCode;
                                    }
                                }
                                else
                                {
                                    //エラー情報
                                    this.errorInformation.resultCode = Const.INPUT_CHECK_ERROR;
                                    this.errorInformation.errorMessage = Const.INPUT_CHECK_ERROR_MSG;

                                    ErrorScreen errorScreen = new ErrorScreen(this.errorInformation);
                                    errorScreen.initialDisplay(false);

                                    return this.errorInformation.resultCode;
                                }
                            }

                            //KEY
                            string startUpKey = null;
                            // A group-1 mode needs exactly 7 arguments to have a key at args[6].
                            // With any other accepted count startUpKey stays null, so the check
                            // below fails with code 201.
                            if (modeChecker == 1 && commandLineArgumentsCount == 7)
                            {
                                startUpKey = this.args[6];
                            }
                            else if (modeChecker == 2)
                            {
                                startUpKey = this.args[5];
                            }
                            // Exactly 64 letters or digits, the same length as the 64-character
                            // hex string that checkBootSource builds from a 32-byte SHA-256 hash.
                            Regex startUpKeyRegex = new Regex("(^[0-9a-zA-Z]{" + 64 + "})$");
                            if (startUpKey != null && startUpKeyRegex.IsMatch(startUpKey))
                            {
                                this.startUpKey = startUpKey;
                            }
                            else
                            {
                                //エラー情報
                                this.errorInformation.resultCode = 201;
                                this.errorInformation.errorMessage = "起動に失敗しました。(201)";

                                ErrorScreen errorScreen = new ErrorScreen(this.errorInformation);
                                errorScreen.initialDisplay(false);

                                return this.errorInformation.resultCode;
                            }

                            //投票データファイルパスの設定
                            if (this.executeMode == Const.BET_NORMAL || this.executeMode == Const.BET_WIN5)
                            {
                                this.subscriberInformation.betDataFilePath = this.args[5];
                            }
                            //正常
                            return 0;
                    }
                    // Reached when the mode is valid but the argument count matches neither
                    // accepted count; execution falls through to the generic input error.
                    break;
            }

            //エラー情報
            this.errorInformation.resultCode = Const.INPUT_CHECK_ERROR;
            this.errorInformation.errorMessage = Const.INPUT_CHECK_ERROR_MSG;

            ErrorScreen result = new ErrorScreen(this.errorInformation);
            result.initialDisplay(false);

            return this.errorInformation.resultCode;
        }

        /// <summary>
        /// 起動元から渡されたKEYのチェックを行います。
        /// </summary>
        /// <returns>チェック結果</returns>
        private int checkBootSource()
        {
            // Builds the expected key by hashing the UTF-8 bytes of STARTINGKEY_GENERATE_STRING
            // with SHA-256 (32 bytes). Each byte is XORed with the byte at the same index of
            // STARTINGKEY_XOR_STRING and written as two lowercase hex digits. For example, hash
            // byte 0x3A with XOR byte 0x0F gives 0x35 and appends "35"; 32 bytes give 64
            // characters.
            byte[] hash;
            using (SHA256 sha256 = SHA256.Create())
            {
                hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(Const.STARTINGKEY_GENERATE_STRING));
            }
            // The XOR bytes are indexed alongside the hash, so this string must encode to at least
            // 32 UTF-8 bytes, or the loop throws IndexOutOfRangeException.
            byte[] xor = Encoding.UTF8.GetBytes(Const.STARTINGKEY_XOR_STRING);
            // STARTINGKEY_DIGIT is only the builder's starting capacity; it does not limit how
            // long the key grows.
            StringBuilder expectedKey = new StringBuilder(Const.STARTINGKEY_DIGIT);
            for (int i = 0; i < hash.Length; i++)
            {
                expectedKey.Append(((byte)(hash[i] ^ xor[i])).ToString("x2"));
            }
            // The comparison ignores case, so an uppercase hex key from the caller matches.
            // Letters past 'f', which the 64-character pattern allowed, can never match.
            if (string.Equals(expectedKey.ToString(), this.startUpKey, StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }

            //エラー情報
            this.errorInformation.resultCode = Const.BOOT_CHECK_ERROR;
            this.errorInformation.errorMessage = Const.BOOT_CHECK_ERROR_MSG;

            ErrorScreen errorScreen = new ErrorScreen(this.errorInformation);
            errorScreen.initialDisplay(false);

            return this.errorInformation.resultCode;
        }
    }
}
