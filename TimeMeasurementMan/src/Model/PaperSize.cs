namespace TimeMeasurementMan.Model
{
    /// <summary>
    /// 用紙サイズを表す列挙値
    /// </summary>
    public enum PaperSize
    {
        /// <summary>A4</summary>
        A4 = 0,
        /// <summary>B5</summary>
        B5 = 1
    }
}
