namespace TimeMeasurementMan.Model
{
    /// <summary>
    /// 証明書印字アイテムの印字条件を表す列挙値
    /// </summary>
    public enum PrintItemCondition
    {
        /// <summary>常時表示</summary>
        Ever = 0,
        /// <summary>表彰タイトル１設定時</summary>
        Award1Exists = 1,
        /// <summary>表彰タイトル２設定時</summary>
        Award2Exists = 2,
        /// <summary>表彰タイトル３設定時</summary>
        Award3Exists = 3,
        /// <summary>表彰タイトル４設定時</summary>
        Award4Exists = 4,
        /// <summary>表彰タイトル５設定時</summary>
        Award5Exists = 5
    }
}
