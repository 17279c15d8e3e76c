/*
 * Shows a modal confirmation dialog listing bets from a BetDataNormal in a bound grid, together
 * with the total amount, the total bet count, the number of purchases left and the purchase limit.
 * The constructor builds a DataTable whose seven columns feed the grid's seven designer columns.
 * The caller then runs initialDisplay, which fills that table and the labels and opens the dialog.
 * Clicking a "＋" or "－" marker cell rebuilds the table to expand one entry into its detail rows or
 * collapse them back. Enter, or the 投票 and キャンセル buttons, end the dialog with OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BriviLin {
    public partial class BetCheckScreenNormal : Form {
        /// <summary>
        /// Fixed-width text: characters 0–4 hold the remaining purchase count and characters 5–14
        /// hold the limit in units of Const.PURCHASE_UNIT.
        /// </summary>
        string balanceInformation;
        /// <summary>
        /// Source for every row, whether initial, expanded or collapsed; the bet number minus one
        /// is used as an index into its displayBetDataNormal list.
        /// </summary>
        BetDataNormal betDataNormal;
        DataGridViewTextBoxColumn unfold;
        DataGridViewTextBoxColumn number;
        DataGridViewTextBoxColumn eventDate;
        DataGridViewTextBoxColumn venue;
        DataGridViewTextBoxColumn race;
        DataGridViewTextBoxColumn betData;
        DataGridViewTextBoxColumn amount;
        Label betCount;
        /// <summary>
        /// Backing store for betList; expanding and collapsing copy it, clear it and refill it in
        /// display order.
        /// </summary>
        DataTable dataTable;
        DataGridView betList;
        Label explanation;
        Button betButton;
        Button cancelbutton;
        Label note;
        Label purchaseLimit;
        Label numberPurchases;
        /// <summary>
        /// The designer texts of these labels are samples; initialDisplay overwrites the totals and
        /// counts.
        /// </summary>
        Label totalAmount;
        Label labelPurchaseLimit;
        Label labelNumberPurchases;
        Label labelTotalAmount;
        Container components;

        public BetCheckScreenNormal(string balanceInformation, BetDataNormal betDataNormal) {
            // If setup fails, the form is disposed before the exception is rethrown, so a
            // half-built form does not keep its controls.
            try {
                // 初期化
                InitializeComponent();

                // 残高情報受け取り
                this.balanceInformation = balanceInformation;

                // 買い目保存領域取得
                this.betDataNormal = betDataNormal;

                // テーブル作成
                dataTable = new DataTable();
                // Columns added by name alone are string columns, so every cell, including the bet
                // number, holds text and later comparisons are string comparisons.
                dataTable.Columns.Add("unfold");
                dataTable.Columns.Add("number");
                dataTable.Columns.Add("eventDate");
                dataTable.Columns.Add("venue");
                dataTable.Columns.Add("race");
                dataTable.Columns.Add("betData");
                dataTable.Columns.Add("amount");

                // DataGridViewにデータソースと列を紐付ける
                betList.Columns["unfold"].DataPropertyName = "unfold";
                betList.Columns["number"].DataPropertyName = "number";
                betList.Columns["eventDate"].DataPropertyName = "eventDate";
                betList.Columns["venue"].DataPropertyName = "venue";
                betList.Columns["race"].DataPropertyName = "race";
                betList.Columns["betData"].DataPropertyName = "betData";
                betList.Columns["amount"].DataPropertyName = "amount";
                // The data source is set after the mappings; because each designer column already
                // names a table column, binding fills those columns.
                betList.DataSource = dataTable;
            } catch { Dispose(); throw; }
        }

        // メンバの初期化
        void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            betList = new System.Windows.Forms.DataGridView();
            unfold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            eventDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            venue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            race = new System.Windows.Forms.DataGridViewTextBoxColumn();
            betData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            explanation = new System.Windows.Forms.Label();
            betButton = new System.Windows.Forms.Button();
            cancelbutton = new System.Windows.Forms.Button();
            note = new System.Windows.Forms.Label();
            purchaseLimit = new System.Windows.Forms.Label();
            numberPurchases = new System.Windows.Forms.Label();
            totalAmount = new System.Windows.Forms.Label();
            labelPurchaseLimit = new System.Windows.Forms.Label();
            labelNumberPurchases = new System.Windows.Forms.Label();
            labelTotalAmount = new System.Windows.Forms.Label();
            betCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.betList)).BeginInit();
            this.SuspendLayout();
            // 
            // betList
            // 
            this.betList.AllowUserToAddRows = false;
            this.betList.AllowUserToDeleteRows = false;
            this.betList.AllowUserToResizeColumns = false;
            this.betList.AllowUserToResizeRows = false;
            this.betList.BackgroundColor = System.Drawing.Color.LightYellow;
            this.betList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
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
            this.venue,
            this.race,
            this.betData,
            this.amount});
            this.betList.Cursor = System.Windows.Forms.Cursors.Default;
            this.betList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.betList.Location = new System.Drawing.Point(9, 48);
            this.betList.MultiSelect = false;
            this.betList.Name = "betList";
            this.betList.ReadOnly = true;
            this.betList.RowHeadersVisible = false;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Transparent;
            this.betList.RowsDefaultCellStyle = dataGridViewCellStyle2;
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
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.unfold.DefaultCellStyle = dataGridViewCellStyle3;
            this.unfold.HeaderText = "";
            this.unfold.Name = "unfold";
            this.unfold.ReadOnly = true;
            this.unfold.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.unfold.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.unfold.Width = 25;
            // 
            // number
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.number.DefaultCellStyle = dataGridViewCellStyle4;
            this.number.HeaderText = "件";
            this.number.Name = "number";
            this.number.ReadOnly = true;
            this.number.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.number.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.number.Width = 55;
            // 
            // eventDate
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.eventDate.DefaultCellStyle = dataGridViewCellStyle5;
            this.eventDate.HeaderText = "開催日";
            this.eventDate.Name = "eventDate";
            this.eventDate.ReadOnly = true;
            this.eventDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.eventDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.eventDate.Width = 150;
            // 
            // venue
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.venue.DefaultCellStyle = dataGridViewCellStyle6;
            this.venue.HeaderText = "開催場";
            this.venue.Name = "venue";
            this.venue.ReadOnly = true;
            this.venue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.venue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // race
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            this.race.DefaultCellStyle = dataGridViewCellStyle7;
            this.race.HeaderText = "R";
            this.race.Name = "race";
            this.race.ReadOnly = true;
            this.race.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.race.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.race.Width = 50;
            // 
            // betData
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            this.betData.DefaultCellStyle = dataGridViewCellStyle8;
            this.betData.HeaderText = "買い目";
            this.betData.Name = "betData";
            this.betData.ReadOnly = true;
            this.betData.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.betData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.betData.Width = 210;
            // 
            // amount
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.amount.DefaultCellStyle = dataGridViewCellStyle9;
            this.amount.HeaderText = "購入金額";
            this.amount.Name = "amount";
            this.amount.ReadOnly = true;
            this.amount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.amount.Width = 150;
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
            // betButton
            // 
            this.betButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.betButton.Location = new System.Drawing.Point(483, 425);
            this.betButton.Name = "betButton";
            this.betButton.Size = new System.Drawing.Size(132, 30);
            this.betButton.TabIndex = 2;
            this.betButton.Text = "投票";
            this.betButton.UseVisualStyleBackColor = true;
            // 
            // cancelbutton
            // 
            this.cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelbutton.Location = new System.Drawing.Point(621, 425);
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.Size = new System.Drawing.Size(132, 30);
            this.cancelbutton.TabIndex = 3;
            this.cancelbutton.Text = "キャンセル";
            this.cancelbutton.UseVisualStyleBackColor = true;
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
            this.totalAmount.Text = "1,100円";
            this.totalAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            this.betCount.TabIndex = 13;
            this.betCount.Text = "投票ベット数：5";
            this.betCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.betCount.Click += new System.EventHandler(this.betCount_Click);
            // 
            // BetCheckScreenNormal
            // 
            this.AcceptButton = this.betButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.cancelbutton;
            this.ClientSize = new System.Drawing.Size(760, 464);
            this.ControlBox = false;
            this.Controls.Add(this.betCount);
            this.Controls.Add(this.labelTotalAmount);
            this.Controls.Add(this.labelNumberPurchases);
            this.Controls.Add(this.labelPurchaseLimit);
            this.Controls.Add(this.totalAmount);
            this.Controls.Add(this.numberPurchases);
            this.Controls.Add(this.purchaseLimit);
            this.Controls.Add(this.note);
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.betButton);
            this.Controls.Add(this.explanation);
            this.Controls.Add(this.betList);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BetCheckScreenNormal";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "投票内容確認";
            this.Load += new System.EventHandler(this.BetCheckScreenNormal_Load);
            this.Shown += new System.EventHandler(this.BetCheckScreenNormal_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.betList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Applies the final grid look at load time, overriding several designer cell styles.
        /// </summary>
        void BetCheckScreenNormal_Load(object sender, EventArgs e) {
            // DataGridViewのヘッダーデフォルトスタイル無効化
            betList.EnableHeadersVisualStyles = false;

            // ヘッダーフォント
            betList.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 16.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, (byte)(128));

            // セル境界の表示形式を指定
            betList.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;

            // 罫線の色
            betList.GridColor = System.Drawing.Color.LightYellow;

            //列ヘッダーの境界線スタイルを指定
            betList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;

            // 背景色：ヘッダー
            betList.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;

            // 背景色：データ
            betList.RowsDefaultCellStyle.BackColor = System.Drawing.Color.LightYellow;

            // 背景色：交互
            betList.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;

            // セル内の表示位置
            this.betList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Turning off EnableHeadersVisualStyles above is what lets the header colour and
            // Raised border take effect instead of the system theme.
            this.betList.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ShowInTaskbar = true;
        }

        /// <summary>
        /// Clears the current cell once the form is visible, so no row looks selected at first.
        /// </summary>
        private void BetCheckScreenNormal_Shown(object sender, EventArgs e) {
            betList.CurrentCell = null;
        }

        // 初期表示
        public void initialDisplay() {
            // 単複集約データ生成
            DisplayBetDataNormal displayBetDataNormal;

            // 初期表示
            for (int i = 0; i < betDataNormal.displayBetDataNormal.Count; i++) {
                // Each entry becomes one collapsed row; "＋" marks entries that have detail rows,
                // and the others get an empty marker that clicks ignore.
                displayBetDataNormal = betDataNormal.displayBetDataNormal[i];

                // []+胴体生成
                string position = "";
                if (displayBetDataNormal.unfoldFlag == true) {
                    position = "＋";
                }

                // 行追加
                dataTable.Rows.Add(position,
                    displayBetDataNormal.betNumber,
                    displayBetDataNormal.date,
                    displayBetDataNormal.placeName,
                    displayBetDataNormal.raceNumber,

                    displayBetDataNormal.initialDisplayInformationNormal.betContent,
                    displayBetDataNormal.initialDisplayInformationNormal.amount);
            }

            //　合計額金額追加
            long netTotalAmount = long.Parse(betDataNormal.totalAmount);
            // "{0:#,0}" adds thousands separators, e.g. "1100" becomes 1,100円; a non-numeric total
            // makes long.Parse throw.
            totalAmount.Text = string.Format("{0:#,0}", netTotalAmount) + "円";

            // 合計ベット数取得
            int betCountData = 0;
            for (int i = 0; i < betDataNormal.inputBetDataNormal.Count; i++) {
                // Each input bet adds its combinationNumber, e.g. 3 + 2 gives 投票ベット数：5.
                betCountData = betDataNormal.inputBetDataNormal[i].combinationNumber + betCountData;
            }
            // ベット数表示
            betCount.Text = "投票ベット数：" + string.Format("{0:#,0}", betCountData);

            // 購入可能点数表示
            long numberPurchasesData = long.Parse(balanceInformation.Substring(0, 5));
            // With balance text "00012" followed by "0000000050", this shows 12件 and the limit
            // below is 50 × PURCHASE_UNIT; text shorter than 15 characters makes Substring throw.
            numberPurchases.Text = string.Format("{0:#,0}", numberPurchasesData) + "件";

            // 購入限度額表示
            long purchaseLimitData = long.Parse(balanceInformation.Substring(5, 10)) * Const.PURCHASE_UNIT;
            // After the labels are set, the method blocks in ShowDialog until the dialog closes;
            // the returned result is discarded, so the outcome is left in the form's DialogResult
            // property.
            purchaseLimit.Text = string.Format("{0:#,0}", purchaseLimitData) + "円";

            // 表示
            ShowDialog();
        }

        // 行展開
        void clickUnfoldButton(Object sender, DataGridViewCellEventArgs e) {
            // Negative row indexes are header clicks and are skipped.
            if (e.RowIndex >= 0) {
                // Any column can be clicked, but only marker cells in the unfold column hold "＋"
                // or "－"; a "｜" row or any other cell falls through to the focus reset.
                object cellData = betList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellData.Equals("＋")) {
                    // 現在の表示位置保持
                    int dispStartRow = betList.FirstDisplayedScrollingRowIndex;
                    // Cell 1 holds the bet number as text; it identifies every row belonging to
                    // the clicked entry.
                    object data = betList.Rows[e.RowIndex].Cells[1].Value;
                    // The grid's rows are rebuilt from a copy because the bound table is cleared
                    // and refilled, and clearing it resets the scroll position that is saved above
                    // and restored afterwards.
                    System.Data.DataTable displayDataTable = dataTable.Copy();
                    dataTable.Clear();

                    // 表示行でループ
                    for (int i = 0; i < displayDataTable.Rows.Count; i++) {
                        // 押下された行の番号なら展開
                        if (displayDataTable.Rows[i].ItemArray[1].Equals(data)) {
                            // Bet numbers are treated as 1-based positions in
                            // displayBetDataNormal, so number "3" reads entry index 2.
                            int unfoldDataRowIndex = int.Parse(data.ToString()) - 1;
                            for (int j = 0; j < betDataNormal.displayBetDataNormal[unfoldDataRowIndex].unfoldDisplayInformationNormal.Count; j++) {
                                // []+胴体生成
                                string position;
                                // The first detail row gets "－", the collapse handle, and the rest
                                // get "｜", which only draws the group.
                                if (j == 0) {
                                    position = "－";
                                } else {
                                    position = "｜";
                                }

                                // 行追加
                                dataTable.Rows.Add(position,
                                    betDataNormal.displayBetDataNormal[unfoldDataRowIndex].betNumber,
                                    betDataNormal.displayBetDataNormal[unfoldDataRowIndex].date,
                                    betDataNormal.displayBetDataNormal[unfoldDataRowIndex].placeName,
                                    betDataNormal.displayBetDataNormal[unfoldDataRowIndex].raceNumber,

                                    betDataNormal.displayBetDataNormal[unfoldDataRowIndex].unfoldDisplayInformationNormal[j].betContent,
                                    betDataNormal.displayBetDataNormal[unfoldDataRowIndex].unfoldDisplayInformationNormal[j].amount);
                            }
                        } else {
                            // Rows of other entries keep their order and values.
                            dataTable.ImportRow(displayDataTable.Rows[i]);
                        }
                    }

                    // 表示位置を戻す
                    betList.FirstDisplayedScrollingRowIndex = dispStartRow;

                } else if (cellData.Equals("－")) {
                    // 現在の表示位置保持
                    int dispStartRow = betList.FirstDisplayedScrollingRowIndex;
                    // Collapse only reacts to the "－" row, which is the first row of an expanded
                    // group.
                    object data = betList.Rows[e.RowIndex].Cells[1].Value;
                    System.Data.DataTable displayDataTable = dataTable.Copy();
                    dataTable.Clear();

                    // 表示行でループ
                    for (int i = 0; i < displayDataTable.Rows.Count; i++) {
                        // 押下された行の番号なら折りたたみ
                        if (displayDataTable.Rows[i].ItemArray[1].Equals(data)) {
                            // []+胴体生成
                            string position = "＋";

                            // 行追加
                            int displayDataFlg = 0;
                            // The group is replaced by one row rebuilt from
                            // initialDisplayInformationNormal rather than from any of the detail
                            // rows.
                            int displayDataRowIndex = int.Parse(data.ToString()) - 1;
                            dataTable.Rows.Add(position,
                                betDataNormal.displayBetDataNormal[displayDataRowIndex].betNumber,
                                betDataNormal.displayBetDataNormal[displayDataRowIndex].date,
                                betDataNormal.displayBetDataNormal[displayDataRowIndex].placeName,
                                betDataNormal.displayBetDataNormal[displayDataRowIndex].raceNumber,

                                betDataNormal.displayBetDataNormal[displayDataRowIndex].initialDisplayInformationNormal.betContent,
                                betDataNormal.displayBetDataNormal[displayDataRowIndex].initialDisplayInformationNormal.amount);

                            // 現在の行+1が同じ番号の場合は、別の番号になるまでスキップ
                            if (displayDataTable.Rows[i + 1].ItemArray[1].Equals(data)) {
                                // displayDataFlg looks ahead while i follows one row behind. For
                                // rows 1–3 of number "2" and row 4 of "3", i ends at 3, and the
                                // for loop then resumes at row 4.
                                displayDataFlg = i + 1;
                                while (true) {
                                    i++;
                                    displayDataFlg++;
                                    if (displayDataFlg >= displayDataTable.Rows.Count) {
                                        break;
                                    } else {
                                        if (displayDataTable.Rows[displayDataFlg].ItemArray[1].Equals(data) == false) {
                                            break;
                                        }
                                    }
                                }
                            }
                        } else {
                            // 別の番号の行はそのまま移す
                            dataTable.ImportRow(displayDataTable.Rows[i]);
                        }
                    }

                    // 表示位置を戻す
                    betList.FirstDisplayedScrollingRowIndex = dispStartRow;
                }

                // 投票ボタンにフォーカスを移す
                betButton.Select();

                // DataGridViewの選択を解除します
                betList.ClearSelection();
            }
        }

        // キー押下
        void keyDown(object sender, KeyEventArgs e) {
            // tab,矢印押下時の選択処理を禁止
            if (e.KeyCode == Keys.Tab ||
                e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Right) {
                // Handled stops the grid's own move of the current cell; focus then goes to the
                // bet button.
                e.Handled = true;

                // DataGridViewの選択を解除します
                betList.ClearSelection();

                // 投票ボタンにフォーカスを移す
                betButton.Select();
            }

            // Enter押下
            if (e.KeyCode == Keys.Return) {
                // テーブルにフォーカスがあったら、投票処理
                if (betList.Focused) {
                    // The handler is attached to betList.KeyDown, and Enter sets OK when the grid
                    // has focus before the form closes.
                    this.DialogResult = DialogResult.OK;
                }
                // Enter押下でClose
                Close();
            }
        }

        /// <summary>
        /// Wired to betCount.Click in InitializeComponent; it has no body.
        /// </summary>
        private void betCount_Click(object sender, EventArgs e) {

        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            // Only an explicit Dispose releases the components container; the finalizer path goes
            // straight to the base class.
            if (disposing) {
                try {
                    if (components != null) {
                        components.Dispose();
                    }
                } finally {
                    // The finally block makes the base form release its handle and controls even
                    // if disposing components throws.
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
