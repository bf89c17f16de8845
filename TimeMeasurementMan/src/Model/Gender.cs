namespace TimeMeasurementMan.Model
{
    /// <summary>
    /// 性別を表す列挙値
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// 不明(未設定)
        /// </summary>
        unknown = 0,

        /// <summary>男性</summary>
        Male = 1,

        /// <summary>女性</summary>
        Female = 2
    }
}
