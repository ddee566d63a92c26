namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// IDStringクラス
    /// </summary>
    public struct IDString
    {
        private string _key;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key">Keyを指定する。</param>
        public IDString(string key) : this()
        {
            Value = key;
        }

        /// <summary>
        /// String型からIDStringクラスへの暗黙的な変換を行う
        /// </summary>
        /// <param name="key">Keyを指定する。</param>
        /// <returns>IDStringクラス</returns>
        public static implicit operator IDString(string key)
        {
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
