/*
 * Builds a fixed-size, centered, always-on-top window showing one large label, with no title-bar
 * buttons; initialDisplay shows it and paints it at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace BriviLin {
	public class BettingScreen : Form {
		private Label betting;
		private System.ComponentModel.Container components = null;
		public BettingScreen() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.betting = new Label();
			this.SuspendLayout();
			this.betting.AutoSize = true;
			this.betting.Font = new Font("MS UI Gothic", 48F, FontStyle.Bold, GraphicsUnit.Pixel, ((Byte)(128)));
			this.betting.Location = new Point(160, 101);
			this.betting.Name = "betting";
			this.betting.Size = new Size(167, 48);
			this.betting.TabIndex = 0;
			this.betting.Text = "投票中";
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(472, 275);
			this.ControlBox = false;
			this.Controls.Add(this.betting);
			this.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((Byte)(128)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BettingScreen";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "投票中";
			this.TopMost = true;
			this.KeyPress += new KeyPressEventHandler(this.BettingScreen_KeyPress);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private void BettingScreen_KeyPress(object sender, KeyPressEventArgs e) {
		}
		public void initialDisplay() {
			this.Show();
			// Paints synchronously, so the label is visible even if the caller blocks the message
			// loop afterwards.
			this.Refresh();
		}
	}
}
