/*
 * Modal dialog that creates a new athlete or edits an existing one. Execute gives the dialog the
 * tournament, the athlete and the postal code table. When editing, it fills the fields through
 * ModelToView, shows the dialog, and returns an athlete only on OK. okButton_Click checks that the
 * bib is positive and unused and that the birth date parses, then copies the fields through
 * ViewToModel. Leaving the postal code box looks up an address. The athlete is not added to the
 * tournament here; it is only returned.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using TimeMeasurementMan.Model;

namespace TimeMeasurementMan.View
{
	/// <summary>
	/// 参加者の登録・修正ダイアログです。
	/// </summary>
	public class EntryAthlete : System.Windows.Forms.Form
	{
		private const string BIRTH_DATE_FORMAT = "yyyy/MM/dd";
		/// <summary>
		/// Input uses single M and d, so a month typed as 04 or as 4 both parse, while display
		/// always pads to two digits.
		/// </summary>
		private const string BIRTH_DATE_INPUT_FORMAT = "yyyy/M/d";

		private Tournament tournament;
		private Athlete athlete;
		private PostalCodes postalCodes;
		/// <summary>
		/// Holds the last code that was looked up, so leaving the box without changing it does not
		/// overwrite an address the user edited.
		/// </summary>
		private string lastPostalCode = "";

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label bibLabel;
		private System.Windows.Forms.TextBox bibTextBox;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox familyNameTextBox;
		private System.Windows.Forms.TextBox givenNameTextBox;
		private System.Windows.Forms.Label readLabel;
		private System.Windows.Forms.TextBox readFamilyNameTextBox;
		private System.Windows.Forms.TextBox readGivenNameTextBox;
		private System.Windows.Forms.Label genderLabel;
		private System.Windows.Forms.ComboBox genderComboBox;
		private System.Windows.Forms.Label birthLabel;
		private System.Windows.Forms.TextBox birthDateTextBox;
		private System.Windows.Forms.Label postalLabel;
		private System.Windows.Forms.TextBox postalCodeTextBox;
		private System.Windows.Forms.Label address1Label;
		private System.Windows.Forms.TextBox address1TextBox;
		private System.Windows.Forms.Label address2Label;
		private System.Windows.Forms.TextBox address2TextBox;
		private System.Windows.Forms.Label phoneLabel;
		private System.Windows.Forms.TextBox phoneTextBox;
		private System.Windows.Forms.Label noteLabel;
		private System.Windows.Forms.TextBox noteTextBox;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EntryAthlete()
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
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.bibLabel = new System.Windows.Forms.Label();
			this.bibTextBox = new System.Windows.Forms.TextBox();
			this.nameLabel = new System.Windows.Forms.Label();
			this.familyNameTextBox = new System.Windows.Forms.TextBox();
			this.givenNameTextBox = new System.Windows.Forms.TextBox();
			this.readLabel = new System.Windows.Forms.Label();
			this.readFamilyNameTextBox = new System.Windows.Forms.TextBox();
			this.readGivenNameTextBox = new System.Windows.Forms.TextBox();
			this.genderLabel = new System.Windows.Forms.Label();
			this.genderComboBox = new System.Windows.Forms.ComboBox();
			this.birthLabel = new System.Windows.Forms.Label();
			this.birthDateTextBox = new System.Windows.Forms.TextBox();
			this.postalLabel = new System.Windows.Forms.Label();
			this.postalCodeTextBox = new System.Windows.Forms.TextBox();
			this.address1Label = new System.Windows.Forms.Label();
			this.address1TextBox = new System.Windows.Forms.TextBox();
			this.address2Label = new System.Windows.Forms.Label();
			this.address2TextBox = new System.Windows.Forms.TextBox();
			this.phoneLabel = new System.Windows.Forms.Label();
			this.phoneTextBox = new System.Windows.Forms.TextBox();
			this.noteLabel = new System.Windows.Forms.Label();
			this.noteTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(576, 8);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(104, 28);
			this.okButton.TabIndex = 22;
			this.okButton.Text = "&OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(576, 48);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(104, 28);
			this.cancelButton.TabIndex = 23;
			this.cancelButton.Text = "キャンセル(&C)";
			// 
			// bibLabel
			// 
			this.bibLabel.Location = new System.Drawing.Point(8, 8);
			this.bibLabel.Name = "bibLabel";
			this.bibLabel.Size = new System.Drawing.Size(136, 30);
			this.bibLabel.TabIndex = 0;
			this.bibLabel.Text = "ゼッケン:";
			this.bibLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			// nameLabel
			// 
			this.nameLabel.Location = new System.Drawing.Point(8, 46);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(136, 30);
			this.nameLabel.TabIndex = 2;
			this.nameLabel.Text = "氏名(姓, 名):";
			this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// familyNameTextBox
			// 
			this.familyNameTextBox.AutoSize = false;
			this.familyNameTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.familyNameTextBox.Location = new System.Drawing.Point(152, 46);
			this.familyNameTextBox.Name = "familyNameTextBox";
			this.familyNameTextBox.Size = new System.Drawing.Size(160, 30);
			this.familyNameTextBox.TabIndex = 3;
			this.familyNameTextBox.Text = "";
			// 
			// givenNameTextBox
			// 
			this.givenNameTextBox.AutoSize = false;
			this.givenNameTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.givenNameTextBox.Location = new System.Drawing.Point(320, 46);
			this.givenNameTextBox.Name = "givenNameTextBox";
			this.givenNameTextBox.Size = new System.Drawing.Size(160, 30);
			this.givenNameTextBox.TabIndex = 4;
			this.givenNameTextBox.Text = "";
			// 
			// readLabel
			// 
			this.readLabel.Location = new System.Drawing.Point(8, 84);
			this.readLabel.Name = "readLabel";
			this.readLabel.Size = new System.Drawing.Size(136, 30);
			this.readLabel.TabIndex = 5;
			this.readLabel.Text = "ふりがな:";
			this.readLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// readFamilyNameTextBox
			// 
			this.readFamilyNameTextBox.AutoSize = false;
			this.readFamilyNameTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.readFamilyNameTextBox.Location = new System.Drawing.Point(152, 84);
			this.readFamilyNameTextBox.Name = "readFamilyNameTextBox";
			this.readFamilyNameTextBox.Size = new System.Drawing.Size(160, 30);
			this.readFamilyNameTextBox.TabIndex = 6;
			this.readFamilyNameTextBox.Text = "";
			// 
			// readGivenNameTextBox
			// 
			this.readGivenNameTextBox.AutoSize = false;
			this.readGivenNameTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.readGivenNameTextBox.Location = new System.Drawing.Point(320, 84);
			this.readGivenNameTextBox.Name = "readGivenNameTextBox";
			this.readGivenNameTextBox.Size = new System.Drawing.Size(160, 30);
			this.readGivenNameTextBox.TabIndex = 7;
			this.readGivenNameTextBox.Text = "";
			// 
			// genderLabel
			// 
			this.genderLabel.Location = new System.Drawing.Point(8, 122);
			this.genderLabel.Name = "genderLabel";
			this.genderLabel.Size = new System.Drawing.Size(136, 30);
			this.genderLabel.TabIndex = 8;
			this.genderLabel.Text = "性別:";
			this.genderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// genderComboBox
			// 
			this.genderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.genderComboBox.Items.AddRange(new object[] {
			"",
			"男",
			"女"});
			this.genderComboBox.Location = new System.Drawing.Point(152, 122);
			this.genderComboBox.Name = "genderComboBox";
			this.genderComboBox.Size = new System.Drawing.Size(120, 30);
			this.genderComboBox.TabIndex = 9;
			// 
			// birthLabel
			// 
			this.birthLabel.Location = new System.Drawing.Point(8, 160);
			this.birthLabel.Name = "birthLabel";
			this.birthLabel.Size = new System.Drawing.Size(136, 30);
			this.birthLabel.TabIndex = 10;
			this.birthLabel.Text = "生年月日:";
			this.birthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// birthDateTextBox
			// 
			this.birthDateTextBox.AutoSize = false;
			this.birthDateTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.birthDateTextBox.Location = new System.Drawing.Point(152, 160);
			this.birthDateTextBox.Name = "birthDateTextBox";
			this.birthDateTextBox.Size = new System.Drawing.Size(160, 30);
			this.birthDateTextBox.TabIndex = 11;
			this.birthDateTextBox.Text = "";
			// 
			// postalLabel
			// 
			this.postalLabel.Location = new System.Drawing.Point(8, 198);
			this.postalLabel.Name = "postalLabel";
			this.postalLabel.Size = new System.Drawing.Size(136, 30);
			this.postalLabel.TabIndex = 12;
			this.postalLabel.Text = "郵便番号:";
			this.postalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// postalCodeTextBox
			// 
			this.postalCodeTextBox.AutoSize = false;
			this.postalCodeTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.postalCodeTextBox.Location = new System.Drawing.Point(152, 198);
			this.postalCodeTextBox.Name = "postalCodeTextBox";
			this.postalCodeTextBox.Size = new System.Drawing.Size(120, 30);
			this.postalCodeTextBox.TabIndex = 13;
			this.postalCodeTextBox.Text = "";
			this.postalCodeTextBox.Leave += new System.EventHandler(this.postalCodeTextBox_Leave);
			// 
			// address1Label
			// 
			this.address1Label.Location = new System.Drawing.Point(8, 236);
			this.address1Label.Name = "address1Label";
			this.address1Label.Size = new System.Drawing.Size(136, 30);
			this.address1Label.TabIndex = 14;
			this.address1Label.Text = "住所1:";
			this.address1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// address1TextBox
			// 
			this.address1TextBox.AutoSize = false;
			this.address1TextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.address1TextBox.Location = new System.Drawing.Point(152, 236);
			this.address1TextBox.Name = "address1TextBox";
			this.address1TextBox.Size = new System.Drawing.Size(400, 30);
			this.address1TextBox.TabIndex = 15;
			this.address1TextBox.Text = "";
			// 
			// address2Label
			// 
			this.address2Label.Location = new System.Drawing.Point(8, 274);
			this.address2Label.Name = "address2Label";
			this.address2Label.Size = new System.Drawing.Size(136, 30);
			this.address2Label.TabIndex = 16;
			this.address2Label.Text = "住所2:";
			this.address2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// address2TextBox
			// 
			this.address2TextBox.AutoSize = false;
			this.address2TextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.address2TextBox.Location = new System.Drawing.Point(152, 274);
			this.address2TextBox.Name = "address2TextBox";
			this.address2TextBox.Size = new System.Drawing.Size(400, 30);
			this.address2TextBox.TabIndex = 17;
			this.address2TextBox.Text = "";
			// 
			// phoneLabel
			// 
			this.phoneLabel.Location = new System.Drawing.Point(8, 312);
			this.phoneLabel.Name = "phoneLabel";
			this.phoneLabel.Size = new System.Drawing.Size(136, 30);
			this.phoneLabel.TabIndex = 18;
			this.phoneLabel.Text = "電話番号:";
			this.phoneLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// phoneTextBox
			// 
			this.phoneTextBox.AutoSize = false;
			this.phoneTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.phoneTextBox.Location = new System.Drawing.Point(152, 312);
			this.phoneTextBox.Name = "phoneTextBox";
			this.phoneTextBox.Size = new System.Drawing.Size(200, 30);
			this.phoneTextBox.TabIndex = 19;
			this.phoneTextBox.Text = "";
			// 
			// noteLabel
			// 
			this.noteLabel.Location = new System.Drawing.Point(8, 350);
			this.noteLabel.Name = "noteLabel";
			this.noteLabel.Size = new System.Drawing.Size(136, 30);
			this.noteLabel.TabIndex = 20;
			this.noteLabel.Text = "備考:";
			this.noteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// noteTextBox
			// 
			this.noteTextBox.AutoSize = false;
			this.noteTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.noteTextBox.Location = new System.Drawing.Point(152, 350);
			this.noteTextBox.Name = "noteTextBox";
			this.noteTextBox.Size = new System.Drawing.Size(400, 30);
			this.noteTextBox.TabIndex = 21;
			this.noteTextBox.Text = "";
			// 
			// EntryAthlete
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 22);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(688, 394);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.noteTextBox);
			this.Controls.Add(this.noteLabel);
			this.Controls.Add(this.phoneTextBox);
			this.Controls.Add(this.phoneLabel);
			this.Controls.Add(this.address2TextBox);
			this.Controls.Add(this.address2Label);
			this.Controls.Add(this.address1TextBox);
			this.Controls.Add(this.address1Label);
			this.Controls.Add(this.postalCodeTextBox);
			this.Controls.Add(this.postalLabel);
			this.Controls.Add(this.birthDateTextBox);
			this.Controls.Add(this.birthLabel);
			this.Controls.Add(this.genderComboBox);
			this.Controls.Add(this.genderLabel);
			this.Controls.Add(this.readGivenNameTextBox);
			this.Controls.Add(this.readFamilyNameTextBox);
			this.Controls.Add(this.readLabel);
			this.Controls.Add(this.givenNameTextBox);
			this.Controls.Add(this.familyNameTextBox);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.bibTextBox);
			this.Controls.Add(this.bibLabel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 16F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EntryAthlete";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "参加者登録";
			this.ResumeLayout(false);
		}
		#endregion

		#region Private methods
		private void ModelToView(Athlete athlete)
		{
			// A bib of 0 means none and is shown as an empty box.
			this.bibTextBox.Text = athlete.Bib > 0 ? athlete.Bib.ToString() : "";
			this.familyNameTextBox.Text = athlete.FamilyName;
			this.givenNameTextBox.Text = athlete.GivenName;
			this.readFamilyNameTextBox.Text = athlete.ReadFamilyName;
			this.readGivenNameTextBox.Text = athlete.ReadGivenName;

			// Combo index 1 is male, 2 is female and 0 is blank; this must match the Items order
			// and the switch in ViewToModel.
			switch (athlete.Gender)
			{
				case Gender.Male:
					this.genderComboBox.SelectedIndex = 1;
					break;
				case Gender.Female:
					this.genderComboBox.SelectedIndex = 2;
					break;
				default:
					this.genderComboBox.SelectedIndex = 0;
					break;
			}

			// DateTime.MinValue means no birth date, the same value okButton_Click passes when the
			// box is empty.
			this.birthDateTextBox.Text = athlete.BirthDate == DateTime.MinValue ? "" : athlete.BirthDate.ToString(BIRTH_DATE_FORMAT, CultureInfo.InvariantCulture);
			this.postalCodeTextBox.Text = athlete.Domicile.PostalCode;
			// Starting from the stored code means the first Leave does not replace the saved
			// address when the code is unchanged.
			this.lastPostalCode = this.postalCodeTextBox.Text;
			this.address1TextBox.Text = athlete.Domicile.Address1;
			this.address2TextBox.Text = athlete.Domicile.Address2;
			this.phoneTextBox.Text = athlete.Phone;
			this.noteTextBox.Text = athlete.Note;
		}

		/// <summary>
		/// The bib and birth date arrive already validated by okButton_Click; the other fields are
		/// copied as trimmed text.
		/// </summary>
		private void ViewToModel(Athlete athlete, uint bib, DateTime birthDate)
		{
			athlete.Bib = bib;
			athlete.FamilyName = this.familyNameTextBox.Text.Trim();
			athlete.GivenName = this.givenNameTextBox.Text.Trim();
			athlete.ReadFamilyName = this.readFamilyNameTextBox.Text.Trim();
			athlete.ReadGivenName = this.readGivenNameTextBox.Text.Trim();

			switch (this.genderComboBox.SelectedIndex)
			{
				case 1:
					athlete.Gender = Gender.Male;
					break;
				case 2:
					athlete.Gender = Gender.Female;
					break;
				default:
					athlete.Gender = Gender.unknown;
					break;
			}

			athlete.BirthDate = birthDate;
			athlete.Domicile.PostalCode = this.postalCodeTextBox.Text.Trim();
			athlete.Domicile.Address1 = this.address1TextBox.Text.Trim();
			athlete.Domicile.Address2 = this.address2TextBox.Text.Trim();
			athlete.Phone = this.phoneTextBox.Text.Trim();
			athlete.Note = this.noteTextBox.Text.Trim();
		}

		private void ShowError(System.Windows.Forms.Control control, string message)
		{
			MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			control.Focus();
		}
		#endregion

		#region Event handlers
		private void okButton_Click(object sender, System.EventArgs e)
		{
			uint bib;
			// After trimming, NumberStyles.None rejects signs and inner spaces, and 0 is rejected
			// because it means no bib.
			if (!uint.TryParse(this.bibTextBox.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out bib) || bib == 0)
			{
				this.ShowError(this.bibTextBox, "ゼッケンを数字で入力してください。");
				return;
			}

			Athlete other = this.tournament.FindAthleteByBib(bib);
			// When editing, finding the athlete's own bib is allowed; only a different athlete
			// with that bib blocks the save.
			if (other != null && other != this.athlete)
			{
				this.ShowError(this.bibTextBox, string.Format("ゼッケン {0} は既に登録されています。", bib));
				return;
			}

			DateTime birthDate = DateTime.MinValue;
			string birthDateText = this.birthDateTextBox.Text.Trim();
			// An empty box leaves birthDate at MinValue, meaning no birth date.
			if (birthDateText.Length > 0 && !DateTime.TryParseExact(birthDateText, BIRTH_DATE_INPUT_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out birthDate))
			{
				this.ShowError(this.birthDateTextBox, "生年月日は 1980/04/01 のように入力してください。");
				return;
			}

			// A new athlete is created only after validation passes; when editing, the passed
			// athlete is changed in place.
			if (this.athlete == null)
			{
				this.athlete = new Athlete();
			}
			this.ViewToModel(this.athlete, bib, birthDate);

			// Setting DialogResult closes the modal dialog; each validation failure returns
			// earlier and leaves the dialog open.
			this.DialogResult = DialogResult.OK;
		}

		private void postalCodeTextBox_Leave(object sender, System.EventArgs e)
		{
			string postalCode = this.postalCodeTextBox.Text.Trim();
			if (postalCode.Equals(this.lastPostalCode)) return;
			this.lastPostalCode = postalCode;

			// Hyphens are removed, so a code typed with a hyphen after the third digit becomes
			// seven digits.
			string code = postalCode.Replace("-", "");
			// lastPostalCode is already updated at this point, so a short code is not looked up
			// again until it changes.
			if (code.Length < 7 || this.postalCodes == null) return;

			IList found = this.postalCodes.Find(code);
			if (found.Count > 0)
			{
				// Only the first match is used, and it replaces whatever is in the first address
				// box.
				this.address1TextBox.Text = ((PostalCodeItem)found[0]).Address;
			}
		}
		#endregion

		#region Class methods
		/// <summary>
		/// 参加者を登録・修正する。
		/// </summary>
		/// <param name="update">修正後に呼び出す</param>
		/// <param name="athlete">修正する参加者 (null なら新しい参加者)</param>
		/// <returns>新しい参加者 (修正時は athlete、キャンセル時は null)</returns>
		public static Athlete Execute(UpdateAthlete update, Tournament tournament, Athlete athlete, PostalCodes postalCodes)
		{
			using (EntryAthlete dialog = new EntryAthlete())
			{
				dialog.tournament = tournament;
				dialog.athlete = athlete;
				dialog.postalCodes = postalCodes;

				if (athlete != null)
				{
					dialog.Text = "参加者修正";
					dialog.ModelToView(athlete);
				}
				else
				{
					// A new entry starts with the blank gender item selected.
					dialog.genderComboBox.SelectedIndex = 0;
				}

				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return null;
				}

				// The update callback runs only after a successful edit, not after adding a new
				// athlete.
				if (athlete != null && update != null)
				{
					update();
				}
				// This is the newly created athlete when adding, or the same object that was
				// passed in when editing.
				return dialog.athlete;
			}
		}
		#endregion
	}
}
