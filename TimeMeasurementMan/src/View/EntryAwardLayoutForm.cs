/*
 * Runs a modal dialog for editing an award-certificate print layout: paper size and orientation,
 * printer settings, and a list of positioned print items. Execute hands in the layout, tournament
 * and display setting, shows the form, and on OK writes the view back into the caller's layout. On
 * load, the combo boxes are filled from enums, then Clear pushes the layout into the controls.
 * Paired ModelToView/ViewToModel methods convert between the models and the controls. Printer
 * settings have no controls of their own, so they live in private fields that the printer dialog
 * updates.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using VBReport.XlsReportCtrl;
using TimeMeasurementMan.Control;
using TimeMeasurementMan.Model;

namespace TimeMeasurementMan.View
{
	// 表彰状印刷レイアウト設定
	public class EntryAwardLayoutForm : System.Windows.Forms.Form
	{
		public EntryAwardLayoutForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		// 明示的なリソース解放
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

		// 状態
		// -----
		// layout				表彰状印刷レイアウト
		// tournament			大会
		// printerName			プリンタ名
		// colorMode			カラーモード
		// duplex				両面印刷
		// printerResolutionKind	プリンタ解像度種類
		// printerResolutionX		プリンタ解像度X 読み込み
		// printerResolutionY		プリンタ解像度Y 紙送り
		// paperSource				用紙トレイ
		// copies					部数
		// font						フォント

		private AwardLayoutSetting layout;
		/// <summary>
		/// Supplies the preview's title and sample athlete; Execute sets it before the form is
		/// shown.
		/// </summary>
		private Tournament tournament;
		/// <summary>
		/// Formats the fixed sample time shown in the preview.
		/// </summary>
		private DisplaySetting displaySetting;
		/// <summary>
		/// Printer fields have no controls; ModelToView loads them from the layout,
		/// setupPrinterButton_Click replaces them, and ViewToModel copies them back.
		/// </summary>
		private string printerName;
		private bool colorMode;
		private System.Drawing.Printing.Duplex duplex;
		private System.Drawing.Printing.PrinterResolutionKind printerResolutionKind;
		private int printerResolutionX;
		private int printerResolutionY;
		private string paperSource;
		private short copies;
		/// <summary>
		/// Font of the item being edited; ModelToView(AwardLayoutItem) rebuilds it, the font dialog
		/// replaces it, and ViewToModel(AwardLayoutItem) reads it.
		/// </summary>
		private Font font;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox paperSizeComboBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox itemListBox;
		private System.Windows.Forms.Button appendButton;
		private System.Windows.Forms.Button modifyButton;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox printItemTypeComboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textTextBox;
		private System.Windows.Forms.TextBox fontTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox leftTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox heightTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox widthTextBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox horzAlignComboBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox vertAlignComboBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox fitCheckBox;
		private System.Windows.Forms.ComboBox orientationComboBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.TextBox topTextBox;
		private System.Windows.Forms.Button setupPrinterButton;
		private System.Windows.Forms.ComboBox paperLandscapeComboBox;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.Button previewButton;
		private System.Windows.Forms.Button selectFontButton;
		private System.Windows.Forms.Button importLayoutButton;
		private System.Windows.Forms.ComboBox conditionComboBox;
		private System.Windows.Forms.Label label12;
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EntryAwardLayoutForm));
			this.label1 = new System.Windows.Forms.Label();
			this.paperSizeComboBox = new System.Windows.Forms.ComboBox();
			this.setupPrinterButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.conditionComboBox = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.orientationComboBox = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.fitCheckBox = new System.Windows.Forms.CheckBox();
			this.vertAlignComboBox = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.horzAlignComboBox = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.heightTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.widthTextBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.topTextBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.leftTextBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.selectFontButton = new System.Windows.Forms.Button();
			this.fontTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.printItemTypeComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.removeButton = new System.Windows.Forms.Button();
			this.modifyButton = new System.Windows.Forms.Button();
			this.appendButton = new System.Windows.Forms.Button();
			this.itemListBox = new System.Windows.Forms.ListBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.paperLandscapeComboBox = new System.Windows.Forms.ComboBox();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.previewButton = new System.Windows.Forms.Button();
			this.importLayoutButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "用紙サイズ:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// paperSizeComboBox
			// 
			this.paperSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.paperSizeComboBox.Items.AddRange(new object[] {
																															"A4",
																															"B5"});
			this.paperSizeComboBox.Location = new System.Drawing.Point(120, 8);
			this.paperSizeComboBox.Name = "paperSizeComboBox";
			this.paperSizeComboBox.Size = new System.Drawing.Size(100, 29);
			this.paperSizeComboBox.TabIndex = 1;
			// 
			// setupPrinterButton
			// 
			this.setupPrinterButton.Location = new System.Drawing.Point(296, 8);
			this.setupPrinterButton.Name = "setupPrinterButton";
			this.setupPrinterButton.Size = new System.Drawing.Size(160, 30);
			this.setupPrinterButton.TabIndex = 2;
			this.setupPrinterButton.Text = "プリンタ設定(&R)";
			this.setupPrinterButton.Click += new System.EventHandler(this.setupPrinterButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																														 this.conditionComboBox,
																														 this.label12,
																														 this.orientationComboBox,
																														 this.label11,
																														 this.fitCheckBox,
																														 this.vertAlignComboBox,
																														 this.label10,
																														 this.horzAlignComboBox,
																														 this.label9,
																														 this.groupBox2,
																														 this.selectFontButton,
																														 this.fontTextBox,
																														 this.label4,
																														 this.textTextBox,
																														 this.label3,
																														 this.printItemTypeComboBox,
																														 this.label2,
																														 this.removeButton,
																														 this.modifyButton,
																														 this.appendButton,
																														 this.itemListBox});
			this.groupBox1.Location = new System.Drawing.Point(8, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(776, 424);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "印刷項目";
			// 
			// conditionComboBox
			// 
			this.conditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.conditionComboBox.Items.AddRange(new object[] {
																													 "横",
																													 "縦",
																													 "反時計回りに90度",
																													 "時計回りに90度"});
			this.conditionComboBox.Location = new System.Drawing.Point(536, 388);
			this.conditionComboBox.Name = "conditionComboBox";
			this.conditionComboBox.Size = new System.Drawing.Size(232, 29);
			this.conditionComboBox.TabIndex = 20;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(408, 388);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(128, 30);
			this.label12.TabIndex = 19;
			this.label12.Text = "印刷条件:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// orientationComboBox
			// 
			this.orientationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.orientationComboBox.Items.AddRange(new object[] {
																														 "横",
																														 "縦",
																														 "反時計回りに90度",
																														 "時計回りに90度"});
			this.orientationComboBox.Location = new System.Drawing.Point(536, 320);
			this.orientationComboBox.Name = "orientationComboBox";
			this.orientationComboBox.Size = new System.Drawing.Size(232, 29);
			this.orientationComboBox.TabIndex = 18;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(408, 320);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(128, 30);
			this.label11.TabIndex = 17;
			this.label11.Text = "方向:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fitCheckBox
			// 
			this.fitCheckBox.Location = new System.Drawing.Point(408, 356);
			this.fitCheckBox.Name = "fitCheckBox";
			this.fitCheckBox.Size = new System.Drawing.Size(360, 30);
			this.fitCheckBox.TabIndex = 16;
			this.fitCheckBox.Text = "縮小して全体を表示する";
			// 
			// vertAlignComboBox
			// 
			this.vertAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.vertAlignComboBox.Items.AddRange(new object[] {
																													 "上詰め",
																													 "中央揃え",
																													 "下詰め",
																													 "両端揃え",
																													 "均等割り付け"});
			this.vertAlignComboBox.Location = new System.Drawing.Point(536, 284);
			this.vertAlignComboBox.Name = "vertAlignComboBox";
			this.vertAlignComboBox.Size = new System.Drawing.Size(232, 29);
			this.vertAlignComboBox.TabIndex = 15;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(408, 284);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(128, 30);
			this.label10.TabIndex = 14;
			this.label10.Text = "縦位置:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// horzAlignComboBox
			// 
			this.horzAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.horzAlignComboBox.Items.AddRange(new object[] {
																													 "左詰め",
																													 "中央揃え",
																													 "右詰め",
																													 "両端揃え",
																													 "均等割り付け"});
			this.horzAlignComboBox.Location = new System.Drawing.Point(536, 248);
			this.horzAlignComboBox.Name = "horzAlignComboBox";
			this.horzAlignComboBox.Size = new System.Drawing.Size(232, 29);
			this.horzAlignComboBox.TabIndex = 13;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(408, 248);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(128, 30);
			this.label9.TabIndex = 12;
			this.label9.Text = "横位置:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																														this.heightTextBox,
																														this.label7,
																														this.widthTextBox,
																														this.label8,
																														this.topTextBox,
																														this.label6,
																														this.leftTextBox,
																														this.label5});
			this.groupBox2.Location = new System.Drawing.Point(408, 136);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(360, 104);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "位置 [mm]";
			// 
			// heightTextBox
			// 
			this.heightTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.heightTextBox.Location = new System.Drawing.Point(240, 64);
			this.heightTextBox.Name = "heightTextBox";
			this.heightTextBox.Size = new System.Drawing.Size(112, 29);
			this.heightTextBox.TabIndex = 15;
			this.heightTextBox.Text = "";
			this.heightTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NumericTextBox_Validating);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(184, 64);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 30);
			this.label7.TabIndex = 14;
			this.label7.Text = "高さ:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// widthTextBox
			// 
			this.widthTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.widthTextBox.Location = new System.Drawing.Point(64, 64);
			this.widthTextBox.Name = "widthTextBox";
			this.widthTextBox.Size = new System.Drawing.Size(112, 29);
			this.widthTextBox.TabIndex = 13;
			this.widthTextBox.Text = "";
			this.widthTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NumericTextBox_Validating);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 64);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 30);
			this.label8.TabIndex = 12;
			this.label8.Text = "幅:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// topTextBox
			// 
			this.topTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.topTextBox.Location = new System.Drawing.Point(240, 28);
			this.topTextBox.Name = "topTextBox";
			this.topTextBox.Size = new System.Drawing.Size(112, 29);
			this.topTextBox.TabIndex = 11;
			this.topTextBox.Text = "";
			this.topTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NumericTextBox_Validating);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(184, 28);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 30);
			this.label6.TabIndex = 10;
			this.label6.Text = "上端:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// leftTextBox
			// 
			this.leftTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.leftTextBox.Location = new System.Drawing.Point(64, 28);
			this.leftTextBox.Name = "leftTextBox";
			this.leftTextBox.Size = new System.Drawing.Size(112, 29);
			this.leftTextBox.TabIndex = 9;
			this.leftTextBox.Text = "";
			this.leftTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NumericTextBox_Validating);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 28);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 30);
			this.label5.TabIndex = 8;
			this.label5.Text = "左端:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// selectFontButton
			// 
			this.selectFontButton.Location = new System.Drawing.Point(736, 100);
			this.selectFontButton.Name = "selectFontButton";
			this.selectFontButton.Size = new System.Drawing.Size(30, 30);
			this.selectFontButton.TabIndex = 10;
			this.selectFontButton.Text = "...";
			this.selectFontButton.Click += new System.EventHandler(this.selectFontButton_Click);
			// 
			// fontTextBox
			// 
			this.fontTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.fontTextBox.Location = new System.Drawing.Point(536, 100);
			this.fontTextBox.Name = "fontTextBox";
			this.fontTextBox.ReadOnly = true;
			this.fontTextBox.Size = new System.Drawing.Size(200, 29);
			this.fontTextBox.TabIndex = 9;
			this.fontTextBox.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(408, 100);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 30);
			this.label4.TabIndex = 8;
			this.label4.Text = "フォント:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textTextBox
			// 
			this.textTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.textTextBox.Location = new System.Drawing.Point(536, 64);
			this.textTextBox.Name = "textTextBox";
			this.textTextBox.Size = new System.Drawing.Size(232, 29);
			this.textTextBox.TabIndex = 7;
			this.textTextBox.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(408, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 30);
			this.label3.TabIndex = 6;
			this.label3.Text = "印刷文字列:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// printItemTypeComboBox
			// 
			this.printItemTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.printItemTypeComboBox.Location = new System.Drawing.Point(536, 28);
			this.printItemTypeComboBox.Name = "printItemTypeComboBox";
			this.printItemTypeComboBox.Size = new System.Drawing.Size(232, 29);
			this.printItemTypeComboBox.TabIndex = 5;
			this.printItemTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.printItemTypeComboBox_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(408, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 30);
			this.label2.TabIndex = 4;
			this.label2.Text = "印刷内容:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// removeButton
			// 
			this.removeButton.Enabled = false;
			this.removeButton.Location = new System.Drawing.Point(272, 152);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(128, 28);
			this.removeButton.TabIndex = 3;
			this.removeButton.TabStop = false;
			this.removeButton.Text = "削除(&D)";
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// modifyButton
			// 
			this.modifyButton.Enabled = false;
			this.modifyButton.Location = new System.Drawing.Point(272, 104);
			this.modifyButton.Name = "modifyButton";
			this.modifyButton.Size = new System.Drawing.Size(128, 28);
			this.modifyButton.TabIndex = 2;
			this.modifyButton.TabStop = false;
			this.modifyButton.Text = "← 修正(&M)";
			this.modifyButton.Click += new System.EventHandler(this.modifyButton_Click);
			// 
			// appendButton
			// 
			this.appendButton.Location = new System.Drawing.Point(272, 64);
			this.appendButton.Name = "appendButton";
			this.appendButton.Size = new System.Drawing.Size(128, 28);
			this.appendButton.TabIndex = 1;
			this.appendButton.TabStop = false;
			this.appendButton.Text = "← 追加(&A)";
			this.appendButton.Click += new System.EventHandler(this.appendButton_Click);
			// 
			// itemListBox
			// 
			this.itemListBox.ItemHeight = 21;
			this.itemListBox.Location = new System.Drawing.Point(8, 28);
			this.itemListBox.Name = "itemListBox";
			this.itemListBox.Size = new System.Drawing.Size(256, 382);
			this.itemListBox.TabIndex = 0;
			this.itemListBox.SelectedIndexChanged += new System.EventHandler(this.itemListBox_SelectedIndexChanged);
			// 
			// cancelButton
			// 
			this.cancelButton.CausesValidation = false;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(680, 480);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(104, 28);
			this.cancelButton.TabIndex = 29;
			this.cancelButton.Text = "キャンセル(&C)";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(568, 480);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(104, 28);
			this.okButton.TabIndex = 28;
			this.okButton.Text = "&OK";
			// 
			// paperLandscapeComboBox
			// 
			this.paperLandscapeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.paperLandscapeComboBox.Items.AddRange(new object[] {
																																"縦",
																																"横"});
			this.paperLandscapeComboBox.Location = new System.Drawing.Point(224, 8);
			this.paperLandscapeComboBox.Name = "paperLandscapeComboBox";
			this.paperLandscapeComboBox.Size = new System.Drawing.Size(64, 29);
			this.paperLandscapeComboBox.TabIndex = 30;
			// 
			// previewButton
			// 
			this.previewButton.Location = new System.Drawing.Point(464, 8);
			this.previewButton.Name = "previewButton";
			this.previewButton.Size = new System.Drawing.Size(144, 30);
			this.previewButton.TabIndex = 31;
			this.previewButton.Text = "プレビュー(&V)...";
			this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
			// 
			// importLayoutButton
			// 
			this.importLayoutButton.Location = new System.Drawing.Point(8, 480);
			this.importLayoutButton.Name = "importLayoutButton";
			this.importLayoutButton.Size = new System.Drawing.Size(336, 28);
			this.importLayoutButton.TabIndex = 32;
			this.importLayoutButton.Text = "他のファイルから設定を読み込む(&L)...";
			this.importLayoutButton.Click += new System.EventHandler(this.importLayoutButton_Click);
			// 
			// EntryAwardLayoutForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 22);
			this.ClientSize = new System.Drawing.Size(792, 517);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																													this.previewButton,
																													this.paperLandscapeComboBox,
																													this.cancelButton,
																													this.okButton,
																													this.groupBox1,
																													this.setupPrinterButton,
																													this.paperSizeComboBox,
																													this.label1,
																													this.importLayoutButton});
			this.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EntryAwardLayoutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "表彰状印刷レイアウト設定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EntryAwardLayoutForm_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EntryAwardLayoutForm_KeyPress);
			this.Load += new System.EventHandler(this.EntryAwardLayoutForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// フォーム読み込みイベント
		private void EntryAwardLayoutForm_Load(object sender, System.EventArgs e)
		{
			// 印刷アイテムタイプ
			PrintItemTypeFormatter formatter = new PrintItemTypeFormatter();
			// Items are added in enum order, because the selected index is later cast straight
			// back to PrintItemType; this holds only while the enum values equal their positions.
			PrintItemType[] types =
				(PrintItemType[]) Enum.GetValues(typeof (PrintItemType));
			printItemTypeComboBox.Items.Clear();
			for( int i = 0; i < types.Length; i++ )
			{
				printItemTypeComboBox.Items.Add(string.Format(formatter, "{0}", types[i]));
			}
			// 表彰条件
			PrintItemCondition[] conditions =
				(PrintItemCondition[])Enum.GetValues(typeof(PrintItemCondition));
			// Replaces the designer's entries with PrintItemCondition names; the mappings in
			// ModelToView and ViewToModel expect indices 0–5 in the order Ever, Award1Exists …
			// Award5Exists.
			conditionComboBox.Items.Clear();
			for( int i = 0; i < conditions.Length; i++ )
			{
				conditionComboBox.Items.Add(string.Format(formatter, "{0}", conditions[i]));
			}

			// Must follow the filling of the combo boxes, because ModelToView sets SelectedIndex
			// on them.
			Clear();
		}

		private void setupPrinterButton_Click(object sender, System.EventArgs e)
		{
			// レイアウトをビューからモデルに変換
			AwardLayoutSetting model = new AwardLayoutSetting();
			// Builds a model from the current view so the printer dialog opens with the settings
			// now on screen.
			ViewToModel(model);

			// プリンタを設定する
			VBReport.XlsReportCtrl.XlsReportCtrl printer = new VBReport.XlsReportCtrl.XlsReportCtrl();
			model.SetupPrinter(printer);

			// The fields change only when SetPrinter returns true; otherwise the earlier printer
			// settings stay as they were.
			if( printer.Option.SetPrinter(true, printer.Printer.Name) )
			{
				printerName = printer.Printer.Name;
				colorMode = printer.Printer.ColorMode;
				copies = printer.Printer.Copies;
				duplex = printer.Printer.Duplex;
				paperSource = printer.Printer.PaperSource.SourceName;
				printerResolutionKind = printer.Printer.PrinterResolution.Kind;
				printerResolutionX = printer.Printer.PrinterResolution.X;
				// A Y resolution of 0 falls back to X, e.g. X=600, Y=0 stores 600 for both.
				printerResolutionY =
					(printer.Printer.PrinterResolution.Y != 0) ?
					printer.Printer.PrinterResolution.Y :
					printer.Printer.PrinterResolution.X;
			}
			printer.Dispose();
		}

		private void previewButton_Click(object sender, System.EventArgs e)
		{
			VBReport.XlsReportCtrl.XlsReportCtrl report = new VBReport.XlsReportCtrl.XlsReportCtrl();

			// レイアウトをビューからモデルに変換
			AwardLayoutSetting model = new AwardLayoutSetting();
			ViewToModel(model);

			// サンプルアスリート
			Athlete athlete;
			// Uses the tournament's first athlete when there is one; otherwise it builds a
			// fictitious sample person so the preview still has data.
			if( tournament.CountAthletes() > 0 )
			{
				// 最初のプレイヤーを使用
				athlete = tournament.Athletes(0);
			}
			else
			{
				// 架空の人
				athlete = new Athlete();
				athlete.FamilyName = "見本";
				athlete.GivenName = "一郎";
				athlete.ReadFamilyName = "みほん";
				athlete.ReadGivenName = "いちろう";
				athlete.Domicile.PostalCode = "123-4567";
				athlete.Domicile.Address1 = "東京都架空区見本町1-2-3";
				athlete.Domicile.Address2 = "見本ビル203";
				athlete.Bib = 57;
				athlete.BirthDate = new DateTime(1963, 5, 2);
				athlete.BloodType = BloodType.A_Positive;
				athlete.Gender = Gender.Male;
			}
			
			// The workbook is created before SetupPrinter and Execute write into the report.
			report.Start.Create(xlVersion.xlVersion97);
			model.SetupPrinter(report);

			// Prints with a fixed sample time of 2:53:22 and nulls for the two following
			// arguments.
			model.Execute(report, athlete, tournament.Title,
				displaySetting.TimeText(new TimeSpan(2, 53, 22), true),
				null, null, false);

			// Any exception thrown by the preview window is caught and ignored, so a failed
			// preview leaves the dialog open.
			report.CtrlMode = xlCtrlMode.xlPrintPreView;
			try
			{
				report.Out.PreView();
			}
			catch
			{
			}
		}

		private void itemListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = itemListBox.SelectedIndex;
			// The selected item drives the editor fields, and modify and remove are enabled only
			// while an item is selected.
			if( index >= 0 )
			{
				ModelToView((AwardLayoutItem) itemListBox.Items[index]);
				modifyButton.Enabled = true;
				removeButton.Enabled = true;
			}
			else
			{
				// A null item makes ModelToView show the defaults of a new AwardLayoutItem.
				ModelToView((AwardLayoutItem) null);
				modifyButton.Enabled = false;
				removeButton.Enabled = false;
			}
		}

		private void appendButton_Click(object sender, System.EventArgs e)
		{
			AwardLayoutItem item = new AwardLayoutItem();
			ViewToModel(item);
			// Selecting the new entry raises SelectedIndexChanged, which reloads the editor from
			// it and enables modify and remove.
			itemListBox.SelectedIndex = itemListBox.Items.Add(item);
		}

		private void modifyButton_Click(object sender, System.EventArgs e)
		{
			int index = itemListBox.SelectedIndex;
			if( index >= 0 )
			{
				// Writes the editor fields into the same object the list box holds, so the change
				// reaches the layout through ViewToModel on OK.
				ViewToModel((AwardLayoutItem) itemListBox.Items[index]);
			}
		}

		private void removeButton_Click(object sender, System.EventArgs e)
		{
			int index = itemListBox.SelectedIndex;
			if( index >= 0 &&
				MessageBox.Show(
				"選択されている項目を削除します。よろしいですか?",
				"削除確認",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2) == DialogResult.Yes )
			{
				// The editor is reset and both buttons are disabled, leaving nothing for modify or
				// remove to act on.
				itemListBox.Items.RemoveAt(index);
				ModelToView((AwardLayoutItem) null);
				modifyButton.Enabled = false;
				removeButton.Enabled = false;
			}
		}

		private void printItemTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index is cast straight to the enum; the text box is enabled only for Text items,
			// and ViewToModel copies the text only for that type.
			PrintItemType itemType = (PrintItemType) printItemTypeComboBox.SelectedIndex;
			textTextBox.Enabled = (itemType == PrintItemType.Text);
		}

		private void NumericTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double value;
			// Parses with the current culture; cancelling keeps focus in the box until it holds a
			// number, while the Cancel button can still close the dialog because its
			// CausesValidation is false.
			if( !double.TryParse(((TextBox) sender).Text, out value) )
			{
				e.Cancel = true;
				MessageBox.Show("数値しか入力できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void selectFontButton_Click(object sender, System.EventArgs e)
		{
			// The dialog opens on the current font, and the font changes only on OK.
			fontDialog.Font = font;
			if( fontDialog.ShowDialog() == DialogResult.OK )
			{
				font = fontDialog.Font;
				fontTextBox.Text = FontToString(font);
			}
		}

		private string FontToString(Font font)
		{
			// Gives, for example, "MS UI Gothic 16pt".
			return string.Format("{0} {1}pt", font.Name, font.Size);
		}

		private void Clear()
		{
			// Reloads the whole layout, then blanks the editor to a default item.
			ModelToView(layout);
			ModelToView((AwardLayoutItem) null);
		}

		private void ModelToView(AwardLayoutSetting model)
		{
			// モデルが存在しなければ作成する
			if( model == null )
			{
				// A null layout is shown as the defaults of a new AwardLayoutSetting.
				model = new AwardLayoutSetting();
			}

			// プリンタ設定
			printerName = model.PrinterName;
			colorMode = model.ColorMode;
			duplex = model.Duplex;
			printerResolutionKind = model.PrinterResolutionKind;
			printerResolutionX = model.PrinterResolutionX;
			printerResolutionY = model.PrinterResolutionY;
			paperSource = model.PaperSource;
			copies = model.Copies;

			// 用紙メディア設定
			paperSizeComboBox.SelectedIndex =
				(model.PaperSize == PaperSize.B5) ? 1 : 0;
			paperLandscapeComboBox.SelectedIndex =
				(model.PaperLandscape) ? 1 : 0;

			// 印刷項目リスト
			itemListBox.Items.Clear();
			for( int i = 0; i < model.Items.Count; i++ )
			{
				// The list box holds what Clone returns for each item, not the layout's own
				// entries.
				itemListBox.Items.Add(((AwardLayoutItem) model.Items[i]).Clone());
			}
		}

		private void ModelToView(AwardLayoutItem model)
		{
			// 印刷内容
			if( model == null )
			{
				model = new AwardLayoutItem();
			}

			// フォント設定
			FontStyle fontStyle =
				(((model.FontStyle & xlFontStyle.xlFontStyleBold) != 0) ? FontStyle.Bold : FontStyle.Regular) |
				(((model.FontStyle & xlFontStyle.xlFontStyleItalic) != 0) ? FontStyle.Italic : FontStyle.Regular) |
				(((model.FontStyle & xlFontStyle.xlFontStyleStrikeout) != 0) ? FontStyle.Strikeout : FontStyle.Regular) |
				((model.UnderLine == xlFontULine.xlULineSingle) ? FontStyle.Underline : FontStyle.Regular);
			// Builds the font style from the item's bold, italic and strikeout flags; only single
			// underline maps to FontStyle.Underline.
			font = new Font(model.FontName, (float) model.FontPoint, fontStyle);

			// 印刷項目タイプ
			printItemTypeComboBox.SelectedIndex = (int) model.PrintItemType;

			// 印刷文字列
			textTextBox.Text = model.Text;

			// フォント
			fontTextBox.Text = FontToString(font);

			// 位置X
			leftTextBox.Text = model.Left.ToString();

			// 位置Y
			topTextBox.Text = model.Top.ToString();

			// 幅
			widthTextBox.Text = model.Width.ToString();

			// 高さ
			heightTextBox.Text = model.Height.ToString();

			// 横位置
			horzAlignComboBox.SelectedIndex =
				(model.HorzAlign == xlPosHorz.xlPosHorzLeft) ? 0 :
				(model.HorzAlign == xlPosHorz.xlPosHorzCenter) ? 1 :
				(model.HorzAlign == xlPosHorz.xlPosHorzRight) ? 2 :
				(model.HorzAlign == xlPosHorz.xlPosHorzJustify) ? 3 :
				(model.HorzAlign == xlPosHorz.xlPosHorzSpaceBetween) ? 4 : 0;
			
			// 縦位置
			vertAlignComboBox.SelectedIndex =
				(model.VertAlign == xlPosVert.xlPosVertTop) ? 0 :
				(model.VertAlign == xlPosVert.xlPosVertCenter) ? 1 :
				(model.VertAlign == xlPosVert.xlPosVertBottom) ? 2 :
				(model.VertAlign == xlPosVert.xlPosVertJustify) ? 3 :
				(model.VertAlign == xlPosVert.xlPosVertSpaceBetween) ? 4 : 0;

			// 方向
			orientationComboBox.SelectedIndex =
				(model.Orientation == xlPosTurn.xlPosOff) ? 0 :
				(model.Orientation == xlPosTurn.xlPosOn) ? 1 :
				(model.Orientation == xlPosTurn.xlPosLeft) ? 2 :
				(model.Orientation == xlPosTurn.xlPosRight) ? 3 : 0;

			// 表示モード
			fitCheckBox.Checked = model.Fit;

			// 印刷処理再利用条件
			conditionComboBox.SelectedIndex =
				(model.Condition == PrintItemCondition.Ever) ? 0 :
				(model.Condition == PrintItemCondition.Award1Exists) ? 1 :
				(model.Condition == PrintItemCondition.Award2Exists) ? 2 :
				(model.Condition == PrintItemCondition.Award3Exists) ? 3 :
				(model.Condition == PrintItemCondition.Award4Exists) ? 4 :
				(model.Condition == PrintItemCondition.Award5Exists) ? 5 : 0;
		}

		/// <summary>
		/// Unlike the item version, this assumes a non-null model.
		/// </summary>
		private void ViewToModel(AwardLayoutSetting model)
		{
			// プリンタ設定
			model.PrinterName = printerName;
			model.ColorMode = colorMode;
			model.Duplex = duplex;
			model.PrinterResolutionKind = printerResolutionKind;
			model.PrinterResolutionX = printerResolutionX;
			model.PrinterResolutionY = printerResolutionY;
			model.PaperSource = paperSource;
			model.Copies = copies;

			// 用紙メディア設定
			model.PaperSize = (paperSizeComboBox.SelectedIndex == 1) ?
				PaperSize.B5 : PaperSize.A4;
			model.PaperLandscape = (paperLandscapeComboBox.SelectedIndex == 1);

			// 印刷項目
			model.Items.Clear();
			for( int i = 0; i < itemListBox.Items.Count; i++ )
			{
				// The list box objects themselves go into Items, so the model and the view share
				// these item objects.
				model.Items.Add(itemListBox.Items[i]);
			}
		}

		private void ViewToModel(AwardLayoutItem model)
		{
			// With no item there is nothing to fill, so it returns.
			if( model == null ) return;

			// 印刷タイプ
			model.PrintItemType = (PrintItemType) printItemTypeComboBox.SelectedIndex;

			// 印刷文字列
			if( model.PrintItemType == PrintItemType.Text )
			{
				// For other types, the item keeps whatever text it had before.
				model.Text = textTextBox.Text;
			}

			// フォント
			model.FontName = font.Name;
			model.FontPoint = font.Size;
			model.FontStyle =
				(font.Bold ? xlFontStyle.xlFontStyleBold : xlFontStyle.xlFontStyleRegular) |
				(font.Italic ? xlFontStyle.xlFontStyleItalic : xlFontStyle.xlFontStyleRegular) |
				(font.Strikeout ? xlFontStyle.xlFontStyleStrikeout : xlFontStyle.xlFontStyleRegular);
			// Any underline in the font is stored as single underline.
			model.UnderLine = font.Underline ? xlFontULine.xlULineSingle : xlFontULine.xlULineNone;

			// 左
			model.Left = double.Parse(leftTextBox.Text);

			// 上
			model.Top = double.Parse(topTextBox.Text);

			// 幅
			model.Width = double.Parse(widthTextBox.Text);

			// 高さ
			model.Height = double.Parse(heightTextBox.Text);

			// 横寄せ
			model.HorzAlign =
				(horzAlignComboBox.SelectedIndex == 0) ? xlPosHorz.xlPosHorzLeft :
				(horzAlignComboBox.SelectedIndex == 1) ? xlPosHorz.xlPosHorzCenter :
				(horzAlignComboBox.SelectedIndex == 2) ? xlPosHorz.xlPosHorzRight :
				(horzAlignComboBox.SelectedIndex == 3) ? xlPosHorz.xlPosHorzJustify :
				(horzAlignComboBox.SelectedIndex == 4) ? xlPosHorz.xlPosHorzSpaceBetween :
				xlPosHorz.xlPosHorzLeft;

			// 縦寄せ
			model.VertAlign =
				(vertAlignComboBox.SelectedIndex == 0) ? xlPosVert.xlPosVertTop :
				(vertAlignComboBox.SelectedIndex == 1) ? xlPosVert.xlPosVertCenter :
				(vertAlignComboBox.SelectedIndex == 2) ? xlPosVert.xlPosVertBottom :
				(vertAlignComboBox.SelectedIndex == 3) ? xlPosVert.xlPosVertJustify :
				(vertAlignComboBox.SelectedIndex == 4) ? xlPosVert.xlPosVertSpaceBetween :
				xlPosVert.xlPosVertTop;

			// 方向
			model.Orientation =
				(orientationComboBox.SelectedIndex == 0) ? xlPosTurn.xlPosOff :
				(orientationComboBox.SelectedIndex == 1) ? xlPosTurn.xlPosOn :
				(orientationComboBox.SelectedIndex == 2) ? xlPosTurn.xlPosLeft :
				(orientationComboBox.SelectedIndex == 3) ? xlPosTurn.xlPosRight :
				xlPosTurn.xlPosOff;

			// 印刷方法
			model.Fit = fitCheckBox.Checked;

			// 印刷処理再利用条件
			model.Condition =
				(conditionComboBox.SelectedIndex == 0) ? PrintItemCondition.Ever :
				(conditionComboBox.SelectedIndex == 1) ? PrintItemCondition.Award1Exists :
				(conditionComboBox.SelectedIndex == 2) ? PrintItemCondition.Award2Exists :
				(conditionComboBox.SelectedIndex == 3) ? PrintItemCondition.Award3Exists :
				(conditionComboBox.SelectedIndex == 4) ? PrintItemCondition.Award4Exists :
				(conditionComboBox.SelectedIndex == 5) ? PrintItemCondition.Award5Exists :
				PrintItemCondition.Ever;
		}

		/// <summary>
		/// Returns true only on OK, after writing the view into the caller's layout object; on
		/// Cancel the caller's layout is left untouched.
		/// </summary>
		public static bool Execute(AwardLayoutSetting layout, Tournament tournament, DisplaySetting displaySetting)
		{
			EntryAwardLayoutForm form = new EntryAwardLayoutForm();
			
			// 設定を反映
			form.layout = layout;
			form.tournament = tournament;
			form.displaySetting = displaySetting;
			
			// ShowDialog raises Load, so the fields above must be set before this call.
			bool ret = (form.ShowDialog() == DialogResult.OK);
			if( ret )
			{
				// 設定を保存
				form.ViewToModel(layout);
			}
			form.Dispose();
			return ret;
		}

		/// <summary>
		/// Lets the user pick a .tmm file, or any file, and load its layout into the dialog.
		/// </summary>
		private void importLayoutButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.AddExtension = true;
			openFileDialog.CheckFileExists = true;
			openFileDialog.DefaultExt = "tmm";
			openFileDialog.Filter =
				"快測計太くんファイル(*.tmm)|*.tmm|" +
				"すべてのファイル|*.*";
			openFileDialog.Multiselect = false;

			if( openFileDialog.ShowDialog() == DialogResult.OK )
			{
				LoadTournament(openFileDialog.FileName);
			}
		}

		/// <summary>
		/// Reads only the layout part of a file into the view.
		/// </summary>
		private void LoadTournament(string fileName)
		{
			// The wait cursor is restored in finally, even if loading throws.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Replaces the field with a fresh setting; the caller's layout object is unchanged
				// until Execute writes the view into it on OK.
				layout = new AwardLayoutSetting();
				// Passes null for the two middle arguments and the new setting as the target.
				TournamentFileIO.LoadFromFile(fileName, null, null, layout);
				// Reloads the view from the imported layout, dropping the items currently in the
				// list.
				Clear();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void EntryAwardLayoutForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter moves focus like Tab, Shift+Enter moves backwards, and Ctrl+Enter is left
			// alone; KeyPreview lets the form see the key first.
			if( e.KeyCode == Keys.Return && (e.Control == false) )
			{
				SelectNextControl(
					ActiveControl,
					!e.Shift,
					true,
					true,
					true);
			}
		}

		private void EntryAwardLayoutForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( e.KeyChar == '\r' )
			{
				// Marks the carriage-return character as handled so that controls do not also
				// process Enter after the focus move.
				e.Handled = true;
			}
		}
	}
}
