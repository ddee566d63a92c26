/*
 * Exception that collects the names of Targets that may not be written. The list starts empty in
 * the constructor and grows through AddCannotWriteItem, or through AddCannotWriteItems, which
 * calls it once per name. CanModifiedCause is a separate flag that stays false unless it is set.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// 書込み禁止Target要素を修正しようとした
    /// </summary>
    public class CannotWriteTargetException : WelrevelApplicationException
    {
        /// <summary>
        /// Targetの名前リスト
        /// </summary>
        IList<string> _items;

        /// <summary>
        /// 書込み禁止なTargetの名前リスト
        /// </summary>
        public IEnumerable<string> CannotWriteItems { get { return _items; } }

        /// <summary>
        /// 作成者によるバリデーション
        /// </summary>
        /// <remarks>通常、Target導入時にtrueで作成される</remarks>
        bool _canModifiedCause = false;

        /// <summary>
        /// 作成者によるバリデーション
        /// </summary>
        /// <remarks>通常、Target導入時にtrueで作成される</remarks>
        public bool CanModifiedCause
        {
            get
            {
                return _canModifiedCause;
            }
            set
            {
                _canModifiedCause = value;
            }
        }

        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="idString">メッセージ識別子</param>
        public CannotWriteTargetException(string message, string idString = null) : base(message, idString)
        {
            // Created here so CannotWriteItems is never null; a newly thrown exception reports an
            // empty sequence until names are added.
            _items = new List<string>();
        }

        /// <summary>
        /// 書込み禁止なTargetの名前を追加する
        /// </summary>
        /// <param name="items">書込み禁止なTargetの名前リスト</param>
        public void AddCannotWriteItems(IEnumerable<string> items)
        {
            // Each name goes through AddCannotWriteItem in enumeration order; a null sequence
            // throws when the loop starts.
            foreach (string item in items)
            {
                AddCannotWriteItem(item);
            }
        }

        /// <summary>
        /// 書込み禁止なTargetの名前を追加する
        /// </summary>
        /// <param name="item">書込み禁止なTargetの名前</param>
        public void AddCannotWriteItem(string item)
        {
            // No duplicate or null check is made, so adding "A" twice lists it twice.
            _items.Add(item);
        }

    }
}
