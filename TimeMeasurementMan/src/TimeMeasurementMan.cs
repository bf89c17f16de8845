/*
 * The main window of a race timing application. It holds one Tournament with its athletes and
 * awards, and switches between entry, timing and finished modes. During timing, Space records a
 * lap time through AddLapTime, digits build a bib number, and Enter submits that bib through
 * AddFinish. After each step the award tabs and the goal-time window are refreshed, and automatic
 * printing runs when enabled. A 10 ms timer redraws the running clock and the goal and remaining
 * counts. An isDirty flag makes New, Open and closing ask to save first. The last used file path
 * is kept in ApplicationSettings and reopened at startup, and a named mutex limits the program to
 * one instance.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

using TimeMeasurementMan.Control;
using TimeMeasurementMan.Model;
using TimeMeasurementMan.Model.Exceptions;
using TimeMeasurementMan.View;

namespace TimeMeasurementMan
{
    /// <summary>
    /// TimeMeasurementMan の概要の説明です。
    /// </summary>
    public class TimeMeasurementMan : System.Windows.Forms.Form
    {
        // アプリケーション名.
        private const string APPLICATION_TITLE = "快測計太くん";
        /// <summary>
        /// The filter concatenates APPLICATION_FILE_EXT, which is declared on the next line; C#
        /// evaluates const dependencies regardless of declaration order, so this yields a tmm entry
        /// followed by an all-files entry. Both the open and save dialogs use it.
        /// </summary>
        public const string APPLICATION_FILE_EXT_FILTER = "快測計太くんファイル(*." + APPLICATION_FILE_EXT + ")|*." + APPLICATION_FILE_EXT + "|すべてのファイル|*.*";
        public const string APPLICATION_FILE_EXT = "tmm";

        /// <summary>
        /// Key under which ApplicationSettings stores the path of the last loaded or saved
        /// tournament file. The Load handler reads it to reopen that file, and New resets it to an
        /// empty string.
        /// </summary>
        public const string APPLICATION_LAST_USE_FILE_NAME = "Application.LastFileName";

        /// <summary>
        /// Screen mode. Entry hides the timing panel and splitter. Tournament shows them and allows
        /// start and stop. Finish is set after a stop, or when a loaded file is already finished;
        /// it keeps the panel visible but disables both start and stop.
        /// </summary>
        private enum ApplicationMode
        {
            Entry
            , Tournament
            , Finish
        }

        /// <summary>
        /// Native beep played when a submitted bib number is rejected, either because no athlete
        /// has it or because AddFinish throws AlreadyEntryBibNumberError.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int MessageBeep(UInt32 n);

        /// <summary>
        /// Last text written to the clock panel and the two count labels. Each timer tick compares
        /// against these, so controls are only repainted when their text actually changes, which
        /// keeps a 10 ms tick cheap.
        /// </summary>
        private string lastDispTime;
        private string lastDispGoalAthletes;
        private string lastDispRemainAthletes;

        /// <summary>
        /// Digits typed so far during timing, at most 6 characters. Escape clears it, and so does
        /// submitting with Enter, whether or not the bib was accepted.
        /// </summary>
        private string entryBibNumber;

        /// <summary>
        /// The one tournament model every handler works on. The field is never reassigned in this
        /// class: New calls Clear on it and loading fills it in place through
        /// TournamentFileIO.LoadFromFile.
        /// </summary>
        private Tournament tournament = new Tournament();
        /// <summary>
        /// Path of the current file; an empty or blank value means untitled, which makes
        /// SaveTournament fall through to the Save As dialog.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Criteria returned by the last search dialog, passed back into EntryFilterAthlete.Execute
        /// on the next search; it stays null until a search returns criteria.
        /// </summary>
        private FilterAthlete filterAthlete;
        /// <summary>
        /// Current screen mode; besides driving control states it gates deleting from the menu and
        /// makes Stop do nothing outside Tournament mode.
        /// </summary>
        private ApplicationMode applicationMode;

        /// <summary>
        /// Postal code data loaded once in the Load handler and handed to the athlete entry and
        /// search dialogs.
        /// </summary>
        private PostalCodes postalList;

        /// <summary>
        /// Certificate layout, loaded from and saved to the tournament file together with the
        /// tournament; New resets it with Clear.
        /// </summary>
        private AwardLayoutSetting awardLayoutSetting = new AwardLayoutSetting();

        /// <summary>
        /// Display and print settings, also stored in the tournament file; they supply the clock's
        /// time format and the AutoPrint flag shown in the print mode label.
        /// </summary>
        private DisplaySetting displaySetting = new DisplaySetting();

        /// <summary>
        /// Owned secondary window showing the bib being typed and the recorded times; Resize keeps
        /// it horizontally centred over the main window.
        /// </summary>
        private ListGoalTimeForm listGoalTimeForm;

        /// <summary>
        /// Set by every edit to the tournament or its settings and cleared only by a successful
        /// load or save; ConfirmSave uses it to decide whether to prompt.
        /// </summary>
        private bool isDirty;
        /// <summary>
        /// Splitter position as a fraction of the form width, so the split keeps its proportion on
        /// resize; for example 0.5 on a 760 px wide form puts the splitter at 380 px.
        /// </summary>
        private float separateRatio = 0.5f;

        /// <summary>
        /// License singleton. Whenever IsValid() is false, every print call below passes true as
        /// its sample flag.
        /// </summary>
        private global::TimeMeasurementMan.Control.License license = global::TimeMeasurementMan.Control.License.GetInstance();

        /// <summary>
        /// InitializeComponent sets this timer's SynchronizingObject to the form, so Elapsed runs
        /// on the UI thread and may touch controls directly. It is enabled only at the end of the
        /// Load handler's setup.
        /// </summary>
        private System.Timers.Timer timer;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem fileMenuItem;
        private System.Windows.Forms.MenuItem athleteMenuItem;
        private System.Windows.Forms.MenuItem addAthleteMenuItem;
        private System.Windows.Forms.MenuItem deleteAthleteMenuItem;
        private System.Windows.Forms.MenuItem entryTournamentMenuItem;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem quitMenuItem;
        private System.Windows.Forms.MenuItem entryAwardsMenuItem;
        private System.Windows.Forms.MenuItem importCsvFileMenuItem;
        private System.Windows.Forms.MenuItem newFileMenuItem;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem saveAsFileMenuItem;
        private System.Windows.Forms.MenuItem openFileMenuItem;
        private System.Windows.Forms.MenuItem saveFileMenuItem;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem printAwardMenuItem;
        private System.Windows.Forms.MenuItem helpMenuItem;
        private System.Windows.Forms.MenuItem aboutMenuItem;
        private System.Windows.Forms.MenuItem tournamentMenuItem;
        private System.Windows.Forms.MenuItem entryModeMenuItem;
        private System.Windows.Forms.MenuItem tournamentModeMenuItem;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem startMenuItem;
        private System.Windows.Forms.MenuItem stopMenuItem;
        private System.Windows.Forms.MenuItem clearResultMenuItem;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem filterAthleteMenuItem;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem printEntriesListMenuItem;
        private System.Windows.Forms.MenuItem printAwardListMenuItem;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel timePanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label nowTournamentLabel;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label remainAthleteLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage athletesPage;
        private System.Windows.Forms.DataGrid entriesDataGrid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button editAthleteButton;
        private System.Windows.Forms.Button deleteAthleteButton;
        private System.Windows.Forms.Button addAthleteButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
        private System.Windows.Forms.Label applicationModeLabel;
        private System.Windows.Forms.Label printModeLabel;
        private System.Windows.Forms.Label tournamentTitleLabel;
        private System.Windows.Forms.Splitter splitter;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel lapTimePanel;
        private System.Windows.Forms.MenuItem enterAwardLayoutMenuItem;
        private System.Windows.Forms.MenuItem registLicenseMenuItem;
        private System.Windows.Forms.MenuItem menuItem10;
        /// <summary>
        /// Context menu attached only to the first award tab; all of its handlers act on Awards[0]
        /// and on the selected row of that tab's grid.
        /// </summary>
        private System.Windows.Forms.ContextMenu generalAwardContextMenu;
        private System.Windows.Forms.MenuItem clearPrintedMenuItem;
        private System.Windows.Forms.MenuItem cancelTimeMenuItem;
        private System.Windows.Forms.MenuItem rankUpMenuItem;
        private System.Windows.Forms.MenuItem rankDownMenuItem;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem printMenuItem;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label goalAthleteLabel;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private MenuItem setupListRankingPrinterMenuItem;
        private MenuItem printRemainsListRankingMenuItem;
        private MenuItem printAllListRankingMenuItem;
        private DataGridTextBoxColumn dataGridTextBoxColumn14;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The goal-time window is created after InitializeComponent and added as an owned form, so
        /// Windows keeps it in front of the main window and closes it with the main window.
        /// MainForm gives it a reference back to this form.
        /// </summary>
        public TimeMeasurementMan()
        {
            InitializeComponent();

            this.listGoalTimeForm = new ListGoalTimeForm();
            this.listGoalTimeForm.MainForm = this;
            this.AddOwnedForm(this.listGoalTimeForm);
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer-created components are released only on an explicit Dispose, not during
            // finalization.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimeMeasurementMan));
            this.timer = new System.Timers.Timer();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.fileMenuItem = new System.Windows.Forms.MenuItem();
            this.newFileMenuItem = new System.Windows.Forms.MenuItem();
            this.openFileMenuItem = new System.Windows.Forms.MenuItem();
            this.saveFileMenuItem = new System.Windows.Forms.MenuItem();
            this.saveAsFileMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.entryTournamentMenuItem = new System.Windows.Forms.MenuItem();
            this.entryAwardsMenuItem = new System.Windows.Forms.MenuItem();
            this.enterAwardLayoutMenuItem = new System.Windows.Forms.MenuItem();
            this.setupListRankingPrinterMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.printAwardMenuItem = new System.Windows.Forms.MenuItem();
            this.printAwardListMenuItem = new System.Windows.Forms.MenuItem();
            this.printAllListRankingMenuItem = new System.Windows.Forms.MenuItem();
            this.printRemainsListRankingMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.quitMenuItem = new System.Windows.Forms.MenuItem();
            this.athleteMenuItem = new System.Windows.Forms.MenuItem();
            this.addAthleteMenuItem = new System.Windows.Forms.MenuItem();
            this.deleteAthleteMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.filterAthleteMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.importCsvFileMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.printEntriesListMenuItem = new System.Windows.Forms.MenuItem();
            this.tournamentMenuItem = new System.Windows.Forms.MenuItem();
            this.entryModeMenuItem = new System.Windows.Forms.MenuItem();
            this.tournamentModeMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.startMenuItem = new System.Windows.Forms.MenuItem();
            this.stopMenuItem = new System.Windows.Forms.MenuItem();
            this.clearResultMenuItem = new System.Windows.Forms.MenuItem();
            this.helpMenuItem = new System.Windows.Forms.MenuItem();
            this.registLicenseMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.aboutMenuItem = new System.Windows.Forms.MenuItem();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.tournamentTitleLabel = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.printModeLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.applicationModeLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.timePanel = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lapTimePanel = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.nowTournamentLabel = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.remainAthleteLabel = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.goalAthleteLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.startButton = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.athletesPage = new System.Windows.Forms.TabPage();
            this.entriesDataGrid = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn14 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.editAthleteButton = new System.Windows.Forms.Button();
            this.deleteAthleteButton = new System.Windows.Forms.Button();
            this.addAthleteButton = new System.Windows.Forms.Button();
            this.splitter = new System.Windows.Forms.Splitter();
            this.generalAwardContextMenu = new System.Windows.Forms.ContextMenu();
            this.printMenuItem = new System.Windows.Forms.MenuItem();
            this.clearPrintedMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.cancelTimeMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.rankUpMenuItem = new System.Windows.Forms.MenuItem();
            this.rankDownMenuItem = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.timer)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.timePanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.athletesPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.entriesDataGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 10;
            this.timer.SynchronizingObject = this;
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.fileMenuItem,
            this.athleteMenuItem,
            this.tournamentMenuItem,
            this.helpMenuItem});
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.Index = 0;
            this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.newFileMenuItem,
            this.openFileMenuItem,
            this.saveFileMenuItem,
            this.saveAsFileMenuItem,
            this.menuItem7,
            this.entryTournamentMenuItem,
            this.entryAwardsMenuItem,
            this.enterAwardLayoutMenuItem,
            this.setupListRankingPrinterMenuItem,
            this.menuItem3,
            this.printAwardMenuItem,
            this.printAwardListMenuItem,
            this.printAllListRankingMenuItem,
            this.printRemainsListRankingMenuItem,
            this.menuItem1,
            this.quitMenuItem});
            this.fileMenuItem.Text = "ファイル(&F)";
            this.fileMenuItem.Popup += new System.EventHandler(this.fileMenuItem_Popup);
            // 
            // newFileMenuItem
            // 
            this.newFileMenuItem.Index = 0;
            this.newFileMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.newFileMenuItem.Text = "新規(&N)";
            this.newFileMenuItem.Click += new System.EventHandler(this.newFileMenuItem_Click);
            // 
            // openFileMenuItem
            // 
            this.openFileMenuItem.Index = 1;
            this.openFileMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.openFileMenuItem.Text = "開く(&O)...";
            this.openFileMenuItem.Click += new System.EventHandler(this.openFileMenuItem_Click);
            // 
            // saveFileMenuItem
            // 
            this.saveFileMenuItem.Index = 2;
            this.saveFileMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.saveFileMenuItem.Text = "上書き保存(&S)";
            this.saveFileMenuItem.Click += new System.EventHandler(this.saveFileMenuItem_Click);
            // 
            // saveAsFileMenuItem
            // 
            this.saveAsFileMenuItem.Index = 3;
            this.saveAsFileMenuItem.Text = "名前を付けて保存(&A)...";
            this.saveAsFileMenuItem.Click += new System.EventHandler(this.saveAsFileMenuItem_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 4;
            this.menuItem7.Text = "-";
            // 
            // entryTournamentMenuItem
            // 
            this.entryTournamentMenuItem.Index = 5;
            this.entryTournamentMenuItem.Text = "競技の設定(&T)...";
            this.entryTournamentMenuItem.Click += new System.EventHandler(this.entryTournamentMenuItem_Click);
            // 
            // entryAwardsMenuItem
            // 
            this.entryAwardsMenuItem.Index = 6;
            this.entryAwardsMenuItem.Text = "表彰条件設定(&A)...";
            this.entryAwardsMenuItem.Click += new System.EventHandler(this.entryAwardsMenuItem_Click);
            // 
            // enterAwardLayoutMenuItem
            // 
            this.enterAwardLayoutMenuItem.Index = 7;
            this.enterAwardLayoutMenuItem.Text = "表彰状印刷レイアウト設定(&L)...";
            this.enterAwardLayoutMenuItem.Click += new System.EventHandler(this.enterAwardLayoutMenuItem_Click);
            // 
            // setupListRankingPrinterMenuItem
            // 
            this.setupListRankingPrinterMenuItem.Index = 8;
            this.setupListRankingPrinterMenuItem.Text = "順位表プリンタ設定(&R)...";
            this.setupListRankingPrinterMenuItem.Click += new System.EventHandler(this.setupListRankingPrinterMenuItem_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 9;
            this.menuItem3.Text = "-";
            // 
            // printAwardMenuItem
            // 
            this.printAwardMenuItem.Index = 10;
            this.printAwardMenuItem.Text = "順位証印刷(&P)...";
            this.printAwardMenuItem.Click += new System.EventHandler(this.printAwardMenuItem_Click);
            // 
            // printAwardListMenuItem
            // 
            this.printAwardListMenuItem.Index = 11;
            this.printAwardListMenuItem.Text = "表彰一覧印刷(&L)";
            // 
            // printAllListRankingMenuItem
            // 
            this.printAllListRankingMenuItem.Index = 12;
            this.printAllListRankingMenuItem.Text = "順位表全件印刷(&U)";
            this.printAllListRankingMenuItem.Click += new System.EventHandler(this.printAllListRankingMenuItem_Click);
            // 
            // printRemainsListRankingMenuItem
            // 
            this.printRemainsListRankingMenuItem.Index = 13;
            this.printRemainsListRankingMenuItem.Text = "順位表残件印刷(&V)";
            this.printRemainsListRankingMenuItem.Click += new System.EventHandler(this.printRemainsListRankingMenuItem_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 14;
            this.menuItem1.Text = "-";
            // 
            // quitMenuItem
            // 
            this.quitMenuItem.Index = 15;
            this.quitMenuItem.Text = "終了(&X)";
            this.quitMenuItem.Click += new System.EventHandler(this.quitMenuItem_Click);
            // 
            // athleteMenuItem
            // 
            this.athleteMenuItem.Index = 1;
            this.athleteMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.addAthleteMenuItem,
            this.deleteAthleteMenuItem,
            this.menuItem5,
            this.filterAthleteMenuItem,
            this.menuItem2,
            this.importCsvFileMenuItem,
            this.menuItem6,
            this.printEntriesListMenuItem});
            this.athleteMenuItem.Text = "参加者(&A)";
            // 
            // addAthleteMenuItem
            // 
            this.addAthleteMenuItem.Index = 0;
            this.addAthleteMenuItem.Shortcut = System.Windows.Forms.Shortcut.Ins;
            this.addAthleteMenuItem.Text = "追加(&A)...";
            this.addAthleteMenuItem.Click += new System.EventHandler(this.addAthleteMenuItem_Click);
            // 
            // deleteAthleteMenuItem
            // 
            this.deleteAthleteMenuItem.Index = 1;
            this.deleteAthleteMenuItem.Text = "削除(&D)";
            this.deleteAthleteMenuItem.Click += new System.EventHandler(this.deleteAthleteMenuItem_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.Text = "-";
            // 
            // filterAthleteMenuItem
            // 
            this.filterAthleteMenuItem.Index = 3;
            this.filterAthleteMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.filterAthleteMenuItem.Text = "検索(&F)...";
            this.filterAthleteMenuItem.Click += new System.EventHandler(this.filterAthleteMenuItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 4;
            this.menuItem2.Text = "-";
            // 
            // importCsvFileMenuItem
            // 
            this.importCsvFileMenuItem.Index = 5;
            this.importCsvFileMenuItem.Text = "CSVファイル入力(&I)...";
            this.importCsvFileMenuItem.Click += new System.EventHandler(this.importCsvFileMenuItem_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 6;
            this.menuItem6.Text = "-";
            // 
            // printEntriesListMenuItem
            // 
            this.printEntriesListMenuItem.Index = 7;
            this.printEntriesListMenuItem.Text = "一覧印刷(&P)";
            this.printEntriesListMenuItem.Click += new System.EventHandler(this.printEntriesListMenuItem_Click);
            // 
            // tournamentMenuItem
            // 
            this.tournamentMenuItem.Index = 2;
            this.tournamentMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.entryModeMenuItem,
            this.tournamentModeMenuItem,
            this.menuItem4,
            this.startMenuItem,
            this.stopMenuItem,
            this.clearResultMenuItem});
            this.tournamentMenuItem.Text = "競技(&T)";
            // 
            // entryModeMenuItem
            // 
            this.entryModeMenuItem.Checked = true;
            this.entryModeMenuItem.Index = 0;
            this.entryModeMenuItem.Text = "エントリーモード(&E)";
            this.entryModeMenuItem.Click += new System.EventHandler(this.entryModeMenuItem_Click);
            // 
            // tournamentModeMenuItem
            // 
            this.tournamentModeMenuItem.Index = 1;
            this.tournamentModeMenuItem.Text = "競技モード(&T)";
            this.tournamentModeMenuItem.Click += new System.EventHandler(this.tournamentModeMenuItem_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Text = "-";
            // 
            // startMenuItem
            // 
            this.startMenuItem.Index = 3;
            this.startMenuItem.Text = "スタート(&S)";
            this.startMenuItem.Click += new System.EventHandler(this.startMenuItem_Click);
            // 
            // stopMenuItem
            // 
            this.stopMenuItem.Enabled = false;
            this.stopMenuItem.Index = 4;
            this.stopMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
            this.stopMenuItem.Text = "ストップ(&P)";
            this.stopMenuItem.Click += new System.EventHandler(this.stopMenuItem_Click);
            // 
            // clearResultMenuItem
            // 
            this.clearResultMenuItem.Enabled = false;
            this.clearResultMenuItem.Index = 5;
            this.clearResultMenuItem.Text = "競技結果クリア(&C)";
            this.clearResultMenuItem.Click += new System.EventHandler(this.clearResultMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Index = 3;
            this.helpMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.registLicenseMenuItem,
            this.menuItem10,
            this.aboutMenuItem});
            this.helpMenuItem.Text = "ヘルプ(&H)";
            // 
            // registLicenseMenuItem
            // 
            this.registLicenseMenuItem.Index = 0;
            this.registLicenseMenuItem.Text = "ライセンス登録(&L)...";
            this.registLicenseMenuItem.Click += new System.EventHandler(this.registLicenseMenuItem_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 1;
            this.menuItem10.Text = "-";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Index = 2;
            this.aboutMenuItem.Text = "快測計太くんについて(&A)...";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Controls.Add(this.label4);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(760, 88);
            this.panel5.TabIndex = 3;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(121)), ((System.Byte)(223)), ((System.Byte)(145)));
            this.panel6.Controls.Add(this.tournamentTitleLabel);
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 48);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(760, 40);
            this.panel6.TabIndex = 2;
            // 
            // tournamentTitleLabel
            // 
            this.tournamentTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tournamentTitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 18.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.tournamentTitleLabel.Location = new System.Drawing.Point(0, 0);
            this.tournamentTitleLabel.Name = "tournamentTitleLabel";
            this.tournamentTitleLabel.Size = new System.Drawing.Size(560, 40);
            this.tournamentTitleLabel.TabIndex = 1;
            this.tournamentTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.printModeLabel);
            this.panel7.Controls.Add(this.label9);
            this.panel7.Controls.Add(this.applicationModeLabel);
            this.panel7.Controls.Add(this.label6);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(560, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(200, 40);
            this.panel7.TabIndex = 0;
            // 
            // printModeLabel
            // 
            this.printModeLabel.BackColor = System.Drawing.Color.Black;
            this.printModeLabel.Font = new System.Drawing.Font("MS UI Gothic", 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.printModeLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(247)), ((System.Byte)(249)));
            this.printModeLabel.Location = new System.Drawing.Point(112, 16);
            this.printModeLabel.Name = "printModeLabel";
            this.printModeLabel.Size = new System.Drawing.Size(80, 24);
            this.printModeLabel.TabIndex = 3;
            this.printModeLabel.Text = "自動";
            this.printModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.label9.Location = new System.Drawing.Point(112, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 16);
            this.label9.TabIndex = 2;
            this.label9.Text = "印刷モード";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // applicationModeLabel
            // 
            this.applicationModeLabel.BackColor = System.Drawing.Color.Black;
            this.applicationModeLabel.Font = new System.Drawing.Font("MS UI Gothic", 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.applicationModeLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(247)), ((System.Byte)(249)));
            this.applicationModeLabel.Location = new System.Drawing.Point(0, 16);
            this.applicationModeLabel.Name = "applicationModeLabel";
            this.applicationModeLabel.Size = new System.Drawing.Size(100, 24);
            this.applicationModeLabel.TabIndex = 1;
            this.applicationModeLabel.Text = "競技";
            this.applicationModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "画面モード";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(157)), ((System.Byte)(186)), ((System.Byte)(217)));
            this.label4.Location = new System.Drawing.Point(656, 16);
            this.label4.Name = "label4";
            this.label4.TabIndex = 1;
            this.label4.Text = "Ver. 1.3";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(157)), ((System.Byte)(186)), ((System.Byte)(217)));
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(70)), ((System.Byte)(66)), ((System.Byte)(221)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(760, 40);
            this.label3.TabIndex = 0;
            this.label3.Text = "快測計太くん タイム管理システム";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label5.Location = new System.Drawing.Point(0, 534);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(760, 23);
            this.label5.TabIndex = 4;
            this.label5.Text = "Copyright (c) 2007-2009 by WelsaNix Corporation. All rights reserved.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timePanel
            // 
            this.timePanel.Controls.Add(this.pictureBox);
            this.timePanel.Controls.Add(this.panel2);
            this.timePanel.Controls.Add(this.startButton);
            this.timePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.timePanel.Location = new System.Drawing.Point(0, 88);
            this.timePanel.Name = "timePanel";
            this.timePanel.Size = new System.Drawing.Size(416, 446);
            this.timePanel.TabIndex = 6;
            this.timePanel.Visible = false;
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.Location = new System.Drawing.Point(8, 8);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(400, 88);
            this.pictureBox.TabIndex = 10;
            this.pictureBox.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.lapTimePanel);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new System.Drawing.Point(8, 120);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(400, 264);
            this.panel2.TabIndex = 9;
            // 
            // lapTimePanel
            // 
            this.lapTimePanel.BackColor = System.Drawing.Color.Black;
            this.lapTimePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lapTimePanel.Font = new System.Drawing.Font("Arial", 36.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lapTimePanel.ForeColor = System.Drawing.Color.Red;
            this.lapTimePanel.Location = new System.Drawing.Point(0, 24);
            this.lapTimePanel.Name = "lapTimePanel";
            this.lapTimePanel.Size = new System.Drawing.Size(400, 56);
            this.lapTimePanel.TabIndex = 10;
            this.lapTimePanel.Resize += new System.EventHandler(this.lapTimePanel_Resize);
            this.lapTimePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.lapTimePanel_Paint);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.Controls.Add(this.nowTournamentLabel);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 104);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(400, 160);
            this.panel3.TabIndex = 9;
            // 
            // nowTournamentLabel
            // 
            this.nowTournamentLabel.BackColor = System.Drawing.Color.Red;
            this.nowTournamentLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.nowTournamentLabel.Font = new System.Drawing.Font("MS UI Gothic", 48.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.nowTournamentLabel.Location = new System.Drawing.Point(0, 0);
            this.nowTournamentLabel.Name = "nowTournamentLabel";
            this.nowTournamentLabel.Size = new System.Drawing.Size(400, 72);
            this.nowTournamentLabel.TabIndex = 6;
            this.nowTournamentLabel.Text = "計測中";
            this.nowTournamentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nowTournamentLabel.Visible = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel8);
            this.panel4.Controls.Add(this.panel9);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 84);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(400, 76);
            this.panel4.TabIndex = 0;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label1);
            this.panel8.Controls.Add(this.remainAthleteLabel);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(0, 40);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(400, 36);
            this.panel8.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 24.0F);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 36);
            this.label1.TabIndex = 13;
            this.label1.Text = "未ゴール者数:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // remainAthleteLabel
            // 
            this.remainAthleteLabel.BackColor = System.Drawing.SystemColors.Control;
            this.remainAthleteLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.remainAthleteLabel.Font = new System.Drawing.Font("Arial", 24.0F);
            this.remainAthleteLabel.Location = new System.Drawing.Point(240, 0);
            this.remainAthleteLabel.Name = "remainAthleteLabel";
            this.remainAthleteLabel.Size = new System.Drawing.Size(160, 36);
            this.remainAthleteLabel.TabIndex = 12;
            this.remainAthleteLabel.Text = "99999人";
            this.remainAthleteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label7);
            this.panel9.Controls.Add(this.goalAthleteLabel);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(400, 36);
            this.panel9.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.Control;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 24.0F);
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(240, 36);
            this.label7.TabIndex = 15;
            this.label7.Text = "ゴール者数:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // goalAthleteLabel
            // 
            this.goalAthleteLabel.BackColor = System.Drawing.SystemColors.Control;
            this.goalAthleteLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.goalAthleteLabel.Font = new System.Drawing.Font("Arial", 24.0F);
            this.goalAthleteLabel.Location = new System.Drawing.Point(240, 0);
            this.goalAthleteLabel.Name = "goalAthleteLabel";
            this.goalAthleteLabel.Size = new System.Drawing.Size(160, 36);
            this.goalAthleteLabel.TabIndex = 14;
            this.goalAthleteLabel.Text = "99999人";
            this.goalAthleteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 24.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(400, 24);
            this.label2.TabIndex = 8;
            this.label2.Text = "TIME";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // startButton
            // 
            this.startButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.startButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startButton.Font = new System.Drawing.Font("MS UI Gothic", 24.0F);
            this.startButton.ForeColor = System.Drawing.SystemColors.Control;
            this.startButton.Image = ((System.Drawing.Image)(resources.GetObject("startButton.Image")));
            this.startButton.Location = new System.Drawing.Point(132, 393);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(152, 40);
            this.startButton.TabIndex = 3;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.athletesPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(416, 88);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(344, 446);
            this.tabControl.TabIndex = 8;
            // 
            // athletesPage
            // 
            this.athletesPage.BackColor = System.Drawing.SystemColors.Control;
            this.athletesPage.Controls.Add(this.entriesDataGrid);
            this.athletesPage.Controls.Add(this.panel1);
            this.athletesPage.Location = new System.Drawing.Point(4, 30);
            this.athletesPage.Name = "athletesPage";
            this.athletesPage.Size = new System.Drawing.Size(336, 412);
            this.athletesPage.TabIndex = 0;
            this.athletesPage.Text = "エントリー者";
            // 
            // entriesDataGrid
            // 
            this.entriesDataGrid.AllowNavigation = false;
            this.entriesDataGrid.AlternatingBackColor = System.Drawing.Color.GreenYellow;
            this.entriesDataGrid.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(211)), ((System.Byte)(218)));
            this.entriesDataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(211)), ((System.Byte)(218)));
            this.entriesDataGrid.CaptionBackColor = System.Drawing.Color.White;
            this.entriesDataGrid.CaptionFont = new System.Drawing.Font("Verdana", 10.0F);
            this.entriesDataGrid.CaptionForeColor = System.Drawing.Color.Navy;
            this.entriesDataGrid.CaptionVisible = false;
            this.entriesDataGrid.DataMember = "";
            this.entriesDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entriesDataGrid.ForeColor = System.Drawing.Color.Black;
            this.entriesDataGrid.GridLineColor = System.Drawing.Color.Black;
            this.entriesDataGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this.entriesDataGrid.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(136)), ((System.Byte)(175)));
            this.entriesDataGrid.HeaderForeColor = System.Drawing.Color.White;
            this.entriesDataGrid.LinkColor = System.Drawing.Color.Navy;
            this.entriesDataGrid.Location = new System.Drawing.Point(0, 0);
            this.entriesDataGrid.Name = "entriesDataGrid";
            this.entriesDataGrid.ParentRowsBackColor = System.Drawing.Color.White;
            this.entriesDataGrid.ParentRowsForeColor = System.Drawing.Color.Black;
            this.entriesDataGrid.ReadOnly = true;
            this.entriesDataGrid.RowHeadersVisible = false;
            this.entriesDataGrid.RowHeaderWidth = 30;
            this.entriesDataGrid.SelectionBackColor = System.Drawing.Color.Navy;
            this.entriesDataGrid.SelectionForeColor = System.Drawing.Color.White;
            this.entriesDataGrid.Size = new System.Drawing.Size(336, 364);
            this.entriesDataGrid.TabIndex = 2;
            this.entriesDataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.entriesDataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.entriesDataGrid_KeyDown);
            this.entriesDataGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.entriesDataGrid_KeyPress);
            this.entriesDataGrid.DoubleClick += new System.EventHandler(this.entriesDataGrid_DoubleClick);
            this.entriesDataGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGrid_Paint);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.GreenYellow;
            this.dataGridTableStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(211)), ((System.Byte)(218)));
            this.dataGridTableStyle1.DataGrid = this.entriesDataGrid;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn2,
            this.dataGridTextBoxColumn3,
            this.dataGridTextBoxColumn14,
            this.dataGridTextBoxColumn4,
            this.dataGridTextBoxColumn5,
            this.dataGridTextBoxColumn6});
            this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(136)), ((System.Byte)(175)));
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.White;
            this.dataGridTableStyle1.MappingName = "ArrayList";
            this.dataGridTableStyle1.RowHeadersVisible = false;
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "No.";
            this.dataGridTextBoxColumn1.MappingName = "EntryNumber";
            this.dataGridTextBoxColumn1.NullText = "";
            this.dataGridTextBoxColumn1.ReadOnly = true;
            this.dataGridTextBoxColumn1.Width = 80;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "ｾﾞｯｹﾝ";
            this.dataGridTextBoxColumn2.MappingName = "Bib";
            this.dataGridTextBoxColumn2.NullText = "";
            this.dataGridTextBoxColumn2.Width = 80;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "氏名";
            this.dataGridTextBoxColumn3.MappingName = "FullName";
            this.dataGridTextBoxColumn3.NullText = "";
            this.dataGridTextBoxColumn3.Width = 200;
            // 
            // dataGridTextBoxColumn14
            // 
            this.dataGridTextBoxColumn14.Format = "";
            this.dataGridTextBoxColumn14.FormatInfo = null;
            this.dataGridTextBoxColumn14.HeaderText = "生年月日";
            this.dataGridTextBoxColumn14.MappingName = "BirthDate";
            this.dataGridTextBoxColumn14.NullText = "";
            this.dataGridTextBoxColumn14.Width = 120;
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.FormatInfo = null;
            this.dataGridTextBoxColumn4.HeaderText = "年齢";
            this.dataGridTextBoxColumn4.MappingName = "Age";
            this.dataGridTextBoxColumn4.NullText = "";
            this.dataGridTextBoxColumn4.Width = 80;
            // 
            // dataGridTextBoxColumn5
            // 
            this.dataGridTextBoxColumn5.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.FormatInfo = null;
            this.dataGridTextBoxColumn5.HeaderText = "性別";
            this.dataGridTextBoxColumn5.MappingName = "GenderText";
            this.dataGridTextBoxColumn5.NullText = "";
            this.dataGridTextBoxColumn5.Width = 80;
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.FormatInfo = null;
            this.dataGridTextBoxColumn6.HeaderText = "住所";
            this.dataGridTextBoxColumn6.MappingName = "Address";
            this.dataGridTextBoxColumn6.NullText = "";
            this.dataGridTextBoxColumn6.Width = 400;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.editAthleteButton);
            this.panel1.Controls.Add(this.deleteAthleteButton);
            this.panel1.Controls.Add(this.addAthleteButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 364);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(336, 48);
            this.panel1.TabIndex = 1;
            // 
            // editAthleteButton
            // 
            this.editAthleteButton.Location = new System.Drawing.Point(120, 8);
            this.editAthleteButton.Name = "editAthleteButton";
            this.editAthleteButton.Size = new System.Drawing.Size(104, 32);
            this.editAthleteButton.TabIndex = 1;
            this.editAthleteButton.Text = "修正(&E)...";
            this.editAthleteButton.Click += new System.EventHandler(this.editAthleteButton_Click);
            // 
            // deleteAthleteButton
            // 
            this.deleteAthleteButton.Location = new System.Drawing.Point(240, 8);
            this.deleteAthleteButton.Name = "deleteAthleteButton";
            this.deleteAthleteButton.Size = new System.Drawing.Size(104, 32);
            this.deleteAthleteButton.TabIndex = 2;
            this.deleteAthleteButton.Text = "削除(&D)";
            this.deleteAthleteButton.Click += new System.EventHandler(this.deleteAthleteButton_Click);
            // 
            // addAthleteButton
            // 
            this.addAthleteButton.Location = new System.Drawing.Point(8, 8);
            this.addAthleteButton.Name = "addAthleteButton";
            this.addAthleteButton.Size = new System.Drawing.Size(104, 32);
            this.addAthleteButton.TabIndex = 0;
            this.addAthleteButton.Text = "追加(&A)...";
            this.addAthleteButton.Click += new System.EventHandler(this.addAthleteButton_Click);
            // 
            // splitter
            // 
            this.splitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter.Location = new System.Drawing.Point(416, 88);
            this.splitter.MinSize = 416;
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(8, 446);
            this.splitter.TabIndex = 9;
            this.splitter.TabStop = false;
            this.splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
            // 
            // generalAwardContextMenu
            // 
            this.generalAwardContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.printMenuItem,
            this.clearPrintedMenuItem,
            this.menuItem9,
            this.cancelTimeMenuItem,
            this.menuItem8,
            this.rankUpMenuItem,
            this.rankDownMenuItem});
            // 
            // printMenuItem
            // 
            this.printMenuItem.Index = 0;
            this.printMenuItem.Text = "印刷(&P)";
            this.printMenuItem.Click += new System.EventHandler(this.printMenuItem_Click);
            // 
            // clearPrintedMenuItem
            // 
            this.clearPrintedMenuItem.Index = 1;
            this.clearPrintedMenuItem.Text = "印刷済みクリア(&C)";
            this.clearPrintedMenuItem.Click += new System.EventHandler(this.clearPrintedMenuItem_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 2;
            this.menuItem9.Text = "-";
            // 
            // cancelTimeMenuItem
            // 
            this.cancelTimeMenuItem.Index = 3;
            this.cancelTimeMenuItem.Text = "タイムを取り消し(&T)";
            this.cancelTimeMenuItem.Click += new System.EventHandler(this.cancelTimeMenuItem_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 4;
            this.menuItem8.Text = "-";
            // 
            // rankUpMenuItem
            // 
            this.rankUpMenuItem.Index = 5;
            this.rankUpMenuItem.Text = "順位を一つ上げる(&U)";
            this.rankUpMenuItem.Click += new System.EventHandler(this.rankUpMenuItem_Click);
            // 
            // rankDownMenuItem
            // 
            this.rankDownMenuItem.Index = 6;
            this.rankDownMenuItem.Text = "順位を一つ下げる(&D)";
            this.rankDownMenuItem.Click += new System.EventHandler(this.rankDownMenuItem_Click);
            // 
            // TimeMeasurementMan
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(10, 21);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(760, 557);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.timePanel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel5);
            this.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.Name = "TimeMeasurementMan";
            this.Text = "快測計太くん";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimeMeasurementMan_KeyDown);
            this.Resize += new System.EventHandler(this.TimeMeasurementMan_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.TimeMeasurementMan_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TimeMeasurementMan_KeyPress);
            this.Load += new System.EventHandler(this.TimeMeasurementMan_Load);
            this.Closed += new System.EventHandler(this.TimeMeasurementMan_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.timer)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.timePanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.athletesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.entriesDataGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread()]
        static void Main() 
        {
            // A mutex named after the product name is the single-instance guard. WaitOne(0, false)
            // returns at once and is true only when no other process holds the mutex.
            using (System.Threading.Mutex mutex = new System.Threading.Mutex(false, System.Windows.Forms.Application.ProductName)) 
            {
                if (mutex.WaitOne(0, false))
                {
                    try 
                    {
                        // The mutex stays held for the whole message loop and is released in
                        // finally, even if Run throws.
                        Application.Run(new TimeMeasurementMan());
                    }
                    finally 
                    {
                        mutex.ReleaseMutex();
                    }
                }
                else 
                {
                    // When another instance already holds the mutex, this one tries to bring that
                    // instance's window forward; the message box appears only if that fails, and
                    // then this process exits.
                    if (!WakeupWindow())
                    {
                        MessageBox.Show("快測計太くんは既に起動しています。", TimeMeasurementMan.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        //二重起動ならば、２枚目を起動して、１枚目を最前面に表示する
        protected static bool WakeupWindow()
        {
            // Returns false unless a matching process is found and SetForegroundWindow succeeds on
            // its main window.
            bool rtn = false;
            Process dProcess = null;
            Process cProcess = Process.GetCurrentProcess();

            // Candidates share this process's name; the loop below narrows them to a different
            // process running the same executable file.
            Process[] procs = Process.GetProcessesByName(cProcess.ProcessName);

            // The loop takes the first process whose Id differs from this one and whose main
            // module path equals this one's, then stops searching.
            foreach (Process p in procs)
            {
                //現在のプロセス以外で同じモジュール名のプロセスを検索する
                if (p.Id != cProcess.Id && p.MainModule.FileName == cProcess.MainModule.FileName)
                {
                    dProcess = p;
                    break;
                }
            }

            if (dProcess != null)
            {
                //アイコン化されていたら、元に戻す
                if (WindowsAPI.IsIconic(dProcess.MainWindowHandle))
                {
                    // A minimized window is restored first; ShowWindowAsync posts the request
                    // without waiting for the other process to handle it.
                    WindowsAPI.ShowWindowAsync(dProcess.MainWindowHandle, WindowsAPI.ShowWindowEnum.SW_RESTORE);
                }
                //最前面に表示する
                rtn = WindowsAPI.SetForegroundWindow(dProcess.MainWindowHandle);
            }
            return rtn;
        }

		/// <summary>
		/// Order matters here. The form is disabled while the splash shows, display state is reset,
		/// the entries grid is bound, and the last file is reopened before the timer starts. The
		/// finally block re-enables the form and closes the splash even when a step throws; only
		/// then do the license prompt and any held sample-mode warning run.
		/// </summary>
		private void TimeMeasurementMan_Load(object sender, System.EventArgs e) 
        {
            SampleModeException saveSampleModeException = null;

            ApplicationSettings applicationSettings = null;
            SplashForm splashForm = new SplashForm();

            try 
            {
                splashForm.Show();
                splashForm.Refresh();

                applicationSettings = ApplicationSettings.GetInstance();
                license.SetLicenseCode("");

                this.separateRatio = 0.5f;

                // Disabled until the finally block below, so no input reaches the form while it is
                // still being set up.
                this.Enabled = false;

                // Empty strings never match the first formatted values, so the first timer tick
                // writes every label and the clock.
                this.lastDispTime = "";
                this.lastDispGoalAthletes = "";
                this.lastDispRemainAthletes = "";

                this.entryBibNumber = "";
                this.fileName = "";
                this.postalList = PostalDataLoader.Load();

                this.DisplayApplicationTitle();
                // Entry mode first, so the timing panel is hidden and start and stop are disabled
                // until a mode change.
                this.SetApplicationMode(ApplicationMode.Entry);

                // A placeholder Athlete is added just before the list becomes the grid's
                // DataSource and removed right after, so the list is not empty at the moment of
                // binding and no placeholder stays in the tournament. DisplayAwards repeats this
                // for empty award lists.
                this.tournament.AthleteArrayList().Add(new Athlete());
                this.entriesDataGrid.DataSource = this.tournament.AthleteArrayList();
                this.tournament.AthleteArrayList().RemoveAt(0);

                this.DisplayAthleteList();
                this.DisplayAwards(false);

                this.isDirty = false;

                // Reopens the file recorded by the last load or save. A null or empty setting, or
                // a path that no longer exists, leaves the new empty tournament in place.
                string saveFileName = applicationSettings[APPLICATION_LAST_USE_FILE_NAME];

                if (saveFileName != null && System.IO.File.Exists(saveFileName)) 
                {
                    // A SampleModeException from loading is held, not rethrown, and shown as a
                    // warning at the end of this handler, after the splash is closed and the
                    // license check has run. Any other exception propagates.
                    try 
                    {
                        this.LoadTournament(saveFileName);
                    }
                    catch (SampleModeException ex) 
                    {
                        saveSampleModeException = ex;
                    }
                }

                // Keys typed while the entries grid or its cell editors have focus are forwarded
                // to the form's key handlers.
                this.SetKeyEvents(this.entriesDataGrid);
                // Enabled last, once the tournament and grids are ready for timer_Elapsed to read.
                this.timer.Enabled = true;
            }
            finally
            {
                // Re-enabling is wrapped so that a failure there cannot prevent the splash from
                // being closed.
                try
                {
                    this.Enabled = true;
                }
                catch (Exception) { }

                splashForm.Close();
                splashForm.Dispose();
            }

            // The license dialog opens when the license is invalid or close to expiry. A license
            // that is valid afterwards is saved; otherwise a message says that prints will carry a
            // sample mark.
            if (!license.IsValid() || license.IsNearExpiresEnd())
            {
                EntryLicenseForm.Execute(license);
                if (license.IsValid())
                {
                    applicationSettings.SaveLicense(license.LicenseText);
                }
                else
                {
                    MessageBox.Show("評価モードで起動しました。\nこのモードでは印刷帳票に「SAMPLE」と印字されます。", APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            if (saveSampleModeException != null) 
            {
                MessageBox.Show(saveSampleModeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            this.Activate();
        }

        private void TimeMeasurementMan_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled when ConfirmSave returns false, meaning the user chose Cancel
            // in the prompt or chose Yes and then cancelled the Save As dialog.
            e.Cancel = !this.ConfirmSave();
        }

		private void TimeMeasurementMan_Closed(object sender, System.EventArgs e) 
        {
            // Settings are closed only after the window has closed, so the last file path written
            // by a save during Closing is included.
            ApplicationSettings.GetInstance().Close();
		}

		private void TimeMeasurementMan_Resize(object sender, System.EventArgs e) 
        {
            // The split follows the stored ratio; with ratio 0.5 and width 1000 the splitter sits
            // at 500. The goal window's Left becomes (1000 − its width) / 2 plus the form's Left,
            // centring it over the form.
            this.splitter.SplitPosition = (int)(this.separateRatio * this.Width);
            this.listGoalTimeForm.Left = (this.Width - this.listGoalTimeForm.Width) / 2 + this.Left;
		}

        /// <summary>
        /// Public so the grid forwarders can call it. It only acts once the tournament has started:
        /// Delete removes the last typed bib digit, and Ctrl+R without Alt or Shift cancels the
        /// newest lap time that has no bib yet.
        /// </summary>
        public void TimeMeasurementMan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (this.tournament.Started == false) return;

            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                this.RemoveLastBibNumberChar();
            }
            else if (e.KeyCode == Keys.R && !e.Alt && !e.Shift && e.Control)
            {
                e.Handled = true;
                this.RemoveLastLapTime();
            }
       }

        /// <summary>
        /// With KeyPreview on, this sees keys before the focused control, and it also receives keys
        /// forwarded from the grids. It ignores everything until the tournament has started; each
        /// recognised key except Escape is marked Handled so the focused control does not also act
        /// on it.
        /// </summary>
        public void TimeMeasurementMan_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (this.tournament.Started == false) return;

            if ('0' <= e.KeyChar && e.KeyChar <= '9')
            {
                e.Handled = true;
                this.AppendEntryBibNumber(e.KeyChar);
            }
            else if (e.KeyChar == (char)Keys.Back)
            {
                e.Handled = true;
                this.RemoveLastBibNumberChar();
            }
            else if (e.KeyChar == (char)Keys.Escape)
            {
                // Escape discards the typed bib and updates the goal window; Handled stays false,
                // so the key still reaches the focused control.
                this.entryBibNumber = "";
                this.listGoalTimeForm.UpdateBib(this.entryBibNumber);
            }
            else if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                this.RegistBibNumber();
            }
            else if (e.KeyChar == (char)Keys.Space)
            {
                e.Handled = true;
                this.RegistLapTime();
            }
        }

        /// <summary>
        /// Runs every 10 ms on the UI thread. DrawLapTime(false) repaints only when the formatted
        /// time text changed, and each label below is written only when its text differs from the
        /// last value written.
        /// </summary>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.DrawLapTime(false);

            string dispGoalAthletes = string.Format("{0}人", this.tournament.GoalAthletes());
            if (!dispGoalAthletes.Equals(this.lastDispGoalAthletes))
            {
                this.goalAthleteLabel.Text = dispGoalAthletes;
                this.lastDispGoalAthletes = dispGoalAthletes;
            }

            string dispRemainAthletes = string.Format("{0}人", this.tournament.RemainAthletes());
            if (!dispRemainAthletes.Equals(this.lastDispRemainAthletes))
            {
                this.remainAthleteLabel.Text = dispRemainAthletes;
                this.lastDispRemainAthletes = dispRemainAthletes;
            }

            // The running label blinks on half seconds of the lap time's Milliseconds part, which
            // is 0–999: 730 ms gives 730 / 500 = 1, which is odd, so white; 240 ms gives 0, so
            // black. ForeColor is set only when the colour changes.
            Color foreColor = (this.tournament.GetNowLapTime().Milliseconds / 500) % 2 == 0 ? Color.Black : Color.White;
            if (!this.nowTournamentLabel.ForeColor.Equals(foreColor))
            {
                this.nowTournamentLabel.ForeColor = foreColor;
            }
        }

        /// <summary>
        /// Shared Paint handler for the entries grid and every award grid. It selects the current
        /// cell's row so the whole row stays highlighted; when the bound list is empty it selects
        /// nothing.
        /// </summary>
        private void dataGrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DataGrid grid = (DataGrid)sender;
            if (grid.DataSource != null)
            {
                CurrencyManager manager = (CurrencyManager)this.BindingContext[grid.DataSource];
                if (manager.Count > 0)
                {
                    grid.Select(grid.CurrentCell.RowNumber);
                }
            }
        }
        
        private void entriesDataGrid_DoubleClick(object sender, System.EventArgs e)
        {
            Athlete athlete = this.GetCurrentEntriesDataGridAthlete();
            if (athlete != null)
            {
                this.EditAthlete(athlete);
            }
        }

        /// <summary>
        /// A resize clears the whole panel, so it is invalidated and the Paint handler redraws the
        /// clock centred for the new size.
        /// </summary>
        private void lapTimePanel_Resize(object sender, System.EventArgs e)
        {
            ((Panel)sender).Invalidate();
        }

        private void lapTimePanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Forced, because a paint means the panel was cleared even though the time text may
            // not have changed since the last tick.
            this.DrawLapTime(true);
        }

        /// <summary>
        /// The new position is stored as a fraction of the form width; this is skipped while
        /// minimized so the ratio is not taken from the minimized window size.
        /// </summary>
        private void splitter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                this.separateRatio = (float)this.splitter.SplitPosition / (float)this.Width;
            }
        }

        private void addAthleteButton_Click(object sender, System.EventArgs e)
        {
            this.AddAthlete();
        }

        private void editAthleteButton_Click(object sender, System.EventArgs e)
        {
            Athlete athlete = this.GetCurrentEntriesDataGridAthlete();
            if (athlete != null)
            {
                this.EditAthlete(athlete);
            }
        }

        private void deleteAthleteButton_Click(object sender, System.EventArgs e)
        {
            // Unlike the Delete menu item, this button works in any screen mode; the athlete is
            // removed only after the user confirms.
            Athlete athlete = this.GetCurrentEntriesDataGridAthlete();
            if (athlete != null)
            {
                if (this.ConfirmDeleteAthlete())
                {
                    this.tournament.RemoveAthlete(athlete);
                    this.DisplayAthleteList();
                    this.isDirty = true;
                }
            }
        }

        /// <summary>
        /// Start does nothing if the tournament has already started or has no athletes; focus then
        /// moves from the button to the tab control.
        /// </summary>
        private void startButton_Click(object sender, System.EventArgs e)
        {
            this.Start();
            this.tabControl.Focus();
        }

        /// <summary>
        /// The award-list submenu is rebuilt each time the File menu opens, with one item per award
        /// in Awards order. Each item's Index therefore equals its award's position, which
        /// printAwardListMenuItem_Click relies on.
        /// </summary>
        private void fileMenuItem_Popup(object sender, System.EventArgs e)
        {
            this.printAwardListMenuItem.MenuItems.Clear();
            for (int i = 0; i < this.tournament.Awards.Count; i++)
            {
                Award award = (Award)this.tournament.Awards[i];

                MenuItem listPrintMenuItem = new MenuItem(award.Title);
                listPrintMenuItem.Click += new EventHandler(this.printAwardListMenuItem_Click);

                this.printAwardListMenuItem.MenuItems.Add(listPrintMenuItem);
            }
        }

        /// <summary>
        /// Runs only if ConfirmSave allows it. It empties the tournament, forgets the file path
        /// both here and in the settings, resets the layout, clears the dirty flag and returns to
        /// Entry mode.
        /// </summary>
        private void newFileMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.ConfirmSave())
            {
                this.tournament.Clear();
                this.fileName = "";

                ApplicationSettings applicationSettings = ApplicationSettings.GetInstance();
                applicationSettings[APPLICATION_LAST_USE_FILE_NAME] = "";

                this.DisplayApplicationTitle();
                this.DisplayAwards(false);
                this.DisplayAthleteList();

                this.awardLayoutSetting.Clear();
                this.isDirty = false;

                this.SetApplicationMode(ApplicationMode.Entry);
            }
        }

        /// <summary>
        /// Asks to save pending changes first; only an existing file can be chosen, and it is
        /// loaded into the current tournament.
        /// </summary>
        private void openFileMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.ConfirmSave())
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.AddExtension = true;
                dlg.CheckFileExists = true;
                dlg.DefaultExt = TimeMeasurementMan.APPLICATION_FILE_EXT;
                dlg.Filter = TimeMeasurementMan.APPLICATION_FILE_EXT_FILTER;
                dlg.Multiselect = false;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.LoadTournament(dlg.FileName);
                }
            }
        }

        private void saveFileMenuItem_Click(object sender, System.EventArgs e)
        {
            this.SaveTournament();
        }

        private void saveAsFileMenuItem_Click(object sender, System.EventArgs e)
        {
            this.SaveAsTournament();
        }

        /// <summary>
        /// Execute returns true when the settings were accepted; the title is redrawn because both
        /// the tournament title and the auto-print label may have changed.
        /// </summary>
        private void entryTournamentMenuItem_Click(object sender, System.EventArgs e)
        {
            if (EntryTournament.Execute(this.tournament, this.displaySetting) == true)
            {
                this.DisplayApplicationTitle();
                isDirty = true;
            }
        }

        /// <summary>
        /// After the award conditions change, UpdateAwards recomputes the award lists and
        /// DisplayAwards(true) adds or removes award tabs to match.
        /// </summary>
        private void entryAwardsMenuItem_Click(object sender, System.EventArgs e)
        {
            if (EntryAwards.Execute(this.tournament) == true)
            {
                this.tournament.UpdateAwards();
                this.DisplayAwards(true);
                this.isDirty = true;
            }
        }

        private void enterAwardLayoutMenuItem_Click(object sender, System.EventArgs e)
        {
            if (EntryAwardLayoutForm.Execute(this.awardLayoutSetting, this.tournament, this.displaySetting))
            {
                this.isDirty = true;
            }
        }

        private void printAwardMenuItem_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Prints certificates with the fourth argument false and no specific athlete,
                // whereas the automatic path in PrintNotPrinted passes true. The award grids are
                // refreshed afterwards to show any changes made while printing.
                PrintAward.Print(this.displaySetting, this.tournament, this.awardLayoutSetting, false, !this.license.IsValid(), null);
                this.DisplayAwards(false);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void printEntriesListMenuItem_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("参加者一覧を印刷します。よろしいですか?", "参加者一覧印刷", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                PrintEntries printEntries = new PrintEntries();
                // The second argument is the sample flag, true when the license is not valid.
                printEntries.Print(this.tournament, !this.license.IsValid());
            }
        }

        private void printAwardListMenuItem_Click(object sender, System.EventArgs e)
        {
            // The clicked submenu item's Index is the award's position in Awards, because
            // fileMenuItem_Popup adds one item per award in the same order.
            int awardNumber = ((MenuItem)sender).Index;
            Award award = (Award)this.tournament.Awards[awardNumber];
            if (MessageBox.Show(award.Title + "一覧を印刷します。よろしいですか?", award.Title + "一覧印刷", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                PrintAwardList printAwardList = new PrintAwardList();
                printAwardList.Print(this.tournament, award, this.displaySetting, !this.license.IsValid());
            }
        }

        private void quitMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void addAthleteMenuItem_Click(object sender, System.EventArgs e)
        {
            this.AddAthlete();
        }

        private void deleteAthleteMenuItem_Click(object sender, System.EventArgs e)
        {
            // Deleting from the menu is allowed only in Entry mode; the panel button has no such
            // check.
            if (this.applicationMode != ApplicationMode.Entry) return;

            Athlete athlete = this.GetCurrentEntriesDataGridAthlete();
            if (athlete != null)
            {
                if (this.ConfirmDeleteAthlete())
                {
                    this.tournament.RemoveAthlete(athlete);
                    this.DisplayAthleteList();
                    this.isDirty = true;
                }
            }
        }

        private void filterAthleteMenuItem_Click(object sender, System.EventArgs e)
        {
            // In Entry mode the search covers every athlete in the tournament; in the other modes
            // it covers only the first award's athletes. The same flag is passed to both dialogs.
            bool personalReportMode = this.applicationMode == ApplicationMode.Entry;

            FilterAthlete entryFilterAthlete = EntryFilterAthlete.Execute(filterAthlete, personalReportMode);
            if (entryFilterAthlete != null)
            {
                filterAthlete = entryFilterAthlete;

                ArrayList matchArrayList = new ArrayList();
                ArrayList allArrayList = personalReportMode ? this.tournament.AthleteArrayList() : ((Award)this.tournament.Awards[0]).AthleteArrayList();

                for (int i = 0; i < allArrayList.Count; i++)
                {
                    Athlete athlete = (Athlete)allArrayList[i];
                    if (entryFilterAthlete.IsMatch(athlete))
                    {
                        matchArrayList.Add(athlete);
                    }
                }

                // The dialog receives DisplayAthleteList as a callback so the entries grid can be
                // refreshed after edits made from the results.
                SearchResultForm.Execute(matchArrayList, personalReportMode, new UpdateAthlete(this.DisplayAthleteList), this.tournament, null, this.postalList);
            }
        }

        private void importCsvFileMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.AddExtension = true;
            dlg.CheckFileExists = true;
            dlg.DefaultExt = "csv";
            dlg.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル|*.*";
            dlg.Multiselect = false;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Rows from the CSV are added to the current tournament, and the entries tab is
                // selected so they can be seen.
                ImportAthlete.ImportFromCsvFile(dlg.FileName, this.tournament);
                this.DisplayAthleteList();
                this.tabControl.SelectedIndex = 0;

                this.isDirty = true;
            }
        }

        private void aboutMenuItem_Click(object sender, System.EventArgs e)
        {
            AboutForm.Execute(this.license);
        }

        private void entryModeMenuItem_Click(object sender, System.EventArgs e)
        {
            this.SetApplicationMode(ApplicationMode.Entry);
        }

        private void tournamentModeMenuItem_Click(object sender, System.EventArgs e)
        {
            this.SetApplicationMode(ApplicationMode.Tournament);
        }

        private void startMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Start();
        }

        private void stopMenuItem_Click(object sender, System.EventArgs e)
        {
            // Stop(false) asks for confirmation, so the remaining-ranking print runs only if the
            // tournament is now finished, meaning the user confirmed the stop.
            this.Stop(false);
            if (this.tournament.Finished)
                PrintRanking.Print(PrintRanking.PrintMode.Remains, this.displaySetting, this.tournament, !this.license.IsValid());
        }

        private void clearResultMenuItem_Click(object sender, System.EventArgs e)
        {
            // The file is marked dirty even when the user declines the confirmation inside
            // ClearResult.
            this.ClearResult();
            this.isDirty = true;
        }

        private void clearPrintedMenuItem_Click(object sender, System.EventArgs e)
        {
            // All context menu actions use the first award tab's grid and Awards[0]. A
            // CurrentRowIndex at or beyond the award's athlete count is ignored.
            DataGrid grid = this.getGeneralAwardDataGrid();
            Award award = this.getGeneralAward();

            if (grid != null && grid.CurrentRowIndex < award.CountAthletes())
            {
                Athlete athlete = award.Athletes(grid.CurrentRowIndex);
                if (athlete != null)
                {
                    // Only this athlete's printed flag is reset; Invalidate repaints the grid so
                    // its printed column updates.
                    athlete.Printed = false;
                    grid.Invalidate();
                }
            }
        }

        private void cancelTimeMenuItem_Click(object sender, System.EventArgs e)
        {
            DataGrid grid = this.getGeneralAwardDataGrid();
            Award award = this.getGeneralAward();

            if (grid != null && grid.CurrentRowIndex < award.CountAthletes())
            {
                // Cancels the lap time for the selected row, recomputes the awards and refreshes
                // all views; CheckAthleteAllGoals may then stop the tournament automatically.
                this.tournament.CancelLapTime(grid.CurrentRowIndex);
                this.tournament.UpdateAwards();
                this.DisplayAwards(true);
                this.UpdateLapTimeList();
                this.CheckAthleteAllGoals();
            }
        }

        private void rankUpMenuItem_Click(object sender, System.EventArgs e)
        {
            DataGrid grid = this.getGeneralAwardDataGrid();
            Award award = this.getGeneralAward();

            if (grid != null && grid.CurrentRowIndex < award.CountAthletes())
            {
                // RankUp returns the row where the athlete ends up. The selection is set only
                // after DisplayAwards, because that refresh rebinds the grid's DataSource.
                int newRow = this.tournament.RankUp(grid.CurrentRowIndex);
                this.DisplayAwards(true);
                this.UpdateLapTimeList();
                this.CheckAthleteAllGoals();
                grid.CurrentRowIndex = newRow;
            }
        }

        private void rankDownMenuItem_Click(object sender, System.EventArgs e)
        {
            DataGrid grid = this.getGeneralAwardDataGrid();
            Award award = this.getGeneralAward();

            if (grid != null && grid.CurrentRowIndex < award.CountAthletes())
            {
                // Same as rank up in the other direction; the returned row becomes the current row
                // after the refresh.
                int newRow = this.tournament.RankDown(grid.CurrentRowIndex);
                this.DisplayAwards(true);
                this.UpdateLapTimeList();
                this.CheckAthleteAllGoals();
                grid.CurrentRowIndex = newRow;
            }
        }

        private void printMenuItem_Click(object sender, System.EventArgs e)
        {
            DataGrid grid = this.getGeneralAwardDataGrid();
            if (grid == null) return;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Prints only the athlete shown on the selected row of the first award tab.
                PrintAward.Print(this.displaySetting, this.tournament, this.awardLayoutSetting, false, !this.license.IsValid(), this.tournament.GetAthleteByGeneralAward(grid.CurrentRowIndex));
                this.DisplayAwards(false);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #region 困ったときのリフレッシュ
        /// <summary>
        /// DataSource is set to null and back to force the grid to rebuild its rows, since an
        /// ArrayList raises no change notifications when items are added, removed or edited. The
        /// CurrencyManager is refreshed only once the grid's window handle exists.
        /// </summary>
        private void RefreshDataGrid(DataGrid grid)
        {
            CurrencyManager manager = (CurrencyManager)this.BindingContext[grid.DataSource];
            if (manager != null)
            {
                object source = grid.DataSource;
                grid.DataSource = null;
                grid.DataSource = source;
                if (grid.IsHandleCreated)
                {
                    manager.Refresh();
                }
            }
        }
        #endregion

        /// <summary>
        /// Public and passed to dialogs as the UpdateAthlete callback; it re-reads the tournament's
        /// athlete list into the entries grid.
        /// </summary>
        public void DisplayAthleteList()
        {
            this.RefreshDataGrid(this.entriesDataGrid);
        }

        /// <summary>
        /// The CurrencyManager position is used as an index into tournament.Athletes, which matches
        /// the grid rows because the entries grid is bound to tournament.AthleteArrayList().
        /// Returns null when the list is empty or there is no current position.
        /// </summary>
        private Athlete GetCurrentEntriesDataGridAthlete()
        {
            CurrencyManager manager = (CurrencyManager)this.BindingContext[this.entriesDataGrid.DataSource];

            if (manager.Count > 0 && manager.Position >= 0)
            {
                return this.tournament.Athletes(manager.Position);
            }
            return null;
        }

        private void AddAthlete()
        {
            // The dialog returns a new athlete, or null when cancelled, in which case nothing is
            // added and the dirty flag is unchanged.
            Athlete athlete = EntryAthlete.Execute(new UpdateAthlete(this.DisplayAthleteList), this.tournament, null, this.postalList);
            if (athlete != null)
            {
                this.tournament.AddAthlete(athlete);
                this.DisplayAthleteList();
                this.isDirty = true;
            }
        }

        private void EditAthlete(Athlete athlete)
        {
            if(athlete == null) return;

            // The athlete is edited in place by the dialog; the list is refreshed and marked dirty
            // whatever the dialog's outcome.
            EntryAthlete.Execute(new UpdateAthlete(this.DisplayAthleteList), this.tournament, athlete, this.postalList);
            this.DisplayAthleteList();
            this.isDirty = true;
        }

        private bool ConfirmDeleteAthlete()
        {
            if (MessageBox.Show(this, "選択されている参加者を削除します。よろしいですか?", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The live clock always shows centiseconds. Any of the three formats ending in 1 maps to
        /// HourMinuteSecondCentisecond1, and any ending in 2 maps to HourMinuteSecondCentisecond2;
        /// another value keeps the first default. The text is rendered into an off-screen bitmap
        /// and then copied to the panel in a single DrawImage.
        /// </summary>
        private void DrawLapTime(bool drawForce)
        {
            DisplayFormatType formatType = DisplayFormatType.HourMinuteSecondCentisecond1;
            switch (this.displaySetting.FormatType)
            {
            case DisplayFormatType.HourMinuteSecondCentisecond1:
            case DisplayFormatType.HourMinuteSecond1:
            case DisplayFormatType.HourMinute1:
                formatType = DisplayFormatType.HourMinuteSecondCentisecond1;
                break;

            case DisplayFormatType.HourMinuteSecondCentisecond2:
            case DisplayFormatType.HourMinuteSecond2:
            case DisplayFormatType.HourMinute2:
                formatType = DisplayFormatType.HourMinuteSecondCentisecond2;
                break;
            }

            string dispTime = this.displaySetting.TimeText(formatType, tournament.GetNowLapTime(), true);
            if (drawForce || !dispTime.Equals(lastDispTime))
            {
                Graphics g = this.lapTimePanel.CreateGraphics();
                try
                {
                    SizeF stringSize = g.MeasureString(dispTime, this.lapTimePanel.Font);
                    // The bitmap is sized to the measured text, truncated to whole pixels; for
                    // example 300.6 × 55.2 gives 300 × 55.
                    Bitmap bmp = new Bitmap((int)stringSize.Width, (int)stringSize.Height);
                    Graphics bmpGraphics = Graphics.FromImage(bmp);
                    try
                    {
                        // The background fill uses the panel's size, which may exceed the bitmap;
                        // drawing is clipped to the bitmap, so the whole bitmap gets the panel's
                        // background colour.
                        using (Brush brush = new System.Drawing.SolidBrush(this.lapTimePanel.BackColor))
                            bmpGraphics.FillRectangle(brush, new RectangleF(0, 0, this.lapTimePanel.Width, this.lapTimePanel.Height));
                        using (Brush brush = new SolidBrush(this.lapTimePanel.ForeColor))
                            bmpGraphics.DrawString(dispTime, this.lapTimePanel.Font, brush, 0, 0);
                    }
                    finally
                    {
                        if (bmpGraphics != null) bmpGraphics.Dispose();
                    }

                    // Centres the bitmap: a 400 px panel and a 300 px bitmap give a left offset of
                    // 50. Negative offsets are clamped to 0, so text wider or taller than the
                    // panel starts at the top-left edge.
                    int leftPos = (this.lapTimePanel.Width - bmp.Width) / 2;
                    int topPos = (this.lapTimePanel.Height - bmp.Height) / 2;
                    if (leftPos < 0) leftPos = 0;
                    if (topPos < 0) topPos = 0;

                    g.DrawImage(bmp, leftPos, topPos);
                    bmp.Dispose();
                }
                finally
                {
                    if (g != null) g.Dispose();
                }
                // Stored only after drawing, so the next tick compares against what is actually on
                // screen.
                this.lastDispTime = dispTime;
            }
        }

        /// <summary>
        /// At least one athlete must be registered before a start; otherwise a message is shown and
        /// false is returned.
        /// </summary>
        private bool CheckStart()
        {
            if (this.tournament.CountAthletes() <= 0)
            {
                MessageBox.Show("参加者が登録されていません。", "競技開始", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A second start, or a start with no athletes, is ignored. The goal window is updated
        /// before the mode switch, and SetApplicationMode then disables start and enables stop
        /// because Started is now true.
        /// </summary>
        private void Start()
        {
            if (this.tournament.Started || !this.CheckStart()) return;

            this.tournament.Start();

            this.nowTournamentLabel.Visible = true;

            this.UpdateLapTimeList();
            this.SetApplicationMode(ApplicationMode.Tournament);

            this.isDirty = true;
        }

        /// <summary>
        /// Only acts in Tournament mode. autoStop skips the confirmation, which is shown when the
        /// user stops manually. On confirmation the tournament is ended, awards are shown and the
        /// mode becomes Finish.
        /// </summary>
        private void Stop(bool autoStop)
        {
            if (this.applicationMode != ApplicationMode.Tournament) return;

            if (autoStop || MessageBox.Show("競技をストップします (再開できません)。よろしいですか?", "競技停止", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.tournament.End();

                this.DisplayAwards(true);

                this.SetApplicationMode(ApplicationMode.Finish);
            }
        }

        /// <summary>
        /// After the user confirms, results are cleared, every view is refreshed and the screen
        /// goes back to Tournament mode.
        /// </summary>
        private void ClearResult()
        {
            if (MessageBox.Show("競技結果をクリアします (元には戻せません)。よろしいですか?", "競技結果クリア", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.tournament.ClearResult();

                this.UpdateLapTimeList();
                this.DisplayAwards(false);
                this.DisplayAthleteList();
                this.SetApplicationMode(ApplicationMode.Tournament);
            }
        }

        /// <summary>
        /// When the finish count reaches the athlete count, for example 50 finishes for 50
        /// athletes, the tournament stops without a prompt and the remaining ranking is printed.
        /// Stop(true) does nothing outside Tournament mode, while the print call below runs either
        /// way.
        /// </summary>
        private void CheckAthleteAllGoals()
        {
            if (this.tournament.CountAthletes() <= this.tournament.CountFinishAthletes())
            {
                this.Stop(true);
                PrintRanking.Print(PrintRanking.PrintMode.Remains, this.displaySetting, this.tournament, !this.license.IsValid());
            }
        }

        private void DisplayApplicationTitle() 
        {
            // An empty title is shown as a placeholder. The window caption becomes "title -
            // application name", and the print mode label shows automatic or manual according to
            // AutoPrint.
            string title = (this.tournament.Title.Length < 1 ? "(無題)" : this.tournament.Title);
            this.Text = string.Format("{0} - {1}", title, APPLICATION_TITLE);
            this.tournamentTitleLabel.Text = title;
            this.printModeLabel.Text = this.displaySetting.AutoPrint ? "自動" : "手動";
        }

        private void DisplayEnteringBibNumber()
        {
            this.listGoalTimeForm.UpdateBib(this.entryBibNumber);
        }

        /// <summary>
        /// Runs only when AutoPrint is on: it prints certificates not yet printed with the fourth
        /// argument true, then an occasional ranking sheet.
        /// </summary>
        private void PrintNotPrinted()
        {
            if (this.displaySetting.AutoPrint)
            {
                PrintAward.Print(this.displaySetting, this.tournament, this.awardLayoutSetting, true, !this.license.IsValid(), null);
                PrintRanking.Print(PrintRanking.PrintMode.Occasional, this.displaySetting, this.tournament, !this.license.IsValid());
            }
        }

        /// <summary>
        /// A digit is accepted only while some recorded lap time still has no bib, that is, more
        /// lap times than finishes, and fewer than 6 digits are typed. With 5 laps and 3 finishes a
        /// digit is added; with 3 and 3 it is ignored.
        /// </summary>
        private void AppendEntryBibNumber(char ch)
        {
            if (this.tournament.CountLapTimes() > this.tournament.CountFinishAthletes() && this.entryBibNumber.Length < 6)
            {
                this.entryBibNumber = this.entryBibNumber + ch;
                this.DisplayEnteringBibNumber();
            }
        }

        private void RemoveLastBibNumberChar()
        {
            if (this.entryBibNumber.Length > 0)
            {
                this.entryBibNumber = this.entryBibNumber.Substring(0, this.entryBibNumber.Length - 1);
                this.DisplayEnteringBibNumber();
            }
        }

        private void RegistBibNumber()
        {
            if (this.entryBibNumber.Length > 0)
            {
                // At most 6 digits reach this point, so uint.Parse always fits (the largest value
                // is 999999). Leading zeros parse away, so "007" looks up bib 7.
                Athlete athlete = this.tournament.FindAthleteByBib(uint.Parse(this.entryBibNumber));
                if (athlete != null)
                {
                    try
                    {
                        // AlreadyEntryBibNumberError from AddFinish only beeps. In both rejection
                        // cases the typed number is still cleared, and the refresh and completion
                        // check below still run.
                        this.tournament.AddFinish(athlete);
                    }
                    catch (AlreadyEntryBibNumberError)
                    {
                        MessageBeep(0);
                    }
                }
                else
                {
                    MessageBeep(0);
                }

                this.entryBibNumber = "";
                this.listGoalTimeForm.UpdateBib(this.entryBibNumber);

                // Printing runs before the award grids and goal window are refreshed, and the
                // completion check runs last, so an automatic stop sees the finish that was just
                // registered.
                this.PrintNotPrinted();
                this.DisplayAwards(true);
                this.UpdateLapTimeList();

                this.CheckAthleteAllGoals();
            }
        }

        private void RegistLapTime()
        {
            // A lap is recorded only while athletes remain and there are fewer lap times than
            // athletes; with 10 athletes and 10 laps already recorded, Space is ignored.
            if (this.tournament.RemainAthletes() > 0 && this.tournament.CountLapTimes() < this.tournament.CountAthletes())
            {
                this.tournament.AddLapTime();
                this.PrintNotPrinted();
                this.DisplayAwards(true);
                this.UpdateLapTimeList();
            }
        }

        private void RemoveLastLapTime()
        {
            // Only a lap time not yet paired with a bib can be removed, so the lap count must
            // exceed the finish count.
            if (this.tournament.CountLapTimes() > this.tournament.CountFinishAthletes())
            {
                this.tournament.CancelLapTime();
                this.UpdateLapTimeList();
                this.CheckAthleteAllGoals();
            }
        }

        private void UpdateLapTimeList()
        {
            // The next rank shown in the goal window is one past the first award's LastRank; for
            // example LastRank 12 gives 13.
            int nextRank = (int)((Award)this.tournament.Awards[0]).LastRank + 1;
            this.listGoalTimeForm.UpdateTime(nextRank, this.tournament, this.displaySetting);
        }

        /// <summary>
        /// Keeps tabs in step with awards: tab 0 is the entry list and tab i shows Awards[i − 1].
        /// Extra tabs are removed, missing tabs are created, and then every award tab's title, rank
        /// column, data source and key forwarding are synced. When showAward is true in Tournament
        /// or Finish mode, the view moves from the entries tab to the first award tab.
        /// </summary>
        private void DisplayAwards(bool showAward)
        {
            while (this.tabControl.TabPages.Count > this.tournament.Awards.Count + 1)
            {
                try
                {
                    // Removes from index Awards.Count + 1, the first tab beyond the needed range;
                    // with 1 award and 4 tabs it removes index 2 twice, leaving 2 tabs. Exceptions
                    // from removal are ignored.
                    this.tabControl.TabPages.RemoveAt(this.tournament.Awards.Count + 1);
                }
                catch (Exception) { }
            }

            while (this.tabControl.TabPages.Count < this.tournament.Awards.Count + 1)
            {
                // The new tab's index equals the current tab count, and it shows the award one
                // below that; with 2 tabs present, tab 2 is created for Awards[1].
                Award award = (Award)this.tournament.Awards[this.tabControl.TabPages.Count - 1];

                TabPage awardPage = new TabPage();

                DataGrid awardDataGrid = new DataGrid();
                awardDataGrid.Dock = DockStyle.Fill;
                awardDataGrid.AlternatingBackColor = System.Drawing.Color.GreenYellow;
                awardDataGrid.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(211)), ((System.Byte)(218)));
                awardDataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(211)), ((System.Byte)(218)));
                awardDataGrid.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(136)), ((System.Byte)(175)));
                awardDataGrid.HeaderForeColor = System.Drawing.Color.White;
                awardDataGrid.RowHeadersVisible = false;
                awardDataGrid.ReadOnly = true;
                awardDataGrid.CaptionVisible = false;
                awardDataGrid.Paint += new PaintEventHandler(this.dataGrid_Paint);

                DataGridTableStyle awardDataGridTableStyle = new DataGridTableStyle();
                // The mapping name "ArrayList" matches the type name of the bound list, which is
                // how the table style is applied; SetKeyEvents also looks the style up by this
                // name.
                awardDataGridTableStyle.MappingName = "ArrayList";
                awardDataGrid.TableStyles.Add(awardDataGridTableStyle);
                awardDataGridTableStyle.AlternatingBackColor = System.Drawing.Color.GreenYellow;
                awardDataGridTableStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(211)), ((System.Byte)(218)));
                awardDataGridTableStyle.DataGrid = awardDataGrid;
                awardDataGridTableStyle.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(136)), ((System.Byte)(175)));
                awardDataGridTableStyle.HeaderForeColor = System.Drawing.Color.White;
                awardDataGridTableStyle.RowHeadersVisible = false;
                awardDataGridTableStyle.ReadOnly = true;

                // The rank column is given the award it belongs to and maps EntryNumber; the sync
                // loop below finds it by that mapping name and re-points it when the award object
                // changes.
                DataGridRankBoxColumn awardRankDataGridTextBoxColumn = new DataGridRankBoxColumn();
                awardRankDataGridTextBoxColumn.Award = award;
                awardRankDataGridTextBoxColumn.Alignment = HorizontalAlignment.Center;
                awardRankDataGridTextBoxColumn.Format = "";
                awardRankDataGridTextBoxColumn.FormatInfo = null;
                awardRankDataGridTextBoxColumn.HeaderText = "順位";
                awardRankDataGridTextBoxColumn.MappingName = "EntryNumber";
                awardRankDataGridTextBoxColumn.NullText = "";
                awardRankDataGridTextBoxColumn.ReadOnly = true;
                awardRankDataGridTextBoxColumn.Width = 80;

                DataGridTextBoxColumn awardBibTextBoxColumn = new DataGridTextBoxColumn();
                awardBibTextBoxColumn.Alignment = HorizontalAlignment.Center;
                awardBibTextBoxColumn.Format = "";
                awardBibTextBoxColumn.FormatInfo = null;
                awardBibTextBoxColumn.HeaderText = "ｾﾞｯｹﾝ";
                awardBibTextBoxColumn.MappingName = "Bib";
                awardBibTextBoxColumn.NullText = "";
                awardBibTextBoxColumn.Width = 80;

                DataGridTextBoxColumn awardNameTextBoxColumn = new DataGridTextBoxColumn();
                awardNameTextBoxColumn.Format = "";
                awardNameTextBoxColumn.FormatInfo = null;
                awardNameTextBoxColumn.HeaderText = "氏名";
                awardNameTextBoxColumn.MappingName = "FullName";
                awardNameTextBoxColumn.NullText = "";
                awardNameTextBoxColumn.ReadOnly = true;
                awardNameTextBoxColumn.Width = 200;

                // The time column receives the tournament and the display settings, which it uses
                // to format the Time value.
                DataGridTimeBoxColumn awardLapTimeTextBoxColumn = new DataGridTimeBoxColumn();
                awardLapTimeTextBoxColumn.Tournament = this.tournament;
                awardLapTimeTextBoxColumn.DisplaySetting = this.displaySetting;
                awardLapTimeTextBoxColumn.Format = "";
                awardLapTimeTextBoxColumn.FormatInfo = null;
                awardLapTimeTextBoxColumn.HeaderText = "タイム";
                awardLapTimeTextBoxColumn.MappingName = "Time";
                awardLapTimeTextBoxColumn.NullText = "";
                awardLapTimeTextBoxColumn.ReadOnly = true;
                awardLapTimeTextBoxColumn.Width = 140;

                DataGridTextBoxColumn awardAgeTextBoxColumn = new DataGridTextBoxColumn();
                awardAgeTextBoxColumn.Alignment = HorizontalAlignment.Center;
                awardAgeTextBoxColumn.Format = "";
                awardAgeTextBoxColumn.FormatInfo = null;
                awardAgeTextBoxColumn.HeaderText = "年齢";
                awardAgeTextBoxColumn.MappingName = "Age";
                awardAgeTextBoxColumn.NullText = "";
                awardAgeTextBoxColumn.ReadOnly = true;
                awardAgeTextBoxColumn.Width = 80;

                DataGridTextBoxColumn awardGenderTextBoxColumn = new DataGridTextBoxColumn();
                awardGenderTextBoxColumn.Alignment = HorizontalAlignment.Center;
                awardGenderTextBoxColumn.Format = "";
                awardGenderTextBoxColumn.FormatInfo = null;
                awardGenderTextBoxColumn.HeaderText = "性別";
                awardGenderTextBoxColumn.MappingName = "GenderText";
                awardGenderTextBoxColumn.NullText = "";
                awardGenderTextBoxColumn.ReadOnly = true;
                awardGenderTextBoxColumn.Width = 80;

                DataGridTextBoxColumn awardPrintedTextBoxColumn = new DataGridTextBoxColumn();
                awardPrintedTextBoxColumn.Alignment = HorizontalAlignment.Center;
                awardPrintedTextBoxColumn.Format = "";
                awardPrintedTextBoxColumn.FormatInfo = null;
                awardPrintedTextBoxColumn.HeaderText = "印刷済";
                awardPrintedTextBoxColumn.MappingName = "PrintedText";
                // An athlete whose PrintedText is null shows a dash in the printed column.
                awardPrintedTextBoxColumn.NullText = "－";
                awardPrintedTextBoxColumn.ReadOnly = true;
                awardPrintedTextBoxColumn.Width = 80;

                awardDataGridTableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
                    awardRankDataGridTextBoxColumn,
                    awardBibTextBoxColumn,
                    awardNameTextBoxColumn,
                    awardLapTimeTextBoxColumn,
                    awardAgeTextBoxColumn,
                    awardGenderTextBoxColumn,
                    awardPrintedTextBoxColumn}
                    );

                awardPage.Controls.Add(awardDataGrid);
                this.tabControl.TabPages.Add(awardPage);

                // The context menu goes only on tab 1, the first award tab, whose grid
                // getGeneralAwardDataGrid returns and whose award is Awards[0].
                if (this.tabControl.TabPages.Count == 2)
                {
                    this.tabControl.TabPages[1].ContextMenu = this.generalAwardContextMenu;
                }
            }

            for (int i = 1; i < this.tabControl.TabPages.Count; i++)
            {
                TabPage awardPage = this.tabControl.TabPages[i];
                Award award = (Award)this.tournament.Awards[i - 1];

                DataGrid awardDataGrid = (DataGrid)(awardPage.Controls[0]);
                awardPage.Text = award.Title;

                DataGridRankBoxColumn rankColumnStyle = (DataGridRankBoxColumn)awardDataGrid.TableStyles[0].GridColumnStyles["EntryNumber"];
                // The rank column is re-pointed when the tab's award object has changed, for
                // example after awards were rebuilt by loading or editing conditions.
                if (rankColumnStyle.Award != award)
                {
                    rankColumnStyle.Award = award;
                }

                // The grid is rebound only when the award's list instance differs from the one it
                // shows, using the same placeholder step as in Load for an empty list.
                if (awardDataGrid.DataSource != award.AthleteArrayList())
                {
                    bool needRemoveAthlete = award.AthleteArrayList().Count < 1;

                    if (needRemoveAthlete)
                    {
                        award.AthleteArrayList().Add(new Athlete());
                    }

                    awardDataGrid.DataSource = award.AthleteArrayList();

                    if (needRemoveAthlete)
                    {
                        award.AthleteArrayList().RemoveAt(0);
                    }
                }

                // Forwarding is attached again on every call; SetKeyEvents removes before adding,
                // so repeated calls leave exactly one subscription.
                this.SetKeyEvents(awardDataGrid);
                // Rebinding is forced so edits to the award's list since the last refresh become
                // visible.
                this.RefreshDataGrid(awardDataGrid);
            }

            if (applicationMode == ApplicationMode.Tournament
                || applicationMode == ApplicationMode.Finish)
            {
                // Only moves from the entries tab to tab 1; a user already viewing another award
                // tab stays on it.
                if (showAward && this.tabControl.SelectedIndex == 0)
                {
                    this.tabControl.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Unsubscribing before subscribing guarantees a single handler, since delegates to the
        /// same method on the same object compare equal and removing an absent one does nothing.
        /// The same is done for each column's edit TextBox, which receives key input while a cell
        /// is being edited.
        /// </summary>
        private void SetKeyEvents(DataGrid grid)
        {
            grid.KeyDown -= new KeyEventHandler(this.entriesDataGrid_KeyDown);
            grid.KeyPress -= new KeyPressEventHandler(this.entriesDataGrid_KeyPress);
            grid.KeyDown += new KeyEventHandler(this.entriesDataGrid_KeyDown);
            grid.KeyPress += new KeyPressEventHandler(this.entriesDataGrid_KeyPress);

            // Every grid in this form has one table style mapped to "ArrayList", set both in the
            // designer and in DisplayAwards.
            DataGridTableStyle gridTableStyle = grid.TableStyles["ArrayList"];

            for (int i = 0; i < gridTableStyle.GridColumnStyles.Count; i++)
            {
                TextBox textBox = null;

                if (gridTableStyle.GridColumnStyles[i] is DataGridRankBoxColumn)
                {
                    DataGridRankBoxColumn col = (DataGridRankBoxColumn)gridTableStyle.GridColumnStyles[i];
                    textBox = col.TextBox;
                }
                else if (gridTableStyle.GridColumnStyles[i] is DataGridTextBoxColumn)
                {
                    DataGridTextBoxColumn col = (DataGridTextBoxColumn)gridTableStyle.GridColumnStyles[i];
                    textBox = col.TextBox;
                }
                else if (gridTableStyle.GridColumnStyles[i] is DataGridTimeBoxColumn)
                {
                    DataGridTimeBoxColumn col = (DataGridTimeBoxColumn)gridTableStyle.GridColumnStyles[i];
                    textBox = col.TextBox;
                }

                // Columns of any other style type have no TextBox to hook and are skipped.
                if (textBox != null)
                {
                    textBox.KeyDown -= new KeyEventHandler(this.entriesDataGrid_KeyDown);
                    textBox.KeyPress -= new KeyPressEventHandler(this.entriesDataGrid_KeyPress);
                    textBox.KeyDown += new KeyEventHandler(this.entriesDataGrid_KeyDown);
                    textBox.KeyPress += new KeyPressEventHandler(this.entriesDataGrid_KeyPress);
                }
            }
        }

        /// <summary>
        /// Returns true when the caller may proceed: nothing is unsaved, the user chose No, or the
        /// save succeeded. Cancel, or closing the prompt, returns false, and so does Yes when an
        /// untitled file's Save As dialog is cancelled.
        /// </summary>
        private bool ConfirmSave()
        {
            if (this.isDirty)
            {
                DialogResult result = MessageBox.Show(string.Format("\"{0}\"への変更を保存しますか?", this.tournament.Title.Length < 1 ? "(無題)" : this.tournament.Title),
                    APPLICATION_TITLE, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (result)
                {
                case DialogResult.Yes:
                    return this.SaveTournament();
                case DialogResult.No:
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads into the existing tournament and settings, then refreshes the title, award tabs
        /// and entries, remembers the path and sets the mode. A SampleModeException is held until
        /// the cursor is restored and then rethrown; in that case the data is still displayed but
        /// isDirty is not reset.
        /// </summary>
        private void LoadTournament(string fileName)
        {
            SampleModeException saveSampleModeException = null;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.fileName = fileName;

                try
                {
                    TournamentFileIO.LoadFromFile(fileName, this.tournament, this.displaySetting, this.awardLayoutSetting);
                    this.isDirty = false;
                }
                catch (SampleModeException ex)
                {
                    saveSampleModeException = ex;
                }

                this.DisplayApplicationTitle();
                this.DisplayAwards(false);
                this.DisplayAthleteList();

                ApplicationSettings applicationSettings = ApplicationSettings.GetInstance();
                applicationSettings[APPLICATION_LAST_USE_FILE_NAME] = fileName;

                // A finished tournament opens in Finish mode; anything else, including a started
                // but unfinished one, opens in Entry mode.
                this.SetApplicationMode(this.tournament.Finished ? ApplicationMode.Finish : ApplicationMode.Entry);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (saveSampleModeException != null)
            {
                throw saveSampleModeException;
            }
        }

        private bool SaveTournament()
        {
            // An untitled tournament goes to Save As, and that dialog's result, false when
            // cancelled, is returned.
            if (this.fileName == null || this.fileName.Trim().Length < 1) return this.SaveAsTournament();

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Only after the write returns are the dirty flag cleared and the path remembered
                // as the last used file.
                TournamentFileIO.SaveToFile(this.fileName, this.tournament, this.displaySetting, this.awardLayoutSetting);

                this.isDirty = false;

                ApplicationSettings applicationSettings = ApplicationSettings.GetInstance();
                applicationSettings[APPLICATION_LAST_USE_FILE_NAME] = this.fileName;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled and nothing is written. The dialog adds the
        /// default extension and asks before overwriting an existing file.
        /// </summary>
        private bool SaveAsTournament()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.AddExtension = true;
            dlg.OverwritePrompt = true;
            dlg.DefaultExt = TimeMeasurementMan.APPLICATION_FILE_EXT;
            dlg.Filter = TimeMeasurementMan.APPLICATION_FILE_EXT_FILTER;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The chosen path becomes the current file before writing, so later plain
                    // saves go to it.
                    this.fileName = dlg.FileName;
                    TournamentFileIO.SaveToFile(dlg.FileName, this.tournament, this.displaySetting, this.awardLayoutSetting);

                    this.isDirty = false;

                    ApplicationSettings applicationSettings = ApplicationSettings.GetInstance();
                    applicationSettings[APPLICATION_LAST_USE_FILE_NAME] = this.fileName;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Derives every mode-dependent control state from the mode and the tournament's Started
        /// and Finished flags, so it is called again after each change to those flags. Entry: panel
        /// hidden, start and stop disabled. Tournament not started: start enabled. Started and not
        /// finished: stop enabled and the running label shown. Finish: both disabled.
        /// </summary>
        private void SetApplicationMode(ApplicationMode mode)
        {
            this.timePanel.Visible = mode != ApplicationMode.Entry;
            this.splitter.Visible = mode != ApplicationMode.Entry;

            this.entryModeMenuItem.Checked = mode == ApplicationMode.Entry;
            // The timing menu check covers both Tournament and Finish, since the timing panel is
            // visible in both.
            this.tournamentModeMenuItem.Checked = mode != ApplicationMode.Entry;

            // Clearing results is possible only for a finished tournament, regardless of mode.
            this.clearResultMenuItem.Enabled = this.tournament.Finished;

            this.startButton.Enabled = mode == ApplicationMode.Tournament && !this.tournament.Started;
            this.startMenuItem.Enabled = mode == ApplicationMode.Tournament && !this.tournament.Started;
            this.stopMenuItem.Enabled = mode == ApplicationMode.Tournament && this.tournament.Started && !this.tournament.Finished;

            this.nowTournamentLabel.Visible = mode == ApplicationMode.Tournament && this.tournament.Started && !this.tournament.Finished;

            this.applicationMode = mode;

            // The mode label distinguishes only Entry from the other two modes; Finish shows the
            // same text as Tournament.
            this.applicationModeLabel.Text = mode == ApplicationMode.Entry ? "ｴﾝﾄﾘ" : "競技";
        }

        private void registLicenseMenuItem_Click(object sender, System.EventArgs e)
        {
            ApplicationSettings applicationSettings = ApplicationSettings.GetInstance();

            EntryLicenseForm.Execute(this.license);
            // A license that is valid after the dialog closes is written to the settings;
            // otherwise nothing is saved.
            if (this.license.IsValid())
            {
                applicationSettings.SaveLicense(this.license.LicenseText);
            }
        }

        /// <summary>
        /// Tab 1 is the first award tab; null is returned while only the entries tab exists.
        /// Controls[0] is the DataGrid that DisplayAwards added as the page's only control.
        /// </summary>
        private DataGrid getGeneralAwardDataGrid()
        {
            if (tabControl.TabPages.Count < 2) return null;

            return (DataGrid)this.tabControl.TabPages[1].Controls[0];
        }

        private Award getGeneralAward()
        {
            // Awards[0] is the award shown on tab 1 and the list searched outside Entry mode.
            return (Award)this.tournament.Awards[0];
        }

        private void setupListRankingPrinterMenuItem_Click(object sender, EventArgs e)
        {
            SetupListRankingPrinterForm setupPrinter = new SetupListRankingPrinterForm();
            setupPrinter.ShowDialog(this);
        }

        private void printAllListRankingMenuItem_Click(object sender, EventArgs e)
        {
            // Prints the ranking in All mode; the stop paths and the remaining-ranking menu item
            // use Remains, and automatic printing uses Occasional.
            PrintRanking.Print(PrintRanking.PrintMode.All, this.displaySetting, tournament, !this.license.IsValid());
        }

        private void printRemainsListRankingMenuItem_Click(object sender, EventArgs e)
        {
            PrintRanking.Print(PrintRanking.PrintMode.Remains, this.displaySetting, tournament, !this.license.IsValid());
        }

        /// <summary>
        /// Installed by SetKeyEvents on grids and cell editors; it passes the event unchanged to
        /// the form's handler, so timing keys work while a grid has focus.
        /// </summary>
        private void entriesDataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            this.TimeMeasurementMan_KeyDown(sender, e);
        }

        private void entriesDataGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.TimeMeasurementMan_KeyPress(sender, e);
        }
    }
}
