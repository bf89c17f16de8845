/*
 * Shows a small tool window that lists goal times still waiting for a bib, together with the bib
 * currently being typed. UpdateTime rebuilds the list from the tournament's lap times past the
 * finished count. It then shows the window near the bottom of the main form, or hides it when
 * nothing is waiting or timing has not started. Key events in this window are passed to the main
 * form's handlers, so typing works in either window. MainForm must be set for positioning and key
 * forwarding, and without it those steps are skipped.
 */
using System.Drawing;
using System.Windows.Forms;

using TimeMeasurementMan.Model;

namespace TimeMeasurementMan.View
{
	/// <summary>
	/// ゼッケン入力待ちのゴールタイム一覧です。
	/// </summary>
	public class ListGoalTimeForm : System.Windows.Forms.Form
	{
		private global::TimeMeasurementMan.TimeMeasurementMan mainForm;
		private System.Windows.Forms.Panel bibPanel;
		private System.Windows.Forms.Label bibTitleLabel;
		private System.Windows.Forms.Label bibLabel;
		private System.Windows.Forms.ListView goalTimeListView;
		private System.Windows.Forms.ColumnHeader rankColumnHeader;
		private System.Windows.Forms.ColumnHeader timeColumnHeader;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ListGoalTimeForm()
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

		/// <summary>
		/// 表示時にメイン画面からフォーカスを奪わないようにします。
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.bibPanel = new System.Windows.Forms.Panel();
			this.bibLabel = new System.Windows.Forms.Label();
			this.bibTitleLabel = new System.Windows.Forms.Label();
			this.goalTimeListView = new System.Windows.Forms.ListView();
			this.rankColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.timeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.bibPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// bibPanel
			// 
			this.bibPanel.Controls.Add(this.bibLabel);
			this.bibPanel.Controls.Add(this.bibTitleLabel);
			this.bibPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.bibPanel.Location = new System.Drawing.Point(0, 0);
			this.bibPanel.Name = "bibPanel";
			this.bibPanel.Size = new System.Drawing.Size(320, 48);
			this.bibPanel.TabIndex = 0;
			// 
			// bibLabel
			// 
			this.bibLabel.BackColor = System.Drawing.Color.Black;
			this.bibLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bibLabel.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bibLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(247)), ((System.Byte)(249)));
			this.bibLabel.Location = new System.Drawing.Point(136, 0);
			this.bibLabel.Name = "bibLabel";
			this.bibLabel.Size = new System.Drawing.Size(184, 48);
			this.bibLabel.TabIndex = 1;
			this.bibLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bibTitleLabel
			// 
			this.bibTitleLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.bibTitleLabel.Location = new System.Drawing.Point(0, 0);
			this.bibTitleLabel.Name = "bibTitleLabel";
			this.bibTitleLabel.Size = new System.Drawing.Size(136, 48);
			this.bibTitleLabel.TabIndex = 0;
			this.bibTitleLabel.Text = "ｾﾞｯｹﾝ入力:";
			this.bibTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// goalTimeListView
			// 
			this.goalTimeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.rankColumnHeader,
			this.timeColumnHeader});
			this.goalTimeListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.goalTimeListView.FullRowSelect = true;
			this.goalTimeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.goalTimeListView.Location = new System.Drawing.Point(0, 48);
			this.goalTimeListView.MultiSelect = false;
			this.goalTimeListView.Name = "goalTimeListView";
			this.goalTimeListView.Size = new System.Drawing.Size(320, 200);
			this.goalTimeListView.TabIndex = 1;
			this.goalTimeListView.View = System.Windows.Forms.View.Details;
			// 
			// rankColumnHeader
			// 
			this.rankColumnHeader.Text = "順位";
			this.rankColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.rankColumnHeader.Width = 100;
			// 
			// timeColumnHeader
			// 
			this.timeColumnHeader.Text = "タイム";
			this.timeColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.timeColumnHeader.Width = 196;
			// 
			// ListGoalTimeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 21);
			this.ClientSize = new System.Drawing.Size(320, 248);
			this.ControlBox = false;
			this.Controls.Add(this.goalTimeListView);
			this.Controls.Add(this.bibPanel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ListGoalTimeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ゼッケン入力待ち";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListGoalTimeForm_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ListGoalTimeForm_KeyPress);
			this.bibPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// 入力中のゼッケンを表示する。
		/// </summary>
		public void UpdateBib(string bib)
		{
			this.bibLabel.Text = bib;
		}

		/// <summary>
		/// ゼッケン入力待ちのタイムを表示する。入力待ちがなければ (計測中でなければ) 隠す。
		/// </summary>
		/// <param name="nextRank">先頭のタイムの順位</param>
		public void UpdateTime(int nextRank, Tournament tournament, DisplaySetting displaySetting)
		{
			int first = tournament.CountFinishAthletes();
			int count = tournament.CountLapTimes();

			this.goalTimeListView.BeginUpdate();
			try
			{
				this.goalTimeListView.Items.Clear();
				// Rows cover lap-time indices first through count − 1, and their ranks count up
				// from nextRank. For example, first = 5 and nextRank = 6 give ranks 6, 7 and so on
				// for lap times 5, 6 and so on.
				for (int i = first; i < count; i++)
				{
					ListViewItem item = new ListViewItem((nextRank + i - first).ToString());
					item.SubItems.Add(displaySetting.TimeText(tournament.LapTimes(i), true));
					this.goalTimeListView.Items.Add(item);
				}
			}
			finally
			{
				this.goalTimeListView.EndUpdate();
			}

			if (count > first && tournament.Started)
			{
				// The window is positioned only when it becomes visible, so later updates leave an
				// already shown window where it is.
				if (!this.Visible)
				{
					if (this.mainForm != null)
					{
						this.Left = (this.mainForm.Width - this.Width) / 2 + this.mainForm.Left;
						// Centres the window horizontally on the main form and puts its bottom
						// edge 48 pixels above the main form's bottom edge.
						this.Top = this.mainForm.Top + this.mainForm.Height - this.Height - 48;
					}
					this.Show();
					if (this.mainForm != null)
					{
						// Hands activation back to the main form so that keyboard input keeps
						// going there after the list appears.
						this.mainForm.Activate();
					}
				}
			}
			else
			{
				this.Hide();
			}
		}
		#endregion

		#region Event handlers
		private void ListGoalTimeForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.mainForm != null)
			{
				this.mainForm.TimeMeasurementMan_KeyDown(sender, e);
			}
		}

		private void ListGoalTimeForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (this.mainForm != null)
			{
				this.mainForm.TimeMeasurementMan_KeyPress(sender, e);
			}
		}
		#endregion

		#region プロパティ
		public global::TimeMeasurementMan.TimeMeasurementMan MainForm
		{
			get{ return mainForm; }
			set{ mainForm = value; }
		}
		#endregion
	}
}
