/*
 * Shows a fixed dialog reporting the state of the License passed to Execute and lets the user
 * enter a new license code. Execute stores the license before ShowDialog so the Load handler can
 * fill the message and expiry fields from it. The register button validates the typed code first
 * and copies it into the stored license only when valid, then refreshes the display.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using TimeMeasurementMan.Control;

namespace TimeMeasurementMan.View
{
	public class EntryLicenseForm : System.Windows.Forms.Form
	{
		#region Instance variables
		private License license;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox expiresEndEdit;
		private System.Windows.Forms.TextBox licenseTextEdit;
		private System.Windows.Forms.Button registButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.LinkLabel mailtoInfoLinkLabel;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public EntryLicenseForm()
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
				if( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EntryLicenseForm));
			this.label2 = new System.Windows.Forms.Label();
			this.messageLabel = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.expiresEndEdit = new System.Windows.Forms.TextBox();
			this.licenseTextEdit = new System.Windows.Forms.TextBox();
			this.registButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.mailtoInfoLinkLabel = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.TabIndex = 1;
			this.label2.Text = "使用期限:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(16, 16);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(360, 23);
			this.messageLabel.TabIndex = 2;
			this.messageLabel.Text = "label3";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 152);
			this.label4.Name = "label4";
			this.label4.TabIndex = 3;
			this.label4.Text = "ライセンス コード:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// expiresEndEdit
			// 
			this.expiresEndEdit.Location = new System.Drawing.Point(120, 48);
			this.expiresEndEdit.Name = "expiresEndEdit";
			this.expiresEndEdit.ReadOnly = true;
			this.expiresEndEdit.Size = new System.Drawing.Size(256, 19);
			this.expiresEndEdit.TabIndex = 5;
			this.expiresEndEdit.TabStop = false;
			this.expiresEndEdit.Text = "";
			// 
			// licenseTextEdit
			// 
			this.licenseTextEdit.Location = new System.Drawing.Point(16, 176);
			this.licenseTextEdit.Name = "licenseTextEdit";
			this.licenseTextEdit.Size = new System.Drawing.Size(360, 19);
			this.licenseTextEdit.TabIndex = 6;
			this.licenseTextEdit.Text = "";
			// 
			// registButton
			// 
			this.registButton.Location = new System.Drawing.Point(296, 200);
			this.registButton.Name = "registButton";
			this.registButton.Size = new System.Drawing.Size(80, 24);
			this.registButton.TabIndex = 7;
			this.registButton.Text = "登録(&R)";
			this.registButton.Click += new System.EventHandler(this.registButton_Click);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(160, 224);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(80, 24);
			this.okButton.TabIndex = 8;
			this.okButton.Text = "&OK";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(360, 32);
			this.label3.TabIndex = 9;
			this.label3.Text = "継続使用のお手続き・お問い合わせについては、サポート窓口までご連絡下さい。";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 112);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(360, 16);
			this.label5.TabIndex = 10;
			this.label5.Text = "サポート窓口：株式会社サンプル商会営業推進部";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "E-mail:";
			// 
			// mailtoInfoLinkLabel
			// 
			this.mailtoInfoLinkLabel.Location = new System.Drawing.Point(64, 128);
			this.mailtoInfoLinkLabel.Name = "mailtoInfoLinkLabel";
			this.mailtoInfoLinkLabel.Size = new System.Drawing.Size(144, 16);
			this.mailtoInfoLinkLabel.TabIndex = 12;
			this.mailtoInfoLinkLabel.TabStop = true;
			this.mailtoInfoLinkLabel.Text = "info@support.example";
			this.mailtoInfoLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mailtoInfoLinkLabel_LinkClicked);
			// 
			// EntryLicenseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(392, 263);
			this.Controls.Add(this.mailtoInfoLinkLabel);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.registButton);
			this.Controls.Add(this.licenseTextEdit);
			this.Controls.Add(this.expiresEndEdit);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EntryLicenseForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ライセンス コード入力";
			this.Load += new System.EventHandler(this.EntryLicenseForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Class methods
		/// <summary>
		/// The license must be assigned before ShowDialog because Load reads it at once; a null
		/// license would throw in ShowLicenseInformation.
		/// </summary>
		public static void Execute(License license)  			
		{
			EntryLicenseForm dialog = new EntryLicenseForm();
			dialog.license = license;
			dialog.ShowDialog();
		}
		#endregion

		#region Event handlers
		private void EntryLicenseForm_Load(object sender, System.EventArgs e)
		{
			ShowLicenseInformation();
		}

		private void registButton_Click(object sender, System.EventArgs e)
		{
			// The typed code is tested on the GetInstance object; if it is invalid, a warning is
			// shown and the method returns before the stored license or the display changes.
			License checkLicense = License.GetInstance();
			checkLicense.SetLicenseCode(this.licenseTextEdit.Text);
			if (!checkLicense.IsValid())
			{
				MessageBox.Show(this,"有効なライセンス コードを入力してください。","快測計太くん",
					MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			license.SetLicenseCode(this.licenseTextEdit.Text);
			ShowLicenseInformation();
		}
		#endregion

		#region
		/// <summary>
		/// Branch order decides the message: NoLicense is tested first, and a near-expiry license
		/// gets the warning before IsValid is checked. The expiry box is empty without a license,
		/// fixed text when unlimited, else a zero-padded year/month/day date.
		/// </summary>
		private void ShowLicenseInformation()
		{
			// Show message
			if (license.NoLicense)
			{
				this.messageLabel.Text = "ライセンス コードを入力してください。";
			}
			else if (license.IsNearExpiresEnd())
			{
				this.messageLabel.Text = "製品の使用期限が近づいています。";
			}
			else if (!license.IsValid())
			{
				this.messageLabel.Text = "製品の使用期限が過ぎています。";
			}
			else
			{
				this.messageLabel.Text = "ご利用ありがとうございます。";
			}

			// Show license information
			if (license.NoLicense)
			{
				this.expiresEndEdit.Text = "";
			}
			else if (license.IsExpiresForever)
			{
				this.expiresEndEdit.Text = "無制限";
			}
			else
			{
				this.expiresEndEdit.Text = license.ExpiresEnd.ToString("yyyy/MM/dd");
			}
		}

		#endregion

		private void mailtoInfoLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			mailtoInfoLinkLabel.LinkVisited = true;

			// mail送信可能なアプリケーションを起動します。
			string subject = "快測計太くんの使用期限更新について";
			// Builds a mailto URI from the link text and the preset subject and starts it, so the
			// registered mail program opens a new message.
			System.Diagnostics.Process.Start(
				string.Format("mailto:{0}?subject={1}",this.mailtoInfoLinkLabel.Text,
                              subject
                              ));
		}
}
}
