namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// 用紙サイズ
    /// </summary>
    public enum PaperKindEnum
    {
        /// <summary>
        /// 用紙A2
        /// </summary>
        A2,

        /// <summary>
        /// 用紙A3
        /// </summary>
        A3,

        /// <summary>
        /// 用紙A3エクストラ
        /// </summary>
        A3Extra,

        /// <summary>
        /// 用紙A3エクストラ横
        /// </summary>
        A3ExtraTransverse,

        /// <summary>
        /// 用紙A3回転
        /// </summary>
        A3Rotated,

        /// <summary>
        /// 用紙A3横
        /// </summary>
        A3Transverse,

        /// <summary>
        /// 用紙A4
        /// </summary>
        A4,

        /// <summary>
        /// 用紙A4エクストラ
        /// </summary>
        A4Extra,

        /// <summary>
        /// 用紙A4プラス
        /// </summary>
        A4Plus,

        /// <summary>
        /// 用紙A4回転
        /// </summary>
        A4Rotated,

        /// <summary>
        /// 用紙A4小型
        /// </summary>
        A4Small,

        /// <summary>
        /// 用紙A4横
        /// </summary>
        A4Transverse,

        /// <summary>
        /// 用紙APlus
        /// </summary>
        APlus,

        /// <summary>
        /// 用紙B4
        /// </summary>
        B4,

        /// <summary>
        /// 用紙B4エンベロープ
        /// </summary>
        B4Envelope,

        /// <summary>
        /// 用紙B4JIS回転
        /// </summary>
        B4JisRotated,

        /// <summary>
        /// 用紙B5
        /// </summary>
        B5,

        /// <summary>
        /// 用紙B5エンベロープ
        /// </summary>
        B5Envelope,

        /// <summary>
        /// 用紙B5エクストラ
        /// </summary>
        B5Extra,

        /// <summary>
        /// 用紙B5JIS回転
        /// </summary>
        B5JisRotated,

        /// <summary>
        /// 用紙B5横
        /// </summary>
        B5Transverse,

        /// <summary>
        /// 用紙BPlus
        /// </summary>
        BPlus,

        /// <summary>
        /// 用紙C3封筒
        /// </summary>
        C3Envelope,

        /// <summary>
        /// 用紙C4封筒
        /// </summary>
        C4Envelope,

        /// <summary>
        /// 用紙Cサイズ
        /// </summary>
        CSheet,

        /// <summary>
        /// 用紙Dサイズ
        /// </summary>
        DSheet,

        /// <summary>
        /// 用紙Eサイズ
        /// </summary>
        ESheet,

        /// <summary>
        /// 用紙エクゼクティブ
        /// </summary>
        Executive,

        /// <summary>
        /// 用紙フォリオ
        /// </summary>
        Folio,

        /// <summary>
        /// 用紙ドイツリーガルファンフォールド
        /// </summary>
        GermanLegalFanfold,

        /// <summary>
        /// 用紙ドイツ標準ファンフォールド
        /// </summary>
        GermanStandardFanfold,

        /// <summary>
        /// 用紙招待状封筒
        /// </summary>
        InviteEnvelope,

        /// <summary>
        /// 用紙ISO・B4
        /// </summary>
        IsoB4,

        /// <summary>
        /// 用紙角2封筒
        /// </summary>
        JapaneseEnvelopeKakuNumber2,

        /// <summary>
        /// 用紙角2封筒回転
        /// </summary>
        JapaneseEnvelopeKakuNumber2Rotated,

        /// <summary>
        /// 用紙角3封筒
        /// </summary>
        JapaneseEnvelopeKakuNumber3,

        /// <summary>
        /// 用紙角3封筒回転
        /// </summary>
        JapaneseEnvelopeKakuNumber3Rotated,

        /// <summary>
        /// 用紙台帳
        /// </summary>
        Ledger,

        /// <summary>
        /// 用紙リーガル
        /// </summary>
        Legal,

        /// <summary>
        /// 用紙リーガルエクストラ
        /// </summary>
        LegalExtra,

        /// <summary>
        /// 用紙レター
        /// </summary>
        Letter,

        /// <summary>
        /// 用紙レターエクストラ
        /// </summary>
        LetterExtra,

        /// <summary>
        /// 用紙レターエクストラ横
        /// </summary>
        LetterExtraTransverse,

        /// <summary>
        /// 用紙レタープラス
        /// </summary>
        LetterPlus,

        /// <summary>
        /// 用紙レター回転
        /// </summary>
        LetterRotated,

        /// <summary>
        /// 用紙レター小型
        /// </summary>
        LetterSmall,

        /// <summary>
        /// 用紙レター横
        /// </summary>
        LetterTransverse,

        /// <summary>
        /// 用紙覚書
        /// </summary>
        Note,

        /// <summary>
        /// 用紙中国10番封筒
        /// </summary>
        PrcEnvelopeNumber10,

        /// <summary>
        /// 用紙中国10番封筒回転
        /// </summary>
        PrcEnvelopeNumber10Rotated,

        /// <summary>
        /// 用紙中国9番封筒
        /// </summary>
        PrcEnvelopeNumber9,

        /// <summary>
        /// 用紙中国9番封筒回転
        /// </summary>
        PrcEnvelopeNumber9Rotated,

        /// <summary>
        /// 用紙クオート
        /// </summary>
        Quarto,

        /// <summary>
        /// 用紙Standart10x11
        /// </summary>
        Standard10x11,

        /// <summary>
        /// 用紙標準10x14
        /// </summary>
        Standard10x14,

        /// <summary>
        /// 用紙標準11x17
        /// </summary>
        Standard11x17,

        /// <summary>
        /// 用紙標準12x11
        /// </summary>
        Standard12x11,

        /// <summary>
        /// 用紙標準15x11
        /// </summary>
        Standard15x11,

        /// <summary>
        /// 用紙標準9x11
        /// </summary>
        Standard9x11,

        /// <summary>
        /// 用紙タブロイド
        /// </summary>
        Tabloid,

        /// <summary>
        /// 用紙タブロイドエクストラ
        /// </summary>
        TabloidExtra,

        /// <summary>
        /// 用紙US標準ファンフォールド
        /// </summary>
        USStandardFanfold
    }
}
