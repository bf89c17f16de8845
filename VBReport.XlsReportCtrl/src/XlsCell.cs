/*
 * XlsCell reads and writes the selected cell's value through the control's XlsCrtR object, then
 * copies that object's error number into the control. XlsCanvas keeps a pen position and a text
 * rectangle. It turns each drawing call into a CanvasData record and passes the record to the
 * control.
 */
using System;
using XlsCrtR;
using System.Drawing;

namespace VBReport.XlsReportCtrl
{
	// 選択されたセル (Cell / Pos で選ぶ)
	public class XlsCell
	{
		private XlsReportCtrl	m_Ctrl;
		private XlsCanvas		m_Canvas;

		internal XlsCell( XlsReportCtrl ctrl ) {
			m_Ctrl = ctrl;
			m_Canvas = new XlsCanvas( ctrl );
		}
		public object Value {
			get {
				object obj = m_Ctrl.XlsCrtR.Value;
				m_Ctrl.SetError( m_Ctrl.XlsCrtR.ErrorNo );
				return obj;
			}
			set {
				m_Ctrl.XlsCrtR.Value = value;
				m_Ctrl.SetError( m_Ctrl.XlsCrtR.ErrorNo );
			}
		}
		public XlsCanvas Canvas {
			get { return m_Canvas; }
		}
	}

	// ページに描く図形と文字 (座標はポイント)
	public class XlsCanvas
	{
		private XlsReportCtrl	m_Ctrl;
		private double			m_dX, m_dY;
		private RectangleF		m_rcText;

		internal XlsCanvas( XlsReportCtrl ctrl ) {
			m_Ctrl = ctrl;
		}
		public void MoveTo( double x, double y ) {
			m_dX = x;
			m_dY = y;
		}
		public void LineTo( double x, double y, xlASLineStyle nStyle, double dWidth, Color crLine, Color crBack ) {
			// The pen moves to the end point only when the line was stored, so a failed call
			// leaves the pen where it was.
			if( Add( new CanvasData( m_dX, m_dY, x, y, null ) ) ) {
				MoveTo( x, y );
			}
		}
		public void TextOut( double x, double y, string strText, string strFontName, double dPoint, xlFontStyle nStyle, xlFontULine nULine, Color crText ) {
			// A text item is stored with both corners at its anchor point.
			Add( new CanvasData( x, y, x, y, strText ) );
		}
		public void TextRect( double x, double y, double dWidth, double dHeight, xlPosHorz nHorz, xlPosVert nVert, int nTurn, bool bFit ) {
			// This only records the rectangle for the next TextOut2 and draws nothing. If TextOut2
			// runs without it, the item gets an empty rectangle at 0, 0.
			m_rcText = new RectangleF( (float)x, (float)y, (float)dWidth, (float)dHeight );
		}
		public void TextOut2( string strText, string strFontName, double dPoint, xlFontStyle nStyle, xlFontULine nULine, Color crText ) {
			Add( new CanvasData( m_rcText.Left, m_rcText.Top, m_rcText.Right, m_rcText.Bottom, strText ) );
		}
		bool Add( CanvasData cd ) {
			// Each item is tied to the control's last file-data entry. With no entry the index is
			// -1, so the item is dropped and errCanvasObject is set.
			cd.nFileIndex = m_Ctrl.GetFileData().Count - 1;
			if( cd.nFileIndex < 0 ) {
				m_Ctrl.SetError( xlErrorNo.errCanvasObject );
				return false;
			}
			m_Ctrl.SetCanvasData( cd );
			m_Ctrl.SetError( xlErrorNo.errNoError );
			return true;
		}
	}

	// キャンバスに描いた1つの文字または線 (strText が null なら線)
	internal class CanvasData
	{
		internal int		nFileIndex;
		internal double		dX1, dY1, dX2, dY2;
		internal string		strText;

		internal CanvasData( double x1, double y1, double x2, double y2, string strText ) {
			dX1 = x1; dY1 = y1; dX2 = x2; dY2 = y2;
			this.strText = strText;
		}
	}
}
