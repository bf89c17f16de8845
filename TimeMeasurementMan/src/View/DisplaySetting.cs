/*
 * Keeps the chosen time format and an auto-print flag, and turns a TimeSpan into display text in
 * that format.
 */
using System;

namespace TimeMeasurementMan.View
{
	public class DisplaySetting
	{
		private DisplayFormatType formatType = DisplayFormatType.HourMinuteSecond1;

		private bool autoPrint = false;

		public DisplaySetting()
		{
			Clear();
		}
		/// <summary>
		/// Resets to defaults; the constructor calls it, so a new instance starts with AutoPrint
		/// true despite the field initializer.
		/// </summary>
		public void Clear()
		{
			formatType = DisplayFormatType.HourMinuteSecond1;
			autoPrint = true;
		}

		public string TimeText( DisplayFormatType formatType, TimeSpan time, bool displayZero )
		{
			// ゼロ時間を表示しない場合
			if ( displayZero == false && time.Equals(TimeSpan.Zero) )
				return "";

			// Days fold into hours, which pad to at least three digits, and milliseconds are
			// truncated to centiseconds: 1 day 2:03:04.567 gives h=26, m=3, s=4, ss=56, shown as
			// "026:03:04.56" in HourMinuteSecondCentisecond1.
			int h	= time.Days * 24 + time.Hours;
			int m	= time.Minutes;
			int s	= time.Seconds;
			int ss	= time.Milliseconds / 10;

			switch ( formatType ) 
			{
			case DisplayFormatType.HourMinuteSecondCentisecond1:
				return String.Format( "{0:000}:{1:00}:{2:00}.{3:00}", h, m, s, ss );

			case DisplayFormatType.HourMinuteSecondCentisecond2:
				return String.Format( "{0:000}'{1:00}\"{2:00}.{3:00}", h, m, s, ss );

			case DisplayFormatType.HourMinuteSecond1:
				return String.Format( "{0:000}:{1:00}:{2:00}", h, m, s );

			case DisplayFormatType.HourMinuteSecond2:
				return String.Format( "{0:000}'{1:00}\"{2:00}", h, m, s );

			case DisplayFormatType.HourMinute1:
				return String.Format( "{0:000}:{1:00}", h, m );

			case DisplayFormatType.HourMinute2:
				return String.Format( "{0:000}'{1:00}\"", h, m );

			// Any format value not listed here gives the placeholder text.
			default:
				return "??:??:??.??";
			}
		}
		/// <summary>
		/// Uses the instance's current FormatType.
		/// </summary>
		public string TimeText( TimeSpan time, bool displayZero )
		{
			return TimeText( formatType, time, displayZero );
		}

		#region プロパティ
		public DisplayFormatType FormatType
		{
			get{ return formatType; }
			set{ formatType = value; }
		}
		public bool AutoPrint
		{
			get{ return autoPrint; }
			set{ autoPrint = value; }
		}
		#endregion
	}
}
