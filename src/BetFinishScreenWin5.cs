/*
 * Shows the outcome of a five-race bet submission in a fixed-size window: a read-only grid of bet
 * entries and labels for the total, receipt number and time, accepted bet count, purchase limit
 * and purchasable count. The constructor must run first, because it builds the DataTable and binds
 * it to the grid's designer columns. initialDisplay then fills the table and the labels from the
 * two data objects and shows the form. Clicking a "＋" or "－" marker cell rebuilds the whole table
 * from a copy, swapping one entry's summary row for its expanded rows or back. Navigation keys are
 * redirected to the OK button, and Enter closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace BriviLin
{
    /// <summary>
    /// WIN5投票完了画面
    /// </summary>
    public class BetFinishScreenWin5 : Form
    {
        /// <summary>
        /// Its displayBetDataWin5 list is read both in initialDisplay and by bet number in
        /// clickUnfoldButton, so entry n must sit at index n - 1 of the list.
        /// </summary>
        private BetDataWin5 betDataWin5;
        /// <summary>
        /// Supplies the receipt, time, count and balance strings that initialDisplay parses into
        /// the labels.
        /// </summary>
        private BetResultInformation betResultInformation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn unfold;
        private System.Windows.Forms.DataGridViewTextBoxColumn number;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn race1;
        private System.Windows.Forms.DataGridViewTextBoxColumn race2;
        private System.Windows.Forms.DataGridViewTextBoxColumn race3;
        private System.Windows.Forms.DataGridViewTextBoxColumn race4;
        private System.Windows.Forms.DataGridViewTextBoxColumn race5;
        private System.Windows.Forms.DataGridViewTextBoxColumn combinationNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn amount;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// DataGridViewにデータを格納するためのデータテーブル
        /// </summary>
        private DataTable dataTable;
        private Label explanation;   //画面説明文
        private Label purchaseLimit; //購入限度
        private Label numberPurchases;   //購入可能件数
        private Label totalAmount;   //合計金額
        private Label receiptNumber; //受付番号
        private Button okbutton; //OKボタン
        /// <summary>
        /// The grid is bound to dataTable, and both the grid and the form send KeyDown to keyDown.
        /// </summary>
        private DataGridView betList;
        private Label labelPurchaseLimit;
        private Label labelNumberPurchases;
        private Label labelTotalAmount;
        private Label receiptTime;
        private Label acceptBetNumber;

        /// <summary>
        /// BetFinishScreenWin5クラスのコンストラクタです。
        /// </summary>
        /// <param name="betDataWin5">WIN5投票データ</param>
        /// <param name="betResultInformation">投票結果情報</param>
        public BetFinishScreenWin5(BetDataWin5 betDataWin5, BetResultInformation betResultInformation)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // The constructor only stores these two objects, so a null argument fails later, in
            // initialDisplay or on a click, rather than here.
            this.betDataWin5 = betDataWin5;
            this.betResultInformation = betResultInformation;
            //投票リストを初期化
            dataTable = new DataTable();
            // Each table column name equals a grid column Name, which lets the DataPropertyName
            // lines below map them. Values are later read by position, and position 1 is the bet
            // number used to group expanded rows.
            dataTable.Columns.Add("unfold");
            dataTable.Columns.Add("number");
            dataTable.Columns.Add("eventDate");
            dataTable.Columns.Add("race1");
            dataTable.Columns.Add("race2");
            dataTable.Columns.Add("race3");
            dataTable.Columns.Add("race4");
            dataTable.Columns.Add("race5");
            dataTable.Columns.Add("combinationNumber");
            dataTable.Columns.Add("amount");

            //datapropertynameの指定
            //データグリッドビューのヘッダー
            this.betList.Columns["unfold"].DataPropertyName = "unfold"; //列展開
            // Every table column is mapped to an existing designer column before DataSource is
            // set, so binding reuses these ten columns and its order matches the AddRange order.
            this.betList.Columns["number"].DataPropertyName = "number"; //件
            this.betList.Columns["eventDate"].DataPropertyName = "eventDate"; //開催年月日
            this.betList.Columns["race1"].DataPropertyName = "race1"; //1R
            this.betList.Columns["race2"].DataPropertyName = "race2"; //2R
            this.betList.Columns["race3"].DataPropertyName = "race3"; //3R
            this.betList.Columns["race4"].DataPropertyName = "race4"; //4R
            this.betList.Columns["race5"].DataPropertyName = "race5"; //5R
            this.betList.Columns["combinationNumber"].DataPropertyName = "combinationNumber"; //組数
            this.betList.Columns["amount"].DataPropertyName = "amount"; //購入額
            // From here on, any Rows.Add, ImportRow or Clear on dataTable shows up directly in the
            // grid.
            betList.DataSource = dataTable;

        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			this.explanation = new System.Windows.Forms.Label();
			this.purchaseLimit = new System.Windows.Forms.Label();
			this.numberPurchases = new System.Windows.Forms.Label();
			this.totalAmount = new System.Windows.Forms.Label();
			this.receiptNumber = new System.Windows.Forms.Label();
			this.okbutton = new System.Windows.Forms.Button();
			this.betList = new System.Windows.Forms.DataGridView();
			this.unfold = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.number = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.eventDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.race1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.race2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.race3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.race4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.race5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.combinationNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelPurchaseLimit = new System.Windows.Forms.Label();
			this.labelNumberPurchases = new System.Windows.Forms.Label();
			this.labelTotalAmount = new System.Windows.Forms.Label();
			this.receiptTime = new System.Windows.Forms.Label();
			this.acceptBetNumber = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.betList)).BeginInit();
			this.SuspendLayout();
			// 
			// explanation
			// 
			this.explanation.AutoSize = true;
			this.explanation.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.explanation.Location = new System.Drawing.Point(12, 9);
			this.explanation.Name = "explanation";
			this.explanation.Size = new System.Drawing.Size(132, 16);
			this.explanation.TabIndex = 1;
			this.explanation.Text = "投票処理を実行しました。";
			// 
			// purchaseLimit
			// 
			this.purchaseLimit.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.purchaseLimit.Location = new System.Drawing.Point(111, 405);
			this.purchaseLimit.Name = "purchaseLimit";
			this.purchaseLimit.Size = new System.Drawing.Size(140, 16);
			this.purchaseLimit.TabIndex = 5;
			this.purchaseLimit.Text = "99,500円";
			this.purchaseLimit.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numberPurchases
			// 
			this.numberPurchases.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.numberPurchases.Location = new System.Drawing.Point(150, 429);
			this.numberPurchases.Name = "numberPurchases";
			this.numberPurchases.Size = new System.Drawing.Size(101, 16);
			this.numberPurchases.TabIndex = 6;
			this.numberPurchases.Text = "2,698件";
			this.numberPurchases.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// totalAmount
			// 
			this.totalAmount.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.totalAmount.Location = new System.Drawing.Point(618, 405);
			this.totalAmount.Name = "totalAmount";
			this.totalAmount.Size = new System.Drawing.Size(132, 16);
			this.totalAmount.TabIndex = 7;
			this.totalAmount.Text = "500円";
			this.totalAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// receiptNumber
			// 
			this.receiptNumber.AutoSize = true;
			this.receiptNumber.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.receiptNumber.Location = new System.Drawing.Point(12, 51);
			this.receiptNumber.Name = "receiptNumber";
			this.receiptNumber.Size = new System.Drawing.Size(94, 13);
			this.receiptNumber.TabIndex = 4;
			this.receiptNumber.Text = "受付番号：0001";
			// 
			// okbutton
			// 
			this.okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okbutton.Location = new System.Drawing.Point(620, 429);
			this.okbutton.Name = "okbutton";
			this.okbutton.Size = new System.Drawing.Size(132, 30);
			this.okbutton.TabIndex = 3;
			this.okbutton.Text = "OK";
			this.okbutton.UseVisualStyleBackColor = true;
			this.okbutton.Click += new System.EventHandler(this.okbutton_Click);
			// 
			// betList
			// 
			this.betList.AllowUserToAddRows = false;
			this.betList.AllowUserToDeleteRows = false;
			this.betList.AllowUserToResizeColumns = false;
			this.betList.AllowUserToResizeRows = false;
			this.betList.BackgroundColor = System.Drawing.Color.LightYellow;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.betList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.betList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.betList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.unfold,
            this.number,
            this.eventDate,
            this.race1,
            this.race2,
            this.race3,
            this.race4,
            this.race5,
            this.combinationNumber,
            this.amount});
			this.betList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.betList.Location = new System.Drawing.Point(9, 74);
			this.betList.MultiSelect = false;
			this.betList.Name = "betList";
			this.betList.ReadOnly = true;
			this.betList.RowHeadersVisible = false;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Transparent;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Transparent;
			this.betList.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.betList.RowTemplate.Height = 21;
			this.betList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.betList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.betList.Size = new System.Drawing.Size(743, 324);
			this.betList.TabIndex = 0;
			this.betList.TabStop = false;
			this.betList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.clickUnfoldButton);
			this.betList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.keyDown);
			// 
			// unfold
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
			this.unfold.DefaultCellStyle = dataGridViewCellStyle4;
			this.unfold.HeaderText = "";
			this.unfold.Name = "unfold";
			this.unfold.ReadOnly = true;
			this.unfold.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.unfold.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.unfold.Width = 25;
			// 
			// number
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
			this.number.DefaultCellStyle = dataGridViewCellStyle5;
			this.number.HeaderText = "件";
			this.number.Name = "number";
			this.number.ReadOnly = true;
			this.number.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.number.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.number.Width = 55;
			// 
			// eventDate
			// 
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
			this.eventDate.DefaultCellStyle = dataGridViewCellStyle6;
			this.eventDate.HeaderText = "開催日";
			this.eventDate.Name = "eventDate";
			this.eventDate.ReadOnly = true;
			this.eventDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.eventDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.eventDate.Width = 150;
			// 
			// race1
			// 
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
			this.race1.DefaultCellStyle = dataGridViewCellStyle7;
			this.race1.HeaderText = "1R目";
			this.race1.Name = "race1";
			this.race1.ReadOnly = true;
			this.race1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.race1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.race1.Width = 60;
			// 
			// race2
			// 
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
			this.race2.DefaultCellStyle = dataGridViewCellStyle8;
			this.race2.HeaderText = "2R目";
			this.race2.Name = "race2";
			this.race2.ReadOnly = true;
			this.race2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.race2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.race2.Width = 60;
			// 
			// race3
			// 
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
			this.race3.DefaultCellStyle = dataGridViewCellStyle9;
			this.race3.HeaderText = "3R目";
			this.race3.Name = "race3";
			this.race3.ReadOnly = true;
			this.race3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.race3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.race3.Width = 60;
			// 
			// race4
			// 
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
			this.race4.DefaultCellStyle = dataGridViewCellStyle10;
			this.race4.HeaderText = "4R目";
			this.race4.Name = "race4";
			this.race4.ReadOnly = true;
			this.race4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.race4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.race4.Width = 60;
			// 
			// race5
			// 
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle11.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
			this.race5.DefaultCellStyle = dataGridViewCellStyle11;
			this.race5.HeaderText = "5R目";
			this.race5.Name = "race5";
			this.race5.ReadOnly = true;
			this.race5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.race5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.race5.Width = 60;
			// 
			// combinationNumber
			// 
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle12.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.Black;
			this.combinationNumber.DefaultCellStyle = dataGridViewCellStyle12;
			this.combinationNumber.HeaderText = "組数";
			this.combinationNumber.Name = "combinationNumber";
			this.combinationNumber.ReadOnly = true;
			this.combinationNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.combinationNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.combinationNumber.Width = 60;
			// 
			// amount
			// 
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle13.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
			this.amount.DefaultCellStyle = dataGridViewCellStyle13;
			this.amount.HeaderText = "購入金額";
			this.amount.Name = "amount";
			this.amount.ReadOnly = true;
			this.amount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.amount.Width = 150;
			// 
			// labelPurchaseLimit
			// 
			this.labelPurchaseLimit.AutoSize = true;
			this.labelPurchaseLimit.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.labelPurchaseLimit.Location = new System.Drawing.Point(12, 405);
			this.labelPurchaseLimit.Name = "labelPurchaseLimit";
			this.labelPurchaseLimit.Size = new System.Drawing.Size(88, 16);
			this.labelPurchaseLimit.TabIndex = 8;
			this.labelPurchaseLimit.Text = "購入限度額";
			// 
			// labelNumberPurchases
			// 
			this.labelNumberPurchases.AutoSize = true;
			this.labelNumberPurchases.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.labelNumberPurchases.Location = new System.Drawing.Point(12, 429);
			this.labelNumberPurchases.Name = "labelNumberPurchases";
			this.labelNumberPurchases.Size = new System.Drawing.Size(104, 16);
			this.labelNumberPurchases.TabIndex = 9;
			this.labelNumberPurchases.Text = "購入可能件数";
			// 
			// labelTotalAmount
			// 
			this.labelTotalAmount.AutoSize = true;
			this.labelTotalAmount.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.labelTotalAmount.Location = new System.Drawing.Point(551, 405);
			this.labelTotalAmount.Name = "labelTotalAmount";
			this.labelTotalAmount.Size = new System.Drawing.Size(72, 16);
			this.labelTotalAmount.TabIndex = 10;
			this.labelTotalAmount.Text = "合計金額";
			// 
			// receiptTime
			// 
			this.receiptTime.AutoSize = true;
			this.receiptTime.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.receiptTime.Location = new System.Drawing.Point(115, 51);
			this.receiptTime.Name = "receiptTime";
			this.receiptTime.Size = new System.Drawing.Size(97, 13);
			this.receiptTime.TabIndex = 11;
			this.receiptTime.Text = "受付時刻：18:54";
			// 
			// acceptBetNumber
			// 
			this.acceptBetNumber.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.acceptBetNumber.Location = new System.Drawing.Point(612, 51);
			this.acceptBetNumber.Name = "acceptBetNumber";
			this.acceptBetNumber.Size = new System.Drawing.Size(140, 13);
			this.acceptBetNumber.TabIndex = 12;
			this.acceptBetNumber.Text = "受付ベット数：5";
			this.acceptBetNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(11, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(431, 16);
			this.label1.TabIndex = 15;
			this.label1.Text = "※取消・締切で未投票の買い目が発生している可能性があります。";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label2.ForeColor = System.Drawing.Color.Red;
			this.label2.Location = new System.Drawing.Point(183, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(402, 16);
			this.label2.TabIndex = 16;
			this.label2.Text = "投票結果は必ずJRA投票サイトの照会画面をご確認ください。";
			// 
			// BetFinishScreenWin5
			// 
			this.AcceptButton = this.okbutton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(760, 464);
			this.ControlBox = false;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.acceptBetNumber);
			this.Controls.Add(this.receiptTime);
			this.Controls.Add(this.labelTotalAmount);
			this.Controls.Add(this.labelNumberPurchases);
			this.Controls.Add(this.labelPurchaseLimit);
			this.Controls.Add(this.betList);
			this.Controls.Add(this.okbutton);
			this.Controls.Add(this.receiptNumber);
			this.Controls.Add(this.totalAmount);
			this.Controls.Add(this.numberPurchases);
			this.Controls.Add(this.purchaseLimit);
			this.Controls.Add(this.explanation);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BetFinishScreenWin5";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "投票終了";
			this.Load += new System.EventHandler(this.BetFinishScreenWin5_Load);
			this.Shown += new System.EventHandler(this.BetFinishScreenWin5_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.keyDown);
			((System.ComponentModel.ISupportInitialize)(this.betList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

        /// <summary>
        /// 画面表示時の初期化処理です。
        /// </summary>
        /// <param name="sender">
        ///    イベント ソース
        /// </param>
        /// <param name="e">
        ///    イベント データ
        /// </param>
        private void BetFinishScreenWin5_Load(object sender, EventArgs e)
        {
            //DataGridViewの初期化
            betList.EnableHeadersVisualStyles = false;
            // The header font and back colour set here only take effect because header visual
            // styles were turned off on the line above. The 16-pixel font replaces the 12-pixel
            // designer header font.
            betList.ColumnHeadersDefaultCellStyle.Font = new Font("MS UI Gothic", 16F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)128);
            betList.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            // The grid lines match the yellow row colour, so the vertical borders show only on the
            // alternating Control-coloured rows.
            betList.GridColor = Color.LightYellow;
            betList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            betList.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
            betList.RowsDefaultCellStyle.BackColor = Color.LightYellow;
            betList.AlternatingRowsDefaultCellStyle.BackColor = SystemColors.Control;
            betList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            betList.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        private void BetFinishScreenWin5_Shown(object sender, EventArgs e)
        {
            // Runs once the form is first displayed, so no cell starts out as current and no row
            // appears highlighted.
            betList.CurrentCell = null;
        }

        /// <summary>
        /// 画面データをセットします。
        /// </summary>
        public void initialDisplay()
        {
            DisplayBetDataWin5 rowData;
            var displayCount = 0;   //表示行数カウント

            // This guard is needed because the do-while runs its body once before testing. With an
            // empty list, index 0 would throw.
            if (betDataWin5.displayBetDataWin5.Count > 0 )
            {
                do
                {
                    // Each entry becomes one collapsed row. Entries with expansion data get the
                    // "＋" marker; all others get an empty marker, so clicking them does nothing.
                    rowData = betDataWin5.displayBetDataWin5[displayCount];
                    string unfoldFlag = "";
                    if(rowData.unfoldFlag == true)
                    {
                        unfoldFlag = "＋";
                    }

                    // The value order must match the ten table columns added in the constructor.
                    object[] row = { unfoldFlag,
                                           rowData.betNumber,
                                           rowData.date,
                                           rowData.initialDisplayInformationWin5.firstRace,
                                           rowData.initialDisplayInformationWin5.secondRace,
                                           rowData.initialDisplayInformationWin5.thirdRace,
                                           rowData.initialDisplayInformationWin5.fourthRace,
                                           rowData.initialDisplayInformationWin5.fifthRace,
                                           rowData.combinationNumber,
                                           rowData.initialDisplayInformationWin5.amount,
                    };
                    dataTable.Rows.Add(row);
                    displayCount++;
                } while(displayCount < betDataWin5.displayBetDataWin5.Count);
            }

            //合計金額を表示
            long totalAmountValue = long.Parse(betDataWin5.totalAmount);
            // For example, a totalAmount of "12500" parses to 12500 and shows as "12,500円". An
            // empty or non-numeric string makes long.Parse throw.
            this.totalAmount.Text = string.Format("{0:#,0}", totalAmountValue) + "円";

            //受付番号の表示
            this.receiptNumber.Text = "受付番号：" + betResultInformation.displayAcceptNumber;
            //受付時間
            this.receiptTime.Text = "受付時刻：" + betResultInformation.displayAcceptTime.Substring(0, 2) + ":" + betResultInformation.displayAcceptTime.Substring(2, 2);
            //受付組数
            var acceptBetNumberLong = long.Parse(betResultInformation.displayAcceptCombinationNumber);
            // For example, "01234" becomes 1234 and shows as "受付ベット数：1,234".
            this.acceptBetNumber.Text = "受付ベット数：" + string.Format("{0:#,0}", acceptBetNumberLong);
            //残高情報から購入限度額、購入限度件数を取得。
            var balanceInformation = betResultInformation.displayBalanceInformation;
            // The balance string is read as fixed width: characters 0–4 hold the purchasable count
            // and characters 5–14 hold the limit in purchase units, so it must be at least 15
            // characters long. For example, "0000000995" gives 995 units, and with a PURCHASE_UNIT
            // of 100 the label shows "99,500円".
            long tempPurchaseLimit = long.Parse(balanceInformation.Substring(5, 10));
            purchaseLimit.Text = string.Format("{0:#,0}", tempPurchaseLimit * Const.PURCHASE_UNIT) + "円";

            // For example, "02698" gives 2698 and shows as "2,698件".
            long numberPurchasesLong = long.Parse(balanceInformation.Substring(0, 5));
            this.numberPurchases.Text = string.Format("{0:#,0}", numberPurchasesLong) + "件";

            // DoEvents handles pending messages, so the newly shown form paints with its filled
            // grid before the caller continues.
            Show();
            Application.DoEvents();
        }

        /// <summary>
        /// 列展開クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clickUnfoldButton(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored. Only cells holding "＋" or "－"
            // react, and in practice only the marker column holds those.
            if (e.RowIndex >= 0)
            {
                var cellValue = betList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                const string normal = "＋";
                const string unFold = "－";
                // Cell values are the strings stored in the table, so Equals compares text.
                if (cellValue.Equals(normal))
                {
                    //畳む列の件番号を取得
                    var displayFirstRow = betList.FirstDisplayedScrollingRowIndex;
                    // All rows of one entry share the bet number in column 1, so this value
                    // identifies the group to expand or collapse.
                    var numberCell = betList.Rows[e.RowIndex].Cells[1].Value;
                    // The table is snapshotted, cleared and rebuilt in order. Clearing empties the
                    // grid, which is why the first visible row index is saved beforehand and
                    // restored afterwards.
                    var beforeTable = dataTable.Copy();
                    dataTable.Clear();
                    for (var t = 0; t < beforeTable.Rows.Count; t++)
                    {
                        if (beforeTable.Rows[t].ItemArray[1].Equals(numberCell))
                        {
                            DisplayBetDataWin5 rowData;
                            // Bet number n maps to list index n - 1. For example, "3" selects
                            // index 2. A non-numeric bet number makes int.Parse throw.
                            var unfoldNumberSelect = int.Parse(numberCell.ToString()) - 1;
                            rowData = betDataWin5.displayBetDataWin5[unfoldNumberSelect];
                            //展開ボタンがクリックされた場合、DataGridViewに[－]で畳んだ時の情報を表示
                            for (var u = 0; u < rowData.unfoldDisplayInformationWin5.Count; u++)
                            {
                                // Only the first expanded row gets "－" and the combination count.
                                // Later rows get "｜" and a blank count, so only the first row can
                                // collapse the group and the count appears once.
                                if (u == 0)
                                {
                                    var unfoldOrNot = unFold;
                                    var combinationNumber = rowData.combinationNumber;

                                    object[] row1 = { unfoldOrNot,
                                                rowData.betNumber,
                                                rowData.date,
                                                rowData.unfoldDisplayInformationWin5[u].firstRace,
                                                rowData.unfoldDisplayInformationWin5[u].secondRace,
                                                rowData.unfoldDisplayInformationWin5[u].thirdRace,
                                                rowData.unfoldDisplayInformationWin5[u].fourthRace,
                                                rowData.unfoldDisplayInformationWin5[u].fifthRace,
                                                combinationNumber,
                                                rowData.unfoldDisplayInformationWin5[u].amount,
                        };
                                    dataTable.Rows.Add(row1);
                                }
                                else
                                {
                                    const string tempUnfoldOrNot = "｜";
                                    const string tempCombinationNumber = "";
                                    object[] row = { tempUnfoldOrNot,
                                                       rowData.betNumber,
                                                       rowData.date,
                                                       rowData.unfoldDisplayInformationWin5[u].firstRace,
                                                       rowData.unfoldDisplayInformationWin5[u].secondRace,
                                                       rowData.unfoldDisplayInformationWin5[u].thirdRace,
                                                       rowData.unfoldDisplayInformationWin5[u].fourthRace,
                                                       rowData.unfoldDisplayInformationWin5[u].fifthRace,
                                                       tempCombinationNumber,
                                                       rowData.unfoldDisplayInformationWin5[u].amount,
                                     };
                                    dataTable.Rows.Add(row);
                                }

                            }
                        }
                        else
                        {
                            // Rows of other entries are copied unchanged, markers included, so
                            // groups that are already expanded stay expanded.
                            dataTable.ImportRow(beforeTable.Rows[t]);
                        }
                    }
                    //展開を閉じた時の表示位置を調整する
                    betList.FirstDisplayedScrollingRowIndex = displayFirstRow;
                }
                else if (cellValue.Equals(unFold))
                {
                    //畳むボタンが押された時
                    //畳む列の件番号を取得
                    var displayFirstRow = betList.FirstDisplayedScrollingRowIndex;
                    var numberCell = betList.Rows[e.RowIndex].Cells[1].Value;
                    var beforeTable = dataTable.Copy();
                    dataTable.Clear();
                    for (var t = 0; t < beforeTable.Rows.Count; t++)
                    {
                        // The first matching row is the group's "－" row. It is replaced by a
                        // single "＋" row rebuilt from initialDisplayInformationWin5.
                        if (beforeTable.Rows[t].ItemArray[1].Equals(numberCell))
                        {
                            const string tempUnfoldOrNot = "＋";
                            var unfoldNumberSelect = int.Parse(numberCell.ToString()) - 1;
                            var setData = betDataWin5.displayBetDataWin5[unfoldNumberSelect];
                            object[] row1 = { tempUnfoldOrNot,
                                                   setData.betNumber,
                                                   setData.date,
                                                   setData.initialDisplayInformationWin5.firstRace,
                                                   setData.initialDisplayInformationWin5.secondRace,
                                                   setData.initialDisplayInformationWin5.thirdRace,
                                                   setData.initialDisplayInformationWin5.fourthRace,
                                                   setData.initialDisplayInformationWin5.fifthRace,
                                                   setData.combinationNumber,
                                                   setData.initialDisplayInformationWin5.amount,
                            };
                            dataTable.Rows.Add(row1);
                            //同じ件番号の展開行を読み飛ばす
                            if (beforeTable.Rows[t + 1].ItemArray[1].Equals(numberCell))
                            {
                                // t is moved past each further row with the same number, with
                                // tempRow checking one row ahead. For example, with group rows at
                                // 4, 5 and 6 and the next group at 7: t becomes 5, then 6, then
                                // the loop breaks at tempRow 7, and the for loop's t++ resumes at
                                // 7. If the group ends the table instead, tempRow reaching
                                // Rows.Count stops the loop.
                                var tempRow = t + 1;
                                while (true)
                                {
                                    t++;
                                    tempRow++;
                                    //末端行を超えないように
                                    if (tempRow >= beforeTable.Rows.Count)
                                    {
                                        break;
                                    }
                                    if (!beforeTable.Rows[tempRow].ItemArray[1].Equals(numberCell))
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //件番号が違う場合はコピー
                            dataTable.ImportRow(beforeTable.Rows[t]);
                        }
                    }
                    //畳んだ時の表示位置を調整する
                    betList.FirstDisplayedScrollingRowIndex = displayFirstRow;
                }
            }
            //列展開を押した後にEnterを押した時に、okボタンに反応できるようにする
            okbutton.Select();
            //okボタンを選択した際にデータグリットビューが選択状態にならないように
            betList.ClearSelection();
        }

        private void keyDown(object sender, KeyEventArgs e)
        {
            // Marking these keys handled stops the grid from moving its current cell. Focus goes
            // to OK instead, so no row shows as selected.
            if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                e.Handled = true;
                betList.ClearSelection();
                this.okbutton.Select();
            }
            if (e.KeyCode == Keys.Enter)
            {
                // Enter closes the form from either handler. When the grid has focus, the result
                // is set to OK here, matching the OK button's DialogResult.
                if (this.betList.Focused == true)
                {
                    DialogResult = DialogResult.OK;
                }
                Close();
            }
        }

        /// <summary>
        /// The button's DialogResult alone closes the form only when it is shown as a dialog.
        /// Calling Close also closes it when it was opened with Show, as initialDisplay does.
        /// </summary>
        private void okbutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
