namespace TimeMeasurementMan.Model.Exceptions
{
    /// <summary>
    /// サンプルモードで使用不可能な操作をされた場合にスローされる例外
    /// </summary>
    public class SampleModeException : BusinessRuleError
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="msg">エラーメッセージ</param>
        public SampleModeException(string msg)
            : base(msg)
        {
            //nop.
        }
    }
}
