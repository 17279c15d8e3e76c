/*
 * Shows a modal confirmation dialog listing bets across five race columns, filled from a
 * BetDataWin5 and a fixed-width balance string. The constructor binds a string-typed DataTable to
 * the grid by matching column names. initialDisplay then adds one collapsed row per display entry,
 * sets the total, bet-count, purchasable-count and limit labels, and opens the dialog with
 * ShowDialog. While the dialog is open, clicking a "＋" or "－" cell rebuilds the whole table to
 * expand or fold that entry, and key handling moves focus to the bet button. The dialog ends with
 * OK from the bet button or Return, and with Cancel from the cancel button.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Runtime.ExceptionServices;

namespace BriviLin
{
    /// <summary>
    /// 投票内容確認画面
    /// </summary>
    public partial class BetCheckScreenWin5 : Form
    {
        /// <summary>
        /// 残高情報
        /// </summary>
        string balanceInformation;

        /// <summary>
        /// 投票データWin5
        /// </summary>
        BetDataWin5 betDataWin5;

        /// <summary>
        /// 投票内容一覧列：開閉ボタン
        /// </summary>
        private DataGridViewTextBoxColumn unfold;

        /// <summary>
        /// 投票内容一覧列：件
        /// </summary>
        private DataGridViewTextBoxColumn number;

        /// <summary>
        /// 投票内容一覧列：開催日
        /// </summary>
        private DataGridViewTextBoxColumn eventDate;

        /// <summary>
        /// 投票内容一覧列：1R
        /// </summary>
        private DataGridViewTextBoxColumn race1;

        /// <summary>
        /// 投票内容一覧列：2R
        /// </summary>
        private DataGridViewTextBoxColumn race2;

        /// <summary>
        /// 投票内容一覧列：3R
        /// </summary>
        private DataGridViewTextBoxColumn race3;

        /// <summary>
        /// 投票内容一覧列：4R
        /// </summary>
        private DataGridViewTextBoxColumn race4;

        /// <summary>
        /// 投票内容一覧列：5R
        /// </summary>
        private DataGridViewTextBoxColumn race5;

        /// <summary>
        /// 投票内容一覧列：組数
        /// </summary>
        private DataGridViewTextBoxColumn combinationNumber;

        /// <summary>
        /// 投票内容一覧列：購入金額
        /// </summary>
        private DataGridViewTextBoxColumn amount;

        /// <summary>
        /// 投票ベット数ラベル
        /// </summary>
        private Label betCount;

        /// <summary>
        /// データベース
        /// </summary>
        private DataTable dataTable;

        /// <summary>
        /// 投票に関する説明
        /// </summary>
        private Label explanation;

        /// <summary>
        /// 購入限度額
        /// </summary>
        private Label purchaseLimit;

        /// <summary>
        /// 購入可能件数
        /// </summary>
        private Label numberPurchases;

        /// <summary>
        /// 合計金額
        /// </summary>
        private Label totalAmount;

        /// <summary>
        /// 投票ボタンの説明
        /// </summary>
        private Label note;

        /// <summary>
        /// 投票ボタン
        /// </summary>
        private Button betButton;

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private Button cancelbutton;

        /// <summary>
        /// 投票内容一覧画面
        /// </summary>
        private DataGridView betList;

        /// <summary>
        /// 購入限度額のラベル
        /// </summary>
        private Label labelPurchaseLimit;

        /// <summary>
        /// 購入可能件数のラベル
        /// </summary>
        private Label labelNumberPurchases;

        /// <summary>
        /// 合計金額のラベル
        /// </summary>
        private Label labelTotalAmount;

        /// <summary>
        /// コンポーネントのコンテナ
        /// </summary>
        private System.ComponentModel.Container components;

        /// <inheritdoc/>
        public BetCheckScreenWin5(string balanceInformation, BetDataWin5 betDataWin5)
        {
            // Stays false until every step has succeeded, so the finally block can tell a failed
            // construction from a normal one without catching the exception.
            bool initialized = false;
            try
            {
                // Must run first, because the lookups by name below need the grid and its columns
                // to exist already.
                this.InitializeComponent();

                this.balanceInformation = balanceInformation;
                this.betDataWin5 = betDataWin5;

                // Columns are added without a type, so every cell holds a string. The comparisons
                // of the "number" column in clickUnfoldButton rely on this.
                dataTable = new DataTable();

                // Order matters: Rows.Add fills cells by position, and clickUnfoldButton reads
                // ItemArray[1] as the bet number.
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

                // Each lookup uses the column Name set in InitializeComponent; a name that does
                // not match returns null and throws here.
                betList.Columns["unfold"].DataPropertyName = "unfold";
                betList.Columns["number"].DataPropertyName = "number";
                betList.Columns["eventDate"].DataPropertyName = "eventDate";
                betList.Columns["race1"].DataPropertyName = "race1";
                betList.Columns["race2"].DataPropertyName = "race2";
                betList.Columns["race3"].DataPropertyName = "race3";
                betList.Columns["race4"].DataPropertyName = "race4";
                betList.Columns["race5"].DataPropertyName = "race5";
                betList.Columns["combinationNumber"].DataPropertyName = "combinationNumber";
                betList.Columns["amount"].DataPropertyName = "amount";

                // Bound only after DataPropertyName is set, so the grid maps onto its designer
                // columns instead of generating new ones.
                betList.DataSource = dataTable;
                initialized = true;
            }
            finally
            {
                // If anything above threw, the form is disposed before the exception leaves the
                // constructor, because the caller never receives the object.
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal, the component container is released first; the finally block
            // ensures the base form is disposed even if that throws.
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

        void disposeComponents()
        {
            // Guards against disposing a container that was never created.
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Builds the fixed layout and wires CellContentClick, KeyDown, Load and Shown to the
        /// handlers below. The bet and cancel buttons carry OK and Cancel DialogResults and serve
        /// as AcceptButton and CancelButton. The label texts set here remain visible until
        /// initialDisplay replaces them.
        /// </summary>
        void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.note = new System.Windows.Forms.Label();
            this.betButton = new System.Windows.Forms.Button();
            this.cancelbutton = new System.Windows.Forms.Button();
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
            this.betCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.betList)).BeginInit();
            this.SuspendLayout();
            // 
            // explanation
            // 
            this.explanation.AutoSize = true;
            this.explanation.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.explanation.Location = new System.Drawing.Point(12, 12);
            this.explanation.Name = "explanation";
            this.explanation.Size = new System.Drawing.Size(192, 16);
            this.explanation.TabIndex = 1;
            this.explanation.Text = "以下の買い目で投票します。";
            // 
            // purchaseLimit
            // 
            this.purchaseLimit.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.purchaseLimit.Location = new System.Drawing.Point(111, 376);
            this.purchaseLimit.Name = "purchaseLimit";
            this.purchaseLimit.Size = new System.Drawing.Size(140, 16);
            this.purchaseLimit.TabIndex = 5;
            this.purchaseLimit.Text = "100,000円";
            this.purchaseLimit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numberPurchases
            // 
            this.numberPurchases.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.numberPurchases.Location = new System.Drawing.Point(150, 403);
            this.numberPurchases.Name = "numberPurchases";
            this.numberPurchases.Size = new System.Drawing.Size(101, 16);
            this.numberPurchases.TabIndex = 6;
            this.numberPurchases.Text = "2,700件";
            this.numberPurchases.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // totalAmount
            // 
            this.totalAmount.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.totalAmount.Location = new System.Drawing.Point(618, 376);
            this.totalAmount.Name = "totalAmount";
            this.totalAmount.Size = new System.Drawing.Size(132, 16);
            this.totalAmount.TabIndex = 7;
            this.totalAmount.Text = "500円";
            this.totalAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // note
            // 
            this.note.AutoSize = true;
            this.note.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.note.ForeColor = System.Drawing.Color.Red;
            this.note.Location = new System.Drawing.Point(479, 403);
            this.note.Name = "note";
            this.note.Size = new System.Drawing.Size(276, 16);
            this.note.TabIndex = 4;
            this.note.Text = "投票内容を確認のうえ、投票してください。";
            // 
            // betButton
            // 
            this.betButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.betButton.Location = new System.Drawing.Point(482, 425);
            this.betButton.Name = "betButton";
            this.betButton.Size = new System.Drawing.Size(132, 30);
            this.betButton.TabIndex = 2;
            this.betButton.Text = "投票";
            this.betButton.UseVisualStyleBackColor = true;
            // 
            // cancelbutton
            // 
            this.cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelbutton.Location = new System.Drawing.Point(620, 425);
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.Size = new System.Drawing.Size(132, 30);
            this.cancelbutton.TabIndex = 3;
            this.cancelbutton.Text = "キャンセル";
            this.cancelbutton.UseVisualStyleBackColor = true;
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.betList.DefaultCellStyle = dataGridViewCellStyle2;
            this.betList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.betList.Location = new System.Drawing.Point(9, 48);
            this.betList.MultiSelect = false;
            this.betList.Name = "betList";
            this.betList.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.betList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.betList.RowHeadersVisible = false;
            this.betList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Transparent;
            this.betList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Transparent;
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
            this.labelPurchaseLimit.Location = new System.Drawing.Point(12, 376);
            this.labelPurchaseLimit.Name = "labelPurchaseLimit";
            this.labelPurchaseLimit.Size = new System.Drawing.Size(88, 16);
            this.labelPurchaseLimit.TabIndex = 8;
            this.labelPurchaseLimit.Text = "購入限度額";
            // 
            // labelNumberPurchases
            // 
            this.labelNumberPurchases.AutoSize = true;
            this.labelNumberPurchases.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.labelNumberPurchases.Location = new System.Drawing.Point(12, 403);
            this.labelNumberPurchases.Name = "labelNumberPurchases";
            this.labelNumberPurchases.Size = new System.Drawing.Size(104, 16);
            this.labelNumberPurchases.TabIndex = 9;
            this.labelNumberPurchases.Text = "購入可能件数";
            // 
            // labelTotalAmount
            // 
            this.labelTotalAmount.AutoSize = true;
            this.labelTotalAmount.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.labelTotalAmount.Location = new System.Drawing.Point(552, 376);
            this.labelTotalAmount.Name = "labelTotalAmount";
            this.labelTotalAmount.Size = new System.Drawing.Size(72, 16);
            this.labelTotalAmount.TabIndex = 10;
            this.labelTotalAmount.Text = "合計金額";
            // 
            // betCount
            // 
            this.betCount.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.betCount.Location = new System.Drawing.Point(612, 25);
            this.betCount.Name = "betCount";
            this.betCount.Size = new System.Drawing.Size(140, 13);
            this.betCount.TabIndex = 14;
            this.betCount.Text = "投票ベット数：5";
            this.betCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // BetCheckScreenWin5
            // 
            this.AcceptButton = this.betButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelbutton;
            this.ClientSize = new System.Drawing.Size(760, 464);
            this.ControlBox = false;
            this.Controls.Add(this.betCount);
            this.Controls.Add(this.labelTotalAmount);
            this.Controls.Add(this.labelNumberPurchases);
            this.Controls.Add(this.labelPurchaseLimit);
            this.Controls.Add(this.betList);
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.betButton);
            this.Controls.Add(this.note);
            this.Controls.Add(this.totalAmount);
            this.Controls.Add(this.numberPurchases);
            this.Controls.Add(this.purchaseLimit);
            this.Controls.Add(this.explanation);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BetCheckScreenWin5";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "投票内容確認";
            this.Load += new System.EventHandler(this.BetCheckScreenWin5_Load);
            this.Shown += new System.EventHandler(this.BetCheckScreenWin5_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.betList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 投票内容確認画面ロード時の処理
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">EventArgsのインスタンス</param>
        private void BetCheckScreenWin5_Load(object sender, EventArgs e)
        {
            // Header visual styles must be off; otherwise the system theme overrides the header
            // font and back color set below.
            betList.EnableHeadersVisualStyles = false;
            betList.ColumnHeadersDefaultCellStyle.Font =
                new Font("MS UI Gothic", 16, FontStyle.Regular, GraphicsUnit.Pixel, 128);
            betList.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            betList.GridColor = Color.LightYellow;
            betList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            betList.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
            // Plain and alternating row colors give a striped list. The grid color matches the
            // rows, so only vertical separators stand out.
            betList.RowsDefaultCellStyle.BackColor = Color.LightYellow;
            betList.AlternatingRowsDefaultCellStyle.BackColor = SystemColors.Control;
            betList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            betList.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        private void BetCheckScreenWin5_Shown(object sender, EventArgs e)
        {
            // Done in Shown rather than Load because the grid picks its first current cell when it
            // appears; clearing it here leaves no row highlighted at open.
            betList.CurrentCell = null;
        }

        /// <summary>
        /// 投票内容の初期表示
        /// </summary>
        public void initialDisplay()
        {
            // Adds one row per display entry in list order. An entry with unfoldFlag set gets "＋"
            // in the first column, which makes it expandable; other entries get an empty cell.
            for (int i = 0; i < betDataWin5.displayBetDataWin5.Count; i++)
            {
                DisplayBetDataWin5 dbw = betDataWin5.displayBetDataWin5[i];

                string unfoldFlag = "";

                if (dbw.unfoldFlag == true)
                {
                    unfoldFlag = "＋";
                }

                dataTable.Rows.Add(
                    unfoldFlag,
                    dbw.betNumber,
                    dbw.date,
                    dbw.initialDisplayInformationWin5.firstRace,
                    dbw.initialDisplayInformationWin5.secondRace,
                    dbw.initialDisplayInformationWin5.thirdRace,
                    dbw.initialDisplayInformationWin5.fourthRace,
                    dbw.initialDisplayInformationWin5.fifthRace,
                    dbw.combinationNumber,
                    dbw.initialDisplayInformationWin5.amount
                    );
            }

            // long.Parse throws on empty or non-digit text. "#,0" inserts thousands separators, so
            // 2700 becomes "2,700".
            long ta = long.Parse(betDataWin5.totalAmount);
            totalAmount.Text = string.Format("{0:#,0}", ta) + "円";

            int bc = 0;
            // Sums the combination counts of every input entry; for example, counts 4 and 6 show
            // "投票ベット数：10".
            for (int i = 0; i < betDataWin5.inputBetDataWin5.Count; i++)
            {
                bc = betDataWin5.inputBetDataWin5[i].combinationNumber + bc;
            }
            betCount.Text = "投票ベット数：" + string.Format("{0:#,0}", bc);

            // The first 5 characters hold the purchasable count and the next 10 the limit in
            // units. For example, "00012" followed by "0000000050" gives 12件 and 50 ×
            // Const.PURCHASE_UNIT円.
            long npc = long.Parse(balanceInformation.Substring(0, 5));
            numberPurchases.Text = string.Format("{0:#,0}", npc) + "件";

            long pl = long.Parse(balanceInformation.Substring(5, 10)) * Const.PURCHASE_UNIT;
            purchaseLimit.Text = string.Format("{0:#,0}", pl) + "円";

            // Modal, so this call returns only after the dialog closes; the result is left in the
            // form's DialogResult.
            ShowDialog();
        }

        /// <summary>
        /// 開閉ボタンを押下したときの処理
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">イベントのデータを格納しているインスタンス</param>
        private void clickUnfoldButton(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                // Any column may be clicked, but only the first column ever holds "＋" or "－".
                // Clicks on "｜" or on other cells therefore change nothing.
                object cell = betList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                // Expands: the table is rebuilt with this entry's single row replaced by its
                // detail rows, in the same position.
                if (cell.Equals("＋"))
                {
                    //選択している行
                    int position = betList.FirstDisplayedScrollingRowIndex;

                    //ナンバーを取得する
                    object numberObject = betList.Rows[e.RowIndex].Cells["number"].Value;

                    //テーブルをコピーしてからクリアする
                    DataTable tmp = dataTable.Copy();
                    // Clear removes the rows but keeps the columns and the binding. Rebuilding
                    // from the copy keeps every other entry in its current state.
                    dataTable.Clear();

                    // The current scroll position was saved above because clearing and refilling
                    // the table resets it.
                    for (int i = 0; i < tmp.Rows.Count; i++)
                    {
                        // Matches on the number text; in the collapsed state each number has
                        // exactly one row.
                        if (tmp.Rows[i].ItemArray[1].Equals(numberObject))   //ナンバーが一緒だったら
                        {
                            //ナンバーを取得
                            int betInformationIndex = (int.Parse(numberObject.ToString()) - 1);

                            //開閉した箇所を挿入する
                            DisplayBetDataWin5 dbw = betDataWin5.displayBetDataWin5[betInformationIndex];

                            for (int ii = 0; ii < dbw.unfoldDisplayInformationWin5.Count; ii++)
                            {
                                string cellData = "";
                                string combinationNumber = "";

                                // Only the first detail row gets "－" (the fold control) and the
                                // combination count; later rows get "｜" and a blank count, so each
                                // expanded entry shows its count once.
                                if (ii == 0)
                                {
                                    cellData = "－";
                                    combinationNumber = dbw.combinationNumber;
                                }
                                else
                                {
                                    cellData = "｜";
                                    combinationNumber = "";
                                }

                                dataTable.Rows.Add(
                                    cellData,
                                    dbw.betNumber,
                                    dbw.date,
                                    dbw.unfoldDisplayInformationWin5[ii].firstRace,
                                    dbw.unfoldDisplayInformationWin5[ii].secondRace,
                                    dbw.unfoldDisplayInformationWin5[ii].thirdRace,
                                    dbw.unfoldDisplayInformationWin5[ii].fourthRace,
                                    dbw.unfoldDisplayInformationWin5[ii].fifthRace,
                                    combinationNumber,
                                    dbw.unfoldDisplayInformationWin5[ii].amount
                                    );
                            }
                        }
                        else
                        {
                            // Non-matching rows are copied unchanged, so other expanded entries
                            // stay expanded.
                            dataTable.ImportRow(tmp.Rows[i]);
                        }
                    }

                    betList.FirstDisplayedScrollingRowIndex = position;
                }
                else if (cell.Equals("－"))
                {
                    //選択している行
                    int position = betList.FirstDisplayedScrollingRowIndex;

                    //ナンバーを取得する
                    object numberObject = betList.Rows[e.RowIndex].Cells["number"].Value;

                    //テーブルをコピーしてからクリアする
                    DataTable tmp = dataTable.Copy();
                    dataTable.Clear();

                    for (int i = 0; i < tmp.Rows.Count; i++)
                    {
                        // Folds: the first matching row is replaced by the entry's summary row
                        // with "＋".
                        if (tmp.Rows[i].ItemArray[1].Equals(numberObject))   //ナンバーが一緒だったら
                        {
                            string unfoldFlag = "＋";
                            int betInformationIndex = (int.Parse(numberObject.ToString()) - 1);

                            DisplayBetDataWin5 dbw = betDataWin5.displayBetDataWin5[betInformationIndex];

                            dataTable.Rows.Add(
                                unfoldFlag,
                                dbw.betNumber,
                                dbw.date,
                                dbw.initialDisplayInformationWin5.firstRace,
                                dbw.initialDisplayInformationWin5.secondRace,
                                dbw.initialDisplayInformationWin5.thirdRace,
                                dbw.initialDisplayInformationWin5.fourthRace,
                                dbw.initialDisplayInformationWin5.fifthRace,
                                dbw.combinationNumber,
                                dbw.initialDisplayInformationWin5.amount
                                );

                            //次の行が同じかどうかチェックする
                            if (tmp.Rows[i + 1].ItemArray[1].Equals(numberObject))
                            {
                                // Skips the remaining detail rows. For example, with rows 2–4 for
                                // this number and row 5 for another, i moves from 2 to 4 when j
                                // reaches 5, and the for loop's i++ resumes at row 5.
                                int j = i + 1;

                                for (; ; )
                                {
                                    i++;
                                    j++;

                                    if (j >= tmp.Rows.Count)
                                        break;

                                    if (!tmp.Rows[j].ItemArray[1].Equals(numberObject))
                                        break;
                                }
                            }
                        }
                        else
                        {
                            dataTable.ImportRow(tmp.Rows[i]);
                        }
                    }

                    betList.FirstDisplayedScrollingRowIndex = position;
                }
            }

            // After every click, focus returns to the bet button and the grid selection is
            // cleared, so no row looks selected.
            betButton.Select();
            betList.ClearSelection();
        }

        /// <summary>
        /// キーを押下したときの処理
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">イベントのデータを格納しているインスタンス</param>
        private void keyDown(object sender, KeyEventArgs e)
        {
            // Navigation keys are swallowed so the grid never moves its current cell; focus goes
            // to the bet button instead.
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                e.Handled = true;

                betList.ClearSelection();
                betButton.Select();
            }

            // Return with the grid focused confirms with OK. Close then ends the ShowDialog call
            // in initialDisplay.
            if (e.KeyCode == Keys.Return)
            {
                if (betList.Focused)
                {
                    DialogResult = DialogResult.OK;
                }
                Close();
            }
        }
    }
}
