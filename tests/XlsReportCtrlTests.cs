/*
 * Tests exercise the report control end to end. Each opens a book from a template file or a new
 * one and fills pages between Page.Begin and Page.End through cells, positions and a canvas. It
 * then prints or previews and reads the text the print writes to the spool folder through
 * Spool.Read. Errors are checked through ErrorNo, ErrorMessage and the Error event, and progress
 * through the Progress event. Each test prints under its own document name because Spool.Read
 * returns the newest file with that name.
 */
using System;
using System.Drawing;
using VBReport.XlsReportCtrl;
using XlsCrtR;
using Xunit;

namespace TimeMeasurementMan.Tests
{
	public class XlsReportCtrlTests
	{
		[Fact]
		public void FillsTemplatePageByPageAndPrintsCells() {
			XlsReportCtrl report = new XlsReportCtrl();
			report.FileName = Spool.Template("ListEntries.xls");
			// The first pass only reads the template's Setting sheet: A1 holds a label and the
			// cell at offset (1, 0) from it holds 40.
			report.Start.File();
			report.Page.Begin("Setting", "1");
			Assert.Equal("PageParLines", report.Cell("A1").Value);
			Assert.Equal(40, report.Cell("A1", 1, 0).Value);
			report.Page.End();

			// Start.File again begins a fresh report from the same template for the filled pages.
			report.Start.File();
			for (int page = 0; page < 2; page++) {
				report.Page.Begin("Format", "1");
				report.Cell("**Title", 0, 0).Value = "市民マラソン";
				for (int i = 0; i < 2; i++) {
					// The second offset picks the row under the variable, so page 1 with i = 1
					// writes bib 103 and name index 3.
					report.Cell("**Bib", 0, i).Value = (uint)(100 + page * 2 + i);
					report.Cell("**FullName", 0, i).Value = "走者" + (page * 2 + i);
				}
				report.Page.End();
			}
			report.Out.DoPrint("fill test");

			Assert.Equal(xlErrorNo.errNoError, report.ErrorNo);
			string text = Spool.Read("fill test");
			Assert.Contains("document: fill test", text);
			Assert.Contains("--- page 2 (Format) ---", text);
			Assert.Contains("市民マラソン", text);
			Assert.Contains("101\t走者1", text);
			Assert.Contains("103\t走者3", text);
			// Every template variable must be replaced or blanked in the output.
			Assert.DoesNotContain("**", text);
		}

		[Fact]
		public void DrawsCanvasTextAndLinesOnNewBook() {
			XlsReportCtrl report = new XlsReportCtrl();
			report.Start.Create(xlVersion.xlVersion97);
			report.Page.Begin("Sheet1", "1");
			XlsCanvas canvas = report.Pos(0, 0).Canvas;
			canvas.MoveTo(10, 20);
			canvas.LineTo(110, 20, xlASLineStyle.xlASSolid, 1.0, Color.Black, Color.White);
			canvas.TextOut(5, 5, "賞状", "Arial", 20, xlFontStyle.xlFontStyleRegular, xlFontULine.xlULineNone, Color.Black);
			canvas.TextRect(0, 0, 45, 45, xlPosHorz.xlPosHorzCenter, xlPosVert.xlPosVertCenter, -45, true);
			canvas.TextOut2("SAMPLE", "Arial", 40, xlFontStyle.xlFontStyleRegular, xlFontULine.xlULineNone, Color.FromArgb(40, 10, 10, 10));
			report.Page.End();
			report.Out.DoPrint("canvas test");

			string text = Spool.Read("canvas test");
			Assert.Contains("--- page 1 (Sheet1) ---", text);
			// The spool records a line as start and end coordinates, taken from MoveTo and LineTo.
			Assert.Contains("line: 10,20-110,20", text);
			Assert.Contains("text: 賞状", text);
			Assert.Contains("text: SAMPLE", text);
		}

		[Fact]
		public void PreviewInOwnWindowSpoolsTheDocument() {
			XlsReportCtrl report = new XlsReportCtrl();
			report.Start.Create(xlVersion.xlVersion97);
			report.Page.Begin("Sheet1", "1");
			report.Cell("B2").Value = "preview cell";
			report.Page.End();
			// Preview mode still spools the document; with no name given it is read back under the
			// control's default document name.
			report.CtrlMode = xlCtrlMode.xlPrintPreView;
			report.Out.PreView();

			Assert.Equal(xlErrorNo.errNoError, report.ErrorNo);
			Assert.Contains("preview cell", Spool.Read("VB-Report 5.0 for .NET"));
		}

		[Fact]
		public void ChoosesInstalledPrinterAndKeepsItsSettings() {
			XlsReportCtrl report = new XlsReportCtrl();
			// SetPrinter returns false for a printer that is not found and true for one that is,
			// after which Printer.Name and Copies appear in the spool.
			Assert.False(report.Option.SetPrinter(false, "NoSuchPrinter"));
			Assert.True(report.Option.SetPrinter(false, "PDF"));
			Assert.Equal("PDF", report.Printer.Name);
			report.Printer.Copies = 2;
			report.Start.Create(xlVersion.xlVersion97);
			report.Page.Begin("Sheet1", "1");
			report.Cell("A1").Value = 1.5;
			report.Page.End();
			report.Out.DoPrint("printer test");

			string text = Spool.Read("printer test");
			Assert.Contains("printer: PDF", text);
			Assert.Contains("copies: 2", text);
			Assert.Contains("1.5", text);
		}

		[Fact]
		public void EditsTemplateRowsColumnsAndFindsVariables() {
			XlsReportCtrl report = new XlsReportCtrl();
			report.FileName = Spool.Template("ListEntries.xls");
			report.Start.File();
			report.Page.Begin("Format", "1");
			Assert.True(report.VarCheck("**Bib"));
			Assert.False(report.VarCheck("**Nothing"));
			// Positions come back as Size with Width as column and Height as row, so A1 is (0, 0).
			Size bib = report.GetVarNamePos("**Bib", 0);
			Size title = report.GetNamePos("A1");
			Assert.Equal(new Size(0, 0), title);

			// Inserting 2 rows at row 0 moves the variable down by 2. Deleting one row and
			// inserting a column then leaves a variable that started at (c, r) at (c+1, r+1).
			report.RowInsert(0, 2);
			Assert.Equal(bib.Height + 2, report.GetVarNamePos("**Bib", 0).Height);
			report.RowDelete(0);
			report.ColumnInsert(0);
			Assert.Equal(new Size(bib.Width + 1, bib.Height + 1), report.GetVarNamePos("**Bib", 0));

			report.Cell("**Bib").Value = 7;
			// Copying the variable's row to four rows below duplicates the 7, and that row becomes
			// the last used row reported by GetMaxData.
			report.RowCopy(bib.Height + 1);
			report.RowPaste(bib.Height + 5);
			Assert.Equal(7, report.Pos(bib.Width + 1, bib.Height + 5).Value);
			Assert.Equal(bib.Height + 5, report.GetMaxData().Height);
			// RowClear empties the cells, so Value becomes null; ColumnDelete then moves the
			// original 7 back to the variable's first column.
			report.RowClear(bib.Height + 5);
			Assert.Null(report.Pos(bib.Width + 1, bib.Height + 5).Value);
			report.ColumnDelete(0);
			Assert.Equal(7, report.Pos(bib.Width, bib.Height + 1).Value);
			Assert.True(report.GetMaxArea().Width >= bib.Width);
			Assert.Equal(xlErrorNo.errNoError, report.ErrorNo);
			// Cancel ends the report without printing it.
			report.Out.Cancel();
		}

		[Fact]
		public void MissingSheetRaisesErrorWithItsMessage() {
			XlsReportCtrl report = new XlsReportCtrl();
			xlErrorNo raised = xlErrorNo.errNoError;
			report.Error += delegate(object sender, XlsReportEventArgs e) { raised = e.ErrorNo; };
			report.FileName = Spool.Template("ListEntries.xls");
			report.Start.File();
			// A missing sheet sets ErrorNo, raises Error with the same number and gives a message
			// text. A missing template file reports errDontOpen by the time a page begins.
			report.Page.Begin("NoSuchSheet", "1");

			Assert.Equal(xlErrorNo.errNotSheet, report.ErrorNo);
			Assert.Equal(xlErrorNo.errNotSheet, raised);
			Assert.Equal("指定されたシートがありません。", report.ErrorMessage);

			report.FileName = Spool.Template("NoSuchFile.xls");
			report.Start.File();
			report.Page.Begin("Format", "1");
			Assert.Equal(xlErrorNo.errDontOpen, report.ErrorNo);
		}

		[Fact]
		public void CancelDropsTheReport() {
			XlsReportCtrl report = new XlsReportCtrl();
			report.Start.Create(xlVersion.xlVersion97);
			report.Page.Begin("Sheet1", "1");
			report.Page.End();
			report.Out.Cancel();
			report.Out.DoPrint("cancel test");

			// After Cancel no report is started, so DoPrint sets errStartOut.
			Assert.Equal(xlErrorNo.errStartOut, report.ErrorNo);
		}

		[Fact]
		public void LongReportReportsProgressAndCanBeStopped() {
			XlsReportCtrl report = new XlsReportCtrl();
			report.Option.ProgressDialog = false;
			int calls = 0;
			// The handler counts calls and sets Stop on the third report, so DoPrint ends with
			// errCancel after three progress calls out of twenty pages.
			report.Progress += delegate(object sender, XlsReportProgressArgs e) { calls++; e.Stop = e.Count == 3; };
			report.Start.Create(xlVersion.xlVersion97);
			for (int i = 0; i < 20; i++) {
				report.Page.Begin("Sheet1", "1");
				report.Page.End();
			}
			report.Out.DoPrint("progress test");

			Assert.Equal(3, calls);
			Assert.Equal(xlErrorNo.errCancel, report.ErrorNo);
		}

		[Fact]
		public void LongReportShowsProgressDialogAndPrintsEveryPage() {
			XlsReportCtrl report = new XlsReportCtrl();
			report.Option.ProgressDialog = true;
			report.Start.Create(xlVersion.xlVersion97);
			for (int i = 0; i < 20; i++) {
				report.Page.Begin("Sheet1", "1");
				report.Cell("A1").Value = "page" + (i + 1);
				report.Page.End();
			}
			report.Out.DoPrint("progress dialog test");

			Assert.Equal(xlErrorNo.errNoError, report.ErrorNo);
			// The last page's cell text follows its header on the next line, so all 20 pages
			// printed while the dialog was shown.
			Assert.Contains("--- page 20 (Sheet1) ---\npage20", Spool.Read("progress dialog test"));
		}
	}
}
