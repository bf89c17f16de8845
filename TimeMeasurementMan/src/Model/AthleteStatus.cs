namespace TimeMeasurementMan.Model
{
    /// <summary>
    /// 選手ステータスを表す列挙値
    /// </summary>
    public enum AthleteStatus
    {
        /// <summary>
        /// エントリー
        /// </summary>
        Entry = 0,
        /// <summary>
        /// ゴール
        /// </summary>
        Finish = 1,
        /// <summary>
        /// 棄権
        /// </summary>
        Retire = 2,
        /// <summary>
        /// タイム超過
        /// </summary>
        OverTime = 3,
        /// <summary>
        /// 範囲外
        /// </summary>
        Out = 4
    }
}
