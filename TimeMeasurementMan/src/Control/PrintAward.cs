/*
 * Prints award certificates for athletes. Print builds the list through GetPrintList, which marks
 * each chosen athlete as printed when it is selected, then hands the list to a PrintBody whose Run
 * executes on a new thread. Run lays out one certificate per athlete on a newly created report.
 * For each athlete it passes the overall result from the first entry of tournament.Awards and the
 * athlete's other matching awards. It then prints the whole batch as a single job whose title
 * gives the rank range.
 */
using System;
using System.Collections;
using System.Threading;

namespace TimeMeasurementMan.Control
{
	public class PrintAward
	{
		// 印刷の実体
		// １回に印刷対象となるアスリートをすべて印刷する
		// つまり，（）の部に属してるアスリートが男女２名いれば，１回の印刷は，
		// その２名の表彰状を印刷することとなる．
		class PrintBody
		{
			View.DisplaySetting displaySetting;
			Model.Tournament tournament;
			Model.AwardLayoutSetting awardLayoutSetting;

			/// <summary>
			/// When true, athletes that were already printed are skipped in GetPrintList and the
			/// progress dialog is hidden.
			/// </summary>
			bool resolvePrinted;
			bool sampleMode;

			ArrayList athletes;

			public PrintBody(View.DisplaySetting displaySetting,  Model.Tournament tournament,  Model.AwardLayoutSetting awardLayoutSetting, bool resolvePrinted, bool sampleMode,  ArrayList athletes)
			{
				this.displaySetting = displaySetting;
				this.tournament = tournament;
				this.awardLayoutSetting = awardLayoutSetting;
				this.resolvePrinted = resolvePrinted;
				this.sampleMode = sampleMode;
				this.athletes = athletes;
			}

			/// <summary>
			/// Collects results for every award except index 0, which Run treats as the overall
			/// award. It keeps only awards whose condition the athlete meets and sorts them with
			/// AwardResultComparer.
			/// </summary>
			private ArrayList GetMatchAward(Model.Athlete athlete)
			{
				ArrayList ret = new ArrayList();
				for (int i = 1; i < tournament.Awards.Count; i++) {
					Model.Award award = (Model.Award)tournament.Awards[i];
					if (award.IsMatchCondition(athlete)) {
						ret.Add(new Model.AwardResult(award, athlete));
					}
				}
				ret.Sort(new Model.AwardResultComparer());
				return ret;
			}

			public void Run()
			{
				// アスリートの人数がゼロ名なら処理をしない
				if (athletes.Count < 1) {
					return;
				}

				// 印刷範囲の先頭と末尾の総合結果
				Model.AwardResult firstResult = null;
				Model.AwardResult lastResult = null;

				VBReport.XlsReportCtrl.XlsReportCtrl xlsReport = new VBReport.XlsReportCtrl.XlsReportCtrl();

				awardLayoutSetting.SetupPrinter(xlsReport);

				// 進捗ダイアログの表示を設定する
				xlsReport.Option.ProgressDialog = !resolvePrinted;
 
				// テンプレートを使わないでページデザインを新規作成する
				xlsReport.Start.Create(VBReport.XlsReportCtrl.xlVersion.xlVersion97);

				for (int i = 0; i < athletes.Count; i++) {

					Model.Athlete athlete = (Model.Athlete)athletes[i];

					// This overall result comes from the award at index 0, and its RankText names
					// the print job.
					Model.AwardResult ar = new Model.AwardResult((Model.Award)tournament.Awards[0], athlete);

					if (firstResult == null) {
						firstResult = ar;
					}
					lastResult = ar;

					// アスリートの属性に合致する部の配列
					ArrayList otherAwardResults = GetMatchAward(athlete);

					awardLayoutSetting.Execute(xlsReport, athlete, tournament.Title, displaySetting.TimeText(athlete.Time, true), ar, otherAwardResults, sampleMode);

				}
    		
				// 印刷を実行する
				if (firstResult != null) {
					string awardTitle;
					// If the first and last RankText values are 4 and 6, the title reads 表彰状 4-6.
					// A single athlete gives only its own rank.
					if (athletes.Count > 1) {
						awardTitle = String.Format("表彰状 {0}-{1}",
							firstResult.RankText, lastResult.RankText);
					} else {
						awardTitle = String.Format("表彰状 {0}",
							firstResult.RankText);
					}

					xlsReport.Out.DoPrint(awardTitle);
				} else {
					xlsReport.Out.Cancel();
				}
  
			}
		}

		// アスリートに関連した表彰状を印刷する
		public static void Print(View.DisplaySetting displaySetting,  Model.Tournament tournament,  Model.AwardLayoutSetting awardLayoutSetting,   bool resolvePrinted,  bool sampleMode, Model.Athlete athlete)
		{
			ArrayList printList = GetPrintList(resolvePrinted, tournament, athlete);
			if (printList.Count > 0) {
				PrintBody printBody = new PrintBody(displaySetting, tournament, awardLayoutSetting, resolvePrinted, sampleMode, printList);
				// Printing runs on its own thread, so Print returns without waiting for the job.
				Thread printThread = new Thread(new ThreadStart(printBody.Run));
				printThread.Start();
			}
		}

		private static ArrayList GetPrintList (bool resolvePrinted, Model.Tournament tournament, Model.Athlete athlete)
		{
			ArrayList ret = new ArrayList();

			// An athlete that is passed in is printed whatever its status. When null is passed,
			// every athlete whose status is not Entry is considered.
			if (athlete != null) {
				// Printed is set as soon as the athlete is selected, before the print thread has
				// run.
				if (!resolvePrinted || !athlete.Printed) {
					athlete.Printed = true;
					ret.Add(athlete);
				}
			} else {
				// 印刷対象のアスリートを取得する。
				for (int i = 0; i < tournament.CountAthletes(); i++) {
					Model.Athlete a = tournament.Athletes(i);
					if (a.Status != Model.AthleteStatus.Entry) {
						if (!resolvePrinted || !a.Printed) {
							a.Printed = true;
							ret.Add(a);
						}
					}
				}
			}

			return ret;
		}

	}
}
