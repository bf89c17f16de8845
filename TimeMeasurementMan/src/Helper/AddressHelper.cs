/*
 * Takes the prefecture prefix from a Japanese address, or returns an empty string when nothing
 * matches.
 */
using System;
using System.Text.RegularExpressions;

namespace TimeMeasurementMan.Helper
{
	public class AddressHelper
	{
		static Regex regex = new Regex( "^([^都道府県]+[都道府県])" );
		public static string GetPrefecture( string str ) {
			Match m = regex.Match( str );
			if ( m.Success ) {
				Capture cap = m.Captures[0];
				// The pattern stops at the first 都, so an address starting 京都府 matches only 京都,
				// which is completed here.
				if ( "京都".Equals( cap.Value ) )
					return "京都府";
				return cap.Value;
			}
			return "";
		}
	}
}
