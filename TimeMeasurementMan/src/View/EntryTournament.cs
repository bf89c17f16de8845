/*
 * Edits a Tournament's title and a DisplaySetting's time format and auto-print flag in a modal
 * dialog. Execute copies both models into the controls, shows the dialog, and writes the controls
 * back only when it closes with OK, so cancel leaves both objects untouched. The dialog is
 * disposed in either case. The six radio buttons share one group box, so at most one is checked,
 * and each format choice also fixes the tournament's time comparison precision.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TimeMeasurementMan.Model;

namespace TimeMeasurementMan.View
{
	/// <summary>
	/// EntryTournament の概要の説明です。
	/// </summary>
	public class EntryTournament : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.RadioButton hourMinuteSecondCentisecond1RadioButton;
		private System.Windows.Forms.RadioButton hourMinuteSecondCentisecond2RadioButton;
		private System.Windows.Forms.RadioButton hourMinuteSecond1RadioButton;
		private System.Windows.Forms.RadioButton hourMinuteSecond2RadioButton;
		private System.Windows.Forms.RadioButton hourMinute2RadioButton;
		private System.Windows.Forms.RadioButton hourMinute1RadioButton;
		private System.Windows.Forms.CheckBox autoPrintCheckBox;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EntryTournament()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EntryTournament));
			this.label1 = new System.Windows.Forms.Label();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.hourMinute2RadioButton = new System.Windows.Forms.RadioButton();
			this.hourMinute1RadioButton = new System.Windows.Forms.RadioButton();
			this.hourMinuteSecond2RadioButton = new System.Windows.Forms.RadioButton();
			this.hourMinuteSecond1RadioButton = new System.Windows.Forms.RadioButton();
			this.hourMinuteSecondCentisecond2RadioButton = new System.Windows.Forms.RadioButton();
			this.hourMinuteSecondCentisecond1RadioButton = new System.Windows.Forms.RadioButton();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.autoPrintCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "競技名:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// titleTextBox
			// 
			this.titleTextBox.AutoSize = false;
			this.titleTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.titleTextBox.Location = new System.Drawing.Point(112, 8);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(300, 30);
			this.titleTextBox.TabIndex = 1;
			this.titleTextBox.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.hourMinute2RadioButton);
			this.groupBox1.Controls.Add(this.hourMinute1RadioButton);
			this.groupBox1.Controls.Add(this.hourMinuteSecond2RadioButton);
			this.groupBox1.Controls.Add(this.hourMinuteSecond1RadioButton);
			this.groupBox1.Controls.Add(this.hourMinuteSecondCentisecond2RadioButton);
			this.groupBox1.Controls.Add(this.hourMinuteSecondCentisecond1RadioButton);
			this.groupBox1.Location = new System.Drawing.Point(8, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 232);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "計測時間単位の設定";
			// 
			// hourMinute2RadioButton
			// 
			this.hourMinute2RadioButton.Location = new System.Drawing.Point(8, 192);
			this.hourMinute2RadioButton.Name = "hourMinute2RadioButton";
			this.hourMinute2RadioButton.Size = new System.Drawing.Size(360, 30);
			this.hourMinute2RadioButton.TabIndex = 5;
			this.hourMinute2RadioButton.Text = "000\'00\" (時, 分)";
			// 
			// hourMinute1RadioButton
			// 
			this.hourMinute1RadioButton.Location = new System.Drawing.Point(8, 160);
			this.hourMinute1RadioButton.Name = "hourMinute1RadioButton";
			this.hourMinute1RadioButton.Size = new System.Drawing.Size(360, 30);
			this.hourMinute1RadioButton.TabIndex = 4;
			this.hourMinute1RadioButton.Text = "000:00 (時, 分)";
			// 
			// hourMinuteSecond2RadioButton
			// 
			this.hourMinuteSecond2RadioButton.Location = new System.Drawing.Point(8, 128);
			this.hourMinuteSecond2RadioButton.Name = "hourMinuteSecond2RadioButton";
			this.hourMinuteSecond2RadioButton.Size = new System.Drawing.Size(360, 30);
			this.hourMinuteSecond2RadioButton.TabIndex = 3;
			this.hourMinuteSecond2RadioButton.Text = "000\'00\"00 (時, 分, 秒)";
			// 
			// hourMinuteSecond1RadioButton
			// 
			this.hourMinuteSecond1RadioButton.Location = new System.Drawing.Point(8, 96);
			this.hourMinuteSecond1RadioButton.Name = "hourMinuteSecond1RadioButton";
			this.hourMinuteSecond1RadioButton.Size = new System.Drawing.Size(360, 30);
			this.hourMinuteSecond1RadioButton.TabIndex = 2;
			this.hourMinuteSecond1RadioButton.Text = "000:00:00 (時, 分, 秒)";
			// 
			// hourMinuteSecondCentisecond2RadioButton
			// 
			this.hourMinuteSecondCentisecond2RadioButton.Location = new System.Drawing.Point(8, 64);
			this.hourMinuteSecondCentisecond2RadioButton.Name = "hourMinuteSecondCentisecond2RadioButton";
			this.hourMinuteSecondCentisecond2RadioButton.Size = new System.Drawing.Size(360, 30);
			this.hourMinuteSecondCentisecond2RadioButton.TabIndex = 1;
			this.hourMinuteSecondCentisecond2RadioButton.Text = "000\'00\"00.00 (時, 分, 秒, 1/100秒)";
			// 
			// hourMinuteSecondCentisecond1RadioButton
			// 
			this.hourMinuteSecondCentisecond1RadioButton.Location = new System.Drawing.Point(8, 32);
			this.hourMinuteSecondCentisecond1RadioButton.Name = "hourMinuteSecondCentisecond1RadioButton";
			this.hourMinuteSecondCentisecond1RadioButton.Size = new System.Drawing.Size(360, 30);
			this.hourMinuteSecondCentisecond1RadioButton.TabIndex = 0;
			this.hourMinuteSecondCentisecond1RadioButton.Text = "000:00:00.00 (時, 分, 秒, 1/100秒)";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(424, 48);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(104, 28);
			this.cancelButton.TabIndex = 22;
			this.cancelButton.Text = "キャンセル(&C)";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(424, 8);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(104, 28);
			this.okButton.TabIndex = 21;
			this.okButton.Text = "&OK";
			// 
			// autoPrintCheckBox
			// 
			this.autoPrintCheckBox.Location = new System.Drawing.Point(8, 288);
			this.autoPrintCheckBox.Name = "autoPrintCheckBox";
			this.autoPrintCheckBox.Size = new System.Drawing.Size(200, 30);
			this.autoPrintCheckBox.TabIndex = 23;
			this.autoPrintCheckBox.Text = "順位証自動印刷";
			// 
			// EntryTournament
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 22);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(538, 327);
			this.Controls.Add(this.autoPrintCheckBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.titleTextBox);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 16F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EntryTournament";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "競技設定";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// A FormatType matched by no case leaves every radio button unchecked; ViewToModel then
		/// falls to its else branch and writes HourMinuteSecondCentisecond1 with Centiseconds.
		/// </summary>
		private void ModelToView(Tournament tournament, DisplaySetting displaySetting)
		{
			// Title
			this.titleTextBox.Text = tournament.Title;

			// DisplayFormatType
			switch (displaySetting.FormatType)
			{
				case DisplayFormatType.HourMinuteSecondCentisecond1:
					this.hourMinuteSecondCentisecond1RadioButton.Checked = true;
					break;
				case DisplayFormatType.HourMinuteSecondCentisecond2:
					this.hourMinuteSecondCentisecond2RadioButton.Checked = true;
					break;
				case DisplayFormatType.HourMinuteSecond1:
					this.hourMinuteSecond1RadioButton.Checked = true;
					break;
				case DisplayFormatType.HourMinuteSecond2:
					this.hourMinuteSecond2RadioButton.Checked = true;
					break;
				case DisplayFormatType.HourMinute1:
					this.hourMinute1RadioButton.Checked = true;
					break;
				case DisplayFormatType.HourMinute2:
					this.hourMinute2RadioButton.Checked = true;
					break;
			}

			// Auto Print
			this.autoPrintCheckBox.Checked = displaySetting.AutoPrint;
		}

		/// <summary>
		/// Each format sets the compare level to its smallest unit: both centisecond formats give
		/// Centiseconds, both second formats give Seconds, and both minute formats give Minutes.
		/// For example, checking the 000'00"00 button sets HourMinuteSecond2 and Seconds. The first
		/// centisecond button has no test of its own; it is handled by the else branch, which also
		/// covers the case where no button is checked.
		/// </summary>
		private void ViewToModel(Tournament tournament, DisplaySetting displaySetting)
		{
			// Title
			tournament.Title = this.titleTextBox.Text;

			// DisplayFormatType
			if (this.hourMinuteSecondCentisecond2RadioButton.Checked)
			{
				displaySetting.FormatType = DisplayFormatType.HourMinuteSecondCentisecond2;
				tournament.TimeCompareLevel = TimeCompareLevel.Centiseconds;
			}
			else if (this.hourMinuteSecond1RadioButton.Checked)
			{
				displaySetting.FormatType = DisplayFormatType.HourMinuteSecond1;
				tournament.TimeCompareLevel = TimeCompareLevel.Seconds;
			}
			else if (this.hourMinuteSecond2RadioButton.Checked)
			{
				displaySetting.FormatType = DisplayFormatType.HourMinuteSecond2;
				tournament.TimeCompareLevel = TimeCompareLevel.Seconds;
			}
			else if (this.hourMinute1RadioButton.Checked)
			{
				displaySetting.FormatType = DisplayFormatType.HourMinute1;
				tournament.TimeCompareLevel = TimeCompareLevel.Minutes;
			}
			else if (this.hourMinute2RadioButton.Checked)
			{
				displaySetting.FormatType = DisplayFormatType.HourMinute2;
				tournament.TimeCompareLevel = TimeCompareLevel.Minutes;
			}
			else
			{
				displaySetting.FormatType = DisplayFormatType.HourMinuteSecondCentisecond1;
				tournament.TimeCompareLevel = TimeCompareLevel.Centiseconds;
			}

			// Auto Print
			displaySetting.AutoPrint = this.autoPrintCheckBox.Checked;
		}
		#endregion

		#region Class methods
		/// <summary>
		/// Returns true only for OK; AcceptButton and CancelButton map Enter and Escape to OK and
		/// Cancel. ViewToModel runs before Dispose because it reads the controls' state.
		/// </summary>
		public static bool Execute(Tournament tournament, DisplaySetting displaySetting)
		{
			EntryTournament dialog = new EntryTournament();
			dialog.ModelToView(tournament, displaySetting);
			bool result = (dialog.ShowDialog() == DialogResult.OK);
			if (result)
			{
				dialog.ViewToModel(tournament, displaySetting);
			}
			dialog.Dispose();
			return result;
		}
		#endregion
	}
}
