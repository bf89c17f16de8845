/*
 * Lets the user choose the printer for the ranking list, using one settings key: the Load handler
 * reads the saved name and the OK handler writes it back. Load fills the combo box with a default
 * entry followed by each installed printer and preselects the saved one. OK stores an empty string
 * for the default entry, or else the printer's name. Cancel closes through the button's
 * DialogResult and leaves the settings alone.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using TimeMeasurementMan.Control;

namespace TimeMeasurementMan.View
{
	/// <summary>
	/// 順位表を印刷するプリンタの設定ダイアログです。
	/// </summary>
	public class SetupListRankingPrinterForm : System.Windows.Forms.Form
	{
		private const string LIST_RANKING_PRINTER = "ListRankingPrinter";
		/// <summary>
		/// This is always item 0 of the list, and it stands for an empty saved name.
		/// </summary>
		private const string DEFAULT_PRINTER_TEXT = "(通常使うプリンタ)";

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox printerComboBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetupListRankingPrinterForm()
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
			this.printerComboBox = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "プリンタ:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// printerComboBox
			// 
			this.printerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.printerComboBox.Location = new System.Drawing.Point(112, 8);
			this.printerComboBox.Name = "printerComboBox";
			this.printerComboBox.Size = new System.Drawing.Size(300, 30);
			this.printerComboBox.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(424, 8);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(104, 28);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "&OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(424, 48);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(104, 28);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "キャンセル(&C)";
			// 
			// SetupListRankingPrinterForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 22);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(538, 88);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.printerComboBox);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 16F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupListRankingPrinterForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "順位表プリンタ設定";
			this.Load += new System.EventHandler(this.SetupListRankingPrinterForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Event handlers
		private void SetupListRankingPrinterForm_Load(object sender, System.EventArgs e)
		{
			string current = ApplicationSettings.GetInstance()[LIST_RANKING_PRINTER];

			this.printerComboBox.Items.Clear();
			this.printerComboBox.Items.Add(DEFAULT_PRINTER_TEXT);
			// The default entry stays selected when the saved name is empty or matches no
			// installed printer, for example after that printer was removed.
			this.printerComboBox.SelectedIndex = 0;
			foreach (string printerName in PrinterSettings.InstalledPrinters)
			{
				int index = this.printerComboBox.Items.Add(printerName);
				if (printerName.Equals(current))
				{
					this.printerComboBox.SelectedIndex = index;
				}
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Index 0 is the default entry, so the display text is never saved as a printer name.
			string printerName = this.printerComboBox.SelectedIndex > 0 ? (string)this.printerComboBox.SelectedItem : "";
			ApplicationSettings.GetInstance()[LIST_RANKING_PRINTER] = printerName;
			// Setting DialogResult closes a form that was shown with ShowDialog.
			this.DialogResult = DialogResult.OK;
		}
		#endregion
	}
}
