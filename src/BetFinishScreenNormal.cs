/*
 * Shows the result of a submitted bet in a fixed-size window: a read-only grid of bet rows plus
 * the receipt number, receipt time, accepted bet count, remaining purchase limit and purchasable
 * count. The constructor binds a seven-column string DataTable to the grid, and initialDisplay
 * must then be called to fill it from betDataNormal and betResultInformation and to show the form.
 * Bets with detail lines start collapsed behind a "＋" cell; clicking that cell rebuilds the table
 * with the details expanded, and clicking "－" folds them back. Arrow and Tab keys are swallowed so
 * focus stays on OK, and Return or OK closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BriviLin
{
    public class BetFinishScreenNormal : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source of the grid rows and the total amount; its displayBetDataNormal list is indexed
        /// by bet number minus one.
        /// </summary>
        private BetDataNormal betDataNormal;
        /// <summary>
        /// Source of the receipt number, receipt time, accepted count and the fixed-width balance
        /// string parsed in initialDisplay.
        /// </summary>
        private BetResultInformation betResultInformation;
        private System.Windows.Forms.DataGridViewTextBoxColumn unfold;
        private System.Windows.Forms.DataGridViewTextBoxColumn number;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn venue;
        private System.Windows.Forms.DataGridViewTextBoxColumn race;
        private System.Windows.Forms.DataGridViewTextBoxColumn betData;
        private System.Windows.Forms.DataGridViewTextBoxColumn amount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The grid's data source; expanding and collapsing clear and refill this same table rather
        /// than rebinding the grid.
        /// </summary>
        private System.Data.DataTable dataTable;
        private System.Windows.Forms.DataGridView betList;
        private System.Windows.Forms.Label explanation;
        private System.Windows.Forms.Button okbutton;
        private System.Windows.Forms.Label purchaseLimit;
        private System.Windows.Forms.Label numberPurchases;
        private System.Windows.Forms.Label totalAmount;
        private System.Windows.Forms.Label receiptNumber;
        private System.Windows.Forms.Label receiptTime;
        private System.Windows.Forms.Label acceptBetNumber;
        private System.Windows.Forms.Label labelPurchaseLimit;
        private System.Windows.Forms.Label labelNumberPurchases;
        private System.Windows.Forms.Label labelTotalAmount;
        private System.ComponentModel.Container components;

        public BetFinishScreenNormal(BetDataNormal betDataNormal, BetResultInformation betResultInformation)
        {
            InitializeComponent();
            this.betDataNormal = betDataNormal;
            this.betResultInformation = betResultInformation;

            // The column order fixes the layout of every row array added later, so index 0 is the
            // marker and index 1 the bet number that clickUnfoldButton matches on.
            this.dataTable = new DataTable();
            this.dataTable.Columns.Add("unfold");
            this.dataTable.Columns.Add("number");
            this.dataTable.Columns.Add("eventDate");
            this.dataTable.Columns.Add("venue");
            this.dataTable.Columns.Add("race");
            this.dataTable.Columns.Add("betData");
            this.dataTable.Columns.Add("amount");

            // Looking up grid columns by name depends on the Name values set in
            // InitializeComponent, so that call must come first.
            this.betList.Columns["unfold"].DataPropertyName = "unfold";
            this.betList.Columns["number"].DataPropertyName = "number";
            this.betList.Columns["eventDate"].DataPropertyName = "eventDate";
            this.betList.Columns["venue"].DataPropertyName = "venue";
            this.betList.Columns["race"].DataPropertyName = "race";
            this.betList.Columns["betData"].DataPropertyName = "betData";
            this.betList.Columns["amount"].DataPropertyName = "amount";
            this.betList.DataSource = dataTable;
        }

        /// <summary>
        /// The finally block runs base disposal even if disposing the component container throws.
        /// </summary>
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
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

        /// <summary>
        /// Builds the controls, fonts and layout; the texts given to the value labels here are
        /// overwritten by initialDisplay. The grid is read-only with edits only from code, and both
        /// the grid and the form route KeyDown to keyDown.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();

            this.betList = new System.Windows.Forms.DataGridView();
            this.unfold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.venue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.race = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.betData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.explanation = new System.Windows.Forms.Label();
            this.okbutton = new System.Windows.Forms.Button();
            this.purchaseLimit = new System.Windows.Forms.Label();
            this.numberPurchases = new System.Windows.Forms.Label();
            this.totalAmount = new System.Windows.Forms.Label();
            this.receiptNumber = new System.Windows.Forms.Label();
            this.receiptTime = new System.Windows.Forms.Label();
            this.acceptBetNumber = new System.Windows.Forms.Label();
            this.labelPurchaseLimit = new System.Windows.Forms.Label();
            this.labelNumberPurchases = new System.Windows.Forms.Label();
            this.labelTotalAmount = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.betList).BeginInit();
            this.SuspendLayout();

            this.betList.AllowUserToAddRows = false;
            this.betList.AllowUserToDeleteRows = false;
            this.betList.AllowUserToResizeColumns = false;
            this.betList.AllowUserToResizeRows = false;
            this.betList.BackgroundColor = System.Drawing.Color.LightYellow;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.betList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;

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
            this.betList.Location = new System.Drawing.Point(9, 74);
            this.betList.MultiSelect = false;
            this.betList.Name = "betList";
            this.betList.ReadOnly = true;
            this.betList.RowHeadersVisible = false;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Transparent;
            this.betList.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.betList.RowTemplate.Height = 21;
            this.betList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.betList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.betList.Size = new System.Drawing.Size(743, 324);
            this.betList.TabIndex = 0;
            this.betList.TabStop = false;
            this.betList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.clickUnfoldButton);
            this.betList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.keyDown);

            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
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
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            this.number.DefaultCellStyle = dataGridViewCellStyle8;
            this.number.HeaderText = "件";
            this.number.Name = "number";
            this.number.ReadOnly = true;
            this.number.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.number.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.number.Width = 55;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            this.eventDate.DefaultCellStyle = dataGridViewCellStyle11;
            this.eventDate.HeaderText = "開催日";
            this.eventDate.Name = "eventDate";
            this.eventDate.ReadOnly = true;
            this.eventDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.eventDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.eventDate.Width = 150;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.venue.DefaultCellStyle = dataGridViewCellStyle9;
            this.venue.HeaderText = "開催場";
            this.venue.Name = "venue";
            this.venue.ReadOnly = true;
            this.venue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.venue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
            this.race.DefaultCellStyle = dataGridViewCellStyle13;
            this.race.HeaderText = "R";
            this.race.Name = "race";
            this.race.ReadOnly = true;
            this.race.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.race.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.race.Width = 50;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.Black;
            this.betData.DefaultCellStyle = dataGridViewCellStyle12;
            this.betData.HeaderText = "買い目";
            this.betData.Name = "betData";
            this.betData.ReadOnly = true;
            this.betData.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.betData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.betData.Width = 210;

            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("MS UI Gothic", 15.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            this.amount.DefaultCellStyle = dataGridViewCellStyle10;
            this.amount.HeaderText = "購入金額";
            this.amount.Name = "amount";
            this.amount.ReadOnly = true;
            this.amount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.amount.Width = 150;
            this.explanation.AutoSize = true;
            this.explanation.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.explanation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.explanation.Location = new System.Drawing.Point(12, 9);
            this.explanation.Name = "explanation";
            this.explanation.Size = new System.Drawing.Size(132, 16);
            this.explanation.TabIndex = 1;
            this.explanation.Text = "投票処理を実行しました。";
            this.okbutton.Location = new System.Drawing.Point(620, 429);
            this.okbutton.Name = "okbutton";
            this.okbutton.Size = new System.Drawing.Size(132, 30);
            this.okbutton.TabIndex = 3;
            this.okbutton.Text = "OK";
            this.okbutton.UseVisualStyleBackColor = true;
            this.okbutton.Click += new System.EventHandler(this.okbutton_Click);
            this.purchaseLimit.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.purchaseLimit.Location = new System.Drawing.Point(111, 405);
            this.purchaseLimit.Name = "purchaseLimit";
            this.purchaseLimit.Size = new System.Drawing.Size(140, 16);
            this.purchaseLimit.TabIndex = 5;
            this.purchaseLimit.Text = "98,900円";
            this.purchaseLimit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.numberPurchases.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.numberPurchases.Location = new System.Drawing.Point(150, 429);
            this.numberPurchases.Name = "numberPurchases";
            this.numberPurchases.Size = new System.Drawing.Size(101, 16);
            this.numberPurchases.TabIndex = 6;
            this.numberPurchases.Text = "2,689件";
            this.numberPurchases.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.totalAmount.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.totalAmount.Location = new System.Drawing.Point(618, 405);
            this.totalAmount.Name = "totalAmount";
            this.totalAmount.Size = new System.Drawing.Size(132, 16);
            this.totalAmount.TabIndex = 7;
            this.totalAmount.Text = "1,100円";
            this.totalAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.receiptNumber.AutoSize = true;
            this.receiptNumber.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.receiptNumber.Location = new System.Drawing.Point(12, 51);
            this.receiptNumber.Name = "receiptNumber";
            this.receiptNumber.Size = new System.Drawing.Size(94, 13);
            this.receiptNumber.TabIndex = 8;
            this.receiptNumber.Text = "受付番号：0001";
            this.receiptTime.AutoSize = true;
            this.receiptTime.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.receiptTime.Location = new System.Drawing.Point(115, 51);
            this.receiptTime.Name = "receiptTime";
            this.receiptTime.Size = new System.Drawing.Size(97, 13);
            this.receiptTime.TabIndex = 9;
            this.receiptTime.Text = "受付時刻：18:54";
            this.acceptBetNumber.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.acceptBetNumber.Location = new System.Drawing.Point(612, 51);
            this.acceptBetNumber.Name = "acceptBetNumber";
            this.acceptBetNumber.Size = new System.Drawing.Size(140, 13);
            this.acceptBetNumber.TabIndex = 10;
            this.acceptBetNumber.Text = "受付ベット数：11";
            this.acceptBetNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelPurchaseLimit.AutoSize = true;
            this.labelPurchaseLimit.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.labelPurchaseLimit.Location = new System.Drawing.Point(12, 405);
            this.labelPurchaseLimit.Name = "labelPurchaseLimit";
            this.labelPurchaseLimit.Size = new System.Drawing.Size(88, 16);
            this.labelPurchaseLimit.TabIndex = 11;
            this.labelPurchaseLimit.Text = "購入限度額";
            this.labelNumberPurchases.AutoSize = true;
            this.labelNumberPurchases.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.labelNumberPurchases.Location = new System.Drawing.Point(12, 429);
            this.labelNumberPurchases.Name = "labelNumberPurchases";
            this.labelNumberPurchases.Size = new System.Drawing.Size(104, 16);
            this.labelNumberPurchases.TabIndex = 12;
            this.labelNumberPurchases.Text = "購入可能件数";
            this.labelTotalAmount.AutoSize = true;
            this.labelTotalAmount.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.labelTotalAmount.Location = new System.Drawing.Point(551, 405);
            this.labelTotalAmount.Name = "labelTotalAmount";
            this.labelTotalAmount.Size = new System.Drawing.Size(72, 16);
            this.labelTotalAmount.TabIndex = 13;
            this.labelTotalAmount.Text = "合計金額";

            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(183, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(402, 16);
            this.label2.TabIndex = 17;
            this.label2.Text = "投票結果は必ずJRA投票サイトの照会画面をご確認ください。";
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(11, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(431, 16);
            this.label1.TabIndex = 18;
            this.label1.Text = "※取消・締切で未投票の買い目が発生している可能性があります。";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(760, 464);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelTotalAmount);
            this.Controls.Add(this.labelNumberPurchases);
            this.Controls.Add(this.labelPurchaseLimit);
            this.Controls.Add(this.acceptBetNumber);
            this.Controls.Add(this.receiptTime);
            this.Controls.Add(this.receiptNumber);
            this.Controls.Add(this.totalAmount);
            this.Controls.Add(this.numberPurchases);
            this.Controls.Add(this.purchaseLimit);
            this.Controls.Add(this.okbutton);
            this.Controls.Add(this.explanation);
            this.Controls.Add(this.betList);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BetFinishScreenNormal";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "投票終了";
            this.Load += new System.EventHandler(this.BetFinishScreenNormal_Load);
            this.Shown += new System.EventHandler(this.BetFinishScreenNormal_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.keyDown);
            ((System.ComponentModel.ISupportInitialize)this.betList).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void BetFinishScreenNormal_Load(object sender, EventArgs e)
        {
            // Header visual styles are turned off so the header back colour and border style set
            // below take effect.
            this.betList.EnableHeadersVisualStyles = false;
            this.betList.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.betList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.betList.GridColor = System.Drawing.Color.LightYellow;
            this.betList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.betList.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.betList.RowsDefaultCellStyle.BackColor = System.Drawing.Color.LightYellow;
            this.betList.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.betList.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.betList.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        }

        private void BetFinishScreenNormal_Shown(object sender, EventArgs e)
        {
            // Clears the current cell so no row shows as selected when the window first appears.
            betList.CurrentCell = null;
        }

        /// <summary>
        /// Adds one collapsed row per bet, using initialDisplayInformationNormal and a "＋" marker
        /// when unfoldFlag is set, then formats the summary labels and shows the form without
        /// blocking.
        /// </summary>
        public void initialDisplay()
        {
            for (int index = 0; index < this.betDataNormal.displayBetDataNormal.Count; ++index)
            {
                DisplayBetDataNormal displayBetDataNormal = this.betDataNormal.displayBetDataNormal[index];
                string unfoldFlag;

                if (displayBetDataNormal.unfoldFlag == true)
                    unfoldFlag = "＋";
                else
                    unfoldFlag = "";
                string[] row = new string[7] {
                  unfoldFlag,
                  displayBetDataNormal.betNumber,
                  displayBetDataNormal.date,
                  displayBetDataNormal.placeName,
                  displayBetDataNormal.raceNumber,
                  displayBetDataNormal.initialDisplayInformationNormal.betContent,
                  displayBetDataNormal.initialDisplayInformationNormal.amount
                };
                this.dataTable.Rows.Add(row);
            }

            // totalAmount must be a plain integer string; for example "1100" is shown as "1,100円",
            // and a non-numeric value throws FormatException.
            long netTotalAmount = long.Parse(betDataNormal.totalAmount);
            totalAmount.Text = string.Format("{0:#,0}", netTotalAmount) + "円";

            this.receiptNumber.Text = "受付番号：" + this.betResultInformation.displayAcceptNumber;
            // Needs at least four characters in HHmm form, for example "1854" becomes "18:54"; a
            // shorter string throws ArgumentOutOfRangeException.
            this.receiptTime.Text = "受付時刻：" + this.betResultInformation.displayAcceptTime.Substring(0, 2) + ":" + this.betResultInformation.displayAcceptTime.Substring(2, 2);

            long acceptBetCount = long.Parse(this.betResultInformation.displayAcceptCombinationNumber);
            this.acceptBetNumber.Text = "受付ベット数：" + string.Format("{0:#,0}", acceptBetCount);

            string acceptBalanceInformation = this.betResultInformation.displayBalanceInformation;
            // The balance string is read at fixed positions: characters 5 to 14 hold the limit in
            // purchase units, multiplied here by Const.PURCHASE_UNIT, so the string must be at
            // least 15 characters long.
            long purchaseLimitData = long.Parse(acceptBalanceInformation.Substring(5, 10)) * Const.PURCHASE_UNIT;
            this.purchaseLimit.Text = string.Format("{0:#,0}", purchaseLimitData) + "円";

            // The first five characters hold the count of purchases still possible.
            long numberPurchasesData = long.Parse(acceptBalanceInformation.Substring(0, 5));
            numberPurchases.Text = string.Format("{0:#,0}", numberPurchasesData) + "件";
            this.Show();
            // Pumps pending messages so the form paints at once.
            Application.DoEvents();
        }

        private void clickUnfoldButton(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Only the marker cells react, because only they hold "＋" or "－"; clicks on the
                // header row (index -1) are ignored above.
                if (this.betList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.Equals("＋"))
                {
                    // The scroll position is saved and restored afterwards, since clearing and
                    // refilling the table resets where the grid is scrolled.
                    int dispStartRow = this.betList.FirstDisplayedScrollingRowIndex;
                    object data = this.betList.Rows[e.RowIndex].Cells[1].Value;
                    // Rows are rebuilt from a snapshot in their old order, so every row that is
                    // not the clicked bet is imported unchanged.
                    DataTable displayDataTable = this.dataTable.Copy();
                    this.dataTable.Clear();
                    for (int i = 0; i < displayDataTable.Rows.Count; ++i)
                    {
                        if (displayDataTable.Rows[i].ItemArray[1].Equals(data))
                        {
                            // The bet number is turned into a list index, so bet "3" reads element
                            // 2; this holds only while bet numbers match list positions plus one.
                            DisplayBetDataNormal displayBetDataNormal = this.betDataNormal.displayBetDataNormal[int.Parse(data.ToString()) - 1];
                            for (int j = 0; j < displayBetDataNormal.unfoldDisplayInformationNormal.Count; ++j)
                            {
                                // The first detail row carries "－" so it can collapse the group;
                                // the rest carry "｜" and do nothing when clicked.
                                string unfoldFlag = j == 0 ? "－" : "｜";
                                string[] row = new string[7] {
                                    unfoldFlag,
                                    displayBetDataNormal.betNumber,
                                    displayBetDataNormal.date,
                                    displayBetDataNormal.placeName,
                                    displayBetDataNormal.raceNumber,
                                    displayBetDataNormal.unfoldDisplayInformationNormal[j].betContent,
                                    displayBetDataNormal.unfoldDisplayInformationNormal[j].amount
                                };
                                this.dataTable.Rows.Add(row);
                            }
                        }
                        else
                            this.dataTable.ImportRow(displayDataTable.Rows[i]);
                    }
                    this.betList.FirstDisplayedScrollingRowIndex = dispStartRow;
                }
                else if (this.betList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.Equals("－"))
                {
                    int dispStartRow = this.betList.FirstDisplayedScrollingRowIndex;
                    object data = this.betList.Rows[e.RowIndex].Cells[1].Value;
                    DataTable displayDataTable = this.dataTable.Copy();
                    this.dataTable.Clear();
                    for (int i = 0; i < displayDataTable.Rows.Count; ++i)
                    {
                        // When collapsing, the first row with the clicked bet number is replaced
                        // by the single summary row with a "＋" marker.
                        if (displayDataTable.Rows[i].ItemArray[1].Equals(data))
                        {
                            string unfoldFlag = "＋";
                            int displayDataRowIndex = int.Parse(data.ToString()) - 1;
                            DisplayBetDataNormal displayBetDataNormal = this.betDataNormal.displayBetDataNormal[displayDataRowIndex];
                            string[] row = new string[7] { unfoldFlag, displayBetDataNormal.betNumber, displayBetDataNormal.date, displayBetDataNormal.placeName, displayBetDataNormal.raceNumber, displayBetDataNormal.initialDisplayInformationNormal.betContent, displayBetDataNormal.initialDisplayInformationNormal.amount };
                            this.dataTable.Rows.Add(row);
                            // Skips the remaining detail rows of the same bet by advancing i. For
                            // matching rows at 4, 5 and 6, i ends at 6 inside the loop and the for
                            // loop resumes at 7.
                            if (i + 1 < displayDataTable.Rows.Count && displayDataTable.Rows[i + 1].ItemArray[1].Equals(data))
                            {
                                int nextIndex = i + 1;
                                do
                                {
                                    ++i;
                                    ++nextIndex;
                                }
                                while (nextIndex < displayDataTable.Rows.Count && displayDataTable.Rows[nextIndex].ItemArray[1].Equals(data));
                            }
                        }
                        else
                            this.dataTable.ImportRow(displayDataTable.Rows[i]);
                    }
                    this.betList.FirstDisplayedScrollingRowIndex = dispStartRow;
                }
            }

            // Focus moves back to OK and the selection is cleared after every click, so no row
            // stays highlighted.
            this.okbutton.Select();
            this.betList.ClearSelection();
        }

        private void keyDown(object sender, KeyEventArgs e)
        {
            // Tab and arrow keys are marked handled and focus is forced to OK, which blocks moving
            // through the grid from the keyboard.
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Up || (e.KeyCode == Keys.Down || e.KeyCode == Keys.Left) || e.KeyCode == Keys.Right)
            {
                e.Handled = true;
                this.betList.ClearSelection();
                this.okbutton.Select();

            }
            if (e.KeyCode != Keys.Return)
                return;
            // Return closes the window in every case, but DialogResult is set to OK only when the
            // grid has focus.
            if (this.betList.Focused)
                DialogResult = System.Windows.Forms.DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// Closes without setting DialogResult in this handler.
        /// </summary>
        private void okbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }


    }
}
