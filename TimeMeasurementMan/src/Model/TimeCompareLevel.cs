namespace TimeMeasurementMan.Model
{
    /// <summary>
    /// 時間の比較対象となる最小単位を表わす列挙値
    /// </summary>
    public enum TimeCompareLevel
    {
        /// <summary>分単位で比較</summary>
        Minutes = 0,
        /// <summary>秒単位で比較</summary>
        Seconds = 1,
        /// <summary>100分の1秒単位で比較</summary>
        Centiseconds = 2
    }
}
