/*
 * Holds IPAT's reply to a screen-frame request as one string property for each JSON member in the
 * sample above. Each property name equals its JSON key. A name-based reader such as
 * DataContractJsonSerializer, which is how BalanceResponse is read, would leave any renamed
 * property null.
 */
namespace BriviLin
{
    /*電話投票システム → IPAT: 画面枠要求
     * 電話投票システム → IPAT
     * 画面枠要求を受け取るとセッションを確立し、200または201の応答を返す。
     * status-code：200,201,400,404,405
     * {
     *     "reqid":"1003",             //要求ID:”1003” (固定)
     *     "inetid":"zzzz",            //INET-ID:INET-IDを設定する。
     *     "uh":"yyyyMMddhhmmss",      //電話投票システム側の操作日時
     *     "u":"nnnnnnnnnnnnnnnn"      //ユーザー情報
     * }
     *  
     * IPAT → 電話投票システム
     * 画面枠を設定して返す
     * {
     *     "inetid":"zzzz",
     *     "uh":"yyyyMMddhhmmss",      //IPATの制御終了日時
     *     "u":"mZ1234567890Z1234567890ZZZ",
     *     "i":"kn",                   //ログイン中IPATサーバー名
     *     "nm":"aaaa",                //会員氏名
     *     "mzj":"xxxxxxxxxxxxxxx",    //購入限度額
     *     "nbc":"999",                //購入可能件数
     *     "fidf":"OnlineNE",
     *     "mrf":""
     * }
     */
    public class ScreenFrameResponse
    {
        //INET-ID
        private string _inetid;
        public string inetid
        {
            get { return this._inetid; }
            set { this._inetid = value; }
        }
        //制御終了日時
        private string _uh;
        /// <summary>
        /// In the reply, uh is IPAT's control end time, not the operation time the request sent
        /// under the same key.
        /// </summary>
        public string uh
        {
            get { return this._uh; }
            set { this._uh = value; }
        }
        //ユーザー情報
        private string _u;
        public string u
        {
            get { return this._u; }
            set { this._u = value; }
        }
        //ログイン中IPATサーバー名
        private string _i;
        public string i
        {
            get { return this._i; }
            set { this._i = value; }
        }
        //会員氏名
        private string _nm;
        public string nm
        {
            get { return this._nm; }
            set { this._nm = value; }
        }
        //購入限度額
        private string _mzj;
        /// <summary>
        /// Kept as a string, like mzj in BalanceResponse, so any fixed-width layout survives with
        /// its leading zeros.
        /// </summary>
        public string mzj
        {
            get { return this._mzj; }
            set { this._mzj = value; }
        }
        //購入可能件数
        private string _nbc;
        /// <summary>
        /// A string even though it is a count; the sample value is "999".
        /// </summary>
        public string nbc
        {
            get { return this._nbc; }
            set { this._nbc = value; }
        }
        private string _fidf;
        public string fidf
        {
            get { return this._fidf; }
            set { this._fidf = value; }
        }
        private string _mrf;
        public string mrf
        {
            get { return this._mrf; }
            set { this._mrf = value; }
        }
    }
}
