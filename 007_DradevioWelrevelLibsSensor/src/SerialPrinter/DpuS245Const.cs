namespace DradeVio.Welrevel.Libs.Sensor.SerialPrinter
{
    /// <summary>
    /// DPU-S245プリンタの制御コードと文字コード名
    /// </summary>
    internal static class DpuS245Const
    {
        /// <summary>コマンドの前に送るエスケープ (ESC)</summary>
        public const string escapeString = "\u001b";

        /// <summary>改行 (CR LF)</summary>
        public const string newLine = "\r\n";

        /// <summary>入力バッファのクリア (CAN)</summary>
        public const string initDisable = "\u0018";

        /// <summary>プリンタの初期化 (ESC @)</summary>
        public const string timeOutInit = "@";

        /// <summary>応答なしモードの指定 (ESC c 0)</summary>
        public const string nonResponse = "c0";

        /// <summary>漢字モードの指定 (ESC K)</summary>
        public const string setJapaneseMode = "K";

        /// <summary>漢字コード体系をシフトJISに指定 (ESC t 1)</summary>
        public const string initJapaneseCode = "t1";

        /// <summary>漢字モードの解除 (ESC H)</summary>
        public const string resetJapaneseMode = "H";

        /// <summary>印字して排紙 (FF)</summary>
        public const string pageEject = "\u000c";

        /// <summary>日本語印字の文字コード名</summary>
        public const string printSHIFTJIS = "shift_jis";

        /// <summary>日本語以外の印字の文字コード名</summary>
        public const string printLat1 = "iso-8859-1";

        /// <summary>変換元の文字コード名</summary>
        public const string uniCode = "utf-16";
    }
}
