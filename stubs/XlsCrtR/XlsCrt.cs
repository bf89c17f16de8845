// Stand-in for VB-Report's XlsCrtR Excel engine: it hands every call on to NPOI (HSSF, .xls).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using VBReport.XlsReportCtrl;

namespace XlsCrtR
{
	public enum xlErrorNo {
		errNoError = 0, errDontOpen, errFileHandle, errNotOpen, errSheetNo, errWrite, errAction, errDataCat, errErrorValue, errComboFile,
		errClear, errCopy, errPaste, errInsert, errDelete, errLength, errLocate, errAttr, errParam, errNoData,
		errEndOfData, errVarPoint, errBreakCount, errMemory1, errMemory2, errOther, errFunction, errDupOpen, errNotExcel, errExcelOpen,
		errBeginEnd, errNotSheet, errAppError, errStartOut, errNotPrinter, errSaveStop, errCanvasObject, errSaveAbort, errNotVariable, errPrintStop,
		errPrintAbort, errFileType, errNowPrint, errPrintStart, errPrintEnd, errStartNext, errInStartNext, errVersion, errSaveStream, errSaveDelete,
		errCancel, errStart, errInValidPrinter, errCreate, errTempCreate, errTempOpen, errStream, errProtect, errMutex, errMaxFileName,
		errInvalidFileName, errBookVersion, errEmbedFile
	}

	public enum xlPoint {
		xlHOME,
		xlDATA
	}

	public class XlsCrt
	{
		const int MAX_ROW = 65535;
		const int MAX_COL = 255;

		private HSSFWorkbook	m_Book;
		private ISheet			m_Sheet;
		private string			m_strWorkFile;
		private xlErrorNo		m_nErrorNo;
		private string			m_strKeyWord;
		private xlVarInsertMode	m_nVarInsertMode;
		// variable name -> positions (X = column, Y = row), per sheet
		private Dictionary<ISheet, Dictionary<string, List<Point>>> m_Vars;
		// selection: cell ranges, and for a variable the variable cell each range starts from
		private List<Rectangle>	m_SelRects;
		private List<Point>		m_SelVars;
		private xlErrorNo		m_nSelError;
		// copy buffers (dy / dx == -1)
		private ISheet			m_RowBufSheet;
		private int				m_nRowBuf;
		private ISheet			m_ColBufSheet;
		private int				m_nColBuf;

		public XlsCrt( int key, Type owner ) {
			m_strKeyWord = "**";
			m_nErrorNo = xlErrorNo.errNoError;
			m_Vars = new Dictionary<ISheet, Dictionary<string, List<Point>>>();
			m_SelRects = new List<Rectangle>();
			m_SelVars = new List<Point>();
			m_nRowBuf = m_nColBuf = -1;
		}

		public xlErrorNo ErrorNo {
			get { return m_nErrorNo; }
		}
		public string KeyWord {
			get { return m_strKeyWord; }
			set { m_strKeyWord = ( value == null ) ? "" : value; }
		}
		public xlVarInsertMode VarInsertMode {
			get { return m_nVarInsertMode; }
			set { m_nVarInsertMode = value; }
		}

		//-----------------------------------------------------------------
		// Books
		//-----------------------------------------------------------------
		public void OpenBook( string workFile, string templateFile ) {
			m_nErrorNo = xlErrorNo.errNoError;
			try {
				File.Copy( templateFile, workFile, true );
			} catch {
				m_nErrorNo = xlErrorNo.errDontOpen;
				return;
			}
			Open( workFile );
		}
		public void OpenBookEmbed( string workFile, byte[] bytes ) {
			m_nErrorNo = xlErrorNo.errNoError;
			try {
				File.WriteAllBytes( workFile, bytes );
			} catch {
				m_nErrorNo = xlErrorNo.errDontOpen;
				return;
			}
			Open( workFile );
		}
		public void CreateBook( string workFile, int sheetCount, xlVersion version ) {
			m_nErrorNo = xlErrorNo.errNoError;
			if( version != xlVersion.xlVersion97 ) {
				m_nErrorNo = xlErrorNo.errBookVersion;
				return;
			}
			if( sheetCount < 1 ) {
				m_nErrorNo = xlErrorNo.errParam;
				return;
			}
			HSSFWorkbook book = new HSSFWorkbook();
			for( int i = 1; i <= sheetCount; i++ ) {
				book.CreateSheet( "Sheet" + i );
			}
			SetBook( book, workFile );
		}
		public void GetVersion( ref int version ) {
			m_nErrorNo = xlErrorNo.errNoError;
			version = ( m_Book != null ) ? (int)xlVersion.xlVersion97 : 0;
		}
		public void CloseBook( bool save ) {
			if( !Ready() ) return;
			if( save ) {
				for( int i = 0; i < m_Book.NumberOfSheets; i++ ) {
					foreach( IRow row in m_Book.GetSheetAt( i ) ) {
						foreach( ICell cell in row ) {
							if( IsVariable( cell ) ) {
								cell.SetCellType( CellType.Blank );
							}
						}
					}
				}
				m_Book.SetActiveSheet( m_Book.GetSheetIndex( m_Sheet ) );
				m_Book.SetSelectedTab( m_Book.GetSheetIndex( m_Sheet ) );
				m_Book.FirstVisibleTab = 0;
				try {
					using( FileStream fs = new FileStream( m_strWorkFile, FileMode.Create, FileAccess.Write ) ) {
						m_Book.Write( fs );
					}
				} catch {
					m_nErrorNo = xlErrorNo.errWrite;
				}
			}
			m_Book = null;
			m_Sheet = null;
			m_Vars.Clear();
			m_SelRects.Clear();
			m_SelVars.Clear();
			m_RowBufSheet = m_ColBufSheet = null;
		}

		//-----------------------------------------------------------------
		// Sheets
		//-----------------------------------------------------------------
		public int get_SheetNo2( string name ) {
			if( !Ready() ) return -1;
			return m_Book.GetSheetIndex( name );
		}
		public int SheetNo {
			get {
				if( !Ready() ) return -1;
				return m_Book.GetSheetIndex( m_Sheet );
			}
			set {
				if( !Ready() ) return;
				if( value < 0 || value >= m_Book.NumberOfSheets ) {
					m_nErrorNo = xlErrorNo.errSheetNo;
					return;
				}
				m_Sheet = m_Book.GetSheetAt( value );
			}
		}
		public string SheetName {
			get {
				if( !Ready() ) return "";
				return m_Sheet.SheetName;
			}
			set {
				if( !Ready() ) return;
				try {
					m_Book.SetSheetName( m_Book.GetSheetIndex( m_Sheet ), value );
				} catch {
					m_nErrorNo = xlErrorNo.errParam;
				}
			}
		}
		public void CopySheet( int src, int dst, string name ) {
			if( !Ready() ) return;
			int count = m_Book.NumberOfSheets;
			if( src < 0 || src >= count || dst < 0 || dst > count ) {
				m_nErrorNo = xlErrorNo.errSheetNo;
				return;
			}
			ISheet source = m_Book.GetSheetAt( src );
			ISheet clone;
			try {
				clone = m_Book.CloneSheet( src );
				if( name != null && name.Length > 0 ) {
					m_Book.SetSheetName( count, name );
				}
				m_Book.SetSheetOrder( clone.SheetName, dst );
			} catch {
				m_nErrorNo = xlErrorNo.errCopy;
				return;
			}
			Dictionary<string, List<Point>> vars = new Dictionary<string, List<Point>>();
			foreach( KeyValuePair<string, List<Point>> kv in m_Vars[source] ) {
				vars[kv.Key] = new List<Point>( kv.Value );
			}
			m_Vars[clone] = vars;
		}
		public void DelSheet( int index, int count ) {
			if( !Ready() ) return;
			if( index < 0 || count < 1 || index + count > m_Book.NumberOfSheets || count >= m_Book.NumberOfSheets ) {
				m_nErrorNo = xlErrorNo.errSheetNo;
				return;
			}
			int current = m_Book.GetSheetIndex( m_Sheet );
			for( int i = 0; i < count; i++ ) {
				m_Vars.Remove( m_Book.GetSheetAt( index ) );
				m_Book.RemoveSheetAt( index );
			}
			if( current >= index + count ) {
				current -= count;
			}
			m_Sheet = m_Book.GetSheetAt( Math.Min( current, m_Book.NumberOfSheets - 1 ) );
		}

		//-----------------------------------------------------------------
		// Cell selection
		//-----------------------------------------------------------------
		public XlsCrt get_Cell( string cell ) {
			return get_Cell( cell, 0, 0 );
		}
		public XlsCrt get_Cell( string cell, int cx, int cy ) {
			m_SelRects.Clear();
			m_SelVars.Clear();
			m_nSelError = xlErrorNo.errNoError;
			if( !Ready() ) {
				m_nSelError = m_nErrorNo;
				return this;
			}
			if( cell != null && m_strKeyWord.Length > 0 && cell.StartsWith( m_strKeyWord ) ) {
				List<Point> list;
				if( !m_Vars[m_Sheet].TryGetValue( cell, out list ) ) {
					m_nSelError = xlErrorNo.errNotVariable;
				} else {
					foreach( Point pt in list ) {
						m_SelRects.Add( new Rectangle( pt.X + cx, pt.Y + cy, 1, 1 ) );
						m_SelVars.Add( pt );
					}
				}
			} else {
				Point pt;
				if( ParseA1( cell, out pt ) ) {
					m_SelRects.Add( new Rectangle( pt.X + cx, pt.Y + cy, 1, 1 ) );
				} else {
					m_nSelError = xlErrorNo.errParam;
				}
			}
			CheckSelection();
			return this;
		}
		public XlsCrt get_Pos( int x, int y ) {
			return get_Pos( x, y, x, y );
		}
		public XlsCrt get_Pos( int sx, int sy, int ex, int ey ) {
			m_SelRects.Clear();
			m_SelVars.Clear();
			m_nSelError = xlErrorNo.errNoError;
			if( !Ready() ) {
				m_nSelError = m_nErrorNo;
				return this;
			}
			m_SelRects.Add( Rectangle.FromLTRB( Math.Min( sx, ex ), Math.Min( sy, ey ), Math.Max( sx, ex ) + 1, Math.Max( sy, ey ) + 1 ) );
			CheckSelection();
			return this;
		}
		public object Value {
			get {
				if( !SelectionReady() ) return null;
				IRow row = m_Sheet.GetRow( m_SelRects[0].Y );
				ICell cell = ( row == null ) ? null : row.GetCell( m_SelRects[0].X );
				return ( cell == null ) ? null : ReadCell( cell );
			}
			set {
				if( !SelectionReady() ) return;
				for( int i = 0; i < m_SelRects.Count; i++ ) {
					Rectangle rc = m_SelRects[i];
					ICellStyle style = null;
					if( i < m_SelVars.Count ) {
						ICell varCell = GetCell( m_Sheet, m_SelVars[i].X, m_SelVars[i].Y );
						if( varCell != null ) style = varCell.CellStyle;
					}
					for( int y = rc.Top; y < rc.Bottom; y++ ) {
						IRow row = m_Sheet.GetRow( y ) ?? m_Sheet.CreateRow( y );
						for( int x = rc.Left; x < rc.Right; x++ ) {
							ICell cell = row.GetCell( x );
							if( cell == null ) {
								cell = row.CreateCell( x );
								if( style != null ) cell.CellStyle = style;
							}
							WriteCell( cell, value );
						}
					}
				}
			}
		}
		public bool Break {
			get {
				if( !SelectionReady() ) return false;
				return m_Sheet.IsRowBroken( m_SelRects[0].Y );
			}
			set {
				if( !SelectionReady() ) return;
				// HSSF stores the first row of the new page, as Excel does
				if( value ) {
					m_Sheet.SetRowBreak( m_SelRects[0].Y );
				} else {
					m_Sheet.RemoveRowBreak( m_SelRects[0].Y );
				}
			}
		}

		//-----------------------------------------------------------------
		// Extents and variables of the current sheet
		//-----------------------------------------------------------------
		public Size get_MaxData( xlPoint pt ) {
			if( !Ready() ) return Size.Empty;
			Size sz = Size.Empty;
			foreach( IRow row in m_Sheet ) {
				foreach( ICell cell in row ) {
					if( ReadCell( cell ) == null ) continue;
					sz.Width = Math.Max( sz.Width, cell.ColumnIndex );
					sz.Height = Math.Max( sz.Height, row.RowNum );
				}
			}
			return sz;
		}
		public Size get_MaxArea( xlPoint pt ) {
			if( !Ready() ) return Size.Empty;
			Size sz = Size.Empty;
			foreach( IRow row in m_Sheet ) {
				sz.Width = Math.Max( sz.Width, row.LastCellNum - 1 );
				sz.Height = Math.Max( sz.Height, row.RowNum );
			}
			return sz;
		}
		public bool VarCheck( string name ) {
			if( !Ready() ) return false;
			return name != null && m_Vars[m_Sheet].ContainsKey( name );
		}
		public Size get_VarNamePos( string name, int index ) {
			if( !Ready() ) return Size.Empty;
			List<Point> list;
			if( name == null || !m_Vars[m_Sheet].TryGetValue( name, out list ) || index < 0 || index >= list.Count ) {
				m_nErrorNo = xlErrorNo.errNotVariable;
				return Size.Empty;
			}
			return new Size( list[index].X, list[index].Y );
		}
		public Size get_NamePos( string cellName ) {
			if( !Ready() ) return Size.Empty;
			Point pt;
			IName name = ( cellName == null ) ? null : m_Book.GetName( cellName );
			if( name != null ) {
				try {
					CellReference cr = new AreaReference( name.RefersToFormula ).FirstCell;
					return new Size( cr.Col, cr.Row );
				} catch {
				}
			} else if( ParseA1( cellName, out pt ) ) {
				return new Size( pt.X, pt.Y );
			}
			m_nErrorNo = xlErrorNo.errParam;
			return Size.Empty;
		}

		//-----------------------------------------------------------------
		// Rows
		//-----------------------------------------------------------------
		public void RowDelete( int sy, int n ) {
			RowClear( sy, n );
			if( m_nErrorNo != xlErrorNo.errNoError ) return;
			if( sy + n <= m_Sheet.LastRowNum ) {
				m_Sheet.ShiftRows( sy + n, m_Sheet.LastRowNum, -n, true, false );
			}
			ShiftVars( false, sy, -n );
		}
		public void RowClear( int sy, int n ) {
			if( !RowArgs( sy, n ) ) return;
			for( int y = sy; y < sy + n; y++ ) {
				IRow row = m_Sheet.GetRow( y );
				if( row != null ) m_Sheet.RemoveRow( row );
			}
		}
		public void RowInsert( int sy, int n ) {
			if( !RowArgs( sy, n ) ) return;
			if( sy <= m_Sheet.LastRowNum && m_Sheet.PhysicalNumberOfRows > 0 ) {
				m_Sheet.ShiftRows( sy, m_Sheet.LastRowNum, n, true, false );
			}
			ShiftVars( false, sy, n );
		}
		public void RowCopy( int sy, int dy ) {
			if( !RowArgs( sy, 1 ) ) return;
			if( dy == -1 ) {
				m_RowBufSheet = m_Sheet;
				m_nRowBuf = sy;
				return;
			}
			if( dy < 0 || dy > MAX_ROW ) {
				m_nErrorNo = xlErrorNo.errLocate;
				return;
			}
			CopyRow( m_Sheet, sy, m_Sheet, dy );
		}
		public void RowPaste( int dy ) {
			if( !RowArgs( dy, 1 ) ) return;
			if( m_RowBufSheet == null || m_Book.GetSheetIndex( m_RowBufSheet ) < 0 ) {
				m_nErrorNo = xlErrorNo.errPaste;
				return;
			}
			CopyRow( m_RowBufSheet, m_nRowBuf, m_Sheet, dy );
		}
		// copies `count` rows of the current sheet (from srcRow) into sheet dstSheet at dstRow
		public void RowCopyEx( int dstSheet, int srcRow, int dstRow, int count ) {
			if( !Ready() ) return;
			if( dstSheet < 0 || dstSheet >= m_Book.NumberOfSheets || count < 1 ||
				srcRow < 0 || srcRow + count - 1 > MAX_ROW || dstRow < 0 || dstRow + count - 1 > MAX_ROW ) {
				m_nErrorNo = xlErrorNo.errLocate;
				return;
			}
			ISheet dst = m_Book.GetSheetAt( dstSheet );
			bool backward = ( dst == m_Sheet && dstRow > srcRow );
			for( int i = 0; i < count; i++ ) {
				int k = backward ? count - 1 - i : i;
				CopyRow( m_Sheet, srcRow + k, dst, dstRow + k );
			}
		}
		public void GetBreakCnt( ref int total, ref int count ) {
			total = count = 0;
			if( !Ready() ) return;
			total = count = m_Sheet.RowBreaks.Length;
		}

		//-----------------------------------------------------------------
		// Columns
		//-----------------------------------------------------------------
		public void ColumnDelete( int sx, int n ) {
			if( !ColumnArgs( sx, n ) ) return;
			foreach( IRow row in m_Sheet ) {
				int last = row.LastCellNum;
				for( int x = sx; x < last; x++ ) {
					MoveCell( row, x + n, x );
				}
			}
			for( int x = sx; x <= MAX_COL; x++ ) {
				m_Sheet.SetColumnWidth( x, m_Sheet.GetColumnWidth( Math.Min( x + n, MAX_COL ) ) );
			}
			ShiftVars( true, sx, -n );
		}
		public void ColumnClear( int sx, int n ) {
			if( !ColumnArgs( sx, n ) ) return;
			foreach( IRow row in m_Sheet ) {
				for( int x = sx; x < sx + n; x++ ) {
					ICell cell = row.GetCell( x );
					if( cell != null ) row.RemoveCell( cell );
				}
			}
		}
		public void ColumnInsert( int sx, int n ) {
			if( !ColumnArgs( sx, n ) ) return;
			foreach( IRow row in m_Sheet ) {
				for( int x = row.LastCellNum - 1; x >= sx; x-- ) {
					if( x + n <= MAX_COL ) {
						MoveCell( row, x, x + n );
					} else if( row.GetCell( x ) != null ) {
						row.RemoveCell( row.GetCell( x ) );
					}
				}
			}
			for( int x = MAX_COL; x >= sx + n; x-- ) {
				m_Sheet.SetColumnWidth( x, m_Sheet.GetColumnWidth( x - n ) );
			}
			ShiftVars( true, sx, n );
		}
		public void ColumnCopy( int sx, int dx ) {
			if( !ColumnArgs( sx, 1 ) ) return;
			if( dx == -1 ) {
				m_ColBufSheet = m_Sheet;
				m_nColBuf = sx;
				return;
			}
			if( dx < 0 || dx > MAX_COL ) {
				m_nErrorNo = xlErrorNo.errLocate;
				return;
			}
			CopyColumn( m_Sheet, sx, dx );
		}
		public void ColumnPaste( int dx ) {
			if( !ColumnArgs( dx, 1 ) ) return;
			if( m_ColBufSheet == null || m_Book.GetSheetIndex( m_ColBufSheet ) < 0 ) {
				m_nErrorNo = xlErrorNo.errPaste;
				return;
			}
			CopyColumn( m_ColBufSheet, m_nColBuf, dx );
		}

		//-----------------------------------------------------------------
		// Page setup
		//-----------------------------------------------------------------
		public void SetPaper( bool landscape, int scale, System.Drawing.Printing.PaperKind kind ) {
			if( !Ready() ) return;
			IPrintSetup ps = m_Sheet.PrintSetup;
			ps.Landscape = landscape;
			if( scale >= 10 && scale <= 400 ) {
				ps.Scale = (short)scale;
			}
			// Excel's paper sizes are the Windows paper numbers PaperKind holds
			if( kind != System.Drawing.Printing.PaperKind.Custom ) {
				ps.PaperSize = (short)kind;
			}
		}
		// arguments in millimetres
		public void SetMargin( double left, double right, double top, double bottom, double header, double footer ) {
			if( !Ready() ) return;
			m_Sheet.SetMargin( MarginType.LeftMargin, left / 25.4 );
			m_Sheet.SetMargin( MarginType.RightMargin, right / 25.4 );
			m_Sheet.SetMargin( MarginType.TopMargin, top / 25.4 );
			m_Sheet.SetMargin( MarginType.BottomMargin, bottom / 25.4 );
			m_Sheet.PrintSetup.HeaderMargin = header / 25.4;
			m_Sheet.PrintSetup.FooterMargin = footer / 25.4;
		}
		public void SetClipboard( IntPtr handle, Image image ) {
			m_nErrorNo = xlErrorNo.errNoError;
			try {
				Clipboard.SetDataObject( image, true );
			} catch {
				m_nErrorNo = xlErrorNo.errOther;
			}
		}

		//-----------------------------------------------------------------
		// Private Function
		//-----------------------------------------------------------------
		bool Ready() {
			m_nErrorNo = ( m_Book == null ) ? xlErrorNo.errNotOpen : xlErrorNo.errNoError;
			return m_Book != null;
		}
		bool SelectionReady() {
			if( !Ready() ) return false;
			m_nErrorNo = m_nSelError;
			return m_nErrorNo == xlErrorNo.errNoError && m_SelRects.Count > 0;
		}
		void CheckSelection() {
			foreach( Rectangle rc in m_SelRects ) {
				if( m_nSelError == xlErrorNo.errNoError && ( rc.Left < 0 || rc.Top < 0 || rc.Right - 1 > MAX_COL || rc.Bottom - 1 > MAX_ROW ) ) {
					m_nSelError = xlErrorNo.errLocate;
				}
			}
			m_nErrorNo = m_nSelError;
		}
		bool RowArgs( int sy, int n ) {
			if( !Ready() ) return false;
			if( sy < 0 || n < 1 || sy + n - 1 > MAX_ROW ) {
				m_nErrorNo = xlErrorNo.errLocate;
				return false;
			}
			return true;
		}
		bool ColumnArgs( int sx, int n ) {
			if( !Ready() ) return false;
			if( sx < 0 || n < 1 || sx + n - 1 > MAX_COL ) {
				m_nErrorNo = xlErrorNo.errLocate;
				return false;
			}
			return true;
		}
		void Open( string workFile ) {
			HSSFWorkbook book;
			try {
				using( FileStream fs = new FileStream( workFile, FileMode.Open, FileAccess.Read, FileShare.Read ) ) {
					try {
						book = new HSSFWorkbook( fs );
					} catch {
						m_nErrorNo = xlErrorNo.errBookVersion;
						return;
					}
				}
			} catch {
				m_nErrorNo = xlErrorNo.errDontOpen;
				return;
			}
			SetBook( book, workFile );
		}
		void SetBook( HSSFWorkbook book, string workFile ) {
			m_Book = book;
			m_strWorkFile = workFile;
			m_Vars.Clear();
			m_SelRects.Clear();
			m_SelVars.Clear();
			m_RowBufSheet = m_ColBufSheet = null;
			for( int i = 0; i < book.NumberOfSheets; i++ ) {
				ISheet sheet = book.GetSheetAt( i );
				Dictionary<string, List<Point>> vars = new Dictionary<string, List<Point>>();
				foreach( IRow row in sheet ) {
					foreach( ICell cell in row ) {
						if( !IsVariable( cell ) ) continue;
						if( !vars.ContainsKey( cell.StringCellValue ) ) {
							vars[cell.StringCellValue] = new List<Point>();
						}
						vars[cell.StringCellValue].Add( new Point( cell.ColumnIndex, row.RowNum ) );
					}
				}
				m_Vars[sheet] = vars;
			}
			m_Sheet = book.GetSheetAt( 0 );
		}
		bool IsVariable( ICell cell ) {
			return cell.CellType == CellType.String && m_strKeyWord.Length > 0 && cell.StringCellValue.StartsWith( m_strKeyWord );
		}
		// moves the variables of the current sheet at or after `start` by n rows (or columns); deleted ones go
		void ShiftVars( bool column, int start, int n ) {
			foreach( List<Point> list in m_Vars[m_Sheet].Values ) {
				for( int i = list.Count - 1; i >= 0; i-- ) {
					int pos = column ? list[i].X : list[i].Y;
					if( pos < start ) continue;
					if( n < 0 && pos < start - n ) {
						list.RemoveAt( i );
						continue;
					}
					list[i] = column ? new Point( pos + n, list[i].Y ) : new Point( list[i].X, pos + n );
				}
			}
		}
		static ICell GetCell( ISheet sheet, int x, int y ) {
			IRow row = sheet.GetRow( y );
			return ( row == null ) ? null : row.GetCell( x );
		}
		// a cell's value: string, a whole number as int, other numbers as double, bool; empty -> null
		internal static object ReadCell( ICell cell ) {
			CellType type = cell.CellType;
			if( type == CellType.Formula ) {
				type = cell.CachedFormulaResultType;
			}
			switch( type ) {
				case CellType.String:
					string s = cell.StringCellValue;
					return ( s.Length == 0 ) ? null : s;
				case CellType.Numeric:
					double d = cell.NumericCellValue;
					if( d == Math.Floor( d ) && d >= int.MinValue && d <= int.MaxValue ) {
						return (int)d;
					}
					return d;
				case CellType.Boolean:
					return cell.BooleanCellValue;
			}
			return null;
		}
		static void WriteCell( ICell cell, object value ) {
			if( value == null ) {
				cell.SetCellType( CellType.Blank );
			} else if( value is string ) {
				cell.SetCellValue( (string)value );
			} else if( value is bool ) {
				cell.SetCellValue( (bool)value );
			} else if( value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint ||
				value is long || value is ulong || value is float || value is double || value is decimal ) {
				cell.SetCellValue( Convert.ToDouble( value ) );
			} else {
				cell.SetCellValue( value.ToString() );
			}
		}
		static void CopyCell( ICell src, ICell dst ) {
			dst.CellStyle = src.CellStyle;
			switch( src.CellType ) {
				case CellType.String:
					dst.SetCellValue( src.StringCellValue );
					break;
				case CellType.Numeric:
					dst.SetCellValue( src.NumericCellValue );
					break;
				case CellType.Boolean:
					dst.SetCellValue( src.BooleanCellValue );
					break;
				case CellType.Formula:
					dst.SetCellFormula( src.CellFormula );
					break;
				case CellType.Error:
					dst.SetCellErrorValue( src.ErrorCellValue );
					break;
				default:
					dst.SetCellType( CellType.Blank );
					break;
			}
		}
		static void CopyRow( ISheet srcSheet, int sy, ISheet dstSheet, int dy ) {
			if( srcSheet == dstSheet && sy == dy ) return;
			IRow src = srcSheet.GetRow( sy );
			IRow dst = dstSheet.GetRow( dy );
			if( dst != null ) dstSheet.RemoveRow( dst );
			if( src == null ) return;
			dst = dstSheet.CreateRow( dy );
			dst.Height = src.Height;
			if( src.RowStyle != null ) dst.RowStyle = src.RowStyle;
			foreach( ICell cell in src ) {
				CopyCell( cell, dst.CreateCell( cell.ColumnIndex ) );
			}
		}
		static void MoveCell( IRow row, int from, int to ) {
			ICell src = row.GetCell( from );
			ICell dst = row.GetCell( to );
			if( dst != null ) row.RemoveCell( dst );
			if( src == null ) return;
			CopyCell( src, row.CreateCell( to ) );
			row.RemoveCell( src );
		}
		void CopyColumn( ISheet srcSheet, int sx, int dx ) {
			if( srcSheet == m_Sheet && sx == dx ) return;
			int last = Math.Max( srcSheet.LastRowNum, m_Sheet.LastRowNum );
			for( int y = 0; y <= last; y++ ) {
				ICell src = GetCell( srcSheet, sx, y );
				IRow row = m_Sheet.GetRow( y );
				ICell dst = ( row == null ) ? null : row.GetCell( dx );
				if( dst != null ) row.RemoveCell( dst );
				if( src == null ) continue;
				if( row == null ) row = m_Sheet.CreateRow( y );
				CopyCell( src, row.CreateCell( dx ) );
			}
			m_Sheet.SetColumnWidth( dx, srcSheet.GetColumnWidth( sx ) );
		}
		static bool ParseA1( string text, out Point pt ) {
			pt = Point.Empty;
			if( text == null || !Regex.IsMatch( text, @"^\$?[A-Za-z]{1,3}\$?[0-9]{1,7}$" ) ) {
				return false;
			}
			CellReference cr = new CellReference( text.ToUpperInvariant() );
			pt = new Point( cr.Col, cr.Row );
			return cr.Row >= 0 && cr.Row <= MAX_ROW && cr.Col >= 0 && cr.Col <= MAX_COL;
		}
	}
}
