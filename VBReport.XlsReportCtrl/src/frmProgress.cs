/*
 * A progress window whose cancel button only sets a flag. The caller clears the flag with
 * SetState(false), polls GetState while it works, updates the bar with SetPage, and closes the
 * window with SetState(true).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VBReport.XlsReportCtrl
{
	// 進捗ダイアログ (中止ボタン付き)
	internal class frmProgress : Form
	{
		private System.Windows.Forms.Label			lblPage;
		private System.Windows.Forms.ProgressBar	prgPage;
		private System.Windows.Forms.Button			btnCancel;
		private bool								m_bCancel;

		public frmProgress()
		{
			InitializeComponent();
		}
		// bEnd = false: 開始 (中止を解除), true: 終了 (閉じる)
		public void SetState( bool bEnd ) {
			if( bEnd ) {
				Close();
			} else {
				m_bCancel = false;
			}
		}
		// 中止されたか
		public bool GetState() {
			return m_bCancel;
		}
		public void SetPage( int nTotal, int nCount ) {
			// ProgressBar throws when Value falls outside Minimum to Maximum, so both values are
			// clamped. For example, total 0 and count 3 give Maximum 1, Value 1 and the text "3 /
			// 0".
			prgPage.Maximum = Math.Max( nTotal, 1 );
			prgPage.Value = Math.Min( Math.Max( nCount, 0 ), prgPage.Maximum );
			lblPage.Text = string.Format( "{0} / {1}", nCount, nTotal );
			// Repaints at once, since the caller's work may keep the message loop from painting.
			lblPage.Refresh();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			m_bCancel = true;
		}

		private void InitializeComponent()
		{
			this.lblPage = new System.Windows.Forms.Label();
			this.prgPage = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPage
			// 
			this.lblPage.Location = new System.Drawing.Point(12, 12);
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size(296, 20);
			this.lblPage.TabIndex = 0;
			// 
			// prgPage
			// 
			this.prgPage.Location = new System.Drawing.Point(12, 36);
			this.prgPage.Name = "prgPage";
			this.prgPage.Size = new System.Drawing.Size(296, 20);
			this.prgPage.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(120, 66);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "中止";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmProgress
			// 
			this.ClientSize = new System.Drawing.Size(320, 102);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPage,
																		  this.prgPage,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
