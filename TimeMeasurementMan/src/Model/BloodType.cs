namespace TimeMeasurementMan.Model
{
    /// <summary>
    /// 血液型を表す列挙値
    /// </summary>
    public enum BloodType
    {
        /// <summary>
        /// 不明（未設定）
        /// </summary>
        unknown = 0,
        /// <summary>
        /// A型
        /// </summary>
        A = 1,
        /// <summary>
        /// A型Rh(+)
        /// </summary>
        A_Positive = 2,
        /// <summary>
        /// A型Rh(-)
        /// </summary>
        A_Negative = 3,
        /// <summary>
        /// B型
        /// </summary>
        B = 4,
        /// <summary>
        /// B型Rh(+)
        /// </summary>
        B_Positive = 5,
        /// <summary>
        /// B型Rh(-)
        /// </summary>
        B_Negative = 6,
        /// <summary>
        /// O型
        /// </summary>
        O = 7,
        /// <summary>
        /// O型Rh(+)
        /// </summary>
        O_Positive = 8,
        /// <summary>
        /// O型Rh(-)
        /// </summary>
        O_Negative = 9,
        /// <summary>
        /// AB型
        /// </summary>
        AB = 10,
        /// <summary>
        /// AB型Rh(+)
        /// </summary>
        AB_Positive = 11,
        /// <summary>
        /// AB型Rh(-)
        /// </summary>
        AB_Negative = 12
    }
}
