namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// IDStringクラス
    /// </summary>
    public partial struct IDString
    {
        private string _key;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key">Keyを指定する。</param>
        public IDString(string key) : this()
        {
            // The key is set only in the constructors, so an IDString never changes after
            // creation; default(IDString) has a null Value.
            Value = key;
        }

        /// <summary>
        /// 番号で指定する文字列リソースのコンストラクタ。Keyは番号の文字列で、言語は翻訳側が持つ。
        /// </summary>
        /// <param name="languageId">言語のID</param>
        /// <param name="number">文字列リソースの番号</param>
        public IDString(string languageId, int number) : this(number.ToString(System.Globalization.CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// String型からIDStringクラスへの暗黙的な変換を行う
        /// </summary>
        /// <param name="key">Keyを指定する。</param>
        /// <returns>IDStringクラス</returns>
        public static implicit operator IDString(string key)
        {
            // Lets a plain string key be passed wherever an IDString is expected, such as
            // T("SomeKey").
            return new IDString(key);
        }

        /// <summary>
        /// Keyプロパティ
        /// </summary>
        public string Value
        {
            get { return _key; }
            private set { _key = value; }
        }
    }
}
