/*
 * Modal about dialog that shows the product name, the assembly's major and minor version, and the
 * license state. Execute creates the form, fills the labels from the given License, shows it and
 * disposes it afterwards. The OK button is both the accept and the cancel button, so Enter and Esc
 * both close the dialog.
 */
using System.Drawing;
using System.Windows.Forms;

using TimeMeasurementMan.Control;

namespace TimeMeasurementMan.View
{
	/// <summary>
	/// バージョン情報ダイアログです。
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label productLabel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Label licenseLabel;
		private System.Windows.Forms.Button okButton;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutForm()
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
			this.productLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.licenseLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// productLabel
			// 
			this.productLabel.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.productLabel.Location = new System.Drawing.Point(16, 16);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(360, 32);
			this.productLabel.TabIndex = 0;
			this.productLabel.Text = "快測計太くん";
			this.productLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// versionLabel
			// 
			this.versionLabel.Location = new System.Drawing.Point(16, 56);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(360, 24);
			this.versionLabel.TabIndex = 1;
			this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// licenseLabel
			// 
			this.licenseLabel.Location = new System.Drawing.Point(16, 88);
			this.licenseLabel.Name = "licenseLabel";
			this.licenseLabel.Size = new System.Drawing.Size(360, 24);
			this.licenseLabel.TabIndex = 2;
			this.licenseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(152, 128);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(88, 28);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "&OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(392, 168);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.licenseLabel);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.productLabel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "快測計太くんについて";
			this.ResumeLayout(false);
		}
		#endregion

		#region Private methods
		private void ShowInformation(License license)
		{
			System.Version version = typeof(AboutForm).Assembly.GetName().Version;
			this.versionLabel.Text = string.Format("バージョン {0}.{1}", version.Major, version.Minor);

			// Validity is checked first, so an expired code or one whose check value does not
			// match shows evaluation mode.
			if (!license.IsValid())
			{
				this.licenseLabel.Text = "評価モード (ライセンス未登録)";
			}
			else if (license.IsExpiresForever)
			{
				this.licenseLabel.Text = "使用期限: 無制限";
			}
			else
			{
				// In a .NET format string, "/" is the current culture's date separator, so the
				// text can vary by locale.
				this.licenseLabel.Text = "使用期限: " + license.ExpiresEnd.ToString("yyyy/MM/dd");
			}
		}
		#endregion

		#region Class methods
		public static void Execute(License license)
		{
			using (AboutForm dialog = new AboutForm())
			{
				dialog.ShowInformation(license);
				dialog.ShowDialog();
			}
		}
		#endregion
	}
}
