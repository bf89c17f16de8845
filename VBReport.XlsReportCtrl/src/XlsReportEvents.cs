/*
 * Delegates and argument types for the report control's events. One argument type carries an error
 * number. The other carries a progress report: a type, a count, a total and a stop flag.
 */
using System;
using XlsCrtR;

namespace VBReport.XlsReportCtrl
{
	public delegate void XlsReportEventHandler( object sender, XlsReportEventArgs e );
	public delegate void XlsReportProgressHandler( object sender, XlsReportProgressArgs e );

	// Error イベントの引数
	public class XlsReportEventArgs : EventArgs
	{
		private xlErrorNo	m_nErrorNo;

		public XlsReportEventArgs( xlErrorNo nErrorNo ) {
			m_nErrorNo = nErrorNo;
		}
		public xlErrorNo ErrorNo {
			get { return m_nErrorNo; }
		}
	}

	// Progress イベントの引数 (Stop を true にすると中止)
	public class XlsReportProgressArgs : EventArgs
	{
		private xlProgressType	m_nType;
		private int				m_nCount;
		private int				m_nTotal;
		private bool			m_bStop;

		public XlsReportProgressArgs( xlProgressType nType, int nCount, int nTotal, bool bStop ) {
			m_nType = nType;
			m_nCount = nCount;
			m_nTotal = nTotal;
			m_bStop = bStop;
		}
		public xlProgressType Type {
			get { return m_nType; }
		}
		public int Count {
			get { return m_nCount; }
		}
		public int Total {
			get { return m_nTotal; }
		}
		/// <summary>
		/// Stop is the only writable member, so setting it in a handler is how the handler answers
		/// the code that raised the event. It starts with the value given to the constructor.
		/// </summary>
		public bool Stop {
			get { return m_bStop; }
			set { m_bStop = value; }
		}
	}
}
