/*
 * Fills workbook sheets through the XlsCrt engine, keeps each filled sheet in its own temporary
 * file, and then previews, prints, saves or writes those files to PDF. The usual order is: set
 * FileName, read Start (which arms m_bStart), begin a page with PageBegin, edit it through Cell,
 * Pos and the row and column methods, then read Out, which calls PageEnd before returning the
 * output object. PageStart and PageNext repeat a block of template rows across helper sheets until
 * PageEnd folds them back into one sheet. Each output path first calls SetViewData, which loads
 * every temporary file into m_XlsView once and reuses that load until the next start or cancel.
 * Results are kept in m_nErrorNo through SetError, which also raises Error. m_bNowPrint refuses
 * new pages and output while a print is running.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Printing;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Threading;
using XlsCrtR;

namespace VBReport.XlsReportCtrl
{
	/// <summary>
	/// A scrollable preview surface over the report state. In cmMaster mode it is hidden at run
	/// time, and only the data and output work is used.
	/// </summary>
	public class XlsReportCtrl : UserControl
	{
		/// <summary>
		/// Raised by SetError for every code other than errNoError.
		/// </summary>
		public event XlsReportEventHandler Error;
		protected virtual void OnError( XlsReportEventArgs e ) {
			if( Error == null ) return;
			Error( this, e );
		}
		/// <summary>
		/// Raised by SetProgress only when ProgressDialog is off. In that case a handler can stop
		/// loading by setting Stop.
		/// </summary>
		public event XlsReportProgressHandler Progress;
		protected virtual void OnProgress( XlsReportProgressArgs e ) {
			if( Progress == null ) return;
			Progress( this, e );
		}

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.VScrollBar vScrollBar;
		private System.Windows.Forms.HScrollBar hScrollBar;

		/// <summary>
		/// The engine is only created outside design time, so at design time this field stays null
		/// and every engine call would fail.
		/// </summary>
		private XlsCrtR.XlsCrt	m_XlsCrtR;
		private XlsStart		m_XlsStart;
		private XlsPage			m_XlsPage;
		private XlsCell			m_XlsCell;
		private XlsOption		m_XlsOption;
		private XlsOut			m_XlsOut;
		private XlsView			m_XlsView;
		private XlsPrinter		m_XlsPrinter;
		internal frmProgress	m_Progress;
		/// <summary>
		/// Design workbook path. Setting FileName clears m_bStart, so Start must be read again
		/// before PageBegin.
		/// </summary>
		private string			m_strFileName;
		/// <summary>
		/// Path of the scratch workbook made by GetWorkFile. An empty string means there is none,
		/// and each new path replaces and deletes the previous one.
		/// </summary>
		private string			m_strDummyOut;

		private bool			m_bUseDesignFile;
		private xlVersion		m_nVersion;
		/// <summary>
		/// One FileData entry per successful PageBegin. m_nFileCount always equals the number of
		/// entries, so index m_nFileCount-1 is the page currently open.
		/// </summary>
		private ArrayList		m_FileData;
		private int				m_nFileCount;
		private bool			m_bPreView;
		private bool			m_bOpen;
		/// <summary>
		/// A private copy of the embedded design workbook made by StartEmbed. It is used instead of
		/// m_strFileName when m_bEmbed is set.
		/// </summary>
		private byte[]			m_bytes;
		private bool			m_bEmbed;
		/// <summary>
		/// Pages picked by the page range in OutDoPrint. GetAllPage returns it when m_nViewPage is
		/// zero.
		/// </summary>
		private int				m_nAllPage;
		private int				m_nCurPage;
		/// <summary>
		/// Running page total over all entries. PageBegin adds the page count of each range, and
		/// PageNext adds it again for every extra break.
		/// </summary>
		private int				m_nMaxPage;
		/// <summary>
		/// Number of pages in the range given to the current PageBegin, for example 3 for "1-3".
		/// </summary>
		private int				m_nPage;
		private int				m_nCopies;
		private string			m_strDocumentName;
		private string			m_strPageNo;
		/// <summary>
		/// Index of the template sheet. PageStart uses index +1 as a fresh working copy and index
		/// +2 as the sheet that collects the rows.
		/// </summary>
		private int				m_nSheetNo;
		/// <summary>
		/// Zero-based source row of the block being repeated. GetRowOffset measures from it.
		/// </summary>
		private int				m_nStartRow;
		private int				m_nRowCount;
		/// <summary>
		/// Next free row on the collecting sheet. It stays zero until PageNext copies the first
		/// block, and PageStart and PageEnd use that to tell a first block from a later one.
		/// </summary>
		private int				m_nRowIndex;
		/// <summary>
		/// Number of PageStart calls since PageBegin. PageEnd multiplies it by the break count to
		/// get the page range.
		/// </summary>
		private int				m_nStartPage;
		/// <summary>
		/// True between PageStart and PageNext. Each of the two returns at once when called out of
		/// turn.
		/// </summary>
		private bool			m_bUseStartNext;
		/// <summary>
		/// Breaks inserted by PageNext for the current entry. It is copied into that entry's
		/// nPageCount.
		/// </summary>
		private int				m_nSNPage;
		/// <summary>
		/// Set once SetViewData has loaded the viewer. Start methods and OutCancel clear it so the
		/// next output reloads.
		/// </summary>
		private bool			m_bSetViewData;
		private bool			m_bVScroll;
		private bool			m_bHScroll;
		/// <summary>
		/// Set by the Start getter and checked by PageBegin. Without it PageBegin reports errStart.
		/// </summary>
		private bool			m_bStart;
		/// <summary>
		/// Page count reported by the viewer after the last preview or print. Zero means none yet,
		/// and GetTotalPage then falls back to m_nMaxPage.
		/// </summary>
		private int				m_nTotalPage;
		/// <summary>
		/// File count at which SetViewData shows progress. With the default of 20, loading 19 files
		/// shows none and 20 files shows the dialog or raises the event.
		/// </summary>
		private int				m_nViewProgressCount;

		public XlsReportCtrl()
		{
			InitializeComponent();
			// UserPaint, AllPaintingInWmPaint and DoubleBuffer together let OnPaint draw the whole
			// preview off screen, without a separate background erase.
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.DoubleBuffer, true );
			if( LicenseManager.UsageMode != LicenseUsageMode.Designtime ) {
				m_XlsCrtR = new XlsCrtR.XlsCrt(800912677,typeof(XlsReportCtrl));
			}
			m_XlsStart = new XlsStart(this);
			m_XlsPage = new XlsPage(this);
			m_XlsCell = new XlsCell(this);
			m_XlsOption = new XlsOption(this);
			m_XlsOut = new XlsOut(this);
			m_XlsPrinter = new XlsPrinter(this);
			m_XlsView = new XlsView(this);
			m_strFileName = "";
			m_strDummyOut = "";
			// Defaults follow. View mode, zoom-independent display flags and an empty save name
			// apply until the host sets the internal properties.
			m_nCtrlMode = xlCtrlMode.cmView;
			m_bExcelMode = false;
			m_bDoubleMode = false;
			m_strViewCaption = "VB-Report 5.0 for .NET";
			m_nViewPage = 1;
			m_bDspInvalidArea = true;
			m_bDspMarginArea = true;
			m_bProgressDialog = true;
			m_bOverFit = false;
			m_bViewSaveEnable = true;
			m_bViewPrintEnable = true;
			m_strSaveName = "";
			m_nSaveVersion = xlVersion.xlVersion97;
			m_nPrintType = xlPrintType.prnAll;
			m_bViewMinimizeBox = true;
			m_strKeyWord = "**";
			m_bViewSaveButtonHide = false;
			m_bViewPrintButtonHide = false;
			m_bViewPrevButtonHide = false;
			m_bViewNextButtonHide = false;
			m_bViewZoomButtonHide = false;
			m_bViewCloseButtonHide = false;
			m_nDefaultSheet = 0;
			m_strDefaultCell = "A1";
			m_strSaveMessage = "保存しました。";
			m_nErrorNo = xlErrorNo.errNoError;
			m_strErrorMessage = "";
			m_bNowPrint = false;
			m_nInsertMode = xlVarInsertMode.vmAll;
			m_nViewProgressCount = 20;
			m_bViewUseExcelHide = false;
			m_ViewWindowState = FormWindowState.Normal;
			m_bUseDesignFile = true;
			m_bPreView = false;
			m_bOpen = false;
			m_bytes = null;
			m_bEmbed = false;
			m_bStart = false;
			m_nTotalPage = 0;
			// set document name
			m_strDocumentName = "VB-Report 5.0 for .NET";
			// for progress
			m_FileData = new ArrayList();
			m_nFileCount = 0;
			// No page is open yet. m_nRowCount of -1 makes PageNext use the used-area height when
			// PageStart gives no count.
			m_nRowIndex = m_nStartRow = m_nStartPage = m_nSNPage = 0;
			m_nPage = 0;
			m_nRowCount = -1;
			m_bUseStartNext = false;
			m_bSetViewData = false;
			m_bVScroll = m_bHScroll = false;
		}
		//-----------------------------------------------------------------
		// Other Function
		//-----------------------------------------------------------------
		public void RowDelete( int sy ) {
			m_XlsCrtR.RowDelete( sy, 1 );
			SetError( XlsCrtR.ErrorNo );
		}
		public void RowDelete( int sy, int nCount ) {
			m_XlsCrtR.RowDelete( sy, nCount );
			SetError( XlsCrtR.ErrorNo );
		}
		public void RowClear( int sy ) {
			m_XlsCrtR.RowClear( sy, 1 );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void RowClear( int sy, int nCount ) {
			m_XlsCrtR.RowClear( sy, nCount );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void RowInsert( int sy ) {
			m_XlsCrtR.RowInsert( sy, 1 );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void RowInsert( int sy, int nCount ) {
			m_XlsCrtR.RowInsert( sy, nCount );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void RowCopy( int sy ) {
			m_XlsCrtR.RowCopy( sy, -1 );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void RowCopy( int sy, int dy ) {
			m_XlsCrtR.RowCopy( sy, dy );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void RowPaste( int dy ) {
			m_XlsCrtR.RowPaste( dy );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void ColumnDelete( int sx ) {
			m_XlsCrtR.ColumnDelete( sx, 1 );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void ColumnDelete( int sx, int nCount ) {
			m_XlsCrtR.ColumnDelete( sx, nCount );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void ColumnClear( int sx ) {
			m_XlsCrtR.ColumnClear( sx, 1 );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void ColumnClear( int sx, int nCount ) {
			m_XlsCrtR.ColumnClear( sx, nCount );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void ColumnInsert( int sx) {
			m_XlsCrtR.ColumnInsert( sx, 1 );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void ColumnInsert( int sx, int nCount ) {
			m_XlsCrtR.ColumnInsert( sx, nCount );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void ColumnCopy( int sx ) {
			m_XlsCrtR.ColumnCopy( sx, -1 );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void ColumnCopy( int sx, int dx ) {
			m_XlsCrtR.ColumnCopy( sx, dx );
			SetError( m_XlsCrtR.ErrorNo );
		}
		public void ColumnPaste( int dx ) {
			m_XlsCrtR.ColumnPaste( dx );
			SetError( m_XlsCrtR.ErrorNo );
		}
		/// <summary>
		/// Without an argument it asks from xlHOME. GetMaxArea below defaults to xlDATA instead.
		/// </summary>
		public Size GetMaxData() {
			Size sz;
			sz = m_XlsCrtR.get_MaxData( xlPoint.xlHOME );
			SetError( m_XlsCrtR.ErrorNo );
			return sz;
		}
		public Size GetMaxData( xlPoint pt ) {
			Size sz;
			sz = m_XlsCrtR.get_MaxData( pt );
			SetError( m_XlsCrtR.ErrorNo );
			return sz;
		}
		public Size GetMaxArea() {
			Size sz;
			sz = m_XlsCrtR.get_MaxArea( xlPoint.xlDATA );
			SetError( m_XlsCrtR.ErrorNo );
			return sz;
		}
		public Size GetMaxArea( xlPoint pt ) {
			Size sz;
			sz = m_XlsCrtR.get_MaxArea( pt );
			SetError( m_XlsCrtR.ErrorNo );
			return sz;
		}
		/// <summary>
		/// Returns the engine result directly and leaves m_nErrorNo as it was.
		/// </summary>
		public bool VarCheck( string strVarName ) {
			return m_XlsCrtR.VarCheck( strVarName );
		}
		public Size GetVarNamePos( string strVarName, int nIndex ) {
			Size sz;
			sz = m_XlsCrtR.get_VarNamePos( strVarName, nIndex );
			SetError( m_XlsCrtR.ErrorNo );
			return sz;
		}
		public Size GetNamePos( string strCellName ) {
			Size sz;
			sz = m_XlsCrtR.get_NamePos( strCellName );
			SetError( m_XlsCrtR.ErrorNo );
			return sz;
		}

		//-----------------------------------------------------------------
		// DataBinding
		//-----------------------------------------------------------------
		[
		Category("データ"),
		Description("デザインファイル名を指定します。") , DefaultValue("")
		]
		public string FileName {
			get { return m_strFileName; }
			// Null is stored as an empty string. Changing the file disarms m_bStart so a new Start
			// access is needed before PageBegin.
			set { m_strFileName = (value == null ? "" : value); m_bStart = false; }
		}

		//-----------------------------------------------------------------
		// Controler Property
		//-----------------------------------------------------------------
		xlCtrlMode m_nCtrlMode;
		[
		Description("コントロールの表示モードです。") ,
		Category("動作")
		]
		public xlCtrlMode CtrlMode {
			get {
				return m_nCtrlMode;
			}
			// cmMaster hides the control only at run time so that it stays visible in the
			// designer. Every other mode makes it visible.
			set {
				m_nCtrlMode = value;
				if( m_nCtrlMode == xlCtrlMode.cmMaster ) {
					if( !DesignMode ) {
						Visible = false;
					}
				} else {
					Visible = true;
				}
			}
		}
		
		[Browsable(false)]
		public XlsStart Start {
			// Reading this property is what arms PageBegin. The returned XlsStart is the same
			// object on every read.
			get {
				m_bStart = true;
				return m_XlsStart;
			}
		}

		[Browsable(false)]
		public XlsPage Page {
			get {
				return m_XlsPage;
			}
		}
		[Browsable(false)]
		public XlsCell Cell( string strCell ) {
			m_XlsCrtR.get_Cell( strCell );
			return m_XlsCell;
		}
		[Browsable(false)]
		public XlsCell Cell( string strCell, int cx, int cy ) {
			m_XlsCrtR.get_Cell( strCell, cx, cy );
			return m_XlsCell;
		}
		[Browsable(false)]
		public XlsCell Pos( int sx, int sy ) {
			m_XlsCrtR.get_Pos( sx, sy );
			return m_XlsCell;
		}
		[Browsable(false)]
		public XlsCell Pos( int sx, int sy, int ex, int ey ) {
			m_XlsCrtR.get_Pos( sx, sy, ex, ey );
			return m_XlsCell;
		}
		[Browsable(false)]
		public XlsOption Option {
			get {
				return m_XlsOption;
			}
		}
		[Browsable(false)]
		public XlsOut Out {
			get {
				if( m_bOpen ) {
					PageEnd();
				}
				return m_XlsOut;
			}
		}
		/// <summary>
		/// Behaves the same as Out.
		/// </summary>
		[Browsable(false)]
		public XlsOut _Out {
			get {
				if( m_bOpen ) {
					PageEnd();
				}
				return m_XlsOut;
			}
		}
		[Browsable(false)]
		public XlsPrinter Printer {
			get {
				return m_XlsPrinter;
			}
		}
		[Browsable(false)]
		public xlErrorNo ErrorNo {
			get {
				return m_nErrorNo;
			}
		}
		[Browsable(false)]
		public string ErrorMessage {
			// The message is looked up again on every read from the embedded resource table, keyed
			// by the enum name. Codes missing from the switch, such as errEmbedFile, and keys
			// absent from the resources both leave null and return the fixed fallback text below.
			get {
				ResourceManager rm;
				rm = new ResourceManager( "VBReport.XlsReportCtrl.Resource", GetType().Assembly );
				// errNoError gives an empty string. Every other code starts as null so that it
				// reaches the fallback if no case sets it.
				m_strErrorMessage = ( m_nErrorNo == xlErrorNo.errNoError ) ? "" : null;
				switch( m_nErrorNo ) {
					case xlErrorNo.errDontOpen:
						m_strErrorMessage = rm.GetString("errDontOpen");
						break;
					case xlErrorNo.errFileHandle:
						m_strErrorMessage = rm.GetString("errFileHandle");
						break;
					case xlErrorNo.errNotOpen:
						m_strErrorMessage = rm.GetString("errNotOpen");
						break;
					case xlErrorNo.errSheetNo:
						m_strErrorMessage = rm.GetString("errSheetNo");
						break;
					case xlErrorNo.errWrite:
						m_strErrorMessage = rm.GetString("errWrite");
						break;
					case xlErrorNo.errAction:
						m_strErrorMessage = rm.GetString("errAction");
						break;
					case xlErrorNo.errDataCat:
						m_strErrorMessage = rm.GetString("errDataCat");
						break;
					case xlErrorNo.errErrorValue:
						m_strErrorMessage = rm.GetString("errErrorValue");
						break;
					case xlErrorNo.errComboFile:
						m_strErrorMessage = rm.GetString("errComboFile");
						break;
					case xlErrorNo.errClear:
						m_strErrorMessage = rm.GetString("errClear");
						break;
					case xlErrorNo.errCopy:
						m_strErrorMessage = rm.GetString("errCopy");
						break;
					case xlErrorNo.errPaste:
						m_strErrorMessage = rm.GetString("errPaste");
						break;
					case xlErrorNo.errInsert:
						m_strErrorMessage = rm.GetString("errInsert");
						break;
					case xlErrorNo.errDelete:
						m_strErrorMessage = rm.GetString("errDelete");
						break;
					case xlErrorNo.errLength:
						m_strErrorMessage = rm.GetString("errLength");
						break;
					case xlErrorNo.errLocate:
						m_strErrorMessage = rm.GetString("errLocate");
						break;
					case xlErrorNo.errAttr:
						m_strErrorMessage = rm.GetString("errAttr");
						break;
					case xlErrorNo.errParam:
						m_strErrorMessage = rm.GetString("errParam");
						break;
					case xlErrorNo.errNoData:
						m_strErrorMessage = rm.GetString("errNoData");
						break;
					case xlErrorNo.errEndOfData:
						m_strErrorMessage = rm.GetString("errEndOfData");
						break;
					case xlErrorNo.errVarPoint:
						m_strErrorMessage = rm.GetString("errVarPoint");
						break;
					case xlErrorNo.errBreakCount:
						m_strErrorMessage = rm.GetString("errBreakCount");
						break;
					case xlErrorNo.errMemory1:
						m_strErrorMessage = rm.GetString("errMemory1");
						break;
					case xlErrorNo.errMemory2:
						m_strErrorMessage = rm.GetString("errMemory2");
						break;
					case xlErrorNo.errOther:
						m_strErrorMessage = rm.GetString("errOther");
						break;
					case xlErrorNo.errFunction:
						m_strErrorMessage = rm.GetString("errFunction");
						break;
					case xlErrorNo.errDupOpen:
						m_strErrorMessage = rm.GetString("errDupOpen");
						break;
					case xlErrorNo.errNotExcel:
						m_strErrorMessage = rm.GetString("errNotExcel");
						break;
					case xlErrorNo.errExcelOpen:
						m_strErrorMessage = rm.GetString("errExcelOpen");
						break;
					case xlErrorNo.errBeginEnd:
						m_strErrorMessage = rm.GetString("errBeginEnd");
						break;
					case xlErrorNo.errNotSheet:
						m_strErrorMessage = rm.GetString("errNotSheet");
						break;
					case xlErrorNo.errAppError:
						m_strErrorMessage = rm.GetString("errAppError");
						break;
					case xlErrorNo.errStartOut:
						m_strErrorMessage = rm.GetString("errStartOut");
						break;
					case xlErrorNo.errNotPrinter:
						m_strErrorMessage = rm.GetString("errNotPrinter");
						break;
					case xlErrorNo.errSaveStop:
						m_strErrorMessage = rm.GetString("errSaveStop");
						break;
					case xlErrorNo.errCanvasObject:
						m_strErrorMessage = rm.GetString("errCanvasObject");
						break;
					case xlErrorNo.errSaveAbort:
						m_strErrorMessage = rm.GetString("errSaveAbort");
						break;
					case xlErrorNo.errNotVariable:
						m_strErrorMessage = rm.GetString("errNotVariable");
						break;
					case xlErrorNo.errPrintStop:
						m_strErrorMessage = rm.GetString("errPrintStop");
						break;
					case xlErrorNo.errPrintAbort:
						m_strErrorMessage = rm.GetString("errPrintAbort");
						break;
					case xlErrorNo.errFileType:
						m_strErrorMessage = rm.GetString("errFileType");
						break;
					case xlErrorNo.errNowPrint:
						m_strErrorMessage = rm.GetString("errNowPrint");
						break;
					case xlErrorNo.errPrintStart:
						m_strErrorMessage = rm.GetString("errPrintStart");
						break;
					case xlErrorNo.errPrintEnd:
						m_strErrorMessage = rm.GetString("errPrintEnd");
						break;
					case xlErrorNo.errStartNext:
						m_strErrorMessage = rm.GetString("errStartNext");
						break;
					case xlErrorNo.errInStartNext:
						m_strErrorMessage = rm.GetString("errInStartNext");
						break;
					case xlErrorNo.errVersion:
						m_strErrorMessage = rm.GetString("errVersion");
						break;
					case xlErrorNo.errSaveStream:
						m_strErrorMessage = rm.GetString("errSaveStream");
						break;
					case xlErrorNo.errSaveDelete:
						m_strErrorMessage = rm.GetString("errSaveDelete");
						break;
					case xlErrorNo.errCancel:
						m_strErrorMessage = rm.GetString("errCancel");
						break;
					case xlErrorNo.errStart:
						m_strErrorMessage = rm.GetString("errStart");
						break;
					case xlErrorNo.errInValidPrinter:
						m_strErrorMessage = rm.GetString("errInValidPrinter");
						break;
					case xlErrorNo.errCreate:
						m_strErrorMessage = rm.GetString("errCreate");
						break;
					case xlErrorNo.errTempCreate:
						m_strErrorMessage = rm.GetString("errTempCreate");
						break;
					case xlErrorNo.errTempOpen:
						m_strErrorMessage = rm.GetString("errTempOpen");
						break;
					case xlErrorNo.errStream:
						m_strErrorMessage = rm.GetString("errStream");
						break;
					case xlErrorNo.errProtect:
						m_strErrorMessage = rm.GetString("errProtect");
						break;
					case xlErrorNo.errMutex:
						m_strErrorMessage = rm.GetString("errMutex");
						break;
					case xlErrorNo.errMaxFileName:
						m_strErrorMessage = rm.GetString("errMaxFileName");
						break;
					case xlErrorNo.errInvalidFileName:
						m_strErrorMessage = rm.GetString("errInvalidFileName");
						break;
				}
				if( m_strErrorMessage == null ) {
					return "エラーメッセージが取得できません。";
				}
				return m_strErrorMessage;
			}
		}

		//-----------------------------------------------------------------
		// internal Function
		//-----------------------------------------------------------------
		internal void StartFile() {
			// Resets state for a report that fills the design file. Temporary files from the
			// previous report are deleted and the viewer cache and page totals are cleared.
			ClearReport();
			m_bUseDesignFile = true;
			m_bPreView = m_bSetViewData = false;
			m_XlsView.InitViewData( true );
			m_nMaxPage = 0;
			m_nTotalPage = 0;
			m_nErrorNo = xlErrorNo.errNoError;
			m_strErrorMessage = "";
			m_bEmbed = false;
		}
		/// <summary>
		/// Same reset as StartFile, but PageBegin will create a blank book of nVersion instead of
		/// opening a design file.
		/// </summary>
		internal void StartCreate( xlVersion nVersion ) {
			ClearReport();
			m_nVersion = nVersion;
			m_bUseDesignFile = false;
			m_bPreView = m_bSetViewData = false;
			m_XlsView.InitViewData( true );
			m_nMaxPage = 0;
			m_nTotalPage = 0;
			m_nErrorNo = xlErrorNo.errNoError;
			m_strErrorMessage = "";
			m_bEmbed = false;
		}
		/// <summary>
		/// Same reset, with the design workbook taken from memory. A null array reports
		/// errEmbedFile and leaves m_bEmbed false, so a later PageBegin falls back to opening
		/// m_strFileName.
		/// </summary>
		internal void StartEmbed( byte[] bytes ) {
			ClearReport();
			m_bUseDesignFile = true;
			m_bPreView = m_bSetViewData = false;
			m_XlsView.InitViewData( true );
			m_nMaxPage = 0;
			m_nTotalPage = 0;
			m_nErrorNo = xlErrorNo.errNoError;
			m_strErrorMessage = "";
			if( bytes == null ) {
				SetError( xlErrorNo.errEmbedFile );
				return;
			}
			// The array is copied so that later changes by the caller do not affect pages opened
			// from it.
			m_bytes = new byte[bytes.Length];
			bytes.CopyTo( m_bytes, 0 );
			m_bEmbed = true;
		}
		/// <summary>
		/// Opens a new page into its own temporary file and appends its FileData. Any failure
		/// removes that entry and deletes the temporary file, so m_nFileCount and the list stay
		/// equal. On success the book stays open (m_bOpen) until PageEnd.
		/// </summary>
		internal void PageBegin( string strSheetName, string strPage ) {
			if( m_bNowPrint ) {
				SetError( xlErrorNo.errNowPrint );
				return;
			}
			if( strSheetName == null || strSheetName.Length == 0 ) {
				SetError( xlErrorNo.errParam );
				return;
			}
			if( strPage == null || strPage.Length == 0 ) {
				SetError( xlErrorNo.errParam );
				return;
			}
			if( !m_bStart ) {
				SetError( xlErrorNo.errStart );
				return;
			}
			// The keyword and insert mode are pushed to the engine here, so changes made after
			// PageBegin only apply to the next page.
			m_XlsCrtR.KeyWord = m_strKeyWord;
			m_XlsCrtR.VarInsertMode = m_nInsertMode;
			m_nRowIndex = m_nStartRow = m_nStartPage = 0;
			m_nRowCount = -1;
			m_nSheetNo = 0;
			m_nSNPage = 0;
			// set fileinfo
			m_nPage = 0;
			FileData fd = new FileData();
			fd.strFileName = Path.GetTempFileName();
			fd.strSheetName = strSheetName;
			fd.strPage = strPage;
			// The page string is parsed as a range, and its total becomes this entry's page count,
			// for example "1-3" gives 3.
			FromTo pg = new FromTo( strPage );
			m_nPage = ( int )pg.Total;
			fd.nPageCount = m_nPage;
			m_FileData.Add( fd );
			m_XlsView.PDFSubject = strSheetName;
			// use desingn file
			if( m_bUseDesignFile ) {
				if( !m_bEmbed ) {
					m_XlsCrtR.OpenBook( fd.strFileName, m_strFileName );
				} else {
					m_XlsCrtR.OpenBookEmbed( fd.strFileName, m_bytes );
				}
				if( m_XlsCrtR.ErrorNo != xlErrorNo.errNoError ) {
					// The engine's errBookVersion is reported to callers as errVersion.
					SetError( (m_XlsCrtR.ErrorNo == xlErrorNo.errBookVersion)?xlErrorNo.errVersion:m_XlsCrtR.ErrorNo );
					// The new entry sits at index m_nFileCount because the count has not been
					// raised yet, so this removes exactly the entry just added.
					m_FileData.RemoveAt( m_nFileCount );
					File.Delete( fd.strFileName );
					return;
				}
				// A version of 0 from the opened book is treated as unsupported. The book is
				// closed without saving before the temporary file is deleted.
				int nVersion = 0;
				m_XlsCrtR.GetVersion( ref nVersion );
				if( nVersion == 0 ) {
					SetError( xlErrorNo.errVersion );
					m_FileData.RemoveAt( m_nFileCount );
					m_XlsCrtR.CloseBook(false);
					File.Delete( fd.strFileName );
					return;
				}
				m_nVersion = (xlVersion)nVersion;
				// The sheet is looked up by name. A negative index means no such sheet exists.
				m_nSheetNo = m_XlsCrtR.get_SheetNo2( fd.strSheetName );
				if( m_nSheetNo < 0 ) {
					SetError( xlErrorNo.errNotSheet );
					m_FileData.RemoveAt( m_nFileCount );
					m_XlsCrtR.CloseBook(false);
					File.Delete( fd.strFileName );
					return;
				}
				m_XlsCrtR.SheetNo = m_nSheetNo;
			} else {
				// Without a design file a one-sheet book is created in the version chosen by
				// StartCreate, and the sheet is given the requested name.
				m_XlsCrtR.CreateBook( fd.strFileName, 1, m_nVersion );
				if( m_XlsCrtR.ErrorNo != xlErrorNo.errNoError ) {
					SetError( (m_XlsCrtR.ErrorNo == xlErrorNo.errBookVersion)?xlErrorNo.errVersion:m_XlsCrtR.ErrorNo );
					m_FileData.RemoveAt( m_nFileCount );
					File.Delete( fd.strFileName );
					return;
				}
				m_XlsCrtR.SheetName = fd.strSheetName;
			}
			// init
			m_XlsView.InitViewData( false );
			m_nMaxPage += m_nPage;
			m_nFileCount++;
			m_bOpen = true;
		}
		/// <summary>
		/// Prepares one repeat of a row block starting at 1-based nRowNo. The first call copies the
		/// template into both the working sheet (+1) and the collecting sheet (+2). Later calls
		/// drop the used working sheet and copy a fresh one from the template, so each block starts
		/// from unchanged template rows. The call is ignored while a block is still pending.
		/// </summary>
		internal void PageStart( int nRowNo, int nRowCount ) {
			// ver86
			if( m_bUseStartNext ) {
				return;
			}
			// set now data
			m_nStartRow = nRowNo - 1;
			m_nRowCount = nRowCount;
			// sheet make
			if( m_nRowIndex != 0 ) {
				m_XlsCrtR.DelSheet( m_nSheetNo + 1, 1 );
			}
			m_XlsCrtR.CopySheet( m_nSheetNo, m_nSheetNo + 1, "" );
			if( m_nRowIndex == 0 ) {
				m_XlsCrtR.CopySheet( m_nSheetNo, m_nSheetNo + 2, "" );
			}
			// select
			m_XlsCrtR.SheetNo = m_nSheetNo + 1;
			// set new row index
			m_nStartPage++;
			m_bUseStartNext = true;
		}
		/// <summary>
		/// Appends the pending block to the collecting sheet and optionally ends a page there. It
		/// does nothing unless PageStart was called first.
		/// </summary>
		internal void PageNext( bool bBreak ) {
			Size sz;
			// ver86
			if( !m_bUseStartNext ) {
				return;
			}
			// set start row
			bool bOneRow = (m_nRowIndex == 0);
			// select 2 page sheet
			m_XlsCrtR.SheetNo = m_nSheetNo + 1;
			// count set
			int nCount = m_nRowCount;
			// With no row count, the block is the used data area. For example a height of 9 gives
			// 10 rows.
			if( nCount == -1 ) {
				sz = m_XlsCrtR.get_MaxArea( xlPoint.xlDATA );
				nCount = sz.Height + 1;
			}
			// Called with sheet +1 selected, giving the collecting sheet, the block's source row,
			// the running destination row and the row count. Any engine error is reported as
			// errLocate.
			m_XlsCrtR.RowCopyEx( m_nSheetNo + 2, m_nStartRow, m_nRowIndex, nCount );
			if( m_XlsCrtR.ErrorNo != xlErrorNo.errNoError ) {
				SetError( xlErrorNo.errLocate );
				return;
			}
			m_nRowIndex += nCount;
			// page break
			if( bBreak ) {
				m_XlsCrtR.SheetNo = m_nSheetNo + 2;
				m_XlsCrtR.get_Pos( 0, m_nRowIndex ).Break = true;
				if( !bOneRow ) {
					m_nMaxPage += m_nPage;
				}
				m_nSNPage++;
				// The last entry is read, changed and stored back into the list so that its page
				// count follows the break total.
				FileData fd = (FileData)m_FileData[m_nFileCount-1];
				fd.nPageCount = m_nSNPage;
				m_FileData[m_nFileCount-1] = fd;
			}
			m_XlsCrtR.SheetNo = m_nSheetNo + 2;
			m_bUseStartNext = false;
		}
		/// <summary>
		/// Closes the current page. A pending block is flushed with a break. If any rows were
		/// collected, the template and working sheets are deleted, which leaves the collecting
		/// sheet at the template's index under the original name. The book is then saved and
		/// closed.
		/// </summary>
		internal void PageEnd() {
			if( m_nFileCount == 0 ) {
				return;
			}
			// InStartNext
			if( m_bUseStartNext ) {
				PageNext( true );
			}
			// make normal sheet
			if( m_nRowIndex != 0 ) {	// if data row then normal
				FileData fd = (FileData)m_FileData[m_nFileCount-1];
				m_XlsCrtR.SheetNo = m_nSheetNo;
				m_XlsCrtR.DelSheet( m_nSheetNo, 2 );
				m_XlsCrtR.SheetName = fd.strSheetName;
				// change pagecount
				int nBreakTotal = 0, nCount = 0;
				m_XlsCrtR.GetBreakCnt( ref nBreakTotal, ref nCount );
				// The page range follows the result: one start and no breaks gives "1". Otherwise
				// starts times (breaks+1), so 3 starts and 2 breaks give 9 and "1-9".
				if( m_nStartPage == 1 && nBreakTotal == 0 ) {
					fd.strPage = string.Format( "{0:#}", m_nStartPage );
				} else {
					m_nStartPage *= (nBreakTotal+1);
					fd.strPage = string.Format( "1-{0:#}", m_nStartPage );
				}
				m_FileData[m_nFileCount-1] = fd;
			}
			// save sheet
			m_XlsCrtR.CloseBook( true );
			m_bOpen = false;
		}
		/// <summary>
		/// Prefers the viewer's count after a preview or print, and otherwise the running estimate
		/// from the page methods.
		/// </summary>
		internal int GetTotalPage() {
			if( m_nTotalPage == 0 ) {
				return m_nMaxPage;
			} else {
				return m_nTotalPage;
			}
		}
		/// <summary>
		/// Renames the current sheet. Names of 32 characters or more, names with \ / : [ ] ? *, or
		/// names that match an existing sheet report errParam and change nothing.
		/// </summary>
		internal void SetPageName( string strPageName ) {
			if( strPageName.Length >= 32 ) {
				SetError( xlErrorNo.errParam);
				return;
			}
			for( int i = 0; i < strPageName.Length; i++ ) {
				char ch = strPageName[i];
				if( ch == '\\' || ch == '/' || ch == ':' ||
					ch == '[' || ch == ']' || ch == '?' || ch == '*' ) {
					SetError( xlErrorNo.errParam);
					return;
				}
			}
			if( m_XlsCrtR.get_SheetNo2( strPageName ) >= 0 ) {
				SetError( xlErrorNo.errParam );
				return;
			}
			// With no page open there is no entry to update, so the name is checked but not
			// applied.
			if( m_nFileCount > 0 ) {
				FileData fd = (FileData)m_FileData[m_nFileCount-1];
				fd.strSheetName = strPageName;
				m_FileData[m_nFileCount-1] = fd;
				m_XlsCrtR.SheetName = strPageName;
			}
		}
		/// <summary>
		/// Loads the viewer (once) and shows a preview at the given position and size. In cmView
		/// mode it also paints inside this control. A zero result from PreView returns without
		/// setting m_bPreView or changing the error code.
		/// </summary>
		internal void OutPreView( int sx, int sy, int nWidth, int nHeight ) {
			if( !m_XlsView.IsPrinterInstalled ) {
				SetError( xlErrorNo.errNotPrinter );
				return;
			}
			if( !m_XlsView.IsValidPrinter ) {
				SetError( xlErrorNo.errInValidPrinter );
				return;
			}
			if( m_nFileCount == 0 ) {
				SetError( xlErrorNo.errStartOut );
				return;
			}
			// The wait cursor is only reset here on the zero-result path.
			Cursor.Current = Cursors.WaitCursor;
			xlErrorNo nRes = SetViewData();
			if( nRes != xlErrorNo.errNoError ) {
				SetError( nRes );
				return;
			}
			m_nTotalPage = m_XlsView.GetAllPage();
			if( m_nCtrlMode == xlCtrlMode.cmView ) {
				m_XlsView.SetViewBounds( this.Bounds );
			}
			if( m_XlsView.PreView( sx, sy, nWidth, nHeight, m_nCtrlMode==xlCtrlMode.cmView ) == 0 ) {
				Cursor.Current = Cursors.Default;
				return;
			}
			m_bPreView = true;
			SetScrollInfo();
			if( m_nCtrlMode == xlCtrlMode.cmView ) {
				Invalidate();
			}
			SetError( xlErrorNo.errNoError );
		}
		/// <summary>
		/// Prints the pages selected by strPage, where empty means every page. m_bNowPrint is held
		/// for the whole print so that PageBegin, OutFile, OutPDF and OutCancel refuse to run
		/// meanwhile, and it is released on every path after it is set.
		/// </summary>
		internal void OutDoPrint( string strDocumentName, string strPage, int nCopies ) {
			if( !m_XlsView.IsPrinterInstalled ) {
				SetError( xlErrorNo.errNotPrinter );
				return;
			}
			if( !m_XlsView.IsValidPrinter ) {
				SetError( xlErrorNo.errInValidPrinter );
				return;
			}
			if( m_bNowPrint) {
				SetError( xlErrorNo.errNowPrint );
				return;
			}
			if( m_nFileCount == 0 ) {
				SetError( xlErrorNo.errStartOut );
				return;
			}
			if( strPage.Length == 0 ) {
				strPage = "1-999999";
			}
			m_nCurPage = m_nAllPage = 0;
			FromTo fp = new FromTo( strPage );
			if( !fp.IsValid ) {
				SetError( xlErrorNo.errParam );
				return;
			}
			// Counts the pages in range. For example with 5 pages and "2-3", m_nAllPage becomes 2.
			// No match gives errNoData before any work.
			for( int i = 0; i < m_nMaxPage; i++ ) {
				if( fp.Check( i+1 )) {
					m_nAllPage++;
				}
			}
			if( m_nAllPage == 0 ) {
				SetError( xlErrorNo.errNoData );
				return;
			}
			m_bNowPrint = true;
			// Zero or negative copies fall back to the printer setting held by the viewer.
			if( nCopies <= 0 ) {
				nCopies = m_XlsView.Copies;
			}
			xlErrorNo nRes = SetViewData();
			if( nRes != xlErrorNo.errNoError ) {
				SetError( nRes );
				m_bNowPrint = false;
				return;
			}
			m_nTotalPage = m_XlsView.GetAllPage();
			// In ExcelMode, m_nViewPage, m_strPageNo and m_nCopies are set for GetPrintPage, which
			// XlsPrint uses while printing. m_nViewPage is reset to 0 afterwards so that
			// GetAllPage returns m_nAllPage again.
			if( m_bExcelMode ) {
				m_nViewPage = m_XlsView.GetAllPage();
				m_strPageNo = strPage;
				m_nCopies = nCopies > 0?nCopies:1;
				nRes = ExcelFunc( true, m_nVersion, "印刷中..." );
				m_nViewPage = 0;
			} else {
				// An empty name falls back to DocumentName.
				if( strDocumentName == null || strDocumentName.Length == 0 ) {
					nRes = m_XlsView.ViewPrint( m_strDocumentName, strPage, nCopies );
				} else {
					nRes = m_XlsView.ViewPrint( strDocumentName, strPage, nCopies );
				}
			}
			m_bNowPrint = false;
			if( m_nCtrlMode == xlCtrlMode.cmView ) {
				Invalidate();
			}
			SetError( nRes );
		}
		bool m_bNowPrint = false;
		internal bool IsPrint {
			get { return m_bNowPrint; }
		}
		/// <summary>
		/// Saves all pages as one workbook at strFileName. XlsSave writes a scratch file first,
		/// which is copied over the target and then deleted, so the scratch file is removed on
		/// every path past GetWorkFile(true).
		/// </summary>
		internal void OutFile( string strFileName, xlVersion nVersion ) {
			int nCount;
			int nCnt1;
			if( m_bNowPrint) {
				SetError( xlErrorNo.errNowPrint );
				return;
			}
			if( m_nFileCount == 0 ) {
				SetError( xlErrorNo.errStartOut );
				return;
			}
			// キャンバスのCount値を確認
			nCount = m_XlsView.GetCanvasCount();
			if( nCount != 0 ) {
				int nPage;
				nPage = m_XlsView.GetPage();
				m_XlsView.InitData();
				for( nCnt1 = 0; nCnt1 < m_nFileCount; nCnt1 ++ ) {
					FileData fd = (FileData)m_FileData[nCnt1];
					m_XlsView.SetData( fd.strFileName, fd.strSheetName, -1, fd.strPage );
				}
				m_XlsView.TermData( true );
				m_XlsView.SetPage( nPage );
			}
			GetWorkFile( true );
			xlErrorNo nErr = ExcelFunc( false, nVersion, "保存中..." );
			if( nErr != xlErrorNo.errNoError ){
				SetError( nErr );
				GetWorkFile( false );
				return;
			}
			// make file
			if( m_strDummyOut.Length != 0 ) {
				try {
					// The copy overwrites an existing target. Any exception is reported as
					// errSaveAbort.
					File.Copy( m_strDummyOut, strFileName, true );
				} catch {
					SetError( xlErrorNo.errSaveAbort );
					GetWorkFile( false );
					return;
				}
			}
			GetWorkFile( false );
			if( m_nCtrlMode == xlCtrlMode.cmView ) {
				Invalidate();
			}
			SetError( xlErrorNo.errNoError );
		}
		/// <summary>
		/// Creates or truncates the file and writes the PDF into it. An open failure is reported as
		/// errSaveAbort.
		/// </summary>
		internal void OutPDF( string strFileName ) {
			Stream strm;
			try {
				strm = new FileStream( strFileName, FileMode.Create );
			} catch {
				SetError( xlErrorNo.errSaveAbort );
				return;
			}
			OutPDF( strm );
			strm.Close();
		}
		/// <summary>
		/// Writes every page through the viewer into strm. On success the stream is closed here
		/// before errNoError is set.
		/// </summary>
		internal void OutPDF( Stream strm ) {
			if( strm == null ) {
				SetError( xlErrorNo.errSaveAbort );
				return;
			}
			if( m_bNowPrint) {
				SetError( xlErrorNo.errNowPrint );
				return;
			}
			if( m_nFileCount == 0 ) {
				SetError( xlErrorNo.errStartOut );
				return;
			}
			xlErrorNo nErr = SetViewData();
			if( nErr != xlErrorNo.errNoError ) {
				SetError( nErr );
				return;
			}
			nErr = m_XlsView.ViewSavePDF( strm, m_nFileCount );
			if( nErr != xlErrorNo.errNoError ) {
				SetError( nErr );
				return;
			}
			if( m_nCtrlMode == xlCtrlMode.cmView ) {
				Invalidate();
			}
			strm.Close();
			SetError( xlErrorNo.errNoError );
		}
		/// <summary>
		/// Discards the report: temporary files, scratch file and viewer cache. It is refused while
		/// printing.
		/// </summary>
		internal void OutCancel() {
			if( m_bNowPrint) {
				SetError( xlErrorNo.errNowPrint );
				return;
			}
			ClearReport();
			GetWorkFile( false );
			m_bPreView = m_bSetViewData = false;
		}
		/// <summary>
		/// With bDialogMode true the viewer shows a printer dialog, and the preview is repainted
		/// because the page layout may change.
		/// </summary>
		internal bool SetPrinter(bool bDialogMode, string strPrinterName) {
			bool bResult = m_XlsView.SetPrinter2( bDialogMode, strPrinterName );
			if( bDialogMode && m_nCtrlMode == xlCtrlMode.cmView ) {
				Invalidate();
			}
			return bResult;
		}

		//-----------------------------------------------------------------
		// internal Property
		//-----------------------------------------------------------------
		internal XlsCrtR.XlsCrt XlsCrtR {
			get {
				return m_XlsCrtR;
			}
		}
		bool m_bExcelMode;
		internal bool ExcelMode {
			get {
				return m_bExcelMode;
			}
			set {
				m_bExcelMode = value;
			}
		}
		bool m_bDoubleMode;
		internal bool DoubleMode {
			get {
				return m_bDoubleMode;
			}
			set {
				m_bDoubleMode = value;
			}
		}
		string m_strViewCaption;
		internal string ViewCaption {
			get {
				return m_strViewCaption;
			}
			set {
				m_strViewCaption = value;
			}
		}
		/// <summary>
		/// The zoom setter maps values below -3 and values from 0 to 19 to 20. For example 10 or -5
		/// become 20, while -2 and 150 pass unchanged.
		/// </summary>
		internal xlViewZoom ViewZoom {
			get {
				return(xlViewZoom)m_XlsView.GetZoom();
			}
			set {
				int nZoom = (int)value;
				if( nZoom < -3 || (nZoom >= 0 && nZoom < 20) ) {
					nZoom = 20;
				}
				m_XlsView.SetZoom( nZoom );
				if( m_nCtrlMode == xlCtrlMode.cmView ) {
					SetScrollInfo();
					Invalidate();
				}
			}
		}
		int m_nViewPage;
		/// <summary>
		/// The getter reads the viewer's page. The setter does not touch m_nViewPage, which only
		/// serves print page counting.
		/// </summary>
		internal int ViewPage {
			get {
				return m_XlsView.GetPage();
			}
			set {
				m_XlsView.SetPage( value );
				if( m_nCtrlMode == xlCtrlMode.cmView ) {
					SetScrollInfo();
					Invalidate();
				}
			}
		}
		xlScaleMode m_nScaleMode;
		internal xlScaleMode CanvasScale {
			get {
				return m_nScaleMode;
			}
			set {
				m_nScaleMode = value;
			}
		}
		bool m_bDspInvalidArea;
		internal bool DspInvalidArea {
			get {
				return m_bDspInvalidArea;
			}
			set {
				m_bDspInvalidArea = value;
				if( m_nCtrlMode == xlCtrlMode.cmView ) {
					Invalidate();
				}
			}
		}
		bool m_bDspMarginArea;
		internal bool DspMarginArea {
			get {
				return m_bDspMarginArea;
			}
			set {
				m_bDspMarginArea = value;
				if( m_nCtrlMode == xlCtrlMode.cmView ) {
					Invalidate();
				}
			}
		}
		bool m_bProgressDialog;
		internal bool ProgressDialog {
			get {
				return  m_bProgressDialog;
			}
			set {
				m_bProgressDialog = value;
			}
		}
		bool m_bOverFit;
		internal bool OverFit {
			get {
				return m_bOverFit;
			}
			set {
				m_bOverFit = value;
			}
		}
		bool m_bViewSaveEnable;
		internal bool ViewSaveEnable {
			get {
				return m_bViewSaveEnable;
			}
			set {
				m_bViewSaveEnable = value;
			}
		}
		bool m_bViewPrintEnable;
		internal bool ViewPrintEnable {
			get {
				return m_bViewPrintEnable;
			}
			set {
				m_bViewPrintEnable = value;
			}
		}
		string m_strSaveName;
		internal string SaveName {
			get {
				return m_strSaveName;
			}
			set {
				m_strSaveName = value;
			}
		}
		xlVersion m_nSaveVersion;
		internal xlVersion SaveVersion {
			get {
				return m_nSaveVersion;
			}
			set {
				m_nSaveVersion = value;
			}
		}
		xlPrintType m_nPrintType;
		internal xlPrintType PrintType {
			get {
				return m_nPrintType;
			}
			set {
				m_nPrintType = value;
			}
		}
		bool m_bViewMinimizeBox;
		internal bool ViewMinimizeBox {
			get {
				return m_bViewMinimizeBox;
			}
			set {
				m_bViewMinimizeBox = value;
			}
		}
		string m_strKeyWord;
		internal string KeyWord {
			get {
				return m_strKeyWord;
			}
			set {
				m_strKeyWord = value;
			}
		}
		bool m_bViewSaveButtonHide;
		internal bool ViewSaveButtonHide {
			get {
				return m_bViewSaveButtonHide;
			}
			set {
				m_bViewSaveButtonHide = value;
			}
		}
		bool m_bViewPrintButtonHide;
		internal bool ViewPrintButtonHide {
			get {
				return m_bViewPrintButtonHide;
			}
			set {
				m_bViewPrintButtonHide = value;
			}
		}
		bool m_bViewPrevButtonHide;
		internal bool ViewPrevButtonHide {
			get {
				return m_bViewPrevButtonHide;
			}
			set {
				m_bViewPrevButtonHide = value;
			}
		}
		bool m_bViewNextButtonHide;
		internal bool ViewNextButtonHide {
			get {
				return m_bViewNextButtonHide;
			}
			set {
				m_bViewNextButtonHide = value;
			}
		}
		bool m_bViewZoomButtonHide;
		internal bool ViewZoomButtonHide {
			get {
				return m_bViewZoomButtonHide;
			}
			set {
				m_bViewZoomButtonHide = value;
			}
		}
		bool m_bViewCloseButtonHide;
		internal bool ViewCloseButtonHide {
			get {
				return m_bViewCloseButtonHide;
			}
			set {
				m_bViewCloseButtonHide = value;
			}
		}
		int m_nDefaultSheet;
		internal int DefaultSheet {
			get {
				return m_nDefaultSheet;
			}
			set {
				m_nDefaultSheet = value;
			}
		}
		string m_strDefaultCell;
		internal string DefaultCell {
			get {
				return m_strDefaultCell;
			}
			set {
				m_strDefaultCell = value;
			}
		}
		string m_strSaveMessage;
		internal string SaveMessage {
			get {
				return m_strSaveMessage;
			}
			set {
				m_strSaveMessage = value;
			}
		}
		xlErrorNo	m_nErrorNo;
		string		m_strErrorMessage;
		bool m_bViewUseExcelHide;
		internal bool ViewUseExcelHide {
			get {
				return m_bViewUseExcelHide;
			}
			set {
				m_bViewUseExcelHide = value;
			}
		}
		FormWindowState	m_ViewWindowState;
		internal FormWindowState ViewWindowState {
			get {
				return m_ViewWindowState;
			}
			set {
				m_ViewWindowState = value;
			}
		}
		internal string PDFTitle {
			set {
				m_XlsView.PDFTitle = value;
			}
		}
		internal string PDFAuthor {
			set {
				m_XlsView.PDFAuthor = value;
			}
		}
		internal string PDFSubject {
			set {
				m_XlsView.PDFSubject = value;
			}
		}
		internal string PDFCreator {
			set {
				m_XlsView.PDFCreator = value;
			}
		}
		internal string PDFProducer {
			set {
				m_XlsView.PDFProducer = value;
			}
		}
		internal xlImageType PDFImageType {
			set {
				m_XlsView.PDFImageType = value;
			}
		}
		internal string[] PDFEmbedFonts {
			set {
				m_XlsView.PDFEmbedFonts = value;
			}
		}
		internal int PDFQuality {
			set {
				m_XlsView.PDFQuality = value;
			}
		}
		xlVarInsertMode m_nInsertMode;
		/// <summary>
		/// Applied to the engine at the next PageBegin.
		/// </summary>
		internal xlVarInsertMode VarInsertMode {
			set {
				m_nInsertMode = value;
			}
		}
		internal int ViewProgressCount {
			set {
				m_nViewProgressCount = value;
			}
		}
		internal string DocumentName
		{	get { return m_strDocumentName; }
			set { m_strDocumentName = value; }
		}
		internal System.Drawing.Printing.Duplex Duplex
		{	get { return m_XlsView.Duplex; }
			set { m_XlsView.Duplex = value; }
		}
		internal short Copies {
			get { return m_XlsView.Copies; }
			set { m_XlsView.Copies = value; }
		}
		internal bool ColorMode {
			get { return m_XlsView.ColorMode; }
			set { m_XlsView.ColorMode = value; }
		}
		internal System.Drawing.Printing.PrinterResolution PrinterResolution
		{	get { return m_XlsView.PrinterResolution; }
			set { m_XlsView.PrinterResolution = value; }
		}
		internal System.Drawing.Printing.PaperSource PaperSource
		{	get { return m_XlsView.PaperSource; }
			set { m_XlsView.PaperSource = value; }
		}
		//-----------------------------------------------------------------
		// internal Function
		//-----------------------------------------------------------------
		internal bool IsInStartNext() {
			return m_bUseStartNext;
		}
		internal ArrayList GetFileData() {
			return m_FileData;
		}
		internal void SetCanvasData( CanvasData cd ) {
			m_XlsView.SetCanvasData( cd );
		}
		/// <summary>
		/// Used while printing through XlsPrint. It advances nPage to the next page inside
		/// m_strPageNo, stopping at nMax or past this file's pages (nRealPageCount plus nTotal
		/// pages of earlier files). It then finds nFrom, the file's own page that is the nIndex-th
		/// page allowed by the file's strPage. Example: nTotal 3, nPage 5, so nIndex 2. With
		/// strPage "2-4", pages 2 and 3 match, so nFrom 3, nStartNo 3 and nTo 3.
		/// </summary>
		internal bool GetPrintPage( int nFileIndex, ref int nPage, ref int nStartNo, ref int nFrom, ref int nTo , ref int nCopies, int nTotal ) {
			int nMax;
			nMax = (m_nViewPage==0)?m_nMaxPage : m_nViewPage;
			nCopies = m_nCopies;
			bool bCheck = false;
			FromTo pg;
			while( true ) {
				if( nPage > nMax ) break;
				if(( (FileData)m_FileData[nFileIndex] ).nRealPageCount + nTotal < nPage ) break;
				pg = new FromTo( m_strPageNo );
				bCheck = pg.Check( nPage );
				if( bCheck ) break;
				nPage++;
			}
			if( bCheck ) {
				int nIndex;
				nIndex = nPage;
				nIndex -= nTotal;
				FromTo pg2;
				pg2 = new FromTo( ((FileData)m_FileData[nFileIndex]).strPage );
				int nCnt = 0;
				nFrom = 1;
				while(true) {
					if( pg2.Check( nFrom )) {
						nCnt ++;
					}
					if( nCnt == nIndex ) break;
					nFrom++;
				}
				nStartNo = nPage - nFrom + 1;
				nTo = nFrom;					// To Save
			}
			return bCheck;
		}

		/// <summary>
		/// Copies one canvas image to the clipboard. Non-EMF images go through the framework
		/// clipboard, and everything else goes through the engine. cx and cy are raised by one
		/// before returning. Offsets and sizes are scaled by 72/2540, so 2540 becomes 72.0. Returns
		/// false if the viewer has no image at (x, y).
		/// </summary>
		internal bool SetClipboard( int x, int y, ref int cx, ref int cy, ref double dblXOffset, ref double dblYOffset, ref double dblWidth, ref double dblHeight, ref bool bDraw ) {
			int left = 0, top = 0, width = 0, height = 0;
			System.Drawing.Image img = m_XlsView.GetCanvasMeta( x, y, ref cx, ref cy, ref left, ref top, ref width, ref height, ref bDraw );
			if( img == null ) return false;
			if( bDraw && ( img.RawFormat.Equals( System.Drawing.Imaging.ImageFormat.Emf ) == false ) ) {
				Clipboard.SetDataObject( img, true );
			} else {
				m_XlsCrtR.SetClipboard( this.Handle, img );
			}
			img.Dispose();
			// The image and the viewer's metafile are both released once the clipboard holds the
			// data.
			m_XlsView.DeleteEnhMetafile();
			cx ++;
			cy ++;
			dblXOffset = left * 72.0 / 2540.0;
			dblYOffset = top * 72.0 / 2540.0;
			dblWidth = width * 72.0 / 2540.0;
			dblHeight = height * 72.0 / 2540.0;
			return true;
		}

		internal string GetPrinterName() {
			return m_XlsView.GetSelectedPrinter();
		}
		internal int GetAllPage() {
			if( m_nViewPage != 0 ) {
				return m_nViewPage;
			} else {
				return m_nAllPage;
			}
		}
		/// <summary>
		/// The control's bounds less the scroll bar width and height, which is the area left for
		/// the page.
		/// </summary>
		internal Rectangle ViewBounds {
			get {
				Rectangle rc = Bounds;
				rc.Width -= vScrollBar.Width;
				rc.Height -= hScrollBar.Height;
				return rc;
			}
		}
		/// <summary>
		/// Distance from the block's source row to the next free row on the collecting sheet.
		/// </summary>
		internal int GetRowOffset() {
			return m_nRowIndex - m_nStartRow;
		}
		//-----------------------------------------------------------------
		// Private Function
		//-----------------------------------------------------------------
		void GetWorkFile( bool bCreate ) {
			if( m_strDummyOut.Length != 0 ) {
				try {
					File.Delete( m_strDummyOut );
				} catch {
				}
			}
			m_strDummyOut = "";
			if( bCreate ) {
				m_strDummyOut = Path.GetTempFileName();
			}
		}
		/// <summary>
		/// Deletes the temporary file of every entry, ignoring failures, and forgets the entries
		/// and any embedded workbook.
		/// </summary>
		void ClearReport() {
			for( int i = 0; i < m_nFileCount; i++ ) {
				try {
					File.Delete( ( (FileData)m_FileData[i]).strFileName );
				} catch {
				}
			}
			m_FileData.Clear();
			m_nFileCount = 0;
			m_bytes = null;
			m_bEmbed = false;
		}
		/// <summary>
		/// Loads every entry into the viewer once and caches the result in m_bSetViewData.
		/// Cancelling from the progress dialog or event ends loading with TermData(false) and
		/// returns errCancel without caching, so the next output loads again.
		/// </summary>
		xlErrorNo SetViewData() {
			// ViewRot setup
			if( m_bSetViewData ) {
				return xlErrorNo.errNoError;
			}
			bool bStop = false;
			// ExcelMode
			xlErrorNo nRes;
			// In ExcelMode all pages are first saved into one scratch workbook. The empty
			// placeholder file is deleted so the save starts fresh, and each entry is then read
			// from that workbook by its index rather than from its own file.
			if( m_bExcelMode ) {
				GetWorkFile( true );
				try {
					File.Delete( m_strDummyOut );
				} catch {
				}
				nRes = ExcelFunc( false, m_nVersion, "処理中..." );
				if( nRes != xlErrorNo.errNoError ) {
					return nRes;
				}
			}
			// set Viewer Data
			m_XlsView.InitData();
			Form frm = Form.ActiveForm;
			// The progress window is created at the threshold, but only shown and the active form
			// disabled when ProgressDialog is on. When it is off, SetProgress raises the Progress
			// event instead.
			if( m_nFileCount >= m_nViewProgressCount ) {
				m_Progress = new frmProgress();
				if( ProgressDialog ) {
					if( frm != null ) frm.Enabled = false;
					m_Progress.SetState( false );
					m_Progress.Text = "初期処理中...";
					m_Progress.Show();
				}
			}
			if( m_nFileCount >= m_nViewProgressCount ) {
				m_Progress.Text = "読み込み中...";
			}
			for( int i = 0; i < m_nFileCount; i++ ) {
				if( m_nFileCount >= m_nViewProgressCount ) {
					bStop = SetProgress( xlProgressType.pgData, i + 1, m_nFileCount );
					if( bStop ) {
						if( ProgressDialog ) {
							m_Progress.SetState( true );
							if( frm != null )  { frm.Enabled = true; frm.Activate(); }
						}
						m_XlsView.TermData( false );
						return xlErrorNo.errCancel;
					}
				}
				FileData fd = ( FileData )m_FileData[i];
				string strFileName = m_bExcelMode ? m_strDummyOut : fd.strFileName;
				int nIndex = m_bExcelMode ? i : -1;
				m_XlsView.SetData( strFileName, fd.strSheetName, nIndex, fd.strPage );
			}
			if( m_nFileCount >= m_nViewProgressCount ) {
				m_Progress.Text = "後処理中...";
			}
			m_XlsView.TermData( true );
			// After the load, each entry records the page count the viewer actually produced.
			// GetPrintPage uses it as that file's page limit.
			for( int i = 0; i < m_nFileCount; i ++ ) {
				FileData fd = (FileData)m_FileData[i];
				fd.nRealPageCount = m_XlsView.GetPageCount( i );
				m_FileData[i] = fd;
			}
			if( m_nFileCount >= m_nViewProgressCount && ProgressDialog ) {
				m_Progress.SetState( true );
				if( frm != null ) { frm.Enabled = true; frm.Activate(); }
			}
			m_bSetViewData = true;
			return xlErrorNo.errNoError;
		}

		/// <summary>
		/// Runs XlsPrint when bMode is true and XlsSave into m_strDummyOut otherwise, behind an
		/// optional progress window. If StartExcel fails, errNotExcel is returned. The active form
		/// is disabled only in cmView mode, yet it is reactivated whenever the dialog is used.
		/// </summary>
		xlErrorNo ExcelFunc( bool bMode, xlVersion nVersion, string strTitle ) {
			xlErrorNo nErr = xlErrorNo.errNotExcel;
			Form frm = null;
			m_Progress = new frmProgress();
			if( m_bProgressDialog ) {
				// show progress
				frm = Form.ActiveForm;
				m_Progress.SetState( false );
				m_Progress.Text = strTitle;
				m_Progress.Show();
				if( this.CtrlMode == xlCtrlMode.cmView ) {
					// ２重対策
					if( frm != null ) frm.Enabled = false;
				}
			}
			if( bMode ) {
				XlsPrint xp = new XlsPrint( this );
				if( xp.StartExcel() ) {
					nErr = xp.DoPrint();
					xp.ReleaseExcel();
					xp = null;
					// Forces a collection after release and yields the thread briefly before
					// returning.
					GC.Collect();
					Thread.Sleep( 1 );

				}
			} else {
				XlsSave xs = new XlsSave( this );
				if( xs.StartExcel() ) {
					nErr = xs.SaveFile( m_strDummyOut, nVersion );
					xs.ReleaseExcel();
					xs = null;
					GC.Collect();
					Thread.Sleep( 1 );
				}
			}
			if( m_bProgressDialog ) {
				m_Progress.SetState( true );
				// ２重対策
				if( this.CtrlMode == xlCtrlMode.cmView ) {
					if( frm != null ) frm.Enabled = true;
				}
				if( frm != null ) frm.Activate();
			}
			return nErr;
		}
		/// <summary>
		/// Stores the code on every call, so errNoError clears the previous error without raising
		/// Error.
		/// </summary>
		internal void SetError( xlErrorNo nErrorNo ) {
			m_nErrorNo = nErrorNo;
			if( m_nErrorNo != xlErrorNo.errNoError ) {
				// OnError Event
				XlsReportEventArgs er = new XlsReportEventArgs( m_nErrorNo );
				OnError( er );
			}
		}
		/// <summary>
		/// Returns true when the user asked to stop. With the dialog, it updates the bar, reads its
		/// state and pumps pending window messages so clicks reach it during the load.
		/// </summary>
		internal bool SetProgress( xlProgressType nType, int nCount, int nTotal ) {
			bool bStop = false;
			if( !m_bProgressDialog ) {
				// call Progress event
				XlsReportProgressArgs pr = new XlsReportProgressArgs( nType, nCount, nTotal, bStop );
				OnProgress( pr );
				bStop = pr.Stop;
			} else {
				m_Progress.SetPage( nTotal, nCount );
				bStop = m_Progress.GetState();
				Application.DoEvents();
			}
			return bStop;
		}
		/// <summary>
		/// Shows a scroll bar only when the paper is wider or taller than the control. With a zero
		/// paper size it stops after hiding or showing. Example: paper height 2000, control height
		/// 600, bar height 17 give Maximum 2000, LargeChange 583 and SmallChange 145. A value that
		/// was at the old end is moved to the new end (1418 here).
		/// </summary>
		void SetScrollInfo() {
			Size sz = m_XlsView.GetPaperSize();
			int nOldV = vScrollBar.Value;
			int nOldH = hScrollBar.Value;
			if( Width >= sz.Width ) {
				hScrollBar.Value = 0;
				hScrollBar.Hide();
				m_bHScroll = false;
			} else {
				hScrollBar.Show();
				m_bHScroll = true;
			}
			if( Height >= sz.Height ) {
				vScrollBar.Value = 0;
				vScrollBar.Hide();
				m_bVScroll = false;
			} else {
				vScrollBar.Show();
				m_bVScroll = true;
			}
			if( sz.Width == 0 && sz.Height == 0 ) {
				return;
			}
			// preserving data
			int nOldVEnd = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
			int nOldHEnd = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
			// SetScrollInfo
			vScrollBar.Maximum = sz.Height;
			hScrollBar.Maximum = sz.Width;
			// A negative visible size is clamped to zero. The end and SmallChange steps below are
			// skipped for zero.
			vScrollBar.LargeChange = Height - hScrollBar.Height < 0?0:Height - hScrollBar.Height;
			hScrollBar.LargeChange = Width - vScrollBar.Width < 0?0:Width - vScrollBar.Width;
			//check last position
			if( nOldVEnd <= nOldV && vScrollBar.LargeChange != 0 ) {
				vScrollBar.Value = ( vScrollBar.Maximum - vScrollBar.LargeChange ) + 1;
			}
			if( nOldHEnd <= nOldH && hScrollBar.LargeChange != 0 ) {
				hScrollBar.Value = ( hScrollBar.Maximum - hScrollBar.LargeChange ) + 1;
			}
			//Step is Large/4
			if( vScrollBar.LargeChange != 0 ) {
				vScrollBar.SmallChange = vScrollBar.LargeChange / 4;
			}
			if( hScrollBar.LargeChange != 0 ) {
				hScrollBar.SmallChange = hScrollBar.LargeChange / 4;
			}
		}
		/// <summary>
		/// In the designer only the caption is drawn. At run time the page is drawn once a preview
		/// exists, shifted up and left by the scroll positions.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if( DesignMode ) {
				using( SolidBrush brush = new SolidBrush( ForeColor ) ) {
					e.Graphics.DrawString(
						m_strViewCaption,
						Font,
						brush,
						0, 0 );
				}
			} else {
				if( m_bPreView ) {
					XlsGraphics xg = new XlsGraphics( e.Graphics, 0 );
					m_XlsView.Draw( xg,-hScrollBar.Value, -vScrollBar.Value );
				}
			}
		}

		/// <summary>
		/// Keeps the control at least 32 by 32 pixels. In cmView mode the viewer is told the new
		/// bounds and the current zoom is applied again, so fitted zoom modes follow the size. The
		/// scroll bars are then updated.
		/// </summary>
		private void XlsReport_SizeChanged(object sender, System.EventArgs e)
		{
			// minimum check
			if( Size.Width < 32 ) {
				Size = new Size( 32, Height );
			}
			if( Size.Height < 32 ) {
				Size = new Size( Width, 32 );
			}

			if( m_nCtrlMode == xlCtrlMode.cmView ) {
				m_XlsView.SetViewBounds( this.Bounds );
				// realign
				m_XlsView.SetZoom( m_XlsView.GetZoom2() );
			}
			SetScrollInfo();
			Invalidate();
		}

		/// <summary>
		/// Line and thumb moves repaint only when the position changes. Page moves always repaint.
		/// </summary>
		private void vScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			switch( e.Type ) {
				case	ScrollEventType.SmallDecrement:
				case	ScrollEventType.SmallIncrement:
				case	ScrollEventType.ThumbTrack:
					if( e.NewValue != vScrollBar.Value ) {
						Invalidate( false );
					}
					break;
				case	ScrollEventType.LargeDecrement:
				case	ScrollEventType.LargeIncrement:
					Invalidate( false );
					break;
			}
		}

		private void hScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			switch( e.Type ) {
				case	ScrollEventType.SmallDecrement:
				case	ScrollEventType.SmallIncrement:
				case	ScrollEventType.ThumbTrack:
					if( e.NewValue != hScrollBar.Value ) {
						Invalidate( false );
					}
					break;
				case	ScrollEventType.LargeDecrement:
				case	ScrollEventType.LargeIncrement:
					Invalidate( false );
					break;
			}
		}

		private void XlsReport_Load(object sender, System.EventArgs e)
		{
			if( !DesignMode ) {
				if( m_nCtrlMode == xlCtrlMode.cmMaster ) {
					Visible = false;
				}
			}
		}


		/// <summary>
		/// Scrolls the bar under the pointer, or the vertical bar (horizontal if no vertical bar is
		/// shown), by SmallChange. Scrolling down stops at Maximum minus visible size plus 1.
		/// Example: Maximum 2000, visible 583, value 1400 and step 145 give 1418. Scrolling up
		/// stops at 0.
		/// </summary>
		private void XlsReport_MouseWheel(object sender, MouseEventArgs e)
		{
			if( !m_bVScroll && !m_bHScroll ) {
				return;
			}

			Rectangle rcV = new Rectangle( vScrollBar.Location.X, vScrollBar.Location.Y, vScrollBar.Size.Width, vScrollBar.Size.Height );
			Rectangle rcH = new Rectangle( hScrollBar.Location.X, hScrollBar.Location.Y, hScrollBar.Size.Width, hScrollBar.Size.Height );

			ScrollBar sb;
			int nVisible;
			if( rcV.Contains( e.X, e.Y ) && m_bVScroll ) {
				sb = vScrollBar;
				nVisible = Height - hScrollBar.Height;
			} else if( rcH.Contains( e.X, e.Y ) && m_bHScroll ) {
				sb = hScrollBar;
				nVisible = Width - vScrollBar.Width;
			} else {
				if( m_bVScroll ) {
					sb = vScrollBar;
					nVisible = Height - hScrollBar.Height;
				} else {
					sb = hScrollBar;
					nVisible = Width - vScrollBar.Width;
				}
			}

			if( e.Delta < 0 ) {
				if( sb.Value + sb.SmallChange > ( sb.Maximum - nVisible + 1 ) ) {
					sb.Value = sb.Maximum - nVisible + 1;
				} else {
					sb.Value += sb.SmallChange;
				}
			} else {
				if( sb.Value < sb.SmallChange ) {
					sb.Value = 0;
				} else {
					sb.Value -= sb.SmallChange;
				}
			}
			Invalidate();
		}
		/// <summary>
		/// Temporary files, the scratch file and the viewer are released on both disposal paths.
		/// The components container is only disposed when disposing is true.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			ClearReport();
			GetWorkFile( false );
			m_XlsView.AllClose();
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.SuspendLayout();
			// 
			// vScrollBar
			// 
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar.Location = new System.Drawing.Point(83, 0);
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(17, 100);
			this.vScrollBar.TabIndex = 1;
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
			// 
			// hScrollBar
			// 
			this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar.Location = new System.Drawing.Point(0, 83);
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new System.Drawing.Size(83, 17);
			this.hScrollBar.TabIndex = 2;
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
			// 
			// XlsReportCtrl
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.hScrollBar,
																		  this.vScrollBar});
			this.Name = "XlsReport";
			this.Size = new System.Drawing.Size(100, 100);
			this.Load += new System.EventHandler(this.XlsReport_Load);
			this.SizeChanged += new System.EventHandler(this.XlsReport_SizeChanged);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.XlsReport_MouseWheel);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
