/*
 * A modal dialog that edits a tournament's list of award conditions. Each award has a title, an
 * optional age range, an optional gender and a rank range. Execute fills the list box with clones
 * of the tournament's awards, so edits made in the dialog reach the tournament only when it closes
 * with OK, by replacing the tournament's whole Awards collection. Selecting a list item copies
 * that award into the edit fields through ModelToView. The add and modify buttons copy the fields
 * back into an award through ViewToModel.
 */
namespace TimeMeasurementMan.View
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using global::TimeMeasurementMan.Model;

	/// <summary>
	/// EntryAwards の概要の説明です。
	/// </summary>
	public class EntryAwards : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by ListModelToView so that addButton_Click can pass the tournament to each new Award
		/// it creates.
		/// </summary>
		private Tournament tournament = null;
		private System.Windows.Forms.ListBox awardsListBox;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button modifyButton;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox useAgeCheckBox;
		private System.Windows.Forms.TextBox ageFromTextBox;
		private System.Windows.Forms.Label ageTermLabel;
		private System.Windows.Forms.TextBox ageToTextBox;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox useGenderCheckBox;
		private System.Windows.Forms.RadioButton maleRadioButton;
		private System.Windows.Forms.RadioButton femaleRadioButton;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox rankFromTextBox;
		private System.Windows.Forms.TextBox rankToTextBox;
		private System.Windows.Forms.Label rankTermLabel;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox titleTextBox;
		/// <summary>
		/// The award that the edit fields belong to: the selected list item, or a new award during
		/// an add. It is null after loading or deleting.
		/// </summary>
		private Award currentAward = null;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EntryAwards()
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
			// Only managed designer components are released here, and only on an explicit Dispose;
			// base.Dispose runs in both cases.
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
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EntryAwards));
			this.awardsListBox = new System.Windows.Forms.ListBox();
			this.addButton = new System.Windows.Forms.Button();
			this.modifyButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.rankToTextBox = new System.Windows.Forms.TextBox();
			this.rankTermLabel = new System.Windows.Forms.Label();
			this.rankFromTextBox = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.femaleRadioButton = new System.Windows.Forms.RadioButton();
			this.maleRadioButton = new System.Windows.Forms.RadioButton();
			this.useGenderCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ageToTextBox = new System.Windows.Forms.TextBox();
			this.ageTermLabel = new System.Windows.Forms.Label();
			this.ageFromTextBox = new System.Windows.Forms.TextBox();
			this.useAgeCheckBox = new System.Windows.Forms.CheckBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// awardsListBox
			// 
			this.awardsListBox.ItemHeight = 21;
			this.awardsListBox.Location = new System.Drawing.Point(8, 8);
			this.awardsListBox.Name = "awardsListBox";
			this.awardsListBox.Size = new System.Drawing.Size(280, 382);
			this.awardsListBox.TabIndex = 0;
			this.awardsListBox.SelectedIndexChanged += new System.EventHandler(this.awardsListBox_SelectedIndexChanged);
			// 
			// addButton
			// 
			this.addButton.Location = new System.Drawing.Point(296, 80);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(132, 28);
			this.addButton.TabIndex = 1;
			this.addButton.Text = "← 追加(&A)";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// modifyButton
			// 
			this.modifyButton.Enabled = false;
			this.modifyButton.Location = new System.Drawing.Point(296, 120);
			this.modifyButton.Name = "modifyButton";
			this.modifyButton.Size = new System.Drawing.Size(132, 28);
			this.modifyButton.TabIndex = 2;
			this.modifyButton.Text = "← 修正(&M)";
			this.modifyButton.Click += new System.EventHandler(this.modifyButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Enabled = false;
			this.deleteButton.Location = new System.Drawing.Point(296, 168);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(132, 28);
			this.deleteButton.TabIndex = 3;
			this.deleteButton.Text = "削除(&D)";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.titleTextBox);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.groupBox4);
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Location = new System.Drawing.Point(440, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 304);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "表彰条件";
			// 
			// titleTextBox
			// 
			this.titleTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.titleTextBox.Location = new System.Drawing.Point(88, 32);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(248, 29);
			this.titleTextBox.TabIndex = 1;
			this.titleTextBox.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "タイトル:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.rankToTextBox);
			this.groupBox4.Controls.Add(this.rankTermLabel);
			this.groupBox4.Controls.Add(this.rankFromTextBox);
			this.groupBox4.Location = new System.Drawing.Point(8, 224);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(328, 72);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "順位条件";
			// 
			// rankToTextBox
			// 
			this.rankToTextBox.AutoSize = false;
			this.rankToTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.rankToTextBox.Location = new System.Drawing.Point(96, 32);
			this.rankToTextBox.Name = "rankToTextBox";
			this.rankToTextBox.Size = new System.Drawing.Size(60, 30);
			this.rankToTextBox.TabIndex = 6;
			this.rankToTextBox.Text = "";
			this.rankToTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NumericTextBox_Validating);
			// 
			// rankTermLabel
			// 
			this.rankTermLabel.Location = new System.Drawing.Point(72, 32);
			this.rankTermLabel.Name = "rankTermLabel";
			this.rankTermLabel.Size = new System.Drawing.Size(20, 30);
			this.rankTermLabel.TabIndex = 5;
			this.rankTermLabel.Text = "～";
			this.rankTermLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rankFromTextBox
			// 
			this.rankFromTextBox.AutoSize = false;
			this.rankFromTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.rankFromTextBox.Location = new System.Drawing.Point(8, 32);
			this.rankFromTextBox.Name = "rankFromTextBox";
			this.rankFromTextBox.Size = new System.Drawing.Size(60, 30);
			this.rankFromTextBox.TabIndex = 4;
			this.rankFromTextBox.Text = "";
			this.rankFromTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NumericTextBox_Validating);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.femaleRadioButton);
			this.groupBox3.Controls.Add(this.maleRadioButton);
			this.groupBox3.Controls.Add(this.useGenderCheckBox);
			this.groupBox3.Location = new System.Drawing.Point(8, 144);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(328, 72);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "性別条件";
			// 
			// femaleRadioButton
			// 
			this.femaleRadioButton.Enabled = false;
			this.femaleRadioButton.Location = new System.Drawing.Point(208, 32);
			this.femaleRadioButton.Name = "femaleRadioButton";
			this.femaleRadioButton.Size = new System.Drawing.Size(72, 30);
			this.femaleRadioButton.TabIndex = 3;
			this.femaleRadioButton.TabStop = true;
			this.femaleRadioButton.Text = "女性";
			// 
			// maleRadioButton
			// 
			this.maleRadioButton.Enabled = false;
			this.maleRadioButton.Location = new System.Drawing.Point(128, 32);
			this.maleRadioButton.Name = "maleRadioButton";
			this.maleRadioButton.Size = new System.Drawing.Size(72, 30);
			this.maleRadioButton.TabIndex = 2;
			this.maleRadioButton.TabStop = true;
			this.maleRadioButton.Text = "男性";
			// 
			// useGenderCheckBox
			// 
			this.useGenderCheckBox.Location = new System.Drawing.Point(8, 32);
			this.useGenderCheckBox.Name = "useGenderCheckBox";
			this.useGenderCheckBox.Size = new System.Drawing.Size(112, 30);
			this.useGenderCheckBox.TabIndex = 1;
			this.useGenderCheckBox.Text = "使用する";
			this.useGenderCheckBox.Click += new System.EventHandler(this.useGenderCheckBox_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.ageToTextBox);
			this.groupBox2.Controls.Add(this.ageTermLabel);
			this.groupBox2.Controls.Add(this.ageFromTextBox);
			this.groupBox2.Controls.Add(this.useAgeCheckBox);
			this.groupBox2.Location = new System.Drawing.Point(8, 72);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(328, 64);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "年齢条件";
			// 
			// ageToTextBox
			// 
			this.ageToTextBox.AutoSize = false;
			this.ageToTextBox.Enabled = false;
			this.ageToTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ageToTextBox.Location = new System.Drawing.Point(216, 24);
			this.ageToTextBox.Name = "ageToTextBox";
			this.ageToTextBox.Size = new System.Drawing.Size(60, 30);
			this.ageToTextBox.TabIndex = 3;
			this.ageToTextBox.Text = "";
			this.ageToTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NumericTextBox_Validating);
			// 
			// ageTermLabel
			// 
			this.ageTermLabel.Enabled = false;
			this.ageTermLabel.Location = new System.Drawing.Point(192, 24);
			this.ageTermLabel.Name = "ageTermLabel";
			this.ageTermLabel.Size = new System.Drawing.Size(20, 30);
			this.ageTermLabel.TabIndex = 2;
			this.ageTermLabel.Text = "～";
			this.ageTermLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ageFromTextBox
			// 
			this.ageFromTextBox.AutoSize = false;
			this.ageFromTextBox.Enabled = false;
			this.ageFromTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ageFromTextBox.Location = new System.Drawing.Point(128, 24);
			this.ageFromTextBox.Name = "ageFromTextBox";
			this.ageFromTextBox.Size = new System.Drawing.Size(60, 30);
			this.ageFromTextBox.TabIndex = 1;
			this.ageFromTextBox.Text = "";
			this.ageFromTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NumericTextBox_Validating);
			// 
			// useAgeCheckBox
			// 
			this.useAgeCheckBox.Location = new System.Drawing.Point(8, 24);
			this.useAgeCheckBox.Name = "useAgeCheckBox";
			this.useAgeCheckBox.Size = new System.Drawing.Size(112, 30);
			this.useAgeCheckBox.TabIndex = 0;
			this.useAgeCheckBox.Text = "使用する";
			this.useAgeCheckBox.Click += new System.EventHandler(this.useAgeCheckBox_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(680, 408);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(104, 28);
			this.cancelButton.TabIndex = 22;
			this.cancelButton.Text = "キャンセル(&C)";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(568, 408);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(104, 28);
			this.okButton.TabIndex = 21;
			this.okButton.Text = "&OK";
			// 
			// EntryAwards
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 22);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(794, 447);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.modifyButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.awardsListBox);
			this.Font = new System.Drawing.Font("MS UI Gothic", 16F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EntryAwards";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "表彰条件設定";
			this.Load += new System.EventHandler(this.EntryAwards_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EntryAwards_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EntryAwards_KeyPress);
			this.groupBox1.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// ロード時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EntryAwards_Load(object sender, System.EventArgs e)
		{
			// Starts with an empty, mostly disabled editor, because no list item is selected yet.
			ClearView();
		}

		#region マスター依存ロジック

		/// <summary>
		/// 大会モデルのデータをビューのリストに設定する。
		/// </summary>
		/// <param name="tournament">大会モデル</param>
		private void ListModelToView(Tournament tournament)
		{
			// Kept so that awards created later are constructed against the same tournament.
			this.tournament = tournament;

			this.awardsListBox.Items.Clear();
			for (int i=0; i<tournament.Awards.Count; i++)
			{
				Award award = (Award)tournament.Awards[i];
				// Clones are listed so that edits made in the dialog leave the tournament's own
				// awards untouched if the user cancels.
				this.awardsListBox.Items.Add(award.Clone());
			}

			// Nothing is selected after a refill, so both buttons and currentAward are reset to
			// match.
			this.modifyButton.Enabled = false;
			this.deleteButton.Enabled = false;
			currentAward = null;
		}

		/// <summary>
		/// ビューのリストのデータを大会モデルに設定する。
		/// </summary>
		/// <param name="tournament">大会モデル</param>
		private void ListViewToModel(Tournament tournament)
		{
			// The collection is replaced as a whole, so list order, additions and deletions all
			// carry over to the tournament.
			tournament.Awards.Clear();
			for (int i=0; i<this.awardsListBox.Items.Count; i++)
			{
				tournament.Awards.Add(this.awardsListBox.Items[i]);
			}
		}

		#endregion

		/// <summary>
		/// 大会モデルのデータをビューに設定する。
		/// </summary>
		/// <param name="index">リスト項目番号</param>
		private void ModelToView(int index)
		{
			// A SelectedIndex of -1, meaning no selection, only disables the buttons and leaves
			// the fields as they are.
			if ((index < 0) || (index >= this.awardsListBox.Items.Count))
			{
				this.modifyButton.Enabled = false;
				this.deleteButton.Enabled = false;
				return;
			}

			this.modifyButton.Enabled = true;
			// The first award can be edited but not deleted or renamed: both its delete button and
			// its title box are disabled when the index is 0.
			this.deleteButton.Enabled = (index > 0);
			currentAward = (Award)this.awardsListBox.Items[index];
			this.titleTextBox.Text = currentAward.Title;
			this.titleTextBox.Enabled = (index > 0);
			this.useAgeCheckBox.Checked = currentAward.UseAge;
			// A stored 0 means the bound is unset and is shown as an empty box. ViewToModel turns
			// an empty box back into 0.
			this.ageFromTextBox.Text = (currentAward.AgeFrom > 0) ? currentAward.AgeFrom.ToString() : "";
			this.ageToTextBox.Text = (currentAward.AgeTo > 0) ? currentAward.AgeTo.ToString() : "";
			this.ageFromTextBox.Enabled = currentAward.UseAge;
			this.ageToTextBox.Enabled = currentAward.UseAge;
			this.ageTermLabel.Enabled = currentAward.UseAge;
			this.useGenderCheckBox.Checked = currentAward.UseGender;
			if (currentAward.Gender.Equals(Gender.Male))
			{
				this.maleRadioButton.Checked = true;
			}
			else if (currentAward.Gender.Equals(Gender.Female))
			{
				this.femaleRadioButton.Checked = true;
			}
			else
			{
				// For Gender.unknown both options are cleared, so ViewToModel will write unknown
				// again unless the user picks one.
				this.maleRadioButton.Checked = false;
				this.femaleRadioButton.Checked = false;
			}
			this.maleRadioButton.Enabled = currentAward.UseGender;
			this.femaleRadioButton.Enabled = currentAward.UseGender;
			this.rankFromTextBox.Text = (currentAward.RankFrom > 0) ? currentAward.RankFrom.ToString() : "";
			this.rankToTextBox.Text = (currentAward.RankTo > 0) ? currentAward.RankTo.ToString() : "";
		}

		/// <summary>
		/// ビューのデータを大会モデルに設定する。
		/// </summary>
		private void ViewToModel()
		{
			this.currentAward.Title = this.titleTextBox.Text;
			this.currentAward.UseAge = this.useAgeCheckBox.Checked;
			// The Validating handler has already rejected text that cannot be parsed, so Parse
			// here should see only empty or numeric text. For example, "  " becomes 0 and "65"
			// becomes 65.
			this.currentAward.AgeFrom = (ushort)((this.ageFromTextBox.Text.Trim().Length > 0) ? UInt16.Parse(this.ageFromTextBox.Text) : 0);
			this.currentAward.AgeTo = (ushort)((this.ageToTextBox.Text.Trim().Length > 0) ? UInt16.Parse(this.ageToTextBox.Text) : 0);
			this.currentAward.UseGender = this.useGenderCheckBox.Checked;
			// Male wins if both were somehow checked. With neither checked, the gender becomes
			// unknown.
			if (this.maleRadioButton.Checked)
			{
				this.currentAward.Gender = Gender.Male;	
			}
			else if (this.femaleRadioButton.Checked)
			{
				this.currentAward.Gender = Gender.Female;
			}
			else
			{
				this.currentAward.Gender = Gender.unknown;
			}
			this.currentAward.RankFrom = (uint)((this.rankFromTextBox.Text.Trim().Length > 0) ? UInt32.Parse(this.rankFromTextBox.Text) : 0);
			this.currentAward.RankTo = (uint)((this.rankToTextBox.Text.Trim().Length > 0) ? UInt32.Parse(this.rankToTextBox.Text) : 0);
		}

		/// <summary>
		/// ビューをクリアする。
		/// </summary>
		private void ClearView()
		{
			this.titleTextBox.Text = "";
			this.titleTextBox.Enabled = true;
			this.useAgeCheckBox.Checked = false;
			this.ageFromTextBox.Enabled = false;
			this.ageToTextBox.Enabled = false;
			this.ageFromTextBox.Text = "";
			this.ageToTextBox.Text = "";
			this.ageTermLabel.Enabled = false;
			this.useGenderCheckBox.Checked = false;
			this.maleRadioButton.Checked = false;
			this.femaleRadioButton.Checked = false;
			this.maleRadioButton.Enabled = false;
			this.femaleRadioButton.Enabled = false;
			this.rankFromTextBox.Text = "";
			this.rankToTextBox.Text = "";
			// The delete button is not touched here; the callers disable it themselves.
			this.modifyButton.Enabled = false;
		}

		/// <summary>
		/// 表彰条件設定ダイアログを実行する。
		/// </summary>
		/// <param name="tournament">大会モデル</param>
		/// <returns>true：OKで登録された場合、false：キャンセル</returns>
		public static bool Execute(Tournament tournament)
		{
			EntryAwards dialog = new EntryAwards();

			// The list must be filled before ShowDialog, because the Load handler clears only the
			// edit fields.
			dialog.ListModelToView(tournament);
			bool ret = (dialog.ShowDialog() == DialogResult.OK);
			if (ret)
			{
				// The model is written only on OK. On Cancel the tournament keeps its awards,
				// because the list held clones.
				dialog.ListViewToModel(tournament);
			}
			dialog.Dispose();

			return ret;

		}

		/// <summary>
		/// リスト項目選択変更時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void awardsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.ModelToView(this.awardsListBox.SelectedIndex);
		}

		/// <summary>
		/// 入力値検証(数値)時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NumericTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox ctrl = sender as TextBox;
			if (ctrl.Text.Trim().Length > 0)
			{
				try
				{
					// Age boxes accept the UInt16 range (0 to 65535) and rank boxes the UInt32
					// range, matching the types ViewToModel stores.
					if (ctrl == this.ageFromTextBox || ctrl == this.ageToTextBox)
						UInt16.Parse(ctrl.Text.Trim());
					else
						UInt32.Parse(ctrl.Text.Trim());
				}
				catch (System.SystemException) // 書式違い・桁あふれ
				{
					// Cancelling keeps focus in the box until the text parses. Both
					// FormatException, as for "abc", and OverflowException, as for "70000" in an
					// age box, land here.
					e.Cancel = true;
					MessageBox.Show("数値しか入力できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// 追加ボタンクリック時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void addButton_Click(object sender, System.EventArgs e)
		{
			// The fields are read into a fresh award, so an add never changes the award that is
			// currently selected.
			this.currentAward = new Award(this.tournament);
			this.ViewToModel();

			//同一名チェック
			string title = this.currentAward.Title;
			// A duplicate is detected by comparing each item's ToString() with the new title. On a
			// match nothing is added.
			for (int i=0; i<this.awardsListBox.Items.Count; i++)
			{
				string item = this.awardsListBox.Items[i].ToString();
				if (item.Equals(title))
				{
					MessageBox.Show(string.Format("既に\"{0}\"と同名の表彰条件が登録されています。", title), "表彰条件追加", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}

			// Selecting the new index raises SelectedIndexChanged, which reloads the fields and
			// enables modify and delete for the new award.
			this.awardsListBox.SelectedIndex = this.awardsListBox.Items.Add(this.currentAward);
		}

		/// <summary>
		/// 修正ボタンクリック時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void modifyButton_Click(object sender, System.EventArgs e)
		{
			// currentAward is the list item object itself, so ViewToModel changes that item in
			// place.
			this.ViewToModel();
			this.awardsListBox.Items[this.awardsListBox.SelectedIndex] = this.currentAward; //クローンが作りなおされてしまうので再セット
			this.ClearView();
		}

		/// <summary>
		/// 削除ボタンクリック時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void deleteButton_Click(object sender, System.EventArgs e)
		{
			// Guards against a click when nothing is selected, since RemoveAt(-1) would throw.
			if (this.awardsListBox.SelectedIndex < 0)
			{
				return;
			}

			if (MessageBox.Show("選択されている表彰条件を削除します。よろしいですか?", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				this.awardsListBox.Items.RemoveAt(this.awardsListBox.SelectedIndex);
				currentAward = null;
				this.deleteButton.Enabled = false;
				this.ClearView();
			}
		}

		/// <summary>
		/// 年齢条件使用チェックボックスクリック時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void useAgeCheckBox_Click(object sender, System.EventArgs e)
		{
			// Only the enabled state follows the checkbox. Values already typed stay and are saved
			// even when the age condition is off.
			this.ageFromTextBox.Enabled = this.useAgeCheckBox.Checked;
			this.ageToTextBox.Enabled = this.useAgeCheckBox.Checked;
			this.ageTermLabel.Enabled = this.useAgeCheckBox.Checked;
		}

		/// <summary>
		/// 性別条件使用チェックボックスクリック時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void useGenderCheckBox_Click(object sender, System.EventArgs e)
		{
			this.maleRadioButton.Enabled = this.useGenderCheckBox.Checked;
			this.femaleRadioButton.Enabled = this.useGenderCheckBox.Checked;
		}

		/// <summary>
		/// KeyDown時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EntryAwards_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see Enter first. Enter moves focus to the next control,
			// Shift+Enter to the previous one, and Ctrl+Enter is left alone.
			if (e.KeyCode == Keys.Enter && !e.Control)
			{
				this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
			}
		}

		/// <summary>
		/// KeyPress時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EntryAwards_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Marks the Enter character as handled so the focused control does not also act on it
			// after KeyDown has moved focus.
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}
	}
}
