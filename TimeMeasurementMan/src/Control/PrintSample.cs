/*
 * Stamps the word SAMPLE in a grid over the current page.
 */
using VBReport.XlsReportCtrl;

namespace TimeMeasurementMan.Control
{
	public class PrintSample
	{

		public static void Execute(VBReport.XlsReportCtrl.XlsReportCtrl xlsReport)
		{
			// Steps from 0 to 560 by 40 on both axes, which draws 15 by 15 = 225 stamps in 45-unit
			// boxes on the canvas of cell A1.
			for (int h = 0; h < 600; h += 40) {
				for (int l = 0; l < 600; l += 40) {
					xlsReport.Cell("A1").Canvas.TextRect(l, h, 45, 45, xlPosHorz.xlPosHorzCenter, xlPosVert.xlPosVertCenter, -45, true);
					xlsReport.Cell("A1").Canvas.TextOut2("SAMPLE", "Arial", 40, xlFontStyle.xlFontStyleRegular, xlFontULine.xlULineNone, System.Drawing.Color.FromArgb(40, 10, 10, 10));
				}
			}
		}
	}
}
