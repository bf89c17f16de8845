namespace TimeMeasurementMan.View
{
	/// <summary>
	/// TimeSpan表示形式
	/// </summary>
	public enum DisplayFormatType
	{
		/// <summary>HH:MM:SS.ST</summary>
		HourMinuteSecondCentisecond1,
		/// <summary>HH:MM:SS.S</summary>
		HourMinuteSecondCentisecond2,
		/// <summary>HH:MM:SS</summary>
		HourMinuteSecond1,
		/// <summary>HH:MM:SS</summary>
		HourMinuteSecond2,
		/// <summary>HH:MM</summary>
		HourMinute1,
		/// <summary>HH:MM</summary>
		HourMinute2
	}
}
