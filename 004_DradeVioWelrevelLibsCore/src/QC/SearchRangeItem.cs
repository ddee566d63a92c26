/*
 * Holds one narrowing choice for a measurement-result search: a range kind, an optional node GUID
 * and the text shown on the search screen. The public constructors build it in one of three ways:
 * from a kind, which looks up its label from localized resources; from a kind plus explicit text;
 * or from a data tree node, which always gives Target_Sample with the node's name and internal
 * GUID. ToDTO always writes the version 2 DTO. FromDTO reads version 1 or version 2 back, choosing
 * by the DTO's Version number. A version 2 DTO that carries a GUID is rebuilt through the private
 * constructor, so only Target_Sample keeps its stored text.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    ///     測定結果検索の絞込み条件アイテム項目クラス
    /// </summary>
    public class SearchRangeItem
    {
        #region フィールド

        /// <summary>
        /// Label shown on the search screen: the caller's text, the node name, or a localized
        /// string from CreateDispString, and empty for kinds that have no fixed label.
        /// </summary>
        private readonly string _dispString;

        /// <summary>
        /// Null unless the item was built from a node or from a version 2 DTO carrying a GUID;
        /// ToDTO writes null in that case.
        /// </summary>
        private readonly DataGUID _guid;

        private readonly SearchRangeAreaEnum _itemValue;

        #endregion フィールド

        #region パブリックコンストラクタ

        /// <summary>
        ///     測定結果検索の絞込み条件アイテム項目クラスのコンストラクタ
        /// </summary>
        /// <param name="area">絞込み範囲項目</param>
        public SearchRangeItem(SearchRangeAreaEnum area)
        {
            // The label comes from the kind, so Target_Sample and Job get an empty string here.
            _itemValue = area;
            _dispString = CreateDispString(area);
        }

        /// <summary>
        ///     測定結果検索の絞込み条件アイテム項目クラスのコンストラクタ
        /// </summary>
        /// <param name="area">絞込み範囲項目</param>
        /// <param name="disp">絞込み画面で表示する名称</param>
        public SearchRangeItem(SearchRangeAreaEnum area, string disp)
        {
            _itemValue = area;
            _dispString = disp;
        }

        /// <summary>
        ///     測定結果検索の絞込み条件アイテム項目クラスのコンストラクタ
        /// </summary>
        public SearchRangeItem(IDataTreeNode node)
        {
            // A node-based item is always Target_Sample, the kind whose label is the node name
            // rather than a resource string.
            _dispString = node.Name;
            _guid = node.InternalDataGUID;
            _itemValue = SearchRangeAreaEnum.Target_Sample;
        }

        /// <summary>
        ///     測定結果検索の絞込み条件アイテム項目クラスのコンストラクタ
        /// </summary>
        /// <param name="area">絞込み範囲項目</param>
        /// <param name="guid">標準試料GUID</param>
        /// <param name="disp">絞込み画面で表示する名称</param>
        private SearchRangeItem(SearchRangeAreaEnum area, DataGUID guid, string disp)
        {
            _itemValue = area;
            _guid = guid;
            // Only Target_Sample keeps the passed text; any other kind is relabelled through
            // CreateDispString, so a restored item shows the current localized label instead of
            // the saved one.
            if (area == SearchRangeAreaEnum.Target_Sample)
            {
                _dispString = disp;
            }
            else
            {
                _dispString = CreateDispString(area);
            }
        }

        #endregion パブリックコンストラクタ

        #region プライベート メソッド

        /// <summary>
        ///     表示文字列作成
        /// </summary>
        /// <param name="area">絞込み範囲</param>
        /// <returns>絞込み範囲を表す文字列</returns>
        private string CreateDispString(SearchRangeAreaEnum area)
        {
            // Absolute, AllData, Sample and Target map to resource strings translated by
            // TheGlobalization.Default.T; Target_Sample, Job and any unlisted value give an empty
            // string.
            switch (area)
            {
                case SearchRangeAreaEnum.Absolute:
                    return TheGlobalization.Default.T(Resources.string0125);

                case SearchRangeAreaEnum.AllData:
                    return TheGlobalization.Default.T(Resources.string0126);

                case SearchRangeAreaEnum.Sample:
                    return TheGlobalization.Default.T(Resources.string0127);

                case SearchRangeAreaEnum.Target:
                    return TheGlobalization.Default.T(Resources.string0128);

                case SearchRangeAreaEnum.Target_Sample:
                    return "";

                case SearchRangeAreaEnum.Job:
                    return "";

                default:
                    return "";
            }
        }

        #endregion プライベート メソッド

        #region プロパティ

        /// <summary>絞込み画面表示文字列</summary>
        public string DispString { get { return _dispString; } }

        /// <summary>絞込み対象ノードのGUID</summary>
        public DataGUID Guid { get { return _guid; } }

        /// <summary>絞込み範囲の項目値</summary>
        public SearchRangeAreaEnum ItemValue { get { return _itemValue; } }

        #endregion プロパティ

        #region パブリック static メソッド

        /// <summary>
        /// ISearchRangeItemDTO型のデータからSearchRangeItemを復元
        /// </summary>
        /// <param name="dto">ISearchRangeItemDTO型のオブジェクト</param>
        /// <returns>SearchRangeItem型のオブジェクト</returns>
        public static SearchRangeItem FromDTO(ISearchRangeItemDTO dto)
        {
            // A null DTO is treated as unreadable data and raised as a read-data exception rather
            // than returning null.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.CR0093, "");
            }

            // Only versions 1 and 2 are recognised; any other Version number throws
            // NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);

                case 2:
                    return FromDTO_V2(dto);

                default:
                    throw new NotImplementedException();
            }
        }

        #endregion パブリック static メソッド

        #region パブリックメソッド

        /// <summary>
        /// SearchRangeItemをISearchRangeItemDTO型のデータへ変換
        /// </summary>
        /// <returns>ISearchRangeItemDTO型のデータ</returns>
        public ISearchRangeItemDTO ToDTO()
        {
            // Always writes version 2; when Guid is null the ?. passes null, and FromDTO_V2 then
            // takes its no-GUID branch on the way back.
            return new SearchRangeItemDTO_V2(Guid?.ToDTO(), ItemValue, DispString);
        }

        #endregion パブリックメソッド

        #region プライベート static メソッド

        private static SearchRangeItem FromDTO_V1(ISearchRangeItemDTO dto)
        {
            // The Version number must match the concrete type; a DTO reporting version 1 that is
            // not a SearchRangeItemDTO_V1 fails the cast and throws.
            var version = dto as SearchRangeItemDTO_V1;

            if (version == null)
            {
                throw new InvalidReadDataApplicationException(Resources.CR0007, "");
            }

            // Version 1 has no GUID, so the stored text is kept as is for every kind.
            return new SearchRangeItem(version.ItemValue, version.DispString);
        }

        private static SearchRangeItem FromDTO_V2(ISearchRangeItemDTO dto)
        {
            var version = dto as SearchRangeItemDTO_V2;

            if (version == null)
            {
                throw new InvalidReadDataApplicationException(Resources.CR0007, "");
            }

            // Without a GUID the stored text is kept for any kind, e.g. an AllData item saved by
            // ToDTO comes back with the label it had when saved; with a GUID the private
            // constructor keeps the text only for Target_Sample.
            if (version.Guid == null)
            {
                return new SearchRangeItem(version.ItemValue, version.DispString);
            }

            return new SearchRangeItem(version.ItemValue, DataGUID.FromDTO(version.Guid), version.DispString);
        }

        #endregion プライベート static メソッド
    }
}
