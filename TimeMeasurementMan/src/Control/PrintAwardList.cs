/*
 * Prints the ranked list of athletes in one award, using the ListAwards.xls template beside the
 * executable. The Setting sheet is read first to get the PageParLines row count. The Format sheet
 * is then filled page by page with rank, time, bib and full name, and each new page repeats the
 * award and tournament titles. In sample mode each page is stamped before it ends.
 */
using System;
using System.IO;
using VBReport.XlsReportCtrl;

namespace TimeMeasurementMan.Control
{
	public class PrintAwardList
	{
		private string LIST_AWARDS_FILE_NAME = "ListAwards.xls";

		private string TemplateFileName {
			get {
				return Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), LIST_AWARDS_FILE_NAME);
			}
		}

		public PrintAwardList()
		{
		}

		public void Print(Model.Tournament tournament, Model.Award award, View.DisplaySetting displaySetting, bool sampleMode)
		{
			// This default is used when the Setting sheet holds no PageParLines row.
			const int DEFAULT_PAGE_PARLINES = 40;
			int pageParLines = DEFAULT_PAGE_PARLINES;

			VBReport.XlsReportCtrl.XlsReportCtrl xlsReport = new VBReport.XlsReportCtrl.XlsReportCtrl();

			// テンプレートから1ページあたりの行数を得る。
			xlsReport.FileName = TemplateFileName;
			xlsReport.Option.ProgressDialog = true;
			xlsReport.Start.File();
			xlsReport.Page.Begin("Setting", "1");
			try {
				System.Drawing.Size maxSize = xlsReport.GetMaxArea();
				for (int row = 0; row <= maxSize.Height; row ++) {
					// Scans the first column down to the height of the used area. The value beside
					// the last matching label wins, and it must be a boxed int or the cast throws.
					if ("PageParLines".Equals(xlsReport.Cell("A1", 0, row).Value)) {
						pageParLines = (int)xlsReport.Cell("A1", 1, row).Value;
					}
				}
			} finally {
				xlsReport.Page.End();
			}

			xlsReport.Start.File();
			xlsReport.Page.Begin("Format", "1");
			try {
				xlsReport.Option.ExcelMode = false;
				xlsReport.Cell("**AwardTitle", 0, 0).Value = award.Title;
				xlsReport.Cell("**Title", 0, 0).Value = tournament.Title;

				int athletePageLine = 0;
				for (int i = 0; i < award.AthleteArrayList().Count; i ++) {
					// 1ページの行数を超えたら，次のページに印刷
					if (athletePageLine >= pageParLines) {
						if (sampleMode) {
							PrintSample.Execute(xlsReport);
						}
						xlsReport.Page.End();
						xlsReport.Page.Begin("Format", "1");
						xlsReport.Option.ExcelMode = false;
						xlsReport.Cell("**AwardTitle", 0, 0).Value = award.Title;
						xlsReport.Cell("**Title", 0, 0).Value = tournament.Title;
						athletePageLine = 0;
					}
					Model.Athlete athlete = award.Athletes(i);
					try {
						xlsReport.Cell("**Rank", 0, athletePageLine).Value = award.GetRank(athlete);
						xlsReport.Cell("**Time", 0, athletePageLine).Value = displaySetting.TimeText(athlete.Time, false);
					} catch (Model.Exceptions.RetireAthlete) {
						xlsReport.Cell("**Rank", 0, athletePageLine).Value = "ﾘﾀｲｱ";
						xlsReport.Cell("**Time", 0, athletePageLine).Value = "-";
					}
					xlsReport.Cell("**Bib", 0, athletePageLine).Value = athlete.Bib;
					xlsReport.Cell("**FullName", 0, athletePageLine).Value = athlete.GetFullName();
					athletePageLine ++;
				}
			} finally {
				if (sampleMode) {
					PrintSample.Execute(xlsReport);
				}
				xlsReport.Page.End();
			}
			xlsReport.Out.DoPrint(string.Format("{0}一覧", award.Title));
		}
	}
}
