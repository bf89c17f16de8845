/*
 * FromTo parses page-range text into inclusive {from, to} pairs, splitting on commas and then on
 * one hyphen. Total sums the lengths of the pairs, and Check tests whether a page falls inside any
 * pair.
 */
using System;
using System.Collections;

namespace VBReport.XlsReportCtrl
{
	// ページ範囲 ("1", "1-999999", "1,3,5-7")
	internal class FromTo
	{
		private ArrayList	m_Ranges = new ArrayList();		// int[2] { from, to }
		private bool		m_bValid = true;

		internal FromTo( string strPage ) {
			// Null or blank text marks the range invalid and leaves it empty.
			if( strPage == null || strPage.Trim().Length == 0 ) {
				m_bValid = false;
				return;
			}
			foreach( string strPart in strPage.Split( ',' ) ) {
				string[] fromTo = strPart.Split( '-' );
				int nFrom, nTo;
				// Text with two hyphens ("1-2-3") or a start that is not a number ("", "-5") makes
				// the whole range invalid. Any pairs already parsed stay in the list.
				if( fromTo.Length > 2 || !int.TryParse( fromTo[0].Trim(), out nFrom ) ) {
					m_bValid = false;
					return;
				}
				nTo = nFrom;
				if( fromTo.Length == 2 && !int.TryParse( fromTo[1].Trim(), out nTo ) ) {
					m_bValid = false;
					return;
				}
				// Pages start at 1 and a range may not run backwards, so "0" and "7-5" both fail.
				if( nFrom < 1 || nTo < nFrom ) {
					m_bValid = false;
					return;
				}
				m_Ranges.Add( new int[] { nFrom, nTo } );
			}
		}
		internal bool IsValid {
			get { return m_bValid; }
		}
		internal long Total {
			get {
				long nTotal = 0;
				foreach( int[] range in m_Ranges ) {
					// For "1,3,5-7" this adds 1 + 1 + 3 = 5.
					nTotal += range[1] - range[0] + 1;
				}
				return nTotal;
			}
		}
		internal bool Check( int nPage ) {
			foreach( int[] range in m_Ranges ) {
				if( range[0] <= nPage && nPage <= range[1] ) {
					return true;
				}
			}
			return false;
		}
	}

	// ページごとの作業ファイル
	internal struct FileData
	{
		internal string	strFileName;
		internal string	strSheetName;
		internal string	strPage;
		internal int	nPageCount;
		internal int	nRealPageCount;
	}
}
