/*
 * Builds a QC list item that, for one color row of a sample, produces the text of that row's
 * observer and illuminant conditions, and it reports itself as not judgeable. The item holds no
 * state: its identity is the constant Id, and DeepClone, ToIListItemDTO and FromDTO each just
 * create a new empty instance or DTO. Dispatch hands the item to the matching Evaluator overload,
 * and only the Evaluate overload with row indices gives text. Labels come from localized resources
 * through TheGlobalization.Default.T.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 色群測定条件の表示/非表示を決める項目。
    /// </summary>
    public class ColorObservationConditionListItem : ISpecialListItem
    {
        #region ------------------------------ コンストラクタ ------------------------------
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ColorObservationConditionListItem() { }
        #endregion ------------------------------ コンストラクタ ------------------------------

        #region ------------------------------ 公開 ------------------------------
        /// <summary>
        /// Fixed identifier that CompareTo and Equals use as the item's whole identity, so any two
        /// instances of this class compare as equal.
        /// </summary>
        public int Id => 9507;


        public ListItemScope Scope => ListItemScope.EachBank;


        public bool IsJudgeable => false;

        // [Scope == EachBank] でもサンプルごとに評価できる。


        /// <summary>
        /// DTOからデシリアライズする。
        /// </summary>
        /// <param name="dto">DTO。[null]{@link ArgumentNullException}</param>
        /// <returns>生成したオブジェクト。</returns>
        /// <exception cref="InvalidReadDataApplicationException">不正な読み込みデータを表す。</exception>
        public static ColorObservationConditionListItem FromDTO(IColorObservationConditionListItemDTO dto)
        {
            // A null DTO is rejected before its Version is read.
            if (dto == null) { throw new ArgumentNullException("dto"); }

            // Only version 1 is read; a DTO with any other version throws NotImplementedException
            // instead of returning an item.
            if (dto.Version == 1)
            {
                // Version1
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }


        /// <summary>
        /// オブジェクトを比較する。
        /// </summary>
        /// <param name="other">比較対象オブジェクト。[null]-1</param>
        /// <returns>this == other → 0, this > other → 正の値, this &lt; other → 負の値</returns>
        public int CompareTo(IListItem other)
        {
            // A null argument sorts this item first by returning -1 rather than throwing.
            if (other == null) { return -1; }
            // Orders by the difference of Ids; for example, against an item with Id 9500 this
            // gives 9507 - 9500 = 7, a positive value, and against another instance of this class
            // it gives 0.
            return Id - other.Id;
        }

        /// <summary>
        /// オブジェクトが等しいか判定する。
        /// </summary>
        /// <param name="other">比較対象オブジェクト。</param>
        /// <returns>等しい場合は true。</returns>
        public bool Equals(IListItem other)
        {
            // Equality depends only on Id through CompareTo, so a null argument is never equal
            // (-1).
            return CompareTo(other) == 0;
        }


        /// <summary>
        /// 自身のディープクローンを作る。
        /// </summary>
        /// <returns>自身のクローン。</returns>
        public IListItem DeepClone()
        {
            // The item has no fields, so a new instance is a complete deep copy.
            return new ColorObservationConditionListItem();
        }

        /// <summary>
        /// 評価器に処理を送る。
        /// </summary>
        /// <param name="e">評価器。</param>
        /// <returns>処理結果。</returns>
        public IEvaluationResult Dispatch(Evaluator e)
        {
            // The cast to ISpecialListItem makes the compiler pick the Evaluator overload for
            // special items.
            return e.Evaluate((ISpecialListItem)this);
        }

        /// <summary>
        /// 評価器に処理を送る。
        /// </summary>
        /// <param name="e">評価器。</param>
        /// <param name="sRow">サンプル配列のインデックス。</param>
        /// <param name="tRow">ターゲット配列のインデックス。</param>
        /// <returns>処理結果。</returns>
        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            // Same overload choice as above, but passes the sample and target row indices on.
            return e.Evaluate((ISpecialListItem)this, sRow, tRow);
        }

        /// <summary>
        /// 表示用文字列を返す。
        /// 表示のたびに新しい文字列を生成する。
        /// </summary>
        /// <returns>表示用文字列。</returns>
        public string DispString()
        {
            // The normal and selected labels use the ColorObservationConditionName resource, while
            // the serial-print and instrument labels use ColObsConditionName.
            return TheGlobalization.Default.T((IDString)Resources.ColorObservationConditionName);
        }

        /// <summary>
        /// 表示用文字列を返す。
        /// 表示のたびに新しい文字列を生成する。
        /// </summary>
        /// <returns>表示用文字列。</returns>
        public string DispString_Selected()
        {
            // 標準と同一
            return DispString();
        }

        /// <summary>
        /// シリアル通信印字用の表示用文字列を返す。
        /// 表示のたびに新しい文字列を生成する。
        /// </summary>
        /// <returns>表示用文字列。</returns>
        public string DispString_SerialPrint()
        {
            return TheGlobalization.Default.T((IDString)Resources.ColObsConditionName);
        }


        /// <summary>
        /// 機器の簡易表示用文字列を返す。
        /// 表示のたびに新しい文字列を生成する。
        /// </summary>
        /// <returns>表示用文字列。</returns>
        public string DispString_InstrumentDisplay()
        {
            return TheGlobalization.Default.T((IDString)Resources.ColObsConditionName);
        }

        /// <summary>
        /// サンプルを使って評価する。
        /// 行の指定がない場合は評価できない。
        /// </summary>
        /// <param name="t">対象の目標値。</param>
        /// <param name="s">対象のサンプル。</param>
        /// <returns>評価結果。</returns>
        public IEvaluationResult Evaluate(Target t, Sample s)
        {
            // Without a row, no color entry can be chosen, so this overload always returns the
            // not-available result.
            return NotAvailableEvaluationResult.TheInstance;
        }

        /// <summary>
        /// サンプルを使って評価する。
        /// </summary>
        /// <param name="t">対象の目標値。</param>
        /// <param name="s">対象のサンプル。</param>
        /// <param name="sRow">サンプル配列の行のインデックス。</param>
        /// <param name="tRow">目標値配列の行のインデックス。</param>
        /// <returns>評価結果。</returns>
        public IEvaluationResult Evaluate(Target t, Sample s, int sRow, int tRow)
        {
            // Samples without color-bank data have no per-row conditions, so they give
            // not-available instead of an empty string.
            if (!s.Data.HasColorBankData())
            {
                // 色群測定でない
                return NotAvailableEvaluationResult.TheInstance;
            }
            // Starts empty, so a row with no conditions gives an empty string result.
            string dispstr = string.Empty;
            // Holds the conditions already written, so each distinct condition adds only one line.
            List<ObservationConditionItem> list = new List<ObservationConditionItem>();

            // sRow must be a valid index into s.Data.Colors; the target and tRow are not used
            // here.
            foreach (var item in s.Data.Colors[sRow].GetObservationConditionList(null))
            {
                // [Contains] によって、配列重複を無くす。
                if (!list.Contains(item))
                {
                    // When a user illuminant is set, its name is added as a third colon-separated
                    // field after observer and illuminant.
                    if (item.UserIlluminant != null)
                    {
                        dispstr += (TheGlobalization.Default.T((IDString)ObserverEnumExtension.DispString(item.Observer)) +
                            Resources.Colon +
                            TheGlobalization.Default.T((IDString)IlluminantEnumExtension.DispString(item.Illuminant)) +
                            Resources.Colon +
                            TheGlobalization.Default.T((IDString)item.UserIlluminant.Name) + Resources.Enter);

                    }
                    else
                    {
                        // Otherwise the line has only observer and illuminant, so a row with one
                        // plain condition and one user-illuminant condition gives two lines of
                        // different field counts.
                        dispstr += (TheGlobalization.Default.T((IDString)ObserverEnumExtension.DispString(item.Observer)) +
                            Resources.Colon +
                            TheGlobalization.Default.T((IDString)IlluminantEnumExtension.DispString(item.Illuminant)) + Resources.Enter);
                    }
                    // Recorded only after its line is written, so a later equal item is skipped by
                    // the Contains check.
                    list.Add(item);
                }
            }

            // The joined lines are returned as a string result, and each line ends with the Enter
            // resource.
            return new StringEvaluationResult(dispstr);
        }

        /// <summary>
        /// このオブジェクトのシリアライズ可能なDTOを返す。
        /// </summary>
        /// <returns>シリアライズ可能なDTO。</returns>
        public IListItemDTO ToIListItemDTO()
        {
            // The V1 DTO carries no data, which matches FromDTO_V1 needing only the DTO's type.
            return new DTO.ColorObservationConditionListItemDTO_V1();
        }

        /// <summary>
        /// The argument is ignored, because this item's serial-print label always comes from a
        /// resource.
        /// </summary>
        public void SetDispstrSerialPrint(string dispstr)
        {
            //何もしない
        }

        #endregion ------------------------------ 公開 ------------------------------

        #region ------------------------------ 非公開 ------------------------------

        #region
        /// <summary>
        /// Version1として生成する。
        /// </summary>
        /// <param name="dto">DTO。</param>
        /// <returns>生成したオブジェクト。</returns>
        /// <exception cref="InvalidReadDataApplicationException">不正な読み込みデータを表す。</exception>
        private static ColorObservationConditionListItem FromDTO_V1(IColorObservationConditionListItemDTO dto)
        {
            #region -- バージョン内の変更に対する読み込みの互換性は、ここで保つ。 --

            // Version 1 is not enough; the DTO must also be the concrete V1 class, or reading
            // fails with InvalidReadDataApplicationException.
            if (!(dto is ColorObservationConditionListItemDTO_V1)) { throw new InvalidReadDataApplicationException("V1 DTO", ""); }
            #endregion

            // Nothing is copied from the DTO, because the item has no settings to restore.
            return new ColorObservationConditionListItem();
        }
        #endregion
        #endregion ------------------------------ 非公開 ------------------------------

    }
}
