// Stand-in for VB-Report's page renderer and print spooler (XlsView, XlsGraphics) and for its
// Excel-automation classes (XlsPrint, XlsSave). It does not draw pages: printer choice and settings
// use System.Drawing.Printing (real printers through CUPS), and a print or a preview writes the
// document as UTF-8 text to the spool folder: $XLSREPORT_SPOOL, else <temp>/XlsReport.
// XlsPrint and XlsSave report that Excel is not available.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using XlsCrtR;

namespace VBReport.XlsReportCtrl
{
	/// <summary>
	/// Keeps each page as plain text rather than drawing it: SetData reads a work file's sheet
	/// through NPOI and starts a new page at each row break, and DocumentText lists the pages that
	/// fall in the page range, adding each file's canvas texts and lines once, after the first
	/// selected page of that file. PreView, ViewPrint and ViewSavePDF all build their output with
	/// DocumentText, so the stream passed to ViewSavePDF receives that UTF-8 text, not a PDF. Zoom,
	/// view bounds and Draw change no output.
	/// </summary>
	internal class XlsView
	{
		private static object	s_PrinterLock = new object();	// Mono's printer list is not thread safe
		private XlsReportCtrl	m_Ctrl;
		private PrinterSettings	m_Printer;
		private ArrayList		m_Pages = new ArrayList();		// Page
		private ArrayList		m_PageCounts = new ArrayList();	// pages of each work file
		private ArrayList		m_Canvas = new ArrayList();		// CanvasData
		private int				m_nPage = 1;
		private int				m_nZoom = 100;
		private Rectangle		m_rcView;
		internal string			PDFTitle, PDFAuthor, PDFSubject, PDFCreator, PDFProducer;
		internal xlImageType	PDFImageType;
		internal string[]		PDFEmbedFonts;
		internal int			PDFQuality;

		class Page {
			internal int		nFileIndex;
			internal string		strSheetName;
			internal ArrayList	rows = new ArrayList();			// string: a row's cells joined by a tab
		}

		internal XlsView( XlsReportCtrl ctrl ) {
			m_Ctrl = ctrl;
			lock( s_PrinterLock ) {
				m_Printer = new PrinterSettings();
			}
		}

		// printer
		internal bool IsPrinterInstalled {
			get { lock( s_PrinterLock ) { return PrinterSettings.InstalledPrinters.Count > 0; } }
		}
		internal bool IsValidPrinter {
			get { return m_Printer.IsValid; }
		}
		internal bool SetPrinter2( bool bDialogMode, string strPrinterName ) {
			lock( s_PrinterLock ) {
				return SetPrinter( bDialogMode, strPrinterName );
			}
		}
		bool SetPrinter( bool bDialogMode, string strPrinterName ) {
			PrinterSettings ps = new PrinterSettings();
			if( strPrinterName != null && strPrinterName.Length > 0 ) {
				// Mono throws for a name it does not know
				if( !new ArrayList( PrinterSettings.InstalledPrinters ).Contains( strPrinterName ) ) {
					return false;
				}
				ps.PrinterName = strPrinterName;
			}
			if( bDialogMode ) {
				PrintDialog dlg = new PrintDialog();
				dlg.PrinterSettings = ps;
				if( dlg.ShowDialog() != DialogResult.OK ) {
					return false;
				}
				ps = dlg.PrinterSettings;
			}
			if( !ps.IsValid ) {
				return false;
			}
			m_Printer = ps;
			return true;
		}
		internal string GetSelectedPrinter() {
			return m_Printer.PrinterName;
		}
		internal short Copies {
			get { return m_Printer.Copies; }
			set { m_Printer.Copies = value; }
		}
		internal Duplex Duplex {
			get { return m_Printer.Duplex; }
			set { m_Printer.Duplex = value; }
		}
		internal bool ColorMode {
			get { return m_Printer.DefaultPageSettings.Color; }
			set { m_Printer.DefaultPageSettings.Color = value; }
		}
		internal PrinterResolution PrinterResolution {
			get { return m_Printer.DefaultPageSettings.PrinterResolution; }
			set { m_Printer.DefaultPageSettings.PrinterResolution = value; }
		}
		internal PaperSource PaperSource {
			get { return m_Printer.DefaultPageSettings.PaperSource; }
			set { m_Printer.DefaultPageSettings.PaperSource = value; }
		}

		// pages
		internal void InitViewData( bool bAll ) {
			if( bAll ) {
				m_Canvas.Clear();
				InitData();
			}
		}
		internal void InitData() {
			m_Pages.Clear();
			m_PageCounts.Clear();
		}
		// reads one work file's sheet, one page per run of rows between row breaks
		internal void SetData( string strFileName, string strSheetName, int nIndex, string strPage ) {
			int nFileIndex = m_PageCounts.Count;
			Page page = NewPage( nFileIndex, strSheetName );
			int nPages = 1;
			ISheet sheet = null;
			try {
				using( FileStream fs = new FileStream( strFileName, FileMode.Open, FileAccess.Read ) ) {
					sheet = new HSSFWorkbook( fs ).GetSheet( strSheetName );
				}
			} catch( IOException ) {
			}
			if( sheet != null ) {
				ArrayList breaks = new ArrayList( sheet.RowBreaks );
				for( int r = 0; r <= sheet.LastRowNum; r++ ) {
					if( breaks.Contains( r ) && r > 0 ) {		// row r starts a page
						page = NewPage( nFileIndex, strSheetName );
						nPages++;
					}
					IRow row = sheet.GetRow( r );
					string strRow = row == null ? "" : RowText( row );
					if( strRow.Length > 0 ) {
						page.rows.Add( strRow );
					}
				}
			}
			m_PageCounts.Add( nPages );
		}
		Page NewPage( int nFileIndex, string strSheetName ) {
			Page page = new Page();
			page.nFileIndex = nFileIndex;
			page.strSheetName = strSheetName;
			m_Pages.Add( page );
			return page;
		}
		static string RowText( IRow row ) {
			StringBuilder sb = new StringBuilder();
			foreach( ICell cell in row ) {
				object value = XlsCrt.ReadCell( cell );
				if( value != null ) {
					sb.Append( sb.Length > 0 ? "\t" : "" ).Append( value );
				}
			}
			return sb.ToString();
		}
		internal void TermData( bool bOK ) {
			if( !bOK ) {
				InitData();
			}
		}
		internal int GetAllPage() {
			return m_Pages.Count;
		}
		internal int GetPageCount( int nFileIndex ) {
			return nFileIndex < m_PageCounts.Count ? (int)m_PageCounts[nFileIndex] : 0;
		}
		internal int GetCanvasCount() {
			return m_Canvas.Count;
		}
		internal void SetCanvasData( CanvasData cd ) {
			m_Canvas.Add( cd );
		}
		internal int GetPage() {
			return m_nPage;
		}
		internal void SetPage( int nPage ) {
			m_nPage = nPage;
		}

		// output
		internal int PreView( int sx, int sy, int nWidth, int nHeight, bool bInControl ) {
			if( m_Pages.Count == 0 ) {
				return 0;
			}
			return Spool( m_Ctrl.DocumentName, "1-" + m_Pages.Count, 1 ) == xlErrorNo.errNoError ? m_Pages.Count : 0;
		}
		internal xlErrorNo ViewPrint( string strDocumentName, string strPage, int nCopies ) {
			return Spool( strDocumentName, strPage, nCopies );
		}
		internal xlErrorNo ViewSavePDF( Stream strm, int nFileCount ) {
			byte[] bytes = Encoding.UTF8.GetBytes( DocumentText( m_Ctrl.DocumentName, "1-" + Math.Max( m_Pages.Count, 1 ), 1 ) );
			strm.Write( bytes, 0, bytes.Length );
			return xlErrorNo.errNoError;
		}
		xlErrorNo Spool( string strDocumentName, string strPage, int nCopies ) {
			string strDir = Environment.GetEnvironmentVariable( "XLSREPORT_SPOOL" );
			if( strDir == null || strDir.Length == 0 ) {
				strDir = Path.Combine( Path.GetTempPath(), "XlsReport" );
			}
			string strName = DateTime.Now.ToString( "yyyyMMdd-HHmmss-fff" ) + " " + strDocumentName + ".txt";
			foreach( char ch in Path.GetInvalidFileNameChars() ) {
				strName = strName.Replace( ch, '_' );
			}
			try {
				Directory.CreateDirectory( strDir );
				File.WriteAllText( Path.Combine( strDir, strName ), DocumentText( strDocumentName, strPage, nCopies ), new UTF8Encoding( false ) );
			} catch( IOException ) {
				return xlErrorNo.errPrintAbort;
			} catch( UnauthorizedAccessException ) {
				return xlErrorNo.errPrintAbort;
			}
			return xlErrorNo.errNoError;
		}
		string DocumentText( string strDocumentName, string strPage, int nCopies ) {
			StringBuilder sb = new StringBuilder();
			sb.Append( "document: " ).Append( strDocumentName ).Append( '\n' );
			sb.Append( "printer: " ).Append( m_Printer.PrinterName ).Append( '\n' );
			sb.Append( "copies: " ).Append( nCopies ).Append( '\n' );
			FromTo pages = new FromTo( strPage );
			int nLastFile = -1;
			for( int i = 0; i < m_Pages.Count; i++ ) {
				Page page = (Page)m_Pages[i];
				if( !pages.Check( i + 1 ) ) {
					continue;
				}
				sb.AppendFormat( "--- page {0} ({1}) ---\n", i + 1, page.strSheetName );
				foreach( string strRow in page.rows ) {
					sb.Append( strRow ).Append( '\n' );
				}
				if( page.nFileIndex == nLastFile ) {
					continue;
				}
				nLastFile = page.nFileIndex;
				foreach( CanvasData cd in m_Canvas ) {
					if( cd.nFileIndex != page.nFileIndex ) {
						continue;
					}
					if( cd.strText != null ) {
						sb.Append( "text: " ).Append( cd.strText ).Append( '\n' );
					} else {
						sb.AppendFormat( "line: {0},{1}-{2},{3}\n", cd.dX1, cd.dY1, cd.dX2, cd.dY2 );
					}
				}
			}
			return sb.ToString();
		}

		// view (nothing is drawn)
		internal void SetViewBounds( Rectangle rc ) {
			m_rcView = rc;
		}
		internal int GetZoom() {
			return m_nZoom;
		}
		internal int GetZoom2() {
			return m_nZoom;
		}
		internal void SetZoom( int nZoom ) {
			m_nZoom = nZoom;
		}
		internal Size GetPaperSize() {
			System.Drawing.Printing.PaperSize ps = m_Printer.DefaultPageSettings.PaperSize;
			return new Size( ps.Width * m_nZoom / 100, ps.Height * m_nZoom / 100 );
		}
		internal void Draw( XlsGraphics xg, int x, int y ) {
		}
		internal Image GetCanvasMeta( int x, int y, ref int cx, ref int cy, ref int left, ref int top, ref int width, ref int height, ref bool bDraw ) {
			return null;
		}
		internal void DeleteEnhMetafile() {
		}
		internal void AllClose() {
			InitViewData( true );
		}
	}

	internal class XlsGraphics
	{
		internal Graphics	m_Graphics;

		internal XlsGraphics( Graphics g, int nMode ) {
			m_Graphics = g;
		}
	}

	// Excel automation: Excel is not available here
	internal class XlsPrint
	{
		internal XlsPrint( XlsReportCtrl ctrl ) {
		}
		internal bool StartExcel() {
			return false;
		}
		internal xlErrorNo DoPrint() {
			return xlErrorNo.errNotExcel;
		}
		internal void ReleaseExcel() {
		}
	}

	internal class XlsSave
	{
		internal XlsSave( XlsReportCtrl ctrl ) {
		}
		internal bool StartExcel() {
			return false;
		}
		internal xlErrorNo SaveFile( string strFileName, xlVersion nVersion ) {
			return xlErrorNo.errNotExcel;
		}
		internal void ReleaseExcel() {
		}
	}
}
