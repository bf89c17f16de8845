/*
 * Prints the overall ranking list on a background thread, 20 rows per page, using the
 * ListRankings.xls template in the startup folder. Under a lock on the tournament, DoPrintBody
 * picks a rank range according to PrintMode and advances tournament.PrintRanking, the shared count
 * of ranks already printed. Because of that count, repeated Occasional or Remains calls continue
 * where the last one ended. Each row shows rank, bib, name, trimmed time, the first matching
 * sub-award and the prefecture. The job goes to the printer named by the ListRankingPrinter
 * setting when that setting is not empty.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using TimeMeasurementMan.Helper;
using TimeMeasurementMan.Model;
using VBReport.XlsReportCtrl;

namespace TimeMeasurementMan.Control
{
	public class PrintRanking
	{

		private class PrintBody {
			
			View.DisplaySetting displaySetting;
			Model.Tournament tournament;

			bool sampleMode;
			PrintMode mode;

			public PrintBody(PrintMode mode, View.DisplaySetting displaySetting, Model.Tournament tournament, bool sampleMode)
			{
				this.mode = mode;
				this.displaySetting = displaySetting;
				this.tournament = tournament;
				this.sampleMode = sampleMode;
			}


			/// <summary>
			/// Works like the helper in PrintAward: it returns the awards after index 0 that the
			/// athlete matches, sorted. Only the first of them is printed.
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

			private void DoPrintBody()
			{
				int startRank;
				ArrayList rankingAthletes = new ArrayList();
				// The lock makes reading and advancing PrintRanking a single step, so concurrent
				// DoPrintBody threads each take a separate range.
				lock (tournament) {
					startRank = tournament.PrintRanking;
					switch (mode) {
						case PrintMode.All:
							// All reprints every finisher from rank 1 and leaves PrintRanking
							// unchanged.
							startRank = 0;
							for (int i = 0; i < tournament.CountFinishAthletes(); i ++) {
								rankingAthletes.Add(tournament.GetAthleteByGeneralAward(i));
							}
							break;
						case PrintMode.Occasional:
							// Only a full page is taken. With 45 finishers and PrintRanking at 20,
							// 25 >= 20, so indexes 20 to 39 are listed and PrintRanking becomes
							// 40. With 35 finishers nothing prints.
							if (tournament.CountFinishAthletes() - tournament.PrintRanking >= PAGE_PAR_LINES) {
								tournament.PrintRanking += PAGE_PAR_LINES;
								for (int i = 0; i < PAGE_PAR_LINES; i ++) {
									int rank = startRank + i;
									rankingAthletes.Add(tournament.GetAthleteByGeneralAward(rank));
								}
							}
							break;
						case PrintMode.Remains:
							// Takes every finisher from PrintRanking to the last one and marks
							// them all as printed.
							tournament.PrintRanking = tournament.CountFinishAthletes();
							for (int i = startRank; i < tournament.CountFinishAthletes(); i ++) {
								rankingAthletes.Add(tournament.GetAthleteByGeneralAward(i));
							}
							break;
					}
				}
				if (rankingAthletes.Count < 1) {
					return;
				}//if
				ApplicationSettings appSettings = ApplicationSettings.GetInstance();

				string listRankingPrinter = appSettings["ListRankingPrinter"];

				VBReport.XlsReportCtrl.XlsReportCtrl xlsReport = new VBReport.XlsReportCtrl.XlsReportCtrl();
				xlsReport.FileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, TEMPLATE_FILE_NAME);
				xlsReport.Option.ProgressDialog = false;
    		
				// テンプレートファイルからページデザインを読み込む
				xlsReport.Start.File();

				// 数字は文字列に変換して出力する．
				xlsReport.Option.ExcelMode = false;

				if (listRankingPrinter != null && listRankingPrinter.Length > 0) {
					// プリンタを設定する
					xlsReport.Option.SetPrinter(false, listRankingPrinter);
				}

				for (int i = 0; i < rankingAthletes.Count; i ++) {
					// Every 20th row starts a new Format page. Before that, the previous page is
					// stamped in sample mode and then ended.
					if (i % PAGE_PAR_LINES == 0) {
						if (i > 0) {
							if (sampleMode) {
								PrintSample.Execute(xlsReport);
							}
							xlsReport.Page.End();
						}
						xlsReport.Page.Begin("Format", "1");
						xlsReport.Cell("**Title", 0, 0).Value = tournament.Title;
					}
					Model.Athlete athlete = (Model.Athlete)rankingAthletes[i];
					Model.AwardResult awardResult = new Model.AwardResult((Model.Award)tournament.Awards[0], athlete);

					int index = (i % PAGE_PAR_LINES);
					xlsReport.Cell("**Rank", 0, index).Value = awardResult.RankText;
					xlsReport.Cell("**Bib", 0, index).Value = athlete.Bib.ToString();
					xlsReport.Cell("**FullName", 0, index).Value = athlete.FullName;
					xlsReport.Cell("**Time", 0, index).Value = TrimTime(displaySetting.TimeText(athlete.Time, false));

					ArrayList containResults = GetMatchAward(athlete);
					if (containResults.Count > 0) {
						Model.AwardResult ar = containResults[0] as Model.AwardResult;
						xlsReport.Cell("**AwardTitle", 0, index).Value = string.Format("{0}の部{1}位", ar.Award.Title, ar.RankText);
					} else {
						xlsReport.Cell("**AwardTitle", 0, index).Value = "";
					}

					xlsReport.Cell("**Prefecture", 0, index).Value = AddressHelper.GetPrefecture(athlete.Domicile.Address1);

				}
				if (sampleMode) {
					PrintSample.Execute(xlsReport);
				}
				xlsReport.Page.End();
    		
				string title;
				// Ranks shown in the title are one-based, so startRank 20 with 20 athletes gives
				// 順位表 21-40.
				if (rankingAthletes.Count > 1) {
					// ２名以上の順位を印刷した場合、タイトルに範囲を表示する
					title = String.Format("順位表 {0}-{1}", 
						startRank + 1,
						startRank + rankingAthletes.Count);
				} else {
					title = String.Format("順位表 {0}",
						startRank + 1);
				}
    		
				// 印刷を実行する
				xlsReport.Out.DoPrint(title);
  			
			}

			/// <summary>
			/// Drops up to two leading zeros from the time text, so "0012" becomes "12" and "0512"
			/// becomes "512". The input must have at least two characters.
			/// </summary>
			private string TrimTime(string str) {
				if (str.Substring(0, 2).Equals("00")) {
					return str.Substring(2, str.Length - 2);
				} else if (str.Substring(0, 1).Equals("0")) {
					return str.Substring(1, str.Length - 1);
				} else {
					return str;
				}
			}

			public void Execute()
			{
				// Execute returns at once, and DoPrintBody runs on the new thread.
				Thread doPrintBodyThread = new Thread(new ThreadStart(this.DoPrintBody));
				doPrintBodyThread.Start();
			}
		
		}

		private const string TEMPLATE_FILE_NAME = "ListRankings.xls";
		private const int PAGE_PAR_LINES = 20;

		public static void Print(PrintMode mode, View.DisplaySetting displaySetting, Model.Tournament tournament, bool sampleMode)
		{
			PrintBody printBody = new PrintBody(mode, displaySetting, tournament, sampleMode);
			printBody.Execute();
		}

		public enum PrintMode {
			All, // 今までのランキングを無視してすべてのランキングを取得する
			Occasional, // 20行になるまで表示させない
			Remains // 残りすべてのランキングを表示する
		}
	}
}
