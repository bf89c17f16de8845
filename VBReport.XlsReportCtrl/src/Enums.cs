namespace VBReport.XlsReportCtrl
{
	// Excel book version
	public enum xlVersion {
		/// <summary>
		/// The value equals the version number.
		/// </summary>
		xlVersion97 = 97
	}
	// how the control shows a report
	public enum xlCtrlMode {
		cmView,				// drawn in the control
		cmMaster,			// hidden
		xlPrintPreView		// preview in its own window
	}
	public enum xlPosHorz {
		/// <summary>
		/// Horizontal values start at 20, so they never equal the vertical ones (0 to 4).
		/// </summary>
		xlPosHorzLeft = 20,
		xlPosHorzCenter = 21,
		xlPosHorzRight = 22,
		xlPosHorzJustify = 23,
		xlPosHorzSpaceBetween = 24
	}
	public enum xlPosVert {
		xlPosVertCenter = 0,
		xlPosVertTop = 1,
		xlPosVertBottom = 2,
		xlPosVertJustify = 3,
		xlPosVertSpaceBetween = 4
	}
	// text turn: an angle, or one of these
	public enum xlPosTurn {
		/// <summary>
		/// -90 and 90 also work as angles. XlsCanvas.TextRect takes the turn as a plain int.
		/// </summary>
		xlPosRight = -90,
		xlPosLeft = 90,
		xlPosOff = 100,
		xlPosOn = 255
	}
	/// <summary>
	/// Styles combine, e.g. Bold | Italic = 3.
	/// </summary>
	[System.Flags]
	public enum xlFontStyle {
		xlFontStyleRegular = 0,
		xlFontStyleBold = 1,
		xlFontStyleItalic = 2,
		xlFontStyleStrikeout = 4
	}
	public enum xlFontULine {
		xlULineNone = 0,
		xlULineSingle = 1
	}
	public enum xlASLineStyle {
		xlASSolid
	}
	public enum xlOrientation {
		xlPortrait,
		xlLandscape
	}
	// zoom percent
	public enum xlViewZoom {
	}
	public enum xlScaleMode {
	}
	public enum xlPrintType {
		prnAll
	}
	public enum xlVarInsertMode {
		vmAll
	}
	public enum xlImageType {
	}
	public enum xlProgressType {
		pgData
	}
}
