/*
 * Defines the common contract for evaluation list items and the four-level Judgement scale. Items
 * are comparable, equatable and deep-cloneable, carry an id and scope, produce several display
 * strings, convert to a DTO, and return their result through Dispatch to an Evaluator.
 */
using System;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface IListItem : IComparable<IListItem>, IEquatable<IListItem>, IDeepCloneable<IListItem>
    {
        Int32 Id { get; }
        ListItemScope Scope { get; }
        
        /// <summary>
        /// 判定可能かどうか
        /// インスタンス化時に、結果を取得することも可能。
        /// </summary>
        /// <returns></returns>
        Boolean IsJudgeable { get; }


        /// <summary>
        /// 表示文字列を取得する
        /// </summary>
        /// <returns></returns>
        String DispString();


        /// <summary>
        /// ナンバリング+リスト内識別ID+PartA:PartBを取得　　結果画面下部にSelectedResultを表示する時に使用
        /// </summary>
        /// <returns></returns>
        String DispString_Selected();


        /// <summary>
        /// シリアルNo印字する時に使用(結果)
        /// 自分で非NGなものはAiN0 自分でNGなものはAiN0A1Bという形式の文字列になる。
        /// </summary>
        /// <returns></returns>
        String DispString_SerialPrint();

        /// <summary>
        ///　 表示文字列（略語）を取得する
        /// </summary>
        /// <returns></returns>
        String DispString_InstrumentDisplay();


        void SetDispstrSerialPrint(String dispstr);



        //IResultを返す
        IEvaluationResult Dispatch(Evaluator e);
        /// <summary>
        /// Row-specific variant; IEvaluator declares a matching Evaluate overload with sample and
        /// target rows for each item kind.
        /// </summary>
        IEvaluationResult Dispatch(Evaluator e, Int32 sRow, Int32 tRow);

        IListItemDTO ToIListItemDTO();
    }


    /// <summary>
    /// Members take implicit values 0 to 3 in declared order, NotApplicable first and NG last, so
    /// numeric comparison or storage depends on this order.
    /// </summary>
    public enum Judgement
    {
        NotApplicable,
        OK,
        Warning,
        NG,
    }
}
