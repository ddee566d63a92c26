/*
 * Holds one copied sample as a clipboard tree node so that the parent-child relation in the data
 * survives a copy. Each node wraps a Sample and keeps two child lists, one for working-target
 * samples and one for every other sample. Callers build the tree by creating a root and calling
 * AddChild, then flatten it again with GetActualDataList.
 */
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// クリップボードで単一データとして扱うクラス
    /// </summary>
    public class ClipBoardContent
    {
        private readonly Sample _actualData;

        private List<ClipBoardContent> _children;

        private List<ClipBoardContent> _workingChildren;

        /// <summary>
        /// コンストラクター
        /// </summary>
        public ClipBoardContent(Sample sample)
        {
            // Both lists are created here and their setters are private, so Children and
            // WorkingChildren are never null and HasChildren can call Any on them directly.
            Children = new List<ClipBoardContent>();
            WorkingChildren = new List<ClipBoardContent>();
            this._actualData = sample;
        }

        /// <summary>
        /// 子データを登録する
        /// </summary>
        public void AddChild(Sample sample)
        {
            ClipBoardContent child = new ClipBoardContent(sample);

            // A WorkingTarget sample goes to WorkingChildren and every other sample goes to
            // Children. The new child starts with empty lists of its own.
            if (sample is WorkingTarget)
            {
                WorkingChildren.Add(child);
            }
            else
            {
                Children.Add(child);
            }
        }

        /// <summary>
        /// 実際のデータだけを抽出して返す（子も含める）
        /// </summary>
        /// <returns>ドキュメントデータだけのリスト</returns>
        public List<Sample> GetActualDataList()
        {
            List<Sample> list = new List<Sample>();
            list.Add(ActualData);

            // The order is pre-order depth first: this node's own data, then each normal child's
            // subtree, then each working child's subtree. For a root A with child B, B's child C
            // and working child W, the result is A, B, C, W.
            foreach (var item in Children)
            {
                list.AddRange(item.GetActualDataList());
            }

            foreach (var item in WorkingChildren)
            {
                list.AddRange(item.GetActualDataList());
            }

            return list;
        }

        /// <summary>
        /// 動かしてはいけない
        /// データ上の親子関係を保つ
        /// </summary>
        public Sample ActualData
        {
            get { return _actualData; }
        }

        /// <summary>
        /// 通常の子データの取得と設定
        /// </summary>
        public List<ClipBoardContent> Children
        {
            get { return _children; }
            private set { _children = value; }
        }

        /// <summary>
        /// 作業用データの子データの取得と設定
        /// </summary>
        public List<ClipBoardContent> WorkingChildren
        {
            get { return _workingChildren; }
            private set { _workingChildren = value; }
        }

        /// <summary>
        /// ノード（親子関係の様なもの）を持っているかどうか
        /// </summary>
        public bool HasChildren
        {
            get { return Children.Any() || WorkingChildren.Any(); }
        }
    }
}
