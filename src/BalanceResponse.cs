/*
 * Holds the balance-inquiry reply as four string properties. PurchaseStatusInquiryController fills
 * it by deserializing the JSON body with DataContractJsonSerializer, which matches each property
 * to the JSON key of the same name, and then reads its mzj value.
 */
namespace BriviLin
{
    /*IPAT → 電話投票システムⅢ: 残高照会用レスポンス
     * 残高照会要求を受け取った場合は、status-codeを200で以下の情報を返す
     * "erc":"UP102"               //エラーコード
     * "u":"mZ1234567890Z1234567890ZZZ",
     * "mzj":"購入限度額(通常枠膨張額は含まれない)",
     * "ykn":"残りの照会可能回数"        //注) 2018/05/26 ⇒ 0固定
     */

    /// <summary>
    /// 残高照会レスポンス
    /// </summary>
    public class BalanceResponse
    {
        //エラーコード
        private string _erc;
        public string erc
        {
            get { return this._erc; }
            set { this._erc = value; }
        }
        //ユーザー情報
        private string _u;
        public string u
        {
            get { return this._u; }
            set { this._u = value; }
        }
        //購入限度額
        private string _mzj;
        /// <summary>
        /// Copied unchanged into PurchaseStatusInquiryInformation.balanceInformation, where the
        /// screen cuts it at fixed character positions, so its length and layout matter.
        /// </summary>
        public string mzj
        {
            get { return this._mzj; }
            set { this._mzj = value; }
        }
        //残高照会可能回数
        private string _ykn;
        public string ykn
        {
            get { return this._ykn; }
            set { this._ykn = value; }
        }
    }
}
