/*
 * Shows a modal dialog that collects a bib and a name as search conditions and returns them as a
 * FilterAthlete. Execute creates the dialog, copies any previous conditions into the two text
 * boxes and shows it. The OK handler closes the dialog with OK only when the bib box is empty or
 * holds digits, while Cancel or Escape closes it with Cancel, and Execute then returns null.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using TimeMeasurementMan.Control;

namespace TimeMeasurementMan.View
{
	/// <summary>
	/// 参加者検索の条件入力ダイアログです。
	/// </summary>
	public class EntryFilterAthlete : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox bibTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EntryFilterAthlete()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.bibTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "ゼッケン:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bibTextBox
			// 
			this.bibTextBox.AutoSize = false;
			this.bibTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.bibTextBox.Location = new System.Drawing.Point(152, 8);
			this.bibTextBox.Name = "bibTextBox";
			this.bibTextBox.Size = new System.Drawing.Size(120, 30);
			this.bibTextBox.TabIndex = 1;
			this.bibTextBox.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 30);
			this.label2.TabIndex = 2;
			this.label2.Text = "氏名・かな:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nameTextBox
			// 
			this.nameTextBox.AutoSize = false;
			this.nameTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.nameTextBox.Location = new System.Drawing.Point(152, 48);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(260, 30);
			this.nameTextBox.TabIndex = 3;
			this.nameTextBox.Text = "";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(424, 8);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(104, 28);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "&OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(424, 48);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(104, 28);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "キャンセル(&C)";
			// 
			// EntryFilterAthlete
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 22);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(538, 88);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.bibTextBox);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 16F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EntryFilterAthlete";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "参加者検索";
			this.ResumeLayout(false);
		}
		#endregion

		#region Event handlers
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// An empty bib is allowed and means no bib condition. Otherwise NumberStyles.None
			// rejects signs, inner spaces and separators, so "12" passes while "-1" or "1,2" shows
			// the warning, as does a number too large for uint.
			string bib = this.bibTextBox.Text.Trim();
			uint value;
			if (bib.Length > 0 && !uint.TryParse(bib, NumberStyles.None, CultureInfo.InvariantCulture, out value))
			{
				MessageBox.Show(this, "ゼッケンは数字で入力してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.bibTextBox.Focus();
				return;
			}
			// The OK button has no DialogResult of its own, so setting it here is the only path
			// that closes the dialog with OK.
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region Class methods
		/// <summary>
		/// 検索条件を入力する。
		/// </summary>
		/// <param name="filter">前回の条件 (null 可)</param>
		/// <param name="personalReportMode">true: 参加者一覧から、false: 競技結果から検索する</param>
		/// <returns>入力された条件 (キャンセル時は null)</returns>
		public static FilterAthlete Execute(FilterAthlete filter, bool personalReportMode)
		{
			using (EntryFilterAthlete dialog = new EntryFilterAthlete())
			{
				dialog.Text = personalReportMode ? "参加者検索" : "競技結果検索";
				if (filter != null)
				{
					dialog.bibTextBox.Text = filter.Bib;
					dialog.nameTextBox.Text = filter.Name;
				}

				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return null;
				}

				FilterAthlete result = new FilterAthlete();
				// The untrimmed text is stored, so the returned bib may still carry the spaces
				// that the check ignored.
				result.Bib = dialog.bibTextBox.Text;
				result.Name = dialog.nameTextBox.Text;
				return result;
			}
		}
		#endregion
	}
}
