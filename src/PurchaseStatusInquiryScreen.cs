/*
 * Modal WinForms dialog that shows the purchase limit, the number of purchases left and the time
 * of the inquiry. The constructor builds the controls and keeps the information object.
 * initialDisplay then replaces the designer placeholder texts with values cut from
 * balanceInformation and blocks in ShowDialog until the user presses OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Forms;

namespace BriviLin
{
    /// <summary>
    /// 残高照会画面
    /// </summary>
    public partial class PurchaseStatusInquiryScreen : Form
    {

        private PurchaseStatusInquiryInformation purchaseStatusInquiryInformation;

        private Button button1;
        private System.Windows.Forms.Label inquiryDate;
        private System.Windows.Forms.Label labelNumberPurchases;
        private System.Windows.Forms.Label labelPurchaseLimit;
        private System.Windows.Forms.Label numberPurchases;
        private System.Windows.Forms.Label purchaseLimit;
        private System.Windows.Forms.Panel panel1;
        private Container components = null;

        public PurchaseStatusInquiryScreen(PurchaseStatusInquiryInformation purchaseStatusInquiryInformation)
        {
            // If InitializeComponent throws, initialized stays false and the finally block
            // disposes the partly built form before the exception leaves the constructor.
            bool initialized = false;

            try
            {
                this.InitializeComponent();
                this.purchaseStatusInquiryInformation = purchaseStatusInquiryInformation;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }


        /// <summary>
        /// InitializeComponent here never creates a container, so components may be null; the check
        /// keeps Dispose from failing.
        /// </summary>
        private void disposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// The dates and amounts set here are placeholders that initialDisplay overwrites. The OK
        /// button's DialogResult closes ShowDialog, and it is also the AcceptButton, so Enter
        /// closes the dialog; ControlBox is off, so there is no close box.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.inquiryDate = new System.Windows.Forms.Label();
            this.labelNumberPurchases = new System.Windows.Forms.Label();
            this.labelPurchaseLimit = new System.Windows.Forms.Label();
            this.numberPurchases = new System.Windows.Forms.Label();
            this.purchaseLimit = new System.Windows.Forms.Label();
            this.panel1 = new Panel();
            panel1.SuspendLayout();
            this.SuspendLayout();
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new Point(317, 327);
            this.button1.Name = "button1";
            this.button1.Size = new Size(132, 30);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.inquiryDate.AutoSize = true;
            this.inquiryDate.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 128);
            this.inquiryDate.Location = new Point(12, 18);
            this.inquiryDate.Name = "inquiryDate";
            this.inquiryDate.Size = new Size(213, 16);
            this.inquiryDate.TabIndex = 1;
            this.inquiryDate.Text = "2019年9月29日(18:57:26) 現在";
            this.labelNumberPurchases.AutoSize = true;
            this.labelNumberPurchases.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 128);
            this.labelNumberPurchases.Location = new Point(15, 40);
            this.labelNumberPurchases.Name = "labelNumberPurchases";
            this.labelNumberPurchases.Size = new Size(85, 13);
            this.labelNumberPurchases.TabIndex = 13;
            this.labelNumberPurchases.Text = "購入可能件数";
            this.labelPurchaseLimit.AutoSize = true;
            this.labelPurchaseLimit.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 128);
            this.labelPurchaseLimit.Location = new Point(15, 17);
            this.labelPurchaseLimit.Name = "labelPurchaseLimit";
            this.labelPurchaseLimit.Size = new Size(72, 13);
            this.labelPurchaseLimit.TabIndex = 12;
            this.labelPurchaseLimit.Text = "購入限度額";
            this.numberPurchases.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 128);
            this.numberPurchases.Location = new Point(133, 40);
            this.numberPurchases.Name = "numberPurchases";
            this.numberPurchases.Size = new Size(101, 13);
            this.numberPurchases.TabIndex = 11;
            this.numberPurchases.Text = "2,698件";
            this.numberPurchases.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.purchaseLimit.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 128);
            this.purchaseLimit.Location = new Point(114, 17);
            this.purchaseLimit.Name = "purchaseLimit";
            this.purchaseLimit.Size = new Size(120, 13);
            this.purchaseLimit.TabIndex = 10;
            this.purchaseLimit.Text = "99,500円";
            this.purchaseLimit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.AddRange(new Control[] { this.labelNumberPurchases, this.labelPurchaseLimit, this.numberPurchases, this.purchaseLimit });
            this.panel1.Location = new Point(32, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(695, 258);
            this.panel1.TabIndex = 22;
            this.AcceptButton = this.button1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new Size(760, 364);
            this.ControlBox = false;
            this.Controls.AddRange(new Control[] { this.panel1, this.inquiryDate, this.button1 });
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 128);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PurchaseStatusInquiryScreen";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "残高照会";
            this.Shown += new EventHandler(this.PurchaseStatusInquiryScreen_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void PurchaseStatusInquiryScreen_Shown(object sender, EventArgs e)
        {
            // Moves focus to OK once the form is visible, so the first key press goes to the
            // button.
            this.button1.Focus();
        }

        /// <summary>
        /// 画面の初期化処理を行います。
        /// </summary>
        public void initialDisplay()
        {
            DateTime now = DateTime.Now;
            // InvariantInfo keeps the format independent of the machine culture: year, month and
            // day without leading zeros, then 24-hour time.
            this.inquiryDate.Text = now.ToString("yyyy年M月d日(HH:mm:ss) 現在", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            // balanceInformation is read as fixed positions: characters 0–4 are the count and 5–14
            // the amount. For example, "000120000000995" gives count 12 and amount 995, shown as
            // 995 × PURCHASE_UNIT yen. A null or shorter string throws here, and nothing in this
            // method catches it.
            long amount = long.Parse(purchaseStatusInquiryInformation.balanceInformation.Substring(5, 10));
            // "{0:#,0}" adds thousands separators with no decimals, so 99500 becomes "99,500".
            this.purchaseLimit.Text = String.Format("{0:#,0}", amount * Const.PURCHASE_UNIT) + "円";

            long count = long.Parse(purchaseStatusInquiryInformation.balanceInformation.Substring(0, 5));
            this.numberPurchases.Text = String.Format("{0:#,0}", count) + "件";

            //画面を表示する
            this.ShowDialog();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes sure base.Dispose runs even if disposing the components
            // throws.
            if (disposing)
            {
                try
                {
                    this.disposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

    }
}
