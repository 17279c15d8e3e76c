/*
 * Carries the balance string from the controller to the screen, which reads it as a count followed
 * by an amount.
 */
namespace BriviLin
{
    public class PurchaseStatusInquiryInformation
    {
        private string _balanceInformation;
        /// <summary>
        /// 残高情報
        /// </summary>
        public string balanceInformation
        {
            get { return this._balanceInformation; }
            set { this._balanceInformation = value; }
        }
    }
}
