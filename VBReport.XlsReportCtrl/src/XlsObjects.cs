/*
 * These facade objects each hold the same XlsReportCtrl and pass every call or property straight
 * to it, so all state lives in the control. XlsPage creates one XlsPageAttr for that control and
 * hands it out through Attr. XlsPageAttr sends paper and margin settings to the control's XlsCrtR
 * object and copies back that object's error number after each call.
 */
using System;
using XlsCrtR;
using System.Drawing.Printing;

namespace VBReport.XlsReportCtrl
{
	// 帳票の開始 (デザインファイル / 新規ブック)
	public class XlsStart
	{
		private XlsReportCtrl	m_Ctrl;

		internal XlsStart( XlsReportCtrl ctrl ) {
			m_Ctrl = ctrl;
		}
		public void File() {
			m_Ctrl.StartFile();
		}
		public void Create( xlVersion nVersion ) {
			m_Ctrl.StartCreate( nVersion );
		}
	}

	// ページの開始と終了
	public class XlsPage
	{
		private XlsReportCtrl	m_Ctrl;
		private XlsPageAttr		m_Attr;

		internal XlsPage( XlsReportCtrl ctrl ) {
			m_Ctrl = ctrl;
			m_Attr = new XlsPageAttr( ctrl );
		}
		public void Begin( string strSheetName, string strPage ) {
			m_Ctrl.PageBegin( strSheetName, strPage );
		}
		public void End() {
			m_Ctrl.PageEnd();
		}
		public XlsPageAttr Attr {
			get { return m_Attr; }
		}
	}

	// ページの属性 (用紙と余白)
	public class XlsPageAttr
	{
		private XlsReportCtrl	m_Ctrl;

		internal XlsPageAttr( XlsReportCtrl ctrl ) {
			m_Ctrl = ctrl;
		}
		public void Size( xlOrientation nOrientation, int nScale, PaperKind nPaperKind ) {
			// Orientation is reduced to a landscape flag, so xlPortrait gives false.
			m_Ctrl.XlsCrtR.SetPaper( nOrientation == xlOrientation.xlLandscape, nScale, nPaperKind );
			m_Ctrl.SetError( m_Ctrl.XlsCrtR.ErrorNo );
		}
		public void Margin( double dLeft, double dRight, double dTop, double dBottom, double dHeader, double dFooter ) {
			m_Ctrl.XlsCrtR.SetMargin( dLeft, dRight, dTop, dBottom, dHeader, dFooter );
			m_Ctrl.SetError( m_Ctrl.XlsCrtR.ErrorNo );
		}
	}

	// 出力オプション
	public class XlsOption
	{
		private XlsReportCtrl	m_Ctrl;

		internal XlsOption( XlsReportCtrl ctrl ) {
			m_Ctrl = ctrl;
		}
		public bool ProgressDialog {
			get { return m_Ctrl.ProgressDialog; }
			set { m_Ctrl.ProgressDialog = value; }
		}
		public bool ExcelMode {
			get { return m_Ctrl.ExcelMode; }
			set { m_Ctrl.ExcelMode = value; }
		}
		public bool SetPrinter( bool bDialogMode, string strPrinterName ) {
			return m_Ctrl.SetPrinter( bDialogMode, strPrinterName );
		}
	}

	// 出力 (印刷 / プレビュー / 破棄)
	public class XlsOut
	{
		private XlsReportCtrl	m_Ctrl;

		internal XlsOut( XlsReportCtrl ctrl ) {
			m_Ctrl = ctrl;
		}
		public void DoPrint( string strDocumentName ) {
			// The control's two further print arguments are always passed as an empty string and
			// 0, and this wrapper offers no way to set them.
			m_Ctrl.OutDoPrint( strDocumentName, "", 0 );
		}
		public void PreView() {
			// The preview always gets 0 for all four of its position arguments.
			m_Ctrl.OutPreView( 0, 0, 0, 0 );
		}
		public void Cancel() {
			m_Ctrl.OutCancel();
		}
	}

	// 出力先プリンタの設定
	public class XlsPrinter
	{
		private XlsReportCtrl	m_Ctrl;

		internal XlsPrinter( XlsReportCtrl ctrl ) {
			m_Ctrl = ctrl;
		}
		public string Name {
			get { return m_Ctrl.GetPrinterName(); }
		}
		public bool ColorMode {
			get { return m_Ctrl.ColorMode; }
			set { m_Ctrl.ColorMode = value; }
		}
		public Duplex Duplex {
			get { return m_Ctrl.Duplex; }
			set { m_Ctrl.Duplex = value; }
		}
		public PrinterResolution PrinterResolution {
			get { return m_Ctrl.PrinterResolution; }
			set { m_Ctrl.PrinterResolution = value; }
		}
		public PaperSource PaperSource {
			get { return m_Ctrl.PaperSource; }
			set { m_Ctrl.PaperSource = value; }
		}
		public short Copies {
			get { return m_Ctrl.Copies; }
			set { m_Ctrl.Copies = value; }
		}
	}
}
