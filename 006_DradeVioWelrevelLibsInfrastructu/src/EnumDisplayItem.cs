namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// ComboBoxとして表示する列挙体の値と表記の組み合わせ
    /// </summary>
    /// <typeparam name="T">列挙体型</typeparam>
    public class EnumDisplayItem<T>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="value">列挙体の値</param>
        /// <param name="dispString">表記</param>
        public EnumDisplayItem(T value, string dispString)
        {
            // The value and its display text are stored as given, and both stay settable
            // afterwards, so a bound ComboBox can show text that no longer matches the value.
            Value = value;
            DispString = dispString;
        }

        /// <summary>
        /// 列挙体の値
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// 表記
        /// </summary>
        public string DispString { get; set; }
    }
}
