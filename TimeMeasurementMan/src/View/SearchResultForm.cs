/*
 * Lists the athletes matched by a search in a modal dialog and lets the user edit the selected
 * one. Execute reports an empty result with a message box and returns. Otherwise it fills the
 * dialog's fields, calls ModelToView to build one row per athlete in list order, and shows the
 * dialog. Row indices match indices in the athletes list, and EditSelectedAthlete relies on this
 * to find the athlete and to replace its row. In personal report mode the time column is removed
 * and rows carry no time cell.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using TimeMeasurementMan.Model;

namespace TimeMeasurementMan.View
{
	/// <summary>
	/// 参加者検索の結果一覧です。
	/// </summary>
	public class SearchResultForm : System.Windows.Forms.Form
	{
		private ArrayList athletes;
		private bool personalReportMode;
		private UpdateAthlete update;
		private Tournament tournament;
		private DisplaySetting displaySetting;
		private PostalCodes postalCodes;

		private System.Windows.Forms.ListView resultListView;
		private System.Windows.Forms.ColumnHeader bibColumnHeader;
		private System.Windows.Forms.ColumnHeader nameColumnHeader;
		private System.Windows.Forms.ColumnHeader readNameColumnHeader;
		private System.Windows.Forms.ColumnHeader ageColumnHeader;
		private System.Windows.Forms.ColumnHeader genderColumnHeader;
		private System.Windows.Forms.ColumnHeader timeColumnHeader;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.Button closeButton;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SearchResultForm()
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
			this.resultListView = new System.Windows.Forms.ListView();
			this.bibColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.readNameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ageColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.genderColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.timeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.editButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// resultListView
			// 
			this.resultListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.bibColumnHeader,
			this.nameColumnHeader,
			this.readNameColumnHeader,
			this.ageColumnHeader,
			this.genderColumnHeader,
			this.timeColumnHeader});
			this.resultListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resultListView.FullRowSelect = true;
			this.resultListView.GridLines = true;
			this.resultListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.resultListView.HideSelection = false;
			this.resultListView.Location = new System.Drawing.Point(0, 0);
			this.resultListView.MultiSelect = false;
			this.resultListView.Name = "resultListView";
			this.resultListView.Size = new System.Drawing.Size(760, 320);
			this.resultListView.TabIndex = 0;
			this.resultListView.View = System.Windows.Forms.View.Details;
			this.resultListView.DoubleClick += new System.EventHandler(this.resultListView_DoubleClick);
			// 
			// bibColumnHeader
			// 
			this.bibColumnHeader.Text = "ｾﾞｯｹﾝ";
			this.bibColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.bibColumnHeader.Width = 80;
			// 
			// nameColumnHeader
			// 
			this.nameColumnHeader.Text = "氏名";
			this.nameColumnHeader.Width = 200;
			// 
			// readNameColumnHeader
			// 
			this.readNameColumnHeader.Text = "ふりがな";
			this.readNameColumnHeader.Width = 200;
			// 
			// ageColumnHeader
			// 
			this.ageColumnHeader.Text = "年齢";
			this.ageColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ageColumnHeader.Width = 70;
			// 
			// genderColumnHeader
			// 
			this.genderColumnHeader.Text = "性別";
			this.genderColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.genderColumnHeader.Width = 70;
			// 
			// timeColumnHeader
			// 
			this.timeColumnHeader.Text = "タイム";
			this.timeColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.timeColumnHeader.Width = 130;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.closeButton);
			this.panel1.Controls.Add(this.editButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 320);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(760, 48);
			this.panel1.TabIndex = 1;
			// 
			// editButton
			// 
			this.editButton.Location = new System.Drawing.Point(8, 8);
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(104, 32);
			this.editButton.TabIndex = 0;
			this.editButton.Text = "修正(&E)...";
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(648, 8);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(104, 32);
			this.closeButton.TabIndex = 1;
			this.closeButton.Text = "閉じる(&C)";
			// 
			// SearchResultForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 22);
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(760, 368);
			this.Controls.Add(this.resultListView);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 16F);
			this.MinimizeBox = false;
			this.Name = "SearchResultForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "検索結果";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Private methods
		private ListViewItem CreateItem(Athlete athlete)
		{
			ListViewItem item = new ListViewItem(athlete.Bib.ToString());
			item.SubItems.Add(athlete.FullName);
			// Joins the family and given readings with a space, and Trim drops that space when one
			// part is empty. For example, "yamada" and "" give "yamada".
			item.SubItems.Add(string.Format("{0} {1}", athlete.ReadFamilyName, athlete.ReadGivenName).Trim());
			item.SubItems.Add(athlete.Age.ToString());
			item.SubItems.Add(athlete.GenderText);
			// The time cell is added only in the mode that keeps the time column, so each row has
			// as many cells as there are columns.
			if (!this.personalReportMode)
			{
				item.SubItems.Add(this.TimeText(athlete));
			}
			return item;
		}

		private string TimeText(Athlete athlete)
		{
			// Only finished athletes get a formatted time. Retired athletes get a fixed label, and
			// every other status gets a dash.
			switch (athlete.Status)
			{
				case AthleteStatus.Finish:
					return this.displaySetting.TimeText(athlete.Time, false);
				case AthleteStatus.Retire:
					return "ﾘﾀｲｱ";
				default:
					return "-";
			}
		}

		private void ModelToView()
		{
			if (this.personalReportMode)
			{
				// Removing the column here matches CreateItem leaving out the time cell in this
				// mode.
				this.resultListView.Columns.Remove(this.timeColumnHeader);
			}

			this.resultListView.BeginUpdate();
			try
			{
				for (int i = 0; i < this.athletes.Count; i++)
				{
					this.resultListView.Items.Add(this.CreateItem((Athlete)this.athletes[i]));
				}
			}
			finally
			{
				this.resultListView.EndUpdate();
			}

			if (this.resultListView.Items.Count > 0)
			{
				// Pre-selecting the first row lets the edit button or Enter-free double-click work
				// at once, and HideSelection = false keeps that row highlighted.
				this.resultListView.Items[0].Selected = true;
			}
		}

		private void EditSelectedAthlete()
		{
			if (this.resultListView.SelectedIndices.Count < 1) return;

			int index = this.resultListView.SelectedIndices[0];
			Athlete athlete = (Athlete)this.athletes[index];

			// After the editor closes, the row is rebuilt from the same athlete object to show its
			// current values. The new item starts unselected, so the selection is restored on it.
			EntryAthlete.Execute(this.update, this.tournament, athlete, this.postalCodes);
			this.resultListView.Items[index] = this.CreateItem(athlete);
			this.resultListView.Items[index].Selected = true;
		}
		#endregion

		#region Event handlers
		private void editButton_Click(object sender, System.EventArgs e)
		{
			this.EditSelectedAthlete();
		}

		private void resultListView_DoubleClick(object sender, System.EventArgs e)
		{
			this.EditSelectedAthlete();
		}
		#endregion

		#region Class methods
		/// <summary>
		/// 検索結果を表示する。
		/// </summary>
		/// <param name="athletes">該当した参加者</param>
		/// <param name="personalReportMode">true: エントリー (タイムを表示しない)</param>
		/// <param name="displaySetting">タイムの表示形式 (null なら既定の形式)</param>
		public static void Execute(ArrayList athletes, bool personalReportMode, UpdateAthlete update, Tournament tournament, DisplaySetting displaySetting, PostalCodes postalCodes)
		{
			if (athletes.Count < 1)
			{
				MessageBox.Show("該当する参加者はいません。", "検索結果", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			using (SearchResultForm dialog = new SearchResultForm())
			{
				dialog.athletes = athletes;
				dialog.personalReportMode = personalReportMode;
				dialog.update = update;
				dialog.tournament = tournament;
				// A null displaySetting is replaced by a default one because TimeText calls it for
				// finished athletes.
				dialog.displaySetting = displaySetting != null ? displaySetting : new DisplaySetting();
				dialog.postalCodes = postalCodes;
				dialog.ModelToView();
				dialog.ShowDialog();
			}
		}
		#endregion
	}
}
