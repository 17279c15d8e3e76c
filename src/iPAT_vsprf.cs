/*
 * AESUtils converts text to Base64 AES-256 ciphertext and back, using the key and IV held in
 * Const. It builds a fresh cipher object on every call, so nothing is shared between calls. Const
 * gathers the fixed values of the rest of the program: request ids, form parameter names, digit
 * counts and ranges for bet fields, codes paired with names for venues, bet types and weekdays,
 * numeric error codes with message templates, and endpoint templates. Many templates carry
 * {0}-style slots and need string.Format before display.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BriviLin
{
    /// <summary>
    /// Static-only helper, since the private constructor blocks instances. Encrypt and Decrypt
    /// invert each other because both take their settings from GetRijndaelManaged.
    /// </summary>
    public class AESUtils
    {
        /// <summary>
        /// 指定された値をAES暗号化して返します。
        /// </summary>
        /// <param name="value">暗号化する値。</param>
        /// <returns>AES暗号化された値。</returns>
        /// 指定された引数がNullの場合エラーになる。
        public static string Encrypt(string value)
        {
            RijndaelManaged rijndaelManaged = GetRijndaelManaged();
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            // PKCS7 pads to whole 16-byte blocks. 5 UTF-8 bytes give 16 cipher bytes and 24 Base64
            // characters, 16 bytes give 32 and 44, and an empty string still yields one block.
            // With a fixed key and IV, equal inputs give equal outputs.
            return Convert.ToBase64String(rijndaelManaged.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
        }

        /// <summary>
        /// 指定されたAESで暗号化された値を復号して返します。
        /// </summary>
        /// <param name="encryptedValue">暗号化された値。</param>
        /// <returns>暗号化前の値。</returns>
        public static string Decrypt(string encryptedValue)
        {
            RijndaelManaged rijndaelManaged = GetRijndaelManaged();
            // Text that is not valid Base64 throws FormatException here. Ciphertext made with
            // other settings can fail in TransformFinalBlock with CryptographicException when the
            // padding check fails.
            byte[] bytes = Convert.FromBase64String(encryptedValue);
            byte[] bytes2 = rijndaelManaged.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length);
            // Reads the decrypted bytes as UTF-8, matching the encoding Encrypt used.
            return Encoding.UTF8.GetString(bytes2);
        }

        private AESUtils()
        {
        }

        /// <summary>
        /// RijndaelManagedインスタンスを生成します。
        /// </summary>
        /// <returns>RijndaelManagedを返します。</returns>
        private static RijndaelManaged GetRijndaelManaged()
        {
            // Object initializer assignments run in written order, and the Key setter resizes
            // KeySize to the key's length. The UTF-8 encodings of ENCRYPT_DECRYPT_IV and
            // ENCRYPT_DECRYPT_KEY must therefore be 16 and 32 bytes, or the assignment throws
            // CryptographicException.
            return new RijndaelManaged
            {
                KeySize = 256,
                BlockSize = 128,
                Mode = CipherMode.CBC,
                IV = Encoding.UTF8.GetBytes(Const.ENCRYPT_DECRYPT_IV),
                Key = Encoding.UTF8.GetBytes(Const.ENCRYPT_DECRYPT_KEY),
                Padding = PaddingMode.PKCS7
            };
        }
    }

    /// <summary>
    /// Only compile-time constants. C# copies const values into calling code at compile time, so
    /// changing one requires rebuilding every assembly that uses it.
    /// </summary>
    public class Const
    {
        public const string BET_NORMAL = "bet";

        public const string BET_WIN5 = "win5";

        public const string PURCHASE_STATUS = "disp";

        public const string DEPOSIT = "deposit";

        public const string WITHDRAW = "withdraw";

        public const int PARAM_CHECK_01 = 6;

        public const int PARAM_CHECK_02 = 7;

        /// <summary>
        /// Fixed digit counts for the subscriber fields that SubscriberInformation stores as
        /// unchecked strings.
        /// </summary>
        public const int INETID_DIGIT = 8;

        public const int SUBSCRIBER_NO_DIGIT = 8;

        public const int PASSWORD_DIGIT = 4;

        public const int PARSNO_DIGIT = 4;

        public const int DEPOSIT_MIN = 100;

        public const int STARTINGKEY_DIGIT = 64;

        public const string STARTINGKEY_GENERATE_STRING = "GENERATE_KEY_PLACEHOLDER";

        public const string STARTINGKEY_XOR_STRING = "XOR_KEY_PLACEHOLDER_0123456789AB";

        /// <summary>
        /// Literal search text ending in "VALUE=", naming the same field uh as PARAM_UH.
        /// OPERATION_DATE_DIGIT gives 6 as the operation date length.
        /// </summary>
        public const string SEARCH_OPERATION_DATE = "NAME=uh VALUE=";

        public const int OPERATION_DATE_DIGIT = 6;

        /// <summary>
        /// Request ids are four-character strings: 1001 authentication, 1002 screen frame, 2002
        /// normal bet, 2102 win5, 3003 balance.
        /// </summary>
        public const string REQID_AUTH = "1001";

        public const string VERSION = "TFJV投票モジュール Ver1.01";

        /// <summary>
        /// .NET custom date patterns: the first gives a four-digit year with two-digit month and
        /// day around kanji separators, and "(ddd)" puts the culture's abbreviated weekday name in
        /// parentheses.
        /// </summary>
        public const string DATE_FORMAT_YMD = "yyyy年MM月dd日";

        public const string DATE_FORMAT_YOBI = "(ddd)";

        public const string JO_SAPPORO = "札幌";

        public const string JO_HAKODATE = "函館";

        public const string JO_HUKUSHIMA = "福島";

        public const string JO_NIIGATA = "新潟";

        public const string JO_TOKYO = "東京";

        public const string JO_NAKAYAMA = "中山";

        public const string JO_CHUKYO = "中京";

        public const string JO_KYOTO = "京都";

        public const string JO_HANSHIN = "阪神";

        public const string JO_KOKURA = "小倉";

        public const string SHIKI_TANSHO = "単勝";

        public const string SHIKI_HUKUSHO = "複勝";

        public const string SHIKI_WAKUREN = "枠連";

        public const string SHIKI_UMAREN = "馬連";

        public const string SHIKI_WIDE = "ワイド";

        public const string SHIKI_UMATAN = "馬単";

        public const string SHIKI_3HUKU = "3連複";

        public const string SHIKI_3TAN = "3連単";

        public const string BETTING_METHOD_NORMAL = "通常";

        public const string BETTING_METHOD_FORMATION = "ﾌｫｰﾒｰｼｮﾝ";

        public const string BETTING_METHOD_BOX = "BOX";

        public const string BETTING_METHOD_1_JIKU = "1軸流し";

        public const string BETTING_METHOD_1_CHAKU = "1着流し";

        public const string BETTING_METHOD_2_CHAKU = "2着流し";

        public const string BETTING_METHOD_3_CHAKU = "3着流し";

        public const string BETTING_METHOD_2_JIKU = "2軸流し";

        public const string BETTING_METHOD_12_CHAKU = "1, 2着流し";

        public const string BETTING_METHOD_13_CHAKU = "1, 3着流し";

        public const string BETTING_METHOD_23_CHAKU = "2, 3着流し";

        public const string MULTI_FLAG = "ﾏﾙﾁ";

        /// <summary>
        /// Stored as an sbyte character code rather than a string, as is UMAKUMI_DELIMITER below.
        /// </summary>
        public const sbyte BETDATA_DELIMITER = 44;

        public const int BETDATA_NORMAL_ITEMS = 8;

        public const int RACEYMD_DIGIT = 8;

        public const string RACEYMD_FORMAT = "yyyyMMdd";

        /// <summary>
        /// Venue codes are one character, 1 to 9 then "A" for the tenth, in the same order as the
        /// JO_ names. JO_CODE_MAX is 10, but Convert.ToInt32("A") throws FormatException, so "A"
        /// cannot be range-checked by a plain integer parse.
        /// </summary>
        public const int JO_CODE_DIGIT = 1;

        public const int JO_CODE_MIN = 1;

        public const int JO_CODE_MAX = 10;

        public const string JO_CODE_SAPPORO = "1";

        public const string JO_CODE_HAKODATE = "2";

        public const string JO_CODE_HUKUSHIMA = "3";

        public const string JO_CODE_NIIGATA = "4";

        public const string JO_CODE_TOKYO = "5";

        public const string JO_CODE_NAKAYAMA = "6";

        public const string JO_CODE_CHUKYO = "7";

        public const string JO_CODE_KYOTO = "8";

        public const string JO_CODE_HANSHIN = "9";

        public const string JO_CODE_KOKURA = "A";

        public const int RACE_NO_DIGIT = 1;

        public const int RACE_NO_MIN = 1;

        public const int RACE_NO_MAX = 14;

        public const int SHIKI_DIGIT = 1;

        public const int SHIKI_MIN = 1;

        public const int SHIKI_MAX = 8;

        /// <summary>
        /// Bet type codes 1 to 8 follow the order of the SHIKI_ display names above, and SHIKI_MAX
        /// equals their count.
        /// </summary>
        public const string SHIKI_CODE_TANSHO = "1";

        public const string SHIKI_CODE_HUKUSHO = "2";

        public const string SHIKI_CODE_WAKUREN = "3";

        public const string SHIKI_CODE_UMAREN = "4";

        public const string SHIKI_CODE_WIDE = "5";

        public const string SHIKI_CODE_UMATAN = "6";

        public const string SHIKI_CODE_3HUKU = "7";

        public const string SHIKI_CODE_3TAN = "8";

        public const int BETTING_METHOD_DIGIT = 1;

        public const int BETTING_METHOD_MIN = 0;

        public const int BETTING_METHOD_MAX = 8;

        /// <summary>
        /// Nine codes, 0 to 8, span BETTING_METHOD_MIN to BETTING_METHOD_MAX.
        /// BETTING_METHOD_1_CHAKU and BETTING_METHOD_12_CHAKU have display names above but no code
        /// here.
        /// </summary>
        public const string BET_METHOD_CODE_NORMAL = "0";

        public const string BET_METHOD_CODE_FORMATION = "1";

        public const string BET_METHOD_CODE_BOX = "2";

        public const string BET_METHOD_CODE_1_JIKU = "3";

        public const string BET_METHOD_CODE_2_CHAKU = "4";

        public const string BET_METHOD_CODE_3_CHAKU = "5";

        public const string BET_METHOD_CODE_2_JIKU = "6";

        public const string BET_METHOD_CODE_13_CHAKU = "7";

        public const string BET_METHOD_CODE_23_CHAKU = "8";

        public const int MULTIFLAG_DIGIT = 1;

        public const int MULTIFLAG_MIN = 0;

        public const int MULTIFLAG_MAX = 1;

        public const string MULTIFLAG_UNSPECIFIED = "0";

        public const string MULTIFLAG_SPECIFIED = "1";

        public const sbyte UMAKUMI_DELIMITER = 45;

        public const int UMAKUMI_DIGIT = 2;

        public const int UMAKUMI_MIN = 1;

        /// <summary>
        /// Selection numbers are two digits from 1 to 18, the same 18 slots per column that CBaken
        /// packs into its flag bits.
        /// </summary>
        public const int UMAKUMI_MAX = 18;

        //文字列型デジット数
        public const int PURCHASE_DIGIT = 4;

        public const int PURCHASE_MIN = 1;

        /// <summary>
        /// 9999 is the largest value the four characters of PURCHASE_DIGIT can hold.
        /// </summary>
        public const int PURCHASE_MAX = 9999;

        public const int PURCHASE_UNIT = 100;

        public const int BETTING_LIMIT_PURCHASE = 10000;
        public const int BETTING_LIMIT_COUNT = 50;

        public const string JUDGE_FLAG = "1";

        /// <summary>
        /// Two-character flags, not in declaration order: normal 00, nagashi 01, nagashi multi 02,
        /// box 03, formation 04.
        /// </summary>
        public const string BETTING_FLAG_NORMAL = "00";

        public const string BETTING_FLAG_FORMATION = "04";

        public const string BETTING_FLAG_BOX = "03";

        public const string BETTING_FLAG_NAGASHI = "01";

        public const string BETTING_FLAG_NAGASHI_MULTI = "02";

        public const string WEEKDAY_SUN = "日";

        public const string WEEKDAY_MON = "月";

        public const string WEEKDAY_TUE = "火";

        public const string WEEKDAY_WED = "水";

        public const string WEEKDAY_THU = "木";

        public const string WEEKDAY_FRI = "金";

        public const string WEEKDAY_SAT = "土";

        /// <summary>
        /// Weekday codes run from 1 for SUN to 7 for SAT, in the same order as the WEEKDAY_ names.
        /// </summary>
        public const string WEEKDAY_CODE_SUN = "1";

        public const string WEEKDAY_CODE_MON = "2";

        public const string WEEKDAY_CODE_TUE = "3";

        public const string WEEKDAY_CODE_WED = "4";

        public const string WEEKDAY_CODE_THU = "5";

        public const string WEEKDAY_CODE_FRI = "6";

        public const string WEEKDAY_CODE_SAT = "7";

        // 通常購入の認証要求で使用します。
        public const string REQID_BETTING_NORMAL = "2002";

        public const string ERROR_MESSAGE_DELIMITER = "<br>----------<br>";

        public const int BETDATA_WIN5_ITEMS = 3;

        public const string BETTING_FLAG_WIN5 = "0";

        public const string SELECT_METHOD_GNB = "B1";

        public const string SELECT_KUBUN = "00";

        // win5の認証要求で使用します。
        public const string REQID_BETTING_WIN5 = "2102";

        public const string SELECT_METHOD_BETTING = "1";

        /// <summary>
        /// Zero-based positions in the listed order, from the unfold button at 0 to the amount at
        /// 6.
        /// </summary>
        public const int INDEX_UNFOLD_BUTTON = 0;

        public const int INDEX_BET_NUMBER = 1;

        public const int INDEX_DATE = 2;

        public const int INDEX_PLACE_NAME = 3;

        public const int INDEX_RACE_NUMBER = 4;

        public const int INDEX_BET_CONTENT = 5;

        public const int INDEX_AMOUNT = 6;

        public const string HANTEI_FLAG_NORMAL = "1";

        public const string REQID_BALANCE = "3003";

        public const string REQID_SCREEN_FRAME = "1002";

        public const string FORCE_NOTIFICATION_FLAG = "1";

        public const string LOCAL = "3";

        public const string COMMAND_DEPOSIT_INPUT = "CNFRM";

        /// <summary>
        /// The deposit and withdraw orders both send "EXEC"; only the deposit input step uses
        /// "CNFRM".
        /// </summary>
        public const string COMMAND_DEPOSIT_ORDER = "EXEC";

        public const string COMMAND_WITHDRAW_ORDER = "EXEC";

        /// <summary>
        /// Each code that has an _MSG constant ends that message with the same number in
        /// parentheses, such as AUTH_ERROR 302 and "(302)". BETTING_SEQ_ERROR 405 pairs with
        /// BETTING_ERROR_SEQEER_MSG, while BETTING_CANCEL and BETTING_MULTIPLE_ERROR have no
        /// message constant.
        /// </summary>
        public const int BETTING_CANCEL = 100;

        public const int INPUT_CHECK_ERROR = 201;

        public const int BOOT_CHECK_ERROR = 202;

        public const int BETTING_RECEPTION_TIMEOVER = 301;

        public const int AUTH_ERROR = 302;

        public const int AUTH_CONNECTION_ERROR = 303;

        public const int BETTING_MULTIPLE_ERROR = 400;

        public const int BETTING_DATAFILE_EXISTS_ERROR = 401;

        public const int BETTING_DATAFILE_CHECK_ERROR = 402;

        public const int BETTING_ERROR = 403;

        public const int BETTING_CONNECTION_ERROR = 404;

        public const int BETTING_SEQ_ERROR = 405;

        public const int PURCHASE_STATUS_INQUIRY_CONNECTION_ERROR = 501;

        public const int DEPOSIT_WITHDRAW_CONNECTION_ERROR = 601;

        public const int DEPOSIT_WITHDRAW_MENUSCREEN_TRANSITION_ERROR = 602;

        public const int DEPOSIT_WITHDRAW_AFTER_BALANCE_GET_ERROR = 603;

        public const int DEPOSIT_CONNECTION_ERROR = 701;

        public const int DEPOSIT_SCREEN_TRANSITION_ERROR = 702;

        public const int WITHDRAW_CONNECTION_ERROR = 801;

        public const int WITHDRAW_SCREEN_TRANSITION_ERROR = 802;

        /// <summary>
        /// The only negative code. Its text, BETTING_INCLUDING_UNSUCCESSFUL_WRN_MSG, carries no
        /// number and breaks lines with \r\n instead of &lt;br&gt;.
        /// </summary>
        public const int BETTING_INCLUDING_UNSUCCESSFUL = -400;

        public const string INPUT_CHECK_ERROR_MSG = "起動に失敗しました。(201)";

        public const string BOOT_CHECK_ERROR_MSG = "起動に失敗しました。(202)";

        public const string BETTING_RECEPTION_TIMEOVER_MSG = "ネット投票受付時間外です。(301)";

        public const string AUTH_ERROR_MSG = "認証処理に失敗しました。(302)<br><br>＜ネット投票からのエラーメッセージ＞<br>{0}";

        public const string AUTH_CONNECTION_ERROR_MSG = "認証処理に失敗しました。通信エラーが発生しました。(303)";

        public const string BETTING_DATAFILE_EXISTS_ERROR_MSG = "投票処理に失敗しました。投票データファイルが存在しません。(401)";

        /// <summary>
        /// One slot: string.Format(BETTING_DATAFILE_CHECK_ERROR_MSG, 3) puts 3 in front of 件目.
        /// </summary>
        public const string BETTING_DATAFILE_CHECK_ERROR_MSG = "投票処理に失敗しました。{0}件目の投票データが不正です。(402)";

        /// <summary>
        /// {0} and {1} bound the failed item range and {2} takes the returned message, so
        /// formatting with 1, 50 and a text reports items 1 to 50.
        /// </summary>
        public const string BETTING_ERROR_MSG = "{0}～{1}件目の投票処理に失敗しました。(403)<br><br>＜ネット投票からのエラーメッセージ＞<br>{2}";

        public const string BETTING_ERROR_SEQEER_MSG = "{0}～{1}件目の投票処理に失敗しました。<br>INET-IDが間違っていないか、または投票しようとした買い目が発売中かご確認ください。(405)";

        public const string BETTING_CONNECTION_ERROR_MSG = "{0}～{1}件目の投票処理に失敗しました。通信エラーが発生しました。(404)";

        public const string PURCHASE_STATUS_INQUIRY_CONNECTION_ERROR_MSG = "残高照会処理に失敗しました。通信エラーが発生しました。(501)";

        public const string DEPOSIT_WITHDRAW_CONNECTION_ERROR_MSG = "即PAT入出金処理に失敗しました。通信エラーが発生しました。(601)";

        public const string DEPOSIT_WITHDRAW_MENUSCREEN_TRANSITION_ERROR_MSG = "即PAT入出金処理に失敗しました。(602)";

        public const string DEPOSIT_WITHDRAW_AFTER_BALANCE_GET_ERROR_MSG = "即PAT入出金処理後の残高情報取得に失敗しました。<br>入出金処理後の残高は、残高照会でご確認ください。(603)";

        public const string DEPOSIT_CONNECTION_ERROR_MSG = "即PAT入金処理に失敗しました。通信エラーが発生しました。(701)";

        public const string DEPOSIT_SCREEN_TRANSITION_ERROR_MSG = "即PAT入金処理に失敗しました。(702)";

        public const string WITHDRAW_CONNECTION_ERROR_MSG = "即PAT出金処理に失敗しました。通信エラーが発生しました。(801)";

        public const string WITHDRAW_SCREEN_TRANSITION_ERROR_MSG = "即PAT出金処理に失敗しました。(802)";

        public const string BETTING_INCLUDING_UNSUCCESSFUL_WRN_MSG = "続いて表示される買い目は\r\n締切・出走取消等により一部投票ができていない可能性があります。\r\nJRAネット投票サイトで投票が完了しているかご確認ください。";

        /// <summary>
        /// Opens an html element and a 220px-high scrolling div, which ERROR_MSG_END closes, so
        /// text placed between them must not close either element itself.
        /// </summary>
        public const string ERROR_MSG_STR = "<html><div style='overflow-x: hidden; overflow-y:auto; height: 220px; margin:4px 5px 4px 5px;word-break:break-all; font-size:12px;font-family:MS UI Gothic'>";

        public const string ERROR_MSG_END = "</div></html>";

        /// <summary>
        /// Form parameter names. PARAM_COMMAND, PARAM_NYUKIN and PARAM_PASS_WORD are upper case,
        /// unlike the rest.
        /// </summary>
        public const string PARAM_REQID = "reqid";

        public const string PARAM_INETID = "inetid";

        public const string PARAM_UH = "uh";

        public const string PARAM_U = "u";

        public const string PARAM_NM = "nm";

        public const string PARAM_WRT = "wrt";

        public const string PARAM_TINP = "tinp";

        public const string PARAM_NB = "nb";

        public const string PARAM_YBCD = "ybcd";

        public const string PARAM_TS = "ts";

        public const string PARAM_GNB = "gnb";

        public const string PARAM_MZJ = "mzj";

        public const string PARAM_FIDF = "fidf";

        public const string PARAM_NBC = "nbc";

        public const string PARAM_I = "i";

        public const string PARAM_NBF = "nbf";

        public const string PARAM_MPNF = "mpnf";

        public const string PARAM_LOCAL = "local";

        public const string PARAM_COMMAND = "COMMAND";

        public const string PARAM_M = "m";

        public const string PARAM_NYUKIN = "NYUKIN";

        public const string PARAM_PASS_WORD = "PASS_WORD";

        // IPATレスポンスOK
        public const string IPAT_RESPONSE_OK = "000";
        // IPATレスポンス
        public const string IPAT_RESPONSE_SEQERR = "002";

        public const string ORDER_SCREEN_TITLE_ERROR_WORD = "エラー";

        /// <summary>
        /// {0} and {1} take the balances before and after, so 1000 and 6000 show a change from 1000
        /// to 6000 yen. These texts use \n rather than the &lt;br&gt; of the error messages.
        /// </summary>
        public const string DEPOSIT_TRANSITION_MSG = "入金処理前後の残高推移 {0}円 → {1}円\n\n※入金処理中に払戻や返還等が発生した場合は残高が増える可能性があります。\n※入金金額が反映されていない場合は残高照会またはJRAネット投票サイトでご確認ください。";

        public const string DEPOSIT_TRANSITION_NOT_DETECTED_MSG = "入金処理が終了しました。\n\n処理時間内に残高推移が確認できませんでした。\n残高照会またはJRAネット投票サイトでご確認ください。";

        public const string DEPOSIT_TRANSITION_TITLE = "入金処理終了";

        public const string WITHDRAW_TRANSITION_MSG = "出金処理前後の残高推移 {0}円 → {1}円\n\n※出金処理中に払戻や返還等が発生した場合は残高が増える可能性があります。\n※出金金額が反映されていない場合は残高照会またはJRAネット投票サイトでご確認ください。";

        public const string WITHDRAW_TRANSITION_NOT_DETECTED_MSG = "出金処理が終了しました。\n\n処理時間内に残高推移が確認できませんでした。\n残高照会またはJRAネット投票サイトでご確認ください。";

        public const string WITHDRAW_TRANSITION_TITLE = "出金処理終了";

        /// <summary>
        /// AUTH_REQUEST_SEND_URL and SCREEN_FRAME_URL hold the same address, as do
        /// BETTING_NORMAL_URL and BETTING_WIN5_URL.
        /// </summary>
        public const string BETTING_INITIAL_SCREEN_URL = "https://www.ipat.jra.go.jp/index.cgi";

        public const string AUTH_REQUEST_SEND_URL = "https://www.ipat.jra.go.jp/2017/pw_890_i.cgi";

        public const string BETTING_NORMAL_URL = "https://www.ipat.jra.go.jp/2017/pw_891_i.cgi";

        public const string BETTING_WIN5_URL = "https://www.ipat.jra.go.jp/2017/pw_891_i.cgi";

        public const string BALANCE_URL = "https://www.ipat.jra.go.jp/2017/pw_892_i.cgi";

        public const string SCREEN_FRAME_URL = "https://www.ipat.jra.go.jp/2017/pw_890_i.cgi";

        /// <summary>
        /// These addresses carry a {0} slot that string.Format must fill before use. The three
        /// DEPOSIT_ORDER values are identical, as are the two WITHDRAW values.
        /// </summary>
        public const string DEPOSIT_WITHDRAW_MENU_URL = "https://un.sp.jra.go.jp/jraaccount{0}/menu";

        public const string DEPOSIT_ORDER_INITIAL_URL = "https://un.sp.jra.go.jp/jraaccount{0}/nyukin";

        public const string DEPOSIT_ORDER_INPUT_URL = "https://un.sp.jra.go.jp/jraaccount{0}/nyukin";

        public const string DEPOSIT_ORDER_URL = "https://un.sp.jra.go.jp/jraaccount{0}/nyukin";

        public const string WITHDRAW_ORDER_INITIAL_URL = "https://un.sp.jra.go.jp/jraaccount{0}/syukkin";

        public const string WITHDRAW_ORDER_URL = "https://un.sp.jra.go.jp/jraaccount{0}/syukkin";

        /// <summary>
        /// Read by GetRijndaelManaged as the IV and key. Changing either means text encrypted with
        /// the old values no longer decrypts.
        /// </summary>
        public const string ENCRYPT_DECRYPT_IV = "IV_PLACEHOLDER16";

        public const string ENCRYPT_DECRYPT_KEY = "KEY_PLACEHOLDER_0123456789ABCDEF";
    }
}
