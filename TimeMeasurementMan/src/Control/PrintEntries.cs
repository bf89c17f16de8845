/*
 * Prints the entry list of all tournament athletes, using the ListEntries.xls template beside the
 * executable. It reads the lines per page from the PageParLines row of the Setting sheet. It then
 * fills the Format sheet with entry number, bib, name, age and gender, opening a new page when the
 * line count is reached and repeating the title on it.
 */
using System;
using System.IO;
using VBReport.XlsReportCtrl;

namespace TimeMeasurementMan.Control
{
	public class PrintEntries
	{
		private string LIST_ENTRIES_FILE_NAME = "ListEntries.xls";

		private string TemplateFileName {
			get {
				return Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), LIST_ENTRIES_FILE_NAME);
			}
		}

		public PrintEntries()
		{
		}

		public void Print(Model.Tournament tournament, bool sampleMode)
		{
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
					if ("PageParLines".Equals(xlsReport.Cell("A1", 0, row).Value)) {
						// A later matching row overrides an earlier one. A value that is not a
						// boxed int makes the cast throw.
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
				xlsReport.Cell("**Title", 0, 0).Value = tournament.Title;

				int athletePageLine = 0;
				for (int i = 0; i < tournament.CountAthletes(); i ++) {
					// 1ページの行数を超えたら，次のページに印刷
					if (athletePageLine >= pageParLines) {
						if (sampleMode) {
							PrintSample.Execute(xlsReport);
						}
						xlsReport.Page.End();
						xlsReport.Page.Begin("Format", "1");
						xlsReport.Option.ExcelMode = false;
						xlsReport.Cell("**Title", 0, 0).Value = tournament.Title;
						athletePageLine = 0;
					}
					Model.Athlete athlete = tournament.Athletes(i);
					xlsReport.Cell("**EntryNumber", 0, athletePageLine).Value  = athlete.EntryNumber;
					xlsReport.Cell("**Bib", 0, athletePageLine).Value = athlete.Bib;
					xlsReport.Cell("**FullName", 0, athletePageLine).Value = athlete.GetFullName();
					xlsReport.Cell("**Age", 0, athletePageLine).Value = athlete.GetAge();
					// Any gender other than Male or Female prints as an empty cell.
					xlsReport.Cell("**Gender", 0, athletePageLine).Value = athlete.Gender == Model.Gender.Male ? "男" : athlete.Gender == Model.Gender.Female ? "女" : "";
					athletePageLine ++;
				}
			} finally {
				if (sampleMode) {
					PrintSample.Execute(xlsReport);
				}
				xlsReport.Page.End();
			}
			xlsReport.Out.DoPrint("参加者一覧");
		}
	}
}
